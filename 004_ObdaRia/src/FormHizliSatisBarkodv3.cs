/*
 * A point-of-sale quick sale form, driven by barcode entry, used for both retail sales and retail
 * returns. On load it sets the document-type caption, restores the auto-print checkbox from the
 * registry, and builds the columns of the in-memory order table. It then fills the payment-code
 * list, resolves the active customer, takes a new record number and builds one category tab per
 * product group that has shortcut buttons. Last, it focuses the barcode box and requests exchange
 * rates. From construction onward a 300 ms timer and the barcode box's Enter/Leave events drive
 * focus tracking, and BarkodAlaninaDon decides whether focus may be pulled back to the barcode
 * box.
 */
using DevExpress.Utils;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraLayout;
using ErpEntityLibrary;
using Newtonsoft.Json;
using ObdaRia;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Threading;
using System.Windows.Forms;

namespace ObdaRia
{
    public partial class FormHizliSatisBarkodv3 : DevExpress.XtraEditors.XtraForm
    {
        
        /// <summary>
        /// Looked up by form name among the open forms, so this is null when no form named
        /// "FormMenu" is open at construction time.
        /// </summary>
        FormMenu frmana = (FormMenu)System.Windows.Forms.Application.OpenForms["FormMenu"];

        /// <summary>
        /// Set by the caller before the form loads: a value above zero makes Load pick that
        /// customer by id, and zero falls back to the company's predefined customer code.
        /// </summary>
        public int gelencariid = 0;
        public int gelenfisid = 0;
        bool _kapanisOnayiAtla = false;
        /// <summary>
        /// Created and started in BarkodOdakTakibiniBaslat, and stopped, disposed and nulled in the
        /// FormClosed handler registered there.
        /// </summary>
        private System.Windows.Forms.Timer _barkodOdakTimer;
        private bool _odemeIslemde = false;
        Cari aktifcari;
        Malzeme aktifmalzeme;
        public int saticiId;
        public int Sira;
        /// <summary>
        /// Document type chosen by the caller: 7 gives the retail sale caption, 3 the retail return
        /// caption with red text, and any other value leaves the designer caption unchanged.
        /// </summary>
        public short GelenTur;
        int _iadeServisiKaynakBelgeId;
        bool _iadeServisiNakitIade;
        string _iadeServisiIadeTipi;
        decimal _iadeServisiNakitTutar;
        decimal _iadeServisiKartTutar;
        Dictionary<int, decimal> _iadeServisiSeciliKalemler;
        bool barkodaktif;
        decimal indirim;
        int AktifPerakendeFis = 0;
        bool duzenle;
        bool indirimgirisi;
        bool miktarGirisiIlkTusTemizle;

        /// <summary>
        /// Columns are added in Load, not here, so the table has no schema until the form has
        /// loaded; adding them a second time would throw on the duplicate column names.
        /// </summary>
        DataTable TabloSiparis = new DataTable();

        public FormHizliSatisBarkodv3()
        {
            InitializeComponent();
            // Switches the calling thread's UI culture to Turkish; this happens after
            // InitializeComponent, so controls built there keep the culture they were created
            // with.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("tr");
            // Must run after InitializeComponent because it attaches handlers to textEditBarkod
            // and registers the timer in the designer's components container.
            BarkodOdakTakibiniBaslat();
        }



        public bool IadeServisiDirektGonderModu { get; set; }
        public bool IadeSonrasiFisYazdir { get; set; }
        public IWin32Window OdemeBeklemeOwner { get; set; }
        private void splitContainer2_Panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }

