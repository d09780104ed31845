/*
 * Handles the database part of the settings form. It checks the SQL Server values typed into the
 * form, lists or creates databases by connecting to master, and writes the chosen database names
 * and a connection string to the executable's config file. After that it initializes the Entity
 * Framework schema and starts the external SqlDatabaseUpdater.exe. The form's editors are the
 * shared state: every handler reads server, database, user and password from them, and the
 * Windows-auth checkbox decides whether user and password are used. The creation path always runs
 * in this order: create the database, save the config, open it with ErpEntity, then launch the
 * updater.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ObdaRia
{
    public partial class FormAyarlar
    {
        /// <summary>
        /// Runs three checks in order: non-blank fields, server reachability, then whether the
        /// database exists. An existing database only gets a connection test. A missing one can be
        /// created and registered on the spot, following the same steps as the new-database dialog.
        /// </summary>
        private void simpleButtonTest_Click(object sender, EventArgs e)
        {
            string server = textEditSqlServer.Text.Trim();
            string database = textEditSqlDatabase.Text.Trim();
            
            // Both values were trimmed above, so a field holding only spaces also stops here.
            if (string.IsNullOrWhiteSpace(server) || string.IsNullOrWhiteSpace(database))
            {
                FormMesaj.ShowBox("SQL Server ve Veritabanı adı boş olamaz!", "Uyarı", FormMesaj.MesajTuru.Hata);
                return;
            }
            
            // Önce SQL Server'a bağlanmayı dene
            if (!TestSqlServerConnection())
            {
                FormMesaj.ShowBox("SQL Server'a bağlanılamadı! Lütfen SQL Server ayarlarını kontrol edin.", "Hata", FormMesaj.MesajTuru.Hata);
                return;
            }
            
            // Veritabanının varlığını kontrol et
            bool databaseExists = DatabaseExists(database);
            
            // ShowBox returns a string. Only "1" counts as consent to create; any other reply
            // falls through to the info message and returns.
            if (!databaseExists)
            {
                // Veritabanı bulunamadı, oluşturmak ister mi?
                string r = FormMesaj.ShowBox(
                    "Veritabanı '" + database + "' bulunamadı.\n\n" +
                    "Veritabanını oluşturmak ister misiniz?", 
                    "Veritabanı Bulunamadı", 
                    FormMesaj.MesajTuru.Soru
                );
                
                if (r == "1")
                {
                    // Veritabanını oluştur ve hemen config'e kaydet
                    if (CreateDatabase(database))
                    {
                        // Config'e kaydet
                        try
                        {
                            // ConfigurationUserLevel.None opens the application's own .exe.config,
                            // not a per-user file, so the values saved below apply to every user
                            // of this installation.
                            System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                            
                            // Under Windows authentication both credentials become empty strings.
                            // UpdateConnectionString and RunDatabaseUpdater then receive blanks
                            // instead of whatever is still typed in the disabled editors.
                            string user = checkEditWindowsAuth.Checked ? "" : textEditSqlUser.Text.Trim();
                            string pass = checkEditWindowsAuth.Checked ? "" : textEditSqlPassword.Text.Trim();

                            // TextBox'taki değeri direkt kullan (kullanıcı hangi DB adını yazdıysa onu kaydet)
                            textEditSqlDatabase.Text = database;

                            // Sistem DB'yi de mantıklı şekilde doldur (DB panelinden ayrı hesap)
                            if (string.IsNullOrWhiteSpace(textEditSqlDatabaseSistem.Text) ||
                                textEditSqlDatabaseSistem.Text.Trim() == textEditSqlDatabase.Text.Trim())
                            {
                                // The system database field is overwritten only when it is blank
                                // or already equals the main database field, which was just set to
                                // the same name. For example, with system "Sys" and new database
                                // "Firma", the field stays "Sys".
                                textEditSqlDatabaseSistem.Text = database;
                            }
                            
                            SaveConfigSetting(config, "SqlDatabase", database);
                            string sistemDbName = textEditSqlDatabaseSistem.Text.Trim();
                            SaveConfigSetting(config, "SqlDatabaseSistem", sistemDbName);
                            // The connection string is built from the trimmed server and the new
                            // database name, with blank credentials under Windows authentication.
                            UpdateConnectionString(config, server, database, user, pass);
                            config.Save(ConfigurationSaveMode.Modified);
                            // RefreshSection drops the cached sections, so later
                            // ConfigurationManager reads in this process see the values just
                            // saved. This has to happen before OpenDatabaseWithErpEntity, which
                            // creates its context without being handed a connection string.
                            ConfigurationManager.RefreshSection("appSettings");
                            ConfigurationManager.RefreshSection("connectionStrings");
                            
                            // Yeni veritabanını direkt ErpEntity ile aç ve tablolar yoksa oluştur
                            if (OpenDatabaseWithErpEntity(database))
                            {
                                // Veritabanı tabloları başarıyla oluşturuldu, SqlDatabaseUpdater'ı çalıştır
                                RunDatabaseUpdater(server, database, user, pass);
                            }
                            else
                            {
                                // Reached when OpenDatabaseWithErpEntity returns false. That
                                // method has already shown its own detailed error, so the user
                                // sees this summary second.
                                FormMesaj.ShowBox(
                                    "Veritabanı '" + database + "' oluşturuldu ve config'e kaydedildi, ancak bağlantı test edilemedi.\n\n" +
                                    "Lütfen SQL ayarlarını kontrol edin.", 
                                    "Uyarı", 
                                    FormMesaj.MesajTuru.Hata
                                );
                            }
                        }
                        catch (Exception ex)
                        {
                            // By this point CREATE DATABASE has succeeded, so a failure here
                            // leaves the database on the server but not recorded in the config
                            // file.
                            FormMesaj.ShowBox(
                                "Veritabanı oluşturuldu ancak config'e kaydedilemedi:\n" + ex.Message, 
                                "Uyarı", 
                                FormMesaj.MesajTuru.Hata
                            );
                        }
                    }
                    else
                    {
                        // CreateDatabase has already shown the SQL error text; this adds a general
                        // hint before leaving.
                        FormMesaj.ShowBox("Veritabanı oluşturulamadı. Lütfen SQL ayarlarını kontrol edin.", "Hata", FormMesaj.MesajTuru.Hata);
                        return;
                    }
                }
                else
                {
                    // Declining leaves the config and the editors untouched.
                    FormMesaj.ShowBox(
                        "Veritabanı bulunamadı. Lütfen veritabanı adını kontrol edin veya 'Yeni Veritabanı Oluştur' butonunu kullanın.", 
                        "Bilgi", 
                        FormMesaj.MesajTuru.Ok
                    );
                    return;
                }
            }
            else
            {
                // Veritabanı var, bağlantıyı test et
                if (TestConnection())
                {
                    // Reached only after TestSqlServerConnection and DatabaseExists have both
                    // passed for the current field values.
                    FormMesaj.ShowBox("Bağlantı başarılı!", "Bilgi", FormMesaj.MesajTuru.Ok);
                }
                else
                {
                    FormMesaj.ShowBox("Veritabanı mevcut ancak bağlantı kurulamadı! Lütfen ayarları kontrol edin.", "Hata", FormMesaj.MesajTuru.Hata);
                }
            }
        }

        // Yeni veritabanı oluştur
        private void simpleButtonYeniVeritabani_Click(object sender, EventArgs e)
        {
            // The outer catch covers building and showing the dialog. Errors inside the Oluştur
            // handler are caught there or inside CreateDatabase.
            try
            {
                // The dialog is built in code and disposed by the using block once ShowDialog
                // returns.
                using (XtraForm dialog = new XtraForm())
                {
                    dialog.Text = "Yeni Veritabanı Oluştur";
                    dialog.Size = new Size(450, 200);
                    dialog.StartPosition = FormStartPosition.CenterParent;
                    dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                    dialog.MaximizeBox = false;
                    dialog.MinimizeBox = false;

                    // Veritabanı adı label
                    LabelControl lblDatabaseName = new LabelControl
                    {
                        Text = "Veritabanı Adı:",
                        Location = new Point(20, 30),
                        Size = new Size(100, 20)
                    };

                    // Veritabanı adı textbox
                    TextEdit textBox = new TextEdit
                    {
                        Location = new Point(130, 28),
                        Size = new Size(280, 22)
                    };
                    
                    // Mevcut veritabanı adı varsa önceden doldur
                    if (!string.IsNullOrWhiteSpace(textEditSqlDatabase.Text))
                    {
                        // Prefills the current name and selects it, so typing replaces it instead
                        // of appending.
                        textBox.Text = textEditSqlDatabase.Text;
                        textBox.SelectAll();
                    }

                    // Tamam butonu
                    SimpleButton okButton = new SimpleButton
                    {
                        Text = "Oluştur",
                        Location = new Point(200, 120),
                        Size = new Size(100, 30),
                        DialogResult = DialogResult.OK
                    };
                    // The button's DialogResult of OK is assigned before this handler runs.
                    // Resetting it to None inside the handler is what keeps the modal dialog open
                    // after an error. On success the dialog closes with OK.
                    okButton.Click += (s, args) =>
                    {
                        string dbName = textBox.Text.Trim();
                        if (string.IsNullOrWhiteSpace(dbName))
                        {
                            FormMesaj.ShowBox("Veritabanı adı boş olamaz!", "Uyarı", FormMesaj.MesajTuru.Hata);
                            // A blank name never reaches CreateDatabase; the user can correct it
                            // in place.
                            dialog.DialogResult = DialogResult.None; // Dialog'u kapatma
                            return;
                        }

                        // Veritabanını oluştur
                        if (CreateDatabase(dbName))
                        {
                            // Veritabanı adını direkt olarak fieldlara yaz
                            try
                            {
                                // TextBox'taki değeri direkt kullan (kullanıcı hangi DB adını yazdıysa onu kaydet)
                                textEditSqlDatabase.Text = dbName;

                                // Sistem DB'yi de mantıklı şekilde doldur (DB panelinden ayrı hesap)
                                if (string.IsNullOrWhiteSpace(textEditSqlDatabaseSistem.Text) ||
                                    textEditSqlDatabaseSistem.Text.Trim() == textEditSqlDatabase.Text.Trim())
                                {
                                    // Same rule as in the test button: system database "Sys"
                                    // survives a new name "Firma", and only a blank system field
                                    // takes the new name.
                                    textEditSqlDatabaseSistem.Text = dbName;
                                }
                                
                                // Direkt config dosyasına kaydet
                                System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                                
                                // Server and credentials are read from the main form, not the
                                // dialog. Windows authentication blanks user and password here as
                                // well.
                                string server = textEditSqlServer.Text.Trim();
                                string user = checkEditWindowsAuth.Checked ? "" : textEditSqlUser.Text.Trim();
                                string pass = checkEditWindowsAuth.Checked ? "" : textEditSqlPassword.Text.Trim();
                                
                                // SqlDatabase (varsayılan) + SqlDatabaseSistem (sistem/firma DB) şeklinde kaydet
                                SaveConfigSetting(config, "SqlDatabase", dbName);
                                string sistemDbName = textEditSqlDatabaseSistem.Text.Trim();
                                SaveConfigSetting(config, "SqlDatabaseSistem", sistemDbName);
                                UpdateConnectionString(config, server, dbName, user, pass);
                                // Saves only the modified sections, then refreshes them before the
                                // ErpEntity step, in the same order as the test button.
                                config.Save(ConfigurationSaveMode.Modified);
                                ConfigurationManager.RefreshSection("appSettings");
                                ConfigurationManager.RefreshSection("connectionStrings");
                                
                                // Yeni veritabanını direkt ErpEntity ile aç ve tablolar yoksa oluştur
                                if (OpenDatabaseWithErpEntity(dbName))
                                {
                                    // Veritabanı tabloları başarıyla oluşturuldu, SqlDatabaseUpdater'ı çalıştır
                                    RunDatabaseUpdater(server, dbName, user, pass);
                                }
                                else
                                {
                                    // OpenDatabaseWithErpEntity has already reported the detailed
                                    // exception before this warning.
                                    FormMesaj.ShowBox(
                                        "Veritabanı '" + dbName + "' oluşturuldu ve config'e kaydedildi, ancak bağlantı test edilemedi.\n\n" +
                                        "Lütfen SQL ayarlarını kontrol edin.", 
                                        "Uyarı", 
                                        FormMesaj.MesajTuru.Hata
                                    );
                                }
                            }
                            catch (Exception ex)
                            {
                                // Because this catch handles the error, the dialog still closes
                                // with OK even though the config was not written.
                                FormMesaj.ShowBox(
                                    "Veritabanı oluşturuldu ancak config'e kaydedilemedi:\n" + ex.Message, 
                                    "Uyarı", 
                                    FormMesaj.MesajTuru.Hata
                                );
                            }
                        }
                        else
                        {
                            // Leaving DialogResult as None keeps the dialog open, so another name
                            // can be tried without reopening it.
                            FormMesaj.ShowBox("Veritabanı oluşturulamadı. Lütfen SQL ayarlarını kontrol edin.", "Hata", FormMesaj.MesajTuru.Hata);
                            dialog.DialogResult = DialogResult.None; // Dialog'u kapatma
                        }
                    };

                    // İptal butonu
                    SimpleButton cancelButton = new SimpleButton
                    {
                        Text = "İptal",
                        Location = new Point(310, 120),
                        Size = new Size(100, 30),
                        DialogResult = DialogResult.Cancel
                    };

                    dialog.Controls.Add(lblDatabaseName);
                    dialog.Controls.Add(textBox);
                    dialog.Controls.Add(okButton);
                    dialog.Controls.Add(cancelButton);
                    // Enter triggers Oluştur and Esc triggers İptal.
                    dialog.AcceptButton = okButton;
                    dialog.CancelButton = cancelButton;

                    // Modal and owned by this form. All the work happens in the button handler
                    // while the dialog is open; the return value is not used.
                    dialog.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                // Catches failures from building or showing the dialog itself.
                FormMesaj.ShowBox(
                    "Veritabanı oluşturma sırasında hata oluştu:\n" + ex.Message, 
                    "Hata", 
                    FormMesaj.MesajTuru.Hata
                );
            }
        }

        // Veritabanı oluştur (SQL Server'a bağlanıp master DB'de CREATE DATABASE çalıştır)
        private bool CreateDatabase(string databaseName)
        {
            // Returns true only when CREATE DATABASE ran without an exception. Every failure shows
            // its message and returns false, so callers can simply branch on the result.
            try
            {
                string server = textEditSqlServer.Text.Trim();
                bool windowsAuth = checkEditWindowsAuth.Checked;
                
                // A blank server returns false without any message. The builder that follows
                // connects to master, because CREATE DATABASE must run from a database that
                // already exists. ConnectTimeout uses textEditTimeout when it parses as a positive
                // integer: "15" gives 15, while "0" or "abc" gives 30.
                if (string.IsNullOrWhiteSpace(server))
                {
                    return false;
                }

                // master DB'ye bağlan
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder
                {
                    DataSource = server,
                    InitialCatalog = "master",
                    ConnectTimeout = int.TryParse(textEditTimeout.Text.Trim(), out int timeout) && timeout > 0 ? timeout : 30
                };

                // Integrated security ignores the user and password editors; otherwise both are
                // sent trimmed.
                if (windowsAuth)
                {
                    builder.IntegratedSecurity = true;
                }
                else
                {
                    builder.IntegratedSecurity = false;
                    builder.UserID = textEditSqlUser.Text.Trim();
                    builder.Password = textEditSqlPassword.Text.Trim();
                }

                using (SqlConnection conn = new SqlConnection(builder.ConnectionString))
                {
                    conn.Open();
                    
                    // Veritabanını oluştur
                    string createDbQuery = "CREATE DATABASE [" + (databaseName ?? "").Replace("]", "]]") + "]";
                    // Doubling every ']' keeps the name a single bracketed identifier. For
                    // example, "a]b" becomes CREATE DATABASE [a]]b].
                    using (SqlCommand cmd = new SqlCommand(createDbQuery, conn))
                    {
                        // If the name already exists or the login lacks permission, SQL Server
                        // raises an error here. The catch below turns it into a message and
                        // returns false.
                        cmd.ExecuteNonQuery();
                    }
                    
                    // Explicit close before returning; the using block would also close the
                    // connection on disposal.
                    conn.Close();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Callers show a second, more general message after this one when they get false.
                FormMesaj.ShowBox("Veritabanı oluşturma hatası:\n" + ex.Message, "Hata", FormMesaj.MesajTuru.Hata);
                return false;
            }
        }

        // Veritabanı seç butonu - SQL Server'daki tüm databases'leri listele
        private void simpleButtonVeritabaniSec_Click(object sender, EventArgs e)
        {
            // Lists the server's user databases from master, shows them in a modal list and copies
            // the choice into the database editors. Nothing is written to config here.
            try
            {
                string server = textEditSqlServer.Text.Trim();
                bool windowsAuth = checkEditWindowsAuth.Checked;
                // Credentials are read even under Windows authentication but only applied to the
                // builder when that option is off.
                string user = textEditSqlUser.Text.Trim();
                string pass = textEditSqlPassword.Text.Trim();

                if (string.IsNullOrWhiteSpace(server))
                {
                    FormMesaj.ShowBox("Önce SQL Server adını giriniz.", "Uyarı", FormMesaj.MesajTuru.Hata);
                    return;
                }

                // Filled only by the query below. The count check after the query separates "no
                // user databases" from "query failed".
                List<string> databases = new List<string>();
                
                // master DB'ye bağlan
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder
                {
                    DataSource = server,
                    InitialCatalog = "master",
                    ConnectTimeout = int.TryParse(textEditTimeout.Text.Trim(), out int timeout) && timeout > 0 ? timeout : 30
                };

                if (windowsAuth)
                {
                    builder.IntegratedSecurity = true;
                }
                else
                {
                    builder.IntegratedSecurity = false;
                    builder.UserID = user;
                    builder.Password = pass;
                }

                // The inner try reports connection and query failures with their own hint and
                // returns before any dialog is built.
                try
                {
                    using (SqlConnection conn = new SqlConnection(builder.ConnectionString))
                    {
                        conn.Open();
                        
                        // Sistem databases'lerini hariç tut
                        string query = @"
                            SELECT name 
                            FROM sys.databases 
                            WHERE name NOT IN ('master', 'tempdb', 'model', 'msdb')
                            ORDER BY name";
                        
                        using (SqlCommand cmd = new SqlCommand(query, conn))
                        {
                            using (SqlDataReader reader = cmd.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    // The query excludes master, tempdb, model and msdb, and
                                    // returns names sorted by name, so the list shows user
                                    // databases alphabetically.
                                    databases.Add(reader["name"].ToString());
                                }
                            }
                        }
                    }
                }
                catch (Exception queryEx)
                {
                    FormMesaj.ShowBox(
                        "Veritabanları listelenirken hata oluştu:\n" + queryEx.Message + "\n\nLütfen SQL ayarlarını kontrol edin.", 
                        "Hata", 
                        FormMesaj.MesajTuru.Hata
                    );
                    return;
                }

                // A reachable server with only the four excluded system databases ends here.
                if (databases.Count == 0)
                {
                    FormMesaj.ShowBox("Veritabanı bulunamadı.", "Bilgi", FormMesaj.MesajTuru.Ok);
                    return;
                }

                // Basit bir dialog ile veritabanı listesi göster
                using (XtraForm dbDialog = new XtraForm())
                {
                    dbDialog.Text = "Veritabanı Seç";
                    dbDialog.Size = new Size(400, 300);
                    dbDialog.StartPosition = FormStartPosition.CenterParent;
                    dbDialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                    dbDialog.MaximizeBox = false;
                    dbDialog.MinimizeBox = false;

                    // Label
                    LabelControl lblInfo = new LabelControl
                    {
                        Text = "Veritabanı seçiniz:",
                        Location = new Point(20, 20),
                        Size = new Size(350, 20),
                        Font = new Font("Tahoma", 9f, FontStyle.Bold)
                    };

                    // ListBox kullan
                    DevExpress.XtraEditors.ListBoxControl listBox = new DevExpress.XtraEditors.ListBoxControl
                    {
                        Location = new Point(20, 50),
                        Size = new Size(340, 180)
                    };

                    // Veritabanlarını ListBox'a ekle
                    foreach (string db in databases)
                    {
                        // Items keep the sorted order from the query.
                        listBox.Items.Add(db);
                    }

                    // Mevcut seçili veritabanı varsa seç
                    if (!string.IsNullOrWhiteSpace(textEditSqlDatabase.Text))
                    {
                        // IndexOf needs an exact match with the untrimmed editor text. " Firma"
                        // with a leading space or a different spelling leaves nothing preselected.
                        int index = listBox.Items.IndexOf(textEditSqlDatabase.Text);
                        if (index >= 0)
                        {
                            listBox.SelectedIndex = index;
                        }
                    }

                    // Seç butonu
                    SimpleButton selectButton = new SimpleButton
                    {
                        Text = "Seç",
                        Location = new Point(200, 240),
                        Size = new Size(80, 30),
                        DialogResult = DialogResult.OK
                    };
                    // Writes the chosen name into textEditSqlDatabase and applies the same
                    // system-database rule: a non-blank system field that differs from the new
                    // name is kept.
                    selectButton.Click += (s, args) =>
                    {
                        if (listBox.SelectedItem != null)
                        {
                            string selected = listBox.SelectedItem.ToString();
                            // Seçilen veritabanını textbox'a yaz
                            textEditSqlDatabase.Text = selected;

                            // Sistem DB'yi de otomatik doldur (DB panelinden ayrı hesap)
                            if (string.IsNullOrWhiteSpace(textEditSqlDatabaseSistem.Text) ||
                                textEditSqlDatabaseSistem.Text.Trim() == textEditSqlDatabase.Text.Trim())
                            {
                                textEditSqlDatabaseSistem.Text = selected;
                            }
                        }
                        else
                        {
                            FormMesaj.ShowBox("Lütfen bir veritabanı seçiniz.", "Uyarı", FormMesaj.MesajTuru.Hata);
                            // With nothing selected, resetting DialogResult keeps the list open
                            // instead of closing with OK.
                            dbDialog.DialogResult = DialogResult.None;
                        }
                    };

                    // İptal butonu
                    SimpleButton cancelButton = new SimpleButton
                    {
                        Text = "İptal",
                        Location = new Point(290, 240),
                        Size = new Size(80, 30),
                        DialogResult = DialogResult.Cancel
                    };

                    dbDialog.Controls.Add(lblInfo);
                    dbDialog.Controls.Add(listBox);
                    dbDialog.Controls.Add(selectButton);
                    dbDialog.Controls.Add(cancelButton);
                    dbDialog.AcceptButton = selectButton;
                    dbDialog.CancelButton = cancelButton;

                    // Modal. The main editors change only through the Seç handler while the dialog
                    // is open.
                    dbDialog.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox(
                    "Veritabanı seçimi sırasında hata oluştu:\n" + ex.Message, 
                    "Hata", 
                    FormMesaj.MesajTuru.Hata
                );
            }
        }

        // Windows Authentication checkbox değiştiğinde
        private void checkEditWindowsAuth_CheckedChanged(object sender, EventArgs e)
        {
            // Windows authentication disables the user and password editors. Other handlers also
            // read Checked directly and ignore those editors' contents.
            bool enabled = !checkEditWindowsAuth.Checked;
            textEditSqlUser.Enabled = enabled;
            textEditSqlPassword.Enabled = enabled;
        }

        // Veritabanı Güncelle butonu
        private void simpleButtonDbGuncelle_Click(object sender, EventArgs e)
        {
            // Runs the same server and existence checks as the test button, but never creates
            // anything. It only launches the updater when the database is already there.
            try
            {
                string server = textEditSqlServer.Text.Trim();
                string database = textEditSqlDatabase.Text.Trim();
                string user = checkEditWindowsAuth.Checked ? "" : textEditSqlUser.Text.Trim();
                string pass = checkEditWindowsAuth.Checked ? "" : textEditSqlPassword.Text.Trim();
                
                if (string.IsNullOrWhiteSpace(server) || string.IsNullOrWhiteSpace(database))
                {
                    FormMesaj.ShowBox(
                        "SQL Server ve Veritabanı adı boş olamaz!\n\n" +
                        "Lütfen SQL ayarlarını doldurun.", 
                        "Uyarı", 
                        FormMesaj.MesajTuru.Hata
                    );
                    return;
                }
                
                // Önce SQL Server'a bağlanmayı dene
                if (!TestSqlServerConnection())
                {
                    FormMesaj.ShowBox("SQL Server'a bağlanılamadı! Lütfen SQL Server ayarlarını kontrol edin.", "Hata", FormMesaj.MesajTuru.Hata);
                    return;
                }
                
                // Veritabanının varlığını kontrol et
                bool databaseExists = DatabaseExists(database);
                
                // A missing database stops here and points the user to creating it first.
                if (!databaseExists)
                {
                    FormMesaj.ShowBox(
                        "Veritabanı '" + database + "' bulunamadı. " +
                        "Önce veritabanını oluşturun.", 
                        "Uyarı", 
                        FormMesaj.MesajTuru.Hata
                    );
                    // When this return is not taken, control goes straight to RunDatabaseUpdater
                    // with the blanked-or-typed credentials computed above.
                    return;
                }
                
                // Veritabanı varsa güncelleme programını çalıştır
                RunDatabaseUpdater(server, database, user, pass);
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox(
                    "Veritabanı güncelleme sırasında hata oluştu:\n" + ex.Message, 
                    "Hata", 
                    FormMesaj.MesajTuru.Hata
                );
            }
        }

        // Yeni veritabanını direkt ErpEntity ile aç ve tablolar yoksa oluştur
        private bool OpenDatabaseWithErpEntity(string databaseName)
        {
            // Returns true after the EF context initializes and answers a trivial query. Any
            // exception is shown with full details and yields false. The context is created with
            // no arguments, so it depends on the config sections refreshed by the callers.
            try
            {
                // ErpEntity ile yeni veritabanını aç
                using (var ent = new ErpEntityLibrary.Erp_EntitiyEntities())
                {
                    // Initializer'ı ayarla - tablolar yoksa otomatik oluşturulacak
                    System.Data.Entity.Database.SetInitializer(new System.Data.Entity.CreateDatabaseIfNotExists<ErpEntityLibrary.Erp_EntitiyEntities>());
                    
                    // Veritabanını oluştur
                    ent.Database.Initialize(true);
                    
                    // Bağlantıyı aç
                    ent.Database.Connection.Open();
                    
                    // Basit bir sorgu ile bağlantıyı test et
                    using (var cmd = ent.Database.Connection.CreateCommand())
                    {
                        // A one-row round trip proves the connection is usable beyond just
                        // opening.
                        cmd.CommandText = "SELECT 1";
                        cmd.ExecuteScalar();
                    }
                    
                    // Closed explicitly because it was opened by hand; disposing the context
                    // follows at the end of the using block.
                    ent.Database.Connection.Close();
                    
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Includes ex.ToString(), so the message carries the exception type, inner
                // exceptions and stack trace as well as the short text.
                FormMesaj.ShowBox(
                    "Veritabanı tabloları oluşturulurken hata:\n\n" + ex.Message + "\n\nDetay:\n" + ex.ToString(), 
                    "Tablo Oluşturma Hatası", 
                    FormMesaj.MesajTuru.Hata
                );
                // Callers then show their own "created but could not be tested" warning.
                return false;
            }
        }

        // SqlDatabaseUpdater'ı çalıştır
        private void RunDatabaseUpdater(string server, string database, string user, string pass)
        {
            // Starts the updater and returns at once. Process.Start does not wait, so this form
            // never learns whether the update succeeded; only a failure to launch is reported.
            try
            {
                // Argümanları hazırla: "server" "" "user" "password"
                string args = QuoteArgument(server) + " \"\" " + QuoteArgument(user) + " " + QuoteArgument(pass);
                // The executable is expected next to this application. For example, server
                // SRV\SQL, user sa and an empty password produce the arguments "SRV\SQL" "" "sa"
                // "": the second argument is always an empty quoted string.
                Process.Start(Application.StartupPath + "\\SqlDatabaseUpdater.exe", args);
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox(
                    "Veritabanı güncelleme programı başlatılamadı:\n" + ex.Message, 
                    "Hata", 
                    FormMesaj.MesajTuru.Hata
                );
            }
        }

        // Komut satırı argümanını tırnak içine al ve özel karakterleri kaçır
        private static string QuoteArgument(string value)
        {
            // Null and empty both become "", so the argument still takes its position on the
            // command line.
            if (string.IsNullOrEmpty(value))
            {
                return "\"\"";
            }

            StringBuilder sb = new StringBuilder("\"");
            // Counts consecutive backslashes, because how they are written depends on what follows
            // them. Before an ordinary character they are copied as they are; before a quote or
            // the closing quote they must be doubled.
            int backslashes = 0;
            foreach (char ch in value)
            {
                if (ch == '\\')
                {
                    backslashes++;
                    continue;
                }

                // Before a quote, each pending backslash is doubled and one more escapes the
                // quote. For example, a\"b becomes "a\\\"b", which a Windows command-line parser
                // reads back as a\"b.
                if (ch == '"')
                {
                    sb.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    sb.Append('\\', backslashes);
                }
                sb.Append(ch);
                backslashes = 0;
            }
            // Trailing backslashes are doubled so they do not escape the closing quote. For
            // example, C:\dir\ becomes "C:\dir\\".
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }

        // Restaurant Açık Adisyon Oto Çıkış Checkbox değiştiğinde
        private void checkEditRestaurantOtoLogout_CheckedChanged(object sender, EventArgs e)
        {
            // The null check stops the handler from throwing if it runs before the editor field is
            // assigned.
            if (textEditRestaurantOtoLogoutSure != null)
            {
                // Prefers the checkbox that raised the event and falls back to the form's own
                // checkbox field when the sender is not a CheckEdit.
                var checkEdit = sender as CheckEdit;
                if (checkEdit != null)
                {
                    textEditRestaurantOtoLogoutSure.Enabled = checkEdit.Checked;
                }
                else
                {
                    textEditRestaurantOtoLogoutSure.Enabled = checkEditRestaurantOtoLogout.Checked;
                }
            }
        }

        private void checkEditHizliSatisOtoKartLogout_CheckedChanged(object sender, EventArgs e)
        {
            if (textEditHizliSatisOtoKartLogoutSure != null)
            {
                CheckEdit checkEdit = sender as CheckEdit;
                // Same pattern as the restaurant handler, and it also treats a null checkbox field
                // as unchecked.
                textEditHizliSatisOtoKartLogoutSure.Enabled = checkEdit != null ? checkEdit.Checked : (checkEditHizliSatisOtoKartLogout != null && checkEditHizliSatisOtoKartLogout.Checked);
            }
        }

        /// <summary>
        /// Disposes the designer's component container when called from Dispose(), then lets the
        /// base form release its controls and handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
