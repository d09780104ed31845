using System;
using System.Configuration;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using ErpEntityLibrary;
using Kutuphanem;
using ObdaRia.Ayarlar;

namespace ObdaRia
{
    public partial class FormAyarlar : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Used for reading the settings file; it has no path after the constructor, and
        /// FormAyarlar_Load sets dosya_in.path before LoadSettings runs, so any read through it
        /// depends on that order.
        /// </summary>
        IniFile dosya_in;
        _CryptoEngine cr;
        private const string ADMIN_PASSWORD = "ADMIN_PASSWORD_PLACEHOLDER";
        /// <summary>
        /// Starts false, so Load shows the password prompt; it is public so a caller that has
        /// already checked the password, as OpenAyarlarFromError does, can set it to true before
        /// ShowDialog and skip a second prompt.
        /// </summary>
        public bool isAuthenticated = false;
        /// <summary>
        /// Re-entrancy guard. UpdatePaymentModeUiState sets it while it changes the payment combo,
        /// so the SelectedIndexChanged handler returns at once instead of running the update again
        /// inside itself.
        /// </summary>
        private bool _paymentModeUiUpdating = false;
        /// <summary>
        /// These payment mode codes are used directly as the payment combo's SelectedIndex values:
        /// 0 is off, 1 is Hugin GMP3 and 2 is Inpos GMP3, so the combo's item order must stay in
        /// step with them.
        /// </summary>
        private const int OdemeServisiKapali = 0;
        private const int OdemeServisiHuginGmp3 = 1;
        private const int OdemeServisiInposGmp3 = 2;
        /// <summary>
        /// The config key name and its matching default value are kept side by side as a pair of
        /// constants.
        /// </summary>
        private const string InposGmp3UygulamaNoConfigKey = "InposGmp3UygulamaNo";
        private const string DefaultInposGmp3UygulamaNo = "INPOS_APP_NO_PLACEHOLDER";
        private const string InposKdvKisimHaritasiConfigKey = "InposKdvKisimHaritasi";
        /// <summary>
        /// A default map written as semicolon-separated key:value pairs; for example the entry
        /// "10:4" pairs key 10 with value 4.
        /// </summary>
        private const string DefaultInposKdvKisimHaritasi = "0:1;1:8;10:4;20:2";
        /// <summary>
        /// An entity context created on first use in LoadSettings and kept for the life of the
        /// form, so the binding list the grid is bound to stays attached to the same context across
        /// loads.
        /// </summary>
        private ErpEntityLibrary.Erp_EntitiyEntities dbNumara;

