/*
 * Runs the restaurant order screen for one table, as far as this code shows: placing the window on
 * the primary screen, adding preset note buttons, detecting complimentary tables, and sending new
 * items to the kitchen printer. The constructor builds the designer controls, wires the background
 * loader, and fills the preset note panel from app settings. Those buttons append their text to
 * the line-note memo. IsComplimentaryTable(erp, id) loads the table row and delegates to the row
 * overload, and EnsureComplimentaryTableCari finds or creates that table's account record.
 * MutfakYazdir uses GelenMasaId and the _mutfakYazdirmaCalisiyor flag, which blocks a second print
 * while one is running.
 */
using DevExpress.Office.Drawing;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit.Layout;
using ErpEntityLibrary;
using Kütüphanem;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Diagnostics.Tracing;
using System.ServiceModel.Channels;
using System.Security.Policy;

namespace ObdaRia.Restaurant
{
    public partial class FormRestaurantAdisyonYeni : XtraForm
    {
        /// <summary>
        /// Payment type id, paired with the display name on the next line.
        /// </summary>
        private const int RestaurantKapanisOdemeTipiFaturaliVeresiye = 7;
        private const string RestaurantKapanisOdemeTipiFaturaliVeresiyeAdi = "Faturalı / Veresiye";
        private bool _primaryScreenApplied;
        private bool _eAdisyonAutoSuppressedByOdenmez;
        /// <summary>
        /// GelenMasaId is the table id that MutfakYazdir passes both to the kitchen print call and
        /// to the pending-items check.
        /// </summary>
        public int GelenMasaId;
        public int? GelenKisiSayisi;
        public int? GelenGarsonId;
        public string GelenGarsonAdi;
        public int gelencariid;
        public int gelenfisid;
        private ErpEntityLibrary.Cari aktifcari;
        private DevExpress.XtraEditors.SimpleButton draggedButton;
        private bool isDragging;
        private bool altKategoriCacheHazirlandi;
        private decimal indirim;
        private ErpEntityLibrary.RestaurantAdisyonlar AktifAdisyon;
        private ErpEntityLibrary.RestaurantParametreleri param;
        private bool _inposPaymentCancelledByUser;
        private System.Windows.Forms.Timer _inposOpenAdisyonSyncTimer;
        private bool _inposOpenAdisyonSyncRunning;
        private bool _mutfakYazdirmaCalisiyor;
        private bool _adisyonYazdirmaCalisiyor;
        /// <summary>
        /// Static, so one value is shared by every instance of this form in the process rather than
        /// tracked per window.
        /// </summary>
        private static int _globalInposOpenAdisyonSyncRunning;
        private bool _inposTsmInfoShown;
        private int _pendingManualInposCloseAdisyonId;
        private int _pendingManualInposCloseOdemeTipiId;
        private string _pendingManualInposCloseCsn;
        private string _pendingManualInposCloseStatus;
        private bool _manualInposTsmCloseActive;
        private string _manualInposTsmCloseOkcSeriNo;
        private string _manualInposTsmCloseStatus;
        /// <summary>
        /// UsdKur and EurKur are overwritten each time KurlariGüncelle runs.
        /// </summary>
        private decimal UsdKur;
        private decimal EurKur;
        private int AktifAdisyonID;
        private FormKisiVeGarsonSecimi.KisiSecimSonuc AktifGarson;
        private decimal geneltutar;
        private decimal kdvTutar;
        private decimal genelgeneltutar;
        private decimal genelkdvTutar;
        private bool _kaydetIptalEdildi;
        private int aktifIkramIadeId;
        private int aktfifaciklamadetayid;
        private bool GridLayoutKaydedilmeyecek;
        private System.ComponentModel.IContainer components;
        private System.ComponentModel.BackgroundWorker backgroundWorkerAdisyonYukle;
        private DevExpress.XtraBars.FormAssistant formAssistant1;
        private DevExpress.XtraEditors.TileItem tileItem7;
        private DevExpress.XtraEditors.SimpleButton simpleButtonTumu;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAnaMenu;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAciklar;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdisyonYaz;
        private DevExpress.XtraGrid.GridControl gridControlMenulerTemplate;
        private DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView winExplorerView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnResimBase64;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainerUrunler;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private DevExpress.XtraGrid.GridControl gridControlListe;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewliste;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn13;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn14;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn15;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn16;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn17;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraEditors.SimpleButton simpleButtonMiktarArtir;
        private DevExpress.XtraEditors.SimpleButton simpleButtonIndirim;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSilme;
        private DevExpress.XtraEditors.SimpleButton simpleButtonBedelsiz;
        private DevExpress.XtraEditors.SimpleButton simpleButtonMiktarAzalt;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDuzenle;
        private DevExpress.XtraEditors.SimpleButton simpleButtonMutfagaYaz;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdisyonAc;
        private DevExpress.XtraEditors.SimpleButton simpleButtonFiyat;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn18;
        private DevExpress.XtraBars.Navigation.NavButton navButton9;
        private DevExpress.XtraBars.Navigation.NavButton navButton8;
        private DevExpress.XtraBars.Navigation.NavButton navButton2;
        private DevExpress.XtraBars.Navigation.NavButton navButton7;
        private DevExpress.XtraBars.Navigation.NavButton navButton6;
        private DevExpress.XtraBars.Navigation.NavButton navButton5;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label labelTotalTl;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraBars.Navigation.NavButton navButton4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn20;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn19;
        private System.Windows.Forms.Label labelMasa;
        private DevExpress.XtraEditors.SimpleButton simpleButtonMiktarArtirYarim;
        private DevExpress.XtraEditors.SimpleButton simpleButtonMiktarAzaltYarim;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAyar;
        private DevExpress.XtraGrid.GridControl gridControlMenuler;
        private DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView winExplorerView2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnId;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAdi;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnFiyat;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnresim;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKategorikodu;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
        private DevExpress.XtraEditors.CheckEdit checkEditFatura;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSorgula;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.SimpleButton simpleButtonFAturaKapat;
        private DevExpress.XtraEditors.SimpleButton simpleButtonFAturaKaydet;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.TextEdit textEditIlce;
        private DevExpress.XtraEditors.TextEdit textEditIl;
        private DevExpress.XtraEditors.TextEdit textEditAdres;
        private DevExpress.XtraEditors.TextEdit textEditAdiUnvan;
        private DevExpress.XtraEditors.TextEdit textEditVergiDairesi;
        private DevExpress.XtraEditors.TextEdit textEditVkNoTck;
        private DevExpress.XtraEditors.SimpleButton simpleButtonFAtura;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelAdisyonlar;
        private UserControlAdisyonItem userControlAdisyonItem1;
        private System.Windows.Forms.Label labelTotalTlMasa;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdisyonBol;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSecileniMutfagayaz;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn21;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn22;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn23;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControlYetkiKontrol;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.TextEdit textEditSifreKontrol;
        private System.Windows.Forms.Label label12;
        private DevExpress.XtraEditors.SimpleButton simpleButtonKullaniciSecimi;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonTest;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControlIkram;
        private System.Windows.Forms.Label label13;
        private DevExpress.XtraEditors.MemoEdit memoEditIkramNotu;
        private DevExpress.XtraEditors.SimpleButton simpleButtonIkramIadeKaldir;
        private DevExpress.XtraEditors.SimpleButton simpleButtonIkramKaydet;
        private DevExpress.XtraEditors.SimpleButton simpleButtonIkramKapat;
        private System.Windows.Forms.RadioButton radioButtonIade;
        private System.Windows.Forms.RadioButton radioButtonZayi;
        private System.Windows.Forms.RadioButton radioButtonIkram;
        private DevExpress.XtraEditors.SpinEdit spinEditIkramMiktar;
        private System.Windows.Forms.Label labelIkramMiktar;
        private DevExpress.XtraEditors.SimpleButton simpleButton4;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControlAciklama;
        private DevExpress.XtraEditors.MemoEdit memoEditkalemaciklama;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAciklamakapat;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAciklamaKaydet;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn24;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn25;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn26;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn27;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn28;
        private DevExpress.XtraEditors.CheckEdit checkEditGizliBelge;
        private DevExpress.XtraEditors.CheckEdit checkEditEadisyon;
        private DevExpress.Utils.Layout.StackPanel stackPanelKategori;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDigerGarson;
        private DevExpress.XtraEditors.SimpleButton simpleButtonKategoriAsagi;
        private DevExpress.XtraEditors.SimpleButton simpleButtonKategoriYukari;
        private DevExpress.XtraEditors.SimpleButton simpleButtonPaket;
        private System.Windows.Forms.Label labelMasaSüresi;
        private System.Windows.Forms.Label labelKisiSayisi;
        private System.Windows.Forms.Label labelAktifAdisyon;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem rehberDüzeniSıfırlaToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem seçiliÜrünTaşıToolStripMenuItem;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdisyonKapat;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelSecenekler;
        private System.Windows.Forms.RadioButton radioButtonOdenmez;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAciklamaTemizle;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOkcİleKapat;
        /// <summary>
        /// Evaluated once when the form is constructed; it holds null if no open form is named
        /// "FormMenu" at that moment.
        /// </summary>
        private FormMenu frmana = (FormMenu)System.Windows.Forms.Application.OpenForms["FormMenu"];
        private int dragIndex = -1;
        private string seciliKategoriKodu = "";
        private Dictionary<string, List<DevExpress.XtraEditors.SimpleButton>> acikAltKategoriButonlari = new Dictionary<string, List<DevExpress.XtraEditors.SimpleButton>>();
        private readonly Dictionary<string, List<AltKategoriMenuItem>> altKategoriCache = new Dictionary<string, List<AltKategoriMenuItem>>();
        private readonly Dictionary<string, List<FormRestaurantAdisyonMenu.RestaurantMenu>> urunFiltreCache = new Dictionary<string, List<FormRestaurantAdisyonMenu.RestaurantMenu>>();
        private string acikKategoriKodu = "";
        private List<OrderPaymentApiResponse> _lastInposPayments = new List<OrderPaymentApiResponse>();
        private readonly Dictionary<int, InposAdisyonSyncState> _inposAdisyonSyncStates = new Dictionary<int, InposAdisyonSyncState>();
        private readonly object _inposAdisyonSyncStatesLock = new object();
        private List<int> aktifIkramIadeIdleri = new List<int>();

