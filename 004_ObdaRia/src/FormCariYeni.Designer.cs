using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;

namespace ObdaRia
{
    partial class FormCariYeni
    {
        /// <summary>
        /// Header (code, name, type, group, currency, save/close), then one tab per part of the
        /// card: general, branches, notes and pictures, account totals, risk, e-documents,
        /// documents, mobile sale, bank accounts, gallery and custom fields. Fields are declared in
        /// FormCariYeni.cs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupControl1 = new GroupControl();
            this.groupBox1 = new GroupBox();
            this.groupBox2 = new GroupBox();
            this.pictureBox1 = new PictureBox();
            this.pictureBox2 = new PictureBox();
            this.labelControl1 = new LabelControl(); this.labelControl2 = new LabelControl(); this.labelControl3 = new LabelControl();
            this.labelControl4 = new LabelControl(); this.labelControl5 = new LabelControl(); this.labelControl6 = new LabelControl();
            this.labelControl7 = new LabelControl(); this.labelControl8 = new LabelControl(); this.labelControl9 = new LabelControl();
            this.labelControl10 = new LabelControl(); this.labelControl11 = new LabelControl(); this.labelControl12 = new LabelControl();
            this.labelControl13 = new LabelControl(); this.labelControl14 = new LabelControl(); this.labelControl15 = new LabelControl();
            this.labelControl16 = new LabelControl(); this.labelControl17 = new LabelControl(); this.labelControl18 = new LabelControl();
            this.labelControl19 = new LabelControl(); this.labelControl20 = new LabelControl(); this.labelControl21 = new LabelControl();
            this.labelControl22 = new LabelControl(); this.labelControl23 = new LabelControl(); this.labelControl24 = new LabelControl();
            this.labelControl25 = new LabelControl(); this.labelControl26 = new LabelControl(); this.labelControl27 = new LabelControl();
            this.labelControl28 = new LabelControl(); this.labelControl29 = new LabelControl(); this.labelControl30 = new LabelControl();
            this.labelControl31 = new LabelControl(); this.labelControl32 = new LabelControl(); this.labelControl33 = new LabelControl();
            this.labelControl34 = new LabelControl(); this.labelControl35 = new LabelControl(); this.labelControl36 = new LabelControl();
            this.labelControl37 = new LabelControl(); this.labelControl38 = new LabelControl(); this.labelControl39 = new LabelControl();
            this.labelControl40 = new LabelControl(); this.labelControl41 = new LabelControl(); this.labelControl42 = new LabelControl();
            this.labelControl43 = new LabelControl(); this.labelControl44 = new LabelControl(); this.labelControl45 = new LabelControl();
            this.labelControl46 = new LabelControl(); this.labelControl47 = new LabelControl(); this.labelControl48 = new LabelControl();
            this.labelControl49 = new LabelControl(); this.labelControl50 = new LabelControl(); this.labelControl51 = new LabelControl();
            this.labelControl52 = new LabelControl(); this.labelControl53 = new LabelControl(); this.labelControl54 = new LabelControl();
            this.labelControl55 = new LabelControl(); this.labelControl56 = new LabelControl(); this.labelControl57 = new LabelControl();
            this.labelControl58 = new LabelControl(); this.labelControl59 = new LabelControl(); this.labelControl60 = new LabelControl();
            this.labelControl61 = new LabelControl(); this.labelControl62 = new LabelControl(); this.labelControl63 = new LabelControl();
            this.labelControl64 = new LabelControl(); this.labelControl65 = new LabelControl(); this.labelControl66 = new LabelControl();
            this.labelControl67 = new LabelControl(); this.labelControl68 = new LabelControl(); this.labelControl73 = new LabelControl();
            this.labelControlDoviz = new LabelControl();
            this.labelControlOzelAlanStr1 = new LabelControl(); this.labelControlOzelAlanStr2 = new LabelControl(); this.labelControlOzelAlanStr3 = new LabelControl();
            this.labelControlOzelAlanStr4 = new LabelControl(); this.labelControlOzelAlanStr5 = new LabelControl(); this.labelControlOzelAlanStr6 = new LabelControl();
            this.labelControlOzelAlanStr7 = new LabelControl(); this.labelControlOzelAlanStr8 = new LabelControl(); this.labelControlOzelAlanStr9 = new LabelControl();
            this.labelControlOzelAlanStr10 = new LabelControl();
            this.labelControlOzelAlanDecimal1 = new LabelControl(); this.labelControlOzelAlanDecimal2 = new LabelControl(); this.labelControlOzelAlanDecimal3 = new LabelControl();
            this.labelControlOzelAlanDecimal4 = new LabelControl(); this.labelControlOzelAlanDecimal5 = new LabelControl();
            this.labelControlOzelAlanDate1 = new LabelControl(); this.labelControlOzelAlanDate2 = new LabelControl(); this.labelControlOzelAlanDate3 = new LabelControl();
            this.labelControlOzelAlanDate4 = new LabelControl(); this.labelControlOzelAlanDate5 = new LabelControl();
            this.label2 = new Label();
            this.checkAktif = new CheckEdit();
            this.checkEditEfaturaKullanicisi = new CheckEdit();
            this.checkEditEirsaliyeKullanicisi = new CheckEdit();
            this.checkEditGizliBelgeOndeger = new CheckEdit();
            this.checkEditSadecebuDovizdenIslemGorebilir = new CheckEdit();
            this.checkEditMobilSatisdaGunuGecİnsiyatif = new CheckEdit();
            this.checkEditMobilSatisdaRiskİnsiyatif = new CheckEdit();
            this.textEditAdi = new TextEdit(); this.textEditKodu = new TextEdit(); this.textEditIlgili = new TextEdit();
            this.textEditTel1 = new TextEdit(); this.textEditTel2 = new TextEdit(); this.textEditTel3 = new TextEdit(); this.textEditCepTel = new TextEdit();
            this.textEditKod1 = new TextEdit(); this.textEditKod2 = new TextEdit(); this.textEditKod3 = new TextEdit(); this.textEditKod4 = new TextEdit(); this.textEditKod5 = new TextEdit();
            this.textEditTckNo = new TextEdit(); this.textEditVergiNo = new TextEdit(); this.textEditVergiDaire = new TextEdit();
            this.textEditFax = new TextEdit(); this.textEditWebAdres = new TextEdit(); this.textEditTwitter = new TextEdit(); this.textEditFacebook = new TextEdit();
            this.textEditEmail = new TextEdit(); this.textEditEmailBform = new TextEdit();
            this.textEditMerkezKonumLatitude = new TextEdit(); this.textEditMerkezKonumLongitude = new TextEdit();
            this.textEditRiskLimiti = new TextEdit(); this.textEditRiskSiparis = new TextEdit(); this.textEditRiskIrsaliye = new TextEdit();
            this.textEditRiskSenet = new TextEdit(); this.textEditRiskCek = new TextEdit(); this.textEditRiskAcikHesap = new TextEdit(); this.textEditRiskToplami = new TextEdit();
            this.textEdit1 = new TextEdit();
            this.textEditSahisAdi = new TextEdit(); this.textEditSahisSoyadi = new TextEdit();
            this.textEditBelgeAciklama = new TextEdit(); this.textEditUlkeAdi = new TextEdit();
            this.textEditOzelAlanDecimal1 = new TextEdit(); this.textEditOzelAlanDecimal2 = new TextEdit(); this.textEditOzelAlanDecimal3 = new TextEdit();
            this.textEditOzelAlanDecimal4 = new TextEdit(); this.textEditOzelAlanDecimal5 = new TextEdit();
            this.memoEditAdres = new MemoEdit(); this.memoEditNot = new MemoEdit(); this.memoEditMobilYoneticiNotu = new MemoEdit();
            this.buttonEditGrup = new ButtonEdit(); this.buttonEditAltGrup = new ButtonEdit(); this.buttonEditSatisOdemeKodu = new ButtonEdit();
            this.buttonEditIl = new ButtonEdit(); this.buttonEditIlce = new ButtonEdit(); this.buttonEditUlke = new ButtonEdit(); this.buttonEditDovizTuru = new ButtonEdit();
            this.buttonEditMuhasebeHesabı = new ButtonEdit(); this.buttonEditSatisTemsilcisi = new ButtonEdit(); this.buttonEditPostaKodu = new ButtonEdit();
            this.buttonEditMahalle = new ButtonEdit(); this.buttonEditYetkiKodu = new ButtonEdit();
            this.textEditEfaturaPk = new ButtonEdit(); this.textEditEfaturaGb = new ButtonEdit(); this.textEditEirsaliyePk = new ButtonEdit(); this.textEditEirsaliyeGb = new ButtonEdit();
            this.comboBoxTuru = new System.Windows.Forms.ComboBox();
            this.comboBoxEditHesapToplamlariYil = new ComboBoxEdit(); this.comboBoxEditRisklimitiDavranim = new ComboBoxEdit(); this.comboBoxEditSirketTuru = new ComboBoxEdit();
            this.comboBoxEditEfaturaSenaryo = new ComboBoxEdit(); this.comboBoxEditEirsaliyeSenaryo = new ComboBoxEdit(); this.comboBoxEditRutGunu = new ComboBoxEdit();
            this.comboBoxEditBildirimGunu = new ComboBoxEdit(); this.comboBoxEditSevkGunu = new ComboBoxEdit(); this.comboBoxEditHesapKapatmaTipi = new ComboBoxEdit();
            this.comboBoxEditResimGrubu = new ComboBoxEdit();
            this.comboBoxEditOzelAlanStr1 = new ComboBoxEdit(); this.comboBoxEditOzelAlanStr2 = new ComboBoxEdit(); this.comboBoxEditOzelAlanStr3 = new ComboBoxEdit();
            this.comboBoxEditOzelAlanStr4 = new ComboBoxEdit(); this.comboBoxEditOzelAlanStr5 = new ComboBoxEdit(); this.comboBoxEditOzelAlanStr6 = new ComboBoxEdit();
            this.comboBoxEditOzelAlanStr7 = new ComboBoxEdit(); this.comboBoxEditOzelAlanStr8 = new ComboBoxEdit(); this.comboBoxEditOzelAlanStr9 = new ComboBoxEdit();
            this.comboBoxEditOzelAlanStr10 = new ComboBoxEdit();
            this.dateEditDogumGunu = new DateEdit();
            this.dateEditOzelAlan1 = new DateEdit(); this.dateEditOzelAlan2 = new DateEdit(); this.dateEditOzelAlan3 = new DateEdit();
            this.dateEditOzelAlan4 = new DateEdit(); this.dateEditOzelAlan5 = new DateEdit();
            this.pictureEditEfaturaLogo = new PictureEdit(); this.pictureEditEIrsaliyeLogo = new PictureEdit();
            this.simpleButtonKapat = new SimpleButton(); this.simpleButtonKaydet = new SimpleButton(); this.simpleButtonDinamikNumara = new SimpleButton();
            this.simpleButtonYerSil = new SimpleButton(); this.simpleButtonYerDuzenle = new SimpleButton(); this.simpleButtonYerYeni = new SimpleButton();
            this.simpleButtonSubeleriYenile = new SimpleButton(); this.simpleButtonTnbsorgula = new SimpleButton();
            this.simpleButtonBelgeSil = new SimpleButton(); this.simpleButtonBelgeEkle = new SimpleButton(); this.simpleButtonBelgeAc = new SimpleButton();
            this.simpleButtonResimAnaGorsel = new SimpleButton(); this.simpleButtonResimSil = new SimpleButton(); this.simpleButtonResimekle = new SimpleButton();
            this.simpleButton1 = new SimpleButton(); this.simpleButton2 = new SimpleButton(); this.simpleButton3 = new SimpleButton(); this.simpleButton4 = new SimpleButton();
            this.simpleButton5 = new SimpleButton(); this.simpleButton6 = new SimpleButton(); this.simpleButton7 = new SimpleButton(); this.simpleButton8 = new SimpleButton();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage(); this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage(); this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage(); this.xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage(); this.xtraTabPage6 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage7 = new DevExpress.XtraTab.XtraTabPage(); this.xtraTabPage8 = new DevExpress.XtraTab.XtraTabPage(); this.xtraTabPage9 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage10 = new DevExpress.XtraTab.XtraTabPage(); this.xtraTabPage11 = new DevExpress.XtraTab.XtraTabPage();
            this.splitContainerControl1 = new SplitContainerControl(); this.splitContainerControl2 = new SplitContainerControl(); this.splitContainerControl3 = new SplitContainerControl();
            this.splitContainer1 = new SplitContainer();
            this.groupControl2 = new GroupControl();
            this.panelControl1 = new PanelControl(); this.panelControl2 = new PanelControl(); this.panelControl3 = new PanelControl();
            this.gaugeControl1 = new DevExpress.XtraGauges.Win.GaugeControl();
            this.linearGauge1 = new DevExpress.XtraGauges.Win.Gauges.Linear.LinearGauge();
            this.linearScaleComponent1 = new DevExpress.XtraGauges.Win.Gauges.Linear.LinearScaleComponent();
            this.linearScaleRangeBarComponent1 = new DevExpress.XtraGauges.Win.Gauges.Linear.LinearScaleRangeBarComponent();
            this.gridControlSubeListe = new DevExpress.XtraGrid.GridControl();
            this.gridViewliste = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridControlHesapToplamlari = new DevExpress.XtraGrid.GridControl();
            this.gridViewHesapToplamlari = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridControlBankaHesaplari = new DevExpress.XtraGrid.GridControl();
            this.gridViewBankaHesaplari = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridControlresimler = new DevExpress.XtraGrid.GridControl();
            this.winExplorerView1 = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemLookUpEditBankaAdi = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemImageEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            this.ımageListBoxControlBelgeler = new ImageListBoxControl();
            this.ımageList1 = new ImageList(this.components); this.ımageList2 = new ImageList(this.components); this.ımageList3 = new ImageList(this.components);
            this.formAssistant1 = new DevExpress.XtraBars.FormAssistant();
            this.save_resim = new SaveFileDialog();
            this.resimacfiledylg = new OpenFileDialog(); this.resimacfiledylg2 = new OpenFileDialog(); this.resimacfiledylgGaleri = new OpenFileDialog();
            this.xtraOpenFileDialog1 = new XtraOpenFileDialog(this.components);
            this.contextMenuStripYenuNumara = new ContextMenuStrip(this.components);
            this.yeniNumaraVerToolStripMenuItem = new ToolStripMenuItem(); this.yeniDinamikNumaraToolStripMenuItem = new ToolStripMenuItem(); this.sonucusuToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuStripHaritaIslemleri = new ContextMenuStrip(this.components);
            this.merkezBuradaToolStripMenuItem = new ToolStripMenuItem(); this.seçiliŞubeBuradaToolStripMenuItem = new ToolStripMenuItem(); this.buradaYeniŞubeEkleToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuStripDashboard = new ContextMenuStrip(this.components);
            this.yeniToolStripMenuItem = new ToolStripMenuItem(); this.duzenleToolStripMenuItem = new ToolStripMenuItem(); this.dosyadanEkleToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuStripBanka = new ContextMenuStrip(this.components);
            this.bankaSilToolStripMenuItem = new ToolStripMenuItem(); this.excelEKaydetToolStripMenuItem = new ToolStripMenuItem();
            this.gridColumn1 = new GridColumn(); this.gridColumn2 = new GridColumn(); this.gridColumn3 = new GridColumn(); this.gridColumn4 = new GridColumn(); this.gridColumn5 = new GridColumn();
            this.gridColumn6 = new GridColumn(); this.gridColumn7 = new GridColumn(); this.gridColumn8 = new GridColumn(); this.gridColumn9 = new GridColumn(); this.gridColumn10 = new GridColumn();
            this.gridColumn11 = new GridColumn(); this.gridColumn12 = new GridColumn(); this.gridColumn13 = new GridColumn(); this.gridColumn14 = new GridColumn(); this.gridColumn15 = new GridColumn();
            this.gridColumn16 = new GridColumn(); this.gridColumn17 = new GridColumn(); this.gridColumn18 = new GridColumn(); this.gridColumn19 = new GridColumn(); this.gridColumn20 = new GridColumn();
            this.gridColumn21 = new GridColumn(); this.gridColumn22 = new GridColumn(); this.gridColumn23 = new GridColumn(); this.gridColumn24 = new GridColumn(); this.gridColumn25 = new GridColumn();
            this.SuspendLayout();
            // 
            // header: code, name, type, group, currency and the save/close buttons
            // 
            this.groupControl1.Dock = DockStyle.Top;
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new Size(1000, 150);
            this.groupControl1.Text = "Cari Hesap Kartı";
            Alan(this.groupControl1, this.labelControl1, "Cari Kodu", this.textEditKodu, 10, 30, 180);
            Yerlestir(this.groupControl1, this.simpleButtonDinamikNumara, 310, 29, 30, 23, "...");
            Alan(this.groupControl1, this.labelControl21, "Türü", this.comboBoxTuru, 360, 30, 150);
            Yerlestir(this.groupControl1, this.checkAktif, 640, 30, 120, 22, "Aktif");
            Alan(this.groupControl1, this.labelControl2, "Adı / Ünvanı", this.textEditAdi, 10, 58, 500);
            Alan(this.groupControl1, this.labelControl12, "Grup Kodu", this.buttonEditGrup, 10, 86, 180);
            Alan(this.groupControl1, this.labelControl22, "Alt Grup Kodu", this.buttonEditAltGrup, 360, 86, 150);
            Alan(this.groupControl1, this.labelControl17, "İlgili", this.textEditIlgili, 10, 114, 180);
            Alan(this.groupControl1, this.labelControlDoviz, "Döviz Tipi", this.buttonEditDovizTuru, 360, 114, 150);
            Yerlestir(this.groupControl1, this.checkEditSadecebuDovizdenIslemGorebilir, 640, 114, 260, 22, "Sadece Bu Dövizden İşlem Görebilir");
            Yerlestir(this.groupControl1, this.simpleButtonKaydet, 840, 30, 140, 40, "Kaydet (F2)");
            Yerlestir(this.groupControl1, this.simpleButtonKapat, 840, 78, 140, 40, "Kapat (F3)");
            this.simpleButtonKaydet.Anchor = this.simpleButtonKapat.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.comboBoxTuru.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxTuru.Items.AddRange(new object[] { "Alıcı", "Satıcı", "Alıcı ve Satıcı" });
            this.textEditKodu.ContextMenuStrip = this.contextMenuStripYenuNumara;
            this.contextMenuStripYenuNumara.Items.AddRange(new ToolStripItem[] { this.yeniNumaraVerToolStripMenuItem, this.yeniDinamikNumaraToolStripMenuItem, this.sonucusuToolStripMenuItem });
            Menu(this.yeniNumaraVerToolStripMenuItem, "Yeni Numara Ver");
            Menu(this.yeniDinamikNumaraToolStripMenuItem, "Yeni Dinamik Numara");
            Menu(this.sonucusuToolStripMenuItem, "... Sonuncusu");
            // 
            // tabs
            // 
            this.xtraTabControl1.Dock = DockStyle.Fill;
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.TabPages.AddRange(new TabPage[] { this.xtraTabPage1, this.xtraTabPage2, this.xtraTabPage3, this.xtraTabPage4, this.xtraTabPage5,
                this.xtraTabPage6, this.xtraTabPage7, this.xtraTabPage8, this.xtraTabPage9, this.xtraTabPage10, this.xtraTabPage11 });
            Sayfa(this.xtraTabPage1, "Genel Bilgiler"); Sayfa(this.xtraTabPage2, "Şubeler"); Sayfa(this.xtraTabPage3, "Notlar / Resimler");
            Sayfa(this.xtraTabPage4, "Hesap Toplamları"); Sayfa(this.xtraTabPage5, "Risk / Muhasebe"); Sayfa(this.xtraTabPage6, "E-Belge");
            Sayfa(this.xtraTabPage7, "Dökümanlar"); Sayfa(this.xtraTabPage8, "Mobil Satış"); Sayfa(this.xtraTabPage9, "Banka Hesapları");
            Sayfa(this.xtraTabPage10, "Galeri"); Sayfa(this.xtraTabPage11, "Özel Alanlar");
            // 
            // xtraTabPage1: phones, web, address, location, special codes, tax identity
            // 
            Alan(this.xtraTabPage1, this.labelControl3, "Telefon 1", this.textEditTel1, 10, 10, 200);
            Alan(this.xtraTabPage1, this.labelControl4, "Telefon 2", this.textEditTel2, 10, 38, 200);
            Alan(this.xtraTabPage1, this.labelControl5, "Telefon 3", this.textEditTel3, 10, 66, 200);
            Alan(this.xtraTabPage1, this.labelControl13, "Cep Telefonu", this.textEditCepTel, 10, 94, 200);
            Alan(this.xtraTabPage1, this.labelControl23, "Fax", this.textEditFax, 10, 122, 200);
            Alan(this.xtraTabPage1, this.labelControl25, "E-Posta", this.textEditEmail, 10, 150, 200);
            Alan(this.xtraTabPage1, this.labelControl24, "Web Adresi", this.textEditWebAdres, 10, 178, 200);
            Alan(this.xtraTabPage1, this.labelControl26, "Facebook", this.textEditFacebook, 10, 206, 200);
            Alan(this.xtraTabPage1, this.labelControl27, "Twitter", this.textEditTwitter, 10, 234, 200);
            Alan(this.xtraTabPage1, this.labelControl65, "Doğum Günü", this.dateEditDogumGunu, 10, 262, 200);
            Alan(this.xtraTabPage1, this.labelControl9, "Adres", this.memoEditAdres, 10, 290, 200);
            this.memoEditAdres.Height = 80;
            Alan(this.xtraTabPage1, this.labelControl48, "Ülke Kodu", this.buttonEditUlke, 330, 10, 180);
            Alan(this.xtraTabPage1, this.labelControl49, "Ülke Adı", this.textEditUlkeAdi, 330, 38, 180);
            Alan(this.xtraTabPage1, this.labelControl10, "İl", this.buttonEditIl, 330, 66, 180);
            Alan(this.xtraTabPage1, this.labelControl11, "İlçe", this.buttonEditIlce, 330, 94, 180);
            Alan(this.xtraTabPage1, this.labelControl64, "Mahalle", this.buttonEditMahalle, 330, 122, 180);
            Alan(this.xtraTabPage1, this.labelControl63, "Posta Kodu", this.buttonEditPostaKodu, 330, 150, 180);
            Alan(this.xtraTabPage1, this.labelControl28, "Enlem", this.textEditMerkezKonumLatitude, 330, 178, 180);
            Alan(this.xtraTabPage1, this.labelControl29, "Boylam", this.textEditMerkezKonumLongitude, 330, 206, 180);
            Alan(this.xtraTabPage1, this.labelControl6, "Özel Kod 1", this.textEditKod1, 330, 234, 180);
            Alan(this.xtraTabPage1, this.labelControl7, "Özel Kod 2", this.textEditKod2, 330, 262, 180);
            Alan(this.xtraTabPage1, this.labelControl8, "Özel Kod 3", this.textEditKod3, 330, 290, 180);
            Alan(this.xtraTabPage1, this.labelControl14, "Özel Kod 4", this.textEditKod4, 330, 318, 180);
            Alan(this.xtraTabPage1, this.labelControl16, "Özel Kod 5", this.textEditKod5, 330, 346, 180);
            Alan(this.xtraTabPage1, this.labelControl43, "Şirket Türü", this.comboBoxEditSirketTuru, 630, 10, 200);
            Alan(this.xtraTabPage1, this.labelControl18, "Vergi Dairesi", this.textEditVergiDaire, 630, 38, 200);
            Alan(this.xtraTabPage1, this.labelControl19, "Vergi No", this.textEditVergiNo, 630, 66, 200);
            Alan(this.xtraTabPage1, this.labelControl20, "TC Kimlik No", this.textEditTckNo, 630, 94, 200);
            Yerlestir(this.xtraTabPage1, this.simpleButtonTnbsorgula, 745, 122, 200, 24, "TNB Sorgula");
            Alan(this.xtraTabPage1, this.labelControl44, "Şahıs Adı", this.textEditSahisAdi, 630, 150, 200);
            Alan(this.xtraTabPage1, this.labelControl45, "Şahıs Soyadı", this.textEditSahisSoyadi, 630, 178, 200);
            Alan(this.xtraTabPage1, this.labelControl58, "B Formu E-Posta", this.textEditEmailBform, 630, 206, 200);
            this.comboBoxEditSirketTuru.Properties.Items.AddRange(new object[] { "Şahıs", "Limited Şirket", "Anonim Şirket", "Diğer" });
            // 
            // xtraTabPage2: branches (grid on the left, map area on the right)
            // 
            Yerlestir(this.xtraTabPage2, this.simpleButtonYerYeni, 5, 5, 90, 28, "Yeni");
            Yerlestir(this.xtraTabPage2, this.simpleButtonYerDuzenle, 100, 5, 90, 28, "Düzenle");
            Yerlestir(this.xtraTabPage2, this.simpleButtonYerSil, 195, 5, 90, 28, "Sil");
            Yerlestir(this.xtraTabPage2, this.simpleButtonSubeleriYenile, 290, 5, 90, 28, "Yenile");
            Yerlestir(this.xtraTabPage2, this.splitContainerControl2, 0, 40, 990, 330, null);
            this.splitContainerControl2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.splitContainerControl2.SplitterPosition = 300;
            this.splitContainerControl2.Panel1.Controls.Add(this.gridControlSubeListe);
            this.splitContainerControl2.Panel2.Controls.Add(this.splitContainer1);
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.ContextMenuStrip = this.contextMenuStripHaritaIslemleri;
            this.contextMenuStripHaritaIslemleri.Items.AddRange(new ToolStripItem[] { this.merkezBuradaToolStripMenuItem, this.seçiliŞubeBuradaToolStripMenuItem, this.buradaYeniŞubeEkleToolStripMenuItem });
            Menu(this.merkezBuradaToolStripMenuItem, "Merkez Burada");
            Menu(this.seçiliŞubeBuradaToolStripMenuItem, "Seçili Şube Burada");
            Menu(this.buradaYeniŞubeEkleToolStripMenuItem, "Burada Yeni Şube Ekle");
            this.gridControlSubeListe.Dock = DockStyle.Fill;
            Izgara(this.gridControlSubeListe, "gridControlSubeListe", this.gridViewliste, "gridViewliste");
            this.gridControlSubeListe.ContextMenuStrip = this.contextMenuStripDashboard;
            this.gridControlSubeListe.RepositoryItems.Add(this.repositoryItemComboBox1);
            this.contextMenuStripDashboard.Items.AddRange(new ToolStripItem[] { this.yeniToolStripMenuItem, this.duzenleToolStripMenuItem, this.dosyadanEkleToolStripMenuItem });
            Menu(this.yeniToolStripMenuItem, "Yeni");
            Menu(this.duzenleToolStripMenuItem, "Düzenle");
            Menu(this.dosyadanEkleToolStripMenuItem, "Dosyadan Ekle");
            Kolon(this.gridViewliste, this.gridColumn1, "Kodu", "Kodu", true);
            Kolon(this.gridViewliste, this.gridColumn2, "Adi", "Şube Adı", true);
            Kolon(this.gridViewliste, this.gridColumn3, "Il", "İl", true);
            Kolon(this.gridViewliste, this.gridColumn4, "Ilce", "İlçe", true);
            Kolon(this.gridViewliste, this.gridColumn5, "Adres", "Adres", true);
            Kolon(this.gridViewliste, this.gridColumn6, "Ilgili", "İlgili", true);
            Kolon(this.gridViewliste, this.gridColumn11, "CepTel", "Cep Tel", true);
            Kolon(this.gridViewliste, this.gridColumn20, "Email", "E-Posta", true);
            Kolon(this.gridViewliste, this.gridColumn21, "EfaturaPkEtiketi", "E-Fatura PK", false);
            Kolon(this.gridViewliste, this.gridColumn22, "EfaturaSenaryoText", "E-Fatura Senaryo", false);
            Kolon(this.gridViewliste, this.gridColumn23, "EIrsaliyePkEtiketi", "E-İrsaliye PK", false);
            Kolon(this.gridViewliste, this.gridColumn24, "EIrsaliyeSenaryoText", "E-İrsaliye Senaryo", false);
            Kolon(this.gridViewliste, this.gridColumn25, "CariSubeId", "Id", false);
            // 
            // xtraTabPage3: the two pictures with camera/load/save/clear, and the note
            // 
            Yerlestir(this.xtraTabPage3, this.groupBox2, 10, 10, 300, 300, "Resim 1");
            Yerlestir(this.groupBox2, this.pictureBox1, 10, 20, 280, 230, null);
            Yerlestir(this.groupBox2, this.simpleButton1, 10, 260, 65, 28, "Kamera");
            Yerlestir(this.groupBox2, this.simpleButton2, 80, 260, 65, 28, "Yükle");
            Yerlestir(this.groupBox2, this.simpleButton4, 150, 260, 65, 28, "Kaydet");
            Yerlestir(this.groupBox2, this.simpleButton3, 220, 260, 65, 28, "Sil");
            Yerlestir(this.xtraTabPage3, this.groupBox1, 320, 10, 300, 300, "Resim 2");
            Yerlestir(this.groupBox1, this.pictureBox2, 10, 20, 280, 230, null);
            Yerlestir(this.groupBox1, this.simpleButton5, 10, 260, 65, 28, "Kamera");
            Yerlestir(this.groupBox1, this.simpleButton8, 80, 260, 65, 28, "Yükle");
            Yerlestir(this.groupBox1, this.simpleButton6, 150, 260, 65, 28, "Kaydet");
            Yerlestir(this.groupBox1, this.simpleButton7, 220, 260, 65, 28, "Sil");
            this.pictureBox1.SizeMode = this.pictureBox2.SizeMode = PictureBoxSizeMode.Zoom;
            Yerlestir(this.xtraTabPage3, this.labelControl15, 635, 10, 200, 18, "Not");
            Yerlestir(this.xtraTabPage3, this.memoEditNot, 635, 30, 340, 280, null);
            this.save_resim.Filter = "Png Resim (*.png)|*.png";
            this.resimacfiledylg.Filter = this.resimacfiledylg2.Filter = this.resimacfiledylgGaleri.Filter = "Resim Dosyaları|*.jpg;*.jpeg;*.png;*.bmp;*.gif";
            // 
            // xtraTabPage4: monthly debit/credit totals of the chosen year
            // 
            Alan(this.xtraTabPage4, this.labelControl31, "Yıl", this.comboBoxEditHesapToplamlariYil, 10, 10, 120);
            this.comboBoxEditHesapToplamlariYil.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            Yerlestir(this.xtraTabPage4, this.splitContainerControl1, 0, 40, 990, 330, null);
            this.splitContainerControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.splitContainerControl1.PanelVisibility = SplitPanelVisibility.Panel1;
            this.splitContainerControl1.Panel1.Controls.Add(this.gridControlHesapToplamlari);
            this.gridControlHesapToplamlari.Dock = DockStyle.Fill;
            Izgara(this.gridControlHesapToplamlari, "gridControlHesapToplamlari", this.gridViewHesapToplamlari, "gridViewHesapToplamlari");
            Kolon(this.gridViewHesapToplamlari, this.gridColumn10, "Ay", "Ay", true);
            Kolon(this.gridViewHesapToplamlari, this.gridColumn7, "Borc", "Borç", true);
            Kolon(this.gridViewHesapToplamlari, this.gridColumn8, "Alacak", "Alacak", true);
            Kolon(this.gridViewHesapToplamlari, this.gridColumn9, "Fark", "Fark", true);
            // 
            // xtraTabPage5: risk figures and gauge, payment/accounting codes
            // 
            this.splitContainerControl3.Dock = DockStyle.Fill;
            this.splitContainerControl3.Name = "splitContainerControl3";
            this.splitContainerControl3.SplitterPosition = 660;
            this.xtraTabPage5.Controls.Add(this.splitContainerControl3);
            Control risk = this.splitContainerControl3.Panel1;
            Alan(risk, this.labelControl34, "Risk Limiti", this.textEditRiskLimiti, 10, 10, 150);
            Alan(risk, this.labelControl35, "Açık Hesap Riski", this.textEditRiskAcikHesap, 10, 38, 150);
            Alan(risk, this.labelControl36, "Çek Riski", this.textEditRiskCek, 10, 66, 150);
            Alan(risk, this.labelControl37, "Senet Riski", this.textEditRiskSenet, 10, 94, 150);
            Alan(risk, this.labelControl38, "İrsaliye Riski", this.textEditRiskIrsaliye, 10, 122, 150);
            Alan(risk, this.labelControl39, "Açık Siparişler", this.textEditRiskSiparis, 10, 150, 150);
            Alan(risk, this.labelControl40, "Risk Toplamı", this.textEditRiskToplami, 10, 178, 150);
            Alan(risk, this.labelControl41, "Risk Açıklaması", this.textEdit1, 10, 206, 150);
            Alan(risk, this.labelControl42, "Limit Aşımında", this.comboBoxEditRisklimitiDavranim, 10, 234, 150);
            Alan(risk, this.labelControl62, "Hesap Kapatma Tipi", this.comboBoxEditHesapKapatmaTipi, 10, 262, 150);
            Alan(risk, this.labelControl33, "Satış Ödeme Kodu", this.buttonEditSatisOdemeKodu, 330, 10, 180);
            Alan(risk, this.labelControl50, "Muhasebe Hesabı", this.buttonEditMuhasebeHesabı, 330, 38, 180);
            Alan(risk, this.labelControl51, "Satış Temsilcisi", this.buttonEditSatisTemsilcisi, 330, 66, 180);
            this.textEditRiskAcikHesap.Properties.ReadOnly = this.textEditRiskCek.Properties.ReadOnly = this.textEditRiskSenet.Properties.ReadOnly = true;
            this.textEditRiskIrsaliye.Properties.ReadOnly = this.textEditRiskSiparis.Properties.ReadOnly = this.textEditRiskToplami.Properties.ReadOnly = true;
            this.comboBoxEditRisklimitiDavranim.Properties.Items.AddRange(new object[] { "Uyar", "İşleme İzin Verme", "Kontrol Etme" });
            this.comboBoxEditHesapKapatmaTipi.Properties.Items.AddRange(new object[] { "İlk Giren İlk Çıkar", "Belge Bazında" });
            this.groupControl2.Dock = DockStyle.Fill;
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Text = "Risk Durumu (%)";
            this.splitContainerControl3.Panel2.Controls.Add(this.groupControl2);
            this.gaugeControl1.Dock = DockStyle.Fill;
            this.gaugeControl1.Name = "gaugeControl1";
            this.gaugeControl1.Gauges.Add(this.linearGauge1);
            this.groupControl2.Controls.Add(this.gaugeControl1);
            this.linearGauge1.Name = "linearGauge1";
            this.linearGauge1.Scales.Add(this.linearScaleComponent1);
            this.linearScaleComponent1.Name = "linearScaleComponent1";
            this.linearScaleComponent1.MaxValue = 100F;
            // 
            // xtraTabPage6: e-invoice and e-dispatch identity
            // 
            Yerlestir(this.xtraTabPage6, this.checkEditEfaturaKullanicisi, 10, 10, 250, 22, "E-Fatura Kullanıcısı");
            Alan(this.xtraTabPage6, this.labelControl46, "E-Fatura Senaryo", this.comboBoxEditEfaturaSenaryo, 10, 38, 250);
            Alan(this.xtraTabPage6, this.labelControl30, "Posta Kutusu (PK)", this.textEditEfaturaPk, 10, 66, 250);
            Alan(this.xtraTabPage6, this.labelControl32, "Gönderici Birim (GB)", this.textEditEfaturaGb, 10, 94, 250);
            Yerlestir(this.xtraTabPage6, this.pictureEditEfaturaLogo, 400, 10, 64, 64, null);
            Yerlestir(this.xtraTabPage6, this.checkEditEirsaliyeKullanicisi, 10, 140, 250, 22, "E-İrsaliye Kullanıcısı");
            Alan(this.xtraTabPage6, this.labelControl55, "E-İrsaliye Senaryo", this.comboBoxEditEirsaliyeSenaryo, 10, 168, 250);
            Alan(this.xtraTabPage6, this.labelControl56, "Posta Kutusu (PK)", this.textEditEirsaliyePk, 10, 196, 250);
            Alan(this.xtraTabPage6, this.labelControl57, "Gönderici Birim (GB)", this.textEditEirsaliyeGb, 10, 224, 250);
            Yerlestir(this.xtraTabPage6, this.pictureEditEIrsaliyeLogo, 400, 140, 64, 64, null);
            Yerlestir(this.xtraTabPage6, this.checkEditGizliBelgeOndeger, 10, 270, 250, 22, "Gizli Belge Öndeğer");
            this.pictureEditEfaturaLogo.Visible = this.pictureEditEIrsaliyeLogo.Visible = false;
            this.comboBoxEditEfaturaSenaryo.Properties.Items.AddRange(new object[] { "Temel Fatura", "Ticari Fatura" });
            this.comboBoxEditEirsaliyeSenaryo.Properties.Items.AddRange(new object[] { "Temel İrsaliye" });
            // 
            // xtraTabPage7: attached documents
            // 
            Alan(this.xtraTabPage7, this.labelControl47, "Açıklama", this.textEditBelgeAciklama, 10, 10, 350);
            Yerlestir(this.xtraTabPage7, this.simpleButtonBelgeEkle, 490, 8, 90, 26, "Ekle");
            Yerlestir(this.xtraTabPage7, this.simpleButtonBelgeAc, 585, 8, 90, 26, "Aç");
            Yerlestir(this.xtraTabPage7, this.simpleButtonBelgeSil, 680, 8, 90, 26, "Sil");
            Yerlestir(this.xtraTabPage7, this.ımageListBoxControlBelgeler, 10, 45, 970, 320, null);
            this.ımageListBoxControlBelgeler.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ımageListBoxControlBelgeler.ImageList = this.ımageList3;
            // 
            // xtraTabPage8: mobile sale days, discretion and manager's note
            // 
            object[] gunler = new object[] { "Pazartesi", "Salı", "Çarşamba", "Perşembe", "Cuma", "Cumartesi", "Pazar" };
            Alan(this.xtraTabPage8, this.labelControl52, "Rut Günü", this.comboBoxEditRutGunu, 10, 10, 200);
            Alan(this.xtraTabPage8, this.labelControl53, "Sevk Günü", this.comboBoxEditSevkGunu, 10, 38, 200);
            Alan(this.xtraTabPage8, this.labelControl54, "Bildirim Günü", this.comboBoxEditBildirimGunu, 10, 66, 200);
            this.comboBoxEditRutGunu.Properties.Items.AddRange(gunler);
            this.comboBoxEditSevkGunu.Properties.Items.AddRange(gunler);
            this.comboBoxEditBildirimGunu.Properties.Items.AddRange(gunler);
            Alan(this.xtraTabPage8, this.labelControl59, "Günü Geçmiş Borç", this.checkEditMobilSatisdaGunuGecİnsiyatif, 10, 94, 200);
            Alan(this.xtraTabPage8, this.labelControl60, "Risk Aşımı", this.checkEditMobilSatisdaRiskİnsiyatif, 10, 122, 200);
            this.checkEditMobilSatisdaGunuGecİnsiyatif.Text = this.checkEditMobilSatisdaRiskİnsiyatif.Text = "Mobil Satışta İnsiyatif";
            Alan(this.xtraTabPage8, this.labelControl61, "Yönetici Notu", this.memoEditMobilYoneticiNotu, 10, 150, 400);
            this.memoEditMobilYoneticiNotu.Height = 100;
            Alan(this.xtraTabPage8, this.labelControl66, "Yetki Kodu", this.buttonEditYetkiKodu, 10, 260, 200);
            // 
            // xtraTabPage9: bank accounts, typed straight into the grid
            // 
            this.xtraTabPage9.Controls.Add(this.gridControlBankaHesaplari);
            this.gridControlBankaHesaplari.Dock = DockStyle.Fill;
            Izgara(this.gridControlBankaHesaplari, "gridControlBankaHesaplari", this.gridViewBankaHesaplari, "gridViewBankaHesaplari");
            this.gridControlBankaHesaplari.ContextMenuStrip = this.contextMenuStripBanka;
            this.gridControlBankaHesaplari.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repositoryItemLookUpEditBankaAdi, this.repositoryItemImageEdit1 });
            this.gridViewBankaHesaplari.OptionsBehavior.Editable = true;
            Kolon(this.gridViewBankaHesaplari, this.gridColumn12, "Id", "Id", false);
            Kolon(this.gridViewBankaHesaplari, this.gridColumn15, "BankaId", "Banka", true);
            this.gridColumn15.ColumnEdit = this.repositoryItemLookUpEditBankaAdi;
            Kolon(this.gridViewBankaHesaplari, this.gridColumn16, "BankaHesapNo", "Hesap No", true);
            Kolon(this.gridViewBankaHesaplari, this.gridColumn19, "BankaIban", "IBAN", true);
            Kolon(this.gridViewBankaHesaplari, this.gridColumn13, "BankaSube", "Şube", true);
            this.contextMenuStripBanka.Items.AddRange(new ToolStripItem[] { this.bankaSilToolStripMenuItem, this.excelEKaydetToolStripMenuItem });
            Menu(this.bankaSilToolStripMenuItem, "Banka Hesabını Sil");
            Menu(this.excelEKaydetToolStripMenuItem, "Excel'e Kaydet");
            // 
            // xtraTabPage10: picture gallery
            // 
            Yerlestir(this.xtraTabPage10, this.label2, 10, 13, 90, 18, "Resim Grubu");
            Yerlestir(this.xtraTabPage10, this.comboBoxEditResimGrubu, 105, 10, 200, 22, null);
            Yerlestir(this.xtraTabPage10, this.simpleButtonResimekle, 315, 8, 100, 26, "Resim Ekle");
            Yerlestir(this.xtraTabPage10, this.simpleButtonResimSil, 420, 8, 100, 26, "Sil");
            Yerlestir(this.xtraTabPage10, this.simpleButtonResimAnaGorsel, 525, 8, 120, 26, "Ana Görsel Yap");
            Yerlestir(this.xtraTabPage10, this.gridControlresimler, 10, 45, 970, 320, null);
            this.gridControlresimler.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Izgara(this.gridControlresimler, "gridControlresimler", this.winExplorerView1, "winExplorerView1");
            Kolon(this.winExplorerView1, this.gridColumn14, "ID", "ID", false);
            Kolon(this.winExplorerView1, this.gridColumn17, "img1", "Resim", true);
            Kolon(this.winExplorerView1, this.gridColumn18, "GrupAdi", "Grup", true);
            // 
            // xtraTabPage11: custom text, number and date fields
            // 
            Yerlestir(this.xtraTabPage11, this.panelControl1, 10, 10, 340, 330, null);
            Yerlestir(this.xtraTabPage11, this.panelControl2, 360, 10, 320, 170, null);
            Yerlestir(this.xtraTabPage11, this.panelControl3, 360, 185, 320, 170, null);
            Yerlestir(this.panelControl1, this.labelControl67, 5, 5, 200, 18, "Metin Alanları");
            Yerlestir(this.panelControl2, this.labelControl68, 5, 5, 200, 18, "Sayısal Alanlar");
            Yerlestir(this.panelControl3, this.labelControl73, 5, 5, 200, 18, "Tarih Alanları");
            LabelControl[] strEtiket = { this.labelControlOzelAlanStr1, this.labelControlOzelAlanStr2, this.labelControlOzelAlanStr3, this.labelControlOzelAlanStr4, this.labelControlOzelAlanStr5,
                this.labelControlOzelAlanStr6, this.labelControlOzelAlanStr7, this.labelControlOzelAlanStr8, this.labelControlOzelAlanStr9, this.labelControlOzelAlanStr10 };
            Control[] strAlan = { this.comboBoxEditOzelAlanStr1, this.comboBoxEditOzelAlanStr2, this.comboBoxEditOzelAlanStr3, this.comboBoxEditOzelAlanStr4, this.comboBoxEditOzelAlanStr5,
                this.comboBoxEditOzelAlanStr6, this.comboBoxEditOzelAlanStr7, this.comboBoxEditOzelAlanStr8, this.comboBoxEditOzelAlanStr9, this.comboBoxEditOzelAlanStr10 };
            for (int i = 0; i < strAlan.Length; i++)
                Alan(this.panelControl1, strEtiket[i], "Özel Alan " + (i + 1), strAlan[i], 5, 28 + i * 28, 200);
            LabelControl[] sayiEtiket = { this.labelControlOzelAlanDecimal1, this.labelControlOzelAlanDecimal2, this.labelControlOzelAlanDecimal3, this.labelControlOzelAlanDecimal4, this.labelControlOzelAlanDecimal5 };
            Control[] sayiAlan = { this.textEditOzelAlanDecimal1, this.textEditOzelAlanDecimal2, this.textEditOzelAlanDecimal3, this.textEditOzelAlanDecimal4, this.textEditOzelAlanDecimal5 };
            LabelControl[] tarihEtiket = { this.labelControlOzelAlanDate1, this.labelControlOzelAlanDate2, this.labelControlOzelAlanDate3, this.labelControlOzelAlanDate4, this.labelControlOzelAlanDate5 };
            Control[] tarihAlan = { this.dateEditOzelAlan1, this.dateEditOzelAlan2, this.dateEditOzelAlan3, this.dateEditOzelAlan4, this.dateEditOzelAlan5 };
            for (int i = 0; i < 5; i++)
            {
                Alan(this.panelControl2, sayiEtiket[i], "Sayı " + (i + 1), sayiAlan[i], 5, 28 + i * 28, 180);
                Alan(this.panelControl3, tarihEtiket[i], "Tarih " + (i + 1), tarihAlan[i], 5, 28 + i * 28, 180);
                ((DateEdit)tarihAlan[i]).EditValue = null;
            }
            this.dateEditDogumGunu.EditValue = null;
            // 
            // events
            // 
            this.simpleButtonKaydet.Click += new System.EventHandler(this.simpleButtonKaydet_Click);
            this.simpleButtonKapat.Click += new System.EventHandler(this.simpleButtonKapat_Click);
            this.simpleButtonDinamikNumara.Click += new System.EventHandler(this.simpleButtonDinamikNumara_Click);
            this.textEditKodu.MouseDown += new MouseEventHandler(this.textEditKodu_MouseDown);
            this.yeniNumaraVerToolStripMenuItem.Click += new System.EventHandler(this.yeniNumaraVerToolStripMenuItem_Click_1);
            this.yeniDinamikNumaraToolStripMenuItem.Click += new System.EventHandler(this.yeniDinamikNumaraToolStripMenuItem_Click);
            this.sonucusuToolStripMenuItem.Click += new System.EventHandler(this.sonucusuToolStripMenuItem_Click);
            this.buttonEditGrup.ButtonClick += new ButtonPressedEventHandler(this.buttonEditGrup_ButtonClick);
            this.buttonEditAltGrup.ButtonClick += new ButtonPressedEventHandler(this.buttonEditAltGrup_ButtonClick);
            this.buttonEditDovizTuru.ButtonClick += new ButtonPressedEventHandler(this.buttonEditDovizTuru_ButtonClick);
            this.buttonEditDovizTuru.EditValueChanged += new System.EventHandler(this.buttonEditDovizTuru_EditValueChanged);
            this.buttonEditUlke.ButtonClick += new ButtonPressedEventHandler(this.buttonEditUlke_ButtonClick);
            this.buttonEditUlke.EditValueChanged += new System.EventHandler(this.buttonEditUlke_EditValueChanged);
            this.buttonEditIl.ButtonClick += new ButtonPressedEventHandler(this.buttonEditIl_ButtonClick);
            this.buttonEditIlce.ButtonClick += new ButtonPressedEventHandler(this.buttonEditIlce_ButtonClick);
            this.buttonEditMahalle.ButtonClick += new ButtonPressedEventHandler(this.buttonEditMahalle_ButtonClick);
            this.buttonEditPostaKodu.ButtonClick += new ButtonPressedEventHandler(this.buttonEditPostaKodu_ButtonClick);
            this.buttonEditSatisOdemeKodu.ButtonClick += new ButtonPressedEventHandler(this.buttonEditSatisOdemeKodu_ButtonClick);
            this.buttonEditMuhasebeHesabı.ButtonClick += new ButtonPressedEventHandler(this.buttonEditMuhasebeHesabı_ButtonClick);
            this.buttonEditMuhasebeHesabı.ButtonPressed += new ButtonPressedEventHandler(this.buttonEditMuhasebeHesabı_ButtonPressed);
            this.buttonEditSatisTemsilcisi.ButtonClick += new ButtonPressedEventHandler(this.buttonEditSatisTemsilcisi_ButtonClick);
            this.buttonEditYetkiKodu.ButtonClick += new ButtonPressedEventHandler(this.buttonEditYetkiKodu_ButtonClick);
            this.textEditEfaturaPk.ButtonClick += new ButtonPressedEventHandler(this.textEditEfaturaPk_ButtonClick);
            this.textEditEfaturaGb.ButtonClick += new ButtonPressedEventHandler(this.textEditEfaturaGb_ButtonClick);
            this.textEditEirsaliyePk.ButtonClick += new ButtonPressedEventHandler(this.textEditEirsaliyePk_ButtonClick);
            this.textEditEirsaliyeGb.ButtonClick += new ButtonPressedEventHandler(this.textEditEirsaliyeGb_ButtonClick);
            this.comboBoxEditSirketTuru.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditSirketTuru_SelectedIndexChanged);
            this.simpleButtonTnbsorgula.Click += new System.EventHandler(this.simpleButtonTnbsorgula_Click);
            this.memoEditAdres.Enter += new System.EventHandler(this.memoEditAdres_Enter);
            this.memoEditAdres.Leave += new System.EventHandler(this.memoEditAdres_Leave);
            this.memoEditNot.Enter += new System.EventHandler(this.memoEditNot_Enter);
            this.memoEditNot.Leave += new System.EventHandler(this.memoEditNot_Leave);
            this.memoEditMobilYoneticiNotu.Enter += new System.EventHandler(this.memoEditMobilYoneticiNotu_Enter);
            this.memoEditMobilYoneticiNotu.Leave += new System.EventHandler(this.memoEditMobilYoneticiNotu_Leave);
            this.simpleButtonYerYeni.Click += new System.EventHandler(this.simpleButtonYerYeni_Click);
            this.simpleButtonYerDuzenle.Click += new System.EventHandler(this.simpleButtonYerDuzenle_Click);
            this.simpleButtonYerSil.Click += new System.EventHandler(this.simpleButtonYerSil_Click);
            this.simpleButtonSubeleriYenile.Click += new System.EventHandler(this.simpleButtonSubeleriYenile_Click);
            this.gridViewliste.DoubleClick += new System.EventHandler(this.gridViewliste_DoubleClick);
            this.gridViewliste.MouseUp += new MouseEventHandler(this.gridViewliste_MouseUp);
            this.yeniToolStripMenuItem.Click += new System.EventHandler(this.yeniToolStripMenuItem_Click);
            this.merkezBuradaToolStripMenuItem.Click += new System.EventHandler(this.merkezBuradaToolStripMenuItem_Click);
            this.buradaYeniŞubeEkleToolStripMenuItem.Click += new System.EventHandler(this.buradaYeniŞubeEkleToolStripMenuItem_Click);
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click_1);
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            this.simpleButton4.Click += new System.EventHandler(this.simpleButton4_Click);
            this.simpleButton5.Click += new System.EventHandler(this.simpleButton5_Click);
            this.simpleButton6.Click += new System.EventHandler(this.simpleButton6_Click);
            this.simpleButton7.Click += new System.EventHandler(this.simpleButton7_Click);
            this.simpleButton8.Click += new System.EventHandler(this.simpleButton8_Click);
            this.resimacfiledylg.FileOk += new System.ComponentModel.CancelEventHandler(this.resimacfiledylg_FileOk);
            this.resimacfiledylg2.FileOk += new System.ComponentModel.CancelEventHandler(this.resimacfiledylg2_FileOk);
            this.comboBoxEditHesapToplamlariYil.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditHesapToplamlariYil_SelectedIndexChanged);
            this.gridViewHesapToplamlari.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridViewHesapToplamlari_RowStyle);
            this.textEditRiskLimiti.EditValueChanged += new System.EventHandler(this.textEditRiskLimiti_EditValueChanged);
            this.checkEditEfaturaKullanicisi.CheckedChanged += new System.EventHandler(this.checkEditEfaturaKullanicisi_CheckedChanged);
            this.checkEditEirsaliyeKullanicisi.CheckedChanged += new System.EventHandler(this.checkEditEirsaliyeKullanicisi_CheckedChanged);
            this.simpleButtonBelgeEkle.Click += new System.EventHandler(this.simpleButtonBelgeEkle_Click);
            this.simpleButtonBelgeAc.Click += new System.EventHandler(this.simpleButtonBelgeAc_Click);
            this.simpleButtonBelgeSil.Click += new System.EventHandler(this.simpleButtonBelgeSil_Click);
            this.xtraOpenFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.xtraOpenFileDialog1_FileOk);
            this.bankaSilToolStripMenuItem.Click += new System.EventHandler(this.bankaSilToolStripMenuItem_Click);
            this.excelEKaydetToolStripMenuItem.Click += new System.EventHandler(this.excelEKaydetToolStripMenuItem_Click);
            this.simpleButtonResimekle.Click += new System.EventHandler(this.simpleButtonResimekle_Click);
            this.simpleButtonResimSil.Click += new System.EventHandler(this.simpleButtonResimSil_Click);
            this.simpleButtonResimAnaGorsel.Click += new System.EventHandler(this.simpleButtonResimAnaGorsel_Click);
            this.resimacfiledylgGaleri.FileOk += new System.ComponentModel.CancelEventHandler(this.resimacfiledylgGaleri_FileOk);
            this.winExplorerView1.ItemDoubleClick += new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewItemDoubleClickEventHandler(this.winExplorerView1_ItemDoubleClick);
            // 
            // FormCariYeni
            // 
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1000, 560);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.groupControl1);
            this.KeyPreview = true;
            this.Name = "FormCariYeni";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Cari Hesap";
            this.FormClosing += new FormClosingEventHandler(this.FormCariYeni_FormClosing);
            this.KeyDown += new KeyEventHandler(this.FormCariYeni_KeyDown);
            this.Load += new System.EventHandler(this.FormCariYeni_Load);
            // Each control and menu item is named after its field, as the designer would; the
            // saved form settings are keyed by these names.
            foreach (var alan in typeof(FormCariYeni).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
            {
                object deger = alan.GetValue(this);
                if (deger is Control kontrol && string.IsNullOrEmpty(kontrol.Name)) kontrol.Name = alan.Name;
                else if (deger is ToolStripItem oge && string.IsNullOrEmpty(oge.Name)) oge.Name = alan.Name;
            }
            this.ResumeLayout(false);
        }

        /// <summary>Names, places and sizes a control inside its container.</summary>
        private static void Yerlestir(Control kap, Control kontrol, int x, int y, int genislik, int yukseklik, string metin)
        {
            kontrol.Location = new Point(x, y);
            kontrol.Size = new Size(genislik, yukseklik);
            if (metin != null)
                kontrol.Text = metin;
            kap.Controls.Add(kontrol);
        }

        /// <summary>A caption at (x, y) with its editor beside it; button editors get their "…" button.</summary>
        private static void Alan(Control kap, LabelControl etiket, string baslik, Control editor, int x, int y, int genislik)
        {
            Yerlestir(kap, etiket, x, y + 3, 110, 18, baslik);
            Yerlestir(kap, editor, x + 115, y, genislik, 22, null);
            if (editor is ButtonEdit buttonEdit && !(editor is ComboBoxEdit) && buttonEdit.Properties.Buttons.Count == 0)
                buttonEdit.Properties.Buttons.Add(new EditorButton());
        }

        private static void Sayfa(DevExpress.XtraTab.XtraTabPage sayfa, string baslik)
        {
            sayfa.Text = baslik;
            sayfa.Name = baslik;
        }

        private static void Menu(ToolStripMenuItem oge, string metin)
        {
            oge.Text = metin;
            oge.Size = new Size(220, 22);
        }

        private static void Izgara(DevExpress.XtraGrid.GridControl izgara, string ad, DevExpress.XtraGrid.Views.Base.ColumnView gorunum, string gorunumAdi)
        {
            izgara.Name = ad;
            izgara.MainView = gorunum;
            izgara.ViewCollection.Add(gorunum);
            gorunum.GridControl = izgara;
            gorunum.Name = gorunumAdi;
            if (gorunum is DevExpress.XtraGrid.Views.Grid.GridView grid)
            {
                grid.OptionsView.ShowGroupPanel = false;
                grid.OptionsBehavior.Editable = false;
            }
        }

        private static void Kolon(DevExpress.XtraGrid.Views.Base.ColumnView gorunum, GridColumn kolon, string alan, string baslik, bool gorunur)
        {
            kolon.FieldName = alan;
            kolon.Caption = baslik;
            kolon.Name = "col" + alan;
            gorunum.Columns.Add(kolon);
            kolon.Visible = gorunur;
        }
    }
}