        /// <summary>
        /// These are designer-created controls; the payment-mode methods check many of them for
        /// null before use, so those methods still run if one of them was not created.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPageSql;
        private XtraTabPage xtraTabPageGenel;
        private XtraTabPage xtraTabPageSatis;
        private XtraTabPage xtraTabPageRestaurant;
        private XtraTabPage xtraTabPageNumaraSablonlari;
        private GroupControl groupControlSql;
        private TextEdit textEditSqlServer;
        private TextEdit textEditSqlDatabase;
        private TextEdit textEditSqlDatabaseSistem;
        private TextEdit textEditSqlUser;
        private TextEdit textEditSqlPassword;
        private TextEdit textEditTimeout;
        private CheckEdit checkEditWindowsAuth;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private LabelControl labelControl3;
        private LabelControl labelControl4;
        private LabelControl labelControl5;
        private LabelControl labelControl6Sql;
        private SimpleButton simpleButtonTest;
        private SimpleButton simpleButtonVeritabaniSec;
        private SimpleButton simpleButtonYeniVeritabani;
        private SimpleButton simpleButtonDbGuncelle;
        private GroupControl groupControlSettings;
        private TextEdit textEditSirketNo;
        private TextEdit textEditBolumNo;
        private TextEdit textEditAmbarKodu;
        private TextEdit textEditOdemeAmbarKodu;
        private LabelControl labelControl6;
        private LabelControl labelControl7;
        private LabelControl labelControl8;
        private LabelControl labelControlOdemeAmbarKodu;
        private TextEdit textEditRetailServiceEndpoint;
        private LabelControl labelControlRetailService;
        private TextEdit textEditInposWebhookPassword;
        private LabelControl labelControlInposWebhookPassword;
        private TextEdit textEditInposWebhookUsername;
        private LabelControl labelControlInposWebhookUsername;
        private TextEdit textEditInposWebhookApiBaseUrl;
        private LabelControl labelControlInposWebhookApiBaseUrl;
        private TextEdit textEditInposWebhookIntegratorAppId;
        private LabelControl labelControlInposWebhookIntegratorAppId;
        private TextEdit textEditInposWebhookTaxPayerNo;
        private LabelControl labelControlInposWebhookTaxPayerNo;
        private TextEdit textEditInposWebhookTaxPayerTitle;
        private LabelControl labelControlInposWebhookTaxPayerTitle;
        private TextEdit textEditInposAcikAdisyonServisiSaniye;
        private LabelControl labelControlInposAcikAdisyonServisiSaniye;
        private TextEdit textEditInposOpenRepushRemoteCheckDelaySeconds;
        private LabelControl labelControlInposOpenRepushRemoteCheckDelaySeconds;
        private CheckEdit checkEditInposAcikAdisyonServisiAktif;
        private CheckEdit checkEditInposHealthBotAktif;
        private GroupControl groupControlGenel;
        private ComboBoxEdit comboBoxEditSatisModu;
        private LabelControl labelControl9;
        private CheckEdit checkEditIadeAktif;
        private CheckEdit checkEditEkran2Aktif;
        private TextEdit textEditOnTanimliCari;
        private LabelControl labelControl10;
        private TextEdit textEditOnTanimliTLKasa;
        private LabelControl labelControl11;
        private TextEdit textEditOnTanimliTLPos;
        private LabelControl labelControl12;
        private CheckEdit checkEditFiyatDegisimYetki;
        private CheckEdit checkEditVeresiyeYetkisi;
        private TextEdit textEditTartiliUrunBaslangicBarkodu;
        private LabelControl labelControl13;
        private CheckEdit checkEditPerakendeOffLineAktif;
        private ComboBoxEdit comboBoxEditHerSatisdaKartOkumaTipi;
        private LabelControl labelControl14;
        private CheckEdit checkEditSatisSilmeKartIzniAktif;
        private CheckEdit checkEditHizliSatisYeniButonAktif;
        private CheckEdit checkEditHizliSatisOtoKartLogout;
        private TextEdit textEditHizliSatisOtoKartLogoutSure;
        private LabelControl labelControlHizliSatisOtoKartLogoutSure;
        private TextEdit textEditMaxIndirimOrani;
        private LabelControl labelControl15;
        private ComboBoxEdit comboBoxEditLoginTipi;
        private LabelControl labelControl16;
        private ComboBoxEdit comboBoxEditYuvarlamaTipi;
        private LabelControl labelControl17;
        private TextEdit textEditOdemeEksikDuyarliligi;
        private LabelControl labelControl18;
        private ComboBoxEdit comboBoxEditOnTanimliDovizTipi;
        private LabelControl labelControl19;
        private GroupControl groupControlRestaurant;
        private CheckEdit checkEditRestaurantAktif;
        private CheckEdit checkEditRestaurantPaketOdemeAktif;
        private ComboBoxEdit comboBoxEditRestaurantKategoriTuru;
        private LabelControl labelControl20;
        private CheckEdit checkEditRestaurantYazdirmaServisiAktif;
        private CheckEdit checkEditRestaurantKisiVeGarsonSecimiAktif;
        private CheckEdit checkEditHerMasadaGarsonSecilsin;
        private CheckEdit checkEditRestaurantAltToplamlarGoster;
        private CheckEdit checkEditAdisyonMenuTamEkran;
        private CheckEdit checkEditRestaurantMutfagaYazdirSonraMasalaraDon;
        private CheckEdit checkEditRestaurantMasalaraDonunceGarsonCikisi;
        private CheckEdit checkEditRestaurantOtoLogout;
        private CheckEdit checkEditRestaurantOdenmezAdisyonlardaEAdisyonAktif;
        private CheckEdit checkEditRestaurantOdenmezAdisyonlardaSiparisApiAktif;
        private TextEdit textEditRestaurantOtoLogoutSure;
        private LabelControl labelControlRestaurantOtoLogoutSure;
        private GroupControl groupControlDiger;
        private CheckEdit checkEditYazarKasaPosAktif;
        private TextEdit textEditYazarKasaPosKoduOndeger;
        private LabelControl labelControl21;
        private TextEdit textEditMerkezeOtoGonderSuresi;
        private LabelControl labelControl22;
        private TextEdit textEditMerkezeGonderimGeriGun;
        private LabelControl labelControlMerkezeGonderimGeriGun;
        private TextEdit textEditParaCekmeceYaziciAdi;
        private LabelControl labelControl23;
        private CheckEdit checkEditSadeceFiyatGor;
        private CheckEdit checkEditInposOdemeAlAktif;
        private LabelControl labelControlInposGmp3UygulamaNo;
        private TextEdit textEditInposGmp3UygulamaNo;
        private LabelControl labelControlInposKdvKisimHaritasi;
        private TextEdit textEditInposKdvKisimHaritasi;
        private CheckEdit checkEditHuginOdemeAlAktif;
        private ComboBoxEdit comboBoxEditOdemeServisiTuru;
        private LabelControl labelControlOdemeServisiTuru;
        private TextEdit textEditInposKontrolMerkeziRefreshSaniye;
        private TextEdit textEditInposAdisyonMenuRefreshSaniye;
        private LabelControl labelControlInposRefresh;
        private SimpleButton simpleButtonPosTanimlari;
        private SimpleButton simpleButtonIptal;
        private SimpleButton simpleButtonKaydet;
        private XtraTabPage xtraTabPageSabitAciklamalar;
        private GroupControl groupControlSabitAciklamalar;
        private LabelControl labelSabitAciklama1;
        private TextEdit textEditSabitAciklama1;
        private LabelControl labelSabitAciklama2;
        private TextEdit textEditSabitAciklama2;
        private LabelControl labelSabitAciklama3;
        private TextEdit textEditSabitAciklama3;
        private LabelControl labelSabitAciklama4;
        private TextEdit textEditSabitAciklama4;
        private LabelControl labelSabitAciklama5;
        private TextEdit textEditSabitAciklama5;
        private LabelControl labelSabitAciklama6;
        private TextEdit textEditSabitAciklama6;
        private LabelControl labelSabitAciklama7;
        private TextEdit textEditSabitAciklama7;
        private LabelControl labelSabitAciklama8;
        private TextEdit textEditSabitAciklama8;
        private LabelControl labelSabitAciklama9;
        private TextEdit textEditSabitAciklama9;
        private LabelControl labelSabitAciklama10;
        private TextEdit textEditSabitAciklama10;
        private LabelControl labelSabitAciklama11;
        private TextEdit textEditSabitAciklama11;
        private LabelControl labelSabitAciklama12;
        private TextEdit textEditSabitAciklama12;
        private LabelControl labelSabitAciklama13;
        private TextEdit textEditSabitAciklama13;
        private LabelControl labelSabitAciklama14;
        private TextEdit textEditSabitAciklama14;
        private LabelControl labelSabitAciklama15;
        private TextEdit textEditSabitAciklama15;
        private LabelControl labelSabitAciklama16;
        private TextEdit textEditSabitAciklama16;
        private LabelControl labelSabitAciklama17;
        private TextEdit textEditSabitAciklama17;
        private LabelControl labelSabitAciklama18;
        private TextEdit textEditSabitAciklama18;
        private LabelControl labelSabitAciklama19;
        private TextEdit textEditSabitAciklama19;
        private LabelControl labelSabitAciklama20;
        private TextEdit textEditSabitAciklama20;
        private GridControl gridNumara;
        private GridView viewNumara;
        private SplitContainerControl splitContainerControl1;
        private XtraTabPage xtraTabPageInpos;
        private GroupControl groupControlInpos;
        private CheckEdit checkEditTemizBilgiAlAktif;
        private CheckEdit checkEditOtoBilgiAlAktif;
        private LabelControl labelControlOtoBilgiSure;
        private TextEdit textEditOtoBilgiAlSuresi;