        public FormRestaurantAdisyonYeni()
        {
            // Must run first, because every following line uses designer-created fields such as
            // the worker, the grid and the note panel, which are null before this call.
            InitializeComponent();
            // Turns on user painting with double buffering so the form is drawn off-screen and
            // then shown at once; UpdateStyles applies the new styles to the existing window.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
            // This is a static setting, so it switches off the WinForms cross-thread access check
            // for every control in the process, not only for this form.
            Control.CheckForIllegalCrossThreadCalls = false;
            // Cancellation support lets CancelAsync signal the DoWork handler; without it,
            // CancelAsync throws InvalidOperationException.
            backgroundWorkerAdisyonYukle.WorkerSupportsCancellation = true;
            backgroundWorkerAdisyonYukle.DoWork += backgroundWorkerAdisyonYukle_DoWork;
            backgroundWorkerAdisyonYukle.RunWorkerCompleted += backgroundWorkerAdisyonYukle_RunWorkerCompleted;
            // Cell-level multi-select on the order grid without a header checkbox; clicking
            // outside the checkbox selector resets the current selection.
            gridViewliste.OptionsSelection.MultiSelect = true;
            gridViewliste.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            gridViewliste.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.False;
            gridViewliste.OptionsSelection.ResetSelectionClickOutsideCheckboxSelector = true;
            // Called after InitializeComponent because it clears and fills
            // flowLayoutPanelSecenekler.
            SabitAciklamalariYukle();
            simpleButtonAciklamaTemizle.Click += simpleButtonAciklamaTemizle_Click;

        }