        private void FormHizliSatis1_Load(object sender, EventArgs e)
        {

           
               



            if (GelenTur == 7)
            {
                labelbelgeTuru.Text = "Belge Türü : Perakende Satış";
               

            }
            else if (GelenTur == 3)
            {
                labelbelgeTuru.Text = "Belge Türü : Perakende İade Girişi";
                labelbelgeTuru.ForeColor = Color.Red;
                // The return branch renames the auto-print checkbox so the same registry-backed
                // setting reads as "print after return".
                if (checkEditOtoFisYaz != null)
                {
                    checkEditOtoFisYaz.Properties.Caption = "İade Sonrası Oto Fiş Yazılsın";
                }
            }

            // Without credit-sale permission the customer/account button is hidden and disabled;
            // OdemeButonlariniAyarla also checks this permission and visibility, so later calls
            // cannot re-enable it.
            if (!FormMenu.VeresiyeYetkisi)
            {
                simpleButtonCari.Visible = false;
                simpleButtonCari.Enabled = false;
            }
            ApplyInposMusteriButonDuzeni();
            string yazicidurum;
            try
            {
                yazicidurum = null;

                // The print preference is stored per form under the form's Name; any registry
                // failure is treated as "no value", which unchecks the box.
                try
                {
                    if (this.Name != null)
                    {
                        yazicidurum = Kutuphanem.regeditislem.reg_oku(@"Software\EvroRel\ErpEntity\HizliYazdir", this.Name);
                    }
                }
                catch
                {
                    yazicidurum = null;
                }

                // The checkbox is checked only when the stored text is exactly "True"; a missing
                // value, "False" or any other text leaves it unchecked.
                if (yazicidurum != null & yazicidurum == "True")
                {
                    checkEditOtoFisYaz.Checked = true;
                }
                else
                {
                    checkEditOtoFisYaz.Checked = false;
                }




            }
            catch
            {
                checkEditOtoFisYaz.Checked = false;
            }
            // Line numbering starts at 1 and there is no discount at the start of every load.
            Sira = 1;
            indirim = 0;


            TabloSiparis.Columns.Add("MalzemeId", System.Type.GetType("System.Int32"));
            TabloSiparis.Columns.Add("MalzemeAdi");
            TabloSiparis.Columns.Add("Miktar", System.Type.GetType("System.Double"));
            TabloSiparis.Columns.Add("Tutar", System.Type.GetType("System.Double"));
            TabloSiparis.Columns.Add("kdvtutar", System.Type.GetType("System.Double"));
            TabloSiparis.Columns.Add("Fiyat", System.Type.GetType("System.Double"));
            TabloSiparis.Columns.Add("kdvoran", System.Type.GetType("System.Double"));
            TabloSiparis.Columns.Add("ekozellik");
            TabloSiparis.Columns.Add("indirim", System.Type.GetType("System.Double"));
            // Numeric columns are typed as Double, not Decimal, so sums over Tutar and kdvtutar
            // use floating-point arithmetic.
            TabloSiparis.Columns.Add("FiyatDoviz", System.Type.GetType("System.Double"));

            TabloSiparis.Columns.Add("DovizTuruYazi");
            // Rows added without a currency text default to "TRY".
            TabloSiparis.Columns["DovizTuruYazi"].DefaultValue = "TRY";
            TabloSiparis.Columns.Add("Sira", System.Type.GetType("System.Int32"));

            // The context is disposed in the finally block, so every query built from it must be
            // enumerated inside the try; the foreach and ToList calls below do that.
            Erp_EntitiyEntities erp = new Erp_EntitiyEntities();
            try
            {
                var siyarisformu = erp.SevkiyatTurleri.Select(sevk => sevk);

                var degerler = erp.OdemeTipleri.Where(o => o.SirketKodu == FormMenu.SirketNo);
                // "YOK" is always the first entry, and SelectedIndex 0 makes it the default even
                // when the company has no payment types; a failure adding one code is ignored and
                // the rest are still added.
                comboBoxEditOdemekodu.Properties.Items.Clear();
                comboBoxEditOdemekodu.Properties.Items.Add("YOK");
                foreach (var deg in degerler)
                {
                    try
                    {
                        comboBoxEditOdemekodu.Properties.Items.Add(deg.OdemeKodu);
                    }
                    catch
                    {

                    }
                }
                comboBoxEditOdemekodu.SelectedIndex = 0;

                if (gelencariid > 0)
                {
                    // FirstOrDefault leaves aktifcari null when no customer matches, both for a
                    // given id and for the default customer code.
                    aktifcari = erp.Cariler.Where(det => det.CariId == gelencariid).FirstOrDefault();
                }
                else
                {
                    aktifcari = erp.Cariler.Where(det => det.Kodu == FormMenu.OnTanimliCari && det.SirketKodu == FormMenu.SirketNo).FirstOrDefault();
                }


                // Reserves the next record number of the invoice/dispatch module for document type
                // 7 and shows it in the order number box.
                textBoxSiparisNo.Text = Erp.YeniKayitNumarasiGetir(Erp.Modul.FaturaIrsaliye, 7);

                var kisayol = erp.MarketHizliSatisButonlari;


                // TAB DÜĞMELERİNİ BURADA OLUŞTURALIM

                var firmalar = kisayol.SelectMany(malz => (erp.Malzemeler.Where(malz1 => (int?)malz1.MalzemeId == malz.MalzemeId))
                   , (malz, malz1) => new
                   {
                       kisayol = malz,
                       malz = malz1
                   }).Where(h => h.kisayol.SirlketNo == FormMenu.SirketNo && h.kisayol.ButonNo > 0).GroupBy(h => h.malz.Kategorikodu, h => h.malz);
                // Only the group keys are kept, giving one entry per category code that has at
                // least one shortcut button.
                var distinctFirmalar = (from y in firmalar
                                        select new { y.Key }).ToList();

                // The "Tümü" tab is always added first, so category tabs follow it in the order
                // the groups were returned.
                NavButton buton = new NavButton();
                buton.Name = "BtnTumu";
                buton.Caption = "Tümü";
                tileNavPane1.Buttons.Add(buton);

                string ilkgrup = "";

                foreach (var item in distinctFirmalar.ToList())
                {
                    if (ilkgrup == "")
                    {
                        ilkgrup = item.Key;
                    }
                    NavButton buton1 = new NavButton();
                    // The tab name is "Btn" plus the category code, so a category named "Icecek"
                    // gets a button named "BtnIcecek".
                    buton1.Name = "Btn" + item.Key;
                    buton1.Caption = item.Key;
                    tileNavPane1.Buttons.Add(buton1);
                }


                if (ilkgrup == "")
                {
                    ilkgrup = "Tümü";
                }
                // The product image grid always starts on the all-products view, whatever category
                // comes first.
                ResimleriDoldur("Tümü");

            }
            finally
            {
                if (erp != null) ((IDisposable)erp).Dispose();
            }
            // Forced focus skips the sales-mode, active-window and other-editor checks, because
            // during Load the form is usually not yet the active window.
            BarkodAlaninaDon(zorla: true);

            // When the second (customer-facing) screen is enabled, it is cleared so no earlier
            // sale is still shown.
            if (FormMenu.Ekran2Aktif)
            {
                FormPerakendeMusteriEkrani.EkranTemizle();
            }


            // Three separate rate requests, each in its own try, so one failing request does not
            // stop the others or the form from opening.
            try
            {
                Erp.KurSatisGetir(DateTime.Today, 2, 5);
            }
            catch
            {
            }
            try
            {
                Erp.KurSatisGetir(DateTime.Today, 3, 5);
            }
            catch
            {
            }
            try
            {
                Erp.KurSatisGetir(DateTime.Today, 5, 5);
            }
            catch
            {
            }
            // Raises the form above the menu window once loading ends.
            BringToFront();
        }

