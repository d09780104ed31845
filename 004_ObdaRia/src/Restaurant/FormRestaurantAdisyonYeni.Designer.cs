namespace ObdaRia.Restaurant
{
    partial class FormRestaurantAdisyonYeni
    {
        // The control fields are declared in FormRestaurantAdisyonYeni.cs and Dispose lives in
        // FormRestaurantAdisyonYeni.IkramSecenekleri.cs; this piece only builds and places the controls.
        // The background worker's DoWork/RunWorkerCompleted and simpleButtonAciklamaTemizle.Click
        // are attached in the constructor, so they are not attached here.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.backgroundWorkerAdisyonYukle = new System.ComponentModel.BackgroundWorker();
            this.formAssistant1 = new DevExpress.XtraBars.FormAssistant();
            this.tileItem7 = new DevExpress.XtraEditors.TileItem();
            this.navButton2 = new DevExpress.XtraBars.Navigation.NavButton();
            this.navButton4 = new DevExpress.XtraBars.Navigation.NavButton();
            this.navButton5 = new DevExpress.XtraBars.Navigation.NavButton();
            this.navButton6 = new DevExpress.XtraBars.Navigation.NavButton();
            this.navButton7 = new DevExpress.XtraBars.Navigation.NavButton();
            this.navButton8 = new DevExpress.XtraBars.Navigation.NavButton();
            this.navButton9 = new DevExpress.XtraBars.Navigation.NavButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonAnaMenu = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonTumu = new DevExpress.XtraEditors.SimpleButton();
            this.labelMasa = new System.Windows.Forms.Label();
            this.labelAktifAdisyon = new System.Windows.Forms.Label();
            this.labelMasaSüresi = new System.Windows.Forms.Label();
            this.labelKisiSayisi = new System.Windows.Forms.Label();
            this.simpleButtonDigerGarson = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonPaket = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditGizliBelge = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditEadisyon = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonTest = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAyar = new DevExpress.XtraEditors.SimpleButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.flowLayoutPanelAdisyonlar = new System.Windows.Forms.FlowLayoutPanel();
            this.userControlAdisyonItem1 = new UserControlAdisyonItem();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.gridControlListe = new DevExpress.XtraGrid.GridControl();
            this.gridViewliste = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn15 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn16 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn17 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn18 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn19 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn20 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn21 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn22 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn23 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn24 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn25 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn26 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn27 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn28 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.labelTotalTl = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labelTotalTlMasa = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.simpleButtonMiktarArtir = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonMiktarAzalt = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonMiktarArtirYarim = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonMiktarAzaltYarim = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSilme = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDuzenle = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonIndirim = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonBedelsiz = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonFiyat = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonMutfagaYaz = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSecileniMutfagayaz = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAdisyonYaz = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAdisyonAc = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAdisyonBol = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonFAtura = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAciklar = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAdisyonKapat = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOkcİleKapat = new DevExpress.XtraEditors.SimpleButton();
            this.splitContainerUrunler = new System.Windows.Forms.SplitContainer();
            this.gridControlMenuler = new DevExpress.XtraGrid.GridControl();
            this.winExplorerView2 = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            this.gridColumnId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAdi = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnFiyat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnresim = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnKategorikodu = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControlMenulerTemplate = new DevExpress.XtraGrid.GridControl();
            this.winExplorerView1 = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnResimBase64 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.simpleButtonKategoriYukari = new DevExpress.XtraEditors.SimpleButton();
            this.stackPanelKategori = new DevExpress.Utils.Layout.StackPanel();
            this.simpleButtonKategoriAsagi = new DevExpress.XtraEditors.SimpleButton();
            this.popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
            this.label2 = new System.Windows.Forms.Label();
            this.textEditVkNoTck = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonSorgula = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new System.Windows.Forms.Label();
            this.textEditAdiUnvan = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.textEditVergiDairesi = new DevExpress.XtraEditors.TextEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.textEditAdres = new DevExpress.XtraEditors.TextEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.textEditIl = new DevExpress.XtraEditors.TextEdit();
            this.textEditIlce = new DevExpress.XtraEditors.TextEdit();
            this.checkEditFatura = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonFAturaKaydet = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonFAturaKapat = new DevExpress.XtraEditors.SimpleButton();
            this.popupContainerControlYetkiKontrol = new DevExpress.XtraEditors.PopupContainerControl();
            this.label12 = new System.Windows.Forms.Label();
            this.simpleButtonKullaniciSecimi = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.textEditSifreKontrol = new DevExpress.XtraEditors.TextEdit();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.popupContainerControlIkram = new DevExpress.XtraEditors.PopupContainerControl();
            this.label13 = new System.Windows.Forms.Label();
            this.memoEditIkramNotu = new DevExpress.XtraEditors.MemoEdit();
            this.radioButtonIkram = new System.Windows.Forms.RadioButton();
            this.radioButtonIade = new System.Windows.Forms.RadioButton();
            this.radioButtonZayi = new System.Windows.Forms.RadioButton();
            this.radioButtonOdenmez = new System.Windows.Forms.RadioButton();
            this.labelIkramMiktar = new System.Windows.Forms.Label();
            this.spinEditIkramMiktar = new DevExpress.XtraEditors.SpinEdit();
            this.simpleButtonIkramKaydet = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonIkramIadeKaldir = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonIkramKapat = new DevExpress.XtraEditors.SimpleButton();
            this.popupContainerControlAciklama = new DevExpress.XtraEditors.PopupContainerControl();
            this.label7 = new System.Windows.Forms.Label();
            this.memoEditkalemaciklama = new DevExpress.XtraEditors.MemoEdit();
            this.flowLayoutPanelSecenekler = new System.Windows.Forms.FlowLayoutPanel();
            this.simpleButtonAciklamaKaydet = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAciklamaTemizle = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAciklamakapat = new DevExpress.XtraEditors.SimpleButton();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.rehberDüzeniSıfırlaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.seçiliÜrünTaşıToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
            this.splitContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerUrunler)).BeginInit();
            this.splitContainerUrunler.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlListe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMenuler)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMenulerTemplate)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1 (header: table, bill, time, guests and the header buttons)
            // 
            this.panelControl1.Controls.Add(this.simpleButtonAnaMenu);
            this.panelControl1.Controls.Add(this.simpleButtonTumu);
            this.panelControl1.Controls.Add(this.labelMasa);
            this.panelControl1.Controls.Add(this.labelAktifAdisyon);
            this.panelControl1.Controls.Add(this.labelMasaSüresi);
            this.panelControl1.Controls.Add(this.labelKisiSayisi);
            this.panelControl1.Controls.Add(this.simpleButtonDigerGarson);
            this.panelControl1.Controls.Add(this.simpleButtonPaket);
            this.panelControl1.Controls.Add(this.checkEditGizliBelge);
            this.panelControl1.Controls.Add(this.checkEditEadisyon);
            this.panelControl1.Controls.Add(this.simpleButtonTest);
            this.panelControl1.Controls.Add(this.simpleButtonAyar);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1024, 56);
            this.panelControl1.TabIndex = 0;
            // 
            // simpleButtonAnaMenu
            // 
            this.simpleButtonAnaMenu.Location = new System.Drawing.Point(4, 4);
            this.simpleButtonAnaMenu.Name = "simpleButtonAnaMenu";
            this.simpleButtonAnaMenu.Size = new System.Drawing.Size(96, 48);
            this.simpleButtonAnaMenu.TabIndex = 0;
            this.simpleButtonAnaMenu.Text = "Ana Menü";
            this.simpleButtonAnaMenu.Click += new System.EventHandler(this.simpleButtonAnaMenu_Click);
            // 
            // simpleButtonTumu (back to the tables: sends new lines to the kitchen and closes)
            // 
            this.simpleButtonTumu.Location = new System.Drawing.Point(104, 4);
            this.simpleButtonTumu.Name = "simpleButtonTumu";
            this.simpleButtonTumu.Size = new System.Drawing.Size(96, 48);
            this.simpleButtonTumu.TabIndex = 1;
            this.simpleButtonTumu.Text = "Masalar";
            this.simpleButtonTumu.Click += new System.EventHandler(this.simpleButtonTumu_Click_1);
            // 
            // labelMasa
            // 
            this.labelMasa.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelMasa.Location = new System.Drawing.Point(206, 4);
            this.labelMasa.Name = "labelMasa";
            this.labelMasa.Size = new System.Drawing.Size(170, 24);
            this.labelMasa.TabIndex = 2;
            this.labelMasa.Text = "Masa";
            // 
            // labelAktifAdisyon
            // 
            this.labelAktifAdisyon.Location = new System.Drawing.Point(206, 30);
            this.labelAktifAdisyon.Name = "labelAktifAdisyon";
            this.labelAktifAdisyon.Size = new System.Drawing.Size(170, 22);
            this.labelAktifAdisyon.TabIndex = 3;
            this.labelAktifAdisyon.Text = "";
            // 
            // labelMasaSüresi
            // 
            this.labelMasaSüresi.Location = new System.Drawing.Point(380, 4);
            this.labelMasaSüresi.Name = "labelMasaSüresi";
            this.labelMasaSüresi.Size = new System.Drawing.Size(90, 24);
            this.labelMasaSüresi.TabIndex = 4;
            this.labelMasaSüresi.Text = "0 dk";
            // 
            // labelKisiSayisi
            // 
            this.labelKisiSayisi.Location = new System.Drawing.Point(380, 30);
            this.labelKisiSayisi.Name = "labelKisiSayisi";
            this.labelKisiSayisi.Size = new System.Drawing.Size(90, 22);
            this.labelKisiSayisi.TabIndex = 5;
            this.labelKisiSayisi.Text = "0 Kişi";
            // 
            // simpleButtonDigerGarson
            // 
            this.simpleButtonDigerGarson.Location = new System.Drawing.Point(474, 4);
            this.simpleButtonDigerGarson.Name = "simpleButtonDigerGarson";
            this.simpleButtonDigerGarson.Size = new System.Drawing.Size(100, 48);
            this.simpleButtonDigerGarson.TabIndex = 6;
            this.simpleButtonDigerGarson.Text = "Garson / Kişi";
            this.simpleButtonDigerGarson.Click += new System.EventHandler(this.simpleButtonDigerGarson_Click);
            // 
            // simpleButtonPaket
            // 
            this.simpleButtonPaket.Location = new System.Drawing.Point(578, 4);
            this.simpleButtonPaket.Name = "simpleButtonPaket";
            this.simpleButtonPaket.Size = new System.Drawing.Size(90, 48);
            this.simpleButtonPaket.TabIndex = 7;
            this.simpleButtonPaket.Text = "Paket";
            this.simpleButtonPaket.Click += new System.EventHandler(this.simpleButtonPaket_Click);
            // 
            // checkEditGizliBelge
            // 
            this.checkEditGizliBelge.Location = new System.Drawing.Point(674, 4);
            this.checkEditGizliBelge.Name = "checkEditGizliBelge";
            this.checkEditGizliBelge.Size = new System.Drawing.Size(120, 22);
            this.checkEditGizliBelge.TabIndex = 8;
            this.checkEditGizliBelge.Text = "Gizli Belge";
            this.checkEditGizliBelge.CheckedChanged += new System.EventHandler(this.checkEditGizliBelge_CheckedChanged);
            // 
            // checkEditEadisyon
            // 
            this.checkEditEadisyon.Location = new System.Drawing.Point(674, 30);
            this.checkEditEadisyon.Name = "checkEditEadisyon";
            this.checkEditEadisyon.Size = new System.Drawing.Size(120, 22);
            this.checkEditEadisyon.TabIndex = 9;
            this.checkEditEadisyon.Text = "E-Adisyon";
            this.checkEditEadisyon.CheckedChanged += new System.EventHandler(this.checkEditEadisyon_CheckedChanged);
            // 
            // simpleButtonTest (sample category button; the real ones are built at load)
            // 
            this.simpleButtonTest.Location = new System.Drawing.Point(800, 4);
            this.simpleButtonTest.Name = "simpleButtonTest";
            this.simpleButtonTest.Size = new System.Drawing.Size(80, 48);
            this.simpleButtonTest.TabIndex = 10;
            this.simpleButtonTest.Text = "Tümü";
            this.simpleButtonTest.Tag = "Tümü";
            this.simpleButtonTest.Visible = false;
            this.simpleButtonTest.Click += new System.EventHandler(this.simpleButtonTest_Click);
            // 
            // simpleButtonAyar
            // 
            this.simpleButtonAyar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.simpleButtonAyar.Location = new System.Drawing.Point(924, 4);
            this.simpleButtonAyar.Name = "simpleButtonAyar";
            this.simpleButtonAyar.Size = new System.Drawing.Size(96, 48);
            this.simpleButtonAyar.TabIndex = 11;
            this.simpleButtonAyar.Text = "Ayarlar";
            this.simpleButtonAyar.Click += new System.EventHandler(this.simpleButtonAyar_Click_1);
            // 
            // splitContainer1 (left: the bill, right: the menu)
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 56);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer3);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainerUrunler);
            this.splitContainer1.Size = new System.Drawing.Size(1024, 712);
            this.splitContainer1.SplitterDistance = 572;
            this.splitContainer1.TabIndex = 1;
            // 
            // splitContainer3 (top: the table's bill cards, bottom: lines and buttons)
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer3.Panel1.Controls.Add(this.flowLayoutPanelAdisyonlar);
            this.splitContainer3.Panel2.Controls.Add(this.splitContainer4);
            this.splitContainer3.Size = new System.Drawing.Size(572, 712);
            this.splitContainer3.SplitterDistance = 84;
            this.splitContainer3.TabIndex = 0;
            // 
            // flowLayoutPanelAdisyonlar
            // 
            this.flowLayoutPanelAdisyonlar.AutoScroll = true;
            this.flowLayoutPanelAdisyonlar.Controls.Add(this.userControlAdisyonItem1);
            this.flowLayoutPanelAdisyonlar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelAdisyonlar.Name = "flowLayoutPanelAdisyonlar";
            this.flowLayoutPanelAdisyonlar.TabIndex = 0;
            // 
            // userControlAdisyonItem1 (design-time sample; the list is rebuilt at load)
            // 
            this.userControlAdisyonItem1.Name = "userControlAdisyonItem1";
            this.userControlAdisyonItem1.TabIndex = 0;
            // 
            // splitContainer4 (top: the bill lines, bottom: totals and line buttons)
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer4.Panel1.Controls.Add(this.gridControlListe);
            this.splitContainer4.Panel2.Controls.Add(this.label11);
            this.splitContainer4.Panel2.Controls.Add(this.labelTotalTl);
            this.splitContainer4.Panel2.Controls.Add(this.label5);
            this.splitContainer4.Panel2.Controls.Add(this.label6);
            this.splitContainer4.Panel2.Controls.Add(this.labelTotalTlMasa);
            this.splitContainer4.Panel2.Controls.Add(this.label9);
            this.splitContainer4.Panel2.Controls.Add(this.simpleButtonMiktarArtir);
            this.splitContainer4.Panel2.Controls.Add(this.simpleButtonMiktarAzalt);
            this.splitContainer4.Panel2.Controls.Add(this.simpleButtonMiktarArtirYarim);
            this.splitContainer4.Panel2.Controls.Add(this.simpleButtonMiktarAzaltYarim);
            this.splitContainer4.Panel2.Controls.Add(this.simpleButtonSilme);
            this.splitContainer4.Panel2.Controls.Add(this.simpleButtonDuzenle);
            this.splitContainer4.Panel2.Controls.Add(this.simpleButton4);
            this.splitContainer4.Panel2.Controls.Add(this.simpleButtonIndirim);
            this.splitContainer4.Panel2.Controls.Add(this.simpleButtonBedelsiz);
            this.splitContainer4.Panel2.Controls.Add(this.simpleButtonFiyat);
            this.splitContainer4.Panel2.Controls.Add(this.simpleButtonMutfagaYaz);
            this.splitContainer4.Panel2.Controls.Add(this.simpleButtonSecileniMutfagayaz);
            this.splitContainer4.Panel2.Controls.Add(this.simpleButtonAdisyonYaz);
            this.splitContainer4.Panel2.Controls.Add(this.simpleButton3);
            this.splitContainer4.Panel2.Controls.Add(this.simpleButtonAdisyonAc);
            this.splitContainer4.Panel2.Controls.Add(this.simpleButtonAdisyonBol);
            this.splitContainer4.Panel2.Controls.Add(this.simpleButtonFAtura);
            this.splitContainer4.Panel2.Controls.Add(this.simpleButtonAciklar);
            this.splitContainer4.Panel2.Controls.Add(this.simpleButtonAdisyonKapat);
            this.splitContainer4.Panel2.Controls.Add(this.simpleButtonOkcİleKapat);
            this.splitContainer4.Size = new System.Drawing.Size(572, 624);
            this.splitContainer4.SplitterDistance = 400;
            this.splitContainer4.TabIndex = 0;
            // 
            // gridControlListe
            // 
            this.gridControlListe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlListe.MainView = this.gridViewliste;
            this.gridControlListe.Name = "gridControlListe";
            this.gridControlListe.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox1,
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEdit2});
            this.gridControlListe.TabIndex = 0;
            this.gridControlListe.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewliste});
            // 
            // gridViewliste (one row per bill line; fields as siparislistele projects them)
            // 
            this.gridViewliste.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn12,
            this.gridColumn13,
            this.gridColumn14,
            this.gridColumn15,
            this.gridColumn16,
            this.gridColumn17,
            this.gridColumn18,
            this.gridColumn19,
            this.gridColumn20,
            this.gridColumn21,
            this.gridColumn22,
            this.gridColumn23,
            this.gridColumn24,
            this.gridColumn25,
            this.gridColumn26,
            this.gridColumn27,
            this.gridColumn28});
            this.gridViewliste.GridControl = this.gridControlListe;
            this.gridViewliste.Name = "gridViewliste";
            this.gridViewliste.OptionsBehavior.Editable = false;
            this.gridViewliste.OptionsView.ShowGroupPanel = false;
            this.gridViewliste.PreviewFieldName = "OzellikSecenek";
            this.gridViewliste.OptionsView.ShowPreview = true;
            this.gridViewliste.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridViewliste_RowStyle);
            this.gridViewliste.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridViewliste_RowCellStyle);
            this.gridViewliste.CustomDrawRowPreview += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.gridViewliste_CustomDrawRowPreview);
            this.gridViewliste.MeasurePreviewHeight += new DevExpress.XtraGrid.Views.Grid.RowHeightEventHandler(this.gridViewliste_MeasurePreviewHeight);
            this.gridViewliste.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridViewliste_MouseUp);
            // 
            // gridColumn12..28
            // 
            this.gridColumn12.Caption = "Id";
            this.gridColumn12.FieldName = "Id";
            this.gridColumn12.Name = "gridColumn12";
            this.gridColumn13.Caption = "Ürün";
            this.gridColumn13.FieldName = "MalzemeAdi";
            this.gridColumn13.Name = "gridColumn13";
            this.gridColumn13.Visible = true;
            this.gridColumn13.VisibleIndex = 0;
            this.gridColumn13.Width = 230;
            this.gridColumn14.Caption = "Miktar";
            this.gridColumn14.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn14.DisplayFormat.FormatString = "n2";
            this.gridColumn14.FieldName = "Miktar";
            this.gridColumn14.Name = "gridColumn14";
            this.gridColumn14.Visible = true;
            this.gridColumn14.VisibleIndex = 1;
            this.gridColumn14.Width = 70;
            this.gridColumn15.Caption = "Fiyat";
            this.gridColumn15.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn15.DisplayFormat.FormatString = "n2";
            this.gridColumn15.FieldName = "Fiyat";
            this.gridColumn15.Name = "gridColumn15";
            this.gridColumn15.Visible = true;
            this.gridColumn15.VisibleIndex = 2;
            this.gridColumn15.Width = 80;
            this.gridColumn16.Caption = "İnd. %";
            this.gridColumn16.FieldName = "IndirimOran";
            this.gridColumn16.Name = "gridColumn16";
            this.gridColumn16.Visible = true;
            this.gridColumn16.VisibleIndex = 3;
            this.gridColumn16.Width = 60;
            this.gridColumn17.Caption = "Tutar";
            this.gridColumn17.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn17.DisplayFormat.FormatString = "n2";
            this.gridColumn17.FieldName = "Genel";
            this.gridColumn17.Name = "gridColumn17";
            this.gridColumn17.Visible = true;
            this.gridColumn17.VisibleIndex = 4;
            this.gridColumn17.Width = 90;
            this.gridColumn18.Caption = "Mutfak";
            this.gridColumn18.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumn18.FieldName = "MutfakYazildi";
            this.gridColumn18.Name = "gridColumn18";
            this.gridColumn18.Visible = true;
            this.gridColumn18.VisibleIndex = 5;
            this.gridColumn18.Width = 50;
            this.gridColumn19.Caption = "Seçenek";
            this.gridColumn19.FieldName = "OzellikSecenek";
            this.gridColumn19.Name = "gridColumn19";
            this.gridColumn20.Caption = "İkram";
            this.gridColumn20.ColumnEdit = this.repositoryItemCheckEdit2;
            this.gridColumn20.FieldName = "IkramEdildi";
            this.gridColumn20.Name = "gridColumn20";
            this.gridColumn21.Caption = "İade";
            this.gridColumn21.FieldName = "IadeEdildi";
            this.gridColumn21.Name = "gridColumn21";
            this.gridColumn22.Caption = "İkram Notu";
            this.gridColumn22.FieldName = "IkramNotu";
            this.gridColumn22.Name = "gridColumn22";
            this.gridColumn23.Caption = "İade Miktarı";
            this.gridColumn23.FieldName = "IadeMiktari";
            this.gridColumn23.Name = "gridColumn23";
            this.gridColumn24.Caption = "Adisyon Yazıldı";
            this.gridColumn24.FieldName = "AdisyonYazildi";
            this.gridColumn24.Name = "gridColumn24";
            this.gridColumn25.Caption = "KDV %";
            this.gridColumn25.FieldName = "KdvOran";
            this.gridColumn25.Name = "gridColumn25";
            this.gridColumn26.Caption = "Net";
            this.gridColumn26.FieldName = "Net";
            this.gridColumn26.Name = "gridColumn26";
            this.gridColumn27.Caption = "Ekleyen";
            this.gridColumn27.FieldName = "EkleyenKullaniciAdi";
            this.gridColumn27.Name = "gridColumn27";
            this.gridColumn28.Caption = "Ekleme Zamanı";
            this.gridColumn28.FieldName = "EklemeZamani";
            this.gridColumn28.Name = "gridColumn28";
            // 
            // totals
            // 
            this.label11.Location = new System.Drawing.Point(4, 8);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(110, 22);
            this.label11.Text = "Adisyon Toplam:";
            this.labelTotalTl.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.labelTotalTl.Location = new System.Drawing.Point(114, 4);
            this.labelTotalTl.Name = "labelTotalTl";
            this.labelTotalTl.Size = new System.Drawing.Size(120, 28);
            this.labelTotalTl.Text = "0,00";
            this.labelTotalTl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label5.Location = new System.Drawing.Point(236, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(30, 22);
            this.label5.Text = "TL";
            this.label6.Location = new System.Drawing.Point(290, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 22);
            this.label6.Text = "Masa Toplam:";
            this.labelTotalTlMasa.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.labelTotalTlMasa.Location = new System.Drawing.Point(390, 4);
            this.labelTotalTlMasa.Name = "labelTotalTlMasa";
            this.labelTotalTlMasa.Size = new System.Drawing.Size(120, 28);
            this.labelTotalTlMasa.Text = "0,00";
            this.labelTotalTlMasa.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label9.Location = new System.Drawing.Point(512, 8);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(30, 22);
            this.label9.Text = "TL";
            // 
            // line buttons: three rows of seven under the totals
            // 
            this.simpleButtonMiktarArtir.Location = new System.Drawing.Point(4, 38);
            this.simpleButtonMiktarArtir.Name = "simpleButtonMiktarArtir";
            this.simpleButtonMiktarArtir.Size = new System.Drawing.Size(78, 52);
            this.simpleButtonMiktarArtir.Text = "+1";
            this.simpleButtonMiktarArtir.Click += new System.EventHandler(this.simpleButtonMiktarArtir_Click);
            this.simpleButtonMiktarAzalt.Location = new System.Drawing.Point(84, 38);
            this.simpleButtonMiktarAzalt.Name = "simpleButtonMiktarAzalt";
            this.simpleButtonMiktarAzalt.Size = new System.Drawing.Size(78, 52);
            this.simpleButtonMiktarAzalt.Text = "-1";
            this.simpleButtonMiktarAzalt.Click += new System.EventHandler(this.simpleButtonMiktarAzalt_Click);
            this.simpleButtonMiktarArtirYarim.Location = new System.Drawing.Point(164, 38);
            this.simpleButtonMiktarArtirYarim.Name = "simpleButtonMiktarArtirYarim";
            this.simpleButtonMiktarArtirYarim.Size = new System.Drawing.Size(78, 52);
            this.simpleButtonMiktarArtirYarim.Text = "+0,5";
            this.simpleButtonMiktarArtirYarim.Click += new System.EventHandler(this.simpleButtonMiktarArtirYarim_Click);
            this.simpleButtonMiktarAzaltYarim.Location = new System.Drawing.Point(244, 38);
            this.simpleButtonMiktarAzaltYarim.Name = "simpleButtonMiktarAzaltYarim";
            this.simpleButtonMiktarAzaltYarim.Size = new System.Drawing.Size(78, 52);
            this.simpleButtonMiktarAzaltYarim.Text = "-0,5";
            this.simpleButtonMiktarAzaltYarim.Click += new System.EventHandler(this.simpleButtonMiktarAzaltYarim_Click);
            this.simpleButtonSilme.Location = new System.Drawing.Point(324, 38);
            this.simpleButtonSilme.Name = "simpleButtonSilme";
            this.simpleButtonSilme.Size = new System.Drawing.Size(78, 52);
            this.simpleButtonSilme.Text = "Sil";
            this.simpleButtonSilme.Click += new System.EventHandler(this.simpleButtonSilme_Click);
            this.simpleButtonDuzenle.Location = new System.Drawing.Point(404, 38);
            this.simpleButtonDuzenle.Name = "simpleButtonDuzenle";
            this.simpleButtonDuzenle.Size = new System.Drawing.Size(78, 52);
            this.simpleButtonDuzenle.Text = "Düzenle";
            this.simpleButtonDuzenle.Click += new System.EventHandler(this.simpleButtonDuzenle_Click);
            this.simpleButton4.Location = new System.Drawing.Point(484, 38);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Size = new System.Drawing.Size(78, 52);
            this.simpleButton4.Text = "Not";
            this.simpleButton4.Click += new System.EventHandler(this.simpleButton4_Click);
            this.simpleButtonIndirim.Location = new System.Drawing.Point(4, 92);
            this.simpleButtonIndirim.Name = "simpleButtonIndirim";
            this.simpleButtonIndirim.Size = new System.Drawing.Size(78, 52);
            this.simpleButtonIndirim.Text = "İndirim";
            this.simpleButtonIndirim.Click += new System.EventHandler(this.simpleButtonIndirim_Click);
            this.simpleButtonBedelsiz.Location = new System.Drawing.Point(84, 92);
            this.simpleButtonBedelsiz.Name = "simpleButtonBedelsiz";
            this.simpleButtonBedelsiz.Size = new System.Drawing.Size(78, 52);
            this.simpleButtonBedelsiz.Text = "İkram / İade";
            this.simpleButtonBedelsiz.Click += new System.EventHandler(this.simpleButtonBedelsiz_Click);
            this.simpleButtonFiyat.Location = new System.Drawing.Point(164, 92);
            this.simpleButtonFiyat.Name = "simpleButtonFiyat";
            this.simpleButtonFiyat.Size = new System.Drawing.Size(78, 52);
            this.simpleButtonFiyat.Text = "Fiyat";
            this.simpleButtonFiyat.Click += new System.EventHandler(this.simpleButtonFiyat_Click);
            this.simpleButtonMutfagaYaz.Location = new System.Drawing.Point(244, 92);
            this.simpleButtonMutfagaYaz.Name = "simpleButtonMutfagaYaz";
            this.simpleButtonMutfagaYaz.Size = new System.Drawing.Size(78, 52);
            this.simpleButtonMutfagaYaz.Text = "Mutfağa Yaz";
            this.simpleButtonMutfagaYaz.Click += new System.EventHandler(this.simpleButtonMutfagaYaz_Click);
            this.simpleButtonSecileniMutfagayaz.Location = new System.Drawing.Point(324, 92);
            this.simpleButtonSecileniMutfagayaz.Name = "simpleButtonSecileniMutfagayaz";
            this.simpleButtonSecileniMutfagayaz.Size = new System.Drawing.Size(78, 52);
            this.simpleButtonSecileniMutfagayaz.Text = "Seçileni Mutfağa";
            this.simpleButtonSecileniMutfagayaz.Click += new System.EventHandler(this.simpleButtonSecileniMutfagayaz_Click);
            this.simpleButtonAdisyonYaz.Location = new System.Drawing.Point(404, 92);
            this.simpleButtonAdisyonYaz.Name = "simpleButtonAdisyonYaz";
            this.simpleButtonAdisyonYaz.Size = new System.Drawing.Size(78, 52);
            this.simpleButtonAdisyonYaz.Text = "Adisyon Yaz";
            this.simpleButtonAdisyonYaz.Click += new System.EventHandler(this.simpleButtonAdisyonYaz_Click);
            this.simpleButton3.Location = new System.Drawing.Point(484, 92);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(78, 52);
            this.simpleButton3.Visible = false;
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            this.simpleButtonAdisyonAc.Location = new System.Drawing.Point(4, 146);
            this.simpleButtonAdisyonAc.Name = "simpleButtonAdisyonAc";
            this.simpleButtonAdisyonAc.Size = new System.Drawing.Size(78, 52);
            this.simpleButtonAdisyonAc.Text = "Ayrı Adisyon";
            this.simpleButtonAdisyonAc.Click += new System.EventHandler(this.simpleButtonAdisyonAc_Click);
            this.simpleButtonAdisyonBol.Location = new System.Drawing.Point(84, 146);
            this.simpleButtonAdisyonBol.Name = "simpleButtonAdisyonBol";
            this.simpleButtonAdisyonBol.Size = new System.Drawing.Size(78, 52);
            this.simpleButtonAdisyonBol.Text = "Adisyon Böl";
            this.simpleButtonAdisyonBol.Click += new System.EventHandler(this.simpleButtonAdisyonBol_Click);
            this.simpleButtonFAtura.Location = new System.Drawing.Point(164, 146);
            this.simpleButtonFAtura.Name = "simpleButtonFAtura";
            this.simpleButtonFAtura.Size = new System.Drawing.Size(78, 52);
            this.simpleButtonFAtura.Text = "Fatura";
            this.simpleButtonFAtura.Click += new System.EventHandler(this.simpleButtonFAtura_Click);
            this.simpleButtonAciklar.Location = new System.Drawing.Point(244, 146);
            this.simpleButtonAciklar.Name = "simpleButtonAciklar";
            this.simpleButtonAciklar.Size = new System.Drawing.Size(78, 52);
            this.simpleButtonAciklar.Text = "Adisyon İptal";
            this.simpleButtonAciklar.Click += new System.EventHandler(this.simpleButtonAciklar_Click);
            // The close-the-bill button: its handler kept the older name simpleButtonHesabiKapat_Click.
            this.simpleButtonAdisyonKapat.Location = new System.Drawing.Point(324, 146);
            this.simpleButtonAdisyonKapat.Name = "simpleButtonAdisyonKapat";
            this.simpleButtonAdisyonKapat.Size = new System.Drawing.Size(118, 52);
            this.simpleButtonAdisyonKapat.Text = "Hesabı Kapat";
            this.simpleButtonAdisyonKapat.Click += new System.EventHandler(this.simpleButtonHesabiKapat_Click);
            this.simpleButtonOkcİleKapat.Location = new System.Drawing.Point(444, 146);
            this.simpleButtonOkcİleKapat.Name = "simpleButtonOkcİleKapat";
            this.simpleButtonOkcİleKapat.Size = new System.Drawing.Size(118, 52);
            this.simpleButtonOkcİleKapat.Text = "Ökc İle Kapat (Tsm)";
            this.simpleButtonOkcİleKapat.Click += new System.EventHandler(this.simpleButtonOkcİleKapat_Click);
            // 
            // splitContainerUrunler (left: the products, right: the categories)
            // 
            this.splitContainerUrunler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerUrunler.Name = "splitContainerUrunler";
            this.splitContainerUrunler.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.splitContainerUrunler.Panel1.Controls.Add(this.gridControlMenulerTemplate);
            this.splitContainerUrunler.Panel1.Controls.Add(this.gridControlMenuler);
            this.splitContainerUrunler.Panel2.Controls.Add(this.groupControl1);
            this.splitContainerUrunler.Size = new System.Drawing.Size(448, 712);
            this.splitContainerUrunler.SplitterDistance = 320;
            this.splitContainerUrunler.TabIndex = 0;
            // 
            // gridControlMenuler / winExplorerView2 (plain product tiles)
            // 
            this.gridControlMenuler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlMenuler.MainView = this.winExplorerView2;
            this.gridControlMenuler.Name = "gridControlMenuler";
            this.gridControlMenuler.TabIndex = 0;
            this.gridControlMenuler.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.winExplorerView2});
            this.winExplorerView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnId,
            this.gridColumnAdi,
            this.gridColumnFiyat,
            this.gridColumnresim,
            this.gridColumnKategorikodu});
            this.winExplorerView2.GridControl = this.gridControlMenuler;
            this.winExplorerView2.Name = "winExplorerView2";
            this.winExplorerView2.ItemClick += new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewItemClickEventHandler(this.winExplorerView2_ItemClick);
            this.gridColumnId.FieldName = "MalzemeId";
            this.gridColumnId.Name = "gridColumnId";
            this.gridColumnAdi.FieldName = "Adi";
            this.gridColumnAdi.Name = "gridColumnAdi";
            this.gridColumnAdi.Visible = true;
            this.gridColumnAdi.VisibleIndex = 0;
            this.gridColumnFiyat.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumnFiyat.DisplayFormat.FormatString = "n2";
            this.gridColumnFiyat.FieldName = "KdvliSatisFiyati";
            this.gridColumnFiyat.Name = "gridColumnFiyat";
            this.gridColumnFiyat.Visible = true;
            this.gridColumnFiyat.VisibleIndex = 1;
            this.gridColumnresim.FieldName = "Resim";
            this.gridColumnresim.Name = "gridColumnresim";
            this.gridColumnKategorikodu.FieldName = "Kategorikodu";
            this.gridColumnKategorikodu.Name = "gridColumnKategorikodu";
            // 
            // gridControlMenulerTemplate / winExplorerView1 (HTML-template product tiles)
            // 
            this.gridControlMenulerTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlMenulerTemplate.MainView = this.winExplorerView1;
            this.gridControlMenulerTemplate.Name = "gridControlMenulerTemplate";
            this.gridControlMenulerTemplate.TabIndex = 1;
            this.gridControlMenulerTemplate.Visible = false;
            this.gridControlMenulerTemplate.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.winExplorerView1});
            this.winExplorerView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6,
            this.gridColumn7,
            this.gridColumn8,
            this.gridColumn9,
            this.gridColumn10,
            this.gridColumn11,
            this.gridColumnResimBase64});
            this.winExplorerView1.GridControl = this.gridControlMenulerTemplate;
            this.winExplorerView1.Name = "winExplorerView1";
            this.winExplorerView1.OptionsViewStyles.Medium.HtmlTemplate.Template = "<div class=\"urun\"><div class=\"adi\">${Adi}</div><div class=\"fiyat\">${KdvliSatisFiyati}</div></div>";
            this.winExplorerView1.OptionsViewStyles.Medium.HtmlTemplate.Styles = ".urun{padding:4px;} .adi{font-weight:bold;} .fiyat{color:#2e7d32;}";
            this.winExplorerView1.ItemClick += new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewItemClickEventHandler(this.winExplorerView1_ItemClick);
            this.gridColumn1.FieldName = "MalzemeId";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn2.FieldName = "Adi";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 0;
            this.gridColumn3.FieldName = "KdvliSatisFiyati";
            this.gridColumn3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn3.DisplayFormat.FormatString = "n2";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 1;
            this.gridColumn4.FieldName = "Adi2";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn5.FieldName = "Adi3";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn6.FieldName = "Aciklama1";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn7.FieldName = "Aciklama2";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn8.FieldName = "Kodu";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn9.FieldName = "SatisFiyati";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn10.FieldName = "Kategorikodu";
            this.gridColumn10.Name = "gridColumn10";
            this.gridColumn11.FieldName = "Brm1";
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumnResimBase64.FieldName = "ResimBase64";
            this.gridColumnResimBase64.Name = "gridColumnResimBase64";
            // 
            // groupControl1 (categories: up, the category buttons, down)
            // 
            this.groupControl1.Controls.Add(this.stackPanelKategori);
            this.groupControl1.Controls.Add(this.simpleButtonKategoriYukari);
            this.groupControl1.Controls.Add(this.simpleButtonKategoriAsagi);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Kategoriler";
            this.simpleButtonKategoriYukari.Dock = System.Windows.Forms.DockStyle.Top;
            this.simpleButtonKategoriYukari.Name = "simpleButtonKategoriYukari";
            this.simpleButtonKategoriYukari.Size = new System.Drawing.Size(120, 36);
            this.simpleButtonKategoriYukari.Text = "▲";
            this.simpleButtonKategoriYukari.Click += new System.EventHandler(this.simpleButtonKategoriYukari_Click);
            this.stackPanelKategori.AutoScroll = true;
            this.stackPanelKategori.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stackPanelKategori.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.stackPanelKategori.Name = "stackPanelKategori";
            this.stackPanelKategori.TabIndex = 1;
            this.simpleButtonKategoriAsagi.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.simpleButtonKategoriAsagi.Name = "simpleButtonKategoriAsagi";
            this.simpleButtonKategoriAsagi.Size = new System.Drawing.Size(120, 36);
            this.simpleButtonKategoriAsagi.Text = "▼";
            this.simpleButtonKategoriAsagi.Click += new System.EventHandler(this.simpleButtonKategoriAsagi_Click);
            // 
            // popupContainerControl1 (invoice customer)
            // 
            this.popupContainerControl1.Controls.Add(this.label2);
            this.popupContainerControl1.Controls.Add(this.textEditVkNoTck);
            this.popupContainerControl1.Controls.Add(this.simpleButtonSorgula);
            this.popupContainerControl1.Controls.Add(this.label3);
            this.popupContainerControl1.Controls.Add(this.textEditAdiUnvan);
            this.popupContainerControl1.Controls.Add(this.label4);
            this.popupContainerControl1.Controls.Add(this.textEditVergiDairesi);
            this.popupContainerControl1.Controls.Add(this.label8);
            this.popupContainerControl1.Controls.Add(this.textEditAdres);
            this.popupContainerControl1.Controls.Add(this.label10);
            this.popupContainerControl1.Controls.Add(this.textEditIl);
            this.popupContainerControl1.Controls.Add(this.textEditIlce);
            this.popupContainerControl1.Controls.Add(this.checkEditFatura);
            this.popupContainerControl1.Controls.Add(this.simpleButtonFAturaKaydet);
            this.popupContainerControl1.Controls.Add(this.simpleButtonFAturaKapat);
            this.popupContainerControl1.Location = new System.Drawing.Point(262, 160);
            this.popupContainerControl1.Name = "popupContainerControl1";
            this.popupContainerControl1.Size = new System.Drawing.Size(500, 300);
            this.label2.Location = new System.Drawing.Point(10, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 22);
            this.label2.Text = "VKN / TCKN";
            this.textEditVkNoTck.Location = new System.Drawing.Point(124, 12);
            this.textEditVkNoTck.Name = "textEditVkNoTck";
            this.textEditVkNoTck.Size = new System.Drawing.Size(250, 22);
            this.simpleButtonSorgula.Location = new System.Drawing.Point(380, 8);
            this.simpleButtonSorgula.Name = "simpleButtonSorgula";
            this.simpleButtonSorgula.Size = new System.Drawing.Size(110, 30);
            this.simpleButtonSorgula.Text = "Sorgula";
            this.label3.Location = new System.Drawing.Point(10, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(110, 22);
            this.label3.Text = "Adı / Ünvanı";
            this.textEditAdiUnvan.Location = new System.Drawing.Point(124, 48);
            this.textEditAdiUnvan.Name = "textEditAdiUnvan";
            this.textEditAdiUnvan.Size = new System.Drawing.Size(366, 22);
            this.label4.Location = new System.Drawing.Point(10, 86);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(110, 22);
            this.label4.Text = "Vergi Dairesi";
            this.textEditVergiDairesi.Location = new System.Drawing.Point(124, 84);
            this.textEditVergiDairesi.Name = "textEditVergiDairesi";
            this.textEditVergiDairesi.Size = new System.Drawing.Size(366, 22);
            this.label8.Location = new System.Drawing.Point(10, 122);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(110, 22);
            this.label8.Text = "Adres";
            this.textEditAdres.Location = new System.Drawing.Point(124, 120);
            this.textEditAdres.Name = "textEditAdres";
            this.textEditAdres.Size = new System.Drawing.Size(366, 22);
            this.label10.Location = new System.Drawing.Point(10, 158);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(110, 22);
            this.label10.Text = "İl / İlçe";
            this.textEditIl.Location = new System.Drawing.Point(124, 156);
            this.textEditIl.Name = "textEditIl";
            this.textEditIl.Size = new System.Drawing.Size(180, 22);
            this.textEditIlce.Location = new System.Drawing.Point(310, 156);
            this.textEditIlce.Name = "textEditIlce";
            this.textEditIlce.Size = new System.Drawing.Size(180, 22);
            this.checkEditFatura.Location = new System.Drawing.Point(124, 192);
            this.checkEditFatura.Name = "checkEditFatura";
            this.checkEditFatura.Size = new System.Drawing.Size(200, 22);
            this.checkEditFatura.Text = "Faturalı Kapat";
            this.simpleButtonFAturaKaydet.Location = new System.Drawing.Point(254, 240);
            this.simpleButtonFAturaKaydet.Name = "simpleButtonFAturaKaydet";
            this.simpleButtonFAturaKaydet.Size = new System.Drawing.Size(115, 48);
            this.simpleButtonFAturaKaydet.Text = "Kaydet";
            this.simpleButtonFAturaKaydet.Click += new System.EventHandler(this.simpleButtonFAturaKaydet_Click);
            this.simpleButtonFAturaKapat.Location = new System.Drawing.Point(375, 240);
            this.simpleButtonFAturaKapat.Name = "simpleButtonFAturaKapat";
            this.simpleButtonFAturaKapat.Size = new System.Drawing.Size(115, 48);
            this.simpleButtonFAturaKapat.Text = "Kapat";
            this.simpleButtonFAturaKapat.Click += new System.EventHandler(this.simpleButtonFAturaKapat_Click);
            // 
            // popupContainerControlYetkiKontrol (authorised user and password)
            // 
            this.popupContainerControlYetkiKontrol.Controls.Add(this.label12);
            this.popupContainerControlYetkiKontrol.Controls.Add(this.simpleButtonKullaniciSecimi);
            this.popupContainerControlYetkiKontrol.Controls.Add(this.label1);
            this.popupContainerControlYetkiKontrol.Controls.Add(this.textEditSifreKontrol);
            this.popupContainerControlYetkiKontrol.Controls.Add(this.simpleButton1);
            this.popupContainerControlYetkiKontrol.Controls.Add(this.simpleButton2);
            this.popupContainerControlYetkiKontrol.Location = new System.Drawing.Point(312, 220);
            this.popupContainerControlYetkiKontrol.Name = "popupContainerControlYetkiKontrol";
            this.popupContainerControlYetkiKontrol.Size = new System.Drawing.Size(400, 170);
            this.label12.Location = new System.Drawing.Point(10, 18);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(90, 22);
            this.label12.Text = "Kullanıcı";
            this.simpleButtonKullaniciSecimi.Location = new System.Drawing.Point(104, 10);
            this.simpleButtonKullaniciSecimi.Name = "simpleButtonKullaniciSecimi";
            this.simpleButtonKullaniciSecimi.Size = new System.Drawing.Size(286, 36);
            this.simpleButtonKullaniciSecimi.Text = "Kullanıcı Seçiniz";
            this.simpleButtonKullaniciSecimi.Click += new System.EventHandler(this.simpleButtonKullaniciSecimi_Click);
            this.label1.Location = new System.Drawing.Point(10, 62);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 22);
            this.label1.Text = "Şifre";
            this.textEditSifreKontrol.Location = new System.Drawing.Point(104, 60);
            this.textEditSifreKontrol.Name = "textEditSifreKontrol";
            this.textEditSifreKontrol.Properties.PasswordChar = '*';
            this.textEditSifreKontrol.Size = new System.Drawing.Size(286, 22);
            this.simpleButton1.Location = new System.Drawing.Point(154, 108);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(115, 48);
            this.simpleButton1.Text = "Onayla";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            this.simpleButton2.Location = new System.Drawing.Point(275, 108);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(115, 48);
            this.simpleButton2.Text = "Vazgeç";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // popupContainerControlIkram (treat / return / waste / not paid for the selected lines)
            // 
            this.popupContainerControlIkram.Controls.Add(this.label13);
            this.popupContainerControlIkram.Controls.Add(this.memoEditIkramNotu);
            this.popupContainerControlIkram.Controls.Add(this.radioButtonIkram);
            this.popupContainerControlIkram.Controls.Add(this.radioButtonIade);
            this.popupContainerControlIkram.Controls.Add(this.radioButtonZayi);
            this.popupContainerControlIkram.Controls.Add(this.radioButtonOdenmez);
            this.popupContainerControlIkram.Controls.Add(this.labelIkramMiktar);
            this.popupContainerControlIkram.Controls.Add(this.spinEditIkramMiktar);
            this.popupContainerControlIkram.Controls.Add(this.simpleButtonIkramKaydet);
            this.popupContainerControlIkram.Controls.Add(this.simpleButtonIkramIadeKaldir);
            this.popupContainerControlIkram.Controls.Add(this.simpleButtonIkramKapat);
            this.popupContainerControlIkram.Location = new System.Drawing.Point(262, 160);
            this.popupContainerControlIkram.Name = "popupContainerControlIkram";
            this.popupContainerControlIkram.Size = new System.Drawing.Size(500, 320);
            this.label13.Location = new System.Drawing.Point(10, 10);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(200, 22);
            this.label13.Text = "İkram / İade Notu";
            this.memoEditIkramNotu.Location = new System.Drawing.Point(10, 34);
            this.memoEditIkramNotu.Name = "memoEditIkramNotu";
            this.memoEditIkramNotu.Size = new System.Drawing.Size(480, 100);
            this.radioButtonIkram.Checked = true;
            this.radioButtonIkram.Location = new System.Drawing.Point(10, 144);
            this.radioButtonIkram.Name = "radioButtonIkram";
            this.radioButtonIkram.Size = new System.Drawing.Size(110, 26);
            this.radioButtonIkram.Text = "İkram";
            this.radioButtonIkram.CheckedChanged += new System.EventHandler(this.radioButtonIkram_CheckedChanged);
            this.radioButtonIade.Location = new System.Drawing.Point(130, 144);
            this.radioButtonIade.Name = "radioButtonIade";
            this.radioButtonIade.Size = new System.Drawing.Size(110, 26);
            this.radioButtonIade.Text = "İade";
            this.radioButtonIade.CheckedChanged += new System.EventHandler(this.radioButtonIade_CheckedChanged);
            this.radioButtonZayi.Location = new System.Drawing.Point(250, 144);
            this.radioButtonZayi.Name = "radioButtonZayi";
            this.radioButtonZayi.Size = new System.Drawing.Size(110, 26);
            this.radioButtonZayi.Text = "Zayi";
            this.radioButtonZayi.CheckedChanged += new System.EventHandler(this.radioButtonZayi_CheckedChanged);
            this.radioButtonOdenmez.Location = new System.Drawing.Point(370, 144);
            this.radioButtonOdenmez.Name = "radioButtonOdenmez";
            this.radioButtonOdenmez.Size = new System.Drawing.Size(120, 26);
            this.radioButtonOdenmez.Text = "Ödenmez";
            this.radioButtonOdenmez.CheckedChanged += new System.EventHandler(this.radioButtonOdenmez_CheckedChanged);
            this.labelIkramMiktar.Location = new System.Drawing.Point(10, 186);
            this.labelIkramMiktar.Name = "labelIkramMiktar";
            this.labelIkramMiktar.Size = new System.Drawing.Size(110, 22);
            this.labelIkramMiktar.Text = "Miktar";
            this.spinEditIkramMiktar.DecimalPlaces = 2;
            this.spinEditIkramMiktar.Location = new System.Drawing.Point(124, 184);
            this.spinEditIkramMiktar.Name = "spinEditIkramMiktar";
            this.spinEditIkramMiktar.Size = new System.Drawing.Size(120, 22);
            this.simpleButtonIkramKaydet.Location = new System.Drawing.Point(10, 260);
            this.simpleButtonIkramKaydet.Name = "simpleButtonIkramKaydet";
            this.simpleButtonIkramKaydet.Size = new System.Drawing.Size(156, 50);
            this.simpleButtonIkramKaydet.Text = "Kaydet";
            this.simpleButtonIkramKaydet.Click += new System.EventHandler(this.simpleButtonIkramKaydet_Click);
            this.simpleButtonIkramIadeKaldir.Location = new System.Drawing.Point(172, 260);
            this.simpleButtonIkramIadeKaldir.Name = "simpleButtonIkramIadeKaldir";
            this.simpleButtonIkramIadeKaldir.Size = new System.Drawing.Size(156, 50);
            this.simpleButtonIkramIadeKaldir.Text = "İkram / İade Kaldır";
            this.simpleButtonIkramIadeKaldir.Click += new System.EventHandler(this.simpleButtonIkramIadeKaldir_Click);
            this.simpleButtonIkramKapat.Location = new System.Drawing.Point(334, 260);
            this.simpleButtonIkramKapat.Name = "simpleButtonIkramKapat";
            this.simpleButtonIkramKapat.Size = new System.Drawing.Size(156, 50);
            this.simpleButtonIkramKapat.Text = "Kapat";
            this.simpleButtonIkramKapat.Click += new System.EventHandler(this.simpleButtonIkramKapat_Click);
            // 
            // popupContainerControlAciklama (line note and the preset note buttons)
            // 
            this.popupContainerControlAciklama.Controls.Add(this.label7);
            this.popupContainerControlAciklama.Controls.Add(this.memoEditkalemaciklama);
            this.popupContainerControlAciklama.Controls.Add(this.flowLayoutPanelSecenekler);
            this.popupContainerControlAciklama.Controls.Add(this.simpleButtonAciklamaKaydet);
            this.popupContainerControlAciklama.Controls.Add(this.simpleButtonAciklamaTemizle);
            this.popupContainerControlAciklama.Controls.Add(this.simpleButtonAciklamakapat);
            this.popupContainerControlAciklama.Location = new System.Drawing.Point(212, 120);
            this.popupContainerControlAciklama.Name = "popupContainerControlAciklama";
            this.popupContainerControlAciklama.Size = new System.Drawing.Size(600, 420);
            this.label7.Location = new System.Drawing.Point(10, 10);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(200, 22);
            this.label7.Text = "Ürün Açıklaması";
            this.memoEditkalemaciklama.Location = new System.Drawing.Point(10, 34);
            this.memoEditkalemaciklama.Name = "memoEditkalemaciklama";
            this.memoEditkalemaciklama.Size = new System.Drawing.Size(580, 90);
            this.flowLayoutPanelSecenekler.AutoScroll = true;
            this.flowLayoutPanelSecenekler.Location = new System.Drawing.Point(10, 130);
            this.flowLayoutPanelSecenekler.Name = "flowLayoutPanelSecenekler";
            this.flowLayoutPanelSecenekler.Size = new System.Drawing.Size(580, 220);
            this.simpleButtonAciklamaKaydet.Location = new System.Drawing.Point(10, 360);
            this.simpleButtonAciklamaKaydet.Name = "simpleButtonAciklamaKaydet";
            this.simpleButtonAciklamaKaydet.Size = new System.Drawing.Size(190, 50);
            this.simpleButtonAciklamaKaydet.Text = "Kaydet";
            this.simpleButtonAciklamaKaydet.Click += new System.EventHandler(this.simpleButtonAciklamaKaydet_Click);
            this.simpleButtonAciklamaTemizle.Location = new System.Drawing.Point(205, 360);
            this.simpleButtonAciklamaTemizle.Name = "simpleButtonAciklamaTemizle";
            this.simpleButtonAciklamaTemizle.Size = new System.Drawing.Size(190, 50);
            this.simpleButtonAciklamaTemizle.Text = "Temizle";
            this.simpleButtonAciklamakapat.Location = new System.Drawing.Point(400, 360);
            this.simpleButtonAciklamakapat.Name = "simpleButtonAciklamakapat";
            this.simpleButtonAciklamakapat.Size = new System.Drawing.Size(190, 50);
            this.simpleButtonAciklamakapat.Text = "Kapat";
            this.simpleButtonAciklamakapat.Click += new System.EventHandler(this.simpleButtonAciklamakapat_Click);
            // 
            // contextMenuStrip1 (opened by gridViewliste_MouseUp over a line)
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rehberDüzeniSıfırlaToolStripMenuItem,
            this.toolStripSeparator2,
            this.seçiliÜrünTaşıToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.rehberDüzeniSıfırlaToolStripMenuItem.Name = "rehberDüzeniSıfırlaToolStripMenuItem";
            this.rehberDüzeniSıfırlaToolStripMenuItem.Text = "Rehber Düzeni Sıfırla";
            this.rehberDüzeniSıfırlaToolStripMenuItem.Click += new System.EventHandler(this.rehberDüzeniSıfırlaToolStripMenuItem_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.seçiliÜrünTaşıToolStripMenuItem.Name = "seçiliÜrünTaşıToolStripMenuItem";
            this.seçiliÜrünTaşıToolStripMenuItem.Text = "Seçili Ürünü Taşı";
            this.seçiliÜrünTaşıToolStripMenuItem.Click += new System.EventHandler(this.seçiliÜrünTaşıToolStripMenuItem_Click);
            // 
            // FormRestaurantAdisyonYeni
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.popupContainerControlAciklama);
            this.Controls.Add(this.popupContainerControlIkram);
            this.Controls.Add(this.popupContainerControlYetkiKontrol);
            this.Controls.Add(this.popupContainerControl1);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panelControl1);
            this.Name = "FormRestaurantAdisyonYeni";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Adisyon";
            this.Load += new System.EventHandler(this.FormRestaurantAdisyonMenu_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormRestaurantAdisyonYeni_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormRestaurantAdisyonYeni_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMenulerTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMenuler)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlListe)).EndInit();
            this.splitContainerUrunler.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerUrunler)).EndInit();
            this.splitContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
