/*
 * Acts as a borderless splash window that loads configuration, connects to the database and then
 * hands over to the real login. The constructor loads the banner and icon, and Shown starts a
 * one-time background update check. Load copies app settings into static FormMenu fields and opens
 * the entity context, and on failure it shows the settings dialog and honours the offline and
 * restaurant switches. One second after the designer-enabled timer starts, its tick opens either
 * the credential login or the card session, and closes this form with OK on success. Rounded
 * corners are applied by clipping the window region, and it is reapplied on every resize.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using ErpEntityLibrary;
using Kutuphanem;
using System;
using System.Configuration;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ObdaRia
{
    public partial class FormLogin : XtraForm
    {
        /// <summary>
        /// Set on the first Shown event so the background update check is started at most once,
        /// even if Shown fires again.
        /// </summary>
        private bool _updateCheckStarted;
        /// <summary>
        /// Once the missing-config prompt has been shown, this stays true, so later Load passes
        /// (including the recursive one) do not ask again.
        /// </summary>
        private bool _configPromptHandled;
        /// <summary>
        /// True only when the one-time reset below actually ran in this process; Load then forces
        /// the send interval to 0 even if the config read returns something else.
        /// </summary>
        private bool _merkezeOtoGonderSuresiBuSurumdeSifirlandi;
        public FormLogin()
        {
            // Must come first because ApplySafeLoginVisuals writes to pictureBox1, which only
            // exists after InitializeComponent.
            InitializeComponent();
            // Shown is wired here rather than in the designer, which only wires Load and the timer
            // tick.
            Shown += FormLogin_Shown;
            ApplySafeLoginVisuals();
        }

        /// <summary>
        /// Runs the reset once per config file: if the marker key already holds "1" it returns at
        /// once without touching anything. Otherwise it writes MerkezeOtoGonderSuresi=0 plus the
        /// marker, saves, and zeroes FormMenu.MerkezeOtoGonderSuresi.
        /// </summary>
        private void EnsureMerkezeOtoGonderSuresiImmediateForThisVersion()
        {
            try
            {
                // Opens the executable's own config file (machine-level, not per-user), which is
                // where the saved values are written.
                var cfg = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                var settings = cfg.AppSettings.Settings;
                // The marker counts only if it exists and equals "1" ignoring case; any other
                // value, such as "0" or empty, makes the reset run again.
                if (settings["MerkezeOtoGonderSuresi_Force0_202606010_Applied"] != null &&
                    string.Equals(settings["MerkezeOtoGonderSuresi_Force0_202606010_Applied"].Value, "1", StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                // Set before any write, so even if saving throws, Load still forces the interval
                // to 0 for this run.
                _merkezeOtoGonderSuresiBuSurumdeSifirlandi = true;

                // The indexer returns null for a missing key, so a new key must be added and an
                // existing one has its value replaced.
                if (settings["MerkezeOtoGonderSuresi"] == null)
                {
                    settings.Add("MerkezeOtoGonderSuresi", "0");
                }
                else
                {
                    settings["MerkezeOtoGonderSuresi"].Value = "0";
                }

                if (settings["MerkezeOtoGonderSuresi_Force0_202606010_Applied"] == null)
                {
                    settings.Add("MerkezeOtoGonderSuresi_Force0_202606010_Applied", "1");
                }
                else
                {
                    settings["MerkezeOtoGonderSuresi_Force0_202606010_Applied"].Value = "1";
                }

                // Modified saves only changed entries. RefreshSection drops the cached
                // appSettings, so later reads in this process see the new 0 and the marker.
                cfg.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");
            }
            catch
            {
            }

            // Reached after a successful write or after a swallowed exception, but not when the
            // marker was already present, because that path returned earlier.
            FormMenu.MerkezeOtoGonderSuresi = 0;
        }

        /// <summary>
        /// Tries the banner and icon files next to the executable. The embedded fallbacks are used
        /// only when loading throws; a missing file leaves the designer defaults.
        /// </summary>
        private void ApplySafeLoginVisuals()
        {
            try
            {
                string bannerPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "Allevik Yazılım perakende banner.png");
                if (File.Exists(bannerPath))
                {
                    // The stream is opened read-only with FileShare.ReadWrite, so a file another
                    // process has open can still be read.
                    using (var fs = new FileStream(bannerPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (var src = Image.FromStream(fs))
                    {
                        // The image is copied into a new Bitmap because an image from
                        // Image.FromStream needs its stream kept open; the copy lets both usings
                        // close the file.
                        pictureBox1.Image = new Bitmap(src);
                    }
                }
            }
            catch
            {
                // A white background is set only with the embedded banner; a missing file keeps
                // the grey designer colour and no image.
                pictureBox1.Image = EmbeddedAssetLoader.LoadBitmap("EmbeddedAssets.LoginBanner");
                pictureBox1.BackColor = Color.White;
            }

            try
            {
                string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Allevik-Yazılım YENİ.ico");
                if (File.Exists(iconPath))
                {
                    // Icon(string) reads the .ico from disk; if it throws, the catch substitutes
                    // the embedded icon.
                    IconOptions.Icon = new Icon(iconPath);
                }
            }
            catch
            {
                IconOptions.Icon = EmbeddedAssetLoader.LoadIcon("EmbeddedAssets.AppIcon");
            }
        }
        /// <summary>
        /// Fills the static FormMenu settings in a fixed order, then connects. Success or offline
        /// continuation reaches the tail, which starts the timer, runs the config prompt, hooks
        /// Resize and rounds the window. Error paths that return skip that tail, but the timer is
        /// already enabled by the designer.
        /// </summary>
        private void FormLogin_Load(object sender, EventArgs e)
        {
            try
            {
                // Must run before MerkezeOtoGonderSuresi is read further down, because it sets the
                // flag that later overrides the read value.
                EnsureMerkezeOtoGonderSuresiImmediateForThisVersion();
                // appSettings bölümünden direkt key'leri oku (grup yok)
                string otomatikLoginSirketNo = RuntimeConfigDefaults.GetString("SirketNo", "123");
                // The second argument of each GetString call is the value used when the key is
                // absent.
                var defBolumNo = RuntimeConfigDefaults.GetString("BolumNo", "0");
                var defAmbarKodu = RuntimeConfigDefaults.GetString("AmbarKodu", "0");
                var defOdemeAmbarKodu = RuntimeConfigDefaults.GetString("OdemeAmbarKodu", string.Empty);
                var defOnCari = RuntimeConfigDefaults.GetString("OnTanimliCari", "120-001");
                var defOnKasa = RuntimeConfigDefaults.GetString("OnTanimliTLKasa", "100");
                var defOnPos = RuntimeConfigDefaults.GetString("OnTanimliTLPos", "001");
                var defOnDoviz = RuntimeConfigDefaults.GetString("OnTanimliDovizTipi", "3");

                // FormMenu's static fields serve as the shared settings store that the rest of the
                // program reads after login.
                FormMenu.SirketNo = otomatikLoginSirketNo;
                FormMenu.BolumNo = defBolumNo;
                FormMenu.OndegerAmbarKodu = defAmbarKodu;
                FormMenu.OdemeAmbarKodu = defOdemeAmbarKodu;
                FormMenu.SqlName = RuntimeConfigDefaults.GetString("SqlAdi", "localhost");
                FormMenu.SqlDatabaseName = RuntimeConfigDefaults.GetString("SqlDatabase", "Erp_Entitiy");
                FormMenu.SqlUserName = RuntimeConfigDefaults.GetString("SqlUser", "sa");
                FormMenu.SqlUserPass = RuntimeConfigDefaults.GetString("SqlUserPass", "1234");
                // The system database name defaults to the main database name when its own key is
                // missing.
                FormMenu.SqlSistemDatabaseName = RuntimeConfigDefaults.GetString("SqlDatabaseSistem", FormMenu.SqlDatabaseName);
                // Each setting sits in its own try, so one malformed value keeps that field's
                // prior value and does not stop the others.
                try { FormMenu.SatisModu = RuntimeConfigDefaults.GetInt("SatisModu", 1); } catch { }
                try { FormMenu.OdemeEksikDuyarliligi = RuntimeConfigDefaults.GetDecimal("OdemeEksikDuyarliligi", 0.01m); } catch { }
                try
                {
                    // Pre-set to 0 so a failing read leaves a known value instead of whatever the
                    // static held before.
                    FormMenu.HerSatisdaKartOkumaTipi = 0; // Kart okuma tipi (0: Tüm Barkodlar, 1: Sadece Satış Değeri Olanlar, 2: Sadece Miktar Değeri Olanlar)
                    FormMenu.HerSatisdaKartOkumaTipi = RuntimeConfigDefaults.GetInt("HerSatisdaKartOkumaTipi", 0);
                } catch { }
                try { FormMenu.FiyatDegisimYetki = RuntimeConfigDefaults.GetBool("FiyatDegisimYetki", false); } catch { }
                try { FormMenu.VeresiyeYetkisi = RuntimeConfigDefaults.GetBool("VeresiyeYetkisi", false); } catch { }
                // Unlike most neighbours, this catch sets an explicit 0 rather than leaving the
                // old value.
                try { FormMenu.MaxIndirimOrani = RuntimeConfigDefaults.GetDecimal("MaxIndirimOrani", 0); } catch { FormMenu.MaxIndirimOrani = 0; }
                try { FormMenu.Ekran2Aktif = RuntimeConfigDefaults.GetBool("Ekran2Aktif", false); } catch { }
                try
                {
                    FormMenu.RestaurantKisiVeGarsonSecimiAktif = false;
                    FormMenu.RestaurantKisiVeGarsonSecimiAktif = RuntimeConfigDefaults.GetBool("RestaurantKisiVeGarsonSecimiAktif", false);
                } catch { }
                try
                {
                    FormMenu.HerMasadaGarsonSecilsin = false;
                    FormMenu.HerMasadaGarsonSecilsin = RuntimeConfigDefaults.GetBool("HerMasadaGarsonSecilsin", false);
                } catch { }
                try
                {
                    FormMenu.RestaurantOtoLogoutAktif = RuntimeConfigDefaults.GetBool("RestaurantOtoLogoutAktif", false);
                    FormMenu.RestaurantOtoLogoutSuresi = RuntimeConfigDefaults.GetInt("RestaurantOtoLogoutSuresi", 60);
                } catch { }
                try
                {
                    FormMenu.HizliSatisOtoKartLogoutAktif = RuntimeConfigDefaults.GetBool("HizliSatisOtoKartLogoutAktif", false);
                    FormMenu.HizliSatisOtoKartLogoutSuresi = RuntimeConfigDefaults.GetInt("HizliSatisOtoKartLogoutSuresi", 60);
                } catch { }
                try
                {
                    FormMenu.RestaurantKategoriTuru = 1;
                    FormMenu.RestaurantKategoriTuru = RuntimeConfigDefaults.GetInt("RestaurantKategoriTuru", 1);
                } catch { }
                try { FormMenu.PerakendeOffLineAktif = RuntimeConfigDefaults.GetBool("PerakendeOffLineAktif", true); } catch { }
                try { FormMenu.OnTanimliCari = RuntimeConfigDefaults.GetString("OnTanimliCari", "120-001"); } catch { }
                try { FormMenu.OnTanimliTLKasa = RuntimeConfigDefaults.GetString("OnTanimliTLKasa", "100"); } catch { }
                try { FormMenu.OnTanimliTLPos = RuntimeConfigDefaults.GetString("OnTanimliTLPos", "001"); } catch { }
                try
                {
                    // Uses the string read earlier and clamps it to 1..5. For example, "3" stays
                    // 3, "7" becomes 1, and "abc" makes Convert throw and also becomes 1.
                    int doviz = 1;
                    try { doviz = Convert.ToInt32(defOnDoviz); } catch { doviz = 1; }
                    if (doviz < 1 || doviz > 5) doviz = 1;
                    FormMenu.OnTanimliDovizTuru = doviz;
                } catch { FormMenu.OnTanimliDovizTuru = 1; }
                try
                {
                    FormMenu.YuvarlamaTipi = 0; // ( 0 Tam,  1 50 kuruş,  2 1 tl,  3 5 tl)
                    FormMenu.YuvarlamaTipi = RuntimeConfigDefaults.GetInt("YuvarlamaTipi", 0);
                } catch { }
                try
                {
                    FormMenu.YazarKasaPosKoduOndeger = 0;
                    FormMenu.YazarKasaPosKoduOndeger = RuntimeConfigDefaults.GetInt("YazarKasaPosKoduOndeger", 0);
                } catch { }
                try
                {
                    FormMenu.TartiliUrunBaslangicBarkodu = "27"; // '27' gibi...
                    FormMenu.TartiliUrunBaslangicBarkodu = RuntimeConfigDefaults.GetString("TartiliUrunBaslangicBarkodu", "27");
                } catch { }
                try
                {
                    FormMenu.RestaurantAktif = RuntimeConfigDefaults.GetBool("RestaurantAktif", false);
                } catch { }
                try
                {
                    // Worked values: config 30 after the one-time reset gives 0; -1 is kept as is;
                    // -5 is below -1 and becomes 0.
                    FormMenu.MerkezeOtoGonderSuresi = RuntimeConfigDefaults.GetInt("MerkezeOtoGonderSuresi", 0);
                    if (_merkezeOtoGonderSuresiBuSurumdeSifirlandi)
                    {
                        FormMenu.MerkezeOtoGonderSuresi = 0;
                    }
                    if (FormMenu.MerkezeOtoGonderSuresi < -1)
                    {
                        FormMenu.MerkezeOtoGonderSuresi = 0;
                    }

                    // A missing key gives 7, and a stored 0 or negative value is also replaced by
                    // 7.
                    FormMenu.MerkezeGonderimGeriGun = RuntimeConfigDefaults.GetInt("MerkezeGonderimGeriGun", 7);
                    if (FormMenu.MerkezeGonderimGeriGun < 1) FormMenu.MerkezeGonderimGeriGun = 7;
                } catch { }
                try { FormMenu.SadeceFiyatGor = RuntimeConfigDefaults.GetBool("SadeceFiyatGor", false); } catch { }
                try { FormMenu.YazarKasaPosAktif = RuntimeConfigDefaults.GetBool("YazarKasaPosAktif", false); } catch { }
                // This flag comes from the feature gate, not from an appSettings key.
                try { FormMenu.HuginOdemeAlAktif = InposFeatureGate.IsPaymentServiceEnabled(); } catch { }

                try { FormMenu.LoginTipi = RuntimeConfigDefaults.GetBool("LoginTipi", true); } catch { }
                try { FormMenu.RestaurantYazdirmaServisiAktif = RuntimeConfigDefaults.GetBool("RestaurantYazdirmaServisiAktif", false); } catch { }
                try { FormMenu.RestaurantMasalaraDonunceGarsonCikisi = RuntimeConfigDefaults.GetBool("RestaurantMasalaraDonunceGarsonCikisi", false); } catch { }
                try { FormMenu.ParaCekmeceYaziciAdi = RuntimeConfigDefaults.GetString("ParaCekmeceYaziciAdi", ""); } catch { }

                // Everything from here to the company lookup forms the connection attempt; any
                // exception in it lands in the catch below, which decides between retry, stop and
                // offline continuation.
                try
                {
                    // SQL bağlantısını dene
                    Kutuphanem.mytype.sqlbaglantiayarla(FormMenu.SqlName, FormMenu.SqlUserName, FormMenu.SqlUserPass, FormMenu.SqlDatabaseName);
                    // The context is created after sqlbaglantiayarla has been given the server,
                    // user, password and database values.
                    FormMenu.erpsistem = new ErpEntityLibrary.Erp_EntitiyEntities();

                    // Sistem veritabanı için connection string'i güncelle
                    if (!string.IsNullOrWhiteSpace(FormMenu.SqlSistemDatabaseName))
                    {
                        // Only the Initial Catalog is switched to the system database; server and
                        // credentials are kept from the existing string.
                        var conn = FormMenu.erpsistem.Database.Connection;
                        string connStr = conn.ConnectionString;

                        try
                        {
                            // Metadata varsa (EF connection string ise)
                            if (connStr.ToLower().Contains("metadata="))
                            {
                                // For an Entity Framework string the SQL part sits inside
                                // ProviderConnectionString. It is parsed, its catalog is replaced,
                                // and it is put back, so metadata and provider stay intact.
                                var entityConnBuilder = new System.Data.Entity.Core.EntityClient.EntityConnectionStringBuilder(connStr);
                                var sqlConnBuilder = new System.Data.SqlClient.SqlConnectionStringBuilder(entityConnBuilder.ProviderConnectionString);
                                sqlConnBuilder.InitialCatalog = FormMenu.SqlSistemDatabaseName;
                                entityConnBuilder.ProviderConnectionString = sqlConnBuilder.ConnectionString;
                                // For example, "...Initial Catalog=Erp_Entitiy" inside the
                                // provider string becomes "...Initial Catalog=" followed by
                                // SqlSistemDatabaseName.
                                conn.ConnectionString = entityConnBuilder.ConnectionString;
                            }
                            else
                            {
                                // Normal SQL connection string
                                var sqlConnBuilder = new System.Data.SqlClient.SqlConnectionStringBuilder(connStr);
                                sqlConnBuilder.InitialCatalog = FormMenu.SqlSistemDatabaseName;
                                conn.ConnectionString = sqlConnBuilder.ConnectionString;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Parse hatası olursa logla ama devam et (SqlAdi'ndaki db adı kullanılacak)
                            System.Console.WriteLine("Connection string update error: " + ex.Message);
                        }
                    }

                    // FirstOrDefault yields null when no company has this code. This query is the
                    // first real database access, so an unreachable server usually throws here
                    // rather than at construction.
                    FormMenu.AktifSirket = FormMenu.erpsistem.Sirketler.Where(s => s.SirketKodu == FormMenu.SirketNo).FirstOrDefault();
                }
                catch (Exception sqlEx)
                {
                    // Read again inside its own try, so a failing getter counts as offline
                    // disabled.
                    bool offline = false;
                    try { offline = FormMenu.PerakendeOffLineAktif; } catch { offline = false; }

                    // Outside restaurant mode the user gets the full error, the settings dialog
                    // and one retry; restaurant mode skips the retry and decides from the offline
                    // flag alone.
                    if (!FormMenu.RestaurantAktif)
                    {
                        // SQL bağlantı hatası
                        var msg = "SQL Bağlantısı Kurulamadı!\n\n";
                        msg += "Hata Detayı:\n";
                        msg += sqlEx.ToString();
                        if (sqlEx.InnerException != null)
                        {
                            msg += "\n\nİç Hata:\n";
                            msg += sqlEx.InnerException.ToString();
                        }
                        FormMesaj.ShowBox(msg, "SQL Bağlantı Hatası", FormMesaj.MesajTuru.Hata);

                        // Ayarları aç
                        FormAyarlar.OpenAyarlarFromError();

                        // Ayarlar kapandıktan sonra öne getir ve odakla
                        BringToFront();
                        // Brings the splash back in front after the modal settings dialog has
                        // closed.
                        Activate();
                        Focus();

                        // SQL bağlantısını tekrar dene
                        try
                        {
                            // The retry repeats the same sequence with the current FormMenu
                            // values, including the catalog switch and company lookup.
                            Kutuphanem.mytype.sqlbaglantiayarla(FormMenu.SqlName, FormMenu.SqlUserName, FormMenu.SqlUserPass, FormMenu.SqlDatabaseName);
                            FormMenu.erpsistem = new ErpEntityLibrary.Erp_EntitiyEntities();

                            // Sistem veritabanı için connection string'i güncelle
                            if (!string.IsNullOrWhiteSpace(FormMenu.SqlSistemDatabaseName))
                            {
                                var conn = FormMenu.erpsistem.Database.Connection;
                                string connStr = conn.ConnectionString;

                                try
                                {
                                    if (connStr.ToLower().Contains("metadata="))
                                    {
                                        var entityConnBuilder = new System.Data.Entity.Core.EntityClient.EntityConnectionStringBuilder(connStr);
                                        var sqlConnBuilder = new System.Data.SqlClient.SqlConnectionStringBuilder(entityConnBuilder.ProviderConnectionString);
                                        sqlConnBuilder.InitialCatalog = FormMenu.SqlSistemDatabaseName;
                                        entityConnBuilder.ProviderConnectionString = sqlConnBuilder.ConnectionString;
                                        conn.ConnectionString = entityConnBuilder.ConnectionString;
                                    }
                                    else
                                    {
                                        var sqlConnBuilder = new System.Data.SqlClient.SqlConnectionStringBuilder(connStr);
                                        sqlConnBuilder.InitialCatalog = FormMenu.SqlSistemDatabaseName;
                                        conn.ConnectionString = sqlConnBuilder.ConnectionString;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    System.Console.WriteLine("Retry Connection String Error: " + ex.Message);
                                }
                            }

                            FormMenu.AktifSirket = FormMenu.erpsistem.Sirketler.Where(s => s.SirketKodu == FormMenu.SirketNo).FirstOrDefault();
                        }
                        catch
                        {
                            // Tekrar denediyse ve yine olmadıysa
                            if (!offline)
                            {
                                // Offline is disabled, so it shows the error, opens settings again
                                // and returns, skipping the config prompt, Resize hook and rounded
                                // region.
                                FormMesaj.ShowBox(
                                    "SQL bağlantısı hala kurulamadı.\n\nOffline kullanım kapalı (PerakendeOffLineAktif=0).\nİnternet/SQL bağlantısını düzeltmeden devam edemezsiniz.",
                                    "SQL Bağlantı Hatası",
                                    FormMesaj.MesajTuru.Hata);
                                FormAyarlar.OpenAyarlarFromError();
                                return;
                            }

                            // Offline is enabled, so after the warning execution leaves the catch
                            // and continues to the tail of Load.
                            FormMesaj.ShowBox(
                                "SQL bağlantısı hala kurulamadı.\n\nOffline kullanım açık olduğu için uygulama kapatılmadı.\nBağlantı gelince normale dönecektir.",
                                "SQL Bağlantı Uyarısı",
                                FormMesaj.MesajTuru.Hata);
                        }
                    }
                    else
                    {
                        // Restaurant mode without offline: it reports and opens settings, then
                        // returns without any retry.
                        if (!offline)
                        {
                            var msg = "SQL bağlantısı kurulamadı.\n\nOffline kullanım kapalı (PerakendeOffLineAktif=0).\nİnternet/SQL bağlantısını düzeltmeden devam edemezsiniz.\n\n";
                            msg += "Hata Detayı:\n";
                            msg += sqlEx.ToString();
                            if (sqlEx.InnerException != null)
                            {
                                msg += "\n\nİç Hata:\n";
                                msg += sqlEx.InnerException.ToString();
                            }
                            FormMesaj.ShowBox(msg, "SQL Bağlantı Hatası", FormMesaj.MesajTuru.Hata);
                            FormAyarlar.OpenAyarlarFromError();
                            return;
                        }

                        // Restaurant mode with offline enabled: it warns with the details and then
                        // falls through to the normal tail.
                        var warn = "SQL bağlantısı kurulamadı ancak offline kullanım açık olduğu için devam ediliyor.\n\n";
                        warn += "Hata Detayı:\n";
                        warn += sqlEx.ToString();
                        if (sqlEx.InnerException != null)
                        {
                            warn += "\n\nİç Hata:\n";
                            warn += sqlEx.InnerException.ToString();
                        }
                        FormMesaj.ShowBox(warn, "SQL Bağlantı Uyarısı", FormMesaj.MesajTuru.Hata);
                        BringToFront();
                        Activate();
                        Focus();
                    }
                }
            }
            catch (Exception configEx)
            {
                // Config hatası
                var msg = "Config Dosyasında Eksik Parametreler Var!\n\n";
                // Catches anything that escaped the inner handlers, such as an early config read
                // or the error dialog flow itself.
                msg += "Hata Detayı:\n";
                msg += configEx.ToString();
                if (configEx.InnerException != null)
                {
                    msg += "\n\nİç Hata:\n";
                    msg += configEx.InnerException.ToString();
                }
                FormMesaj.ShowBox(msg, "Hata", FormMesaj.MesajTuru.Hata);

                // Ayarları aç
                FormAyarlar.OpenAyarlarFromError();

                // Ayarlar kapandıktan sonra öne getir ve odakla
                BringToFront();
                Activate();
                Focus();

                // Ayarlar kaydedildiğinde tekrar kontrol et
                try
                {
                    // Only SirketNo and SqlAdi are rechecked, and only for null or empty.
                    string testSirketNo = RuntimeConfigDefaults.GetString("SirketNo", "123");
                    string testSqlName = RuntimeConfigDefaults.GetString("SqlAdi", "localhost");

                    // Config dosyası doluysa devam et, değilse hata göster
                    if (string.IsNullOrEmpty(testSirketNo) || string.IsNullOrEmpty(testSqlName))
                    {
                        // Offline is taken from the static, which may not have been assigned if
                        // the failure came before its read.
                        bool offline = false;
                        try { offline = FormMenu.PerakendeOffLineAktif; } catch { offline = false; }

                        if (!offline)
                        {
                            FormMesaj.ShowBox("Config dosyasında hâlâ eksik parametreler var.\nOffline kullanım kapalı olduğundan devam edilemez.\nLütfen Ayarlar'dan tamamlayın.", "Config Hatası", FormMesaj.MesajTuru.Hata);
                            return;
                        }

                        FormMesaj.ShowBox("Config dosyasında hâlâ eksik parametreler var.\nOffline kullanım açık olduğu için uygulama kapatılmadı.\nLütfen Ayarlar'dan tamamlayın.", "Config Uyarısı", FormMesaj.MesajTuru.Hata);
                    }

                    // Config dosyası doluysa formu göster ve FormLogin_Load'u tekrar çalıştır
                    this.ShowInTaskbar = true;
                    // Makes the window visible in front again so the recursive Load pass below
                    // runs with the form shown.
                    this.WindowState = FormWindowState.Normal;
                    this.Show();
                    this.BringToFront();

                    // FormLogin_Load'u tekrar çalıştırmak için
                    FormLogin_Load(sender, e);
                    // The recursive call performs the full load, including the tail; returning
                    // here keeps this outer pass from starting the timer or hooking Resize a
                    // second time.
                    return;
                }
                catch
                {
                    // Kontrol başarısız, kullanıcı ayarları doldurmadıysa uyarı göster
                    FormMesaj.ShowBox("Config kontrolü yapılamadı.\nLütfen Ayarlar'ı kontrol edin.\nUygulama kapatılmadı.", "Config Uyarısı", FormMesaj.MesajTuru.Hata);
                    // If the recheck itself throws, it warns and returns without the tail, leaving
                    // the form open.
                    return;
                }
            }

            // The designer already enabled the timer, so this keeps it running; its first tick
            // comes one second after it was enabled.
            timer1.Start();
            PromptForMissingConfigIfNeeded(sender, e);
            // Subscribed only at the end of a completed pass, so each pass that reaches here adds
            // one handler.
            Resize += FormLogin_Resize;
            // Applied once now for the current size, because Resize only fires on later size
            // changes.
            ApplyFormRadius();
        }

        /// <summary>
        /// Asks the user to open settings when the config file was just generated or critical keys
        /// are missing; any exception is swallowed so login continues.
        /// </summary>
        private void PromptForMissingConfigIfNeeded(object sender, EventArgs e)
        {
            if (_configPromptHandled)
            {
                return;
            }

            try
            {
                var missingCriticalKeys = RuntimeConfigDefaults.GetMissingCriticalKeys();
                // ConfigFileWasGenerated is read from RuntimeConfigDefaults, which records whether
                // the file had to be created.
                bool configGenerated = RuntimeConfigDefaults.ConfigFileWasGenerated;

                // When nothing is wrong, the handled flag stays false, so a later call checks
                // again.
                if (!configGenerated && (missingCriticalKeys == null || missingCriticalKeys.Length == 0))
                {
                    return;
                }

                // Set before the dialog, so a repeated call, or an exception after this point,
                // never shows the prompt twice.
                _configPromptHandled = true;

                string uyarıMesaji = configGenerated
                    ? "Config dosyasi bulunamadi. Varsayilan ayarlarla yeni config olusturuldu."
                    : "Config dosyasinda eksik alanlar var.";

                if (missingCriticalKeys != null && missingCriticalKeys.Length > 0)
                {
                    // For example, missing keys SqlAdi and SirketNo append "Eksik alanlar:"
                    // followed by "- SqlAdi" and "- SirketNo", each on its own line.
                    uyarıMesaji += "\n\nEksik alanlar:\n- " + string.Join("\n- ", missingCriticalKeys);
                }

                uyarıMesaji += "\n\nConfig ayarlarini guncellemek ister misiniz?";

                string secim = FormMesaj.ShowBox(
                    uyarıMesaji,
                    "Config Uyarisi",
                    9999,
                    Color.FromArgb(30, 64, 175),
                    "Ayarlar",
                    "Daha Sonra",
                    FormMesaj.MesajTuru.Soru);

                // Only the result "1" leads on to the settings dialog; any other returned value
                // ends the prompt.
                if (secim != "1")
                {
                    return;
                }

                // The password check runs first; if it returns false the settings form is never
                // created.
                if (!FormAyarlar.ShowWithPassword())
                {
                    return;
                }

                // The using disposes the modal settings form once it closes.
                using (var frm = new FormAyarlar())
                {
                    frm.isAuthenticated = true;
                    frm.ShowDialog();
                }

                BringToFront();
                Activate();
                Focus();
            }
            catch
            {
                // Uyari akisi login'i bloke etmemeli
            }
        }
        /// <summary>
        /// Starts the update check on a pool thread so the splash is not blocked, and marshals back
        /// to the UI thread only when an update exists.
        /// </summary>
        private void FormLogin_Shown(object sender, EventArgs e)
        {
            if (_updateCheckStarted)
            {
                return;
            }

            _updateCheckStarted = true;

            Task.Run(() =>
            {
                bool updateAvailable = false;
                try
                {
                    // Any exception from the check counts as no update available.
                    updateAvailable = FormGuncelleme.IsUpdateAvailable(15000);
                }
                catch
                {
                    updateAvailable = false;
                }

                if (!updateAvailable)
                {
                    return;
                }

                try
                {
                    // Checked once before queueing, because BeginInvoke needs a live window
                    // handle; the surrounding catch absorbs failures if the form closes anyway.
                    if (IsDisposed)
                    {
                        return;
                    }

                    // BeginInvoke runs the dialog on the UI thread, which owns the form; the
                    // worker thread then ends without waiting.
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        // Checked again because the form may close between queueing and execution.
                        if (IsDisposed) return;
                        using (var frm = new FormGuncelleme())
                        {
                            // Passing this as owner keeps the update dialog modal to, and above,
                            // the splash.
                            frm.ShowDialog(this);
                        }
                    }));
                }
                catch
                {
                }
            });
        }

        private void FormLogin_Resize(object sender, EventArgs e)
        {
            // Recomputes the clipping shape, since the old region matches the previous size.
            ApplyFormRadius();
        }

        /// <summary>
        /// Builds a rounded rectangle from four 30×30 corner arcs. With the 722×463 client area,
        /// the right arcs start at x=692 and the bottom arcs at y=433. The region clips everything
        /// outside, including the corners.
        /// </summary>
        private void ApplyFormRadius()
        {
            GraphicsPath path = new GraphicsPath();
            int mRadius = 15;
            Rectangle rect = ClientRectangle;
            // Üst sol
            path.AddArc(rect.X, rect.Y, mRadius * 2, mRadius * 2, 180, 90);
            // Üst sağ
            path.AddArc(rect.Right - (mRadius * 2), rect.Y, mRadius * 2, mRadius * 2, 270, 90);
            // Alt sağ
            path.AddArc(rect.Right - (mRadius * 2), rect.Bottom - (mRadius * 2), mRadius * 2, mRadius * 2, 0, 90);
            // Alt sol
            path.AddArc(rect.X, rect.Bottom - (mRadius * 2), mRadius * 2, mRadius * 2, 90, 90);

            // CloseAllFigures joins the arc ends with straight edges, producing the sides of the
            // rectangle.
            path.CloseAllFigures();
            this.Region = new Region(path);
        }

        /// <summary>
        /// Runs once: it stops the timer first so the modal dialogs below cannot trigger a second
        /// tick. It then opens either the credential login or the card session.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            timer1.Enabled = false;

            if (FormMenu.LoginTipi)
            {
                // The process count includes this instance, so 2 or more means another copy is
                // running. SatisModu 4 skips the check and allows several copies.
                if (FormMenu.SatisModu != 4
                && System.Diagnostics.Process.GetProcessesByName(
                    System.IO.Path.GetFileNameWithoutExtension(Application.ExecutablePath)
                ).Length > 1)
                {
                    FormMesaj.ShowBox(this,
                        "Aynı anda yalnızca bir program açılabilir.\n"
                       + "Başka bir kopya zaten çalışıyor.",
                        Application.ProductName);
                    Application.Exit();
                    return;
                }

                // OK from the login dialog closes this form with DialogResult OK, so a ShowDialog
                // call on this form returns OK. Any other result exits the application.
                var login = new FormLoginNew();
                if (login.ShowDialog() == DialogResult.OK)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    Application.Exit();
                }
            }
            else
            {
                // On failure nothing happens here: the timer is already stopped, so the splash
                // simply stays open.
                if (FormPerakendeSaticiKartOkut.OturumuAc())
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }

    }
}
