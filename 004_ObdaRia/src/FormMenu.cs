/*
 * Main MDI ribbon window of the point-of-sale client, and the holder of most application-wide
 * settings as static fields that other forms read. On Load it sets ribbon visibility, then queues
 * StartDeferredInitialization, which builds the shared entity context and opens the first screen
 * for the current mode: admin management, price check, restaurant, or a sales screen chosen by
 * SatisModu. From then on timer1 probes the central service every 10 seconds, refreshes the status
 * bar and, while Online, runs throttled admin polls and the background document send. Each poll
 * has its own last-run timestamp and an Interlocked busy flag. Pulls from the centre all share
 * _bilgiAlmaDevamEdiyor, so only one pull runs at a time.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using ErpEntityLibrary;
using System.Data.SqlClient;
using System.Data.Common;
using System.Drawing;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using ObdaRia.IxdeRoRetailService;
using ObdaRia.HuginEntegrasyon;
using System.ServiceModel.Configuration;
using System.Configuration;
using System.Data.Entity.Core.EntityClient;
using Newtonsoft.Json;

namespace ObdaRia
{
    public partial class FormMenu : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Only read here, by UpdateSyncStatusBar; while it holds DateTime.MinValue (year &lt;
        /// 2000) the status bar shows "Henüz hiç çalışmadı".
        /// </summary>
        public static DateTime SonBilgiAlmaZamani;
        /// <summary>
        /// Set after a successful send triggered by MerkezeIadeBelgesiGonderiminiTetikle. The
        /// background send compares it with MerkezeOtoGonderSuresi minutes, and the status bar
        /// colours its age.
        /// </summary>
        public static DateTime SonBilgiGondermeZamani;
        /// <summary>
        /// Written on the UI thread from timer1's probe result and from MarkAdminServiceOnline.
        /// timer1_Tick reads it to decide whether to start admin polling and the automatic send.
        /// </summary>
        public static bool Online = false;
        public static bool FormRehberGorunumleriniSqldeSakla;
        public static string MusteriNo;
        public static string LisansNo;
        public static string LisansKoduSerino;
        public static string LisansMusteriAdi;
        public static bool DemoKullanim;
        public static bool KisitliKullanim;
        public static DateTime SonKullanimTarihi;
        /// <summary>
        /// SqlName, SqlDatabaseName, SqlUserName and SqlUserPass feed
        /// BuildLocalSqlConnectionString. The first two are also the fallback values reported by
        /// ReadLocalSqlInfo when the server query fails.
        /// </summary>
        public static string SqlName;
        public static string SqlDatabaseName;
        public static string SqlUserName;
        public static string SqlUserPass;
        public static bool BilgiAlmaModu;
        /// <summary>
        /// Fallback for GetAktifOdemeAmbarKodu, the price warehouse returned by GetFiyatAmbarKodu
        /// outside mode 3, and the code resolved to an AmbarId when counting pending documents in
        /// mode 3.
        /// </summary>
        public static string OndegerAmbarKodu;
        /// <summary>
        /// Preferred over OndegerAmbarKodu by GetAktifOdemeAmbarKodu, but only when it is not blank
        /// after trimming.
        /// </summary>
        public static string OdemeAmbarKodu;
        public static int HerSatisdaKartOkumaTipi;
        public static bool SatisSilmeKartIzniAktif;
        /// <summary>
        /// Selects the screen opened by EnsureSalesScreenOpened: 1 and 2 open
        /// FormHizliSatisBarkodYeni, 3 opens FormHizliSatisBarkodv3, and 4 is admin management
        /// mode, which replaces sales screens with FormAdminYonetimi. Mode 1 also hides several
        /// ribbon groups.
        /// </summary>
        public static int SatisModu;
        public static int OnTanimliDovizTuru;
        public static decimal OdemeEksikDuyarliligi;
        /// <summary>
        /// Trimmed by GetAdminMarketCariKodu and sent with every admin SQL command poll.
        /// </summary>
        public static string OnTanimliCari;
        public static int AktifTemsilciId;
        public static bool FiyatDegisimYetki;
        public static bool VeresiyeYetkisi;
        /// <summary>
        /// When not blank, StartDeferredInitialization switches the initial catalog of erpsistem's
        /// connection to this database name.
        /// </summary>
        public static string SqlSistemDatabaseName;


        public static string inifile_path;
        public static string Timeout;
        /// <summary>
        /// Filters the pending-document counts and the warehouse lookup used by the status bar.
        /// </summary>
        public static string SirketNo;
        public static string BolumNo;
        //------------Performance Para Ayarları
        public static bool PerakendeOffLineAktif = false;
        public static DateTime GuncelVersiyonAnlasmaSonu = DateTime.MinValue;
        public static int Bicim_GenelToplamlarVirguldenSonrakiBasamak;
        public static int Bicim_BrmFiyatlarVirguldenSonrakiBasamak;
        public static int Bicim_MiktarVirguldenSonrakiBasamak;
        public static int Bicim_DovizKuruVirguldenSonrakiBasamak;
        public static int RestaurantKategoriTuru;
        public static bool GridKolonlarınıYenidenAyarla;
        public static bool Rehberlerde_RenkliSatirUygulamasiVar;
        public static System.Drawing.Font Yenifont;
        public static bool RehberlerdeFiltreKayıtEtmeAcik;
        public static bool Ekran2Aktif;
        public static bool RestaurantKisiVeGarsonSecimiAktif;
        public static bool HerMasadaGarsonSecilsin;
        //----------Performance Para Ayarları
        public static Kullanicilar AktifKullanici;
        public static Sirketler AktifSirket;
        public static string aktifTemaStyle;
        public static bool SatisVeAlimBelgelerindeHizmetGirisi;
        public static bool SatisBelgelerindeFiyatKdvDahil;
        public static bool AlimBelgelerindeFiyatKdvDahil;
        public static int AktifSirketDovizTuru;
        /// <summary>
        /// When null, Application.ProductVersion is reported to admin management instead.
        /// </summary>
        public static string ProgramVersiyonu;
        public static string RetailServiceAddress;
        public static string UrunSeriNo;
        public static string TartiliUrunBaslangicBarkodu;
        public static int YuvarlamaTipi;
        public static string OnTanimliTLKasa;
        public static string OnTanimliTLPos;
        /// <summary>
        /// When true, StartDeferredInitialization shows the restaurant ribbon page and the
        /// restaurant menu form, and EnsureSalesScreenOpened does nothing.
        /// </summary>
        public static bool RestaurantAktif;

        /// <summary>
        /// Created only when restaurant auto-logout is enabled. It ticks every second and compares
        /// the idle time since lastActivityTime with RestaurantOtoLogoutSuresi.
        /// </summary>
        private System.Windows.Forms.Timer logoutTimer;
        /// <summary>
        /// Registered through Application.AddMessageFilter, so it sees keyboard and mouse messages
        /// for every form of the application before they are dispatched. That lets the idle timer
        /// count activity anywhere, not only on this window.
        /// </summary>
        private class ActivityFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                // WM_KEYDOWN, WM_SYSKEYDOWN, WM_LBUTTONDOWN, WM_RBUTTONDOWN, WM_MOUSEMOVE
                if (m.Msg == 0x0100 || m.Msg == 0x0104 || m.Msg == 0x0201 || m.Msg == 0x0204 || m.Msg == 0x0200)
                {
                    // The field is static, so every registered filter instance writes the same
                    // timestamp that LogoutTimer_Tick reads.
                    lastActivityTime = DateTime.Now;
                }
                // Returning false leaves the message in the normal dispatch path; the filter only
                // observes.
                return false;
            }
        }

        /// <summary>
        /// Minutes between automatic document sends. -1 turns sending off, 0 means "Hemen" with at
        /// most one attempt per 10 seconds, and other negative values also skip sending.
        /// </summary>
        public static int MerkezeOtoGonderSuresi;
        public static bool YazarKasaPosAktif;
        public static bool HuginOdemeAlAktif;
        public static bool SadeceFiyatGor;
        public static bool LoginTipi; //0 Elktronik Kart ile 1 de QR Sistemi ile giriş
        public static bool RestaurantYazdirmaServisiAktif;
        public static bool RestaurantMasalaraDonunceGarsonCikisi;
        public static bool RestaurantOtoLogoutAktif;
        /// <summary>
        /// Compared with TotalSeconds in LogoutTimer_Tick, so it is an idle time in seconds. For
        /// example, 120 logs out after two minutes without input.
        /// </summary>
        public static int RestaurantOtoLogoutSuresi;
        public static bool HizliSatisOtoKartLogoutAktif;
        public static int HizliSatisOtoKartLogoutSuresi;
        public static decimal MaxIndirimOrani;
        public static string Culture;
        public static int YazarKasaPosKoduOndeger;

        /// <summary>
        /// Shared entity context created once in StartDeferredInitialization, possibly retargeted
        /// to SqlSistemDatabaseName. Methods here that query the database create their own
        /// short-lived contexts instead.
        /// </summary>
        public static Erp_EntitiyEntities erpsistem;
        public static string[] KullaniciYetkiliSirketBolumleri;
        public static string[] KullaniciYetkiKodlari;
        public static string ProjeKodu;
        public static string ParaCekmeceYaziciAdi;
        /// <summary>
        /// Enabled only when the appSettings value is exactly "1". AdminRemoteConfigAllowedKeys
        /// lets admin management write this key remotely.
        /// </summary>
        public static bool OtoBilgiAlAktif;
        /// <summary>
        /// Minutes between automatic pulls; the timer interval is this × 60 × 1000, so 30 gives
        /// 1,800,000 ms. 0 or less means no timer is created.
        /// </summary>
        public static int OtoBilgiAlSuresi;
        /// <summary>
        /// Days back for MerkezeGonderimBaslangicTarihi; values of 0 or below fall back to 7.
        /// </summary>
        public static int MerkezeGonderimGeriGun = 7;

        /// <summary>
        /// Set once at the start of FormClosing. It stops FormClosing from running twice and stops
        /// remote-desktop redraw recovery from touching a closing form.
        /// </summary>
        private bool _formMenuClosing;
        /// <summary>
        /// Written from thread-pool tasks and read on the UI thread, hence volatile. It is true
        /// while a central update trigger waits for the open sale to finish.
        /// </summary>
        private volatile bool _bekleyenMerkezGuncellemeTetigiVar;
        /// <summary>
        /// A notification whose trimmed text starts with either prefix is handled as a command by
        /// TryProcessAdminRemoteCommand and is never shown to the cashier.
        /// </summary>
        private const string AdminConfigCommandPrefix = "#QFS_CONFIG#";
        private const string AdminDbUpdateCommandPrefix = "#QFS_DBUPDATE#";
        /// <summary>
        /// Rebuilt by OtoBilgiAlTimerYenile whenever settings change. Each tick stops it and
        /// restarts it only after the pull has finished, so pulls never overlap through this timer.
        /// </summary>
        private System.Windows.Forms.Timer timerOtoBilgiAl;
        /// <summary>
        /// Ensures StartDeferredInitialization is queued only once, even if Load runs again.
        /// </summary>
        private bool _deferredInitStarted;
        /// <summary>
        /// An int so Interlocked.CompareExchange can move it 0→1 once. The first caller sends the
        /// "ACILIS" notice and later callers return at once.
        /// </summary>
        private int _adminAcilisBildirildi;
        /// <summary>
        /// Admin management opens on its own only the first time AdminYonetimiModunuBaslat runs.
        /// After that it opens only through the ribbon buttons.
        /// </summary>
        private bool _adminYonetimiOtomatikAcildi;
        /// <summary>
        /// Interlocked 0→1 flag, so ScheduleLazySalesScreenOpen queues at most one automatic open
        /// of the sales screen.
        /// </summary>
        private int _lazySalesScreenScheduled;
        private bool _systemEventsSessionHooked;
        /// <summary>
        /// Created on the first session switch. Restarting it delays redraw recovery until 280 ms
        /// after the last burst of session events.
        /// </summary>
        private System.Windows.Forms.Timer _remoteDesktopRepaintDebounceTimer;
        /// <summary>
        /// Stops RecoverRenderingAfterRemoteSession from re-entering while a recovery pass is
        /// running.
        /// </summary>
        private int _remoteUiRecoveryInProgress;
        /// <summary>
        /// Count of consecutive failed probes: incremented by each failed timer1 probe and reset to
        /// 0 by any success.
        /// </summary>
        private int hataliservissayisi;

        /// <summary>
        /// Last-run times for the throttled admin calls. MinValue means "run at the next chance".
        /// The spacings are 1 min heartbeat, 5 min config, 10 min inventory, 20 s pull trigger, 15
        /// s notification, 30 s update trigger and 20 s SQL command.
        /// </summary>
        private DateTime _adminSonHeartbeat = DateTime.MinValue;
        private DateTime _adminSonConfigBildir = DateTime.MinValue;
        private DateTime _adminSonEnvanterBildir = DateTime.MinValue;
        private DateTime _adminSonTriggerKontrol = DateTime.MinValue;
        private DateTime _adminSonBildirimKontrol = DateTime.MinValue;
        private DateTime _adminSonGuncellemeTriggerKontrol = DateTime.MinValue;
        private DateTime _adminSonSqlKomutKontrol = DateTime.MinValue;

        /// <summary>
        /// Starts at type load, and is reset to Now whenever the logout timer is created or
        /// restarted, so idle time never counts from before auto-logout was on.
        /// </summary>
        private static DateTime lastActivityTime = DateTime.Now;
        /// <summary>
        /// Shared by the BackgroundWorker send and MerkezeIadeBelgesiGonderiminiTetikle. Whichever
        /// takes it first runs, and the other drops its attempt rather than waiting.
        /// </summary>
        private static int _otomatikBilgiGonderCalisiyor = 0;
        /// <summary>
        /// Time of the last automatic send attempt, used to space attempts. A failed send resets it
        /// to MinValue so the next 10-second tick may try again.
        /// </summary>
        private static DateTime _otomatikBilgiGonderSonDenemeZamani = DateTime.MinValue;
        /// <summary>
        /// Stays 0 until the first probe or admin reply comes in. Until then the status bar shows
        /// "Kontrol ediliyor" instead of Offline.
        /// </summary>
        private static int _ilkServisDurumuBelirlendi = 0;
        /// <summary>
        /// Each of these flags is taken with CompareExchange(1, 0) before a poll task starts and
        /// reset to 0 in that task's finally, so a slow service call cannot stack duplicate polls.
        /// </summary>
        private static int _adminHeartbeatCalisiyor = 0;
        private static int _adminTriggerKontrolCalisiyor = 0;
        private static int _adminBildirimKontrolCalisiyor = 0;
        private static int _adminGuncellemeKontrolCalisiyor = 0;
        private static int _adminSqlKomutKontrolCalisiyor = 0;
        /// <summary>
        /// If the sales form reports a blocking sale but has been idle longer than this, a deferred
        /// central update is forced anyway.
        /// </summary>
        private static readonly TimeSpan MerkezGuncellemeBostaZorlaSure = TimeSpan.FromMinutes(5);
        /// <summary>
        /// Allow-list for remote config commands, compared without regard to case. Any key not in
        /// this set is counted as skipped, and no appSettings entry outside it is written.
        /// </summary>
        private static readonly HashSet<string> AdminRemoteConfigAllowedKeys = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "OtoBilgiAlAktif",
            "OtoBilgiAlSuresi",
            "TemizBilgiAlAktif",
            "BilgiAlFiyatTamMutabakatAktif",
            "MerkezeOtoGonderSuresi",
            "MerkezeGonderimGeriGun",
            "MaxIndirimOrani",
            "YuksekIndirimMerkezKoduAktif",
            "FarkliCariSatisUyariAktif",
            "FarkliCariSatisKartZorunlu",
            "InposOdemeAlAktif",
            "InposAcikAdisyonServisiAktif",
            "InposAcikAdisyonServisiSaniye",
            "InposHookSyncIntervalMilliseconds",
            "InposOpenRepushRemoteCheckDelaySeconds",
            "InposKontrolMerkeziRefreshSaniye",
            "InposAdisyonMenuRefreshSaniye",
            "InposHealthBotAktif",
            "InposWebhookApiBaseUrl",
            "InposWebhookUsername",
            "InposWebhookPassword",
            "InposWebhookIntegratorAppId",
            "InposWebhookTaxPayerNo",
            "InposWebhookTaxPayerTitle",
            "RestaurantAktif",
            "RestaurantYazdirmaServisiAktif",
            "RestaurantKisiVeGarsonSecimiAktif",
            "RestaurantPaketOdemeAktif",
            "RestaurantAltToplamlarGoster",
            "AdisyonMenuTamEkran",
            "RestaurantMutfagaYazdirSonraMasalaraDon",
            "RestaurantMasalaraDonunceGarsonCikisi",
            "RestaurantOdenmezAdisyonlardaEAdisyonAktif",
            "RestaurantOdenmezAdisyonlardaSiparisApiAktif"
        };
        /// <summary>
        /// Shared by the automatic pull, the admin-triggered pull and external callers through
        /// BilgiAlCalismayaBasla. The value 1 means a pull is running.
        /// </summary>
        private static int _bilgiAlmaDevamEdiyor = 0;
        /// <summary>
        /// Keeps timer1 from starting a second service probe while one is still waiting on its
        /// 3-second timeouts.
        /// </summary>
        private static int _servisKontrolDevamEdiyor = 0;

        public FormMenu()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it sets ribbonControl1's application button
            // image, and the ribbon must exist first.
            ApplySafeEmbeddedAssets();
            this.LookAndFeel.UseDefaultLookAndFeel = true;
        }

        /// <summary>
        /// Replaces the designer's application-button image with an embedded logo. A null logo or
        /// any load failure leaves the existing image in place.
        /// </summary>
        private void ApplySafeEmbeddedAssets()
        {
            try
            {
                var logo = EmbeddedAssetLoader.LoadBitmap("EmbeddedAssets.MenuLogo");
                if (logo != null)
                {
                    ribbonControl1.ApplicationButtonImageOptions.Image = logo;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Start of the send window: Today minus MerkezeGonderimGeriGun days. For example 3 gives
        /// three days back, while 0 or -5 fall back to seven days back.
        /// </summary>
        public static DateTime MerkezeGonderimBaslangicTarihi => DateTime.Today.AddDays(-(MerkezeGonderimGeriGun <= 0 ? 7 : MerkezeGonderimGeriGun));

        public static bool BilgiAlCalisiyorMu()
        {
            // CompareExchange with equal values (0, 0) never changes the field; it is used only as
            // an atomic read.
            return System.Threading.Interlocked.CompareExchange(ref _bilgiAlmaDevamEdiyor, 0, 0) != 0;
        }

        public static bool BilgiAlCalismayaBasla()
        {
            // Returns true only to the caller that moved the flag from 0 to 1. That caller owns
            // the pull and must call BilgiAlCalismayiBitir when done, or every later pull is
            // skipped.
            return System.Threading.Interlocked.CompareExchange(ref _bilgiAlmaDevamEdiyor, 1, 0) == 0;
        }

        public static void BilgiAlCalismayiBitir()
        {
            System.Threading.Interlocked.Exchange(ref _bilgiAlmaDevamEdiyor, 0);
        }

        /// <summary>
        /// Lets sales forms show that a central update is waiting for them.
        /// </summary>
        internal bool BekleyenMerkezGuncellemeTetigiVar => _bekleyenMerkezGuncellemeTetigiVar;

        public static string GetAktifOdemeAmbarKodu()
        {
            // Example: OdemeAmbarKodu "  " trims to blank, so OndegerAmbarKodu " A1 " is returned
            // as "A1". If both are null the result is "".
            string odemeAmbarKodu = (OdemeAmbarKodu ?? string.Empty).Trim();
            if (!string.IsNullOrWhiteSpace(odemeAmbarKodu))
            {
                return odemeAmbarKodu;
            }

            return (OndegerAmbarKodu ?? string.Empty).Trim();
        }

        public static string GetAdminMarketAmbarKodu()
        {
            // Admin management reports use the same warehouse code as payments, so both resolve
            // the same way.
            return GetAktifOdemeAmbarKodu();
        }

        public static string GetFiyatAmbarKodu()
        {
            // Mode 3 deliberately gets an empty warehouse code, while other modes get the trimmed
            // default warehouse.
            return SatisModu == 3 ? string.Empty : (OndegerAmbarKodu ?? string.Empty).Trim();
        }

        public static string GetAdminMarketCariKodu()
        {
            return (OnTanimliCari ?? string.Empty).Trim();
        }

        /// <summary>
        /// Sales button. In admin management mode it opens the admin form instead of a sales
        /// screen.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (AdminYonetimiModuAktif())
            {
                FormAdminYonetimiAc();
                return;
            }

            // activate: true brings an existing sales form to the front instead of opening a
            // second one.
            EnsureSalesScreenOpened(activate: true);
        }


        /// <summary>
        /// Returns button. It starts the payment helper first, then opens or reuses the return form
        /// as an MDI child.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (AdminYonetimiModuAktif())
            {
                FormAdminYonetimiAc();
                return;
            }

            EnsurePaymentServiceStartedForSalesScreen();
            // Only modes 1 and 3 open the return form. In mode 2 the click only starts the payment
            // helper.
            if(SatisModu==3 || SatisModu == 1)
            {
                // Any live instance is reattached as a child, maximized and activated, so only one
                // return form is open.
                var acikIadeEkrani = Application.OpenForms.OfType<FormIadeServisi>()
                    .FirstOrDefault(f => f != null && !f.IsDisposed);
                if (acikIadeEkrani != null)
                {
                    acikIadeEkrani.MdiParent = this;
                    acikIadeEkrani.Show();
                    acikIadeEkrani.WindowState = FormWindowState.Maximized;
                    acikIadeEkrani.BringToFront();
                    acikIadeEkrani.Activate();
                    return;
                }

                FormIadeServisi vfrm = new FormIadeServisi();
                vfrm.MdiParent = this;
                vfrm.Show();
                vfrm.WindowState = FormWindowState.Maximized;
            }
        }

        private void FormMenu_Load(object sender, EventArgs e)
        {
            // Sets admin-only and mode-specific ribbon visibility before the window is first
            // shown, so hidden groups never flash.
            EnsureAdminYonetimiButton();
            ApplySatisModuRibbonVisibility();

            Visible = true;
            FormBorderStyle = FormBorderStyle.Sizable;
            ControlBox = true;
            MinimizeBox = true;
            MaximizeBox = true;
            WindowState = FormWindowState.Maximized;
            ShowInTaskbar = true;
            BringToFront();
            Activate();
            // Keeps the ribbon collapsed so MDI children get most of the maximized window.
            ribbonControl1.Minimized = true;
            // Reports "ACILIS" to admin management on a pool thread, so Load does not wait for the
            // network.
            TrySendAdminAcilisBildirim();

            if (!_deferredInitStarted)
            {
                _deferredInitStarted = true;
                // BeginInvoke queues the heavy start-up work behind Load. The window finishes
                // showing and painting first, and the database and first screen come after.
                BeginInvoke(new System.Windows.Forms.MethodInvoker(StartDeferredInitialization));
            }

            // SessionSwitch is a static event and keeps a reference to this form. FormClosing
            // removes the handler through TryUnhookSystemSessionEventsForRemoteDesktop.
            TryHookSystemSessionEventsForRemoteDesktop();
        }

        /// <summary>
        /// Subscribes once per instance; a failure leaves _systemEventsSessionHooked false, so a
        /// later call may try again.
        /// </summary>
        private void TryHookSystemSessionEventsForRemoteDesktop()
        {
            if (_systemEventsSessionHooked)
            {
                return;
            }

            try
            {
                Microsoft.Win32.SystemEvents.SessionSwitch += FormMenu_SystemEvents_SessionSwitch;
                _systemEventsSessionHooked = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Also disposes the debounce timer when the hook never succeeded, so closing always
        /// releases that timer.
        /// </summary>
        private void TryUnhookSystemSessionEventsForRemoteDesktop()
        {
            if (!_systemEventsSessionHooked)
            {
                DisposeRemoteDesktopRepaintDebounceTimer();
                return;
            }

            try
            {
                Microsoft.Win32.SystemEvents.SessionSwitch -= FormMenu_SystemEvents_SessionSwitch;
            }
            catch
            {
            }

            _systemEventsSessionHooked = false;
            DisposeRemoteDesktopRepaintDebounceTimer();
        }

        /// <summary>
        /// Detaches the Tick handler before disposing, so a queued tick cannot run recovery on a
        /// dead timer. The field is nulled even if disposal throws.
        /// </summary>
        private void DisposeRemoteDesktopRepaintDebounceTimer()
        {
            if (_remoteDesktopRepaintDebounceTimer == null)
                return;

            try
            {
                _remoteDesktopRepaintDebounceTimer.Stop();
                _remoteDesktopRepaintDebounceTimer.Tick -= RemoteDesktopRepaintDebounceTimer_Tick;
                _remoteDesktopRepaintDebounceTimer.Dispose();
            }
            catch
            {
            }

            _remoteDesktopRepaintDebounceTimer = null;
        }

        /// <summary>
        /// Built lazily on the UI thread; 280 ms is the quiet period that must pass after the last
        /// session event before recovery runs.
        /// </summary>
        private void EnsureRemoteDesktopRepaintDebounceTimer()
        {
            if (_remoteDesktopRepaintDebounceTimer != null)
                return;

            _remoteDesktopRepaintDebounceTimer = new System.Windows.Forms.Timer();
            _remoteDesktopRepaintDebounceTimer.Interval = 280;
            _remoteDesktopRepaintDebounceTimer.Tick += RemoteDesktopRepaintDebounceTimer_Tick;
        }

        /// <summary>
        /// Stops the timer first so recovery runs once per burst, not every 280 ms.
        /// </summary>
        private void RemoteDesktopRepaintDebounceTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                _remoteDesktopRepaintDebounceTimer?.Stop();
                RecoverRenderingAfterRemoteSession();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only remote connect and unlock lead to a redraw pass; disconnects and locks are ignored.
        /// </summary>
        private void FormMenu_SystemEvents_SessionSwitch(object sender, Microsoft.Win32.SessionSwitchEventArgs e)
        {
            switch (e.Reason)
            {
                case Microsoft.Win32.SessionSwitchReason.RemoteConnect:
                case Microsoft.Win32.SessionSwitchReason.SessionUnlock:
                    ScheduleRemoteDesktopUiRecovery();
                    break;
            }
        }

        /// <summary>
        /// Posts to the UI thread before touching the WinForms timer. Stop followed by Start
        /// restarts the countdown, so several quick events end in one recovery.
        /// </summary>
        private void ScheduleRemoteDesktopUiRecovery()
        {
            try
            {
                // Without a window handle BeginInvoke would throw, and after closing has begun
                // there is nothing to repaint.
                if (_formMenuClosing || IsDisposed || !IsHandleCreated)
                    return;

                BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    try
                    {
                        // Checked again inside the posted delegate, because the form may close
                        // between posting and running.
                        if (IsDisposed || !IsHandleCreated)
                            return;

                        EnsureRemoteDesktopRepaintDebounceTimer();
                        _remoteDesktopRepaintDebounceTimer.Stop();
                        _remoteDesktopRepaintDebounceTimer.Start();
                    }
                    catch
                    {
                    }
                }));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Forces a repaint of the menu, its ribbon and every MDI child after a remote session
        /// resumes. A minimized window is restored first and the form is brought to the front.
        /// </summary>
        private void RecoverRenderingAfterRemoteSession()
        {
            if (_formMenuClosing || IsDisposed || !IsHandleCreated)
                return;

            // Only the caller that moves the flag 0→1 proceeds; the finally block resets it, even
            // when a step throws.
            if (System.Threading.Interlocked.CompareExchange(ref _remoteUiRecoveryInProgress, 1, 0) != 0)
                return;

            try
            {
                if (WindowState == FormWindowState.Minimized)
                {
                    // Invalidating a minimized window would have no visible effect, so it is
                    // restored to Normal first.
                    try { WindowState = FormWindowState.Normal; } catch { }
                }

                try
                {
                    // Invalidate(true) also invalidates child controls, so the whole client area
                    // repaints.
                    Invalidate(true);

                    if (ribbonControl1 != null && !ribbonControl1.IsDisposed)
                        ribbonControl1.Invalidate(true);
                }
                catch
                {
                }

                try
                {
                    if (MdiChildren != null)
                    {
                        foreach (Form child in MdiChildren)
                        {
                            // Children without a handle or already disposed are skipped;
                            // invalidating them could throw.
                            if (child != null && !child.IsDisposed && child.IsHandleCreated)
                            {
                                try
                                {
                                    child.Invalidate(true);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
                catch
                {
                }

                try
                {
                    BringToFront();
                    Activate();
                }
                catch
                {
                }
            }
            finally
            {
                System.Threading.Interlocked.Exchange(ref _remoteUiRecoveryInProgress, 0);
            }
        }

        /// <summary>
        /// Sends the opening notice at most once per form instance. The call runs on a pool thread,
        /// so Load never waits on admin management, and failures are ignored.
        /// </summary>
        private void TrySendAdminAcilisBildirim()
        {
            if (System.Threading.Interlocked.CompareExchange(ref _adminAcilisBildirildi, 1, 0) != 0)
            {
                return;
            }

            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    string plasiyerKodu = AktifKullanici?.KullaniciAdi ?? "";
                    string version = ProgramVersiyonu ?? Application.ProductVersion;
                    AdminYonetimiServiceClient.MarketDurumBildir(
                        plasiyerKodu ?? "",
                        GetAdminMarketAmbarKodu(),
                        version ?? "",
                        "ACILIS",
                        null,
                        null);
                }
                catch
                {
                }
            });
        }

        /// <summary>
        /// Ödeme entegrasyon servisini (Quantum Fast Sell Odeme.exe) başlatır; zaten çalışıyorsa true döner.
        /// Sırasıyla: <c>&lt;uygulama&gt;\Odeme\</c> alt klasörü, ardından aynı çalışma dizini (çıktı düz kopyalandığında).
        /// </summary>
        public static bool IsHuginOdemeServisiHazir(string arguments = null, bool showError = false)
        {
            // With the payment feature off, callers are told the service is ready, so sales and
            // return screens open without trying to start it.
            if (!InposFeatureGate.IsPaymentServiceEnabled())
                return true;

            try
            {
                // Returns the first existing candidate path, or the first candidate when none
                // exists; that path then fails the File.Exists check below.
                var exePath = ResolvePaymentServiceExePath();
                if (string.IsNullOrWhiteSpace(exePath) || !System.IO.File.Exists(exePath))
                {
                    if (showError)
                        FormMesaj.ShowBox("Ödeme servisi exe bulunamadı.\nQuantum Fast Sell Odeme.exe dosyasını kontrol ediniz.", FormMesaj.MesajTuru.Hata);
                    return false;
                }

                // An already running copy at the same path counts as ready. It is neither
                // restarted nor sent a new config.
                if (IsPaymentServiceRunning(exePath))
                    return true;

                // Copies the main program's settings into the helper's .config before start, so
                // the helper starts with current values.
                SyncPaymentServiceConfig(exePath);

                // Without arguments the helper starts minimized in the background. With arguments
                // such as the ribbon's "OndeAc" it opens in a normal window.
                var psi = new System.Diagnostics.ProcessStartInfo
                {
                    FileName = exePath,
                    Arguments = BuildPaymentServiceArguments(arguments),
                    UseShellExecute = false,
                    CreateNoWindow = false,
                    WindowStyle = string.IsNullOrWhiteSpace(arguments)
                        ? System.Diagnostics.ProcessWindowStyle.Minimized
                        : System.Diagnostics.ProcessWindowStyle.Normal,
                    WorkingDirectory = Path.GetDirectoryName(exePath)
                };
                // true means a process object was returned; it does not wait for the helper to
                // finish starting.
                return System.Diagnostics.Process.Start(psi) != null;
            }
            catch (Exception ex)
            {
                if (showError)
                    FormMesaj.ShowBox("Ödeme servisi başlatılamadı.\n" + ex.Message, FormMesaj.MesajTuru.Hata);
                return false;
            }
        }

        /// <summary>
        /// Both names go through IsHuginOdemeServisiHazir, so starting and checking share one path.
        /// </summary>
        public static bool TryStartHuginOdemeService(string arguments = null, bool showError = false)
        {
            return IsHuginOdemeServisiHazir(arguments, showError);
        }

        /// <summary>
        /// Example: arguments "OndeAc" and current process id 4242 give "OndeAc
        /// --fast-sell-parent-pid=4242"; null or blank arguments give only the parent-pid switch.
        /// </summary>
        private static string BuildPaymentServiceArguments(string arguments)
        {
            string parentArg = "--fast-sell-parent-pid=" + System.Diagnostics.Process.GetCurrentProcess().Id;
            if (string.IsNullOrWhiteSpace(arguments))
                return parentArg;

            return (arguments ?? string.Empty).Trim() + " " + parentArg;
        }

        /// <summary>
        /// Looks in the Odeme subfolder first, then beside the executable, under both the AppDomain
        /// base directory and Application.StartupPath.
        /// </summary>
        private static string ResolvePaymentServiceExePath()
        {
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            string[] candidates =
            {
                Path.Combine(baseDir, "Odeme", "Quantum Fast Sell Odeme.exe"),
                Path.Combine(baseDir, "Quantum Fast Sell Odeme.exe"),
                Path.Combine(Application.StartupPath, "Odeme", "Quantum Fast Sell Odeme.exe"),
                Path.Combine(Application.StartupPath, "Quantum Fast Sell Odeme.exe")
            };

            foreach (var candidate in candidates)
            {
                if (System.IO.File.Exists(candidate))
                    return candidate;
            }

            return candidates[0];
        }

        /// <summary>
        /// A process counts as running when its name matches and its main module's full path equals
        /// the candidate path, compared without regard to case.
        /// </summary>
        private static bool IsPaymentServiceRunning(string exePath)
        {
            string exeName = System.IO.Path.GetFileNameWithoutExtension(exePath);
            string fullExePath = Path.GetFullPath(exePath);
            var processes = System.Diagnostics.Process.GetProcessesByName(exeName);
            foreach (var process in processes)
            {
                try
                {
                    string processPath = Path.GetFullPath(process.MainModule.FileName);
                    if (string.Equals(processPath, fullExePath, StringComparison.OrdinalIgnoreCase))
                        return true;
                }
                catch
                {
                    // If a same-named process's module path cannot be read, it is treated as
                    // running, so no second copy is started.
                    return true;
                }
            }

            // Under Mono a program runs as the runtime and has its name, so the helper is found by its path on a command line.
            if (Type.GetType("Mono.Runtime") != null && Directory.Exists("/proc"))
            {
                // Each numeric /proc entry holds one process's command line; unreadable or
                // vanished entries are skipped.
                foreach (string procDir in Directory.GetDirectories("/proc"))
                {
                    try
                    {
                        // cmdline separates arguments with NUL characters, so splitting on '\0'
                        // gives the argument list to compare with the full executable path.
                        if (File.ReadAllText(Path.Combine(procDir, "cmdline")).Split('\0').Any(arg => string.Equals(arg, fullExePath, StringComparison.OrdinalIgnoreCase)))
                            return true;
                    }
                    catch
                    {
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Merges the main program's appSettings and connection strings into the helper's config.
        /// Main values overwrite matching keys, and keys only the helper has are kept.
        /// </summary>
        private static void SyncPaymentServiceConfig(string paymentServiceExePath)
        {
            string mainConfigPath = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            // With no readable main config there is nothing to copy, and the helper's config stays
            // as it is.
            if (string.IsNullOrWhiteSpace(mainConfigPath) || !System.IO.File.Exists(mainConfigPath))
                return;

            var mainMap = new System.Configuration.ExeConfigurationFileMap
            {
                ExeConfigFilename = mainConfigPath
            };
            var mainConfig = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(mainMap, System.Configuration.ConfigurationUserLevel.None);
            // OpenExeConfiguration with a path opens that executable's "<exe>.config" file.
            var paymentConfig = System.Configuration.ConfigurationManager.OpenExeConfiguration(paymentServiceExePath);

            foreach (string key in mainConfig.AppSettings.Settings.AllKeys)
            {
                string value = mainConfig.AppSettings.Settings[key].Value;
                if (paymentConfig.AppSettings.Settings[key] == null)
                    paymentConfig.AppSettings.Settings.Add(key, value);
                else
                    paymentConfig.AppSettings.Settings[key].Value = value;
            }

            foreach (System.Configuration.ConnectionStringSettings connectionString in mainConfig.ConnectionStrings.ConnectionStrings)
            {
                // LocalSqlServer is the machine-level default entry inherited into every config,
                // so it is not copied.
                if (connectionString == null || string.IsNullOrWhiteSpace(connectionString.Name) || connectionString.Name == "LocalSqlServer")
                    continue;

                var existing = paymentConfig.ConnectionStrings.ConnectionStrings[connectionString.Name];
                if (existing == null)
                {
                    paymentConfig.ConnectionStrings.ConnectionStrings.Add(
                        new System.Configuration.ConnectionStringSettings(connectionString.Name, connectionString.ConnectionString, connectionString.ProviderName));
                }
                else
                {
                    existing.ConnectionString = connectionString.ConnectionString;
                    existing.ProviderName = connectionString.ProviderName;
                }
            }

            // Modified mode writes only the changed settings back to the helper's config file.
            paymentConfig.Save(System.Configuration.ConfigurationSaveMode.Modified);
        }

        /// <summary>
        /// Runs once, queued from Load. It sets up the shared database context, opens the first
        /// screen for the current mode, starts the timers and auto-logout, and then clears the wait
        /// cursor.
        /// </summary>
        private void StartDeferredInitialization()
        {
            try { UseWaitCursor = true; } catch { }
            try { System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor; } catch { }
            try
            {
                // Started first, before the database setup, so a database failure below does not
                // delay it.
                Program.SchedulePostLoginBackgroundServicesOnce();
            }
            catch { }

            try
            {
                erpsistem = new Erp_EntitiyEntities();
                if (!string.IsNullOrWhiteSpace(SqlSistemDatabaseName))
                {
                    DbConnection conn = erpsistem.Database.Connection;
                    string connStr = conn.ConnectionString;
                    try
                    {
                        // An entity connection string with "metadata=" wraps a provider connection
                        // string. Only that inner SQL string gets the new catalog, and the wrapper
                        // is rebuilt around it.
                        if (connStr.ToLower().Contains("metadata="))
                        {
                            EntityConnectionStringBuilder escb = new EntityConnectionStringBuilder(connStr);
                            System.Data.SqlClient.SqlConnectionStringBuilder sb2 = new System.Data.SqlClient.SqlConnectionStringBuilder(escb.ProviderConnectionString);
                            sb2.InitialCatalog = SqlSistemDatabaseName;
                            escb.ProviderConnectionString = sb2.ConnectionString;
                            conn.ConnectionString = escb.ConnectionString;
                        }
                        else
                        {
                            // A plain SQL connection string is edited directly.
                            System.Data.SqlClient.SqlConnectionStringBuilder sb2 = new System.Data.SqlClient.SqlConnectionStringBuilder(connStr);
                            sb2.InitialCatalog = SqlSistemDatabaseName;
                            conn.ConnectionString = sb2.ConnectionString;
                        }
                    }
                    catch (Exception csex)
                    {
                        // If the retarget fails, erpsistem stays on the catalog from its original
                        // connection string.
                        Console.WriteLine("FormMenu Connection string update error: " + csex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                // SQL bağlantı hatası - detaylı mesaj göster
                string errorMessage = "Veritabanı bağlantısı kurulamadı!\n\n";
                // The full exception text and any inner exception are shown so the connection
                // problem can be diagnosed.
                errorMessage += "Hata Detayı:\n";
                errorMessage += ex.ToString();

                if (ex.InnerException != null)
                {
                    errorMessage += "\n\nİç Hata:\n";
                    errorMessage += ex.InnerException.ToString();
                }

                FormMesaj.ShowBox(errorMessage, "SQL Bağlantı Hatası", FormMesaj.MesajTuru.Hata);
                // Opens settings so the connection can be fixed. Start-up then continues, and the
                // screens below may fail again if the database is still unreachable.
                FormAyarlar.OpenAyarlarFromError();
            }

            // Admin management mode takes priority: it skips price-check, restaurant and sales
            // screens entirely.
            if (AdminYonetimiModuAktif())
            {
                AdminYonetimiModunuBaslat();
            }
            else
            {
                // Price-check only: the price screen is reused or created, and the menu window is
                // hidden. The restaurant check below still runs.
                if (SadeceFiyatGor)
                {
                    var acikForm = Application.OpenForms["FormFiyatGorEkrani"] as FormFiyatGorEkrani;
                    if (acikForm == null)
                        acikForm = new FormFiyatGorEkrani();
                    acikForm.Show();
                    this.Hide();
                }

                if (RestaurantAktif)
                {
                    // Restaurant mode swaps the retail ribbon page for the restaurant page.
                    ribbonPageRestaurant.Visible = true;
                    ribbonPage1.Visible = false;

                    if (RestaurantYazdirmaServisiAktif)
                    {
                        // The print service form is an MDI child kept minimized, so it stays open
                        // in the background.
                        var fysvc = new ObdaRia.Restaurant.FormYazdirmaServisi();
                        fysvc.MdiParent = this;
                        fysvc.WindowState = FormWindowState.Minimized;
                        fysvc.Show();
                    }
                    
                    // Forms are looked up by name in OpenForms, so an existing restaurant menu is
                    // reused rather than duplicated.
                    var varfrm = Application.OpenForms["FormRestaurantAdisyonMenu"] as ObdaRia.Restaurant.FormRestaurantAdisyonMenu;
                    if (varfrm == null)
                    {
                        varfrm = new ObdaRia.Restaurant.FormRestaurantAdisyonMenu();
                        varfrm.Show();
                    }
                    else
                    {
                        varfrm.Show();
                        varfrm.BringToFront();
                    }

                    // One-shot: timer2 fires once after 500 ms to minimize the menu and show the
                    // restaurant menu again.
                    timer2.Enabled = true;
                    timer2.Start();
                }
                else
                {
                    ribbonPageRestaurant.Visible = false;

                    // Retail mode starts the payment helper before the sales screen opens, so
                    // payments work on the first sale.
                    EnsurePaymentServiceStartedForSalesScreen();

                    try
                    {
                        UseWaitCursor = false;
                        Cursor.Current = Cursors.Default;
                    }
                    catch
                    {
                    }

                    // The sales screen open is queued as well, after the wait cursor is cleared.
                    ScheduleLazySalesScreenOpen();
                }
            }

            try
            {
                // Read straight from appSettings here, so a remote config change takes effect at
                // the next AyarlariYenile or restart.
                OtoBilgiAlAktif = ConfigurationManager.AppSettings["OtoBilgiAlAktif"] == "1";
                // A missing key gives "30". An unparsable value makes TryParse store 0, so no
                // timer is created.
                int.TryParse(ConfigurationManager.AppSettings["OtoBilgiAlSuresi"] ?? "30", out OtoBilgiAlSuresi);
                if (OtoBilgiAlAktif && OtoBilgiAlSuresi > 0)
                {
                    timerOtoBilgiAl = new System.Windows.Forms.Timer();
                    // Minutes to milliseconds: 15 gives 900,000 ms.
                    timerOtoBilgiAl.Interval = OtoBilgiAlSuresi * 60 * 1000;
                    timerOtoBilgiAl.Tick += timerOtoBilgiAl_Tick;
                    timerOtoBilgiAl.Start();
                }
                try { SatisSilmeKartIzniAktif = ConfigurationManager.AppSettings["SatisSilmeKartIzniAktif"] == "1"; } catch { }
            }
            catch { }

            timer1.Enabled = true;
            timer1.Start();

            // Paints the status bar once, then runs one tick at once, so the first probe does not
            // wait the full 10-second interval.
            UpdateSyncStatusBar();
            timer1_Tick(null, EventArgs.Empty);

            if (RestaurantOtoLogoutAktif && RestaurantOtoLogoutSuresi > 0)
            {
                // The activity filter and logout timer are set up only when the auto-logout flag
                // and a positive duration are both set at start-up.
                Application.AddMessageFilter(new ActivityFilter());
                lastActivityTime = DateTime.Now;
                logoutTimer = new System.Windows.Forms.Timer();
                logoutTimer.Interval = 1000;
                logoutTimer.Tick += LogoutTimer_Tick;
                logoutTimer.Start();
            }

            try
            {
                // Raises this process's scheduling priority. Refusal by the OS is ignored.
                System.Diagnostics.Process.GetCurrentProcess().PriorityClass = System.Diagnostics.ProcessPriorityClass.AboveNormal;
            }
            catch { }

            try { UseWaitCursor = false; } catch { }
            try { Cursor.Current = Cursors.Default; } catch { }
        }

        /// <summary>
        /// Starts the payment helper without blocking the caller. Missing, locked or unstartable
        /// executables are ignored, so a sales screen still opens.
        /// </summary>
        private void EnsurePaymentServiceStartedForSalesScreen()
        {
            try
            {
                if (!InposFeatureGate.IsPaymentServiceEnabled())
                {
                    return;
                }

                TryStartHuginOdemeService();
            }
            catch
            {
                // Exe kilitli, yok veya yetki — satış ekranını açmayı engellemesin.
            }
        }

        /// <summary>
        /// Opens, or brings forward, the single sales form that matches SatisModu. Admin mode,
        /// restaurant mode and price-check mode return at once. With activate false an existing
        /// form is left as it is.
        /// </summary>
        internal void EnsureSalesScreenOpened(bool activate)
        {
            if (InvokeRequired)
            {
                // Re-posts itself to the UI thread when called from another thread, since forms
                // may only be created there.
                BeginInvoke(new System.Action(() => EnsureSalesScreenOpened(activate)));
                return;
            }

            if (AdminYonetimiModuAktif() || RestaurantAktif || SadeceFiyatGor)
            {
                return;
            }

            EnsurePaymentServiceStartedForSalesScreen();

            // Modes 1 and 2 both use FormHizliSatisBarkodYeni; an existing live instance is
            // reused.
            if (SatisModu == 1)
            {
                var acikSatisEkrani = Application.OpenForms.OfType<FormHizliSatisBarkodYeni>()
                    .FirstOrDefault(f => f != null && !f.IsDisposed);
                if (acikSatisEkrani != null)
                {
                    // The existing form is only re-parented and brought forward when activation is
                    // requested.
                    if (activate)
                    {
                        acikSatisEkrani.MdiParent = this;
                        acikSatisEkrani.Show();
                        acikSatisEkrani.WindowState = FormWindowState.Maximized;
                        acikSatisEkrani.BringToFront();
                        acikSatisEkrani.Activate();
                    }
                    return;
                }

                FormHizliSatisBarkodYeni vfrm = new FormHizliSatisBarkodYeni();
                vfrm.MdiParent = this;
                vfrm.Show();
                vfrm.WindowState = FormWindowState.Maximized;
                if (activate)
                    vfrm.Activate();
            }
            else if (SatisModu == 2)
            {
                var acikSatisEkrani = Application.OpenForms.OfType<FormHizliSatisBarkodYeni>()
                    .FirstOrDefault(f => f != null && !f.IsDisposed);
                if (acikSatisEkrani != null)
                {
                    if (activate)
                    {
                        acikSatisEkrani.MdiParent = this;
                        acikSatisEkrani.Show();
                        acikSatisEkrani.WindowState = FormWindowState.Maximized;
                        acikSatisEkrani.BringToFront();
                        acikSatisEkrani.Activate();
                    }
                    return;
                }

                FormHizliSatisBarkodYeni frm = new FormHizliSatisBarkodYeni();
                frm.MdiParent = this;
                frm.Show();
                frm.WindowState = FormWindowState.Maximized;
                if (activate)
                    frm.Activate();
            }
            else if (SatisModu == 3)
            {
                var acikSatisEkrani = Application.OpenForms.OfType<FormHizliSatisBarkodv3>()
                    .FirstOrDefault(f => f != null && !f.IsDisposed);
                if (acikSatisEkrani != null)
                {
                    if (activate)
                    {
                        acikSatisEkrani.MdiParent = this;
                        acikSatisEkrani.Show();
                        acikSatisEkrani.WindowState = FormWindowState.Maximized;
                        acikSatisEkrani.BringToFront();
                        acikSatisEkrani.Activate();
                    }
                    return;
                }

                FormHizliSatisBarkodv3 frm = new FormHizliSatisBarkodv3();
                frm.MdiParent = this;
                // GelenTur is assigned before Show.
                frm.GelenTur = 7;
                frm.Show();
                frm.WindowState = FormWindowState.Maximized;
                if (activate)
                    frm.Activate();
            }
        }

        /// <summary>
        /// Queues at most one automatic sales-screen open for the form's lifetime, and only in
        /// plain sales modes. Errors from the open are written to the console, not shown.
        /// </summary>
        private void ScheduleLazySalesScreenOpen()
        {
            if (AdminYonetimiModuAktif() || RestaurantAktif || SadeceFiyatGor)
            {
                return;
            }

            if (System.Threading.Interlocked.CompareExchange(ref _lazySalesScreenScheduled, 1, 0) != 0)
            {
                return;
            }

            // BeginInvoke lets the current handler finish first, so the menu window is fully laid
            // out before the sales form opens.
            BeginInvoke(new System.Action(() =>
            {
                try
                {
                    EnsureSalesScreenOpened(activate: true);
                }
                catch (Exception ex)
                {
                    try
                    {
                        Console.WriteLine("FormMenu lazy satış ekranı: " + ex.Message);
                    }
                    catch
                    {
                    }
                }
            }));
        }

        /// <summary>
        /// Mode 4 is the admin management mode.
        /// </summary>
        private static bool AdminYonetimiModuAktif()
        {
            return SatisModu == 4;
        }

        /// <summary>
        /// Shows the retail ribbon page, reveals the admin buttons, and opens admin management once
        /// automatically.
        /// </summary>
        private void AdminYonetimiModunuBaslat()
        {
            try
            {
                ribbonPageRestaurant.Visible = false;
                ribbonPage1.Visible = true;
            }
            catch
            {
            }

            EnsureAdminYonetimiButton();

            if (_adminYonetimiOtomatikAcildi)
            {
                return;
            }

            _adminYonetimiOtomatikAcildi = true;
            FormAdminYonetimiAc();
        }

        /// <summary>
        /// Reuses a live admin form: it is shown if hidden, then maximized and activated. Otherwise
        /// a new one is created as a maximized MDI child.
        /// </summary>
        private void FormAdminYonetimiAc()
        {
            var acikForm = Application.OpenForms
                .OfType<FormAdminYonetimi>()
                .FirstOrDefault(f => f != null && !f.IsDisposed);

            if (acikForm == null)
            {
                acikForm = new FormAdminYonetimi();
                acikForm.MdiParent = this;
                acikForm.WindowState = FormWindowState.Maximized;
                acikForm.Show();
                return;
            }

            if (!acikForm.Visible)
            {
                acikForm.Show();
            }

            acikForm.WindowState = FormWindowState.Maximized;
            acikForm.BringToFront();
            acikForm.Activate();
        }

        /// <summary>
        /// The admin button, its group and the admin POS controls are visible only in mode 4, and
        /// hidden in every other mode.
        /// </summary>
        private void EnsureAdminYonetimiButton()
        {
            try
            {
                bool visible = AdminYonetimiModuAktif();
                barButtonItemAdminYonetimi.Visibility = visible
                    ? BarItemVisibility.Always
                    : BarItemVisibility.Never;
                if (ribbonPageGroup15 != null) ribbonPageGroup15.Visible = visible;
            }
            catch
            {
            }

            EnsureAdminPosMenuRibbonVisibility();
        }

        /// <summary>
        /// Mode 1 hides the payment/POS, scale transfer, collection and user items and groups.
        /// Every other mode shows them.
        /// </summary>
        private void ApplySatisModuRibbonVisibility()
        {
            // Genel Perakendede (SatisModu=1) Ödeme Servisi/POS, Terazi, Cari Hesap Tahsilat ve Kullanıcı menüleri ile ilgili gruplar gizlenir.
            try
            {
                bool perakendeGenel = SatisModu == 1;

                SetRibbonItemVisible(barButtonItemHuginMenu, !perakendeGenel);
                SetRibbonItemVisible(barButtonItemPosTanimlari, !perakendeGenel);
                SetRibbonItemVisible(barButtonItemRestaurantOdemeTipleri, !perakendeGenel);
                SetRibbonItemVisible(barButtonItemTeraziAktar, !perakendeGenel);
                SetRibbonItemVisible(barButtonItemCariTahsialt, !perakendeGenel);
                SetRibbonItemVisible(barButtonItemKullanicilar, !perakendeGenel);
                if (ribbonPageGroup11 != null) ribbonPageGroup11.Visible = !perakendeGenel;
                if (ribbonPageGroup13 != null) ribbonPageGroup13.Visible = !perakendeGenel;
                if (ribbonPageGroup8 != null) ribbonPageGroup8.Visible = !perakendeGenel;
                if (ribbonPageGroupTahsilat != null) ribbonPageGroupTahsilat.Visible = !perakendeGenel;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Visibility.Never removes the item from every group that links it; a null item is
        /// ignored.
        /// </summary>
        private static void SetRibbonItemVisible(BarItem item, bool visible)
        {
            if (item == null) return;
            item.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        private void EnsureAdminPosMenuRibbonVisibility()
        {
            try
            {
                bool visible = AdminYonetimiModuAktif();
                if (ribbonPageGroupAdminPosMenu != null)
                {
                    ribbonPageGroupAdminPosMenu.Visible = visible;
                }

                if (barButtonItemAdminPosMenu != null)
                {
                    barButtonItemAdminPosMenu.Visibility = visible
                        ? BarItemVisibility.Always
                        : BarItemVisibility.Never;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Admin-only. FormPosMenu is modal and disposed when closed.
        /// </summary>
        private void barButtonItemAdminPosMenu_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!AdminYonetimiModuAktif())
            {
                return;
            }

            using (FormPosMenu frmPosMenu = new FormPosMenu())
            {
                frmPosMenu.ShowDialog(this);
            }
        }

        /// <summary>
        /// Shows "Yetkiniz Yok!" when clicked outside admin management mode.
        /// </summary>
        private void barButtonItemAdminYonetimi_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!AdminYonetimiModuAktif())
            {
                FormMesaj.ShowBox("Yetkiniz Yok!", FormMesaj.MesajTuru.Hata);
                return;
            }

            FormAdminYonetimiAc();
        }

        /// <summary>
        /// Called after settings change. It rebuilds the automatic pull timer, then starts or stops
        /// the restaurant auto-logout timer to match RestaurantOtoLogoutAktif.
        /// </summary>
        public void AyarlariYenile()
        {
            // Oto Bilgi Al ayarlarını yenile
            OtoBilgiAlTimerYenile();
            
            if (RestaurantOtoLogoutAktif)
            {
                if (logoutTimer == null)
                {
                    // The filter is added only when the timer is first created, so repeated calls
                    // do not stack filters.
                    Application.AddMessageFilter(new ActivityFilter());
                    lastActivityTime = DateTime.Now;
                    logoutTimer = new System.Windows.Forms.Timer();
                    logoutTimer.Interval = 1000; // Tick every second
                    logoutTimer.Tick += LogoutTimer_Tick;
                }
                
                // The idle clock is reset before restarting, so time spent while the timer was
                // stopped does not trigger an instant logout.
                if (!logoutTimer.Enabled)
                {
                    lastActivityTime = DateTime.Now;
                    logoutTimer.Start();
                }
            }
            else
            {
                if (logoutTimer != null)
                {
                    // The message filter stays registered, so activity is still recorded while the
                    // timer is stopped.
                    logoutTimer.Stop();
                }
            }
        }

        /// <summary>
        /// Disposes any old timer and creates a new one from the current OtoBilgiAlAktif and
        /// OtoBilgiAlSuresi. It then refreshes the status bar so the "Oto Bilgi Al" caption
        /// matches.
        /// </summary>
        private void OtoBilgiAlTimerYenile()
        {
            try
            {
                if (timerOtoBilgiAl != null)
                {
                    timerOtoBilgiAl.Stop();
                    // Detaching before Dispose stops a tick that is already queued from reaching
                    // the handler after the swap.
                    timerOtoBilgiAl.Tick -= timerOtoBilgiAl_Tick;
                    timerOtoBilgiAl.Dispose();
                    timerOtoBilgiAl = null;
                }

                if (OtoBilgiAlAktif && OtoBilgiAlSuresi > 0)
                {
                    timerOtoBilgiAl = new System.Windows.Forms.Timer();
                    timerOtoBilgiAl.Interval = OtoBilgiAlSuresi * 60 * 1000;
                    timerOtoBilgiAl.Tick += timerOtoBilgiAl_Tick;
                    timerOtoBilgiAl.Start();
                }
                UpdateSyncStatusBar();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each click opens a new materials form; open instances are not reused.
        /// </summary>
        private void barButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
        {
              FormMalzemeler frm = new FormMalzemeler();
                frm.MdiParent = this;
                frm.Show();
           
        }

        private void barButtonItemCariler_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormCariler frm = new FormCariler();
            frm.MdiParent = this;
            frm.Show();
        }

        /// <summary>
        /// Once idle time reaches the limit, it logs the restaurant menu out and keeps watching. If
        /// the restaurant menu is missing, it restarts the application.
        /// </summary>
        private void LogoutTimer_Tick(object sender, EventArgs e)
        {
            if (RestaurantOtoLogoutAktif)
            {
                // Example: limit 120 and last input 130 seconds ago gives 130 ≥ 120, so logout
                // runs.
                if ((DateTime.Now - lastActivityTime).TotalSeconds >= RestaurantOtoLogoutSuresi)
                {
                    // Stopped first so the next one-second tick cannot fire while logout is in
                    // progress.
                    logoutTimer.Stop();

                    // A login form is already open, so it returns and the timer stays stopped
                    // until AyarlariYenile starts it again.
                    if (Application.OpenForms["FormLoginNew"] != null)
                        return;

                    var menuForm = Application.OpenForms["FormRestaurantAdisyonMenu"] as ObdaRia.Restaurant.FormRestaurantAdisyonMenu;
                    if (menuForm != null)
                    {
                        menuForm.PerformLogout();
                        // The idle clock restarts at the logout, so the next logout needs a full
                        // new idle period.
                        lastActivityTime = DateTime.Now;
                        logoutTimer.Start();
                    }
                    else
                    {
                        // With no restaurant menu to log out, the whole application is restarted
                        // instead.
                        Application.Restart();
                    }
                }
            }
        }

        /// <summary>
        /// Runs once: it unhooks the session events, reports "KAPANIS", and ends every process with
        /// the payment helper's name. Each step's errors are swallowed so closing continues.
        /// </summary>
        private void FormMenu_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_formMenuClosing)
            {
                return;
            }

            _formMenuClosing = true;
            TryUnhookSystemSessionEventsForRemoteDesktop();

            try
            {
                try
                {
                    string plasiyerKodu = AktifKullanici?.KullaniciAdi ?? "";
                    string version = ProgramVersiyonu ?? Application.ProductVersion;
                    // Runs synchronously on the UI thread, so closing waits for this call to
                    // return or fail.
                    AdminYonetimiServiceClient.MarketDurumBildir(
                        plasiyerKodu ?? "",
                        GetAdminMarketAmbarKodu(),
                        version ?? "",
                        "KAPANIS",
                        null,
                        null);
                }
                catch
                {
                }

                // Matches by process name only, so helper copies started from any folder are ended
                // too.
                foreach (System.Diagnostics.Process process in System.Diagnostics.Process.GetProcessesByName("Quantum Fast Sell Odeme"))
                {
                    try
                    {
                        process.Kill();
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The manual pull and send screens open as new MDI children each time.
        /// </summary>
        private void barButtonItem5_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormBilgiAl frm = new FormBilgiAl();
            frm.MdiParent = this;
            frm.Show();
        }

        private void barButtonItem6_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormBilgiGonder frm = new FormBilgiGonder();
            frm.MdiParent = this;
            frm.Show();
        }

        private void barButtonItemGunsonu_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormPerakendeGunSonuBildirimi frm = new FormPerakendeGunSonuBildirimi();
            frm.MdiParent = this;
            frm.Show();
        }

        private void barButtonItemTeraziAktar_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormTeraziAktarim frm = new FormTeraziAktarim();
            frm.MdiParent = this;
            frm.Show();
        }

        private void barButtonItemRestaurantBelgeler_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormPerakendeSatisFisleri frm = new FormPerakendeSatisFisleri();
            frm.MdiParent = this;
            frm.Show();
        }

        /// <summary>
        /// Reuses the restaurant menu by form name. It is shown as a top-level form, not an MDI
        /// child.
        /// </summary>
        private void barButtonItemRestaurantAdisyon_ItemClick(object sender, ItemClickEventArgs e)
        {
            var varfrm = Application.OpenForms["FormRestaurantAdisyonMenu"] as ObdaRia.Restaurant.FormRestaurantAdisyonMenu;
            if (varfrm == null)
                varfrm = new ObdaRia.Restaurant.FormRestaurantAdisyonMenu();
            varfrm.Show();
            varfrm.BringToFront();
        }

        private void barButtonItemRestaurantPaket_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void barButtonItemRestaurantselfSatis_ItemClick(object sender, ItemClickEventArgs e)
        {
            
        }

        /// <summary>
        /// Same accounts form as the retail button, opened as a new MDI child.
        /// </summary>
        private void barButtonItemRestaurantCariler_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormCariler frm = new FormCariler();
            frm.MdiParent = this;
            frm.Show();
        }

        /// <summary>
        /// Starts one document send on a pool thread, unless automatic sending is off (-1). It
        /// shares the send flag with the background worker, so a send already running makes this
        /// request a no-op.
        /// </summary>
        public static void MerkezeIadeBelgesiGonderiminiTetikle()
        {
            if (MerkezeOtoGonderSuresi == -1)
                return;

            System.Threading.Tasks.Task.Run(() =>
            {
                if (System.Threading.Interlocked.CompareExchange(ref _otomatikBilgiGonderCalisiyor, 1, 0) != 0)
                    return;

                try
                {
                    var frm = new FormBilgiGonder();
                    // The true argument is passed to BelgeGonder.
                    frm.BelgeGonder(true);
                    if (frm.GonderBasarili)
                    {
                        // Only a successful send moves the last-send time shown on the status bar.
                        SonBilgiGondermeZamani = DateTime.Now;
                    }
                }
                catch
                {
                }
                finally
                {
                    System.Threading.Interlocked.Exchange(ref _otomatikBilgiGonderCalisiyor, 0);
                }
            });
        }

        /// <summary>
        /// Automatic send, started by timer1 when online and the worker is idle. It is spaced by
        /// the last attempt time and runs only when SonBilgiGondermeZamani is older than the
        /// interval. It reports start and finish to admin management.
        /// </summary>
        private void backgroundWorkerBilgiGonder_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            if (MerkezeOtoGonderSuresi != -1)
            {
                // If the return-document trigger is already sending, this run ends at once.
                if (System.Threading.Interlocked.CompareExchange(ref _otomatikBilgiGonderCalisiyor, 1, 0) != 0)
                    return;

                // A local copy of the interval, so a remote config change during this run cannot
                // change the rules halfway.
                int mxdk = MerkezeOtoGonderSuresi;
                if (mxdk < 0)
                {
                    System.Threading.Interlocked.Exchange(ref _otomatikBilgiGonderCalisiyor, 0);
                    return; // -1 = Kapalı, Hemen(0) ve diğer aralıklar gönderilir
                }

                try
                {
                    DateTime simdi = DateTime.Now;
                    // Spacing rule: with interval 0 the next attempt waits 10 seconds. With
                    // interval 5, an attempt at time t blocks new ones until t + 5 minutes.
                    if (_otomatikBilgiGonderSonDenemeZamani != DateTime.MinValue)
                    {
                        bool bekleMesiDevamEdiyor = mxdk == 0
                            ? _otomatikBilgiGonderSonDenemeZamani.AddSeconds(10) > simdi
                            : _otomatikBilgiGonderSonDenemeZamani.AddMinutes(mxdk) > simdi;
                        if (bekleMesiDevamEdiyor)
                            return;
                    }

                    // Also requires the last successful send to be at least mxdk minutes old.
                    // MinValue, the unset value, always passes.
                    if (SonBilgiGondermeZamani.AddMinutes(mxdk) <= simdi)
                    {
                        // Recorded before sending, so the spacing holds even if the send throws.
                        _otomatikBilgiGonderSonDenemeZamani = simdi;

                        DateTime startTime = DateTime.Now;
                        System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
                        string plasiyerKodu = AktifKullanici?.KullaniciAdi ?? "";

                        // The start report is sent before the send, so admin management can see
                        // long-running sends.
                        BildirAdminSenkronSaglik(plasiyerKodu, "BILGI_GONDER", true, "Bilgi Gönder başladı",
                            "Merkeze otomatik bilgi gönderiliyor", sw, startTime);

                        var frm = new FormBilgiGonder();
                        frm.BelgeGonder();
                        sw.Stop();

                        string ozet = frm.SonGonderimOzet;
                        // When the send gives no summary, local table counts are sent instead.
                        if (string.IsNullOrWhiteSpace(ozet))
                        {
                            ozet = BuildLocalTableCountOzet();
                        }

                        BildirAdminSenkronSaglik(plasiyerKodu, "BILGI_GONDER", frm.GonderBasarili,
                            frm.GonderBasarili ? "Bilgi Gönder tamamlandı" : "Bilgi Gönder hata aldı", ozet, sw, startTime,
                            "Otomatik gönderim süresi=" + Math.Ceiling(sw.Elapsed.TotalSeconds) + " sn");

                        // A failed send clears the spacing, so the next 10-second tick may retry.
                        if (!frm.GonderBasarili)
                        {
                            _otomatikBilgiGonderSonDenemeZamani = DateTime.MinValue;
                        }
                    }
                }
                finally
                {
                    // Released even when the send throws, or every later automatic send would be
                    // skipped.
                    System.Threading.Interlocked.Exchange(ref _otomatikBilgiGonderCalisiyor, 0);
                }
            }
        }

        private void backgroundWorkerBilgiGonder_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
        }

        private void backgroundWorkerBilgiGonder_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Sets the caption and text colour; UseForeColor must be set or the skin colour overrides
        /// the custom one.
        /// </summary>
        private void SetStatusItemAppearance(DevExpress.XtraBars.BarButtonItem item, string caption, Color foreColor)
        {
            if (item == null)
                return;

            item.Caption = caption;
            item.ItemAppearance.Normal.ForeColor = foreColor;
            item.ItemAppearance.Normal.Options.UseForeColor = true;
        }

        /// <summary>
        /// Badge style: coloured background with white text, used for the connection state item.
        /// </summary>
        private void SetStatusItemBadgeAppearance(DevExpress.XtraBars.BarButtonItem item, string caption, Color backColor)
        {
            if (item == null)
                return;

            item.Caption = caption;
            item.ItemAppearance.Normal.BackColor = backColor;
            item.ItemAppearance.Normal.ForeColor = Color.White;
            item.ItemAppearance.Normal.Options.UseBackColor = true;
            item.ItemAppearance.Normal.Options.UseForeColor = true;
        }

        private string WithSeparator(string caption)
        {
            // Status bar item caption'ları uzun olabiliyor; araya "Oto Bilgi Al"/"Online" gibi parçalar birbirine yapışmasın diye ayraç eklenir.
            return " |  " + caption;
        }

        /// <summary>
        /// Refreshes every status-bar item from the current shared state: pull state, connection,
        /// automatic send state, and how stale the last send and pull times are.
        /// </summary>
        private void UpdateSyncStatusBar()
        {
            // A running pull of any kind takes priority over the on/off display.
            if (System.Threading.Interlocked.CompareExchange(ref _bilgiAlmaDevamEdiyor, 0, 0) != 0)
            {
                SetStatusItemAppearance(barButtonItemOtomatikBilgiAlDurum, WithSeparator("Oto Bilgi Al: Alınıyor..."), Color.DarkOrange);
            }
            else if (OtoBilgiAlAktif)
            {
                SetStatusItemAppearance(barButtonItemOtomatikBilgiAlDurum, WithSeparator("Oto Bilgi Al: Açık (" + OtoBilgiAlSuresi + " dk)"), Color.DarkGreen);
            }
            else
            {
                SetStatusItemAppearance(barButtonItemOtomatikBilgiAlDurum, WithSeparator("Oto Bilgi Al: Kapalı"), Color.Firebrick);
            }

            // Until the first probe finishes, the connection shows "Kontrol ediliyor" rather than
            // Offline.
            if (System.Threading.Interlocked.CompareExchange(ref _ilkServisDurumuBelirlendi, 0, 0) != 1)
            {
                SetStatusItemBadgeAppearance(barButtonItemOnlineOffline, "Bağlantı: Kontrol ediliyor", Color.DimGray);
            }
            else if (Online)
            {
                SetStatusItemBadgeAppearance(barButtonItemOnlineOffline, "Bağlantı: Online", Color.ForestGreen);
            }
            else
            {
                SetStatusItemBadgeAppearance(barButtonItemOnlineOffline, "Bağlantı: Offline", Color.Firebrick);
            }

            UpdateAutoSendStatusBar();
            // Stale limits: when sending on an interval n > 0 the limit is max(n + 2, 5), so 1
            // gives 5 and 10 gives 12; otherwise 10. For pulls with auto pull on it is n + 5, so
            // 30 gives 35; otherwise 30.
            ApplyDateStatusAppearance(barButtonItemSonbilgiGondermeZamani, "Son Gönderim", SonBilgiGondermeZamani,
                MerkezeOtoGonderSuresi > 0 ? Math.Max(MerkezeOtoGonderSuresi + 2, 5) : 10);
            ApplyDateStatusAppearance(barButtonItemSonbilgiAlmaZamani, "Son Bilgi Al", SonBilgiAlmaZamani,
                OtoBilgiAlAktif && OtoBilgiAlSuresi > 0 ? OtoBilgiAlSuresi + 5 : 30);
        }

        /// <summary>
        /// Colours a timestamp by age: up to staleMinutes is green, up to twice that is orange,
        /// beyond is red. Example with staleMinutes 12: 20 minutes old is orange, 25 is red.
        /// </summary>
        private void ApplyDateStatusAppearance(DevExpress.XtraBars.BarButtonItem item, string prefix, DateTime value, int staleMinutes)
        {
            if (item == null)
                return;

            // A year before 2000 means the value was never set (DateTime.MinValue).
            if (value.Year < 2000)
            {
                SetStatusItemAppearance(item, WithSeparator(prefix + ": Henüz hiç çalışmadı"), Color.Firebrick);
                return;
            }

            TimeSpan age = DateTime.Now - value;
            // Negative ages, from a timestamp in the future, are shown as 0 minutes.
            string captionText = string.Format("{0}: {1:dd.MM.yyyy HH:mm}  |  {2} dk önce", prefix, value, Math.Max(0, (int)Math.Round(age.TotalMinutes)));
            captionText = WithSeparator(captionText);
            if (age.TotalMinutes <= staleMinutes)
                SetStatusItemAppearance(item, captionText, Color.DarkGreen);
            else if (age.TotalMinutes <= staleMinutes * 2)
                SetStatusItemAppearance(item, captionText, Color.DarkOrange);
            else
                SetStatusItemAppearance(item, captionText, Color.Firebrick);
        }

        /// <summary>
        /// Order of checks: sending off, connection unknown, offline, send running, then the
        /// pending-document count.
        /// </summary>
        private void UpdateAutoSendStatusBar()
        {
            if (MerkezeOtoGonderSuresi == -1)
            {
                SetStatusItemAppearance(barButtonItemOtomatikBilgiGonderDurum, WithSeparator("Oto Gönderim: Kapalı"), Color.Firebrick);
                return;
            }

            // Only -1 returned above, so any other negative value shows as "-1 dk".
            int interval = MerkezeOtoGonderSuresi < 0 ? -1 : MerkezeOtoGonderSuresi;
            string intervalStr = interval == 0 ? "Hemen" : interval + " dk";

            if (System.Threading.Interlocked.CompareExchange(ref _ilkServisDurumuBelirlendi, 0, 0) != 1)
            {
                SetStatusItemAppearance(barButtonItemOtomatikBilgiGonderDurum,
                    WithSeparator("Oto Gönderim: Bağlantı kontrol ediliyor"), Color.DimGray);
                return;
            }

            if (!Online)
            {
                SetStatusItemAppearance(barButtonItemOtomatikBilgiGonderDurum,
                    WithSeparator("Oto Gönderim: Beklemede (Offline)"), Color.Firebrick);
                return;
            }

            if (System.Threading.Interlocked.CompareExchange(ref _otomatikBilgiGonderCalisiyor, 0, 0) != 0)
            {
                SetStatusItemAppearance(barButtonItemOtomatikBilgiGonderDurum,
                    WithSeparator("Oto Gönderim: Şu anda çalışıyor"), Color.DarkOrange);
                return;
            }

            // Runs a database count on every status refresh, on the UI thread.
            int bekleyen = GetBekleyenBelgeSayisiForStatus();
            if (bekleyen > 0)
            {
                SetStatusItemAppearance(barButtonItemOtomatikBilgiGonderDurum,
                    WithSeparator($"Oto Gönderim: Açık ({intervalStr})  |  Sırada {bekleyen} belge var"), Color.DarkOrange);
                return;
            }

            // A count of -1, from a failed query, falls through to "Durum alınamadı".
            if (bekleyen == 0)
            {
                SetStatusItemAppearance(barButtonItemOtomatikBilgiGonderDurum,
                    WithSeparator("Oto Gönderim: Açık (" + intervalStr + ")  |  Şu an sıra bekliyor"), Color.DarkGreen);
                return;
            }

            SetStatusItemAppearance(barButtonItemOtomatikBilgiGonderDurum,
                WithSeparator("Oto Gönderim: Açık (" + intervalStr + ")  |  Durum alınamadı"), Color.DarkOrange);
        }

        /// <summary>
        /// Counts documents still waiting to be sent. Documents added in the last two minutes are
        /// excluded. Any database error returns -1.
        /// </summary>
        private int GetBekleyenBelgeSayisiForStatus()
        {
            try
            {
                // The two-minute margin leaves out documents still being written, so the count
                // does not flicker while a sale is saved.
                DateTime sonzaman = DateTime.Now.AddMinutes(-2);
                using (var erp = new Erp_EntitiyEntities())
                {
                    if (SatisModu == 3)
                    {
                        // Mode 3 also limits by the send window start date, by PerakendeDurumu
                        // null, 0 or 1, and by the default warehouse when it resolves.
                        DateTime baslangic = MerkezeGonderimBaslangicTarihi;
                        int? aktifAmbarId = GetAktifAmbarIdForStatus(erp);
                        IQueryable<Belgeler> querystv3 = erp.Belgeler
                            .Where(b => b.SirketAktarildi == false
                                && b.SirketKodu == SirketNo
                                && b.Durumu == 0
                                && (b.Turu == 7 || b.Turu == 8 || b.Turu == 3)
                                && (b.PerakendeDurumu == null || b.PerakendeDurumu == 0 || b.PerakendeDurumu == 1)
                                && b.Tarih >= baslangic
                                && (b.EklemeZamani <= sonzaman || b.EklemeZamani == null));
                        // When the warehouse code is blank or unknown, documents from all
                        // warehouses are counted.
                        if (aktifAmbarId.HasValue)
                            querystv3 = querystv3.Where(b => b.AmbarId == aktifAmbarId.Value);

                        return querystv3.Count();
                    }

                    return erp.Belgeler
                        .Where(b => b.SirketAktarildi == false
                            && b.SirketKodu == SirketNo
                            && b.Durumu == 0
                            && (b.Turu == 7 || b.Turu == 8 || b.Turu == 3)
                            && (b.EklemeZamani <= sonzaman || b.EklemeZamani == null))
                        .Count();
                }
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Looks up the ID of OndegerAmbarKodu within SirketNo. It returns null for a blank code,
        /// an unknown code, or a query error.
        /// </summary>
        private int? GetAktifAmbarIdForStatus(Erp_EntitiyEntities erp)
        {
            try
            {
                string aktifAmbarKodu = (OndegerAmbarKodu ?? string.Empty).Trim();
                if (string.IsNullOrWhiteSpace(aktifAmbarKodu))
                {
                    return null;
                }

                var ambar = erp.MalzemeAmbarlari
                    .Where(a => a.SirketKodu == SirketNo && a.AmbarKodu == aktifAmbarKodu)
                    .FirstOrDefault();
                return ambar?.ID;
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Every 10 seconds: starts a service probe on a pool thread, refreshes the status bar, and
        /// when Online runs the admin polls and starts the automatic send.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Only one probe at a time; a probe still waiting on its timeouts makes this tick skip
            // probing.
            if (System.Threading.Interlocked.CompareExchange(ref _servisKontrolDevamEdiyor, 1, 0) == 0)
            {
                System.Threading.Tasks.Task.Run(() =>
                {
                    bool isOnline = false;
                    try
                    {
                        var client = new RetailServiceSoapClient();
                        // 3-second open, send and receive timeouts keep a dead server from holding
                        // the probe longer than a few seconds per stage.
                        client.ChannelFactory.Endpoint.Binding.OpenTimeout = TimeSpan.FromSeconds(3);
                        client.ChannelFactory.Endpoint.Binding.SendTimeout = TimeSpan.FromSeconds(3);
                        client.ChannelFactory.Endpoint.Binding.ReceiveTimeout = TimeSpan.FromSeconds(3);
                        // Online only when the service answers the exact expected reply; any other
                        // reply or exception counts as offline.
                        isOnline = client.HelloWorld() == "Hello World";
                    }
                    catch
                    {
                        isOnline = false;
                    }
                    finally
                    {
                        // The probe flag is released before the result is posted, so the next tick
                        // may probe even if the UI update is still queued.
                        System.Threading.Interlocked.Exchange(ref _servisKontrolDevamEdiyor, 0);
                    }

                    try
                    {
                        if (IsDisposed || !IsHandleCreated)
                            return;

                        // Online, the interval and the status bar are changed only on the UI
                        // thread, where timer1 and the status items live.
                        BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                        {
                            if (IsDisposed || !IsHandleCreated)
                                return;

                            if (isOnline)
                            {
                                Online = true;
                                hataliservissayisi = 0;
                                timer1.Interval = 10000;
                            }
                            else
                            {
                                Online = false;
                                hataliservissayisi++;
                                timer1.Interval = 10000;
                            }

                            System.Threading.Interlocked.Exchange(ref _ilkServisDurumuBelirlendi, 1);
                            UpdateSyncStatusBar();
                        }));
                    }
                    catch
                    {
                    }
                });
            }

            // Uses the Online value from the previous probe; this tick's probe result arrives
            // later through BeginInvoke.
            UpdateSyncStatusBar();

            if (Online)
            {
                TryCheckAdminMarketBildirim();
                TrySendAdminHeartbeat();
                TryCheckAdminBilgiAlTetigi();
                TryCheckAdminGuncellemeTetigi();
                TryCheckAdminSqlKomutu();
                // IsBusy keeps a second RunWorkerAsync from throwing while the previous send is
                // still running.
                if (!backgroundWorkerBilgiGonder.IsBusy)
                {
                    backgroundWorkerBilgiGonder.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Sends a "HEARTBEAT" at most once a minute. The same task then sends the config and
        /// inventory reports, which have their own longer spacing.
        /// </summary>
        private void TrySendAdminHeartbeat()
        {
            if (_adminSonHeartbeat != DateTime.MinValue && _adminSonHeartbeat.AddMinutes(1) > DateTime.Now)
            {
                return;
            }

            if (System.Threading.Interlocked.CompareExchange(ref _adminHeartbeatCalisiyor, 1, 0) != 0)
            {
                return;
            }

            // Set before the task starts, so even a failed heartbeat waits a full minute before
            // the next one.
            _adminSonHeartbeat = DateTime.Now;

            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    string plasiyerKodu = AktifKullanici?.KullaniciAdi ?? "";
                    string version = ProgramVersiyonu ?? Application.ProductVersion;
                    AdminYonetimiServiceClient.MarketDurumBildir(
                        plasiyerKodu,
                        GetAdminMarketAmbarKodu(),
                        version ?? "",
                        "HEARTBEAT",
                        null,
                        null);
                    TrySendAdminConfigDurum(plasiyerKodu);
                    TrySendAdminSenkronEnvanter(plasiyerKodu);
                }
                catch
                {
                }
                finally
                {
                    System.Threading.Interlocked.Exchange(ref _adminHeartbeatCalisiyor, 0);
                }
            });
        }

        /// <summary>
        /// Reports the config file's last write time at most every 5 minutes. The timestamp updates
        /// only after a successful call, so a failure is retried on the next heartbeat.
        /// </summary>
        private void TrySendAdminConfigDurum(string plasiyerKodu)
        {
            try
            {
                if (_adminSonConfigBildir != DateTime.MinValue && _adminSonConfigBildir.AddMinutes(5) > DateTime.Now)
                {
                    return;
                }

                string configPath = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
                if (string.IsNullOrWhiteSpace(configPath) || !File.Exists(configPath))
                {
                    return;
                }

                DateTime sonDegisiklik = File.GetLastWriteTime(configPath);
                AdminYonetimiServiceClient.MarketConfigDurumBildir(plasiyerKodu, GetAdminMarketAmbarKodu(), sonDegisiklik, null);
                _adminSonConfigBildir = DateTime.Now;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reports versions and database location at most every 10 minutes, as one summary plus
        /// separate fields.
        /// </summary>
        private void TrySendAdminSenkronEnvanter(string plasiyerKodu)
        {
            try
            {
                if (_adminSonEnvanterBildir != DateTime.MinValue && _adminSonEnvanterBildir.AddMinutes(10) > DateTime.Now)
                {
                    return;
                }

                string sqlServer;
                string sqlDatabase;
                ReadLocalSqlInfo(out sqlServer, out sqlDatabase);

                // Looks for the helper executables beside the main executable only; an empty
                // version appears as "Yok" in the summary.
                string odemeExeVersion = GetExeVersionSafe(Path.Combine(Application.StartupPath, "Quantum Fast Sell Odeme.exe"));
                string orderHookVersion = GetExeVersionSafe(Path.Combine(Application.StartupPath, "InposOrderHook.exe"));
                string ozet = "Fast Sell=" + (ProgramVersiyonu ?? Application.ProductVersion)
                    + " | OdemeExe=" + (string.IsNullOrWhiteSpace(odemeExeVersion) ? "Yok" : odemeExeVersion)
                    + " | OrderHook=" + (string.IsNullOrWhiteSpace(orderHookVersion) ? "Yok" : orderHookVersion)
                    + " | DB=" + sqlServer + "/" + sqlDatabase;

                DateTime simdi = DateTime.Now;
                AdminYonetimiServiceClient.MarketSenkronSaglikBildir(
                    plasiyerKodu,
                    GetAdminMarketAmbarKodu(),
                    "ENVANTER",
                    true,
                    "Market envanteri bildirildi",
                    ozet,
                    0,
                    simdi,
                    simdi,
                    "Heartbeat sırasında envanter güncellendi",
                    odemeExeVersion,
                    orderHookVersion,
                    sqlServer,
                    sqlDatabase,
                    null);
                _adminSonEnvanterBildir = DateTime.Now;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Prefers FileVersion and falls back to ProductVersion; a missing file or read error gives
        /// "".
        /// </summary>
        private static string GetExeVersionSafe(string path)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
                {
                    return string.Empty;
                }

                var info = System.Diagnostics.FileVersionInfo.GetVersionInfo(path);
                return !string.IsNullOrWhiteSpace(info.FileVersion) ? info.FileVersion : info.ProductVersion;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Starts from the configured names, then replaces each with the server's own answer when
        /// the query returns a value.
        /// </summary>
        private static void ReadLocalSqlInfo(out string sqlServer, out string sqlDatabase)
        {
            sqlServer = SqlName ?? string.Empty;
            sqlDatabase = SqlDatabaseName ?? string.Empty;
            try
            {
                using (var erp = new Erp_EntitiyEntities())
                {
                    sqlServer = erp.Database.SqlQuery<string>("SELECT CAST(@@SERVERNAME AS varchar(200))").FirstOrDefault() ?? sqlServer;
                    sqlDatabase = erp.Database.SqlQuery<string>("SELECT CAST(DB_NAME() AS varchar(200))").FirstOrDefault() ?? sqlDatabase;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// One-line summary of local table row counts for admin reports. A table that cannot be
        /// counted shows -1, and a context failure gives the error text.
        /// </summary>
        private static string BuildLocalTableCountOzet()
        {
            try
            {
                using (var erp = new Erp_EntitiyEntities())
                {
                    return "Malzeme=" + SafeTableCount(erp, "Malzemeler")
                        + " | Fiyat=" + SafeTableCount(erp, "Fiyatlar")
                        + " | Barkod=" + SafeTableCount(erp, "MalzemeBarkodlari")
                        + " | Cari=" + SafeTableCount(erp, "Cariler")
                        + " | OdemeTipi=" + SafeTableCount(erp, "PerakendeOdemeTipleri");
                }
            }
            catch (Exception ex)
            {
                return "Yerel sayımlar alınamadı: " + ex.Message;
            }
        }

        private static int SafeTableCount(Erp_EntitiyEntities erp, string tableName)
        {
            try
            {
                // ']' is removed from the name before it is bracketed into the query text.
                return erp.Database.SqlQuery<int>("SELECT COUNT(1) FROM [dbo].[" + tableName.Replace("]", "") + "]").FirstOrDefault();
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Sends one sync health record; a failed report is ignored so it never breaks the sync it
        /// describes.
        /// </summary>
        private static void BildirAdminSenkronSaglik(string plasiyerKodu, string islemTipi, bool basarili, string mesaj, string ozet,
            System.Diagnostics.Stopwatch sw, DateTime baslama, string performans = "")
        {
            try
            {
                DateTime bitis = DateTime.Now;
                // Seconds are rounded up, so 2.1 s elapsed reports as 3; a null stopwatch reports
                // 0.
                int sureSaniye = sw == null ? 0 : Math.Max(0, (int)Math.Ceiling(sw.Elapsed.TotalSeconds));
                AdminYonetimiServiceClient.MarketSenkronSaglikBildir(
                    plasiyerKodu,
                    GetAdminMarketAmbarKodu(),
                    islemTipi,
                    basarili,
                    mesaj,
                    ozet,
                    sureSaniye,
                    baslama,
                    bitis,
                    performans,
                    null,
                    null,
                    null,
                    null,
                    null);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Polls for an admin notification at most every 15 seconds. Command messages are executed
        /// and acknowledged; other messages go to the sales form, and a message is marked read only
        /// after it was shown.
        /// </summary>
        private void TryCheckAdminMarketBildirim()
        {
            if (_adminSonBildirimKontrol != DateTime.MinValue && _adminSonBildirimKontrol.AddSeconds(15) > DateTime.Now)
            {
                return;
            }

            if (System.Threading.Interlocked.CompareExchange(ref _adminBildirimKontrolCalisiyor, 1, 0) != 0)
            {
                return;
            }

            // Set before the task, so a failing call still waits 15 seconds.
            _adminSonBildirimKontrol = DateTime.Now;

            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    string plasiyerKodu = AktifKullanici?.KullaniciAdi ?? "";
                    string ambarKodu = GetAdminMarketAmbarKodu();
                    var bildirim = AdminYonetimiServiceClient.MarketBildirimKontrol(plasiyerKodu, ambarKodu, null);

                    // Any answer from admin management also proves the network works, so the menu
                    // is marked online.
                    MarkAdminServiceOnline();

                    if (bildirim == null || !bildirim.BildirimVar || string.IsNullOrWhiteSpace(bildirim.Mesaj))
                    {
                        return;
                    }

                    // Command messages stop here; they are acknowledged inside
                    // TryProcessAdminRemoteCommand.
                    if (TryProcessAdminRemoteCommand(
                        bildirim.Mesaj,
                        plasiyerKodu,
                        ambarKodu,
                        bildirim.MarketCariKodu))
                    {
                        return;
                    }

                    var gosterim = ParseMarketMesaji(bildirim.Mesaj);
                    // The last true requests card confirmation. The reader id, code and name come
                    // back for the read receipt.
                    var shown = ShowMarketBildirimOnHizliSatis(gosterim.Item1, gosterim.Item2, gosterim.Item3, true);
                    if (shown.Item1)
                    {
                        AdminYonetimiServiceClient.MarketBildirimOkundu(
                            plasiyerKodu,
                            ambarKodu,
                            bildirim.MarketCariKodu,
                            shown.Item2,
                            shown.Item3,
                            shown.Item4);
                    }
                }
                catch
                {
                }
                finally
                {
                    System.Threading.Interlocked.Exchange(ref _adminBildirimKontrolCalisiyor, 0);
                }
            });
            }

        /// <summary>
        /// Polls for a central update trigger every 30 seconds. If a sale blocks it, the trigger is
        /// kept pending; otherwise the update dialog is opened on the UI thread. Unlike the other
        /// polls, the timestamp is set inside the task according to the result.
        /// </summary>
        private void TryCheckAdminGuncellemeTetigi()
        {
            if (_adminSonGuncellemeTriggerKontrol != DateTime.MinValue
                && _adminSonGuncellemeTriggerKontrol.AddSeconds(30) > DateTime.Now)
            {
                return;
            }

            if (System.Threading.Interlocked.CompareExchange(ref _adminGuncellemeKontrolCalisiyor, 1, 0) != 0)
            {
                return;
            }

            System.Threading.Tasks.Task.Run(() =>
            {
                string plasiyerKodu = AktifKullanici?.KullaniciAdi ?? "";
                string ambarKodu = GetAdminMarketAmbarKodu();
                try
                {
                    var trig = AdminYonetimiServiceClient.MarketGuncellemeTetikKontrol(plasiyerKodu, ambarKodu, null);
                    if (trig == null || !trig.TetikVar)
                    {
                        _adminSonGuncellemeTriggerKontrol = DateTime.Now;
                        return;
                    }

                    FormHizliSatisBarkodYeni hizliRef = null;
                    bool ertelendi = false;
                    bool bostan5 = false;
                    try
                    {
                        // Invoke waits, so the form lookup and the defer decision run on the UI
                        // thread before this task continues.
                        Invoke(new System.Action(() =>
                        {
                            hizliRef = ResolveAcikHizliSatisBarkodYeni();
                            ertelendi = MerkezGuncellemeSimdiErtelenmeliMi(hizliRef, out bostan5);
                            if (ertelendi)
                            {
                                _bekleyenMerkezGuncellemeTetigiVar = true;
                                hizliRef?.MerkezGuncellemeBeklerBilgiAyarla(true);
                            }
                        }));
                    }
                    catch
                    {
                        // If the UI could not be reached, the trigger is left for the normal
                        // 30-second recheck.
                        _adminSonGuncellemeTriggerKontrol = DateTime.Now;
                        return;
                    }

                    if (ertelendi)
                    {
                        // MinValue makes the next timer tick check again at once, not 30 seconds
                        // later.
                        _adminSonGuncellemeTriggerKontrol = DateTime.MinValue;
                        return;
                    }

                    BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                    {
                        try
                        {
                            string pk = plasiyerKodu;
                            string ab = ambarKodu;
                            // The open sales form owns the update dialog when there is one;
                            // otherwise the menu does.
                            var dialogOwnerFinal = (Form)hizliRef ?? this;
                            MerkezGuncellemeTetigiUygulaUiKolu(pk, ab, dialogOwnerFinal, hizliRef, bostan5);
                        }
                        catch (Exception ex)
                        {
                            try
                            {
                                AdminYonetimiServiceClient.MarketGuncellemeDurumBildir(
                                    plasiyerKodu,
                                    ambarKodu,
                                    "Güncelleme UI: " + ex.Message,
                                    false,
                                    null);
                            }
                            catch
                            {
                            }
                        }
                    }));
                    return;
                }
                catch (Exception ex)
                {
                    try
                    {
                        // A failure reading or handling the trigger is reported back as processed
                        // with failure.
                        AdminYonetimiServiceClient.MarketGuncellemeTetikIslendi(
                            plasiyerKodu,
                            ambarKodu,
                            false,
                            "Güncelleme tetik hatası: " + ex.Message,
                            null);
                    }
                    catch
                    {
                    }

                    _adminSonGuncellemeTriggerKontrol = DateTime.Now;
                    return;
                }
                finally
                {
                    // Released when the task body ends, which is before the posted dialog runs.
                    System.Threading.Interlocked.Exchange(ref _adminGuncellemeKontrolCalisiyor, 0);
                }
            });
        }

        /// <summary>
        /// Given the sales form, re-checks a pending update trigger. If the sale no longer blocks
        /// and the trigger still exists, the update is applied with that form as the dialog owner.
        /// </summary>
        internal void TryScheduleBekleyenMerkezGuncelleme(FormHizliSatisBarkodYeni kaynakForm)
        {
            if (!_bekleyenMerkezGuncellemeTetigiVar || kaynakForm == null || kaynakForm.IsDisposed)
            {
                return;
            }

            if (!IsHandleCreated || IsDisposed)
                return;

            // A sale that still blocks keeps the trigger pending, and nothing is called.
            if (MerkezGuncellemeSimdiErtelenmeliMi(kaynakForm, out bool bostan5))
            {
                return;
            }

            if (System.Threading.Interlocked.CompareExchange(ref _adminGuncellemeKontrolCalisiyor, 1, 0) != 0)
            {
                return;
            }

            string plasiyerKodu = AktifKullanici?.KullaniciAdi ?? "";
            string ambarKodu = GetAdminMarketAmbarKodu();

            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    var trig = AdminYonetimiServiceClient.MarketGuncellemeTetikKontrol(plasiyerKodu, ambarKodu, null);
                    // The trigger disappeared while waiting: the pending flag and the sales form's
                    // notice are cleared.
                    if (trig == null || !trig.TetikVar)
                    {
                        _bekleyenMerkezGuncellemeTetigiVar = false;
                        try
                        {
                            if (kaynakForm.IsHandleCreated && !kaynakForm.IsDisposed)
                            {
                                kaynakForm.BeginInvoke(new System.Action(() =>
                                {
                                    kaynakForm.MerkezGuncellemeBeklerBilgiAyarla(false);
                                }));
                            }
                        }
                        catch
                        {
                        }

                        _adminSonGuncellemeTriggerKontrol = DateTime.Now;
                        return;
                    }

                    BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                    {
                        try
                        {
                            string pk = plasiyerKodu;
                            string ab = ambarKodu;
                            var owner = (Form)kaynakForm;
                            MerkezGuncellemeTetigiUygulaUiKolu(pk, ab, owner, kaynakForm, bostan5);
                        }
                        catch (Exception exRun)
                        {
                            try
                            {
                                AdminYonetimiServiceClient.MarketGuncellemeDurumBildir(
                                    plasiyerKodu,
                                    ambarKodu,
                                    "Bekleyen güncelleme: " + exRun.Message,
                                    false,
                                    null);
                            }
                            catch
                            {
                            }

                            // A failure in the update UI clears the pending state, so it is not
                            // retried forever.
                            _bekleyenMerkezGuncellemeTetigiVar = false;
                        }
                    }));
                    return;
                }
                catch
                {
                    _bekleyenMerkezGuncellemeTetigiVar = false;
                    return;
                }
                finally
                {
                    System.Threading.Interlocked.Exchange(ref _adminGuncellemeKontrolCalisiyor, 0);
                }
            });
        }

        /// <summary>
        /// Blocking check on the calling thread: it waits up to 120 × 50 ms = 6 seconds for the
        /// update lock and then asks for a trigger. If found, it defers or runs the update dialog
        /// straight away, so the caller waits until the dialog closes.
        /// </summary>
        internal void RunMerkezGuncellemeKontroluBlockingBeforeIlkKartOkut(Form ownerForm)
        {
            if (ownerForm == null || ownerForm.IsDisposed || !ownerForm.IsHandleCreated)
            {
                return;
            }

            bool gotKilit = false;
            // If another update check holds the lock for the whole 6 seconds, this check is
            // skipped.
            for (int i = 0; i < 120; i++)
            {
                if (System.Threading.Interlocked.CompareExchange(ref _adminGuncellemeKontrolCalisiyor, 1, 0) == 0)
                {
                    gotKilit = true;
                    break;
                }

                System.Threading.Thread.Sleep(50);
            }

            if (!gotKilit)
            {
                return;
            }

            try
            {
                string plasiyerKodu = AktifKullanici?.KullaniciAdi ?? "";
                string ambarKodu = GetAdminMarketAmbarKodu();
                AdminYonetimiServiceClient.TriggerKontrolSonuc trig;
                try
                {
                    trig = AdminYonetimiServiceClient.MarketGuncellemeTetikKontrol(plasiyerKodu, ambarKodu, null);
                }
                catch
                {
                    _adminSonGuncellemeTriggerKontrol = DateTime.Now;
                    return;
                }

                if (trig == null || !trig.TetikVar)
                {
                    _adminSonGuncellemeTriggerKontrol = DateTime.Now;
                    return;
                }

                // Deferral is decided only when the owner is a FormHizliSatisBarkodYeni; any other
                // owner gets the update at once.
                FormHizliSatisBarkodYeni hizli = ownerForm as FormHizliSatisBarkodYeni;
                if (MerkezGuncellemeSimdiErtelenmeliMi(hizli, out bool bostan5))
                {
                    _bekleyenMerkezGuncellemeTetigiVar = true;
                    hizli?.MerkezGuncellemeBeklerBilgiAyarla(true);
                    _adminSonGuncellemeTriggerKontrol = DateTime.MinValue;
                    return;
                }

                // Called directly here rather than posted, since this path already runs on the
                // caller's thread.
                MerkezGuncellemeTetigiUygulaUiKolu(plasiyerKodu, ambarKodu, hizli ?? ownerForm, hizli, bostan5);
            }
            finally
            {
                System.Threading.Interlocked.Exchange(ref _adminGuncellemeKontrolCalisiyor, 0);
            }
        }

        /// <summary>
        /// Recognises admin command messages by prefix and runs them. The truncated result is sent
        /// back as a read receipt from reader 0 with code "SYSTEM". Returns false for ordinary
        /// messages.
        /// </summary>
        private bool TryProcessAdminRemoteCommand(
            string rawMesaj,
            string plasiyerKodu,
            string ambarKodu,
            string marketCariKodu)
        {
            string mesaj = (rawMesaj ?? string.Empty).Trim();

            if (mesaj.StartsWith(AdminConfigCommandPrefix, StringComparison.OrdinalIgnoreCase))
            {
                string sonuc = ApplyAdminRemoteConfigCommand(mesaj.Substring(AdminConfigCommandPrefix.Length));
                AdminYonetimiServiceClient.MarketBildirimOkundu(
                    plasiyerKodu,
                    ambarKodu,
                    marketCariKodu,
                    0,
                    "SYSTEM",
                    KisaAdminKomutSonucu(sonuc));
                return true;
            }

            if (mesaj.StartsWith(AdminDbUpdateCommandPrefix, StringComparison.OrdinalIgnoreCase))
            {
                string sonuc = ApplyAdminRemoteDbUpdateCommand(mesaj.Substring(AdminDbUpdateCommandPrefix.Length));
                AdminYonetimiServiceClient.MarketBildirimOkundu(
                    plasiyerKodu,
                    ambarKodu,
                    marketCariKodu,
                    0,
                    "SYSTEM",
                    KisaAdminKomutSonucu(sonuc));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Results are trimmed and cut to 180 characters, so a 250-character result sends only its
        /// first 180.
        /// </summary>
        private static string KisaAdminKomutSonucu(string sonuc)
        {
            sonuc = (sonuc ?? string.Empty).Trim();
            return sonuc.Length <= 180 ? sonuc : sonuc.Substring(0, 180);
        }

        /// <summary>
        /// Applies "key=value" lines to this program's appSettings. Lines that are blank, start
        /// with "#", lack a key, or name a key outside the allow-list are skipped. It saves and
        /// refreshes only when at least one key was written.
        /// </summary>
        private string ApplyAdminRemoteConfigCommand(string payload)
        {
            try
            {
                var exeConfig = System.Configuration.ConfigurationManager.OpenExeConfiguration(
                    System.Configuration.ConfigurationUserLevel.None);

                int applied = 0;
                int skipped = 0;
                var lines = (payload ?? string.Empty).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);

                foreach (var rawLine in lines)
                {
                    var line = rawLine.Trim();
                    if (line.Length == 0 || line.StartsWith("#"))
                        continue;

                    int idx = line.IndexOf('=');
                    // idx <= 0 covers both "no '='" and "empty key", so "Foo" and "=5" are both
                    // counted as skipped.
                    if (idx <= 0)
                    {
                        skipped++;
                        continue;
                    }

                    // Split at the first '=', so a value may itself contain '='; "A=x=y" sets A to
                    // "x=y".
                    string key = line.Substring(0, idx).Trim();
                    string val = line.Substring(idx + 1).Trim();

                    if (!AdminRemoteConfigAllowedKeys.Contains(key))
                    {
                        skipped++;
                        continue;
                    }

                    if (exeConfig.AppSettings.Settings[key] == null)
                        exeConfig.AppSettings.Settings.Add(key, val);
                    else
                        exeConfig.AppSettings.Settings[key].Value = val;
                    applied++;
                }

                if (applied > 0)
                {
                    exeConfig.Save(System.Configuration.ConfigurationSaveMode.Modified);
                    // RefreshSection makes ConfigurationManager.AppSettings return the new values.
                    // Static fields already loaded from them, such as OtoBilgiAlAktif, are not
                    // reloaded here.
                    System.Configuration.ConfigurationManager.RefreshSection("appSettings");
                    // Pushes the changed keys into the payment helper's config too.
                    TrySyncPaymentServiceConfigAfterRemoteConfig();
                    // Resets the throttle, so the next heartbeat reports the new config time.
                    _adminSonConfigBildir = DateTime.MinValue;
                }

                return "Merkez config komutu işlendi. Uygulanan: " + applied + ", Atlanan: " + skipped;
            }
            catch (Exception ex)
            {
                return "Merkez config komutu hata: " + ex.Message;
            }
        }

        private void TrySyncPaymentServiceConfigAfterRemoteConfig()
        {
            try
            {
                string paymentServiceExePath = Path.Combine(Application.StartupPath, "Quantum Fast Sell Odeme.exe");
                if (File.Exists(paymentServiceExePath))
                    SyncPaymentServiceConfig(paymentServiceExePath);
            }
            catch
            {
            }
        }

        private string ApplyAdminRemoteDbUpdateCommand(string payload)
        {
            string version = (payload ?? string.Empty).Trim();
            try
            {
                if (string.Equals(version, "1.3.0.0", StringComparison.OrdinalIgnoreCase))
                {
                    Erp.Dbupdate1_3_0_0_Oncesi(0);
                    return "Merkez DB update tamamlandı: " + version;
                }

                return "Merkez DB update desteklenmeyen versiyon: " + version;
            }
            catch (Exception ex)
            {
                return "Merkez DB update hata: " + ex.Message;
            }
        }

        /// <summary>
        /// Reads optional "#MT:n#" and "#PR:n#" prefixes: n from 1 to 4 sets the message type and n
        /// from 1 to 3 the priority. Example "#MT:3#PR:1#Hi" gives text "Hi", type 3 and priority
        /// 1. Out-of-range numbers keep the defaults (Ok, 2) but are still stripped.
        /// </summary>
        private Tuple<string, FormMesaj.MesajTuru, int> ParseMarketMesaji(string rawMesaj)
        {
            string icerik = rawMesaj ?? "";
            var tur = FormMesaj.MesajTuru.Ok;
            int oncelik = 2;

            try
            {
                string trimmed = icerik.TrimStart();

                if (trimmed.StartsWith("#MT:"))
                {
                    // The closing '#' is looked for from index 4; idx > 4 requires at least one
                    // character between "#MT:" and it.
                    int idx = trimmed.IndexOf('#', 4);
                    if (idx > 4)
                    {
                        int ti;
                        if (int.TryParse(trimmed.Substring(4, idx - 4), out ti) && ti >= 1 && ti <= 4)
                            tur = (FormMesaj.MesajTuru)ti;
                        icerik = trimmed.Substring(idx + 1).Trim();
                    }
                }

                // The priority prefix is checked on the text left after the type prefix, so it
                // must come second when both are present.
                if (icerik.StartsWith("#PR:"))
                {
                    int idx2 = icerik.IndexOf('#', 4);
                    if (idx2 > 4)
                    {
                        int pi;
                        if (int.TryParse(icerik.Substring(4, idx2 - 4), out pi) && pi >= 1 && pi <= 3)
                            oncelik = pi;
                        icerik = icerik.Substring(idx2 + 1).Trim();
                    }
                }
            }
            catch
            {
            }

            return Tuple.Create(icerik, tur, oncelik);
        }

        /// <summary>
        /// Shows an admin message on the newest open FormHizliSatisBarkodYeni and returns whether
        /// it was shown, with the reader's id, code and name. With no sales form, or on any error,
        /// it returns (false, 0, "", "").
        /// </summary>
        private Tuple<bool, int, string, string> ShowMarketBildirimOnHizliSatis(string mesaj, FormMesaj.MesajTuru tur, int oncelik, bool kartOnayiGerekli = false)
        {
            try
            {
                if (InvokeRequired)
                {
                    // Calls from pool threads are marshalled to the UI thread, and the call waits
                    // for the result.
                    object sonuc = Invoke(new Func<string, FormMesaj.MesajTuru, int, bool, Tuple<bool, int, string, string>>(ShowMarketBildirimOnHizliSatis), mesaj, tur, oncelik, kartOnayiGerekli);
                    return (Tuple<bool, int, string, string>)sonuc;
                }

                var hizli = Application.OpenForms.OfType<FormHizliSatisBarkodYeni>()
                    .LastOrDefault(f => f != null && !f.IsDisposed);
                if (hizli != null)
                {
                    bool basarili = hizli.ShowAdminMarketBildirim(mesaj, tur, oncelik, kartOnayiGerekli);
                    return Tuple.Create(basarili, hizli.SonAdminBildirimOkuyanId, hizli.SonAdminBildirimOkuyanKodu ?? string.Empty, hizli.SonAdminBildirimOkuyanAdi ?? string.Empty);
                }

                var hiz = Application.OpenForms.OfType<FormHizliSatisBarkodYeni>()
                    .LastOrDefault(f => f != null && !f.IsDisposed);
                if (hiz != null)
                {
                    bool basarili = hiz.ShowAdminMarketBildirim(mesaj, tur, oncelik, kartOnayiGerekli);
                    return Tuple.Create(basarili, hiz.SonAdminBildirimOkuyanId, hiz.SonAdminBildirimOkuyanKodu ?? string.Empty, hiz.SonAdminBildirimOkuyanAdi ?? string.Empty);
                }
            }
            catch
            {
            }

            return Tuple.Create(false, 0, string.Empty, string.Empty);
        }

        /// <summary>
        /// Only visible, undisposed sales forms count; the most recently opened one wins.
        /// </summary>
        private static FormHizliSatisBarkodYeni ResolveAcikHizliSatisBarkodYeni()
        {
            try
            {
                return Application.OpenForms.OfType<FormHizliSatisBarkodYeni>()
                    .LastOrDefault(f => f != null && !f.IsDisposed && f.Visible);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Defer only if there is a live sales form, it reports a sale in progress, and it has not
        /// been idle past 5 minutes. When it is idle past 5 minutes the update runs anyway with
        /// bostanOtomatik5Dk set.
        /// </summary>
        private static bool MerkezGuncellemeSimdiErtelenmeliMi(FormHizliSatisBarkodYeni hizli, out bool bostanOtomatik5Dk)
        {
            bostanOtomatik5Dk = false;
            if (hizli == null || hizli.IsDisposed || !hizli.IsHandleCreated)
            {
                return false;
            }

            if (!hizli.MerkezGuncellemeIcinSatisEngeliVar())
            {
                return false;
            }

            if (hizli.MerkezGuncellemeIcinBostaBeklemeSuresiAsildi(MerkezGuncellemeBostaZorlaSure))
            {
                bostanOtomatik5Dk = true;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the update on the UI thread: it reports the trigger as processed, tells the
        /// cashier, opens FormGuncelleme modally, and then clears the pending state and restarts
        /// the 30-second throttle.
        /// </summary>
        private void MerkezGuncellemeTetigiUygulaUiKolu(
            string plasiyerKodu,
            string ambarKodu,
            Form dialogOwner,
            FormHizliSatisBarkodYeni hizli,
            bool bostanOtomatik5Dk)
        {
            try
            {
                AdminYonetimiServiceClient.MarketGuncellemeTetikIslendi(
                    plasiyerKodu,
                    ambarKodu,
                    true,
                    "Güncelleme kontrolü markette başlatıldı",
                    null);

                AdminYonetimiServiceClient.MarketGuncellemeDurumBildir(
                    plasiyerKodu,
                    ambarKodu,
                    "Güncelleme kontrolü markette başlatıldı",
                    false,
                    null);
            }
            catch
            {
            }

            // An update forced after 5 idle minutes gets the sales form's own notice instead of
            // the generic message.
            if (bostanOtomatik5Dk)
            {
                try
                {
                    hizli?.MerkezGuncellemeBostanOtomatikBilgiGoster();
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    ShowMarketBildirimOnHizliSatis("Merkezden güncelleme kontrolü tetiklendi.", FormMesaj.MesajTuru.Ok, 2);
                }
                catch
                {
                }
            }

            try
            {
                // ShowDialog blocks until the update form closes, so the pending state is cleared
                // only after the update finished or was dismissed.
                using (var frm = new FormGuncelleme())
                {
                    frm.ShowDialog(dialogOwner ?? this);
                }
            }
            catch (Exception ex)
            {
                try
                {
                    AdminYonetimiServiceClient.MarketGuncellemeDurumBildir(
                        plasiyerKodu,
                        ambarKodu,
                        "Güncelleme formu açılamadı: " + ex.Message,
                        false,
                        null);
                }
                catch
                {
                }
            }

            try
            {
                hizli?.MerkezGuncellemeBeklerBilgiAyarla(false);
            }
            catch
            {
            }

            _bekleyenMerkezGuncellemeTetigiVar = false;
            _adminSonGuncellemeTriggerKontrol = DateTime.Now;
        }
        /// <summary>
        /// Polls for an admin pull trigger every 20 seconds. When found, it starts an STA thread
        /// that runs a full or changed-only pull and reports the result. A pull already running is
        /// reported as queued.
        /// </summary>
        private void TryCheckAdminBilgiAlTetigi()
        {
            if (_adminSonTriggerKontrol != DateTime.MinValue
                && _adminSonTriggerKontrol.AddSeconds(20) > DateTime.Now)
            {
                return;
            }

            if (System.Threading.Interlocked.CompareExchange(ref _adminTriggerKontrolCalisiyor, 1, 0) != 0)
            {
                return;
            }

            // Set before the task, so a failing call still waits 20 seconds.
            _adminSonTriggerKontrol = DateTime.Now;

            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    string plasiyerKodu = AktifKullanici?.KullaniciAdi ?? "";
                    string ambarKodu = GetAdminMarketAmbarKodu();
                    var trig = AdminYonetimiServiceClient.MarketBilgiAlTetikKontrol(plasiyerKodu, ambarKodu, null);

                    if (trig == null || !trig.TetikVar)
                    {
                        return;
                    }

                    // Full pull if the message contains "TAM_BILGI_AL", "TAM" or "tüm", ignoring
                    // case; otherwise changed records only.
                    bool tamBilgiAl = AdminBilgiAlTetigiTamBilgiAlMi(trig.Mesaj);
                    string komutAdi = tamBilgiAl ? "tam bilgi al" : "değişen verileri al";
                    ShowMarketBildirimOnHizliSatis("Merkez komutu alındı: " + komutAdi + " başlatıldı.", FormMesaj.MesajTuru.Ok, 2);

                    // If another pull holds the shared flag, the trigger is reported as queued and
                    // not marked processed.
                    if (System.Threading.Interlocked.CompareExchange(ref _bilgiAlmaDevamEdiyor, 1, 0) != 0)
                    {
                        AdminYonetimiServiceClient.MarketBilgiAlDurumBildir(plasiyerKodu, ambarKodu, "Kuyrukta: " + komutAdi + " komutu bekliyor, mevcut senkronizasyon bitince tekrar kontrol edilecek", null);
                        return;
                    }

                    AdminYonetimiServiceClient.MarketBilgiAlDurumBildir(plasiyerKodu, ambarKodu, tamBilgiAl ? "İşleniyor: Merkezden tüm ürün, fiyat, barkod ve cari kayıtları alınıyor" : "İşleniyor: Merkezden değişen ürün, fiyat, barkod ve cari kayıtları alınıyor", null);

                    // A dedicated STA background thread, because FormBilgiAl is a form and needs
                    // an STA apartment. The pool task that started it returns at once.
                    var thread = new System.Threading.Thread(() =>
                    {
                        bool basarili = false;
                        string sonuc = "";
                        DateTime startTime = DateTime.Now;
                        System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();

                        try
                        {
                            using (var frmBilgiAl = new FormBilgiAl())
                            {
                                // IsAutoSync and TamBilgiAlModu are set before OtomatikCalistir.
                                frmBilgiAl.IsAutoSync = true;
                                frmBilgiAl.TamBilgiAlModu = tamBilgiAl;
                                frmBilgiAl.OtomatikCalistir();
                            }

                            basarili = true;
                            sonuc = tamBilgiAl ? "Tamamlandı: Merkezden tüm kayıtlar başarıyla alındı" : "Tamamlandı: Merkezden değişen kayıtlar başarıyla alındı";
                        }
                        catch (Exception ex)
                        {
                            basarili = false;
                            sonuc = "Hata: Merkezden " + (tamBilgiAl ? "tüm kayıtlar" : "değişen kayıtlar") + " alınamadı - " + ex.Message;
                        }
                        finally
                        {
                            sw.Stop();
                        }

                        try
                        {
                            string tableCount = BuildLocalTableCountOzet();
                            string performans = Math.Ceiling(sw.Elapsed.TotalSeconds).ToString();
                            string sonucMesaji = basarili ? (sonuc + " (Süre: " + performans + " sn)") : sonuc;
                            BildirAdminSenkronSaglik(plasiyerKodu, "BILGI_AL", basarili, sonucMesaji,
                                tableCount, sw, startTime, "Merkez tetikli " + (tamBilgiAl ? "tam bilgi al" : "değişen veri") + " senkronizasyonu süresi=" + performans + " sn");

                            // The trigger is marked processed with the final result, success or
                            // failure.
                            AdminYonetimiServiceClient.MarketBilgiAlTetikIslendi(plasiyerKodu, ambarKodu, basarili, sonucMesaji, null);

                            if (basarili)
                            {
                                string version = ProgramVersiyonu ?? Application.ProductVersion;
                                AdminYonetimiServiceClient.MarketDurumBildir(plasiyerKodu, ambarKodu, version ?? "", "BILGI_AL", null, null);
                            }
                        }
                        catch
                        {
                        }
                        finally
                        {
                            // The shared pull flag is released only here, after the pull and its
                            // reports, so no other pull overlaps.
                            System.Threading.Interlocked.Exchange(ref _bilgiAlmaDevamEdiyor, 0);
                        }
                    })
                    {
                        IsBackground = true,
                        Name = "QFC-AdminBilgiAl"
                    };
                    thread.SetApartmentState(System.Threading.ApartmentState.STA);
                    thread.Start();
                    return;
                }
                catch
                {
                }
                finally
                {
                    // Releases the poll flag as soon as the thread is started; exclusivity for the
                    // pull itself comes from _bilgiAlmaDevamEdiyor.
                    System.Threading.Interlocked.Exchange(ref _adminTriggerKontrolCalisiyor, 0);
                }
            });
        }

        private bool AdminBilgiAlTetigiTamBilgiAlMi(string mesaj)
        {
            if (string.IsNullOrWhiteSpace(mesaj))
            {
                return false;
            }

            return mesaj.IndexOf("TAM_BILGI_AL", StringComparison.OrdinalIgnoreCase) >= 0
                   || mesaj.IndexOf("TAM", StringComparison.OrdinalIgnoreCase) >= 0
                   || mesaj.IndexOf("tüm", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Polls for an admin SQL command every 20 seconds, runs it through
        /// MarketSqlKomutunuCalistir and reports the result with the command id.
        /// </summary>
        private void TryCheckAdminSqlKomutu()
        {
            if (_adminSonSqlKomutKontrol != DateTime.MinValue
                && _adminSonSqlKomutKontrol.AddSeconds(20) > DateTime.Now)
            {
                return;
            }

            if (System.Threading.Interlocked.CompareExchange(ref _adminSqlKomutKontrolCalisiyor, 1, 0) != 0)
            {
                return;
            }

            _adminSonSqlKomutKontrol = DateTime.Now;

            System.Threading.Tasks.Task.Run(() =>
            {
                string plasiyerKodu = "";
                int komutId = 0;
                try
                {
                    plasiyerKodu = AktifKullanici?.KullaniciAdi ?? "";
                    var komut = AdminYonetimiServiceClient.MarketSqlKomutKontrol(
                        plasiyerKodu,
                        GetAdminMarketAmbarKodu(),
                        GetAdminMarketCariKodu());

                    MarkAdminServiceOnline();

                    if (komut == null || !komut.KomutVar || komut.Id <= 0)
                    {
                        return;
                    }

                    komutId = komut.Id;
                    var sonuc = MarketSqlKomutunuCalistir(komut.SqlMetni);
                    AdminYonetimiServiceClient.MarketSqlKomutSonucBildir(plasiyerKodu, komut.Id, sonuc.Item1, sonuc.Item2, sonuc.Item3, sonuc.Item4);
                }
                catch (Exception ex)
                {
                    // A failure is reported only when a command id was already known; errors
                    // before that are dropped.
                    if (komutId > 0)
                    {
                        try
                        {
                            AdminYonetimiServiceClient.MarketSqlKomutSonucBildir(plasiyerKodu, komutId, false, "", ex.Message, 0);
                        }
                        catch
                        {
                        }
                    }
                }
                finally
                {
                    System.Threading.Interlocked.Exchange(ref _adminSqlKomutKontrolCalisiyor, 0);
                }
            });
        }

        /// <summary>
        /// Checks the text with MarketSqlGuvenlikHatasi first. A SELECT fills a table rendered as
        /// text, up to 500 rows. Otherwise the statement runs inside a transaction that commits
        /// after ExecuteNonQuery. Returns success, output, error and row count.
        /// </summary>
        private Tuple<bool, string, string, int> MarketSqlKomutunuCalistir(string sql)
        {
            string guvenlikHatasi = MarketSqlGuvenlikHatasi(sql);
            if (!string.IsNullOrWhiteSpace(guvenlikHatasi))
            {
                return Tuple.Create(false, "", guvenlikHatasi, 0);
            }

            string tip = MarketSqlKomutTipi(sql);

            try
            {
                // Opens a separate ADO.NET connection built from the static SQL settings, not the
                // entity context.
                using (var conn = new System.Data.SqlClient.SqlConnection(BuildLocalSqlConnectionString()))
                {
                    conn.Open();

                    // Only the SELECT branch reads rows; MarketSqlGuvenlikHatasi lets through only
                    // SELECT and UPDATE.
                    if (tip == "SELECT")
                    {
                        using (var cmd = new System.Data.SqlClient.SqlCommand(sql, conn))
                        {
                            cmd.CommandTimeout = 30;
                            using (var adapter = new System.Data.SqlClient.SqlDataAdapter(cmd))
                            {
                                var table = new System.Data.DataTable("Sonuc");
                                adapter.Fill(table);
                                // The row count is the full result size, even when the text shows
                                // only 500 rows.
                                return Tuple.Create(true, DataTableToPlainText(table, 500), "", table.Rows.Count);
                            }
                        }
                    }

                    using (var tran = conn.BeginTransaction())
                    {
                        using (var cmd = new System.Data.SqlClient.SqlCommand(sql, conn, tran))
                        {
                            cmd.CommandTimeout = 30;
                            // If ExecuteNonQuery throws, Commit is never reached, and disposing
                            // the transaction rolls it back.
                            int affected = cmd.ExecuteNonQuery();
                            tran.Commit();
                            return Tuple.Create(true, "UPDATE tamamlandı. Etkilenen satır: " + affected, "", affected);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return Tuple.Create(false, "", ex.Message, 0);
            }
        }

        /// <summary>
        /// SQL login connection with a 10-second connect timeout and a fixed application name.
        /// </summary>
        private static string BuildLocalSqlConnectionString()
        {
            var sb = new System.Data.SqlClient.SqlConnectionStringBuilder
            {
                DataSource = SqlName,
                InitialCatalog = SqlDatabaseName,
                UserID = SqlUserName,
                Password = SqlUserPass,
                PersistSecurityInfo = true,
                MultipleActiveResultSets = true,
                ConnectTimeout = 10,
                ApplicationName = "Quantum Fast Sell Admin SQL"
            };
            return sb.ConnectionString;
        }

        /// <summary>
        /// Renders a header line, then tab-separated column names and rows. DBNull becomes "" and
        /// CR, LF and tab inside values become spaces. Example: 3 rows, 2 columns starts with
        /// "Satır: 3 | Kolon: 2".
        /// </summary>
        private static string DataTableToPlainText(System.Data.DataTable table, int maxRows)
        {
            if (table == null)
            {
                return "";
            }

            var sb = new System.Text.StringBuilder();
            sb.AppendLine("Satır: " + table.Rows.Count + " | Kolon: " + table.Columns.Count);
            for (int c = 0; c < table.Columns.Count; c++)
            {
                if (c > 0) sb.Append("\t");
                sb.Append(table.Columns[c].ColumnName);
            }
            sb.AppendLine();

            // Rows beyond maxRows are left out, and a closing note gives how many were shown.
            int limit = Math.Min(maxRows, table.Rows.Count);
            for (int r = 0; r < limit; r++)
            {
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    if (c > 0) sb.Append("\t");
                    string value = Convert.ToString(table.Rows[r][c] == DBNull.Value ? "" : table.Rows[r][c]);
                    sb.Append((value ?? "").Replace("\r", " ").Replace("\n", " ").Replace("\t", " "));
                }
                sb.AppendLine();
            }

            if (table.Rows.Count > limit)
            {
                sb.AppendLine("... İlk " + limit + " satır gösterildi.");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Only the leading keyword decides the type, ignoring case and leading whitespace;
        /// anything else gives "".
        /// </summary>
        private static string MarketSqlKomutTipi(string sql)
        {
            string trimmed = (sql ?? "").TrimStart();
            if (trimmed.StartsWith("SELECT", StringComparison.OrdinalIgnoreCase))
                return "SELECT";
            if (trimmed.StartsWith("UPDATE", StringComparison.OrdinalIgnoreCase))
                return "UPDATE";
            return "";
        }

        /// <summary>
        /// Returns "" when the text may run, otherwise the reason. The checks, in order: empty, not
        /// SELECT/UPDATE, any listed token, SELECT with INTO, UPDATE without WHERE.
        /// </summary>
        private static string MarketSqlGuvenlikHatasi(string sql)
        {
            string trimmed = (sql ?? "").Trim();
            if (string.IsNullOrWhiteSpace(trimmed))
            {
                return "SQL komutu boş olamaz";
            }

            string tip = MarketSqlKomutTipi(trimmed);
            if (tip != "SELECT" && tip != "UPDATE")
            {
                return "Sadece SELECT ve UPDATE komutları izinli";
            }

            // Uppercases, turns whitespace and parentheses into spaces and pads both ends, so
            // keywords match as whole words. Example "update T set A=1 where(ID=2)" becomes "
            // UPDATE T SET A=1 WHERE ID=2  ", which contains " WHERE ".
            string upper = " " + System.Text.RegularExpressions.Regex.Replace(trimmed.ToUpperInvariant(), @"[\s\(\)]", " ") + " ";
            string[] yasakli =
            {
                ";",
                "--",
                "/*",
                "*/",
                " DELETE ",
                " DROP ",
                " TRUNCATE ",
                " ALTER ",
                " CREATE ",
                " INSERT ",
                " MERGE ",
                " EXEC ",
                " EXECUTE ",
                " XP_",
                " SP_",
                " BACKUP ",
                " RESTORE ",
                " GRANT ",
                " REVOKE ",
                " DENY ",
                " DBCC ",
                " USE ",
                " OPENROWSET ",
                " OPENDATASOURCE ",
                " BULK "
            };

            // The first listed token found decides the message; ";", "--" and the block comment
            // markers match anywhere, even without spaces around them.
            foreach (string item in yasakli)
            {
                if (upper.IndexOf(item, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return "Güvenlik filtresi engelledi: " + item.Trim();
                }
            }

            if (tip == "SELECT" && upper.IndexOf(" INTO ", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return "SELECT INTO izinli değil";
            }

            if (tip == "UPDATE" && upper.IndexOf(" WHERE ", StringComparison.OrdinalIgnoreCase) < 0)
            {
                return "UPDATE komutunda WHERE zorunlu";
            }

            return "";
        }

        /// <summary>
        /// Called from pool threads after any successful admin call. It posts the online state,
        /// resets the failure count and interval, marks the first status as known, and refreshes
        /// the status bar.
        /// </summary>
        private void MarkAdminServiceOnline()
        {
            try
            {
                if (IsDisposed)
                {
                    return;
                }

                BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    Online = true;
                    hataliservissayisi = 0;
                    timer1.Interval = 10000;
                    System.Threading.Interlocked.Exchange(ref _ilkServisDurumuBelirlendi, 1);
                    UpdateSyncStatusBar();
                }));
            }
            catch
            {
            }
        }

        /// <summary>
        /// The "OndeAc" argument starts the helper in a normal window, and errors are shown because
        /// showError is true.
        /// </summary>
        private void barButtonItemHuginMenu_ItemClick(object sender, ItemClickEventArgs e)
        {
            TryStartHuginOdemeService("OndeAc", showError: true);
        }

        private void barButtonItemPosTanimlari_ItemClick(object sender, ItemClickEventArgs e)
        {
            var frm2 = new Ayarlar.FormPosTanimlari();
            frm2.Show();
        }

        private void barButtonItemRestaurantOdemeTipleri_ItemClick(object sender, ItemClickEventArgs e)
        {
           var frm2 = new Ayarlar.FormRestaurantOdemeTipleriTanimlari();
                frm2.Show();
        }

        private void barButtonItemYazicilar_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Print-related forms are found by name and reused, and shown as top-level windows.
            var varfrm = Application.OpenForms["FormRestaurantYazicilar"] as ObdaRia.Restaurant.FormRestaurantYazicilar;
            if (varfrm == null)
                varfrm = new ObdaRia.Restaurant.FormRestaurantYazicilar();
            varfrm.Show();
        }

        private void barButtonItemYazdirmaGorevleri_ItemClick(object sender, ItemClickEventArgs e)
        {
            var varfrm = Application.OpenForms["FormRestaurantYazidrmaGorevleri"] as ObdaRia.Restaurant.FormRestaurantYazidrmaGorevleri;
            if (varfrm == null)
                varfrm = new ObdaRia.Restaurant.FormRestaurantYazidrmaGorevleri();
            varfrm.Show();

        }

        private void barButtonItemCariTahsialt_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void barButtonItemRestauratnAyarlarUrunMenuSecimi_ItemClick(object sender, ItemClickEventArgs e)
        {
            // These restaurant setup forms open only for users whose AdminYetki is true.
            if (AktifKullanici.AdminYetki.GetValueOrDefault())
            {
                var varfrm = Application.OpenForms["FormRestaurantUrunSecimi"] as ObdaRia.Restaurant.FormRestaurantUrunSecimi;
                if (varfrm == null)
                    varfrm = new ObdaRia.Restaurant.FormRestaurantUrunSecimi();
                varfrm.Show();
            }
            else
            {
                FormMesaj.ShowBox("Yetkiniz Yok!", FormMesaj.MesajTuru.Hata);
            }
        }

        private void barButtonItemKullanicilar_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (AktifKullanici.AdminYetki.GetValueOrDefault())
            {
                var frm = Application.OpenForms["FormKullanicilar"] as ObdaRia.FormKullanicilar;
                if (frm == null)
                    frm = new FormKullanicilar();
                frm.Show();
            }
            else
            {
                FormMesaj.ShowBox("Yetkiniz Yok!", FormMesaj.MesajTuru.Hata);
            }
        }

        private void ribbonControl1_Click(object sender, EventArgs e)
        {

        }

        private void barButtonItemMasaTanim_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (AktifKullanici.AdminYetki.GetValueOrDefault())
            {
                var varfrm = Application.OpenForms["FormMasaTanimlama"] as ObdaRia.Restaurant.FormMasaTanimlama;
                if (varfrm == null)
                    varfrm = new ObdaRia.Restaurant.FormMasaTanimlama();
                varfrm.Show();
            }
            else
            {
                FormMesaj.ShowBox("Yetkiniz Yok!", FormMesaj.MesajTuru.Hata);
            }
        }

        private void barButtonItemDragover_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (AktifKullanici.AdminYetki.GetValueOrDefault())
            {
                var varfrm = Application.OpenForms["FormDragDropTest"] as ObdaRia.Restaurant.FormDragDropTest;
                if (varfrm == null)
                    varfrm = new ObdaRia.Restaurant.FormDragDropTest();
                varfrm.Show();
            }
            else
            {
                FormMesaj.ShowBox("Yetkiniz Yok!", FormMesaj.MesajTuru.Hata);
            }
        }

        /// <summary>
        /// One-shot: stops and disables itself. In restaurant mode it minimizes the menu and shows
        /// the restaurant menu over it.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Stop();
            timer2.Enabled = false;
            if (RestaurantAktif)
            {
                
                var varfrm = Application.OpenForms["FormRestaurantAdisyonMenu"] as ObdaRia.Restaurant.FormRestaurantAdisyonMenu;
                if (varfrm == null)
                {
                    varfrm = new ObdaRia.Restaurant.FormRestaurantAdisyonMenu();
                }
                // Minimizing the menu first leaves the restaurant menu as the main visible window.
                WindowState = FormWindowState.Minimized;
                varfrm.Show();
            }
        }

        private void barButtonItemFiyatGor_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Reuses the price screen by form name; it is not an MDI child.
            var acikForm = Application.OpenForms["FormFiyatGorEkrani"] as FormFiyatGorEkrani;
            if (acikForm == null)
                acikForm = new FormFiyatGorEkrani();
            acikForm.Show();
        }

        /// <summary>
        /// The customer, reservation, report and ticket-list screens open as new MDI children on
        /// each click.
        /// </summary>
        private void barButtonItemPaketMusteriler_ItemClick(object sender, ItemClickEventArgs e)
        {
            var frm = new FormPaketCariHesaplari();
            frm.MdiParent = this;
            frm.Show();
        }

        private void barButtonItemRezervasyonlar_ItemClick(object sender, ItemClickEventArgs e)
        {
            var frm = new Restaurant.FormRestaurantRezervasyonlar();
            frm.MdiParent = this;
            frm.Show();
        }

        private void barButtonItemGunSonuRaporu_ItemClick(object sender, ItemClickEventArgs e)
        {
            var frm = new Report.FormRestaurantGunSonuRaporu();
            frm.MdiParent = this;
            frm.Show();
        }

        private void barButtonItemAdisyonlar_ItemClick(object sender, ItemClickEventArgs e)
        {
            var frm = new FormRestaurantAdisyonlar();
            frm.MdiParent = this;
            frm.Show();
        }

        private void barButtonItem4_ItemClick(object sender, ItemClickEventArgs e)
        {
                // Settings open modally only after the password check succeeds; isAuthenticated is
                // set so the form does not ask again.
                if (FormAyarlar.ShowWithPassword())
                {
                    using (var frm = new FormAyarlar())
                    {
                        frm.isAuthenticated = true;
                        frm.ShowDialog();
                    }
                }
        }

        /// <summary>
        /// Static entry point for other code: failures opening settings are shown as a message, and
        /// a failing message box is also ignored.
        /// </summary>
        public static void OpenAyarlarFromError()
        {
            
                try
                {
                    FormAyarlar.OpenAyarlarFromError();
                }
                catch (Exception ex)
                {
                    try
                    {
                        FormMesaj.ShowBox("Ayarlar formu açılamadı:\n" + ex.Message, "Hata", FormMesaj.MesajTuru.Hata);
                    }
                    catch { }
                }
            
        }



        /// <summary>
        /// Automatic pull. The timer is stopped for the whole run and restarted afterwards, so runs
        /// never overlap and the next run is a full interval after this one ends. Offline or busy
        /// ticks just rearm the timer.
        /// </summary>
        private void timerOtoBilgiAl_Tick(object sender, EventArgs e)
        {
            if (timerOtoBilgiAl != null)
            {
                timerOtoBilgiAl.Stop();
            }

            if (!Online)
            {
                try
                {
                    // Offline: the timer restarts with the current interval and the status bar
                    // updates; no pull is tried.
                    if (OtoBilgiAlAktif && OtoBilgiAlSuresi > 0 && timerOtoBilgiAl != null)
                    {
                        timerOtoBilgiAl.Interval = OtoBilgiAlSuresi * 60 * 1000;
                        timerOtoBilgiAl.Start();
                    }
                }
                catch
                {
                }
                UpdateSyncStatusBar();
                return;
            }

            // Eğer başka bir veri alma işlemi veya zorunlu mutabakat devam ediyorsa bu senkronizasyonu es geç
            if (System.Threading.Interlocked.CompareExchange(ref _bilgiAlmaDevamEdiyor, 1, 0) != 0)
            {
                // Tekrar deneme sayacını başlat (Böylece senkronizasyonun biter bitmez sıradaki tetik yapılabilsin)
                try
                {
                    // The interval is reapplied, so a changed OtoBilgiAlSuresi takes effect on the
                    // next rearm.
                    if (OtoBilgiAlAktif && OtoBilgiAlSuresi > 0 && timerOtoBilgiAl != null)
                    {
                        timerOtoBilgiAl.Interval = OtoBilgiAlSuresi * 60 * 1000;
                        timerOtoBilgiAl.Start();
                    }
                }
                catch { }
                return;
            }

            // Ağır iş UI threadinden alınır: WinForms Timer zaten UI üzerinde çalışır.
            // Senkronizasyon bittikten sonra timer aşağıdaki worker tarafında tekrar başlatılır.
            var worker = new System.Threading.Thread(() =>
            {
                // Runs on its own STA background thread, because FormBilgiAl is a form. The UI
                // thread stays free during the pull.
                DateTime startTime = DateTime.Now;
                System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
                bool basarili = false;
                string sonuc = "Otomatik Bilgi Al tamamlandı";

                try
                {
                    string plasiyerKodu = AktifKullanici?.KullaniciAdi ?? "";
                    // The start report goes out before the pull, so admin management can see long
                    // pulls in progress.
                    BildirAdminSenkronSaglik(plasiyerKodu, "BILGI_AL", true, "Otomatik Bilgi Al başladı",
                        "Merkezden değişenler alınıyor", sw, startTime);

                    using (var frmBilgiAl = new FormBilgiAl())
                    {
                        frmBilgiAl.IsAutoSync = true;
                        string logMsg = string.Format("*** OTOMATİK BİLGİ ALMA BAŞLADI (Interval: {0} dk) *** Merkezle eşleniyor...", OtoBilgiAlSuresi);
                        try 
                        {
                            // Appends to a daily file under Logs\OtomatikBilgiAl named
                            // Senkronizasyon_yyyyMMdd.txt; logging failures are ignored.
                            string logDir = System.IO.Path.Combine(Application.StartupPath, "Logs", "OtomatikBilgiAl");
                            if (!System.IO.Directory.Exists(logDir)) System.IO.Directory.CreateDirectory(logDir);
                            string fileName = System.IO.Path.Combine(logDir, string.Format("Senkronizasyon_{0:yyyyMMdd}.txt", DateTime.Now));
                            System.IO.File.AppendAllText(fileName, string.Format("[{0:dd.MM.yyyy HH:mm:ss}] [BİLGİ] {1}{2}", DateTime.Now, logMsg, Environment.NewLine));
                        }
                        catch { }
                        // Runs the pull synchronously on this worker thread; exceptions set sonuc
                        // to their message.
                        frmBilgiAl.OtomatikCalistir();
                    }
                    basarili = true;
                }
                catch (Exception ex)
                {
                    sonuc = ex.Message;
                }
                finally
                {
                    sw.Stop();
                    string plasiyerKodu = AktifKullanici?.KullaniciAdi ?? "";
                    string tableCount = BuildLocalTableCountOzet();
                    BildirAdminSenkronSaglik(plasiyerKodu, "BILGI_AL", basarili,
                        sonuc, tableCount, sw, startTime, "Otomatik Bilgi Al süresi=" + Math.Ceiling(sw.Elapsed.TotalSeconds) + " sn");
                    // Released in finally, after the end report, so a failed pull still frees the
                    // shared flag for the next tick.
                    System.Threading.Interlocked.Exchange(ref _bilgiAlmaDevamEdiyor, 0);
                }

                try
                {
                    // The timer is rearmed on the UI thread, after the pull, and only if auto pull
                    // is still on.
                    BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                    {
                        if (OtoBilgiAlAktif && OtoBilgiAlSuresi > 0 && timerOtoBilgiAl != null)
                        {
                            timerOtoBilgiAl.Interval = OtoBilgiAlSuresi * 60 * 1000;
                            timerOtoBilgiAl.Start();
                        }
                    }));
                }
                catch
                {
                }
            })
            {
                IsBackground = true,
                Name = "QFC-AutoBilgiAl"
            };
            // The apartment must be set before Start; after Start it can no longer be changed.
            worker.SetApartmentState(System.Threading.ApartmentState.STA);
            worker.Start();
        }
        
    }
}