        private bool InposMusteriOdemeModuAktif()
        {
            return InposFeatureGate.IsInposGmp3PaymentServiceEnabled();
        }

        private bool BarkodOdakTakibiAktif()
        {
            // Focus tracking runs in sales mode 3 or when the Inpos GMP3 payment service is
            // enabled; in any other case only forced calls to BarkodAlaninaDon move focus.
            return FormMenu.SatisModu == 3 || InposMusteriOdemeModuAktif();
        }

        private void BarkodOdakTakibiniBaslat()
        {
            try
            {
                // The barcode box's Enter and Leave events are hooked up here, next to the timer,
                // so focus tracking starts as soon as the form is constructed.
                textEditBarkod.Enter += textEditBarkod_Enter;
                textEditBarkod.Leave += textEditBarkod_Leave;

                _barkodOdakTimer = new System.Windows.Forms.Timer(this.components);
                // Every 300 ms the Tick handler runs, giving a short, regular chance to pull focus
                // back to the barcode box.
                _barkodOdakTimer.Interval = 300;
                _barkodOdakTimer.Tick += timer1_Tick;
                _barkodOdakTimer.Start();

                // Stops the timer when the form closes, so no Tick runs against a closed form; the
                // null check keeps a second close event harmless.
                this.FormClosed += (s, e) =>
                {
                    if (_barkodOdakTimer != null)
                    {
                        _barkodOdakTimer.Stop();
                        _barkodOdakTimer.Dispose();
                        _barkodOdakTimer = null;
                    }
                };
            }
            catch
            {
            }
        }