        public FormAyarlar()
        {
            // Must run first, because the rest of the form code reads and writes these controls;
            // dosya_in is given no path here.
            InitializeComponent();
            dosya_in = new IniFile();
            cr = new _CryptoEngine("CRYPTO_KEY_PLACEHOLDER");
            InitializeDynamicRestaurantSettingsControls();
        }

        private void InitializeDynamicRestaurantSettingsControls()
        {
        }

        /// <summary>
        /// Shows a modal password dialog and repeats it until the entry matches or the user
        /// cancels. It returns true on a match and false on cancel; a wrong entry shows an error
        /// and starts a fresh dialog. Because it is static, it can run without a FormAyarlar
        /// instance, as OpenAyarlarFromError does.
        /// </summary>
        public static bool ShowWithPassword()
        {
            bool authenticated = false;
            
            while (!authenticated)
            {
                // A new dialog is built and disposed on each attempt, so after a wrong entry the
                // text box starts empty again.
                using (var formAdmin = new DevExpress.XtraEditors.XtraForm())
                {
                    formAdmin.Text = "Admin Parolası";
                    formAdmin.Size = new System.Drawing.Size(350, 150);
                    formAdmin.StartPosition = FormStartPosition.CenterScreen;
                    formAdmin.FormBorderStyle = FormBorderStyle.FixedDialog;
                    formAdmin.MaximizeBox = false;
                    formAdmin.MinimizeBox = false;

                    var label = new LabelControl
                    {
                        Text = "Admin Parolası:",
                        Location = new System.Drawing.Point(20, 30),
                        Size = new System.Drawing.Size(100, 20)
                    };
                    
                    // PasswordChar masks the typed characters in the box.
                    var textBox = new TextEdit
                    {
                        Location = new System.Drawing.Point(130, 28),
                        Size = new System.Drawing.Size(180, 22),
                        Properties = { PasswordChar = '*' }
                    };

                    // Setting DialogResult on the button makes a click close the dialog and return
                    // that value from ShowDialog, so no Click handler is needed.
                    var btnOk = new SimpleButton
                    {
                        Text = "Tamam",
                        Location = new System.Drawing.Point(130, 70),
                        Size = new System.Drawing.Size(80, 30),
                        DialogResult = DialogResult.OK
                    };

                    var btnCancel = new SimpleButton
                    {
                        Text = "İptal",
                        Location = new System.Drawing.Point(220, 70),
                        Size = new System.Drawing.Size(80, 30),
                        DialogResult = DialogResult.Cancel
                    };

                    formAdmin.Controls.Add(label);
                    formAdmin.Controls.Add(textBox);
                    formAdmin.Controls.Add(btnOk);
                    formAdmin.Controls.Add(btnCancel);
                    // AcceptButton and CancelButton tie the Enter and Esc keys to the OK and
                    // Cancel buttons.
                    formAdmin.AcceptButton = btnOk;
                    formAdmin.CancelButton = btnCancel;

                    textBox.Focus();
                    if (formAdmin.ShowDialog() == DialogResult.OK)
                    {
                        // This is an exact, case-sensitive string comparison, so leading or
                        // trailing spaces make the entry fail.
                        if (textBox.Text == ADMIN_PASSWORD)
                        {
                            authenticated = true;
                            return true;
                        }
                        else
                        {
                            // After the error box closes, the while loop goes round again and
                            // builds a new dialog.
                            FormMesaj.ShowBox("Hatalı parola! Lütfen tekrar deneyin.", "Hata", FormMesaj.MesajTuru.Hata);
                        }
                    }
                    else
                    {
                        // İptal edildi
                        return false;
                    }
                }
            }
            
            // The language needs a return after a loop whose condition is not constant; at run
            // time the loop only ends through the two return statements above.
            return false;
        }