        private void EnsurePrimaryScreenPlacement(bool fullscreenLike = false)
        {
            // All placement errors are swallowed, so a failure leaves the window wherever it
            // already was.
            try
            {
                Screen primary = Screen.PrimaryScreen;
                if (primary == null) return;

                // Bounds covers the whole screen including the taskbar, while WorkingArea leaves
                // the taskbar out.
                Rectangle target = fullscreenLike ? primary.Bounds : primary.WorkingArea;
                // Switching to Normal first makes the bounds set below apply to the visible
                // window; a maximized window would store them only as its restore size.
                this.WindowState = FormWindowState.Normal;
                this.StartPosition = FormStartPosition.Manual;
                this.FormBorderStyle = FormBorderStyle.None;
                this.Location = target.Location;
                this.Size = target.Size;
                this.Bounds = target;
                // The minimum size is clamped to the target so it never exceeds MaximumSize. For
                // example, a 1366x728 working area gives a minimum of 1024x720, while an 800x600
                // screen gives 800x600, which fixes the size exactly.
                this.MinimumSize = new Size(Math.Min(1024, target.Width), Math.Min(720, target.Height));
                this.MaximumSize = target.Size;
                this.MaximizedBounds = fullscreenLike ? primary.Bounds : primary.WorkingArea;
                this.TopMost = false;
            }
            catch { }
        }