        /// <summary>
        /// Moves focus back to the barcode box only when every guard passes, checked in order: the
        /// form and box still exist, tracking is active (or zorla), the form is visible and
        /// enabled, the window is active (or zorla), no quantity, note or payment-code editor is in
        /// use (or zorla), and the box is not already focused. For example, with zorla false and
        /// the note field focused it returns at once, so typing a note is not cut off. Any
        /// exception is swallowed.
        /// </summary>
        private void BarkodAlaninaDon(bool zorla = false)
        {
            try
            {
                // A missing handle or a disposed control makes focusing pointless or throws, so
                // even a forced call stops here.
                if (IsDisposed || !IsHandleCreated || textEditBarkod == null || textEditBarkod.IsDisposed)
                {
                    return;
                }

                if (!zorla && !BarkodOdakTakibiAktif())
                {
                    return;
                }

                // Even a forced call does nothing while the form is hidden or disabled.
                if (!Visible || !Enabled)
                {
                    return;
                }

                if (!zorla && !IsActive)
                {
                    return;
                }

                if (!zorla && (textBoxMiktar.Focused || memoEditAciklama.Focused || ActiveControl == memoEditAciklama || ActiveControl == comboBoxEditOdemekodu))
                {
                    return;
                }

                // Returning early when the box already has focus keeps the caret where it is while
                // a barcode is being typed.
                if (textEditBarkod.Focused)
                {
                    return;
                }

                // The disposal checks are repeated inside the action because, when marshalled
                // through BeginInvoke, it runs later, and the form may close in between.
                Action focusAction = () =>
                {
                    if (IsDisposed || textEditBarkod.IsDisposed)
                    {
                        return;
                    }

                    ActiveControl = textEditBarkod;
                    textEditBarkod.Focus();
                    // Puts the caret at the end with nothing selected, so the next scanned
                    // characters add to the text instead of replacing a selection.
                    textEditBarkod.Select(textEditBarkod.Text.Length, 0);
                };

                // Focus may be set only on the UI thread, so calls from other threads are queued
                // with BeginInvoke rather than run inline.
                if (InvokeRequired)
                {
                    BeginInvoke(focusAction);
                }
                else
                {
                    focusAction();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Enables or disables the cash, card, take-payment, customer and hold-new buttons
        /// together. A button is enabled only when aktif is true and it is visible, and the
        /// customer button also needs credit-sale permission. So passing true never shows a hidden
        /// button, while passing false disables all five.
        /// </summary>
        private void OdemeButonlariniAyarla(bool aktif)
        {
            try
            {
                simpleButtonNakit.Enabled = aktif && simpleButtonNakit.Visible;
                simpleButtonKart.Enabled = aktif && simpleButtonKart.Visible;
                simpleButtonOdemeAl.Enabled = aktif && simpleButtonOdemeAl.Visible;
                simpleButtonCari.Enabled = aktif && simpleButtonCari.Visible && FormMenu.VeresiyeYetkisi;
                simpleButtonBekletYeni.Enabled = aktif && simpleButtonBekletYeni.Visible;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Container that the designer components and the focus timer are registered in.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList ımageList1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOdemeAl;
        private DevExpress.XtraEditors.SimpleButton simpleButtonBaskiOnizleme;
        private DevExpress.XtraEditors.SimpleButton simpleButtonYazdir;
        private DevExpress.XtraEditors.SimpleButton simpleButtonKapat;
        private DevExpress.XtraBars.FormAssistant formAssistant1;
        private DevExpress.XtraGrid.GridControl gridControlMenuler;
        private DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView winExplorerView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnId;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAdi;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnFiyat;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnresim;
        private DevExpress.XtraBars.Navigation.TileNavPane tileNavPane1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKategorikodu;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCari;
        private DevExpress.XtraEditors.SimpleButton simpleButtonBekletYeni;
        private DevExpress.XtraEditors.SimpleButton simpleButtonsimgedurumunaindir;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private DevExpress.XtraEditors.SimpleButton simpleButtonKart;
        private DevExpress.XtraEditors.SimpleButton simpleButtonNakit;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.MemoEdit memoEditAciklama;
        private System.Windows.Forms.Label labelTotalTl;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.SimpleButton simpleButtonIndirim;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.SimpleButton simpleButtonMiktarArtir;
        private System.Windows.Forms.TextBox textBoxSiparisNo;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOdemekodu;
        private System.Windows.Forms.TextBox textBoxMiktar;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDuzenle;
        private DevExpress.XtraEditors.SimpleButton simpleButtonMiktarAzalt;
        private DevExpress.XtraEditors.CheckEdit checkEditOtoFisYaz;
        private DevExpress.XtraEditors.SimpleButton simpleButtonUrunArama;
        private System.Windows.Forms.Label labelbirim;
        private DevExpress.XtraEditors.TextEdit textEditBarkod;
        private DevExpress.XtraEditors.SimpleButton simpleButtonBedelsiz;
        private DevExpress.XtraEditors.SimpleButton simpleButtonTemizle;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSilme;
        private System.Windows.Forms.DateTimePicker dateTimePickerTarih;
        private DevExpress.XtraEditors.SimpleButton simpleButtonNumC;
        private DevExpress.XtraEditors.SimpleButton simpleButtonvirgul;
        private DevExpress.XtraEditors.SimpleButton simpleButtonNum0;
        private DevExpress.XtraEditors.SimpleButton simpleButtonNum9;
        private DevExpress.XtraEditors.SimpleButton simpleButtonNum8;
        private DevExpress.XtraEditors.SimpleButton simpleButtonNum7;
        private DevExpress.XtraEditors.SimpleButton simpleButtonNum6;
        private DevExpress.XtraEditors.SimpleButton simpleButtonNum5;
        private DevExpress.XtraEditors.SimpleButton simpleButtonNum4;
        private DevExpress.XtraEditors.SimpleButton simpleButtonNum3;
        private DevExpress.XtraEditors.SimpleButton simpleButtonNum2;
        private DevExpress.XtraEditors.SimpleButton simpleButtonNum1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonNumEnter;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonFiyatGor;
        private System.Windows.Forms.Timer timerKapat;
        private DevExpress.XtraGrid.GridControl gridControlListe;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewliste;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private System.Windows.Forms.Label labelbelgeTuru;
        private DevExpress.XtraEditors.SimpleButton simpleButtonFAtura;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
        private DevExpress.XtraEditors.TextEdit textEditVkNoTck;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSorgula;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.TextEdit textEditAdiUnvan;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.TextEdit textEditIlce;
        private DevExpress.XtraEditors.TextEdit textEditIl;
        private DevExpress.XtraEditors.TextEdit textEditAdres;
        private DevExpress.XtraEditors.SimpleButton simpleButtonFAturaKapat;
        private DevExpress.XtraEditors.SimpleButton simpleButtonFAturaKaydet;
        private DevExpress.XtraEditors.CheckEdit checkEditFatura;
        private System.Windows.Forms.Label label10;
        private DevExpress.XtraEditors.TextEdit textEditVergiDairesi;
    }
}
