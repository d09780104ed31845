namespace ObdaRia
{
    partial class FormHizliSatisBarkodv3
    {
        // The control fields are declared in FormHizliSatisBarkodv3.cs and Dispose lives in
        // FormHizliSatisBarkodv3.Dispose.cs; this piece only builds and places the controls for a
        // 1024x768 touch screen. textEditBarkod's Enter/Leave and the 300 ms focus timer are
        // attached by BarkodOdakTakibiniBaslat in the constructor, so they are not attached here.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ımageList1 = new System.Windows.Forms.ImageList(this.components);
            this.formAssistant1 = new DevExpress.XtraBars.FormAssistant();
            this.timerKapat = new System.Windows.Forms.Timer(this.components);
            this.tileNavPane1 = new DevExpress.XtraBars.Navigation.TileNavPane();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.labelbelgeTuru = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxSiparisNo = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.dateTimePickerTarih = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.textEditBarkod = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonUrunArama = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonTemizle = new DevExpress.XtraEditors.SimpleButton();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxEditOdemekodu = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkEditOtoFisYaz = new DevExpress.XtraEditors.CheckEdit();
            this.gridControlListe = new DevExpress.XtraGrid.GridControl();
            this.gridViewliste = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.memoEditAciklama = new DevExpress.XtraEditors.MemoEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.labelTotalTl = new System.Windows.Forms.Label();
            this.simpleButtonMiktarArtir = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonMiktarAzalt = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDuzenle = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSilme = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonIndirim = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonBedelsiz = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlMenuler = new DevExpress.XtraGrid.GridControl();
            this.winExplorerView1 = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            this.gridColumnId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAdi = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnFiyat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnresim = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnKategorikodu = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelbirim = new System.Windows.Forms.Label();
            this.textBoxMiktar = new System.Windows.Forms.TextBox();
            this.simpleButtonNum1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonNum2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonNum3 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonNum4 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonNum5 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonNum6 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonNum7 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonNum8 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonNum9 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonNum0 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonvirgul = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonNumC = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonNumEnter = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonNakit = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonKart = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCari = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOdemeAl = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonBekletYeni = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonsimgedurumunaindir = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonYazdir = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonBaskiOnizleme = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonFiyatGor = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonFAtura = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonKapat = new DevExpress.XtraEditors.SimpleButton();
            this.popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
            this.checkEditFatura = new DevExpress.XtraEditors.CheckEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.textEditVkNoTck = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonSorgula = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new System.Windows.Forms.Label();
            this.textEditAdiUnvan = new DevExpress.XtraEditors.TextEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.textEditVergiDairesi = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.textEditAdres = new DevExpress.XtraEditors.TextEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.textEditIl = new DevExpress.XtraEditors.TextEdit();
            this.textEditIlce = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonFAturaKaydet = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonFAturaKapat = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            System.Drawing.Font buyukFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            System.Drawing.Font tusFont = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            // 
            // timerKapat (closes this form after the next sale form has opened)
            // 
            this.timerKapat.Interval = 500;
            this.timerKapat.Tick += new System.EventHandler(this.timerKapat_Tick);
            // 
            // tileNavPane1 (product categories; filled in Load)
            // 
            this.tileNavPane1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tileNavPane1.Height = 44;
            this.tileNavPane1.Name = "tileNavPane1";
            this.tileNavPane1.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.tileNavPane1_ElementClick);
            // 
            // splitContainer1: sale lines on the left, product tiles, keypad and payment on the right
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.splitContainer1.Size = new System.Drawing.Size(1016, 686);
            this.splitContainer1.SplitterDistance = 520;
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer4);
            // 
            // splitContainer2: header above, lines and totals below
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Size = new System.Drawing.Size(520, 686);
            this.splitContainer2.SplitterDistance = 128;
            this.splitContainer2.Panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer2_Panel2_Paint);
            this.splitContainer2.Panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.labelbelgeTuru, this.label1, this.textBoxSiparisNo, this.label5, this.dateTimePickerTarih,
            this.label6, this.textEditBarkod, this.simpleButtonUrunArama, this.simpleButtonTemizle,
            this.label7, this.comboBoxEditOdemekodu, this.checkEditOtoFisYaz});
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.labelbelgeTuru.AutoSize = true;
            this.labelbelgeTuru.Font = buyukFont;
            this.labelbelgeTuru.Location = new System.Drawing.Point(6, 6);
            this.labelbelgeTuru.Name = "labelbelgeTuru";
            this.labelbelgeTuru.Text = "Belge Türü : Perakende Satış";
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 38);
            this.label1.Name = "label1";
            this.label1.Text = "Fiş No";
            this.textBoxSiparisNo.Location = new System.Drawing.Point(70, 35);
            this.textBoxSiparisNo.Name = "textBoxSiparisNo";
            this.textBoxSiparisNo.ReadOnly = true;
            this.textBoxSiparisNo.Size = new System.Drawing.Size(150, 20);
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(232, 38);
            this.label5.Name = "label5";
            this.label5.Text = "Tarih";
            this.dateTimePickerTarih.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerTarih.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dateTimePickerTarih.Location = new System.Drawing.Point(275, 35);
            this.dateTimePickerTarih.Name = "dateTimePickerTarih";
            this.dateTimePickerTarih.Size = new System.Drawing.Size(150, 20);
            this.label6.AutoSize = true;
            this.label6.Font = buyukFont;
            this.label6.Location = new System.Drawing.Point(6, 70);
            this.label6.Name = "label6";
            this.label6.Text = "Barkod";
            this.textEditBarkod.Font = buyukFont;
            this.textEditBarkod.Location = new System.Drawing.Point(80, 66);
            this.textEditBarkod.Name = "textEditBarkod";
            this.textEditBarkod.Size = new System.Drawing.Size(250, 28);
            this.textEditBarkod.TabIndex = 0;
            this.textEditBarkod.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEditBarkod_KeyDown_1);
            this.textEditBarkod.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textEditBarkod_KeyUp);
            this.textEditBarkod.EditValueChanged += new System.EventHandler(this.textEditBarkod_EditValueChanged);
            this.simpleButtonUrunArama.Location = new System.Drawing.Point(336, 62);
            this.simpleButtonUrunArama.Name = "simpleButtonUrunArama";
            this.simpleButtonUrunArama.Size = new System.Drawing.Size(90, 34);
            this.simpleButtonUrunArama.Text = "Ürün Ara";
            this.simpleButtonUrunArama.Click += new System.EventHandler(this.simpleButtonUrunArama_Click);
            this.simpleButtonTemizle.Location = new System.Drawing.Point(430, 62);
            this.simpleButtonTemizle.Name = "simpleButtonTemizle";
            this.simpleButtonTemizle.Size = new System.Drawing.Size(80, 34);
            this.simpleButtonTemizle.Text = "Temizle";
            this.simpleButtonTemizle.Click += new System.EventHandler(this.simpleButtonTemizle_Click);
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 104);
            this.label7.Name = "label7";
            this.label7.Text = "Ödeme Kodu";
            this.comboBoxEditOdemekodu.Location = new System.Drawing.Point(80, 100);
            this.comboBoxEditOdemekodu.Name = "comboBoxEditOdemekodu";
            this.comboBoxEditOdemekodu.Size = new System.Drawing.Size(140, 20);
            this.comboBoxEditOdemekodu.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditOdemekodu_SelectedIndexChanged);
            this.checkEditOtoFisYaz.Location = new System.Drawing.Point(232, 100);
            this.checkEditOtoFisYaz.Name = "checkEditOtoFisYaz";
            this.checkEditOtoFisYaz.Properties.Caption = "Satış Sonrası Oto Fiş Yazılsın";
            this.checkEditOtoFisYaz.Size = new System.Drawing.Size(250, 20);
            this.checkEditOtoFisYaz.CheckedChanged += new System.EventHandler(this.checkEditOtoFisYaz_CheckedChanged);
            // 
            // splitContainer3: the sale lines above, note, total and line buttons below
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer3.Size = new System.Drawing.Size(520, 554);
            this.splitContainer3.SplitterDistance = 380;
            this.splitContainer3.Panel1.Controls.Add(this.gridControlListe);
            this.splitContainer3.Panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.label9, this.memoEditAciklama, this.label11, this.labelTotalTl,
            this.simpleButtonMiktarArtir, this.simpleButtonMiktarAzalt, this.simpleButtonDuzenle,
            this.simpleButtonSilme, this.simpleButtonIndirim, this.simpleButtonBedelsiz});
            // 
            // gridControlListe / gridViewliste (the order table TabloSiparis)
            // 
            this.gridControlListe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlListe.MainView = this.gridViewliste;
            this.gridControlListe.Name = "gridControlListe";
            this.gridControlListe.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1, this.repositoryItemCheckEdit2, this.repositoryItemComboBox1});
            this.gridControlListe.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewliste});
            this.gridViewliste.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1, this.gridColumn2, this.gridColumn3, this.gridColumn4,
            this.gridColumn5, this.gridColumn6, this.gridColumn7});
            this.gridViewliste.GridControl = this.gridControlListe;
            this.gridViewliste.Name = "gridViewliste";
            this.gridViewliste.OptionsBehavior.Editable = false;
            this.gridViewliste.OptionsView.ShowGroupPanel = false;
            this.gridViewliste.RowHeight = 30;
            this.gridViewliste.Appearance.Row.Font = buyukFont;
            this.gridViewliste.Appearance.Row.Options.UseFont = true;
            this.gridColumn1.Caption = "Ürün";
            this.gridColumn1.FieldName = "MalzemeAdi";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 200;
            this.gridColumn2.Caption = "Miktar";
            this.gridColumn2.FieldName = "Miktar";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn2.Width = 60;
            this.gridColumn3.Caption = "Fiyat";
            this.gridColumn3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn3.DisplayFormat.FormatString = "n2";
            this.gridColumn3.FieldName = "Fiyat";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            this.gridColumn3.Width = 70;
            this.gridColumn4.Caption = "İndirim";
            this.gridColumn4.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn4.DisplayFormat.FormatString = "n2";
            this.gridColumn4.FieldName = "indirim";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 3;
            this.gridColumn4.Width = 60;
            this.gridColumn5.Caption = "Tutar";
            this.gridColumn5.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn5.DisplayFormat.FormatString = "n2";
            this.gridColumn5.FieldName = "Tutar";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 4;
            this.gridColumn5.Width = 80;
            this.gridColumn6.Caption = "KDV %";
            this.gridColumn6.FieldName = "kdvoran";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 5;
            this.gridColumn6.Width = 45;
            this.gridColumn7.Caption = "Sıra";
            this.gridColumn7.FieldName = "Sira";
            this.gridColumn7.Name = "gridColumn7";
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 6);
            this.label9.Name = "label9";
            this.label9.Text = "Açıklama";
            this.memoEditAciklama.Location = new System.Drawing.Point(6, 22);
            this.memoEditAciklama.Name = "memoEditAciklama";
            this.memoEditAciklama.Size = new System.Drawing.Size(250, 50);
            this.memoEditAciklama.Enter += new System.EventHandler(this.memoEditAciklama_Enter);
            this.memoEditAciklama.Leave += new System.EventHandler(this.memoEditAciklama_Leave);
            this.label11.AutoSize = true;
            this.label11.Font = buyukFont;
            this.label11.Location = new System.Drawing.Point(270, 10);
            this.label11.Name = "label11";
            this.label11.Text = "TOPLAM (TL)";
            this.labelTotalTl.Font = new System.Drawing.Font("Tahoma", 26F, System.Drawing.FontStyle.Bold);
            this.labelTotalTl.ForeColor = System.Drawing.Color.DarkGreen;
            this.labelTotalTl.Location = new System.Drawing.Point(266, 30);
            this.labelTotalTl.Name = "labelTotalTl";
            this.labelTotalTl.Size = new System.Drawing.Size(244, 46);
            this.labelTotalTl.Text = "0,00";
            this.labelTotalTl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.simpleButtonMiktarArtir.Location = new System.Drawing.Point(6, 90);
            this.simpleButtonMiktarArtir.Name = "simpleButtonMiktarArtir";
            this.simpleButtonMiktarArtir.Size = new System.Drawing.Size(80, 60);
            this.simpleButtonMiktarArtir.Text = "+1";
            this.simpleButtonMiktarArtir.Click += new System.EventHandler(this.simpleButtonMiktarArtir_Click_1);
            this.simpleButtonMiktarAzalt.Location = new System.Drawing.Point(90, 90);
            this.simpleButtonMiktarAzalt.Name = "simpleButtonMiktarAzalt";
            this.simpleButtonMiktarAzalt.Size = new System.Drawing.Size(80, 60);
            this.simpleButtonMiktarAzalt.Text = "-1";
            this.simpleButtonMiktarAzalt.Click += new System.EventHandler(this.simpleButtonMiktarAzalt_Click_1);
            this.simpleButtonDuzenle.Location = new System.Drawing.Point(174, 90);
            this.simpleButtonDuzenle.Name = "simpleButtonDuzenle";
            this.simpleButtonDuzenle.Size = new System.Drawing.Size(80, 60);
            this.simpleButtonDuzenle.Text = "Miktar";
            this.simpleButtonDuzenle.Click += new System.EventHandler(this.simpleButtonDuzenle_Click_1);
            this.simpleButtonSilme.Location = new System.Drawing.Point(258, 90);
            this.simpleButtonSilme.Name = "simpleButtonSilme";
            this.simpleButtonSilme.Size = new System.Drawing.Size(80, 60);
            this.simpleButtonSilme.Text = "Sil";
            this.simpleButtonSilme.Click += new System.EventHandler(this.simpleButtonSilme_Click_1);
            this.simpleButtonIndirim.Location = new System.Drawing.Point(342, 90);
            this.simpleButtonIndirim.Name = "simpleButtonIndirim";
            this.simpleButtonIndirim.Size = new System.Drawing.Size(80, 60);
            this.simpleButtonIndirim.Text = "İndirim";
            this.simpleButtonIndirim.Click += new System.EventHandler(this.simpleButtonIndirim_Click_1);
            this.simpleButtonBedelsiz.Location = new System.Drawing.Point(426, 90);
            this.simpleButtonBedelsiz.Name = "simpleButtonBedelsiz";
            this.simpleButtonBedelsiz.Size = new System.Drawing.Size(80, 60);
            this.simpleButtonBedelsiz.Text = "Bedelsiz";
            this.simpleButtonBedelsiz.Click += new System.EventHandler(this.simpleButtonBedelsiz_Click_1);
            // 
            // splitContainer4: product tiles above, keypad and payment buttons below
            // 
            // The payment buttons sit in their own block; ApplyInposMusteriButonDuzeni places them
            // inside it from (3, 9).
            System.Windows.Forms.Panel panelOdeme = new System.Windows.Forms.Panel();
            panelOdeme.Location = new System.Drawing.Point(236, 0);
            panelOdeme.Name = "panelOdeme";
            panelOdeme.Size = new System.Drawing.Size(250, 226);
            panelOdeme.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.simpleButtonNakit, this.simpleButtonKart, this.simpleButtonCari, this.simpleButtonOdemeAl,
            this.simpleButtonBekletYeni, this.simpleButtonsimgedurumunaindir});
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer4.Size = new System.Drawing.Size(492, 686);
            this.splitContainer4.SplitterDistance = 330;
            this.splitContainer4.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer4_SplitterMoved);
            this.splitContainer4.Panel1.Controls.Add(this.gridControlMenuler);
            this.splitContainer4.Panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.labelbirim, this.textBoxMiktar,
            this.simpleButtonNum7, this.simpleButtonNum8, this.simpleButtonNum9,
            this.simpleButtonNum4, this.simpleButtonNum5, this.simpleButtonNum6,
            this.simpleButtonNum1, this.simpleButtonNum2, this.simpleButtonNum3,
            this.simpleButtonNum0, this.simpleButtonvirgul, this.simpleButtonNumC, this.simpleButtonNumEnter,
            panelOdeme,
            this.simpleButtonYazdir, this.simpleButtonBaskiOnizleme, this.simpleButtonFiyatGor,
            this.simpleButtonFAtura, this.simpleButtonKapat});
            // 
            // gridControlMenuler / winExplorerView1 (quick-sale product tiles)
            // 
            this.gridControlMenuler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlMenuler.MainView = this.winExplorerView1;
            this.gridControlMenuler.Name = "gridControlMenuler";
            this.gridControlMenuler.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.winExplorerView1});
            this.winExplorerView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnId, this.gridColumnAdi, this.gridColumnFiyat, this.gridColumnresim, this.gridColumnKategorikodu});
            this.winExplorerView1.GridControl = this.gridControlMenuler;
            this.winExplorerView1.Name = "winExplorerView1";
            this.winExplorerView1.OptionsViewStyles.Medium.HtmlTemplate.Template = "<div class=\"urun\"><div class=\"adi\">${Adi}</div><div class=\"fiyat\">${Fiyat}</div></div>";
            this.winExplorerView1.ItemClick += new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewItemClickEventHandler(this.winExplorerView1_ItemClick);
            this.winExplorerView1.Click += new System.EventHandler(this.winExplorerView1_Click);
            this.gridColumnId.FieldName = "MalzemeId";
            this.gridColumnId.Name = "gridColumnId";
            this.gridColumnAdi.FieldName = "Adi";
            this.gridColumnAdi.Name = "gridColumnAdi";
            this.gridColumnAdi.Visible = true;
            this.gridColumnAdi.VisibleIndex = 0;
            this.gridColumnFiyat.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumnFiyat.DisplayFormat.FormatString = "n2";
            this.gridColumnFiyat.FieldName = "Fiyat";
            this.gridColumnFiyat.Name = "gridColumnFiyat";
            this.gridColumnFiyat.Visible = true;
            this.gridColumnFiyat.VisibleIndex = 1;
            this.gridColumnresim.FieldName = "resim";
            this.gridColumnresim.Name = "gridColumnresim";
            this.gridColumnKategorikodu.FieldName = "Kategorikodu";
            this.gridColumnKategorikodu.Name = "gridColumnKategorikodu";
            // 
            // keypad (quantity, line edit and discount entry)
            // 
            this.labelbirim.AutoSize = true;
            this.labelbirim.Location = new System.Drawing.Point(6, 8);
            this.labelbirim.Name = "labelbirim";
            this.labelbirim.Text = "Miktar";
            this.textBoxMiktar.Font = buyukFont;
            this.textBoxMiktar.Location = new System.Drawing.Point(56, 4);
            this.textBoxMiktar.Name = "textBoxMiktar";
            this.textBoxMiktar.Size = new System.Drawing.Size(170, 27);
            this.textBoxMiktar.Text = "1";
            this.textBoxMiktar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxMiktar.Enter += new System.EventHandler(this.textBoxMiktar_Enter);
            this.textBoxMiktar.Leave += new System.EventHandler(this.textBoxMiktar_Leave);
            this.textBoxMiktar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMiktar_KeyDown);
            DevExpress.XtraEditors.SimpleButton[] tuslar = new DevExpress.XtraEditors.SimpleButton[] {
                this.simpleButtonNum7, this.simpleButtonNum8, this.simpleButtonNum9,
                this.simpleButtonNum4, this.simpleButtonNum5, this.simpleButtonNum6,
                this.simpleButtonNum1, this.simpleButtonNum2, this.simpleButtonNum3,
                this.simpleButtonNum0, this.simpleButtonvirgul, this.simpleButtonNumC };
            string[] tusYazilari = new string[] { "7", "8", "9", "4", "5", "6", "1", "2", "3", "0", ",", "C" };
            for (int i = 0; i < tuslar.Length; i++)
            {
                tuslar[i].Font = tusFont;
                tuslar[i].Location = new System.Drawing.Point(6 + (i % 3) * 58, 36 + (i / 3) * 56);
                tuslar[i].Size = new System.Drawing.Size(56, 54);
                tuslar[i].Text = tusYazilari[i];
            }
            this.simpleButtonNum7.Name = "simpleButtonNum7";
            this.simpleButtonNum8.Name = "simpleButtonNum8";
            this.simpleButtonNum9.Name = "simpleButtonNum9";
            this.simpleButtonNum4.Name = "simpleButtonNum4";
            this.simpleButtonNum5.Name = "simpleButtonNum5";
            this.simpleButtonNum6.Name = "simpleButtonNum6";
            this.simpleButtonNum1.Name = "simpleButtonNum1";
            this.simpleButtonNum2.Name = "simpleButtonNum2";
            this.simpleButtonNum3.Name = "simpleButtonNum3";
            this.simpleButtonNum0.Name = "simpleButtonNum0";
            this.simpleButtonvirgul.Name = "simpleButtonvirgul";
            this.simpleButtonNumC.Name = "simpleButtonNumC";
            this.simpleButtonNum1.Click += new System.EventHandler(this.simpleButtonNum1_Click);
            this.simpleButtonNum2.Click += new System.EventHandler(this.simpleButtonNum2_Click);
            this.simpleButtonNum3.Click += new System.EventHandler(this.simpleButtonNum3_Click);
            this.simpleButtonNum4.Click += new System.EventHandler(this.simpleButtonNum4_Click);
            this.simpleButtonNum5.Click += new System.EventHandler(this.simpleButtonNum5_Click);
            this.simpleButtonNum6.Click += new System.EventHandler(this.simpleButtonNum6_Click);
            this.simpleButtonNum7.Click += new System.EventHandler(this.simpleButtonNum7_Click);
            this.simpleButtonNum8.Click += new System.EventHandler(this.simpleButtonNum8_Click);
            this.simpleButtonNum9.Click += new System.EventHandler(this.simpleButtonNum9_Click);
            this.simpleButtonNum0.Click += new System.EventHandler(this.simpleButtonNum0_Click);
            this.simpleButtonvirgul.Click += new System.EventHandler(this.simpleButtonvirgul_Click_1);
            this.simpleButtonNumC.Click += new System.EventHandler(this.simpleButtonNumC_Click);
            this.simpleButtonNumEnter.Font = tusFont;
            this.simpleButtonNumEnter.Location = new System.Drawing.Point(6, 260);
            this.simpleButtonNumEnter.Name = "simpleButtonNumEnter";
            this.simpleButtonNumEnter.Size = new System.Drawing.Size(172, 48);
            this.simpleButtonNumEnter.Text = "Enter";
            this.simpleButtonNumEnter.Click += new System.EventHandler(this.simpleButtonNumEnter_Click);
            // 
            // payment buttons (panelOdeme): sizes and places come from ApplyInposMusteriButonDuzeni at Load
            // 
            this.simpleButtonNakit.Name = "simpleButtonNakit";
            this.simpleButtonNakit.Click += new System.EventHandler(this.simpleButtonNakit_Click);
            this.simpleButtonKart.Name = "simpleButtonKart";
            this.simpleButtonKart.Click += new System.EventHandler(this.simpleButtonKart_Click);
            this.simpleButtonCari.Name = "simpleButtonCari";
            this.simpleButtonCari.Click += new System.EventHandler(this.simpleButtonCari_Click);
            this.simpleButtonOdemeAl.Name = "simpleButtonOdemeAl";
            this.simpleButtonOdemeAl.Text = "Parçalı Ödeme\r\n(F5)";
            this.simpleButtonOdemeAl.Click += new System.EventHandler(this.simpleButtonOdemeAl_Click);
            this.simpleButtonBekletYeni.Name = "simpleButtonBekletYeni";
            this.simpleButtonBekletYeni.Click += new System.EventHandler(this.simpleButtonBekletYeni_Click);
            this.simpleButtonsimgedurumunaindir.Name = "simpleButtonsimgedurumunaindir";
            this.simpleButtonsimgedurumunaindir.Text = "Simge Durumuna Küçült";
            this.simpleButtonsimgedurumunaindir.Click += new System.EventHandler(this.simpleButtonsimgedurumunaindir_Click);
            this.simpleButtonYazdir.Location = new System.Drawing.Point(6, 312);
            this.simpleButtonYazdir.Name = "simpleButtonYazdir";
            this.simpleButtonYazdir.Size = new System.Drawing.Size(84, 36);
            this.simpleButtonYazdir.Text = "Yazdır";
            this.simpleButtonYazdir.Click += new System.EventHandler(this.simpleButtonYazdir_Click);
            this.simpleButtonBaskiOnizleme.Location = new System.Drawing.Point(94, 312);
            this.simpleButtonBaskiOnizleme.Name = "simpleButtonBaskiOnizleme";
            this.simpleButtonBaskiOnizleme.Size = new System.Drawing.Size(84, 36);
            this.simpleButtonBaskiOnizleme.Text = "Dizayn";
            this.simpleButtonBaskiOnizleme.Click += new System.EventHandler(this.simpleButtonBaskiOnizleme_Click);
            this.simpleButtonFiyatGor.Location = new System.Drawing.Point(182, 312);
            this.simpleButtonFiyatGor.Name = "simpleButtonFiyatGor";
            this.simpleButtonFiyatGor.Size = new System.Drawing.Size(96, 36);
            this.simpleButtonFiyatGor.Text = "Fiyat Gör (F6)";
            this.simpleButtonFiyatGor.Click += new System.EventHandler(this.simpleButtonFiyatGor_Click);
            this.simpleButtonFAtura.Location = new System.Drawing.Point(282, 312);
            this.simpleButtonFAtura.Name = "simpleButtonFAtura";
            this.simpleButtonFAtura.Size = new System.Drawing.Size(96, 36);
            this.simpleButtonFAtura.Text = "Fatura";
            this.simpleButtonFAtura.Click += new System.EventHandler(this.simpleButtonFAtura_Click);
            this.simpleButtonKapat.Location = new System.Drawing.Point(382, 312);
            this.simpleButtonKapat.Name = "simpleButtonKapat";
            this.simpleButtonKapat.Size = new System.Drawing.Size(104, 36);
            this.simpleButtonKapat.Text = "Kapat (Esc)";
            this.simpleButtonKapat.Click += new System.EventHandler(this.simpleButtonKapat_Click);
            // 
            // popupContainerControl1: invoice customer (shown by simpleButtonFAtura)
            // 
            this.popupContainerControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.popupContainerControl1.BackColor = System.Drawing.SystemColors.Control;
            this.popupContainerControl1.Location = new System.Drawing.Point(160, 140);
            this.popupContainerControl1.Name = "popupContainerControl1";
            this.popupContainerControl1.Size = new System.Drawing.Size(560, 300);
            this.popupContainerControl1.Visible = false;
            this.popupContainerControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.checkEditFatura, this.label2, this.textEditVkNoTck, this.simpleButtonSorgula,
            this.label3, this.textEditAdiUnvan, this.label10, this.textEditVergiDairesi,
            this.label4, this.textEditAdres, this.label8, this.textEditIl, this.textEditIlce,
            this.simpleButtonFAturaKaydet, this.simpleButtonFAturaKapat});
            this.checkEditFatura.Location = new System.Drawing.Point(12, 10);
            this.checkEditFatura.Name = "checkEditFatura";
            this.checkEditFatura.Properties.Caption = "Faturalı Satış";
            this.checkEditFatura.Size = new System.Drawing.Size(200, 20);
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 44);
            this.label2.Name = "label2";
            this.label2.Text = "VKN / TCK";
            this.textEditVkNoTck.Location = new System.Drawing.Point(120, 40);
            this.textEditVkNoTck.Name = "textEditVkNoTck";
            this.textEditVkNoTck.Size = new System.Drawing.Size(200, 20);
            this.simpleButtonSorgula.Location = new System.Drawing.Point(326, 37);
            this.simpleButtonSorgula.Name = "simpleButtonSorgula";
            this.simpleButtonSorgula.Size = new System.Drawing.Size(90, 26);
            this.simpleButtonSorgula.Text = "Sorgula";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 76);
            this.label3.Name = "label3";
            this.label3.Text = "Adı / Ünvanı";
            this.textEditAdiUnvan.Location = new System.Drawing.Point(120, 72);
            this.textEditAdiUnvan.Name = "textEditAdiUnvan";
            this.textEditAdiUnvan.Size = new System.Drawing.Size(420, 20);
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 108);
            this.label10.Name = "label10";
            this.label10.Text = "Vergi Dairesi";
            this.textEditVergiDairesi.Location = new System.Drawing.Point(120, 104);
            this.textEditVergiDairesi.Name = "textEditVergiDairesi";
            this.textEditVergiDairesi.Size = new System.Drawing.Size(200, 20);
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 140);
            this.label4.Name = "label4";
            this.label4.Text = "Adres";
            this.textEditAdres.Location = new System.Drawing.Point(120, 136);
            this.textEditAdres.Name = "textEditAdres";
            this.textEditAdres.Size = new System.Drawing.Size(420, 20);
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 172);
            this.label8.Name = "label8";
            this.label8.Text = "İl / İlçe";
            this.textEditIl.Location = new System.Drawing.Point(120, 168);
            this.textEditIl.Name = "textEditIl";
            this.textEditIl.Size = new System.Drawing.Size(200, 20);
            this.textEditIlce.Location = new System.Drawing.Point(326, 168);
            this.textEditIlce.Name = "textEditIlce";
            this.textEditIlce.Size = new System.Drawing.Size(214, 20);
            this.simpleButtonFAturaKaydet.Location = new System.Drawing.Point(300, 230);
            this.simpleButtonFAturaKaydet.Name = "simpleButtonFAturaKaydet";
            this.simpleButtonFAturaKaydet.Size = new System.Drawing.Size(120, 50);
            this.simpleButtonFAturaKaydet.Text = "Kaydet";
            this.simpleButtonFAturaKaydet.Click += new System.EventHandler(this.simpleButtonFAturaKaydet_Click);
            this.simpleButtonFAturaKapat.Location = new System.Drawing.Point(426, 230);
            this.simpleButtonFAturaKapat.Name = "simpleButtonFAturaKapat";
            this.simpleButtonFAturaKapat.Size = new System.Drawing.Size(120, 50);
            this.simpleButtonFAturaKapat.Text = "Kapat";
            this.simpleButtonFAturaKapat.Click += new System.EventHandler(this.simpleButtonFAturaKapat_Click);
            // 
            // FormHizliSatisBarkodv3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 730);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.tileNavPane1);
            this.Controls.Add(this.popupContainerControl1);
            this.popupContainerControl1.BringToFront();
            this.KeyPreview = true;
            this.Name = "FormHizliSatisBarkodv3";
            this.Text = "Hızlı Satış";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormHizliSatisBarkod_FormClosing);
            this.Load += new System.EventHandler(this.FormHizliSatis1_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormHizliSatis2_KeyDown);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.FormHizliSatisBarkod_HelpButtonClicked);
            this.ResumeLayout(false);
        }
    }
}