        private bool IsFullscreenPlacementPreferred()
        {
            // Always returns true, so any caller using it always takes the full-bounds branch.
            return true;
        }

        private void EnsureForeground()
        {
            try
            {
                this.BringToFront();
                this.Activate();
                this.Focus();
                // Setting TopMost to true and straight back to its old value lifts the window
                // above others in the z-order without leaving it pinned on top.
                bool originalTopMost = this.TopMost;
                this.TopMost = true;
                this.TopMost = originalTopMost;
            }
            catch { }
        }

        private void SabitAciklamalariYukle()
        {
            try
            {
                // Clearing first keeps a repeated call from adding duplicate buttons.
                flowLayoutPanelSecenekler.Controls.Clear();
                bool anyLoaded = false;
                // Reads keys SabitAciklama1 to SabitAciklama20, skipping any key that is missing
                // or empty. For example, if only keys 1 and 3 are set, two buttons are added, in
                // that order.
                for (int i = 1; i <= 20; i++)
                {
                    string key = "SabitAciklama" + i;
                    string val = ConfigurationManager.AppSettings[key];
                    if (!string.IsNullOrEmpty(val))
                    {
                        DevExpress.XtraEditors.SimpleButton btn = new DevExpress.XtraEditors.SimpleButton();
                        btn.Text = val;
                        btn.Size = new System.Drawing.Size(100, 40);
                        // Each button routes to SabitAciklama_Click, which appends the button's
                        // caption to the note memo.
                        btn.Click += SabitAciklama_Click;
                        btn.Appearance.BackColor = Color.LightBlue;
                        btn.Appearance.Options.UseBackColor = true;
                        btn.Margin = new System.Windows.Forms.Padding(3);
                        flowLayoutPanelSecenekler.Controls.Add(btn);
                        anyLoaded = true;
                    }
                }
                // The panel is only made visible here; when no key has a value, its visibility
                // stays as the designer set it.
                if (anyLoaded) flowLayoutPanelSecenekler.Visible = true;
            }
            catch (Exception)
            {
                // Error handling for configuration load (ignore if no keys exist)
            }
        }

