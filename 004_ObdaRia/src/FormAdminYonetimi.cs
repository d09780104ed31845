/*
 * Runs the admin window that lists market status records in a DevExpress grid and sends commands
 * to the markets the user picks. DurumlariYukle fetches the list through
 * AdminYonetimiServiceClient on a worker thread and adds session-only counters, queue state and
 * trigger tracking to each row. It stores the result in _tumRows, and UygulaFiltre copies the
 * matching subset into _rows, which the grid is bound to. The trigger and notification methods
 * call the service once per market, skip closed markets and finish by reloading; failed
 * notifications go to a pipe-separated queue file that later sends retry. A debounce timer turns
 * display, DPI and resize events into one deferred pass that keeps the window inside the screen's
 * working area, and the grid layout is restored per user at startup and saved on close.
 */
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ObdaRia
{
    using static AdminYonetimiServiceClient;

    public class FormAdminYonetimi : XtraForm
    {
        /// <summary>
        /// Upper bound for the form's minimum size. GetEkranaUygunMinimumSize never returns more
        /// than this in either dimension and shrinks it on smaller working areas.
        /// </summary>
        private static readonly Size AdminTasarimMinimumSize = new Size(1180, 720);
        /// <summary>
        /// The grid's data source. It holds only the rows that pass the current list filter and is
        /// rebuilt from _tumRows by ListeyiGridKaynakOlarakUygula, so code that reads the grid sees
        /// the filtered subset.
        /// </summary>
        private readonly BindingList<MarketDurumItem> _rows = new BindingList<MarketDurumItem>();
        /// <summary>
        /// Every market from the last successful load. Keeping it lets the filter combo change the
        /// visible subset without another service call.
        /// </summary>
        private readonly List<MarketDurumItem> _tumRows = new List<MarketDurumItem>();
        /// <summary>
        /// Auto refresh timer. OtoYenileAyariUygula sets its interval and enabled state, and each
        /// tick calls DurumlariYukle, which returns at once if a load is already running.
        /// </summary>
        private readonly System.Windows.Forms.Timer _otoYenileTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Row context menu, built once by HazirlaMarketIslemMenusu and shown by
        /// gridViewMarketler_PopupMenuShowing in place of the grid's own row menu.
        /// </summary>
        private readonly ContextMenuStrip _marketIslemMenusu = new ContextMenuStrip();
        /// <summary>
        /// Maps MarketKey to the local time a bilgi-al trigger was sent. An entry is removed when a
        /// reload shows the market processed the trigger at or after that time (with 5 seconds of
        /// tolerance), or when the market is deleted.
        /// </summary>
        private readonly Dictionary<string, DateTime> _bekleyenBilgiAlTetikleri = new Dictionary<string, DateTime>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Per-market count of notifications the service did not accept, keyed by MarketKey. It
        /// lives only in memory, so it starts from zero whenever the form is created.
        /// </summary>
        private readonly Dictionary<string, int> _basarisizBildirimSayaci = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Per-market count shown in the 24s Hata column. It is raised by failed notifications and
        /// by each reload that finds a bilgi-al trigger 10 or more minutes late, and cleared only
        /// when the market is deleted.
        /// </summary>
        private readonly Dictionary<string, int> _hata24SaatSayaci = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Append-only, tab-separated record of notification attempts written by LogYaz.
        /// </summary>
        private readonly string _adminLogPath = Path.Combine(Application.StartupPath, "Logs", "AdminYonetimi", "AdminBildirimLog.txt");
        /// <summary>
        /// Queue file with one pipe-separated line per failed notification; KuyrugaEkle appends,
        /// KuyruktaBekleyenVar reads and KuyruguGondermeyiDene resends and rewrites it.
        /// </summary>
        private readonly string _kuyrukPath = Path.Combine(Application.StartupPath, "Logs", "AdminYonetimi", "BekleyenBildirimKuyrugu.txt");
        /// <summary>
        /// File holding the AnyDesk password protected with DPAPI for the current Windows user;
        /// AnyDeskKayitliSifreOku reads it.
        /// </summary>
        private readonly string _anyDeskSifrePath = Path.Combine(Application.StartupPath, "Secure", "AnyDeskAdminPassword.bin");
        /// <summary>
        /// Reentrancy guard for DurumlariYukle; a timer tick or button press that arrives during a
        /// load is dropped rather than queued.
        /// </summary>
        private bool _yuklemeDevamEdiyor = false;
        /// <summary>
        /// Time of the last successful load; DateTime.MinValue means no load has finished yet and
        /// the status label shows "-" for it.
        /// </summary>
        private DateTime _sonYenilemeZamani = DateTime.MinValue;
        /// <summary>
        /// The selection captured while the FormMarketIslemleri dialog is open. The callbacks
        /// passed to that dialog read it, because a refresh during the dialog rebuilds the grid
        /// rows and can change the grid selection.
        /// </summary>
        private List<MarketDurumItem> _aktifMarketIslemSecimi;

        /// <summary>
        /// Columns created at runtime by KolonEkle in the *KolonlariniHazirla methods rather than
        /// by InitializeComponent. They stay null until ConfigureDateTimeColumns runs, which is why
        /// the column helpers check for null.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSonGuncellemeKontrol;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSonGuncellemeCalisma;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnGuncellemeTetik;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnGuncellemeTetikIslendi;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnGuncellemeDurum;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAdminBildirimZamani;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAdminBildirimOkunduZamani;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAnyDeskId;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAnyDeskHazir;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAnyDeskDurum;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAnyDeskSonKontrol;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAnyDeskSonBasarili;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnMarketCariKodu;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnOdemeAmbarKodu;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnEnlem;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBoylam;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKonumAdres;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKonumGuncelleme;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAdminBildirimOkuyanKodu;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAdminBildirimOkuyanAdi;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSonSenkronIslem;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSonSenkronDurum;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSonSenkronZamani;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBilgiAlSure;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBilgiAlOzet;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBilgiGonderSure;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBilgiGonderOzet;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnOdemeExeVersiyon;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnOrderHookVersiyon;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSqlServerAdi;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSqlDatabaseAdi;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSonPerformansOzeti;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSonBasariliBilgiAl;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSonDeneme;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSonBasariDurumu;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSonSenkronHata;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSonUrunSayisi;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSonFiyatSayisi;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSonBarkodSayisi;
        /// <summary>
        /// Per-user layout file path, fixed once in the constructor from the active user's ID.
        /// </summary>
        private readonly string _gridLayoutPath;
        /// <summary>
        /// True only after a saved layout was restored without error; while true,
        /// SabitKolonGenislikleriniUygula leaves column widths as the layout set them.
        /// </summary>
        private bool _kullaniciGridLayoutYuklendi = false;

        // Ekran/çözünürlük/DPI değişimlerinden sonra pencere ekranın kullanılabilir alanına
        // sığdırılır; bu toparlama veri yüklemesini tekrar başlatmaz ve grid layout kaydetmez.
        private bool _ekranToparlaniyor = false;
        /// <summary>
        /// Created lazily on the first scheduled re-fit and disposed in FormClosing; null means no
        /// pass is pending or the timer was released.
        /// </summary>
        private System.Windows.Forms.Timer _ekranToparlaDebounceTimer;
        /// <summary>
        /// Window messages watched in WndProc; each one schedules the same debounced re-fit as the
        /// SystemEvents handlers.
        /// </summary>
        private const int WM_DISPLAYCHANGE = 0x007E;
        private const int WM_SETTINGCHANGE = 0x001A;
        private const int WM_DPICHANGED = 0x02E0;

        /// <summary>
        /// Component container disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Designer-created controls. The column fields that follow are the ones
        /// InitializeComponent adds to the grid; the remaining columns come from KolonEkle.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelControlUst;
        private DevExpress.XtraEditors.PanelControl panelControlAlt;
        private DevExpress.XtraEditors.LabelControl labelControlBaslik;
        private DevExpress.XtraEditors.LabelControl labelControlAltBaslik;
        private DevExpress.XtraEditors.SimpleButton simpleButtonYenile;
        private DevExpress.XtraEditors.SimpleButton simpleButtonTetikle;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAnyDesk;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSql;
        private DevExpress.XtraEditors.SimpleButton simpleButtonKonum;
        private DevExpress.XtraEditors.SimpleButton simpleButtonExcel;
        private DevExpress.XtraEditors.SimpleButton simpleButtonStokMinMax;
        private DevExpress.XtraEditors.SimpleButton simpleButtonFiyatYonetimi;
        private DevExpress.XtraEditors.SimpleButton simpleButtonPerakendeOdemeTipleri;
        private DevExpress.XtraEditors.LabelControl labelControlDurum;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditFiltre;
        private DevExpress.XtraEditors.LabelControl labelControlFiltre;
        private DevExpress.XtraEditors.CheckEdit checkEditOtoYenile;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOtoYenile;
        private DevExpress.XtraEditors.LabelControl labelControlOto;
        private DevExpress.XtraEditors.LabelControl labelControlRenkAciklama;
        private DevExpress.XtraGrid.GridControl gridControlMarketler;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewMarketler;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAmbarKodu;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAmbarAdi;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAmbarOzelKod;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKapaliMarket;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCevrimici;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSon5DkBilgiAl;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnGecikmeDakika;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSonGorulme;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSonBilgiAl;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSonBilgiGonder;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSonKapanis;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnIlkAcilis;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnConfigGuncelleme;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnVersiyon;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSonTetik;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTetikIslendi;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTetikDurum;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSonHataMesaji;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnHata24Saat;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBasarisizBildirim;

        /// <summary>
        /// The setup order matters: the runtime columns must exist before the default layout
        /// positions them, and the saved layout must be restored after the default so it overrides
        /// it.
        /// </summary>
        public FormAdminYonetimi()
        {
            InitializeComponent();
            // Shrinks the designer's minimum size to the current screen's working area before the
            // form is shown.
            this.MinimumSize = GetEkranaUygunMinimumSize();
            this.SizeChanged += FormAdminYonetimi_SizeChanged;
            SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged;
            // Tema/pencere tercih değişimleri DisplaySettingsChanged ile gelmediği için
            // bu değişimlerde de form düzenini kontrollü toparlamak için dinle.
            SystemEvents.UserPreferenceChanged += SystemEvents_UserPreferenceChanged;
            // Read once here, so a user change in FormMenu while the form is open does not change
            // where the layout is saved.
            _gridLayoutPath = AdminGridLayoutPath();
            // Bound before the combo boxes are set, because setting SelectedItem raises
            // SelectedIndexChanged (wired in InitializeComponent), which runs UygulaFiltre over
            // the still-empty _tumRows.
            gridControlMarketler.DataSource = _rows;
            comboBoxEditFiltre.SelectedItem = "Açık Marketler";
            // This assignment raises SelectedIndexChanged, so OtoYenileAyariUygula already runs
            // here with the default interval.
            comboBoxEditOtoYenile.SelectedIndex = 1; // 10 sn
            // Checking the box raises CheckedChanged, which enables the refresh timer through
            // OtoYenileAyariUygula.
            checkEditOtoYenile.Checked = true;
            _otoYenileTimer.Tick += OtoYenileTimer_Tick;
            // Applies interval and enabled state again once the Tick handler is attached, so the
            // timer state matches both controls.
            OtoYenileAyariUygula();

            gridViewMarketler.RowCellStyle += gridViewMarketler_RowCellStyle;
            gridViewMarketler.RowStyle += gridViewMarketler_RowStyle;
            // Multi-select by row lets the command methods act on several markets at once through
            // GetSeciliMarketler.
            gridViewMarketler.OptionsSelection.MultiSelect = true;
            gridViewMarketler.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
            gridViewMarketler.OptionsView.ColumnAutoWidth = false;
            gridViewMarketler.OptionsView.ShowAutoFilterRow = false;
            gridViewMarketler.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            gridViewMarketler.OptionsFind.AlwaysVisible = true;
            gridViewMarketler.OptionsFind.FindNullPrompt = "Market ara...";
            // Right-click on a row shows _marketIslemMenusu; double-click on a row opens the
            // market operations dialog.
            gridViewMarketler.PopupMenuShowing += gridViewMarketler_PopupMenuShowing;
            gridViewMarketler.DoubleClick += gridViewMarketler_DoubleClick;
            // The button opens the market operations dialog rather than sending a single trigger,
            // so its caption is set to match.
            simpleButtonTetikle.Text = "Market İşlemleri";
            HazirlaMarketIslemMenusu();
            // Creates the runtime columns; must run before VarsayilanGridDuzeniniUygula positions
            // them and before KullaniciGridLayoutYukle so the restored layout can apply to them.
            ConfigureDateTimeColumns();
            VarsayilanGridDuzeniniUygula();
            KullaniciGridLayoutYukle();
            // Kaydedilmiş grid layout kullanılsa bile açılış kolonunun başlığı korunsun.
            AdminKolonBasliklariniUygula();
        }

        /// <summary>
        /// Opens the related management forms modally with this form as owner; the using block
        /// disposes each one after it closes.
        /// </summary>
        private void simpleButtonStokMinMax_Click(object sender, EventArgs e)
        {
            using (FormStokMinMaxYonetimi frm = new FormStokMinMaxYonetimi())
            {
                frm.ShowDialog(this);
            }
        }

        private void simpleButtonFiyatYonetimi_Click(object sender, EventArgs e)
        {
            using (FormFiyatYonetimi frm = new FormFiyatYonetimi())
            {
                frm.ShowDialog(this);
            }
        }

        private void simpleButtonPerakendeOdemeTipleri_Click(object sender, EventArgs e)
        {
            using (FormPerakendeOdemeTipiYonetimi frm = new FormPerakendeOdemeTipiYonetimi())
            {
                frm.ShowDialog(this);
            }
        }


        /// <summary>
        /// The base call runs first so the message is handled normally; the layout pass only
        /// follows afterwards through the debounce timer.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            if (m.Msg == WM_DISPLAYCHANGE || m.Msg == WM_SETTINGCHANGE || m.Msg == WM_DPICHANGED)
            {
                EkranDuzeniniGecikmeliToparla();
            }
        }

        private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            EkranDuzeniniGecikmeliToparla();
        }

        /// <summary>
        /// Only the desktop, window and general categories schedule a re-fit; other preference
        /// changes are ignored.
        /// </summary>
        private void SystemEvents_UserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
        {
            if (e.Category == UserPreferenceCategory.Desktop
                || e.Category == UserPreferenceCategory.Window
                || e.Category == UserPreferenceCategory.General)
            {
                EkranDuzeniniGecikmeliToparla();
            }
        }

        /// <summary>
        /// Setting Bounds during a re-fit raises SizeChanged, so events are ignored while
        /// _ekranToparlaniyor is set; otherwise every pass would schedule the next one. A minimized
        /// window is not fitted.
        /// </summary>
        private void FormAdminYonetimi_SizeChanged(object sender, EventArgs e)
        {
            if (_ekranToparlaniyor || WindowState == FormWindowState.Minimized)
                return;

            ScheduleEkranDuzeniniGecikmeliToparla();
        }

        /// <summary>
        /// Debounces re-fit requests: Stop followed by Start restarts the 450 ms countdown, so five
        /// events 100 ms apart produce one pass about 450 ms after the last. A created handle is
        /// required because the tick posts the work with BeginInvoke.
        /// </summary>
        private void ScheduleEkranDuzeniniGecikmeliToparla()
        {
            if (!IsHandleCreated || IsDisposed || _ekranToparlaniyor)
                return;

            try
            {
                if (_ekranToparlaDebounceTimer == null)
                {
                    _ekranToparlaDebounceTimer = new System.Windows.Forms.Timer();
                    _ekranToparlaDebounceTimer.Interval = 450;
                    _ekranToparlaDebounceTimer.Tick += EkranToparlaDebounceTimer_Tick;
                }

                _ekranToparlaDebounceTimer.Stop();
                _ekranToparlaDebounceTimer.Start();
            }
            catch { }
        }

        /// <summary>
        /// Stopping first makes the timer one-shot. BeginInvoke queues EkranDuzeniniToparla on the
        /// UI message queue, so it runs after the tick returns instead of inside it; errors from a
        /// form being torn down are swallowed.
        /// </summary>
        private void EkranToparlaDebounceTimer_Tick(object sender, EventArgs e)
        {
            try { _ekranToparlaDebounceTimer?.Stop(); } catch { }

            if (!IsHandleCreated || IsDisposed)
                return;

            try
            {
                BeginInvoke((Action)EkranDuzeniniToparla);
            }
            catch { }
        }

        /// <summary>
        /// Single entry point used by WndProc, the SystemEvents handlers and Shown; it adds nothing
        /// to ScheduleEkranDuzeniniGecikmeliToparla.
        /// </summary>
        private void EkranDuzeniniGecikmeliToparla()
        {
            ScheduleEkranDuzeniniGecikmeliToparla();
        }

        /// <summary>
        /// Stops and unhooks the timer before disposing it so no tick can arrive on a closing form;
        /// clearing the field lets a later schedule create a fresh timer.
        /// </summary>
        private void DisposeEkranToparlaDebounceTimer()
        {
            if (_ekranToparlaDebounceTimer == null)
                return;

            try
            {
                _ekranToparlaDebounceTimer.Stop();
                _ekranToparlaDebounceTimer.Tick -= EkranToparlaDebounceTimer_Tick;
                _ekranToparlaDebounceTimer.Dispose();
            }
            catch { }
            _ekranToparlaDebounceTimer = null;
        }

        /// <summary>
        /// Re-fits the window after a display or preference change. The minimum size is recomputed
        /// for the current screen first, then a normal window is clamped into the working area,
        /// then the panels and grid are laid out again.
        /// </summary>
        private void EkranDuzeniniToparla()
        {
            if (IsDisposed || _ekranToparlaniyor || WindowState == FormWindowState.Minimized)
                return;

            // Ekran/tema değişimi sonrası kayan formu tekrar çalışma alanına alır;
            // grid düzenini değiştirmez.
            _ekranToparlaniyor = true;
            SuspendLayout();
            try
            {
                // The working area of the screen that holds most of the form, which excludes the
                // taskbar.
                Rectangle workingArea = Screen.FromControl(this).WorkingArea;
                Size ekranaUygunMinimum = GetEkranaUygunMinimumSize(workingArea);
                MinimumSize = ekranaUygunMinimum;

                // A maximized window is sized by the system, so only a normal window gets new
                // bounds.
                if (WindowState != FormWindowState.Maximized)
                {
                    // Boyut ve konum çalışma alanına sığacak şekilde sınırlanır.
                    int width = Math.Min(Math.Max(Width, MinimumSize.Width), workingArea.Width);
                    int height = Math.Min(Math.Max(Height, MinimumSize.Height), workingArea.Height);
                    // Example: working area 0,0 to 1920x1040 with Left 1800 and width 1200: width
                    // stays 1200, and left becomes max(0, min(1800, 1920 - 1200)) = 720, so the
                    // right edge lands on the screen edge.
                    int left = Math.Max(workingArea.Left, Math.Min(Left, workingArea.Right - width));
                    int top = Math.Max(workingArea.Top, Math.Min(Top, workingArea.Bottom - height));

                    Bounds = new Rectangle(left, top, width, height);
                }

                // Asks the panels and grid to lay out again for the new size; the grid's column
                // layout and data are not changed.
                panelControlUst?.PerformLayout();
                panelControlAlt?.PerformLayout();
                gridControlMarketler?.ForceInitialize();
                gridViewMarketler?.LayoutChanged();
            }
            catch { }
            finally
            {
                // Runs even when a step above threw, so layout is never left suspended and later
                // SizeChanged events are handled again.
                ResumeLayout(performLayout: true);
                _ekranToparlaniyor = false;
            }
        }

        /// <summary>
        /// Uses the working area of the screen the form is on now.
        /// </summary>
        private Size GetEkranaUygunMinimumSize()
        {
            return GetEkranaUygunMinimumSize(Screen.FromControl(this).WorkingArea);
        }

        /// <summary>
        /// Example: a 1366x728 working area gives width min(1180, max(760, 1326)) = 1180 and height
        /// min(720, max(520, 688)) = 688. The 760 and 520 floors keep the minimum from dropping
        /// below those values even on very small areas.
        /// </summary>
        private Size GetEkranaUygunMinimumSize(Rectangle workingArea)
        {
            // Tasarım boyutu masaüstünde korunur; küçük çözünürlüklerde form çalışma
            // alanının dışına taşmasın diye minimum boyut ekrana göre küçültülür.
            int width = Math.Min(AdminTasarimMinimumSize.Width, Math.Max(760, workingArea.Width - 40));
            int height = Math.Min(AdminTasarimMinimumSize.Height, Math.Max(520, workingArea.Height - 40));
            return new Size(width, height);
        }

        /// <summary>
        /// Clearing first makes the method safe to call more than once. The queue item sends the
        /// queue on a worker thread, because KuyruguGondermeyiDene calls the service synchronously,
        /// and then reloads so the pending notification flags update.
        /// </summary>
        private void HazirlaMarketIslemMenusu()
        {
            _marketIslemMenusu.Items.Clear();
            _marketIslemMenusu.Items.Add("Market İşlemleri Aç", null, (s, e) => SeciliMarketIslemleriFormunuAc());
            _marketIslemMenusu.Items.Add("AnyDesk Bağlan", null, (s, e) => SeciliMarketeAnyDeskBaglan());
            _marketIslemMenusu.Items.Add("SQL Komutu Gönder", null, (s, e) => SeciliMarketlereSqlKomutuGonder());
            _marketIslemMenusu.Items.Add("Konum Düzenle", null, (s, e) => SeciliMarketKonumDuzenle());
            _marketIslemMenusu.Items.Add("Haritada Aç", null, (s, e) => SeciliMarketKonumHaritadaAc());
            _marketIslemMenusu.Items.Add(new ToolStripSeparator());
            _marketIslemMenusu.Items.Add("Marketi Sil", null, async (s, e) => await SeciliMarketleriSil());
            _marketIslemMenusu.Items.Add(new ToolStripSeparator());
            _marketIslemMenusu.Items.Add("Grid Düzenini Varsayılana Al", null, (s, e) => GridDuzeniniVarsayilanaAl());
            _marketIslemMenusu.Items.Add(new ToolStripSeparator());
            _marketIslemMenusu.Items.Add("Bekleyen Kuyruğu Gönder", null, async (s, e) => { await Task.Run(() => KuyruguGondermeyiDene()); await DurumlariYukle(); });
            _marketIslemMenusu.Items.Add("Listeyi Yenile", null, async (s, e) => await DurumlariYukle());
        }

        /// <summary>
        /// One layout file per user ID, with "0" when no user is logged in; user 12 gets
        /// Marketler_12.xml under Layouts\AdminYonetimi in the startup folder.
        /// </summary>
        private string AdminGridLayoutPath()
        {
            string kullaniciId = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.ID.ToString() : "0";
            return Path.Combine(Path.Combine(Application.StartupPath, "Layouts", "AdminYonetimi"), "Marketler_" + kullaniciId + ".xml");
        }

        /// <summary>
        /// Sets the display format on the designer date columns, then creates the runtime column
        /// groups. KimlikKolonlariniHazirla must run before GuncellemeKolonlariniHazirla, which
        /// formats gridColumnKonumGuncelleme created by the former.
        /// </summary>
        private void ConfigureDateTimeColumns()
        {
            string format = "dd.MM.yyyy HH:mm:ss";
            void SetDateTimeFormat(GridColumn column)
            {
                if (column == null)
                    return;

                column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                column.DisplayFormat.FormatString = format;
            }
            AdminKolonBasliklariniUygula();
            SetDateTimeFormat(gridColumnSonGorulme);
            SetDateTimeFormat(gridColumnSonBilgiAl);
            SetDateTimeFormat(gridColumnSonBilgiGonder);
            SetDateTimeFormat(gridColumnSonKapanis);
            SetDateTimeFormat(gridColumnIlkAcilis);
            SetDateTimeFormat(gridColumnConfigGuncelleme);
            SetDateTimeFormat(gridColumnSonTetik);
            SetDateTimeFormat(gridColumnTetikIslendi);
            KimlikKolonlariniHazirla();
            GuncellemeKolonlariniHazirla();
            SenkronSaglikKolonlariniHazirla();
        }

        /// <summary>
        /// Rebuilds the default layout: grid options, then a visible index and width for each
        /// column from 0 to 58. It runs at startup, after a failed layout restore and from the
        /// reset menu item; BeginUpdate and EndUpdate batch the changes into one redraw.
        /// </summary>
        private void VarsayilanGridDuzeniniUygula()
        {
            gridViewMarketler.BeginUpdate();
            try
            {
                gridViewMarketler.OptionsBehavior.Editable = false;
                gridViewMarketler.OptionsCustomization.AllowGroup = false;
                gridViewMarketler.OptionsCustomization.AllowQuickHideColumns = true;
                gridViewMarketler.OptionsView.ColumnAutoWidth = false;
                gridViewMarketler.OptionsView.ShowAutoFilterRow = false;
                gridViewMarketler.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
                gridViewMarketler.OptionsView.ShowGroupPanel = false;
                gridViewMarketler.OptionsView.ShowIndicator = false;
                gridViewMarketler.OptionsView.EnableAppearanceEvenRow = true;
                gridViewMarketler.OptionsView.EnableAppearanceOddRow = true;
                gridViewMarketler.OptionsSelection.MultiSelect = true;
                gridViewMarketler.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
                // With ColumnAutoWidth off, columns keep their set widths, so an always-visible
                // horizontal scrollbar is how columns past the right edge are reached.
                gridViewMarketler.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;

                SetColumnOrder(gridColumnAmbarKodu, 0, 85);
                SetColumnOrder(gridColumnAmbarAdi, 1, 190);
                SetColumnOrder(gridColumnMarketCariKodu, 2, 115);
                SetColumnOrder(gridColumnOdemeAmbarKodu, 3, 105);
                SetColumnOrder(gridColumnAmbarOzelKod, 4, 120);
                SetColumnOrder(gridColumnKapaliMarket, 5, 95);
                SetColumnOrder(gridColumnCevrimici, 6, 80);
                SetColumnOrder(gridColumnSon5DkBilgiAl, 7, 115);
                SetColumnOrder(gridColumnGecikmeDakika, 8, 95);
                SetColumnOrder(gridColumnSonGorulme, 9, 145);
                SetColumnOrder(gridColumnSonBilgiAl, 10, 145);
                SetColumnOrder(gridColumnSonBilgiGonder, 11, 145);
                SetColumnOrder(gridColumnSonKapanis, 12, 145);
                SetColumnOrder(gridColumnIlkAcilis, 13, 150);
                SetColumnOrder(gridColumnConfigGuncelleme, 14, 150);
                SetColumnOrder(gridColumnVersiyon, 15, 115);
                SetColumnOrder(gridColumnSonTetik, 16, 145);
                SetColumnOrder(gridColumnTetikIslendi, 17, 145);
                SetColumnOrder(gridColumnTetikDurum, 18, 180);
                SetColumnOrder(gridColumnSonGuncellemeKontrol, 19, 150);
                SetColumnOrder(gridColumnSonGuncellemeCalisma, 20, 150);
                SetColumnOrder(gridColumnGuncellemeTetik, 21, 150);
                SetColumnOrder(gridColumnGuncellemeTetikIslendi, 22, 150);
                SetColumnOrder(gridColumnGuncellemeDurum, 23, 220);
                SetColumnOrder(gridColumnAdminBildirimZamani, 24, 150);
                SetColumnOrder(gridColumnAdminBildirimOkunduZamani, 25, 150);
                SetColumnOrder(gridColumnAnyDeskId, 26, 120);
                SetColumnOrder(gridColumnAnyDeskHazir, 27, 95);
                SetColumnOrder(gridColumnAnyDeskDurum, 28, 220);
                SetColumnOrder(gridColumnAnyDeskSonKontrol, 29, 150);
                SetColumnOrder(gridColumnAnyDeskSonBasarili, 30, 150);
                SetColumnOrder(gridColumnAdminBildirimOkuyanKodu, 31, 120);
                SetColumnOrder(gridColumnAdminBildirimOkuyanAdi, 32, 180);
                SetColumnOrder(gridColumnSonHataMesaji, 33, 260);
                SetColumnOrder(gridColumnHata24Saat, 34, 85);
                SetColumnOrder(gridColumnBasarisizBildirim, 35, 120);
                SetColumnOrder(gridColumnEnlem, 36, 95);
                SetColumnOrder(gridColumnBoylam, 37, 95);
                SetColumnOrder(gridColumnKonumAdres, 38, 220);
                SetColumnOrder(gridColumnKonumGuncelleme, 39, 150);
                SetColumnOrder(gridColumnSonSenkronIslem, 40, 110);
                SetColumnOrder(gridColumnSonSenkronDurum, 41, 240);
                SetColumnOrder(gridColumnSonSenkronZamani, 42, 150);
                SetColumnOrder(gridColumnBilgiAlSure, 43, 90);
                SetColumnOrder(gridColumnBilgiAlOzet, 44, 280);
                SetColumnOrder(gridColumnBilgiGonderSure, 45, 95);
                SetColumnOrder(gridColumnBilgiGonderOzet, 46, 280);
                SetColumnOrder(gridColumnOdemeExeVersiyon, 47, 130);
                SetColumnOrder(gridColumnOrderHookVersiyon, 48, 130);
                SetColumnOrder(gridColumnSqlServerAdi, 49, 160);
                SetColumnOrder(gridColumnSqlDatabaseAdi, 50, 160);
                SetColumnOrder(gridColumnSonPerformansOzeti, 51, 280);
                SetColumnOrder(gridColumnSonBasariliBilgiAl, 52, 165);
                SetColumnOrder(gridColumnSonDeneme, 53, 150);
                SetColumnOrder(gridColumnSonBasariDurumu, 54, 110);
                SetColumnOrder(gridColumnSonUrunSayisi, 55, 90);
                SetColumnOrder(gridColumnSonFiyatSayisi, 56, 90);
                SetColumnOrder(gridColumnSonBarkodSayisi, 57, 90);
                SetColumnOrder(gridColumnSonSenkronHata, 58, 260);
            }
            finally
            {
                gridViewMarketler.EndUpdate();
            }
        }



        /// <summary>
        /// Runs both in ConfigureDateTimeColumns and again after the saved layout is restored, so
        /// the caption set here always wins.
        /// </summary>
        private void AdminKolonBasliklariniUygula()
        {
            // Kaydedilmiş düzenden eski bir başlık gelse bile açılış kolonunun başlığı sabitlenir.
            if (gridColumnIlkAcilis != null)
                gridColumnIlkAcilis.Caption = "Bilgisayar Açılışı";
        }

        /// <summary>
        /// Called at the end of every UygulaFiltre, so on every refresh. Without a restored layout,
        /// widths the user dragged during the session go back to these values on the next reload.
        /// </summary>
        private void SabitKolonGenislikleriniUygula()
        {
            if (_kullaniciGridLayoutYuklendi)
                return;

            // Kullanıcı düzeni yüklenmediyse kolonlar sabit genişliklerine alınır;
            // grid kolon genişliklerini otomatik sığdırmaz.
            gridViewMarketler.OptionsView.ColumnAutoWidth = false;


            SetColumnWidth(gridColumnAmbarKodu, 85);
            SetColumnWidth(gridColumnAmbarAdi, 190);
            SetColumnWidth(gridColumnMarketCariKodu, 115);
            SetColumnWidth(gridColumnOdemeAmbarKodu, 105);
            SetColumnWidth(gridColumnAmbarOzelKod, 120);
            SetColumnWidth(gridColumnKapaliMarket, 95);
            SetColumnWidth(gridColumnCevrimici, 80);
            SetColumnWidth(gridColumnSon5DkBilgiAl, 115);
            SetColumnWidth(gridColumnGecikmeDakika, 95);
            SetColumnWidth(gridColumnSonGorulme, 145);
            SetColumnWidth(gridColumnSonBilgiAl, 145);
            SetColumnWidth(gridColumnSonBilgiGonder, 145);
            SetColumnWidth(gridColumnSonKapanis, 145);
            SetColumnWidth(gridColumnIlkAcilis, 150);
            SetColumnWidth(gridColumnConfigGuncelleme, 150);
            SetColumnWidth(gridColumnVersiyon, 115);
            SetColumnWidth(gridColumnSonTetik, 145);
            SetColumnWidth(gridColumnTetikIslendi, 145);
            SetColumnWidth(gridColumnTetikDurum, 180);
            SetColumnWidth(gridColumnSonGuncellemeKontrol, 150);
            SetColumnWidth(gridColumnSonGuncellemeCalisma, 150);
            SetColumnWidth(gridColumnGuncellemeTetik, 150);
            SetColumnWidth(gridColumnGuncellemeTetikIslendi, 150);
            SetColumnWidth(gridColumnGuncellemeDurum, 220);
            SetColumnWidth(gridColumnAdminBildirimZamani, 150);
            SetColumnWidth(gridColumnAdminBildirimOkunduZamani, 150);
            SetColumnWidth(gridColumnAnyDeskId, 120);
            SetColumnWidth(gridColumnAnyDeskHazir, 95);
            SetColumnWidth(gridColumnAnyDeskDurum, 220);
            SetColumnWidth(gridColumnAnyDeskSonKontrol, 150);
            SetColumnWidth(gridColumnAnyDeskSonBasarili, 150);
            SetColumnWidth(gridColumnAdminBildirimOkuyanKodu, 120);
            SetColumnWidth(gridColumnAdminBildirimOkuyanAdi, 180);
            SetColumnWidth(gridColumnSonHataMesaji, 260);
            SetColumnWidth(gridColumnHata24Saat, 85);
            SetColumnWidth(gridColumnBasarisizBildirim, 120);
            SetColumnWidth(gridColumnEnlem, 95);
            SetColumnWidth(gridColumnBoylam, 95);
            SetColumnWidth(gridColumnKonumAdres, 220);
            SetColumnWidth(gridColumnKonumGuncelleme, 150);
            SetColumnWidth(gridColumnSonSenkronIslem, 110);
            SetColumnWidth(gridColumnSonSenkronDurum, 240);
            SetColumnWidth(gridColumnSonSenkronZamani, 150);
            SetColumnWidth(gridColumnBilgiAlSure, 90);
            SetColumnWidth(gridColumnBilgiAlOzet, 280);
            SetColumnWidth(gridColumnBilgiGonderSure, 95);
            SetColumnWidth(gridColumnBilgiGonderOzet, 280);
            SetColumnWidth(gridColumnOdemeExeVersiyon, 130);
            SetColumnWidth(gridColumnOrderHookVersiyon, 130);
            SetColumnWidth(gridColumnSqlServerAdi, 160);
            SetColumnWidth(gridColumnSqlDatabaseAdi, 160);
            SetColumnWidth(gridColumnSonPerformansOzeti, 280);
            SetColumnWidth(gridColumnSonBasariliBilgiAl, 165);
            SetColumnWidth(gridColumnSonDeneme, 150);
            SetColumnWidth(gridColumnSonBasariDurumu, 110);
            SetColumnWidth(gridColumnSonUrunSayisi, 90);
            SetColumnWidth(gridColumnSonFiyatSayisi, 90);
            SetColumnWidth(gridColumnSonBarkodSayisi, 90);
            SetColumnWidth(gridColumnSonSenkronHata, 260);
            gridViewMarketler.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
        }

        /// <summary>
        /// Forces the column visible even if a layout had hidden it, then sets its position and
        /// width; a null column is skipped.
        /// </summary>
        private void SetColumnOrder(GridColumn column, int visibleIndex, int width)
        {
            if (column == null)
                return;

            column.Visible = true;
            column.VisibleIndex = visibleIndex;
            SetColumnWidth(column, width);
        }

        /// <summary>
        /// Example: width 85 gives MinWidth 60 and Width 85, while width 40 gives MinWidth 40, so
        /// MinWidth never exceeds Width.
        /// </summary>
        private void SetColumnWidth(GridColumn column, int width)
        {
            if (column == null)
                return;

            // MinWidth genişlikten büyük olmasın diye en fazla 60 px tutulur.
            column.MinWidth = Math.Min(width, 60);
            column.Width = width;
        }

        /// <summary>
        /// Adds or reuses the update, notification and AnyDesk columns at indices 19 to 32, then
        /// applies the shared date format to the columns that hold times.
        /// </summary>
        private void GuncellemeKolonlariniHazirla()
        {
            gridColumnSonGuncellemeKontrol = KolonEkle("SonGuncellemeKontrolZamani", "Güncelleme Kontrol", 19);
            gridColumnSonGuncellemeCalisma = KolonEkle("SonGuncellemeCalismaZamani", "Updater Çalıştı", 20);
            gridColumnGuncellemeTetik = KolonEkle("SonGuncellemeTetikZamani", "Güncelleme Tetik", 21);
            gridColumnGuncellemeTetikIslendi = KolonEkle("SonGuncellemeTetikIslendiZamani", "Günc. Tetik İşlendi", 22);
            gridColumnGuncellemeDurum = KolonEkle("SonGuncellemeDurum", "Güncelleme Durum", 23);
            gridColumnAdminBildirimZamani = KolonEkle("AdminBildirimZamani", "Son Bildirim Gönder", 24);
            gridColumnAdminBildirimOkunduZamani = KolonEkle("AdminBildirimOkunduZamani", "Bildirim Okundu", 25);
            gridColumnAnyDeskId = KolonEkle("AnyDeskId", "AnyDesk ID", 26);
            gridColumnAnyDeskHazir = KolonEkle("AnyDeskHazir", "AnyDesk Hazır", 27);
            gridColumnAnyDeskDurum = KolonEkle("AnyDeskDurum", "AnyDesk Durum", 28);
            gridColumnAnyDeskSonKontrol = KolonEkle("AnyDeskSonKontrolZamani", "AnyDesk Kontrol", 29);
            gridColumnAnyDeskSonBasarili = KolonEkle("AnyDeskSonBasariliZamani", "AnyDesk Başarılı", 30);
            gridColumnAdminBildirimOkuyanKodu = KolonEkle("AdminBildirimOkuyanKodu", "Bildirim Okuyan Kod", 31);
            gridColumnAdminBildirimOkuyanAdi = KolonEkle("AdminBildirimOkuyanAdi", "Bildirim Okuyan", 32);

            ApplyDateTimeFormat(gridColumnSonGuncellemeKontrol);
            ApplyDateTimeFormat(gridColumnSonGuncellemeCalisma);
            ApplyDateTimeFormat(gridColumnGuncellemeTetik);
            ApplyDateTimeFormat(gridColumnGuncellemeTetikIslendi);
            ApplyDateTimeFormat(gridColumnAdminBildirimZamani);
            ApplyDateTimeFormat(gridColumnAdminBildirimOkunduZamani);
            ApplyDateTimeFormat(gridColumnAnyDeskSonKontrol);
            ApplyDateTimeFormat(gridColumnAnyDeskSonBasarili);
            ApplyDateTimeFormat(gridColumnKonumGuncelleme);
        }

        /// <summary>
        /// Adds the market account and payment warehouse columns at indices 2 and 3 and the
        /// location columns at 36 to 39.
        /// </summary>
        private void KimlikKolonlariniHazirla()
        {
            gridColumnMarketCariKodu = KolonEkle("MarketCariKodu", "Market Cari", 2);
            gridColumnOdemeAmbarKodu = KolonEkle("OdemeAmbarKodu", "Ödeme Ambar", 3);
            gridColumnEnlem = KolonEkle("Enlem", "Enlem", 36);
            gridColumnBoylam = KolonEkle("Boylam", "Boylam", 37);
            gridColumnKonumAdres = KolonEkle("KonumAdres", "Konum Adres", 38);
            gridColumnKonumGuncelleme = KolonEkle("KonumGuncellemeZamani", "Konum Güncelleme", 39);
        }

        /// <summary>
        /// Adds the sync health columns at indices 40 to 58 and formats the three that hold times.
        /// </summary>
        private void SenkronSaglikKolonlariniHazirla()
        {
            gridColumnSonSenkronIslem = KolonEkle("SonSenkronIslem", "Son İşlem", 40);
            gridColumnSonSenkronDurum = KolonEkle("SonSenkronDurum", "Son Senkron Durum", 41);
            gridColumnSonSenkronZamani = KolonEkle("SonSenkronZamani", "Son Senkron", 42);
            gridColumnBilgiAlSure = KolonEkle("SonBilgiAlSureSaniye", "Bilgi Al Sn", 43);
            gridColumnBilgiAlOzet = KolonEkle("SonBilgiAlOzet", "Bilgi Al Özeti", 44);
            gridColumnBilgiGonderSure = KolonEkle("SonBilgiGonderSureSaniye", "Gönder Sn", 45);
            gridColumnBilgiGonderOzet = KolonEkle("SonBilgiGonderOzet", "Bilgi Gönder Özeti", 46);
            gridColumnOdemeExeVersiyon = KolonEkle("OdemeExeVersiyon", "Ödeme Exe", 47);
            gridColumnOrderHookVersiyon = KolonEkle("OrderHookVersiyon", "OrderHook", 48);
            gridColumnSqlServerAdi = KolonEkle("SqlServerAdi", "SQL Server", 49);
            gridColumnSqlDatabaseAdi = KolonEkle("SqlDatabaseAdi", "SQL DB", 50);
            gridColumnSonPerformansOzeti = KolonEkle("SonPerformansOzeti", "Performans Özeti", 51);
            gridColumnSonBasariliBilgiAl = KolonEkle("SonBasariliBilgiAlTarihi", "Son Başarılı Bilgi Al", 52);
            gridColumnSonDeneme = KolonEkle("SonDenemeTarihi", "Son Deneme", 53);
            gridColumnSonBasariDurumu = KolonEkle("SonBasariDurumu", "Son Sonuç", 54);
            gridColumnSonUrunSayisi = KolonEkle("SonUrunSayisi", "Ürün", 55);
            gridColumnSonFiyatSayisi = KolonEkle("SonFiyatSayisi", "Fiyat", 56);
            gridColumnSonBarkodSayisi = KolonEkle("SonBarkodSayisi", "Barkod", 57);
            gridColumnSonSenkronHata = KolonEkle("SonHataMesajiSenkron", "Senkron Hata", 58);

            ApplyDateTimeFormat(gridColumnSonSenkronZamani);
            ApplyDateTimeFormat(gridColumnSonBasariliBilgiAl);
            ApplyDateTimeFormat(gridColumnSonDeneme);
        }

        /// <summary>
        /// Same format string as the local function in ConfigureDateTimeColumns; a null column is
        /// skipped.
        /// </summary>
        private void ApplyDateTimeFormat(GridColumn column)
        {
            if (column == null)
                return;

            column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            column.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm:ss";
        }

        /// <summary>
        /// Reuses an existing column bound to the same field, updating its caption, visibility and
        /// position, so calling it twice never duplicates a column. A new column gets the Name
        /// "gridColumn" plus the field name, so a saved layout can find it again on a later run.
        /// </summary>
        private GridColumn KolonEkle(string fieldName, string caption, int visibleIndex)
        {
            GridColumn column = gridViewMarketler.Columns.ColumnByFieldName(fieldName);
            if (column != null)
            {
                column.Caption = caption;
                column.Visible = true;
                column.VisibleIndex = visibleIndex;
                return column;
            }

            GridColumn yeni = new GridColumn();
            yeni.Caption = caption;
            yeni.FieldName = fieldName;
            yeni.Name = "gridColumn" + fieldName;
            yeni.Visible = true;
            yeni.VisibleIndex = visibleIndex;
            gridViewMarketler.Columns.Add(yeni);
            return yeni;
        }

        /// <summary>
        /// Restores the saved layout when the file exists. Any failure while restoring falls back
        /// to the default layout with the flag cleared, so a damaged file does not leave the grid
        /// half configured.
        /// </summary>
        private void KullaniciGridLayoutYukle()
        {
            try
            {
                // Kayıtlı düzen dosyası yoksa varsayılan düzen kullanılır.
                if (string.IsNullOrWhiteSpace(_gridLayoutPath) || !File.Exists(_gridLayoutPath))
                    return;

                // The layout file decides column order, widths and visibility, overriding what
                // VarsayilanGridDuzeniniUygula set.
                gridViewMarketler.RestoreLayoutFromXml(_gridLayoutPath);
                // Layout'tan gelen filtreler temizlenir.
                gridViewMarketler.ActiveFilterString = string.Empty;
                // Filtering is done in memory by UygulaFiltre, so a filter saved in the layout
                // would hide rows on top of it.
                gridViewMarketler.ClearColumnsFilter();
                gridViewMarketler.OptionsView.ColumnAutoWidth = false;
                gridViewMarketler.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
                // Senkron durum kolonları kaydedilmiş düzende gizlenmiş olsa bile görünür tutulur.
                _kullaniciGridLayoutYuklendi = true;
                SenkronDurumKolonlariniGorunurTut();
            }
            catch
            {
                _kullaniciGridLayoutYuklendi = false;
                VarsayilanGridDuzeniniUygula();
            }
        }

        /// <summary>
        /// Called from FormClosing. Failures are only logged, so a read-only folder never blocks
        /// closing the form.
        /// </summary>
        private void KullaniciGridLayoutKaydet()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(_gridLayoutPath))
                    return;

                // Creates the folder on the first save, since the layout folder may not exist yet.
                Directory.CreateDirectory(Path.GetDirectoryName(_gridLayoutPath) ?? Application.StartupPath);
                string aktifFiltre = gridViewMarketler.ActiveFilterString;
                try
                {
                    // Aktif filtre layout dosyasına yazılmasın diye kaydetme süresince kaldırılır.
                    gridViewMarketler.ActiveFilterString = string.Empty;
                    gridViewMarketler.ClearColumnsFilter();
                    gridViewMarketler.SaveLayoutToXml(_gridLayoutPath);
                }
                finally
                {
                    // Puts the active filter back even if saving threw.
                    gridViewMarketler.ActiveFilterString = aktifFiltre;
                }
            }
            catch (Exception ex)
            {
                TeknikLogYaz("Grid layout kaydetme", ex);
            }
        }

        /// <summary>
        /// Forces columns 52 to 58 visible at their default positions and widths, even when the
        /// restored layout had moved, resized or hidden them.
        /// </summary>
        private void SenkronDurumKolonlariniGorunurTut()
        {
            SetColumnOrder(gridColumnSonBasariliBilgiAl, 52, 165);
            SetColumnOrder(gridColumnSonDeneme, 53, 150);
            SetColumnOrder(gridColumnSonBasariDurumu, 54, 110);
            SetColumnOrder(gridColumnSonUrunSayisi, 55, 90);
            SetColumnOrder(gridColumnSonFiyatSayisi, 56, 90);
            SetColumnOrder(gridColumnSonBarkodSayisi, 57, 90);
            SetColumnOrder(gridColumnSonSenkronHata, 58, 260);
        }

        /// <summary>
        /// The first load runs after the form is shown, so the window appears before the service
        /// call finishes.
        /// </summary>
        private async void FormAdminYonetimi_Shown(object sender, EventArgs e)
        {
            EkranDuzeniniGecikmeliToparla();
            await DurumlariYukle();
        }

        private async void simpleButtonYenile_Click(object sender, EventArgs e)
        {
            await DurumlariYukle();
        }

        private void simpleButtonAnyDesk_Click(object sender, EventArgs e)
        {
            SeciliMarketeAnyDeskBaglan();
        }

        private void simpleButtonSql_Click(object sender, EventArgs e)
        {
            SeciliMarketlereSqlKomutuGonder();
        }

        private void simpleButtonKonum_Click(object sender, EventArgs e)
        {
            SeciliMarketKonumDuzenle();
        }

        /// <summary>
        /// SystemEvents are static events, so unsubscribing drops the references they hold to this
        /// form. The refresh timer is stopped so no reload starts while closing, and the layout is
        /// saved last.
        /// </summary>
        private void FormAdminYonetimi_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.SizeChanged -= FormAdminYonetimi_SizeChanged;
            SystemEvents.DisplaySettingsChanged -= SystemEvents_DisplaySettingsChanged;
            SystemEvents.UserPreferenceChanged -= SystemEvents_UserPreferenceChanged;
            _otoYenileTimer.Stop();
            _otoYenileTimer.Tick -= OtoYenileTimer_Tick;
            DisposeEkranToparlaDebounceTimer();
            KullaniciGridLayoutKaydet();
        }

        private void simpleButtonTetikle_Click(object sender, EventArgs e)
        {
            SeciliMarketIslemleriFormunuAc();
        }

        private void comboBoxEditFiltre_SelectedIndexChanged(object sender, EventArgs e)
        {
            UygulaFiltre();
        }

        /// <summary>
        /// Loads all market statuses and refreshes the grid. Buttons that start other loads or
        /// exports are disabled meanwhile and re-enabled in finally, and errors only change the
        /// status label so repeated auto-refresh failures do not open dialogs.
        /// </summary>
        private async Task DurumlariYukle()
        {
            if (_yuklemeDevamEdiyor)
                return;

            try
            {
                _yuklemeDevamEdiyor = true;
                simpleButtonYenile.Enabled = false;
                simpleButtonTetikle.Enabled = false;
                simpleButtonExcel.Enabled = false;
                labelControlDurum.Text = "Durumlar alınıyor...";

                string kullanici = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.KullaniciAdi ?? "" : "";
                string sirketKodu = FormMenu.SirketNo ?? "";
                // The service call runs on the thread pool; awaiting it resumes on the UI thread,
                // so the loop below and the grid updates run there.
                List<MarketDurumItem> liste = await Task.Run(() => AdminYonetimiServiceClient.MarketDurumlariniGetir(kullanici, sirketKodu));

                // Cleared only after the fetch returned, so a failed fetch leaves the previous
                // rows and the grid unchanged.
                _tumRows.Clear();
                foreach (MarketDurumItem item in liste)
                {
                    string key = MarketKey(item);
                    // Attaches the session counters by MarketKey; a market with no entry gets 0.
                    item.Son24SaatHataAdedi = _hata24SaatSayaci.TryGetValue(key, out int hataSayisi) ? hataSayisi : 0;
                    item.BasarisizBildirimAdedi = _basarisizBildirimSayaci.TryGetValue(key, out int basarisizSayisi) ? basarisizSayisi : 0;
                    // Reads the queue file once for each market to set the pending notification
                    // flag.
                    item.BekleyenBildirimVar = KuyruktaBekleyenVar(item);
                    // May rewrite the trigger status text and drop the tracking entry, so it must
                    // run before the row is added and displayed.
                    BilgiAlTetikTakibiniUygula(item);
                    _tumRows.Add(item);
                }

                _sonYenilemeZamani = DateTime.Now;
                // Rebuilds the grid and the status label from the new _tumRows using the selected
                // filter.
                UygulaFiltre();
            }
            catch (Exception ex)
            {
                labelControlDurum.Text = "Hata: " + ex.Message;
            }
            finally
            {
                _yuklemeDevamEdiyor = false;
                simpleButtonYenile.Enabled = true;
                simpleButtonTetikle.Enabled = true;
                simpleButtonExcel.Enabled = true;
            }
        }

        private async Task SeciliMarketeTetikGonder()
        {

            MarketDurumItem secili = gridViewMarketler.GetFocusedRow() as MarketDurumItem;
            if (secili == null || string.IsNullOrWhiteSpace(secili.TakipAmbarKodu))
            {
                FormMesaj.ShowBox(this, "Önce bir market seçiniz.", "Uyarı", 0, FormMesaj.MesajTuru.Soru);
                return;
            }

            if (secili.KapaliMiEfektif)
            {
                FormMesaj.ShowBox(this, "Kapalı markete bilgi-al tetiği gönderilemez.", "Uyarı", 0, FormMesaj.MesajTuru.Soru);
                return;
            }

            try
            {
                simpleButtonTetikle.Enabled = false;
                string plasiyerKodu = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.KullaniciAdi ?? "" : "";
                bool ok = await Task.Run(() => AdminYonetimiServiceClient.MarketBilgiAlTetikle(plasiyerKodu, secili.TakipAmbarKodu, secili.MarketCariKodu, false));
                if (!ok)
                    FormMesaj.ShowBox(this, "Tetik gönderilemedi.", "Uyarı", 0, FormMesaj.MesajTuru.Soru);

                await DurumlariYukle();
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox(this, "Tetik hatası: " + ex.Message, "Hata", 0, FormMesaj.MesajTuru.Hata);
            }
            finally
            {
                simpleButtonTetikle.Enabled = true;
            }
        }

        /// <summary>
        /// Opens the market operations dialog for the selection and hands it four callbacks:
        /// changed-data bilgi al, full bilgi al, update trigger and notification with a prepared
        /// message.
        /// </summary>
        private void SeciliMarketIslemleriFormunuAc()
        {
            List<MarketDurumItem> seciliMarketler = GetSeciliMarketler();
            if (seciliMarketler.Count == 0)
            {
                FormMesaj.ShowBox(this, "Önce market seçiniz.", "Uyarı", 0, FormMesaj.MesajTuru.Soru);
                return;
            }

            using (FormMarketIslemleri frm = new FormMarketIslemleri(
                seciliMarketler,
                async () => await SeciliMarketlereBilgiAlTetigiGonder(tamBilgiAl: false),
                async () => await SeciliMarketlereBilgiAlTetigiGonder(tamBilgiAl: true),
                async () => await SeciliMarketlereGuncellemeTetigiGonder(),
                async (mesaj) => await SeciliMarketlereBildirimGonder(mesaj)))
            {
                // Captures the selection before the dialog opens and clears it in finally, so the
                // callbacks target the markets shown in the dialog and later toolbar actions fall
                // back to the grid selection.
                _aktifMarketIslemSecimi = seciliMarketler;
                try
                {
                    frm.ShowDialog(this);
                }
                finally
                {
                    _aktifMarketIslemSecimi = null;
                }
            }
        }

        /// <summary>
        /// Hands the selected markets to FormMarketSqlKomut; this form sends nothing itself and
        /// does not reload afterwards.
        /// </summary>
        private void SeciliMarketlereSqlKomutuGonder()
        {
            List<MarketDurumItem> seciliMarketler = GetSeciliMarketler();
            if (seciliMarketler.Count == 0)
            {
                FormMesaj.ShowBox(this, "Önce market seçiniz.", "Uyarı", 0, FormMesaj.MesajTuru.Soru);
                return;
            }

            using (FormMarketSqlKomut frm = new FormMarketSqlKomut(seciliMarketler))
            {
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// async void because it is called from click and menu handlers. The awaits stay inside the
        /// using block, so the dialog is not disposed before its Enlem, Boylam and KonumAdres are
        /// read by the worker-thread call.
        /// </summary>
        private async void SeciliMarketKonumDuzenle()
        {
            MarketDurumItem secili = GetAktifTekMarket();
            if (secili == null)
            {
                FormMesaj.ShowBox(this, "Önce konumu düzenlenecek marketi seçiniz.", "Konum", 0, FormMesaj.MesajTuru.Soru);
                return;
            }

            using (FormMarketKonum frm = new FormMarketKonum(secili))
            {
                if (frm.ShowDialog(this) != DialogResult.OK)
                    return;

                try
                {
                    labelControlDurum.Text = "Konum kaydediliyor...";
                    string plasiyerKodu = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.KullaniciAdi ?? "" : "";
                    bool ok = await Task.Run(() => AdminYonetimiServiceClient.MarketKonumGuncelle(plasiyerKodu, secili.TakipAmbarKodu, secili.MarketCariKodu, frm.Enlem, frm.Boylam, frm.KonumAdres));
                    if (!ok)
                    {
                        FormMesaj.ShowBox(this, "Konum kaydedilemedi. Servis tarafında kolon adlarını kontrol edin.", "Konum", 0, FormMesaj.MesajTuru.Soru);
                        return;
                    }

                    // The label is set after the reload on purpose, because DurumlariYukle writes
                    // the status summary to the same label.
                    await DurumlariYukle();
                    labelControlDurum.Text = "Konum kaydedildi: " + (secili.AmbarAdi ?? secili.TakipAmbarKodu);
                }
                catch (Exception ex)
                {
                    FormMesaj.ShowBox(this, "Konum kaydetme hatası: " + ex.Message, "Konum", 0, FormMesaj.MesajTuru.Hata);
                }
            }
        }

        /// <summary>
        /// Opens the market's coordinates in Google Maps through the shell, which uses the default
        /// browser.
        /// </summary>
        private void SeciliMarketKonumHaritadaAc()
        {
            MarketDurumItem secili = GetAktifTekMarket();
            if (secili == null)
            {
                FormMesaj.ShowBox(this, "Önce market seçiniz.", "Konum", 0, FormMesaj.MesajTuru.Soru);
                return;
            }

            if (!secili.KonumVar)
            {
                FormMesaj.ShowBox(this, "Seçili market için enlem/boylam girilmemiş.", "Konum", 0, FormMesaj.MesajTuru.Soru);
                return;
            }

            // Latitude and longitude are trimmed and joined with a comma; EscapeDataString encodes
            // the comma and any other reserved characters for the query string.
            string url = "https://www.google.com/maps?q=" + Uri.EscapeDataString(secili.Enlem.Trim() + "," + secili.Boylam.Trim());
            Process.Start(new ProcessStartInfo { FileName = url, UseShellExecute = true });
        }

        /// <summary>
        /// Prefers the focused row. Because GetSeciliMarketler also falls back to the focused row,
        /// null comes back only when no usable row is focused or selected.
        /// </summary>
        private MarketDurumItem GetAktifTekMarket()
        {
            MarketDurumItem secili = gridViewMarketler.GetFocusedRow() as MarketDurumItem;
            if (secili != null)
                return secili;

            return GetSeciliMarketler().FirstOrDefault();
        }

        /// <summary>
        /// Connects to the focused market in three steps: AnyDesk with the saved password, then the
        /// anydesk: protocol, then the AnyDesk executable with the ID. Only the focused row is
        /// used, not a multi-row selection.
        /// </summary>
        private void SeciliMarketeAnyDeskBaglan()
        {
            MarketDurumItem secili = gridViewMarketler.GetFocusedRow() as MarketDurumItem;
            if (secili == null)
            {
                FormMesaj.ShowBox(this, "Önce bağlanılacak marketi seçiniz.", "AnyDesk", 0, FormMesaj.MesajTuru.Soru);
                return;
            }

            string anyDeskId = (secili.AnyDeskId ?? string.Empty).Trim();
            if (string.IsNullOrWhiteSpace(anyDeskId))
            {
                FormMesaj.ShowBox(this, "Seçili markette AnyDesk ID yok.\nMarket güncel Fast Sell ile açılıp durum gönderince bu alan dolacak.", "AnyDesk", 0, FormMesaj.MesajTuru.Soru);
                return;
            }

            // AnyDesk ID'si boşluklu yazılmış olabilir; bağlantı için boşluklar kaldırılır.
            string temizId = anyDeskId.Replace(" ", "");

            // The password path needs both the executable and a saved password; if either is
            // missing or the connection fails, the protocol route below is tried.
            string anyDeskExe = AnyDeskExeBul();
            string kayitliSifre = AnyDeskKayitliSifreOku();
            if (!string.IsNullOrWhiteSpace(anyDeskExe) && !string.IsNullOrWhiteSpace(kayitliSifre) && AnyDeskSifreyleBaglan(anyDeskExe, temizId, kayitliSifre))
            {
                labelControlDurum.Text = "AnyDesk bağlantısı parola ile açıldı: " + temizId + " | " + (secili.AmbarAdi ?? secili.TakipAmbarKodu);
                return;
            }

            try
            {
                // Shell execution hands the anydesk: address to the registered protocol handler;
                // Process.Start throws when no handler is registered, which leads to the
                // executable fallback.
                Process.Start(new ProcessStartInfo { FileName = "anydesk:" + temizId, UseShellExecute = true });
                labelControlDurum.Text = "AnyDesk bağlantısı açıldı: " + temizId + " | " + (secili.AmbarAdi ?? secili.TakipAmbarKodu);
            }
            catch (Exception anyDeskEx)
            {
                TeknikLogYaz("AnyDesk protokol ile açma", anyDeskEx);
                // Without an installed executable there is nothing left to try, so the user gets
                // the ID to connect by hand.
                if (string.IsNullOrWhiteSpace(anyDeskExe))
                {
                    FormMesaj.ShowBox(this, "AnyDesk bu bilgisayarda bulunamadı veya protokol açılmadı.\nID: " + temizId, "AnyDesk", 0, FormMesaj.MesajTuru.Soru);
                    return;
                }

                try
                {
                    // Last attempt: starts the executable with the quoted ID as its only argument.
                    Process.Start(new ProcessStartInfo { FileName = anyDeskExe, Arguments = "\"" + CliArgumentEscape(temizId) + "\"", UseShellExecute = true });
                    labelControlDurum.Text = "AnyDesk bağlantısı açıldı: " + temizId + " | " + (secili.AmbarAdi ?? secili.TakipAmbarKodu);
                }
                catch (Exception ex)
                {
                    FormMesaj.ShowBox(this, "AnyDesk açılamadı: " + ex.Message + "\nID: " + temizId, "AnyDesk", 0, FormMesaj.MesajTuru.Hata);
                }
            }
        }

        /// <summary>
        /// Tries each argument form in turn and returns true at the first that looks successful.
        /// Any exception, including a missing executable, returns false so the caller moves on to
        /// the protocol route.
        /// </summary>
        private bool AnyDeskSifreyleBaglan(string exe, string hedef, string sifre)
        {
            try
            {
                // Farklı AnyDesk sürümlerinde CLI kullanımı değiştiği için iki sıra denenir;
                // ikincisinde parola gizli pencerede stdin'e yazılır.
                string hedefArg = "\"" + CliArgumentEscape(hedef) + "\"";
                string[] argSecenekleri = new string[]
                {
                    hedefArg + " --with-password \"" + CliArgumentEscape(sifre) + "\"",
                    hedefArg + " --with-password"
                };

                foreach (string args in argSecenekleri)
                {
                    // Only the second form reads the password from standard input; redirecting
                    // input requires UseShellExecute to be false, which is set for both forms.
                    bool stdinYazmali = args.EndsWith("--with-password", StringComparison.OrdinalIgnoreCase);
                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    startInfo.FileName = exe;
                    startInfo.Arguments = args;
                    startInfo.UseShellExecute = false;
                    startInfo.RedirectStandardInput = stdinYazmali;
                    startInfo.CreateNoWindow = true;

                    using (Process process = Process.Start(startInfo))
                    {
                        // Process.Start can return null without throwing; that form is then
                        // skipped.
                        if (process == null)
                            continue;

                        if (stdinYazmali)
                        {
                            process.StandardInput.WriteLine(sifre);
                            process.StandardInput.Flush();
                            // Closing standard input tells the process no more input follows after
                            // the password line.
                            process.StandardInput.Close();
                        }

                        // Blocks the calling thread, here the UI thread, for 700 ms. A process
                        // still running then, or one that exited with code 0, counts as success;
                        // exit code 1 within that time makes the loop try the stdin form.
                        System.Threading.Thread.Sleep(700);
                        if (!process.HasExited || process.ExitCode == 0)
                            return true;
                    }
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Backslash-escapes double quotes so the value stays one quoted argument: ab"c becomes
        /// ab\"c; null becomes an empty string.
        /// </summary>
        private static string CliArgumentEscape(string deger)
        {
            return (deger ?? string.Empty).Replace("\"", "\\\"");
        }

        /// <summary>
        /// Returns the saved password as UTF-8 text. A missing file, a file written by another
        /// Windows user (CurrentUser scope) or any other failure returns an empty string, which
        /// makes the caller skip the password route.
        /// </summary>
        private string AnyDeskKayitliSifreOku()
        {
            try
            {
                if (!File.Exists(_anyDeskSifrePath))
                    return string.Empty;

                byte[] protectedData = File.ReadAllBytes(_anyDeskSifrePath);
                byte[] data = ProtectedData.Unprotect(protectedData, null, DataProtectionScope.CurrentUser);
                return Encoding.UTF8.GetString(data);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the first of four usual install locations where AnyDesk.exe exists, checked in
        /// order, or null when none exists.
        /// </summary>
        private string AnyDeskExeBul()
        {
            string[] adaylar = new string[]
            {
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "AnyDesk", "AnyDesk.exe"),
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "AnyDesk", "AnyDesk.exe"),
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Programs", "AnyDesk", "AnyDesk.exe"),
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AnyDesk", "AnyDesk.exe")
            };

            return adaylar.FirstOrDefault(File.Exists);
        }

        /// <summary>
        /// Deletes the saved layout file and applies the default. Because FormClosing saves the
        /// layout again, the default is what gets written back unless the user changes it before
        /// closing.
        /// </summary>
        private void GridDuzeniniVarsayilanaAl()
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(_gridLayoutPath) && File.Exists(_gridLayoutPath))
                    File.Delete(_gridLayoutPath);
            }
            catch (Exception ex)
            {
                TeknikLogYaz("Grid layout varsayılan silme", ex);
            }

            _kullaniciGridLayoutYuklendi = false;
            VarsayilanGridDuzeniniUygula();
            labelControlDurum.Text = "Grid düzeni varsayılana alındı.";
        }

        /// <summary>
        /// Returns the selected rows that have a tracking warehouse code, in the order
        /// GetSelectedRows gives them. Rows without that code are skipped, because every service
        /// call needs it.
        /// </summary>
        private List<MarketDurumItem> GetSeciliMarketler()
        {
            int[] handles = gridViewMarketler.GetSelectedRows();
            List<MarketDurumItem> result = new List<MarketDurumItem>();

            foreach (int handle in handles)
            {
                MarketDurumItem item = gridViewMarketler.GetRow(handle) as MarketDurumItem;
                if (item != null && !string.IsNullOrWhiteSpace(item.TakipAmbarKodu))
                    result.Add(item);
            }

            // Hiçbir satır seçili değilse odaktaki satır tekil market olarak alınır.
            if (result.Count == 0)
            {
                MarketDurumItem focused = gridViewMarketler.GetFocusedRow() as MarketDurumItem;
                if (focused != null && !string.IsNullOrWhiteSpace(focused.TakipAmbarKodu))
                    result.Add(focused);
            }

            return result;
        }

        /// <summary>
        /// Permanently deletes the selected markets after confirmation, one service call at a time.
        /// Each market's outcome is counted separately, so one failure does not stop the rest, and
        /// the summary shows both counts after a reload.
        /// </summary>
        private async Task SeciliMarketleriSil()
        {
            List<MarketDurumItem> seciliMarketler = GetSeciliMarketler();
            if (seciliMarketler.Count == 0)
            {
                FormMesaj.ShowBox(this, "Silinecek market seçilmedi.", "Market Sil", 0, FormMesaj.MesajTuru.Soru);
                return;
            }

            // One market is named with its code, for example "Merkez Market (A01)"; two or more
            // are shown as "2 market".
            string mesaj = seciliMarketler.Count == 1
                ? (seciliMarketler[0].AmbarAdi ?? seciliMarketler[0].TakipAmbarKodu) + " (" + seciliMarketler[0].TakipAmbarKodu + ")"
                : seciliMarketler.Count.ToString() + " market";
            string cevap = FormMesaj.ShowBox(this, mesaj + " veritabanından kalıcı olarak silinecek.\nMarketDurumları kaydı ve ilişkili admin verileri kaldırılır.\nDevam edilsin mi?", "Market Sil", 0, Color.Red, "Sil", "Vazgeç", FormMesaj.MesajTuru.Soru);
            // Continues only when the dialog returns "1"; any other answer cancels without
            // changes.
            if (cevap != "1")
                return;

            string plasiyerKodu = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.KullaniciAdi ?? "" : "";
            string sirketKodu = FormMenu.SirketNo ?? "";
            int basarili = 0;
            int basarisiz = 0;

            simpleButtonYenile.Enabled = false;
            simpleButtonTetikle.Enabled = false;
            try
            {
                foreach (MarketDurumItem market in seciliMarketler)
                {
                    string key = MarketKey(market);
                    try
                    {
                        bool ok = await Task.Run(() => AdminYonetimiServiceClient.MarketAdminSil(plasiyerKodu, market.TakipAmbarKodu, market.MarketCariKodu, sirketKodu));
                        if (ok)
                        {
                            basarili++;
                            // Drops the deleted market's pending trigger and counters, so a later
                            // market with the same key starts clean.
                            _bekleyenBilgiAlTetikleri.Remove(key);
                            _basarisizBildirimSayaci.Remove(key);
                            _hata24SaatSayaci.Remove(key);
                        }
                        else
                        {
                            basarisiz++;
                        }
                    }
                    catch (Exception ex)
                    {
                        basarisiz++;
                        // A thrown call counts as a failure and is logged with the market key; the
                        // loop continues.
                        TeknikLogYaz("Market silme: " + key, ex);
                    }
                }

                await DurumlariYukle();
                FormMesaj.ShowBox(this, "Market silme tamamlandı.\nVeritabanından silinen: " + basarili + (basarisiz > 0 ? "\nSilinemeyen: " + basarisiz : ""), "Market Sil", 0, FormMesaj.MesajTuru.Bilinmeyen);
            }
            finally
            {
                simpleButtonYenile.Enabled = true;
                simpleButtonTetikle.Enabled = true;
            }
        }

        /// <summary>
        /// Sends the bilgi-al trigger to the captured dialog selection if there is one, otherwise
        /// to the grid selection. Closed markets are counted and skipped, and each accepted trigger
        /// starts tracking in _bekleyenBilgiAlTetikleri.
        /// </summary>
        private async Task SeciliMarketlereBilgiAlTetigiGonder(bool tamBilgiAl = false)
        {
            List<MarketDurumItem> seciliMarketler = _aktifMarketIslemSecimi != null && _aktifMarketIslemSecimi.Count > 0
                ? _aktifMarketIslemSecimi
                : GetSeciliMarketler();
            if (seciliMarketler.Count == 0)
            {
                FormMesaj.ShowBox(this, "Önce market seçiniz.", "Uyarı", 0, FormMesaj.MesajTuru.Soru);
                return;
            }

            string plasiyerKodu = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.KullaniciAdi ?? "" : "";
            int basarili = 0;
            int kapali = 0;
            int basarisiz = 0;

            simpleButtonTetikle.Enabled = false;
            try
            {
                foreach (MarketDurumItem item in seciliMarketler)
                {
                    if (item.KapaliMiEfektif)
                    {
                        kapali++;
                        continue;
                    }

                    // tamBilgiAl false asks for changed data only and true for a full bilgi al;
                    // the summary text below uses the same split.
                    bool ok = await Task.Run(() => AdminYonetimiServiceClient.MarketBilgiAlTetikle(plasiyerKodu, item.TakipAmbarKodu, item.MarketCariKodu, tamBilgiAl));
                    if (ok)
                    {
                        basarili++;
                        // Overwrites any earlier send time, so tracking always measures from the
                        // most recent trigger.
                        _bekleyenBilgiAlTetikleri[MarketKey(item)] = DateTime.Now;
                    }
                    else
                    {
                        basarisiz++;
                    }
                }
            }
            finally
            {
                simpleButtonTetikle.Enabled = true;
            }

            // Reloads after the buttons are re-enabled. If an auto-refresh load is already
            // running, this call returns without reloading and the new tracking shows on the next
            // refresh.
            await DurumlariYukle();
            string komutAdi = tamBilgiAl ? "Tam bilgi al" : "Değişen verileri al";
            FormMesaj.ShowBox(this,
                              komutAdi + " komutu gönderildi."
                              + "\nGönderilen: " + basarili
                              + "\nGönderilemeyen: " + basarisiz
                              + "\nKapalı market atlandı: " + kapali
                              + "\n\nMarket komutu aldığında durum önce İşleniyor, işlem bitince Tamamlandı veya Hata olarak güncellenir.",
                              "Bilgi", 0, FormMesaj.MesajTuru.Bilinmeyen);
        }

        /// <summary>
        /// Sends one notification to each selected open market. A null or blank hazirMesaj makes
        /// the user pick type, priority, text and template; a prepared message from the dialog is
        /// sent as given. Failures are counted, logged and queued for a later retry.
        /// </summary>
        private async Task SeciliMarketlereBildirimGonder(string hazirMesaj = null)
        {
            List<MarketDurumItem> seciliMarketler = _aktifMarketIslemSecimi != null && _aktifMarketIslemSecimi.Count > 0
                ? _aktifMarketIslemSecimi
                : GetSeciliMarketler();
            if (seciliMarketler.Count == 0)
            {
                FormMesaj.ShowBox(this, "Önce market seçiniz.", "Uyarı", 0, FormMesaj.MesajTuru.Soru);
                return;
            }

            // Flushes the queue first, synchronously on the calling thread, so older failed
            // messages are resent before the new one.
            KuyruguGondermeyiDene();

            string mesaj = hazirMesaj;
            if (string.IsNullOrWhiteSpace(mesaj))
            {
                // A cancelled box gives an empty string. Anything that is not a number from 1 to
                // 4, such as "7" or "", becomes 1; the priority below falls back to 2 in the same
                // way.
                string mesajTuruSecim = (XtraInputBox.Show("Mesaj türü seçin: 1=Ok, 2=Hata, 3=Soru, 4=Bilinmeyen", "Mesaj Türü", "1") ?? "").Trim();
                if (!int.TryParse(mesajTuruSecim, out int mesajTuruNo) || mesajTuruNo < 1 || mesajTuruNo > 4)
                    mesajTuruNo = 1;

                string onemSecim = (XtraInputBox.Show("Öncelik seçin: 1=Düşük, 2=Normal, 3=Kritik", "Mesaj Önceliği", "2") ?? "").Trim();
                if (!int.TryParse(onemSecim, out int onemDerecesi) || onemDerecesi < 1 || onemDerecesi > 3)
                    onemDerecesi = 2;

                mesaj = XtraInputBox.Show("Seçili marketlere gönderilecek mesajı yazın:", "Market Bildirim Gönder", "Herkese Nasılsınız");
                if (string.IsNullOrWhiteSpace(mesaj))
                    return;

                string sablonSecim = XtraInputBox.Show("Şablon: 1=Serbest, 2=Kasa Kapat, 3=Güncelleme Var, 4=Bilgi Al Tetik", "Mesaj Şablonu", "1");
                // The template choice only adds a fixed sentence in front of the text; see
                // UygulaMesajSablonu.
                mesaj = UygulaMesajSablonu(sablonSecim, mesaj);
                // Example: type 2, priority 3 and text "Kasa" give "#MT:2# #PR:3# Kasa".
                mesaj = "#MT:" + mesajTuruNo + "# #PR:" + onemDerecesi + "# " + mesaj.Trim();
            }

            string plasiyerKodu = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.KullaniciAdi ?? "" : "";
            int basarili = 0;
            int kapali = 0;
            int basarisiz = 0;

            try
            {
                simpleButtonTetikle.Enabled = false;
                foreach (MarketDurumItem item in seciliMarketler)
                {
                    if (item.KapaliMiEfektif)
                    {
                        kapali++;
                        continue;
                    }

                    // The same final message is sent to every market and used for the log and
                    // queue lines.
                    bool gonderildi = await Task.Run(() => AdminYonetimiServiceClient.MarketBildirimGonder(plasiyerKodu, item.TakipAmbarKodu, mesaj, item.MarketCariKodu));
                    if (gonderildi)
                    {
                        basarili++;
                        LogYaz("OK", item.TakipAmbarKodu, mesaj, plasiyerKodu);
                    }
                    else
                    {
                        // A failed send raises both counters, writes a HATA log line and queues
                        // the message with the market's codes for KuyruguGondermeyiDene.
                        basarisiz++;
                        SayacArttir(_basarisizBildirimSayaci, item);
                        SayacArttir(_hata24SaatSayaci, item);
                        LogYaz("HATA", item.TakipAmbarKodu, mesaj, plasiyerKodu);
                        KuyrugaEkle(item.TakipAmbarKodu, item.MarketCariKodu, mesaj, plasiyerKodu);
                    }
                }
            }
            finally
            {
                simpleButtonTetikle.Enabled = true;
            }

            await DurumlariYukle();
            FormMesaj.ShowBox(this, "Bildirim gönderimi tamamlandı.\nBaşarılı: " + basarili + "\nBaşarısız: " + basarisiz + "\nKapalı market atlandı: " + kapali, "Bilgi", 0, FormMesaj.MesajTuru.Bilinmeyen);
        }

        /// <summary>
        /// Sends the update trigger to each selected open market; closed markets are counted and
        /// skipped, and the result is only counted, not tracked between refreshes.
        /// </summary>
        private async Task SeciliMarketlereGuncellemeTetigiGonder()
        {
            List<MarketDurumItem> seciliMarketler = _aktifMarketIslemSecimi != null && _aktifMarketIslemSecimi.Count > 0
                ? _aktifMarketIslemSecimi
                : GetSeciliMarketler();
            if (seciliMarketler.Count == 0)
            {
                FormMesaj.ShowBox(this, "Önce market seçiniz.", "Uyarı", 0, FormMesaj.MesajTuru.Soru);
                return;
            }

            string plasiyerKodu = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.KullaniciAdi ?? "" : "";
            int basarili = 0;
            int kapali = 0;
            int basarisiz = 0;

            try
            {
                simpleButtonTetikle.Enabled = false;
                foreach (MarketDurumItem item in seciliMarketler)
                {
                    if (item.KapaliMiEfektif)
                    {
                        kapali++;
                        continue;
                    }

                    bool ok = await Task.Run(() => AdminYonetimiServiceClient.MarketGuncellemeTetikle(plasiyerKodu, item.TakipAmbarKodu, item.MarketCariKodu));
                    if (ok) basarili++;
                    else basarisiz++;
                }
            }
            finally
            {
                simpleButtonTetikle.Enabled = true;
            }

            await DurumlariYukle();
            FormMesaj.ShowBox(this,
                              "Güncelleme tetik gönderimi tamamlandı."
                              + "\nGönderilen: " + basarili
                              + "\nGönderilemeyen: " + basarisiz
                              + "\nKapalı market atlandı: " + kapali
                              + "\n\nMarket açık ise tetik 30 sn içinde görülür. Durumu Güncelleme Durum kolonundan takip edebilirsiniz.",
                              "Bilgi", 0, FormMesaj.MesajTuru.Bilinmeyen);
        }

        /// <summary>
        /// Rebuilds the grid from _tumRows using the filter combo text. A null text counts as
        /// "Tümü", and any value other than the two known names shows every market.
        /// </summary>
        private void UygulaFiltre()
        {
            // Filtreleme istemci tarafında liste üzerinden yapılır; grid üzerindeki filtreler temizlenir.
            try
            {
                gridViewMarketler.ActiveFilterString = string.Empty;
                gridViewMarketler.ClearColumnsFilter();
            }
            catch (Exception ex)
            {
                TeknikLogYaz("Admin filtre temizleme", ex);
            }

            string filtre = comboBoxEditFiltre.Text ?? "Tümü";
            IEnumerable<MarketDurumItem> kaynak = _tumRows;
            if (filtre == "Kapalı Marketler")
                kaynak = _tumRows.Where(x => x.KapaliMiEfektif);
            else if (filtre == "Açık Marketler")
                kaynak = _tumRows.Where(x => !x.KapaliMiEfektif);

            // ToList takes a snapshot, so the grid rows do not depend on later changes to
            // _tumRows.
            ListeyiGridKaynakOlarakUygula(kaynak.ToList());
            DurumEtiketiniGuncelle();
            // Runs after the data is rebound so the fixed widths apply to the new rows; it returns
            // at once when a user layout was restored.
            SabitKolonGenislikleriniUygula();
        }

        /// <summary>
        /// Replaces the grid rows with the given list and restores focus to the market that had it,
        /// matched by tracking warehouse code, so a timed refresh does not move the user's place.
        /// </summary>
        private void ListeyiGridKaynakOlarakUygula(List<MarketDurumItem> liste)
        {
            string aktifTakipAmbarKodu = null;
            try
            {
                aktifTakipAmbarKodu = (gridViewMarketler.GetFocusedRow() as MarketDurumItem)?.TakipAmbarKodu;
            }
            catch (Exception ex)
            {
                TeknikLogYaz("Admin odak satırı koruma", ex);
            }

            gridViewMarketler.BeginDataUpdate();
            try
            {
                // Her Add için ayrı ListChanged tetiklenmesin diye olaylar geçici olarak kapatılır.
                _rows.RaiseListChangedEvents = false;
                _rows.Clear();
                foreach (MarketDurumItem mi in liste)
                    _rows.Add(mi);
                _rows.RaiseListChangedEvents = true;
                // ResetBindings raises one Reset notification, so the grid reloads all rows once
                // instead of once per Add.
                _rows.ResetBindings();
            }
            finally
            {
                // Repeated in finally so an exception during the copy cannot leave the list with
                // change notification switched off.
                _rows.RaiseListChangedEvents = true;
                gridViewMarketler.EndDataUpdate();
            }

            if (!string.IsNullOrWhiteSpace(aktifTakipAmbarKodu))
            {
                // Scans the visible rows and focuses the first whose code matches ignoring case;
                // when the market was filtered out or deleted, the grid's default focus stays.
                for (int rowHandle = 0; rowHandle < gridViewMarketler.RowCount; rowHandle++)
                {
                    MarketDurumItem yeniSatir = gridViewMarketler.GetRow(rowHandle) as MarketDurumItem;
                    if (yeniSatir == null)
                        continue;

                    if (string.Equals(yeniSatir.TakipAmbarKodu, aktifTakipAmbarKodu, StringComparison.OrdinalIgnoreCase))
                    {
                        gridViewMarketler.FocusedRowHandle = rowHandle;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the one-line summary: shown, online, offline, pending and late counts come from
        /// the filtered _rows, while the total comes from _tumRows.
        /// </summary>
        private void DurumEtiketiniGuncelle()
        {
            int cevrimici = _rows.Count(x => x.Cevrimici);
            int cevrimdisi = _rows.Count - cevrimici;
            int bekleyenTetik = _rows.Count(x => _bekleyenBilgiAlTetikleri.ContainsKey(MarketKey(x)));
            // A trigger is late once 10 or more minutes have passed since sending; one sent 9
            // minutes 59 seconds ago still counts only as pending.
            int geciken = _rows.Count(x => _bekleyenBilgiAlTetikleri.TryGetValue(MarketKey(x), out DateTime z) && (DateTime.Now - z).TotalMinutes >= 10);
            string filtre = comboBoxEditFiltre.Text ?? "Tümü";

            labelControlDurum.Text = "Liste: " + filtre
                + " | Gösterilen: " + _rows.Count
                + " | Toplam market: " + _tumRows.Count
                + " | Çevrimiçi: " + cevrimici
                + " | Çevrimdışı: " + cevrimdisi
                + " | Bekleyen tetik: " + bekleyenTetik
                + " | Geciken: " + geciken
                + " | Son yenileme: " + (_sonYenilemeZamani == DateTime.MinValue ? "-" : _sonYenilemeZamani.ToString("dd.MM.yyyy HH:mm:ss"));
        }

        /// <summary>
        /// Sets the trigger status text for a row whose market has a pending bilgi-al trigger. The
        /// market counts as done when its processed time is at or after the send time minus 5
        /// seconds, which covers a small clock difference between the two machines.
        /// </summary>
        private void BilgiAlTetikTakibiniUygula(MarketDurumItem item)
        {
            // Gönderilen bilgi-al tetiğinin market tarafında işlenip işlenmediği takip edilir.
            if (item == null || string.IsNullOrWhiteSpace(item.TakipAmbarKodu))
                return;

            DateTime tetikGonderilmeZamani;
            string key = MarketKey(item);
            bool beklemede = _bekleyenBilgiAlTetikleri.TryGetValue(key, out tetikGonderilmeZamani);
            if (!beklemede)
                return;

            // Example: sent at 10:00:00 and processed at 09:59:57 counts as done, because 09:59:57
            // is not earlier than 09:59:55; processed at 09:59:50 does not.
            if (item.SonBilgiAlTetikIslendiZamani.HasValue && item.SonBilgiAlTetikIslendiZamani.Value >= tetikGonderilmeZamani.AddSeconds(-5))
            {
                _bekleyenBilgiAlTetikleri.Remove(key);
                // The text is replaced only when it is empty or still contains "gönderildi"; any
                // other text from the market, such as an error, is kept.
                if (string.IsNullOrWhiteSpace(item.SonBilgiAlTetikDurum) || item.SonBilgiAlTetikDurum.IndexOf("gönderildi", StringComparison.OrdinalIgnoreCase) >= 0)
                    item.SonBilgiAlTetikDurum = "Tamamlandı: Market komutu işledi";
                return;
            }

            // Whole minutes since sending, rounded down and never negative: 12 minutes 30 seconds
            // gives 12, so the row reads late and the 24s counter goes up on this reload.
            int dakika = Math.Max(0, (int)Math.Floor((DateTime.Now - tetikGonderilmeZamani).TotalMinutes));
            if (dakika >= 10)
            {
                item.SonBilgiAlTetikDurum = "Gecikti: " + dakika + " dk önce gönderildi, market henüz komutu almadı";
                SayacArttir(_hata24SaatSayaci, item);
            }
            else
            {
                item.SonBilgiAlTetikDurum = "Bekleniyor: Değişen veri komutu " + dakika + " dk önce gönderildi";
            }
        }

        /// <summary>
        /// async void because it is an event handler; an overlapping tick returns at once through
        /// the reentrancy guard in DurumlariYukle.
        /// </summary>
        private async void OtoYenileTimer_Tick(object sender, EventArgs e)
        {
            await DurumlariYukle();
        }

        /// <summary>
        /// Maps the combo text to seconds by its leading digits: "30 sn" gives 30 and an interval
        /// of 30000 ms. An unmatched or null text keeps 10 seconds, and the check box alone decides
        /// whether the timer runs.
        /// </summary>
        private void OtoYenileAyariUygula()
        {
            int sn = 10;
            string text = comboBoxEditOtoYenile.Text ?? "10 sn";
            if (text.StartsWith("5")) sn = 5;
            else if (text.StartsWith("10")) sn = 10;
            else if (text.StartsWith("30")) sn = 30;
            else if (text.StartsWith("60")) sn = 60;
            else if (text.StartsWith("120")) sn = 120;

            _otoYenileTimer.Interval = sn * 1000;
            _otoYenileTimer.Enabled = checkEditOtoYenile.Checked;
        }

        private void checkEditOtoYenile_CheckedChanged(object sender, EventArgs e)
        {
            OtoYenileAyariUygula();
        }

        private void comboBoxEditOtoYenile_SelectedIndexChanged(object sender, EventArgs e)
        {
            OtoYenileAyariUygula();
        }

        /// <summary>
        /// Exports the grid to an .xlsx file named with the current time, for example
        /// AdminYonetimi_20240101_093000.xlsx as the suggested name.
        /// </summary>
        private void simpleButtonExcel_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = "Excel Dosyası (*.xlsx)|*.xlsx";
                sfd.FileName = "AdminYonetimi_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xlsx";
                if (sfd.ShowDialog(this) != DialogResult.OK)
                    return;

                gridControlMarketler.ExportToXlsx(sfd.FileName);
                FormMesaj.ShowBox(this, "Excel aktarımı tamamlandı.", "Bilgi", 0, FormMesaj.MesajTuru.Bilinmeyen);
            }
        }

        /// <summary>
        /// Colors single cells by market state. Each column is checked on its own, and these cell
        /// settings are applied on top of the row colors from gridViewMarketler_RowStyle.
        /// </summary>
        private void gridViewMarketler_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null)
                return;

            MarketDurumItem item = view.GetRow(e.RowHandle) as MarketDurumItem;
            if (item == null)
                return;

            // The private code cell is highlighted and bolded when
            // MarketDurumItem.OzelKodIleKapaliMi returns true for the market's private code.
            if (e.Column == gridColumnAmbarOzelKod && MarketDurumItem.OzelKodIleKapaliMi(item.AmbarOzelKod))
            {
                e.Appearance.BackColor = Color.FromArgb(255, 236, 179);
                e.Appearance.ForeColor = Color.FromArgb(120, 72, 0);
                // Builds a bold copy of the cell font, or of the grid's row font when the cell has
                // none.
                e.Appearance.Font = new Font(e.Appearance.Font ?? gridViewMarketler.Appearance.Row.Font, FontStyle.Bold);
            }

            if (e.Column == gridColumnKapaliMarket && item.KapaliMiEfektif)
            {
                e.Appearance.BackColor = Color.FromArgb(220, 225, 232);
                e.Appearance.ForeColor = Color.FromArgb(70, 78, 90);
            }

            // The online cell has three states: closed markets first, then online, then offline,
            // so a closed market never gets the online or offline color.
            if (e.Column == gridColumnCevrimici)
            {
                if (item.KapaliMiEfektif)
                    e.Appearance.BackColor = Color.FromArgb(220, 225, 232);
                else if (item.Cevrimici)
                    e.Appearance.BackColor = Color.FromArgb(212, 237, 218);
                else
                    e.Appearance.BackColor = Color.FromArgb(248, 215, 218);
            }

            if (e.Column == gridColumnSon5DkBilgiAl)
            {
                if (item.Son5DkBilgiAlindi)
                    e.Appearance.BackColor = Color.FromArgb(212, 237, 218);
                else
                    e.Appearance.BackColor = Color.FromArgb(255, 243, 205);
            }

            if (e.Column == gridColumnSonHataMesaji && !string.IsNullOrWhiteSpace(item.SonHataMesaji))
            {
                e.Appearance.BackColor = Color.FromArgb(255, 224, 224);
                e.Appearance.ForeColor = Color.FromArgb(156, 0, 6);
            }

            // Matches status substrings ignoring case, in order, so the first match wins: text
            // with "Gecikti" gets the first style even if it also contains "gönderildi". Text
            // matching none of the words keeps the row colors.
            if (e.Column == gridColumnTetikDurum)
            {
                string durum = item.SonBilgiAlTetikDurum ?? "";
                if (durum.IndexOf("Gecikti", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    e.Appearance.BackColor = Color.FromArgb(255, 224, 224);
                    e.Appearance.ForeColor = Color.FromArgb(156, 0, 6);
                }
                else if (durum.IndexOf("Bekleniyor", StringComparison.OrdinalIgnoreCase) >= 0 || durum.IndexOf("gönderildi", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    e.Appearance.BackColor = Color.FromArgb(255, 243, 205);
                    e.Appearance.ForeColor = Color.FromArgb(133, 100, 4);
                }
                else if (durum.IndexOf("İşlendi", StringComparison.OrdinalIgnoreCase) >= 0 || durum.IndexOf("Basarili", StringComparison.OrdinalIgnoreCase) >= 0 || durum.IndexOf("Başarılı", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    e.Appearance.BackColor = Color.FromArgb(212, 237, 218);
                    e.Appearance.ForeColor = Color.FromArgb(15, 81, 50);
                }
            }

            // Same order rule: "Updater hata" gets the first style, because "hata" is checked
            // before "updater".
            if (e.Column == gridColumnGuncellemeDurum)
            {
                string durum = item.SonGuncellemeDurum ?? "";
                if (durum.IndexOf("hata", StringComparison.OrdinalIgnoreCase) >= 0 || durum.IndexOf("bulunamadı", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    e.Appearance.BackColor = Color.FromArgb(255, 224, 224);
                    e.Appearance.ForeColor = Color.FromArgb(156, 0, 6);
                }
                else if (durum.IndexOf("tetik", StringComparison.OrdinalIgnoreCase) >= 0 || durum.IndexOf("başladı", StringComparison.OrdinalIgnoreCase) >= 0 || durum.IndexOf("başlatıldı", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    e.Appearance.BackColor = Color.FromArgb(255, 243, 205);
                    e.Appearance.ForeColor = Color.FromArgb(133, 100, 4);
                }
                else if (durum.IndexOf("güncel", StringComparison.OrdinalIgnoreCase) >= 0 || durum.IndexOf("updater", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    e.Appearance.BackColor = Color.FromArgb(212, 237, 218);
                    e.Appearance.ForeColor = Color.FromArgb(15, 81, 50);
                }
            }

            // After the failure and in-progress checks, any other non-empty sync status gets the
            // third style; an empty status keeps the row colors.
            if (e.Column == gridColumnSonSenkronDurum)
            {
                string durum = item.SonSenkronDurum ?? "";
                if (durum.IndexOf("hata", StringComparison.OrdinalIgnoreCase) >= 0 || durum.IndexOf("başarısız", StringComparison.OrdinalIgnoreCase) >= 0 || durum.IndexOf("basarisiz", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    e.Appearance.BackColor = Color.FromArgb(255, 224, 224);
                    e.Appearance.ForeColor = Color.FromArgb(156, 0, 6);
                }
                else if (durum.IndexOf("başladı", StringComparison.OrdinalIgnoreCase) >= 0 || durum.IndexOf("alınıyor", StringComparison.OrdinalIgnoreCase) >= 0 || durum.IndexOf("gönderiliyor", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    e.Appearance.BackColor = Color.FromArgb(255, 243, 205);
                    e.Appearance.ForeColor = Color.FromArgb(133, 100, 4);
                }
                else if (!string.IsNullOrWhiteSpace(durum))
                {
                    e.Appearance.BackColor = Color.FromArgb(212, 237, 218);
                    e.Appearance.ForeColor = Color.FromArgb(15, 81, 50);
                }
            }
        }

        /// <summary>
        /// Colors whole rows. Later assignments overwrite BackColor, so the order sets priority: a
        /// late trigger beats a pending notification, which beats the closed or online color.
        /// Negative handles are not data rows and are skipped.
        /// </summary>
        private void gridViewMarketler_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null || e.RowHandle < 0)
                return;

            MarketDurumItem item = view.GetRow(e.RowHandle) as MarketDurumItem;
            if (item == null)
                return;

            if (item.KapaliMiEfektif)
            {
                e.Appearance.BackColor = Color.FromArgb(235, 238, 242);
                e.Appearance.ForeColor = Color.FromArgb(90, 98, 110);
            }
            else if (item.Cevrimici)
            {
                e.Appearance.BackColor = Color.FromArgb(244, 252, 247);
            }

            // A pending notification only colors open markets; a closed market keeps its closed
            // color even with queued messages.
            if (item.BekleyenBildirimVar && !item.KapaliMiEfektif)
            {
                e.Appearance.BackColor = Color.FromArgb(255, 249, 230);
            }

            if (!string.IsNullOrWhiteSpace(item.SonBilgiAlTetikDurum) && item.SonBilgiAlTetikDurum.IndexOf("Gecikti", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                e.Appearance.BackColor = Color.FromArgb(255, 235, 238);
            }
        }

        /// <summary>
        /// Template "2", "3" or "4" puts a fixed sentence in front of the trimmed text; any other
        /// value, including null, returns the trimmed text unchanged.
        /// </summary>
        private string UygulaMesajSablonu(string sablonSecim, string serbestMesaj)
        {
            string mesaj = (serbestMesaj ?? string.Empty).Trim();
            switch ((sablonSecim ?? string.Empty).Trim())
            {
                case "2": return "Kasa kapatma kontrolü yapınız. " + mesaj;
                case "3": return "Güncelleme yayınlandı, lütfen uygulamayı yeniden başlatın. " + mesaj;
                case "4": return "Merkezden değişen verileri al komutu gönderildi, lütfen sonucu takip ediniz. " + mesaj;
                default: return mesaj;
            }
        }

        /// <summary>
        /// Key used by the dictionaries and the queue lookup; only a null market gives the empty
        /// string.
        /// </summary>
        private static string MarketKey(MarketDurumItem market)
        {
            if (market == null)
                return "";

            return MarketKey(market.TakipAmbarKodu, market.MarketCariKodu);
        }

        /// <summary>
        /// Trims both codes, joins them with a pipe and upper-cases the result invariantly: " a01 "
        /// and "c5" give "A01|C5", and a market without an account code gives "A01|".
        /// </summary>
        private static string MarketKey(string ambarKodu, string marketCariKodu)
        {
            return ((ambarKodu ?? "").Trim() + "|" + (marketCariKodu ?? "").Trim()).ToUpperInvariant();
        }

        /// <summary>
        /// Adds one to the market's count, starting at 1 when there is no entry yet; a null market
        /// is ignored.
        /// </summary>
        private void SayacArttir(Dictionary<string, int> map, MarketDurumItem market)
        {
            string key = MarketKey(market);
            if (key == "")
                return;

            int value;
            map[key] = map.TryGetValue(key, out value) ? value + 1 : 1;
        }

        /// <summary>
        /// Appends one tab-separated line: time, status, warehouse code, user, machine name and
        /// message. A failure to write is only recorded in the technical log.
        /// </summary>
        private void LogYaz(string durum, string ambarKodu, string mesaj, string kullanici)
        {
            try
            {
                string klasor = Path.GetDirectoryName(_adminLogPath);
                Directory.CreateDirectory(klasor ?? Application.StartupPath);
                string satir = string.Format("{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}\t{3}\t{4}\t{5}", DateTime.Now, durum, ambarKodu ?? "", kullanici ?? "", Environment.MachineName, mesaj ?? "");
                File.AppendAllLines(_adminLogPath, new[] { satir });
            }
            catch (Exception ex)
            {
                TeknikLogYaz("Admin bildirim log yazma", ex);
            }
        }

        /// <summary>
        /// Appends a queue line: round-trip time, warehouse code, account code, user and message,
        /// separated by pipes. Line breaks in the message become spaces so one message stays on one
        /// line.
        /// </summary>
        private void KuyrugaEkle(string ambarKodu, string marketCariKodu, string mesaj, string kullanici)
        {
            try
            {
                string klasor = Path.GetDirectoryName(_kuyrukPath);
                Directory.CreateDirectory(klasor ?? Application.StartupPath);
                string satir = string.Format("{0}|{1}|{2}|{3}|{4}", DateTime.Now.ToString("o"), ambarKodu ?? "", marketCariKodu ?? "", kullanici ?? "", (mesaj ?? "").Replace("\r", " ").Replace("\n", " "));
                File.AppendAllLines(_kuyrukPath, new[] { satir });
            }
            catch (Exception ex)
            {
                TeknikLogYaz("Admin bildirim kuyruğa ekleme", ex);
            }
        }

        /// <summary>
        /// Reports whether the queue file holds a line for this market. Five-field lines match by
        /// the full MarketKey; any read error returns false so a refresh still goes through.
        /// </summary>
        private bool KuyruktaBekleyenVar(MarketDurumItem market)
        {
            try
            {
                if (market == null || string.IsNullOrWhiteSpace(market.TakipAmbarKodu) || !File.Exists(_kuyrukPath))
                    return false;

                string key = MarketKey(market);
                return File.ReadAllLines(_kuyrukPath).Any(x =>
                {
                    string[] p = (x ?? "").Split('|');
                    if (p.Length >= 5)
                        return MarketKey(p[1], p[2]) == key;
                    // Eski biçimli (cari kodsuz) kuyruk kayıtları yalnızca cari kodu boş marketle eşleşir.
                    if (p.Length >= 4 && string.Equals((p[1] ?? "").Trim(), (market.TakipAmbarKodu ?? "").Trim(), StringComparison.OrdinalIgnoreCase))
                        return string.IsNullOrWhiteSpace(market.MarketCariKodu);
                    return false;
                });
            }
            catch (Exception ex)
            {
                TeknikLogYaz("Admin bildirim kuyruk kontrolü", ex);
                return false;
            }
        }

        /// <summary>
        /// Resends every queued notification synchronously and rewrites the file with the lines
        /// that failed again. Lines with fewer than four fields are not kept, and the whole run is
        /// skipped when the file is missing or empty.
        /// </summary>
        private void KuyruguGondermeyiDene()
        {
            try
            {
                if (!File.Exists(_kuyrukPath))
                    return;

                List<string> satirlar = File.ReadAllLines(_kuyrukPath).ToList();
                if (satirlar.Count == 0)
                    return;

                string plasiyerKodu = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.KullaniciAdi ?? "" : "";
                List<string> kalanlar = new List<string>();
                foreach (string satir in satirlar)
                {
                    string[] p = (satir ?? "").Split('|');
                    if (p.Length < 4)
                        continue;

                    string ambarKodu = p[1];
                    // A four-field line carries no account code, so an empty code is sent and the
                    // message is in the fourth field instead of the fifth.
                    string marketCariKodu = p.Length >= 5 ? p[2] : "";
                    string mesaj = p.Length >= 5 ? p[4] : p[3];
                    bool gonderildi = AdminYonetimiServiceClient.MarketBildirimGonder(plasiyerKodu, ambarKodu, mesaj, marketCariKodu);
                    if (!gonderildi)
                        kalanlar.Add(satir);
                }

                // Rewrites the file in one step; when every line was sent, the file remains but is
                // empty.
                File.WriteAllLines(_kuyrukPath, kalanlar);
            }
            catch (Exception ex)
            {
                TeknikLogYaz("Admin bildirim kuyruğu gönderme", ex);
            }
        }

        /// <summary>
        /// Appends the error with its full exception text to AdminTeknikLog.txt; a failure here is
        /// swallowed, so logging never throws into the caller.
        /// </summary>
        private void TeknikLogYaz(string kaynak, Exception ex)
        {
            try
            {
                string klasor = Path.Combine(Application.StartupPath, "Logs", "AdminYonetimi");
                Directory.CreateDirectory(klasor);
                string dosya = Path.Combine(klasor, "AdminTeknikLog.txt");
                string satir = string.Format("{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}", DateTime.Now, kaynak ?? "", ex == null ? "Bilinmeyen hata" : ex.ToString());
                File.AppendAllLines(dosya, new[] { satir });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only the row menu is replaced; header and other grid menus keep their default behavior.
        /// Setting Allow to false stops the grid from showing its own row menu after this one.
        /// </summary>
        private void gridViewMarketler_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            if (e.MenuType != GridMenuType.Row)
                return;

            // Satır menüsünde DevExpress'in varsayılan öğeleri yerine market işlem menüsü gösterilir.
            _marketIslemMenusu.Show(Cursor.Position);
            e.Allow = false;
        }

        /// <summary>
        /// Hit-tests the mouse position so a double-click on headers, the find panel or empty space
        /// does not open the dialog.
        /// </summary>
        private void gridViewMarketler_DoubleClick(object sender, EventArgs e)
        {
            Point pt = gridControlMarketler.PointToClient(Control.MousePosition);
            GridHitInfo hit = gridViewMarketler.CalcHitInfo(pt);
            if (!hit.InRow && !hit.InRowCell)
                return;

            SeciliMarketIslemleriFormunuAc();
        }

        /// <summary>
        /// Disposes the designer container when present and the auto refresh timer, which is
        /// created in a field initializer rather than in the container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
                _otoYenileTimer.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout: the header panel with buttons, filter and auto-refresh
        /// controls, the status label, the color legend panel and the grid with its first 20
        /// columns. It also wires the button, combo box, check box, Shown and FormClosing handlers
        /// that the constructor's initial values trigger.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControlUst = new DevExpress.XtraEditors.PanelControl();
            this.labelControlBaslik = new DevExpress.XtraEditors.LabelControl();
            this.labelControlAltBaslik = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonYenile = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonTetikle = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAnyDesk = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSql = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonKonum = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonExcel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonStokMinMax = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonFiyatYonetimi = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonPerakendeOdemeTipleri = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlFiltre = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditFiltre = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlOto = new DevExpress.XtraEditors.LabelControl();
            this.checkEditOtoYenile = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxEditOtoYenile = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlDurum = new DevExpress.XtraEditors.LabelControl();
            this.panelControlAlt = new DevExpress.XtraEditors.PanelControl();
            this.labelControlRenkAciklama = new DevExpress.XtraEditors.LabelControl();
            this.gridControlMarketler = new DevExpress.XtraGrid.GridControl();
            this.gridViewMarketler = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnAmbarKodu = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAmbarAdi = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAmbarOzelKod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnKapaliMarket = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCevrimici = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSon5DkBilgiAl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnGecikmeDakika = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSonGorulme = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSonBilgiAl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSonBilgiGonder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSonKapanis = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnIlkAcilis = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnConfigGuncelleme = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnVersiyon = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSonTetik = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTetikIslendi = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTetikDurum = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSonHataMesaji = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnHata24Saat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnBasarisizBildirim = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlUst)).BeginInit();
            this.panelControlUst.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditFiltre.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOtoYenile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOtoYenile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlAlt)).BeginInit();
            this.panelControlAlt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMarketler)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMarketler)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlUst
            // 
            this.panelControlUst.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControlUst.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(34)))), ((int)(((byte)(57)))));
            this.panelControlUst.Appearance.Options.UseBackColor = true;
            this.panelControlUst.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlUst.Controls.Add(this.labelControlBaslik);
            this.panelControlUst.Controls.Add(this.labelControlAltBaslik);
            this.panelControlUst.Controls.Add(this.simpleButtonYenile);
            this.panelControlUst.Controls.Add(this.simpleButtonTetikle);
            this.panelControlUst.Controls.Add(this.simpleButtonAnyDesk);
            this.panelControlUst.Controls.Add(this.simpleButtonSql);
            this.panelControlUst.Controls.Add(this.simpleButtonKonum);
            this.panelControlUst.Controls.Add(this.simpleButtonExcel);
            this.panelControlUst.Controls.Add(this.simpleButtonStokMinMax);
            this.panelControlUst.Controls.Add(this.simpleButtonFiyatYonetimi);
            this.panelControlUst.Controls.Add(this.simpleButtonPerakendeOdemeTipleri);
            this.panelControlUst.Controls.Add(this.labelControlFiltre);
            this.panelControlUst.Controls.Add(this.comboBoxEditFiltre);
            this.panelControlUst.Controls.Add(this.labelControlOto);
            this.panelControlUst.Controls.Add(this.checkEditOtoYenile);
            this.panelControlUst.Controls.Add(this.comboBoxEditOtoYenile);
            this.panelControlUst.Controls.Add(this.labelControlDurum);
            this.panelControlUst.Location = new System.Drawing.Point(10, 10);
            this.panelControlUst.Name = "panelControlUst";
            this.panelControlUst.Size = new System.Drawing.Size(1330, 132);
            this.panelControlUst.TabIndex = 10;
            // 
            // labelControlBaslik
            // 
            this.labelControlBaslik.Appearance.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            this.labelControlBaslik.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControlBaslik.Appearance.Options.UseFont = true;
            this.labelControlBaslik.Appearance.Options.UseForeColor = true;
            this.labelControlBaslik.Location = new System.Drawing.Point(20, 14);
            this.labelControlBaslik.Name = "labelControlBaslik";
            this.labelControlBaslik.Size = new System.Drawing.Size(208, 37);
            this.labelControlBaslik.TabIndex = 11;
            this.labelControlBaslik.Text = "Admin Yönetimi";
            // 
            // labelControlAltBaslik
            // 
            this.labelControlAltBaslik.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.labelControlAltBaslik.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(213)))), ((int)(((byte)(232)))));
            this.labelControlAltBaslik.Appearance.Options.UseFont = true;
            this.labelControlAltBaslik.Appearance.Options.UseForeColor = true;
            this.labelControlAltBaslik.Location = new System.Drawing.Point(22, 55);
            this.labelControlAltBaslik.Name = "labelControlAltBaslik";
            this.labelControlAltBaslik.Size = new System.Drawing.Size(287, 20);
            this.labelControlAltBaslik.TabIndex = 12;
            this.labelControlAltBaslik.Text = "Market durum, bilgi al ve güncelleme takibi";
            // 
            // simpleButtonYenile
            // 
            this.simpleButtonYenile.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(132)))), ((int)(((byte)(255)))));
            this.simpleButtonYenile.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.simpleButtonYenile.Appearance.ForeColor = System.Drawing.Color.White;
            this.simpleButtonYenile.Appearance.Options.UseBackColor = true;
            this.simpleButtonYenile.Appearance.Options.UseFont = true;
            this.simpleButtonYenile.Appearance.Options.UseForeColor = true;
            this.simpleButtonYenile.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.simpleButtonYenile.Location = new System.Drawing.Point(320, 36);
            this.simpleButtonYenile.Name = "simpleButtonYenile";
            this.simpleButtonYenile.Size = new System.Drawing.Size(88, 38);
            this.simpleButtonYenile.TabIndex = 0;
            this.simpleButtonYenile.Text = "Yenile";
            this.simpleButtonYenile.Click += new System.EventHandler(this.simpleButtonYenile_Click);
            // 
            // simpleButtonTetikle
            // 
            this.simpleButtonTetikle.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(135)))), ((int)(((byte)(84)))));
            this.simpleButtonTetikle.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.simpleButtonTetikle.Appearance.ForeColor = System.Drawing.Color.White;
            this.simpleButtonTetikle.Appearance.Options.UseBackColor = true;
            this.simpleButtonTetikle.Appearance.Options.UseFont = true;
            this.simpleButtonTetikle.Appearance.Options.UseForeColor = true;
            this.simpleButtonTetikle.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.simpleButtonTetikle.Location = new System.Drawing.Point(414, 36);
            this.simpleButtonTetikle.Name = "simpleButtonTetikle";
            this.simpleButtonTetikle.Size = new System.Drawing.Size(140, 38);
            this.simpleButtonTetikle.TabIndex = 1;
            this.simpleButtonTetikle.Text = "Market İşlemleri";
            this.simpleButtonTetikle.Click += new System.EventHandler(this.simpleButtonTetikle_Click);
            // 
            // simpleButtonAnyDesk
            // 
            this.simpleButtonAnyDesk.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(53)))), ((int)(((byte)(69)))));
            this.simpleButtonAnyDesk.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.simpleButtonAnyDesk.Appearance.ForeColor = System.Drawing.Color.White;
            this.simpleButtonAnyDesk.Appearance.Options.UseBackColor = true;
            this.simpleButtonAnyDesk.Appearance.Options.UseFont = true;
            this.simpleButtonAnyDesk.Appearance.Options.UseForeColor = true;
            this.simpleButtonAnyDesk.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.simpleButtonAnyDesk.Location = new System.Drawing.Point(560, 36);
            this.simpleButtonAnyDesk.Name = "simpleButtonAnyDesk";
            this.simpleButtonAnyDesk.Size = new System.Drawing.Size(118, 38);
            this.simpleButtonAnyDesk.TabIndex = 2;
            this.simpleButtonAnyDesk.Text = "AnyDesk Bağlan";
            this.simpleButtonAnyDesk.Click += new System.EventHandler(this.simpleButtonAnyDesk_Click);
            // 
            // simpleButtonSql
            // 
            this.simpleButtonSql.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(110)))), ((int)(((byte)(253)))));
            this.simpleButtonSql.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.simpleButtonSql.Appearance.ForeColor = System.Drawing.Color.White;
            this.simpleButtonSql.Appearance.Options.UseBackColor = true;
            this.simpleButtonSql.Appearance.Options.UseFont = true;
            this.simpleButtonSql.Appearance.Options.UseForeColor = true;
            this.simpleButtonSql.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.simpleButtonSql.Location = new System.Drawing.Point(684, 36);
            this.simpleButtonSql.Name = "simpleButtonSql";
            this.simpleButtonSql.Size = new System.Drawing.Size(104, 38);
            this.simpleButtonSql.TabIndex = 13;
            this.simpleButtonSql.Text = "SQL Komutu";
            this.simpleButtonSql.Click += new System.EventHandler(this.simpleButtonSql_Click);
            // 
            // simpleButtonKonum
            // 
            this.simpleButtonKonum.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(165)))), ((int)(((byte)(233)))));
            this.simpleButtonKonum.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.simpleButtonKonum.Appearance.ForeColor = System.Drawing.Color.White;
            this.simpleButtonKonum.Appearance.Options.UseBackColor = true;
            this.simpleButtonKonum.Appearance.Options.UseFont = true;
            this.simpleButtonKonum.Appearance.Options.UseForeColor = true;
            this.simpleButtonKonum.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.simpleButtonKonum.Location = new System.Drawing.Point(794, 36);
            this.simpleButtonKonum.Name = "simpleButtonKonum";
            this.simpleButtonKonum.Size = new System.Drawing.Size(92, 38);
            this.simpleButtonKonum.TabIndex = 14;
            this.simpleButtonKonum.Text = "Konum";
            this.simpleButtonKonum.Click += new System.EventHandler(this.simpleButtonKonum_Click);
            // 
            // simpleButtonExcel
            // 
            this.simpleButtonExcel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(91)))), ((int)(((byte)(114)))));
            this.simpleButtonExcel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.simpleButtonExcel.Appearance.ForeColor = System.Drawing.Color.White;
            this.simpleButtonExcel.Appearance.Options.UseBackColor = true;
            this.simpleButtonExcel.Appearance.Options.UseFont = true;
            this.simpleButtonExcel.Appearance.Options.UseForeColor = true;
            this.simpleButtonExcel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.simpleButtonExcel.Location = new System.Drawing.Point(892, 36);
            this.simpleButtonExcel.Name = "simpleButtonExcel";
            this.simpleButtonExcel.Size = new System.Drawing.Size(102, 38);
            this.simpleButtonExcel.TabIndex = 3;
            this.simpleButtonExcel.Text = "Excel Aktar";
            this.simpleButtonExcel.Click += new System.EventHandler(this.simpleButtonExcel_Click);
            // 
            // simpleButtonStokMinMax
            // 
            this.simpleButtonStokMinMax.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(111)))), ((int)(((byte)(66)))), ((int)(((byte)(193)))));
            this.simpleButtonStokMinMax.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.simpleButtonStokMinMax.Appearance.ForeColor = System.Drawing.Color.White;
            this.simpleButtonStokMinMax.Appearance.Options.UseBackColor = true;
            this.simpleButtonStokMinMax.Appearance.Options.UseFont = true;
            this.simpleButtonStokMinMax.Appearance.Options.UseForeColor = true;
            this.simpleButtonStokMinMax.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.simpleButtonStokMinMax.Location = new System.Drawing.Point(320, 78);
            this.simpleButtonStokMinMax.Name = "simpleButtonStokMinMax";
            this.simpleButtonStokMinMax.Size = new System.Drawing.Size(126, 28);
            this.simpleButtonStokMinMax.TabIndex = 15;
            this.simpleButtonStokMinMax.Text = "Min/Max Stok";
            this.simpleButtonStokMinMax.Click += new System.EventHandler(this.simpleButtonStokMinMax_Click);
            // 
            // simpleButtonFiyatYonetimi
            // 
            this.simpleButtonFiyatYonetimi.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(135)))), ((int)(((byte)(84)))));
            this.simpleButtonFiyatYonetimi.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.simpleButtonFiyatYonetimi.Appearance.ForeColor = System.Drawing.Color.White;
            this.simpleButtonFiyatYonetimi.Appearance.Options.UseBackColor = true;
            this.simpleButtonFiyatYonetimi.Appearance.Options.UseFont = true;
            this.simpleButtonFiyatYonetimi.Appearance.Options.UseForeColor = true;
            this.simpleButtonFiyatYonetimi.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.simpleButtonFiyatYonetimi.Location = new System.Drawing.Point(452, 78);
            this.simpleButtonFiyatYonetimi.Name = "simpleButtonFiyatYonetimi";
            this.simpleButtonFiyatYonetimi.Size = new System.Drawing.Size(126, 28);
            this.simpleButtonFiyatYonetimi.TabIndex = 16;
            this.simpleButtonFiyatYonetimi.Text = "Fiyat Yönetimi";
            this.simpleButtonFiyatYonetimi.Click += new System.EventHandler(this.simpleButtonFiyatYonetimi_Click);
            // 
            // simpleButtonPerakendeOdemeTipleri
            // 
            this.simpleButtonPerakendeOdemeTipleri.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(110)))), ((int)(((byte)(253)))));
            this.simpleButtonPerakendeOdemeTipleri.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.simpleButtonPerakendeOdemeTipleri.Appearance.ForeColor = System.Drawing.Color.White;
            this.simpleButtonPerakendeOdemeTipleri.Appearance.Options.UseBackColor = true;
            this.simpleButtonPerakendeOdemeTipleri.Appearance.Options.UseFont = true;
            this.simpleButtonPerakendeOdemeTipleri.Appearance.Options.UseForeColor = true;
            this.simpleButtonPerakendeOdemeTipleri.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.simpleButtonPerakendeOdemeTipleri.Location = new System.Drawing.Point(584, 78);
            this.simpleButtonPerakendeOdemeTipleri.Name = "simpleButtonPerakendeOdemeTipleri";
            this.simpleButtonPerakendeOdemeTipleri.Size = new System.Drawing.Size(150, 28);
            this.simpleButtonPerakendeOdemeTipleri.TabIndex = 17;
            this.simpleButtonPerakendeOdemeTipleri.Text = "Ödeme Tipleri";
            this.simpleButtonPerakendeOdemeTipleri.Click += new System.EventHandler(this.simpleButtonPerakendeOdemeTipleri_Click);
            // 
            // labelControlFiltre
            // 
            this.labelControlFiltre.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.5F, System.Drawing.FontStyle.Bold);
            this.labelControlFiltre.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(213)))), ((int)(((byte)(232)))));
            this.labelControlFiltre.Appearance.Options.UseFont = true;
            this.labelControlFiltre.Appearance.Options.UseForeColor = true;
            this.labelControlFiltre.Location = new System.Drawing.Point(1010, 26);
            this.labelControlFiltre.Name = "labelControlFiltre";
            this.labelControlFiltre.Size = new System.Drawing.Size(78, 19);
            this.labelControlFiltre.TabIndex = 5;
            this.labelControlFiltre.Text = "Liste Filtresi";
            // 
            // comboBoxEditFiltre
            // 
            this.comboBoxEditFiltre.Location = new System.Drawing.Point(1010, 49);
            this.comboBoxEditFiltre.Name = "comboBoxEditFiltre";
            this.comboBoxEditFiltre.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.comboBoxEditFiltre.Properties.Appearance.Options.UseFont = true;
            this.comboBoxEditFiltre.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditFiltre.Properties.Items.AddRange(new object[] {
            "Tümü",
            "Açık Marketler",
            "Kapalı Marketler"});
            this.comboBoxEditFiltre.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditFiltre.Size = new System.Drawing.Size(135, 26);
            this.comboBoxEditFiltre.TabIndex = 4;
            this.comboBoxEditFiltre.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditFiltre_SelectedIndexChanged);
            // 
            // labelControlOto
            // 
            this.labelControlOto.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.5F, System.Drawing.FontStyle.Bold);
            this.labelControlOto.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(213)))), ((int)(((byte)(232)))));
            this.labelControlOto.Appearance.Options.UseFont = true;
            this.labelControlOto.Appearance.Options.UseForeColor = true;
            this.labelControlOto.Location = new System.Drawing.Point(1155, 26);
            this.labelControlOto.Name = "labelControlOto";
            this.labelControlOto.Size = new System.Drawing.Size(129, 19);
            this.labelControlOto.TabIndex = 8;
            this.labelControlOto.Text = "Otomatik Yenileme";
            // 
            // checkEditOtoYenile
            // 
            this.checkEditOtoYenile.Location = new System.Drawing.Point(1155, 49);
            this.checkEditOtoYenile.Name = "checkEditOtoYenile";
            this.checkEditOtoYenile.Properties.Appearance.ForeColor = System.Drawing.Color.White;
            this.checkEditOtoYenile.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditOtoYenile.Properties.Caption = "Oto";
            this.checkEditOtoYenile.Size = new System.Drawing.Size(54, 24);
            this.checkEditOtoYenile.TabIndex = 6;
            this.checkEditOtoYenile.CheckedChanged += new System.EventHandler(this.checkEditOtoYenile_CheckedChanged);
            // 
            // comboBoxEditOtoYenile
            // 
            this.comboBoxEditOtoYenile.Location = new System.Drawing.Point(1214, 48);
            this.comboBoxEditOtoYenile.Name = "comboBoxEditOtoYenile";
            this.comboBoxEditOtoYenile.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.comboBoxEditOtoYenile.Properties.Appearance.Options.UseFont = true;
            this.comboBoxEditOtoYenile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditOtoYenile.Properties.Items.AddRange(new object[] {
            "5 sn",
            "10 sn",
            "30 sn",
            "60 sn",
            "120 sn"});
            this.comboBoxEditOtoYenile.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditOtoYenile.Size = new System.Drawing.Size(70, 26);
            this.comboBoxEditOtoYenile.TabIndex = 7;
            this.comboBoxEditOtoYenile.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditOtoYenile_SelectedIndexChanged);
            // 
            // labelControlDurum
            // 
            this.labelControlDurum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlDurum.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(48)))), ((int)(((byte)(79)))));
            this.labelControlDurum.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.labelControlDurum.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(240)))), ((int)(((byte)(249)))));
            this.labelControlDurum.Appearance.Options.UseBackColor = true;
            this.labelControlDurum.Appearance.Options.UseFont = true;
            this.labelControlDurum.Appearance.Options.UseForeColor = true;
            this.labelControlDurum.Appearance.Options.UseTextOptions = true;
            this.labelControlDurum.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControlDurum.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControlDurum.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlDurum.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.labelControlDurum.Location = new System.Drawing.Point(20, 108);
            this.labelControlDurum.Name = "labelControlDurum";
            this.labelControlDurum.Padding = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.labelControlDurum.Size = new System.Drawing.Size(1290, 20);
            this.labelControlDurum.TabIndex = 3;
            this.labelControlDurum.Text = "Durum bekleniyor";
            // 
            // panelControlAlt
            // 
            this.panelControlAlt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControlAlt.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(250)))), ((int)(((byte)(252)))));
            this.panelControlAlt.Appearance.Options.UseBackColor = true;
            this.panelControlAlt.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlAlt.Controls.Add(this.labelControlRenkAciklama);
            this.panelControlAlt.Location = new System.Drawing.Point(10, 728);
            this.panelControlAlt.Name = "panelControlAlt";
            this.panelControlAlt.Size = new System.Drawing.Size(1330, 30);
            this.panelControlAlt.TabIndex = 11;
            // 
            // labelControlRenkAciklama
            // 
            this.labelControlRenkAciklama.AllowHtmlString = true;
            this.labelControlRenkAciklama.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.labelControlRenkAciklama.Appearance.Options.UseFont = true;
            this.labelControlRenkAciklama.Location = new System.Drawing.Point(14, 6);
            this.labelControlRenkAciklama.Name = "labelControlRenkAciklama";
            this.labelControlRenkAciklama.Size = new System.Drawing.Size(202, 20);
            this.labelControlRenkAciklama.TabIndex = 9;
            this.labelControlRenkAciklama.Text = "<color=#198754>● Aktif</color>   <color=#ffc107>● Bekleyen</color>   <color=#dc3" +
    "545>● Sorun</color>";
            // 
            // gridControlMarketler
            // 
            this.gridControlMarketler.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControlMarketler.Location = new System.Drawing.Point(10, 152);
            this.gridControlMarketler.MainView = this.gridViewMarketler;
            this.gridControlMarketler.Name = "gridControlMarketler";
            this.gridControlMarketler.Size = new System.Drawing.Size(1330, 566);
            this.gridControlMarketler.TabIndex = 3;
            this.gridControlMarketler.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewMarketler});
            // 
            // gridViewMarketler
            // 
            this.gridViewMarketler.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
            this.gridViewMarketler.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewMarketler.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(233)))), ((int)(((byte)(255)))));
            this.gridViewMarketler.Appearance.FocusedRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(34)))), ((int)(((byte)(57)))));
            this.gridViewMarketler.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewMarketler.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewMarketler.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(238)))), ((int)(((byte)(247)))));
            this.gridViewMarketler.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 8.5F, System.Drawing.FontStyle.Bold);
            this.gridViewMarketler.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(50)))), ((int)(((byte)(75)))));
            this.gridViewMarketler.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridViewMarketler.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridViewMarketler.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridViewMarketler.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridViewMarketler.Appearance.Row.Options.UseFont = true;
            this.gridViewMarketler.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnAmbarKodu,
            this.gridColumnAmbarAdi,
            this.gridColumnAmbarOzelKod,
            this.gridColumnKapaliMarket,
            this.gridColumnCevrimici,
            this.gridColumnSon5DkBilgiAl,
            this.gridColumnGecikmeDakika,
            this.gridColumnSonGorulme,
            this.gridColumnSonBilgiAl,
            this.gridColumnSonBilgiGonder,
            this.gridColumnSonKapanis,
            this.gridColumnIlkAcilis,
            this.gridColumnConfigGuncelleme,
            this.gridColumnVersiyon,
            this.gridColumnSonTetik,
            this.gridColumnTetikIslendi,
            this.gridColumnTetikDurum,
            this.gridColumnSonHataMesaji,
            this.gridColumnHata24Saat,
            this.gridColumnBasarisizBildirim});
            this.gridViewMarketler.GridControl = this.gridControlMarketler;
            this.gridViewMarketler.Name = "gridViewMarketler";
            this.gridViewMarketler.OptionsBehavior.Editable = false;
            this.gridViewMarketler.OptionsCustomization.AllowGroup = false;
            this.gridViewMarketler.OptionsEditForm.PopupEditFormWidth = 700;
            this.gridViewMarketler.OptionsMenu.ShowConditionalFormattingItem = true;
            this.gridViewMarketler.OptionsView.ColumnAutoWidth = false;
            this.gridViewMarketler.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewMarketler.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewMarketler.OptionsView.ShowGroupPanel = false;
            this.gridViewMarketler.OptionsView.ShowIndicator = false;
            // 
            // gridColumnAmbarKodu
            // 
            this.gridColumnAmbarKodu.Caption = "Ambar Kodu";
            this.gridColumnAmbarKodu.FieldName = "AmbarKodu";
            this.gridColumnAmbarKodu.MinWidth = 22;
            this.gridColumnAmbarKodu.Name = "gridColumnAmbarKodu";
            this.gridColumnAmbarKodu.Visible = true;
            this.gridColumnAmbarKodu.VisibleIndex = 0;
            this.gridColumnAmbarKodu.Width = 79;
            // 
            // gridColumnAmbarAdi
            // 
            this.gridColumnAmbarAdi.Caption = "Ambar Adı";
            this.gridColumnAmbarAdi.FieldName = "AmbarAdi";
            this.gridColumnAmbarAdi.MinWidth = 22;
            this.gridColumnAmbarAdi.Name = "gridColumnAmbarAdi";
            this.gridColumnAmbarAdi.Visible = true;
            this.gridColumnAmbarAdi.VisibleIndex = 1;
            this.gridColumnAmbarAdi.Width = 157;
            // 
            // gridColumnAmbarOzelKod
            // 
            this.gridColumnAmbarOzelKod.Caption = "Ambar ÖzelKod";
            this.gridColumnAmbarOzelKod.FieldName = "AmbarOzelKod";
            this.gridColumnAmbarOzelKod.MinWidth = 22;
            this.gridColumnAmbarOzelKod.Name = "gridColumnAmbarOzelKod";
            this.gridColumnAmbarOzelKod.Visible = true;
            this.gridColumnAmbarOzelKod.VisibleIndex = 2;
            this.gridColumnAmbarOzelKod.Width = 105;
            // 
            // gridColumnKapaliMarket
            // 
            this.gridColumnKapaliMarket.Caption = "Kapalı Market";
            this.gridColumnKapaliMarket.FieldName = "KapaliMiEfektif";
            this.gridColumnKapaliMarket.MinWidth = 22;
            this.gridColumnKapaliMarket.Name = "gridColumnKapaliMarket";
            this.gridColumnKapaliMarket.Visible = true;
            this.gridColumnKapaliMarket.VisibleIndex = 3;
            this.gridColumnKapaliMarket.Width = 79;
            // 
            // gridColumnCevrimici
            // 
            this.gridColumnCevrimici.Caption = "Çevrimiçi";
            this.gridColumnCevrimici.FieldName = "Cevrimici";
            this.gridColumnCevrimici.MinWidth = 22;
            this.gridColumnCevrimici.Name = "gridColumnCevrimici";
            this.gridColumnCevrimici.Visible = true;
            this.gridColumnCevrimici.VisibleIndex = 4;
            this.gridColumnCevrimici.Width = 66;
            // 
            // gridColumnSon5DkBilgiAl
            // 
            this.gridColumnSon5DkBilgiAl.Caption = "Son 5 Dk Bilgi Al";
            this.gridColumnSon5DkBilgiAl.FieldName = "Son5DkBilgiAlindi";
            this.gridColumnSon5DkBilgiAl.MinWidth = 22;
            this.gridColumnSon5DkBilgiAl.Name = "gridColumnSon5DkBilgiAl";
            this.gridColumnSon5DkBilgiAl.Visible = true;
            this.gridColumnSon5DkBilgiAl.VisibleIndex = 5;
            this.gridColumnSon5DkBilgiAl.Width = 96;
            // 
            // gridColumnGecikmeDakika
            // 
            this.gridColumnGecikmeDakika.Caption = "Gecikme (dk)";
            this.gridColumnGecikmeDakika.FieldName = "GecikmeDakika";
            this.gridColumnGecikmeDakika.MinWidth = 22;
            this.gridColumnGecikmeDakika.Name = "gridColumnGecikmeDakika";
            this.gridColumnGecikmeDakika.Visible = true;
            this.gridColumnGecikmeDakika.VisibleIndex = 6;
            this.gridColumnGecikmeDakika.Width = 90;
            // 
            // gridColumnSonGorulme
            // 
            this.gridColumnSonGorulme.Caption = "Son Görülme";
            this.gridColumnSonGorulme.FieldName = "SonGorulmeZamani";
            this.gridColumnSonGorulme.MinWidth = 22;
            this.gridColumnSonGorulme.Name = "gridColumnSonGorulme";
            this.gridColumnSonGorulme.Visible = true;
            this.gridColumnSonGorulme.VisibleIndex = 7;
            this.gridColumnSonGorulme.Width = 114;
            // 
            // gridColumnSonBilgiAl
            // 
            this.gridColumnSonBilgiAl.Caption = "Son Bilgi Al";
            this.gridColumnSonBilgiAl.FieldName = "SonBilgiAlmaZamani";
            this.gridColumnSonBilgiAl.MinWidth = 22;
            this.gridColumnSonBilgiAl.Name = "gridColumnSonBilgiAl";
            this.gridColumnSonBilgiAl.Visible = true;
            this.gridColumnSonBilgiAl.VisibleIndex = 8;
            this.gridColumnSonBilgiAl.Width = 114;
            // 
            // gridColumnSonBilgiGonder
            // 
            this.gridColumnSonBilgiGonder.Caption = "Son Bilgi Gönder";
            this.gridColumnSonBilgiGonder.FieldName = "SonBilgiGondermeZamani";
            this.gridColumnSonBilgiGonder.MinWidth = 22;
            this.gridColumnSonBilgiGonder.Name = "gridColumnSonBilgiGonder";
            this.gridColumnSonBilgiGonder.Visible = true;
            this.gridColumnSonBilgiGonder.VisibleIndex = 9;
            this.gridColumnSonBilgiGonder.Width = 114;
            // 
            // gridColumnSonKapanis
            // 
            this.gridColumnSonKapanis.Caption = "Son Kapanış";
            this.gridColumnSonKapanis.FieldName = "SonKapanisZamani";
            this.gridColumnSonKapanis.MinWidth = 22;
            this.gridColumnSonKapanis.Name = "gridColumnSonKapanis";
            this.gridColumnSonKapanis.Visible = true;
            this.gridColumnSonKapanis.VisibleIndex = 10;
            this.gridColumnSonKapanis.Width = 114;
            // 
            // gridColumnIlkAcilis
            // 
            this.gridColumnIlkAcilis.Caption = "Bilgisayar Açılışı";
            this.gridColumnIlkAcilis.FieldName = "IlkAcilisZamani";
            this.gridColumnIlkAcilis.MinWidth = 22;
            this.gridColumnIlkAcilis.Name = "gridColumnIlkAcilis";
            this.gridColumnIlkAcilis.Visible = true;
            this.gridColumnIlkAcilis.VisibleIndex = 11;
            this.gridColumnIlkAcilis.Width = 126;
            // 
            // gridColumnConfigGuncelleme
            // 
            this.gridColumnConfigGuncelleme.Caption = "Config Güncelleme";
            this.gridColumnConfigGuncelleme.FieldName = "SonConfigGuncellemeZamani";
            this.gridColumnConfigGuncelleme.MinWidth = 22;
            this.gridColumnConfigGuncelleme.Name = "gridColumnConfigGuncelleme";
            this.gridColumnConfigGuncelleme.Visible = true;
            this.gridColumnConfigGuncelleme.VisibleIndex = 12;
            this.gridColumnConfigGuncelleme.Width = 126;
            // 
            // gridColumnVersiyon
            // 
            this.gridColumnVersiyon.Caption = "Versiyon";
            this.gridColumnVersiyon.FieldName = "MarketVersiyon";
            this.gridColumnVersiyon.MinWidth = 22;
            this.gridColumnVersiyon.Name = "gridColumnVersiyon";
            this.gridColumnVersiyon.Visible = true;
            this.gridColumnVersiyon.VisibleIndex = 13;
            this.gridColumnVersiyon.Width = 105;
            // 
            // gridColumnSonTetik
            // 
            this.gridColumnSonTetik.Caption = "Son Tetik";
            this.gridColumnSonTetik.FieldName = "SonBilgiAlTetikZamani";
            this.gridColumnSonTetik.MinWidth = 22;
            this.gridColumnSonTetik.Name = "gridColumnSonTetik";
            this.gridColumnSonTetik.Visible = true;
            this.gridColumnSonTetik.VisibleIndex = 14;
            this.gridColumnSonTetik.Width = 114;
            // 
            // gridColumnTetikIslendi
            // 
            this.gridColumnTetikIslendi.Caption = "Tetik İşlendi";
            this.gridColumnTetikIslendi.FieldName = "SonBilgiAlTetikIslendiZamani";
            this.gridColumnTetikIslendi.MinWidth = 22;
            this.gridColumnTetikIslendi.Name = "gridColumnTetikIslendi";
            this.gridColumnTetikIslendi.Visible = true;
            this.gridColumnTetikIslendi.VisibleIndex = 15;
            this.gridColumnTetikIslendi.Width = 114;
            // 
            // gridColumnTetikDurum
            // 
            this.gridColumnTetikDurum.Caption = "Tetik Durum";
            this.gridColumnTetikDurum.FieldName = "SonBilgiAlTetikDurum";
            this.gridColumnTetikDurum.MinWidth = 22;
            this.gridColumnTetikDurum.Name = "gridColumnTetikDurum";
            this.gridColumnTetikDurum.Visible = true;
            this.gridColumnTetikDurum.VisibleIndex = 16;
            this.gridColumnTetikDurum.Width = 201;
            // 
            // gridColumnSonHataMesaji
            // 
            this.gridColumnSonHataMesaji.Caption = "Son Hata Mesajı";
            this.gridColumnSonHataMesaji.FieldName = "SonHataMesaji";
            this.gridColumnSonHataMesaji.MinWidth = 22;
            this.gridColumnSonHataMesaji.Name = "gridColumnSonHataMesaji";
            this.gridColumnSonHataMesaji.Visible = true;
            this.gridColumnSonHataMesaji.VisibleIndex = 17;
            this.gridColumnSonHataMesaji.Width = 227;
            // 
            // gridColumnHata24Saat
            // 
            this.gridColumnHata24Saat.Caption = "24s Hata";
            this.gridColumnHata24Saat.FieldName = "Son24SaatHataAdedi";
            this.gridColumnHata24Saat.MinWidth = 22;
            this.gridColumnHata24Saat.Name = "gridColumnHata24Saat";
            this.gridColumnHata24Saat.Visible = true;
            this.gridColumnHata24Saat.VisibleIndex = 18;
            this.gridColumnHata24Saat.Width = 70;
            // 
            // gridColumnBasarisizBildirim
            // 
            this.gridColumnBasarisizBildirim.Caption = "Başarısız Bildirim";
            this.gridColumnBasarisizBildirim.FieldName = "BasarisizBildirimAdedi";
            this.gridColumnBasarisizBildirim.MinWidth = 22;
            this.gridColumnBasarisizBildirim.Name = "gridColumnBasarisizBildirim";
            this.gridColumnBasarisizBildirim.Visible = true;
            this.gridColumnBasarisizBildirim.VisibleIndex = 19;
            this.gridColumnBasarisizBildirim.Width = 94;
            // 
            // FormAdminYonetimi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1352, 768);
            this.Controls.Add(this.panelControlAlt);
            this.Controls.Add(this.gridControlMarketler);
            this.Controls.Add(this.panelControlUst);
            this.MinimumSize = new System.Drawing.Size(1180, 720);
            this.Name = "FormAdminYonetimi";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Admin Yönetimi";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAdminYonetimi_FormClosing);
            this.Shown += new System.EventHandler(this.FormAdminYonetimi_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlUst)).EndInit();
            this.panelControlUst.ResumeLayout(false);
            this.panelControlUst.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditFiltre.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOtoYenile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOtoYenile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlAlt)).EndInit();
            this.panelControlAlt.ResumeLayout(false);
            this.panelControlAlt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMarketler)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMarketler)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