        /// <summary>
        /// Asks for the password first and creates the settings form only on success, with
        /// isAuthenticated already true so its Load handler does not prompt again; the using block
        /// disposes the form after the modal dialog closes.
        /// </summary>
        public static void OpenAyarlarFromError()
        {
            if (ShowWithPassword())
            {
                using (FormAyarlar ayarlar = new FormAyarlar())
                {
                    ayarlar.isAuthenticated = true;
                    ayarlar.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Load runs its steps in this order: authentication, control visibility and handler
        /// wiring, the settings file path, and then LoadSettings.
        /// </summary>
        private void FormAyarlar_Load(object sender, EventArgs e)
        {
            // Eğer şifre doğrulanmadıysa, şifre ekranını göster
            if (!this.isAuthenticated)
            {
                if (!ShowWithPassword())
                {
                    // İptal edildi, formu kapat
                    this.DialogResult = DialogResult.Cancel;
                    // Closing from inside Load still needs the return below, which keeps
                    // LoadSettings from running on a form that is being closed.
                    this.Close();
                    return;
                }
                this.isAuthenticated = true;
            }

            // Runs before LoadSettings, so the payment combo's SelectedIndexChanged handler is
            // already attached by the time settings are loaded.
            HideLegacyInposSettings();
            
            // FormMenu.inifile_path boşsa tekrar oluştur
            try
            {
                if (string.IsNullOrWhiteSpace(FormMenu.inifile_path))
                {
                    // The fallback path is written to the static FormMenu field, so code elsewhere
                    // that reads FormMenu.inifile_path sees this path too.
                    FormMenu.inifile_path = Application.StartupPath + "\\settings.cfg";
                }
                // If anything here throws, the empty catch leaves dosya_in.path as it was and Load
                // still goes on to LoadSettings.
                dosya_in.path = FormMenu.inifile_path;
            }
            catch
            {
                // Ayar dosyası yolu hatası - devam et
            }

            LoadSettings();
        }

        /// <summary>
        /// Despite its name, this method mostly makes the Inpos controls visible. Only the Hugin
        /// checkbox is hidden, and it gets a caption anyway; choosing Hugin is done through the
        /// payment combo. The method ends by wiring the combo handler.
        /// </summary>
        private void HideLegacyInposSettings()
        {
            if (labelControlOdemeServisiTuru != null)
            {
                labelControlOdemeServisiTuru.Visible = true;
            }

            if (comboBoxEditOdemeServisiTuru != null)
            {
                comboBoxEditOdemeServisiTuru.Visible = true;
            }

            if (checkEditHuginOdemeAlAktif != null)
            {
                // The checkbox is hidden but UpdatePaymentModeUiState still sets its Checked
                // value, so the checkbox mirrors whether combo index 1 is selected.
                checkEditHuginOdemeAlAktif.Visible = false;
                checkEditHuginOdemeAlAktif.Properties.Caption = "Hugin (GMP3) Odeme Servisi Aktif";
            }

            if (checkEditInposOdemeAlAktif != null)
            {
                checkEditInposOdemeAlAktif.Visible = true;
                checkEditInposOdemeAlAktif.Properties.Caption = "Inpos ödeme al aktif";
            }

            if (textEditInposKontrolMerkeziRefreshSaniye != null)
            {
                textEditInposKontrolMerkeziRefreshSaniye.Visible = true;
            }

            if (textEditInposAdisyonMenuRefreshSaniye != null)
            {
                textEditInposAdisyonMenuRefreshSaniye.Visible = true;
            }

            if (textEditInposAcikAdisyonServisiSaniye != null)
            {
                textEditInposAcikAdisyonServisiSaniye.Visible = true;
            }

            if (labelControlInposAcikAdisyonServisiSaniye != null)
            {
                labelControlInposAcikAdisyonServisiSaniye.Visible = true;
            }

            if (textEditInposOpenRepushRemoteCheckDelaySeconds != null)
            {
                textEditInposOpenRepushRemoteCheckDelaySeconds.Visible = true;
            }

            if (labelControlInposOpenRepushRemoteCheckDelaySeconds != null)
            {
                labelControlInposOpenRepushRemoteCheckDelaySeconds.Visible = true;
            }

            if (labelControlInposRefresh != null)
            {
                labelControlInposRefresh.Visible = true;
            }

            if (labelControlInposKdvKisimHaritasi != null)
            {
                labelControlInposKdvKisimHaritasi.Visible = true;
            }

            if (textEditInposKdvKisimHaritasi != null)
            {
                textEditInposKdvKisimHaritasi.Visible = true;
            }

            WirePaymentModeHandlers();
        }

        private void WirePaymentModeHandlers()
        {
            if (comboBoxEditOdemeServisiTuru != null)
            {
                // Removing the handler before adding it keeps exactly one subscription even if
                // this runs more than once or the designer already attached it; removing a handler
                // that is not attached does nothing.
                comboBoxEditOdemeServisiTuru.SelectedIndexChanged -= comboBoxEditOdemeServisiTuru_SelectedIndexChanged;
                comboBoxEditOdemeServisiTuru.SelectedIndexChanged += comboBoxEditOdemeServisiTuru_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Hugin takes priority over Inpos. For example, (true, true) gives 1, (false, true) gives
        /// 2 and (false, false) gives 0.
        /// </summary>
        private int ResolvePaymentModeFromFlags(bool huginEnabled, bool inposGmp3Enabled)
        {
            if (huginEnabled)
            {
                return OdemeServisiHuginGmp3;
            }

            if (inposGmp3Enabled)
            {
                return OdemeServisiInposGmp3;
            }

            return OdemeServisiKapali;
        }

        /// <summary>
        /// Maps the combo's selected index onto the two payment checkboxes. The guard flag stops
        /// the method from running again when its own changes to the combo raise
        /// SelectedIndexChanged.
        /// </summary>
        private void UpdatePaymentModeUiState()
        {
            if (_paymentModeUiUpdating)
            {
                return;
            }

            try
            {
                _paymentModeUiUpdating = true;

                // An index of -1 means nothing is selected, so it is forced to 0; that change
                // raises SelectedIndexChanged, and the handler returns early because the flag is
                // already set.
                if (comboBoxEditOdemeServisiTuru != null && comboBoxEditOdemeServisiTuru.SelectedIndex < 0)
                {
                    comboBoxEditOdemeServisiTuru.SelectedIndex = OdemeServisiKapali;
                }

                // An index outside 0–2, such as 3, matches neither mode below, so both checkboxes
                // end up unchecked.
                int selectedMode = comboBoxEditOdemeServisiTuru != null
                    ? comboBoxEditOdemeServisiTuru.SelectedIndex
                    : OdemeServisiKapali;

                bool huginEnabled = selectedMode == OdemeServisiHuginGmp3;
                bool inposGmp3Enabled = selectedMode == OdemeServisiInposGmp3;

                if (checkEditHuginOdemeAlAktif != null)
                {
                    checkEditHuginOdemeAlAktif.Checked = huginEnabled;
                }

                if (checkEditInposOdemeAlAktif != null)
                {
                    checkEditInposOdemeAlAktif.Checked = inposGmp3Enabled;
                    // Results per mode: mode 1 gives Inpos unchecked and disabled, mode 2 gives it
                    // checked and enabled, and mode 0 gives it unchecked and enabled.
                    checkEditInposOdemeAlAktif.Enabled = !huginEnabled;
                }
            }
            finally
            {
                // Resetting the flag in finally still happens if a setter above throws; otherwise
                // every later combo change would be ignored.
                _paymentModeUiUpdating = false;
            }
        }

        private void comboBoxEditOdemeServisiTuru_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The same guard is checked here as well, so a change made during an update does not
            // even call the update method.
            if (_paymentModeUiUpdating)
            {
                return;
            }

            UpdatePaymentModeUiState();
        }

        private void simpleButtonPosTanimlari_Click(object sender, EventArgs e)
        {
            // Opened as a modal dialog owned by this form and centered on it; the using block
            // disposes it once it closes.
            using (var form = new FormPosTanimlari())
            {
                form.StartPosition = FormStartPosition.CenterParent;
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Fills the form from app settings, FormMenu's static values, the settings file and the
        /// database. Each section has its own try/catch so one failure does not stop the others.
        /// The outer catch only receives exceptions that escape LoadAllConfigSettings, since the
        /// other sections swallow their own errors.
        /// </summary>
        private void LoadSettings()
        {
            try
            {
                // ------------------------------------------------------------
                // 1) SQL BİLGİLERİ
                // ------------------------------------------------------------
                try
                {
                    // Each SQL field takes the app.config value first, then the FormMenu static,
                    // then an empty string. For example, if SqlAdi is missing from config and
                    // FormMenu.SqlName is "SRV1", the box shows "SRV1".
                    textEditSqlServer.Text = 
                        ConfigurationManager.AppSettings["SqlAdi"] ?? 
                        FormMenu.SqlName ?? "";
                    textEditSqlDatabase.Text = 
                        ConfigurationManager.AppSettings["SqlDatabase"] ??
                        FormMenu.SqlDatabaseName ?? "";
                    textEditSqlDatabaseSistem.Text = 
                        ConfigurationManager.AppSettings["SqlDatabaseSistem"] ??
                        FormMenu.SqlSistemDatabaseName ?? "";
                    textEditSqlUser.Text = 
                        ConfigurationManager.AppSettings["SqlUser"] ?? 
                        FormMenu.SqlUserName ?? "";
                    textEditSqlPassword.Text = 
                        ConfigurationManager.AppSettings["SqlUserPass"] ?? 
                        FormMenu.SqlUserPass ?? "";
                    // The timeout is not read from app.config; it falls back to "30" only when
                    // FormMenu.Timeout is null.
                    textEditTimeout.Text = 
                        FormMenu.Timeout ?? "30";
                }
                catch
                {
                    // SQL ayarları okuma hatası - devam et
                }

                // ------------------------------------------------------------
                // Windows Authentication
                // ------------------------------------------------------------
                try
                {
                    // Windows authentication is chosen if either the user box or the config
                    // SqlUser is blank. For example, if config has no SqlUser but
                    // FormMenu.SqlUserName is "u1", the box shows "u1" yet the checkbox is checked
                    // and the user and password boxes are disabled.
                    bool useWindowsAuth = 
                        string.IsNullOrWhiteSpace(textEditSqlUser.Text) ||
                        string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["SqlUser"]);
                    checkEditWindowsAuth.Checked = useWindowsAuth;
                    textEditSqlUser.Enabled = !useWindowsAuth;
                    textEditSqlPassword.Enabled = !useWindowsAuth;
                }
                catch
                {
                }

                // ------------------------------------------------------------
                // Settings.cfg ve Yükleme Ayarları
                // ------------------------------------------------------------
                LoadAllConfigSettings();

                // ------------------------------------------------------------
                // Numara Şablonları (Entity)
                // ------------------------------------------------------------
                try
                {
                    // The context is created only once, so reloading reuses it instead of opening
                    // a second context.
                    if (dbNumara == null)
                    {
                        dbNumara = new ErpEntityLibrary.Erp_EntitiyEntities();
                    }
                    
                    // Load() from System.Data.Entity reads every NumaraSablonu row into the Local
                    // cache; ToBindingList returns a list kept in sync with Local, so rows the
                    // grid edits or adds are tracked by dbNumara.
                    dbNumara.NumaraSablonu.Load(); 
                    gridNumara.DataSource = dbNumara.NumaraSablonu.Local.ToBindingList();

                    // Columns are generated only when the view has none, so columns defined at
                    // design time or created on an earlier load are kept.
                    if (viewNumara.Columns.Count == 0)
                    {
                        viewNumara.PopulateColumns();
                    }

                    viewNumara.OptionsView.ColumnAutoWidth = true;
                    // Names are matched against the view's column field names; a name with no
                    // matching column is skipped by the null check below.
                    string[] gizlenecekKolonlar = new string[]  
                    {
                        "ID", "ModulNo", "Islemtipi", "SirketKodu",
                        "BolumKodu", "AmbarKodu",
                        "EklemeZamani", "EkleyenKullaniciId", "EkleyenKullaniciAdiSoyadi",
                        "DuzeltmeZamani", "DuzeltenKullaniciId", "DuzeltenKullaniciAdiSoyadi"
                    };

                    foreach (var kolon in gizlenecekKolonlar)
                    {
                        if (viewNumara.Columns[kolon] != null)
                            viewNumara.Columns[kolon].Visible = false;
                    }

                    // Each column is renamed and placed at positions 1 to 4 only if it exists, so
                    // a missing property leaves the other columns unaffected.
                    if (viewNumara.Columns["Aciklama"] != null)
                    {
                        viewNumara.Columns["Aciklama"].Caption = "Açıklama";
                        viewNumara.Columns["Aciklama"].VisibleIndex = 1;
                    }

                    if (viewNumara.Columns["Onek"] != null)
                    {
                        viewNumara.Columns["Onek"].Caption = "Ön Ek";
                        viewNumara.Columns["Onek"].VisibleIndex = 2;
                    }

                    if (viewNumara.Columns["No"] != null)
                    {
                        viewNumara.Columns["No"].Caption = "Son Numara";
                        viewNumara.Columns["No"].VisibleIndex = 3;
                    }

                    if (viewNumara.Columns["Uzunluk"] != null)
                    {
                        viewNumara.Columns["Uzunluk"].Caption = "Uzunluk";
                        viewNumara.Columns["Uzunluk"].VisibleIndex = 4;
                    }
                }
                catch
                {
                    // Numara şablonları yükleme hatası - devam et
                }
            }
            catch (Exception ex)
            {
                // Genel hata - kullanıcıyı uyar ama formu açmaya devam et
                try
                {
                    // Showing the message is itself wrapped in try, so a failure here cannot stop
                    // the form from opening.
                    FormMesaj.ShowBox("Bazı ayarlar yüklenirken hata oluştu:\n" + ex.Message + "\n\nDevam edebilirsiniz.", "Uyarı", FormMesaj.MesajTuru.Hata);
                }
                catch
                {
                    // Mesaj gösterme hatası - sessizce devam et
                }
            }
        }
    }
}