        private void SabitAciklama_Click(object sender, EventArgs e)
        {
            // A sender that is not a SimpleButton is ignored.
            DevExpress.XtraEditors.SimpleButton btn = sender as DevExpress.XtraEditors.SimpleButton;
            if (btn != null)
            {
                string text = btn.Text;
                // Appends with a single space separator. For example, a memo holding "az" plus a
                // button reading "acılı" becomes "az acılı", while an empty memo simply receives
                // the button text.
                if (!string.IsNullOrEmpty(memoEditkalemaciklama.Text))
                {
                    memoEditkalemaciklama.Text += " " + text;
                }
                else
                {
                    memoEditkalemaciklama.Text = text;
                }
            }
        }
        private bool IsComplimentaryTable(ErpEntityLibrary.RestaurantMasalar masa)
        {
            // A missing table row counts as a normal, paid table.
            if (masa == null)
                return false;

            // Both spellings are compared because ordinal case folding does not equate the Turkish
            // dotted and dotless capital I, so one form alone would miss the other spelling.
            string grupKodu = (masa.GrupKodu ?? string.Empty).Trim();
            if (grupKodu.Equals("ÜCRETSİZ", StringComparison.OrdinalIgnoreCase) ||
                grupKodu.Equals("UCRETSIZ", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            // The name checks run after the group check: first an exact match on a single fixed
            // table name in both spellings, then a substring match.
            string masaAdi = (masa.Adi ?? string.Empty).Trim();
            if (masaAdi.Equals("SELİM USTA", StringComparison.OrdinalIgnoreCase) ||
                masaAdi.Equals("SELIM USTA", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            // A substring match on the name; for example, a table named " Bar İkram 2 " is trimmed
            // and then found through the dotted form.
            if (masaAdi.IndexOf("İKRAM", StringComparison.OrdinalIgnoreCase) >= 0 ||
                masaAdi.IndexOf("IKRAM", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Restoran performans takibi için AdisyonYeni log'u üretir.
        /// </summary>
        private void PerformanceLog(string islemAdi, System.Diagnostics.Stopwatch sw)
        {
            // Any failure, including a file or directory error, is swallowed, so logging never
            // interrupts the operation being timed.
            try
            {
                if (sw == null) return;

                // Stops a running stopwatch so the elapsed time written is final; a stopwatch that
                // was already stopped keeps its measured value.
                if (sw.IsRunning)
                    sw.Stop();

                string logKlasor = System.IO.Path.Combine(Application.StartupPath, "Logs");
                // CreateDirectory does nothing when the Logs folder already exists, so this is
                // safe to call on every write.
                Directory.CreateDirectory(logKlasor);

                string logDosya = System.IO.Path.Combine(logKlasor, "Performance.log");
                // Each call appends one line of the form "[yyyy-MM-dd HH:mm:ss.fff] AdisyonYeni |
                // name | 125 ms".
                string satir = "[" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "] " +
                               "AdisyonYeni | " + islemAdi + " | " + sw.ElapsedMilliseconds + " ms" + Environment.NewLine;

                System.IO.File.AppendAllText(logDosya, satir);
            }
            catch
            {
            }
        }

        private bool IsComplimentaryTable(ErpEntityLibrary.Erp_EntitiyEntities erp, int? masaId)
        {
            // Returns false without querying when there is no context or the id is null, zero or
            // negative.
            if (erp == null || masaId == null || masaId.Value <= 0)
                return false;

            // If no table has this id, null is passed on and the row overload returns false.
            ErpEntityLibrary.RestaurantMasalar masa = erp.RestaurantMasalar
                .Where(m => m.Id == masaId.Value)
                .FirstOrDefault();

            return IsComplimentaryTable(masa);
        }

        private ErpEntityLibrary.Cari EnsureComplimentaryTableCari(ErpEntityLibrary.Erp_EntitiyEntities erp, ErpEntityLibrary.RestaurantMasalar masa)
        {
            // Null is returned only for missing arguments; in every other case the method returns
            // an existing or newly saved record.
            if (erp == null || masa == null)
                return null;

            // The code is derived from the table id, so table 12 gets "REST.UCRETSIZ.12". Lookups
            // are limited to the current company.
            string cariKodu = "REST.UCRETSIZ." + masa.Id;

            ErpEntityLibrary.Cari cari = erp.Cariler
                .Where(c => c.SirketKodu == FormMenu.SirketNo && c.Kodu == cariKodu)
                .FirstOrDefault();

            if (cari != null)
                return cari;

            // The fallback name is used only when the table has no name; for example, table 12
            // with a blank name gives "UCRETSIZ MASA 12".
            string cariAdi = string.IsNullOrWhiteSpace(masa.Adi) ? "UCRETSIZ MASA " + masa.Id : masa.Adi.Trim();

            cari = erp.Cariler
                .Where(c => c.SirketKodu == FormMenu.SirketNo && c.Adi == cariAdi)
                .FirstOrDefault();

            // A record found only by name has its code rewritten and saved, so the next call finds
            // it through the faster code lookup above.
            if (cari != null)
            {
                // The comparison ignores case, so a code that differs only in letter case is left
                // unchanged and not saved again.
                if (!string.Equals(cari.Kodu, cariKodu, StringComparison.OrdinalIgnoreCase))
                {
                    cari.Kodu = cariKodu;
                    erp.SaveChanges();
                }

                return cari;
            }

            // The new record uses fixed group and special codes, user id 0 for both the adding and
            // the editing user, and the current time for both timestamps.
            cari = new ErpEntityLibrary.Cari
            {
                SirketKodu = FormMenu.SirketNo,
                Kodu = cariKodu,
                Adi = cariAdi,
                Turu = 0,
                Aktif = true,
                GrupKodu = "RESTAURANT_UCRETSIZ",
                Ozelkod1 = "RESTAURANT",
                Ozelkod2 = "UCRETSIZ_MASA",
                Not1 = "Otomatik oluşturuldu. Masa: " + masa.Id,
                EkleyenKullaniciAdiSoyadi = "Restaurant Otomasyon",
                EkleyenKullaniciId = 0,
                EklemeZamani = DateTime.Now,
                DuzeltenKullaniciAdiSoyadi = "Restaurant Otomasyon",
                DuzeltenKullaniciId = 0,
                DuzeltmeZamani = DateTime.Now
            };

            // Saved at once rather than being left to the caller's own SaveChanges.
            erp.Cariler.Add(cari);
            erp.SaveChanges();

            return cari;
        }
        private void simpleButton3_Click(object sender, EventArgs e)
        {

        }

        private void KurlariGüncelle()
        {
            // Fetches today's selling rates and stores whatever KurSatisGetir returns; the numeric
            // arguments are passed exactly as written.
            UsdKur = Erp.KurSatisGetir(DateTime.Today, 2, 10);
            EurKur = Erp.KurSatisGetir(DateTime.Today, 3, 10);
        }

        private void simpleButtonBegleler_Click(object sender, EventArgs e)
        {
            // Each click opens a new, non-modal instance of the list form.
            FormRestaurantAdisyonlar frm = new FormRestaurantAdisyonlar();
            frm.Show();
        }

        private void simpleButtonAnaMenu_Click(object sender, EventArgs e)
        {
            try
            {
                // Any existing menu form is shown, restored from minimized and activated before
                // this form closes; any error is swallowed, so the Close call below still runs.
                FormMenu menu = (FormMenu)Application.OpenForms["FormMenu"];
                if (menu != null)
                {
                    menu.Show();
                    menu.BringToFront();
                    menu.WindowState = FormWindowState.Normal;
                    menu.Activate();
                }
            }
            catch (Exception)
            {
                // Ana menü hatası gösterilmesin
            }

            this.Close();
        }

        private void simpleButtonTumu_Click_1(object sender, EventArgs e)
        {
            // Prints without refreshing the list, since the form closes straight afterwards.
            MutfakYazdir(false);
            // When this static setting is on, the waiter is logged out by clearing the shared
            // active user before the form closes.
            if (FormMenu.RestaurantMasalaraDonunceGarsonCikisi)
            {
                FormMenu.AktifKullanici = null;
            }
            this.Close();
        }

        private void MutfakYazdir(bool listeyiYenile)
        {
            // Reentrancy guard: the DoEvents call below can process another click, which would
            // start a nested print. With the flag set, that nested call returns immediately, and
            // the finally block clears the flag.
            if (_mutfakYazdirmaCalisiyor)
                return;

            _mutfakYazdirmaCalisiyor = true;
            // An empty waiter name is sent when no user is logged in.
            string aktifGarsonAdi = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.AdiSoyadi : "";

            try
            {
                // The button is disabled only on the refreshing path; it is re-enabled in finally
                // under the same condition.
                if (listeyiYenile && !this.IsDisposed)
                    simpleButtonMutfagaYaz.Enabled = false;

                bool sonuc = FormRestaurantYazidrmaGorevleri.UrunYazdir(0, GelenMasaId, false, false, aktifGarsonAdi);

                // The pause and DoEvents let the UI process pending messages before the result is
                // checked.
                System.Threading.Thread.Sleep(300);
                Application.DoEvents();

                // An error is shown only when the print returned false and new items are still
                // waiting for the kitchen. A false result with nothing left to print shows
                // nothing.
                if (!sonuc && MutfagaYazdirilacakYeniUrunVar(GelenMasaId))
                {
                    FormMesaj.ShowBox("Mutfağa yazdırılacak yeni ürün bulunamadı veya yazıcıya gönderilemedi.\n\nYazıcı tanımlarını ve ürün mutfak yazıcı ayarlarını kontrol edin.", "Mutfağa Yazdır", FormMesaj.MesajTuru.Hata);
                }

                // The IsDisposed check skips the refresh if the form was closed while DoEvents
                // ran.
                if (listeyiYenile && !this.IsDisposed)
                {
                    siparislistele();
                }
            }
            catch (Exception ex)
            {
                // Any exception from printing or refreshing is reported to the user instead of
                // propagating, and the finally block still resets the flag and the button.
                FormMesaj.ShowBox("Mutfak yazdırma hatası: " + ex.Message, FormMesaj.MesajTuru.Hata);
            }
            finally
            {
                _mutfakYazdirmaCalisiyor = false;

                if (listeyiYenile && !this.IsDisposed)
                    simpleButtonMutfagaYaz.Enabled = true;
            }
        }
    }
}
