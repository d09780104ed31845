namespace ObdaRia.Restaurant
{
    partial class FormRestaurantRezervasyonlar
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.root = new DevExpress.XtraEditors.SplitContainerControl();
            this.tabTakip = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageGorevler = new DevExpress.XtraTab.XtraTabPage();
            this.gridGorevler = new DevExpress.XtraGrid.GridControl();
            this.gridViewGorevler = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageBildirimler = new DevExpress.XtraTab.XtraTabPage();
            this.gridBildirimler = new DevExpress.XtraGrid.GridControl();
            this.gridViewBildirimler = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageTeyitler = new DevExpress.XtraTab.XtraTabPage();
            this.gridTeyitler = new DevExpress.XtraGrid.GridControl();
            this.gridViewTeyitler = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageDurumGecmisi = new DevExpress.XtraTab.XtraTabPage();
            this.gridDurumGecmisi = new DevExpress.XtraGrid.GridControl();
            this.gridViewDurumGecmisi = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageCakismalar = new DevExpress.XtraTab.XtraTabPage();
            this.gridCakismalar = new DevExpress.XtraGrid.GridControl();
            this.gridViewCakismalar = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageMusteriler = new DevExpress.XtraTab.XtraTabPage();
            this.gridMusteriler = new DevExpress.XtraGrid.GridControl();
            this.gridViewMusteriler = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.grid = new DevExpress.XtraGrid.GridControl();
            this.gridViewRezervasyonlar = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDurum = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnKaynak = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnMusteri = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTelefon = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnMasa = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnBaslangic = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnBitis = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnKisi = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnYetiskin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCocuk = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTeyit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelUst = new DevExpress.XtraEditors.PanelControl();
            this.labelOzetSaat = new DevExpress.XtraEditors.LabelControl();
            this.labelOzetKuyruk = new DevExpress.XtraEditors.LabelControl();
            this.labelOzetCakisma = new DevExpress.XtraEditors.LabelControl();
            this.labelOzetTeyit = new DevExpress.XtraEditors.LabelControl();
            this.labelOzetYaklasan = new DevExpress.XtraEditors.LabelControl();
            this.labelOzetOnay = new DevExpress.XtraEditors.LabelControl();
            this.labelOzetToplam = new DevExpress.XtraEditors.LabelControl();
            this.buttonCakisma = new DevExpress.XtraEditors.SimpleButton();
            this.buttonTeyitBekleyen = new DevExpress.XtraEditors.SimpleButton();
            this.buttonYaklasan = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOnayBekleyen = new DevExpress.XtraEditors.SimpleButton();
            this.buttonTum = new DevExpress.XtraEditors.SimpleButton();
            this.labelGun = new DevExpress.XtraEditors.LabelControl();
            this.buttonYeni = new DevExpress.XtraEditors.SimpleButton();
            this.buttonYenile = new DevExpress.XtraEditors.SimpleButton();
            this.dateGun = new DevExpress.XtraEditors.DateEdit();
            this.groupDetay = new DevExpress.XtraEditors.GroupControl();
            this.groupTeyit = new DevExpress.XtraEditors.GroupControl();
            this.buttonTeyit = new DevExpress.XtraEditors.SimpleButton();
            this.textTeyitAciklama = new DevExpress.XtraEditors.MemoEdit();
            this.comboTeyit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelTeyitAciklama = new DevExpress.XtraEditors.LabelControl();
            this.labelAramaTeyidi = new DevExpress.XtraEditors.LabelControl();
            this.buttonIptal = new DevExpress.XtraEditors.SimpleButton();
            this.buttonNoShow = new DevExpress.XtraEditors.SimpleButton();
            this.buttonGeldi = new DevExpress.XtraEditors.SimpleButton();
            this.buttonReddet = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOnayla = new DevExpress.XtraEditors.SimpleButton();
            this.buttonKaydet = new DevExpress.XtraEditors.SimpleButton();
            this.textPersonelNotu = new DevExpress.XtraEditors.MemoEdit();
            this.textMusteriNotu = new DevExpress.XtraEditors.MemoEdit();
            this.numSure = new DevExpress.XtraEditors.SpinEdit();
            this.numCocuk = new DevExpress.XtraEditors.SpinEdit();
            this.numYetiskin = new DevExpress.XtraEditors.SpinEdit();
            this.timeBaslangic = new DevExpress.XtraEditors.TimeEdit();
            this.dateRezervasyon = new DevExpress.XtraEditors.DateEdit();
            this.comboMasa = new DevExpress.XtraEditors.LookUpEdit();
            this.textTelefon = new DevExpress.XtraEditors.TextEdit();
            this.textSoyadi = new DevExpress.XtraEditors.TextEdit();
            this.textAdi = new DevExpress.XtraEditors.TextEdit();
            this.labelPersonelNotu = new DevExpress.XtraEditors.LabelControl();
            this.labelMusteriNotu = new DevExpress.XtraEditors.LabelControl();
            this.labelSure = new DevExpress.XtraEditors.LabelControl();
            this.labelCocuk = new DevExpress.XtraEditors.LabelControl();
            this.labelYetiskin = new DevExpress.XtraEditors.LabelControl();
            this.labelSaat = new DevExpress.XtraEditors.LabelControl();
            this.labelTarih = new DevExpress.XtraEditors.LabelControl();
            this.labelMasa = new DevExpress.XtraEditors.LabelControl();
            this.labelTelefon = new DevExpress.XtraEditors.LabelControl();
            this.labelSoyadi = new DevExpress.XtraEditors.LabelControl();
            this.labelAdi = new DevExpress.XtraEditors.LabelControl();

            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.root.Panel1)).BeginInit();
            this.root.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.root.Panel2)).BeginInit();
            this.root.Panel2.SuspendLayout();
            this.root.SuspendLayout();

            ((System.ComponentModel.ISupportInitialize)(this.tabTakip)).BeginInit();
            this.tabTakip.SuspendLayout();
            this.tabPageGorevler.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridGorevler)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewGorevler)).BeginInit();
            this.tabPageBildirimler.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridBildirimler)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewBildirimler)).BeginInit();
            this.tabPageTeyitler.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTeyitler)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTeyitler)).BeginInit();
            this.tabPageDurumGecmisi.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDurumGecmisi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDurumGecmisi)).BeginInit();
            this.tabPageCakismalar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCakismalar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCakismalar)).BeginInit();
            this.tabPageMusteriler.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMusteriler)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMusteriler)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewRezervasyonlar)).BeginInit();

            ((System.ComponentModel.ISupportInitialize)(this.panelUst)).BeginInit();
            this.panelUst.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateGun.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateGun.Properties.CalendarTimeProperties)).BeginInit();

            ((System.ComponentModel.ISupportInitialize)(this.groupDetay)).BeginInit();
            this.groupDetay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupTeyit)).BeginInit();
            this.groupTeyit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textTeyitAciklama.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboTeyit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textPersonelNotu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textMusteriNotu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSure.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCocuk.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numYetiskin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeBaslangic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateRezervasyon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateRezervasyon.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboMasa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textTelefon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSoyadi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textAdi.Properties)).BeginInit();
            this.SuspendLayout();

            // 
            // root
            // 
            this.root.Dock = System.Windows.Forms.DockStyle.Fill;
            this.root.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.root.Location = new System.Drawing.Point(0, 0);
            this.root.Name = "root";
            this.root.Panel1.Controls.Add(this.grid);
            this.root.Panel1.Controls.Add(this.tabTakip);
            this.root.Panel1.Controls.Add(this.panelUst);
            this.root.Panel1.Text = "Panel1";
            this.root.Panel2.Controls.Add(this.groupDetay);
            this.root.Panel2.Text = "Panel2";
            this.root.Size = new System.Drawing.Size(1280, 760);
            this.root.SplitterPosition = 410;
            this.root.TabIndex = 0;

            // 
            // tabTakip
            // 
            this.tabTakip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabTakip.Location = new System.Drawing.Point(0, 510);
            this.tabTakip.Name = "tabTakip";
            this.tabTakip.SelectedTabPage = this.tabPageGorevler;
            this.tabTakip.Size = new System.Drawing.Size(860, 250);
            this.tabTakip.TabIndex = 2;
            this.tabTakip.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageGorevler,
            this.tabPageBildirimler,
            this.tabPageTeyitler,
            this.tabPageDurumGecmisi,
            this.tabPageCakismalar,
            this.tabPageMusteriler});
            // 
            // tabPageGorevler
            // 
            this.tabPageGorevler.Controls.Add(this.gridGorevler);
            this.tabPageGorevler.Name = "tabPageGorevler";
            this.tabPageGorevler.Size = new System.Drawing.Size(858, 225);
            this.tabPageGorevler.Text = "Görevler";
            // 
            // gridGorevler
            // 
            this.gridGorevler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridGorevler.Location = new System.Drawing.Point(0, 0);
            this.gridGorevler.MainView = this.gridViewGorevler;
            this.gridGorevler.Name = "gridGorevler";
            this.gridGorevler.Size = new System.Drawing.Size(686, 180);
            this.gridGorevler.TabIndex = 0;
            this.gridGorevler.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewGorevler});
            // 
            // gridViewGorevler
            // 
            this.gridViewGorevler.GridControl = this.gridGorevler;
            this.gridViewGorevler.Name = "gridViewGorevler";
            this.gridViewGorevler.OptionsBehavior.Editable = false;
            this.gridViewGorevler.OptionsView.ColumnAutoWidth = false;
            this.gridViewGorevler.OptionsView.ShowAutoFilterRow = true;
            this.gridViewGorevler.OptionsView.ShowGroupPanel = false;
            // 
            // tabPageBildirimler
            // 
            this.tabPageBildirimler.Controls.Add(this.gridBildirimler);
            this.tabPageBildirimler.Name = "tabPageBildirimler";
            this.tabPageBildirimler.Size = new System.Drawing.Size(856, 225);
            this.tabPageBildirimler.Text = "Bildirimler";
            // 
            // gridBildirimler
            // 
            this.gridBildirimler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridBildirimler.Location = new System.Drawing.Point(0, 0);
            this.gridBildirimler.MainView = this.gridViewBildirimler;
            this.gridBildirimler.Name = "gridBildirimler";
            this.gridBildirimler.Size = new System.Drawing.Size(685, 180);
            this.gridBildirimler.TabIndex = 0;
            this.gridBildirimler.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewBildirimler});
            // 
            // gridViewBildirimler
            // 
            this.gridViewBildirimler.GridControl = this.gridBildirimler;
            this.gridViewBildirimler.Name = "gridViewBildirimler";
            this.gridViewBildirimler.OptionsBehavior.Editable = false;
            this.gridViewBildirimler.OptionsView.ColumnAutoWidth = false;
            this.gridViewBildirimler.OptionsView.ShowAutoFilterRow = true;
            this.gridViewBildirimler.OptionsView.ShowGroupPanel = false;
            // 
            // tabPageTeyitler
            // 
            this.tabPageTeyitler.Controls.Add(this.gridTeyitler);
            this.tabPageTeyitler.Name = "tabPageTeyitler";
            this.tabPageTeyitler.Size = new System.Drawing.Size(856, 225);
            this.tabPageTeyitler.Text = "Teyitler";
            // 
            // gridTeyitler
            // 
            this.gridTeyitler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTeyitler.Location = new System.Drawing.Point(0, 0);
            this.gridTeyitler.MainView = this.gridViewTeyitler;
            this.gridTeyitler.Name = "gridTeyitler";
            this.gridTeyitler.Size = new System.Drawing.Size(685, 180);
            this.gridTeyitler.TabIndex = 0;
            this.gridTeyitler.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewTeyitler});
            // 
            // gridViewTeyitler
            // 
            this.gridViewTeyitler.GridControl = this.gridTeyitler;
            this.gridViewTeyitler.Name = "gridViewTeyitler";
            this.gridViewTeyitler.OptionsBehavior.Editable = false;
            this.gridViewTeyitler.OptionsView.ColumnAutoWidth = false;
            this.gridViewTeyitler.OptionsView.ShowAutoFilterRow = true;
            this.gridViewTeyitler.OptionsView.ShowGroupPanel = false;
            // 
            // tabPageDurumGecmisi
            // 
            this.tabPageDurumGecmisi.Controls.Add(this.gridDurumGecmisi);
            this.tabPageDurumGecmisi.Name = "tabPageDurumGecmisi";
            this.tabPageDurumGecmisi.Size = new System.Drawing.Size(856, 225);
            this.tabPageDurumGecmisi.Text = "Durum Geçmişi";
            // 
            // gridDurumGecmisi
            // 
            this.gridDurumGecmisi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDurumGecmisi.Location = new System.Drawing.Point(0, 0);
            this.gridDurumGecmisi.MainView = this.gridViewDurumGecmisi;
            this.gridDurumGecmisi.Name = "gridDurumGecmisi";
            this.gridDurumGecmisi.Size = new System.Drawing.Size(685, 180);
            this.gridDurumGecmisi.TabIndex = 0;
            this.gridDurumGecmisi.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDurumGecmisi});
            // 
            // gridViewDurumGecmisi
            // 
            this.gridViewDurumGecmisi.GridControl = this.gridDurumGecmisi;
            this.gridViewDurumGecmisi.Name = "gridViewDurumGecmisi";
            this.gridViewDurumGecmisi.OptionsBehavior.Editable = false;
            this.gridViewDurumGecmisi.OptionsView.ColumnAutoWidth = false;
            this.gridViewDurumGecmisi.OptionsView.ShowAutoFilterRow = true;
            this.gridViewDurumGecmisi.OptionsView.ShowGroupPanel = false;
            // 
            // tabPageCakismalar
            // 
            this.tabPageCakismalar.Controls.Add(this.gridCakismalar);
            this.tabPageCakismalar.Name = "tabPageCakismalar";
            this.tabPageCakismalar.Size = new System.Drawing.Size(856, 225);
            this.tabPageCakismalar.Text = "Çakışmalar";
            // 
            // gridCakismalar
            // 
            this.gridCakismalar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCakismalar.Location = new System.Drawing.Point(0, 0);
            this.gridCakismalar.MainView = this.gridViewCakismalar;
            this.gridCakismalar.Name = "gridCakismalar";
            this.gridCakismalar.Size = new System.Drawing.Size(685, 180);
            this.gridCakismalar.TabIndex = 0;
            this.gridCakismalar.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewCakismalar});
            // 
            // gridViewCakismalar
            // 
            this.gridViewCakismalar.GridControl = this.gridCakismalar;
            this.gridViewCakismalar.Name = "gridViewCakismalar";
            this.gridViewCakismalar.OptionsBehavior.Editable = false;
            this.gridViewCakismalar.OptionsView.ColumnAutoWidth = false;
            this.gridViewCakismalar.OptionsView.ShowAutoFilterRow = true;
            this.gridViewCakismalar.OptionsView.ShowGroupPanel = false;
            // 
            // tabPageMusteriler
            // 
            this.tabPageMusteriler.Controls.Add(this.gridMusteriler);
            this.tabPageMusteriler.Name = "tabPageMusteriler";
            this.tabPageMusteriler.Size = new System.Drawing.Size(856, 225);
            this.tabPageMusteriler.Text = "Müşteriler";
            // 
            // gridMusteriler
            // 
            this.gridMusteriler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridMusteriler.Location = new System.Drawing.Point(0, 0);
            this.gridMusteriler.MainView = this.gridViewMusteriler;
            this.gridMusteriler.Name = "gridMusteriler";
            this.gridMusteriler.Size = new System.Drawing.Size(685, 180);
            this.gridMusteriler.TabIndex = 0;
            this.gridMusteriler.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewMusteriler});
            // 
            // gridViewMusteriler
            // 
            this.gridViewMusteriler.GridControl = this.gridMusteriler;
            this.gridViewMusteriler.Name = "gridViewMusteriler";
            this.gridViewMusteriler.OptionsBehavior.Editable = false;
            this.gridViewMusteriler.OptionsView.ColumnAutoWidth = false;
            this.gridViewMusteriler.OptionsView.ShowAutoFilterRow = true;
            this.gridViewMusteriler.OptionsView.ShowGroupPanel = false;
            // 
            // grid
            // 
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 86);
            this.grid.MainView = this.gridViewRezervasyonlar;
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(860, 674);
            this.grid.TabIndex = 1;
            this.grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewRezervasyonlar});
            // 
            // gridViewRezervasyonlar
            // 
            this.gridViewRezervasyonlar.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnId,
            this.gridColumnDurum,
            this.gridColumnKaynak,
            this.gridColumnMusteri,
            this.gridColumnTelefon,
            this.gridColumnMasa,
            this.gridColumnBaslangic,
            this.gridColumnBitis,
            this.gridColumnKisi,
            this.gridColumnYetiskin,
            this.gridColumnCocuk,
            this.gridColumnTeyit});
            this.gridViewRezervasyonlar.GridControl = this.grid;
            this.gridViewRezervasyonlar.Name = "gridViewRezervasyonlar";
            this.gridViewRezervasyonlar.OptionsBehavior.Editable = false;
            this.gridViewRezervasyonlar.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewRezervasyonlar.OptionsView.ColumnAutoWidth = false;
            this.gridViewRezervasyonlar.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewRezervasyonlar.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewRezervasyonlar.OptionsView.ShowAutoFilterRow = true;
            this.gridViewRezervasyonlar.OptionsView.ShowFooter = true;
            this.gridViewRezervasyonlar.OptionsView.ShowGroupPanel = false;
            this.gridViewRezervasyonlar.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridViewRezervasyonlar_RowStyle);
            this.gridViewRezervasyonlar.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewRezervasyonlar_FocusedRowChanged);
            // 
            // gridColumnId
            // 
            this.gridColumnId.Caption = "Id";
            this.gridColumnId.FieldName = "Id";
            this.gridColumnId.Name = "gridColumnId";
            this.gridColumnId.Visible = true;
            this.gridColumnId.VisibleIndex = 0;
            this.gridColumnId.Width = 55;
            // 
            // gridColumnDurum
            // 
            this.gridColumnDurum.Caption = "Durum";
            this.gridColumnDurum.FieldName = "Durum";
            this.gridColumnDurum.Name = "gridColumnDurum";
            this.gridColumnDurum.Visible = true;
            this.gridColumnDurum.VisibleIndex = 1;
            this.gridColumnDurum.Width = 110;
            // 
            // gridColumnKaynak
            // 
            this.gridColumnKaynak.Caption = "Kaynak";
            this.gridColumnKaynak.FieldName = "Kaynak";
            this.gridColumnKaynak.Name = "gridColumnKaynak";
            this.gridColumnKaynak.Visible = true;
            this.gridColumnKaynak.VisibleIndex = 2;
            this.gridColumnKaynak.Width = 90;
            // 
            // gridColumnMusteri
            // 
            this.gridColumnMusteri.Caption = "Müşteri";
            this.gridColumnMusteri.FieldName = "Musteri";
            this.gridColumnMusteri.Name = "gridColumnMusteri";
            this.gridColumnMusteri.Visible = true;
            this.gridColumnMusteri.VisibleIndex = 3;
            this.gridColumnMusteri.Width = 180;
            // 
            // gridColumnTelefon
            // 
            this.gridColumnTelefon.Caption = "Telefon";
            this.gridColumnTelefon.FieldName = "Telefon";
            this.gridColumnTelefon.Name = "gridColumnTelefon";
            this.gridColumnTelefon.Visible = true;
            this.gridColumnTelefon.VisibleIndex = 4;
            this.gridColumnTelefon.Width = 120;
            // 
            // gridColumnMasa
            // 
            this.gridColumnMasa.Caption = "Masa";
            this.gridColumnMasa.FieldName = "Masa";
            this.gridColumnMasa.Name = "gridColumnMasa";
            this.gridColumnMasa.Visible = true;
            this.gridColumnMasa.VisibleIndex = 5;
            this.gridColumnMasa.Width = 140;
            // 
            // gridColumnBaslangic
            // 
            this.gridColumnBaslangic.Caption = "Başlangıç";
            this.gridColumnBaslangic.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm";
            this.gridColumnBaslangic.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumnBaslangic.FieldName = "Baslangic";
            this.gridColumnBaslangic.Name = "gridColumnBaslangic";
            this.gridColumnBaslangic.Visible = true;
            this.gridColumnBaslangic.VisibleIndex = 6;
            this.gridColumnBaslangic.Width = 130;
            // 
            // gridColumnBitis
            // 
            this.gridColumnBitis.Caption = "Bitiş";
            this.gridColumnBitis.DisplayFormat.FormatString = "HH:mm";
            this.gridColumnBitis.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumnBitis.FieldName = "Bitis";
            this.gridColumnBitis.Name = "gridColumnBitis";
            this.gridColumnBitis.Visible = true;
            this.gridColumnBitis.VisibleIndex = 7;
            this.gridColumnBitis.Width = 70;
            // 
            // gridColumnKisi
            // 
            this.gridColumnKisi.Caption = "Kişi";
            this.gridColumnKisi.FieldName = "Kisi";
            this.gridColumnKisi.Name = "gridColumnKisi";
            this.gridColumnKisi.Visible = true;
            this.gridColumnKisi.VisibleIndex = 8;
            this.gridColumnKisi.Width = 55;
            // 
            // gridColumnYetiskin
            // 
            this.gridColumnYetiskin.Caption = "Yetişkin";
            this.gridColumnYetiskin.FieldName = "Yetiskin";
            this.gridColumnYetiskin.Name = "gridColumnYetiskin";
            this.gridColumnYetiskin.Visible = true;
            this.gridColumnYetiskin.VisibleIndex = 9;
            this.gridColumnYetiskin.Width = 70;
            // 
            // gridColumnCocuk
            // 
            this.gridColumnCocuk.Caption = "Çocuk";
            this.gridColumnCocuk.FieldName = "Cocuk";
            this.gridColumnCocuk.Name = "gridColumnCocuk";
            this.gridColumnCocuk.Visible = true;
            this.gridColumnCocuk.VisibleIndex = 10;
            this.gridColumnCocuk.Width = 65;
            // 
            // gridColumnTeyit
            // 
            this.gridColumnTeyit.Caption = "Teyit";
            this.gridColumnTeyit.FieldName = "Teyit";
            this.gridColumnTeyit.Name = "gridColumnTeyit";
            this.gridColumnTeyit.Visible = true;
            this.gridColumnTeyit.VisibleIndex = 11;
            this.gridColumnTeyit.Width = 95;
            // 
            // panelUst
            // 
            this.panelUst.Controls.Add(this.labelOzetSaat);
            this.panelUst.Controls.Add(this.labelOzetKuyruk);
            this.panelUst.Controls.Add(this.labelOzetCakisma);
            this.panelUst.Controls.Add(this.labelOzetTeyit);
            this.panelUst.Controls.Add(this.labelOzetYaklasan);
            this.panelUst.Controls.Add(this.labelOzetOnay);
            this.panelUst.Controls.Add(this.labelOzetToplam);
            this.panelUst.Controls.Add(this.buttonCakisma);
            this.panelUst.Controls.Add(this.buttonTeyitBekleyen);
            this.panelUst.Controls.Add(this.buttonYaklasan);
            this.panelUst.Controls.Add(this.buttonOnayBekleyen);
            this.panelUst.Controls.Add(this.buttonTum);
            this.panelUst.Controls.Add(this.labelGun);
            this.panelUst.Controls.Add(this.buttonYeni);
            this.panelUst.Controls.Add(this.buttonYenile);
            this.panelUst.Controls.Add(this.dateGun);
            this.panelUst.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelUst.Location = new System.Drawing.Point(0, 0);
            this.panelUst.Name = "panelUst";
            this.panelUst.Size = new System.Drawing.Size(860, 86);
            this.panelUst.TabIndex = 0;
            // 
            // labelOzetSaat
            // 
            this.labelOzetSaat.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.labelOzetSaat.Appearance.Options.UseForeColor = true;
            this.labelOzetSaat.Location = new System.Drawing.Point(704, 60);
            this.labelOzetSaat.Name = "labelOzetSaat";
            this.labelOzetSaat.Size = new System.Drawing.Size(58, 13);
            this.labelOzetSaat.TabIndex = 15;
            this.labelOzetSaat.Text = "Son kontrol:";
            // 
            // labelOzetKuyruk
            // 
            this.labelOzetKuyruk.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelOzetKuyruk.Appearance.ForeColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.labelOzetKuyruk.Appearance.Options.UseFont = true;
            this.labelOzetKuyruk.Appearance.Options.UseForeColor = true;
            this.labelOzetKuyruk.Location = new System.Drawing.Point(390, 60);
            this.labelOzetKuyruk.Name = "labelOzetKuyruk";
            this.labelOzetKuyruk.Size = new System.Drawing.Size(190, 13);
            this.labelOzetKuyruk.TabIndex = 14;
            this.labelOzetKuyruk.Text = "Görev: 0 | Bildirim: 0 | Kapasite: 0";
            // 
            // labelOzetCakisma
            // 
            this.labelOzetCakisma.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelOzetCakisma.Appearance.ForeColor = System.Drawing.Color.Firebrick;
            this.labelOzetCakisma.Appearance.Options.UseFont = true;
            this.labelOzetCakisma.Appearance.Options.UseForeColor = true;
            this.labelOzetCakisma.Location = new System.Drawing.Point(306, 60);
            this.labelOzetCakisma.Name = "labelOzetCakisma";
            this.labelOzetCakisma.Size = new System.Drawing.Size(61, 13);
            this.labelOzetCakisma.TabIndex = 13;
            this.labelOzetCakisma.Text = "Çakışma: 0";
            // 
            // labelOzetTeyit
            // 
            this.labelOzetTeyit.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelOzetTeyit.Appearance.ForeColor = System.Drawing.Color.DarkOrange;
            this.labelOzetTeyit.Appearance.Options.UseFont = true;
            this.labelOzetTeyit.Appearance.Options.UseForeColor = true;
            this.labelOzetTeyit.Location = new System.Drawing.Point(230, 60);
            this.labelOzetTeyit.Name = "labelOzetTeyit";
            this.labelOzetTeyit.Size = new System.Drawing.Size(42, 13);
            this.labelOzetTeyit.TabIndex = 12;
            this.labelOzetTeyit.Text = "Teyit: 0";
            // 
            // labelOzetYaklasan
            // 
            this.labelOzetYaklasan.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelOzetYaklasan.Appearance.ForeColor = System.Drawing.Color.SeaGreen;
            this.labelOzetYaklasan.Appearance.Options.UseFont = true;
            this.labelOzetYaklasan.Appearance.Options.UseForeColor = true;
            this.labelOzetYaklasan.Location = new System.Drawing.Point(136, 60);
            this.labelOzetYaklasan.Name = "labelOzetYaklasan";
            this.labelOzetYaklasan.Size = new System.Drawing.Size(64, 13);
            this.labelOzetYaklasan.TabIndex = 11;
            this.labelOzetYaklasan.Text = "Yaklaşan: 0";
            // 
            // labelOzetOnay
            // 
            this.labelOzetOnay.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelOzetOnay.Appearance.ForeColor = System.Drawing.Color.SaddleBrown;
            this.labelOzetOnay.Appearance.Options.UseFont = true;
            this.labelOzetOnay.Appearance.Options.UseForeColor = true;
            this.labelOzetOnay.Location = new System.Drawing.Point(72, 60);
            this.labelOzetOnay.Name = "labelOzetOnay";
            this.labelOzetOnay.Size = new System.Drawing.Size(42, 13);
            this.labelOzetOnay.TabIndex = 10;
            this.labelOzetOnay.Text = "Onay: 0";
            // 
            // labelOzetToplam
            // 
            this.labelOzetToplam.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelOzetToplam.Appearance.Options.UseFont = true;
            this.labelOzetToplam.Location = new System.Drawing.Point(12, 60);
            this.labelOzetToplam.Name = "labelOzetToplam";
            this.labelOzetToplam.Size = new System.Drawing.Size(55, 13);
            this.labelOzetToplam.TabIndex = 9;
            this.labelOzetToplam.Text = "Toplam: 0";
            // 
            // buttonCakisma
            // 
            this.buttonCakisma.Location = new System.Drawing.Point(718, 13);
            this.buttonCakisma.Name = "buttonCakisma";
            this.buttonCakisma.Size = new System.Drawing.Size(88, 32);
            this.buttonCakisma.TabIndex = 8;
            this.buttonCakisma.Text = "Çakışma";
            this.buttonCakisma.Click += new System.EventHandler(this.buttonCakisma_Click);
            // 
            // buttonTeyitBekleyen
            // 
            this.buttonTeyitBekleyen.Location = new System.Drawing.Point(624, 13);
            this.buttonTeyitBekleyen.Name = "buttonTeyitBekleyen";
            this.buttonTeyitBekleyen.Size = new System.Drawing.Size(88, 32);
            this.buttonTeyitBekleyen.TabIndex = 7;
            this.buttonTeyitBekleyen.Text = "Teyit";
            this.buttonTeyitBekleyen.Click += new System.EventHandler(this.buttonTeyitBekleyen_Click);
            // 
            // buttonYaklasan
            // 
            this.buttonYaklasan.Location = new System.Drawing.Point(530, 13);
            this.buttonYaklasan.Name = "buttonYaklasan";
            this.buttonYaklasan.Size = new System.Drawing.Size(88, 32);
            this.buttonYaklasan.TabIndex = 6;
            this.buttonYaklasan.Text = "Yaklaşan";
            this.buttonYaklasan.Click += new System.EventHandler(this.buttonYaklasan_Click);
            // 
            // buttonOnayBekleyen
            // 
            this.buttonOnayBekleyen.Location = new System.Drawing.Point(436, 13);
            this.buttonOnayBekleyen.Name = "buttonOnayBekleyen";
            this.buttonOnayBekleyen.Size = new System.Drawing.Size(88, 32);
            this.buttonOnayBekleyen.TabIndex = 5;
            this.buttonOnayBekleyen.Text = "Onay";
            this.buttonOnayBekleyen.Click += new System.EventHandler(this.buttonOnayBekleyen_Click);
            // 
            // buttonTum
            // 
            this.buttonTum.Location = new System.Drawing.Point(344, 13);
            this.buttonTum.Name = "buttonTum";
            this.buttonTum.Size = new System.Drawing.Size(86, 32);
            this.buttonTum.TabIndex = 4;
            this.buttonTum.Text = "Tümü";
            this.buttonTum.Click += new System.EventHandler(this.buttonTum_Click);
            // 
            // labelGun
            // 
            this.labelGun.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelGun.Appearance.Options.UseFont = true;
            this.labelGun.Location = new System.Drawing.Point(12, 21);
            this.labelGun.Name = "labelGun";
            this.labelGun.Size = new System.Drawing.Size(22, 13);
            this.labelGun.TabIndex = 3;
            this.labelGun.Text = "Gün";
            // 
            // buttonYeni
            // 
            this.buttonYeni.Location = new System.Drawing.Point(250, 13);
            this.buttonYeni.Name = "buttonYeni";
            this.buttonYeni.Size = new System.Drawing.Size(88, 32);
            this.buttonYeni.TabIndex = 2;
            this.buttonYeni.Text = "Yeni";
            this.buttonYeni.Click += new System.EventHandler(this.buttonYeni_Click);
            // 
            // buttonYenile
            // 
            this.buttonYenile.Location = new System.Drawing.Point(156, 13);
            this.buttonYenile.Name = "buttonYenile";
            this.buttonYenile.Size = new System.Drawing.Size(88, 32);
            this.buttonYenile.TabIndex = 1;
            this.buttonYenile.Text = "Yenile";
            this.buttonYenile.Click += new System.EventHandler(this.buttonYenile_Click);
            // 
            // dateGun
            // 
            this.dateGun.EditValue = null;
            this.dateGun.Location = new System.Drawing.Point(48, 18);
            this.dateGun.Name = "dateGun";
            this.dateGun.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateGun.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateGun.Properties.DisplayFormat.FormatString = "dd.MM.yyyy";
            this.dateGun.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateGun.Properties.EditFormat.FormatString = "dd.MM.yyyy";
            this.dateGun.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateGun.Properties.MaskSettings.Set("mask", "dd.MM.yyyy");
            this.dateGun.Size = new System.Drawing.Size(102, 20);
            this.dateGun.TabIndex = 0;
            this.dateGun.EditValueChanged += new System.EventHandler(this.dateGun_EditValueChanged);
            // 
            // groupDetay
            // 
            this.groupDetay.CaptionImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            this.groupDetay.Controls.Add(this.groupTeyit);
            this.groupDetay.Controls.Add(this.buttonIptal);
            this.groupDetay.Controls.Add(this.buttonNoShow);
            this.groupDetay.Controls.Add(this.buttonGeldi);
            this.groupDetay.Controls.Add(this.buttonReddet);
            this.groupDetay.Controls.Add(this.buttonOnayla);
            this.groupDetay.Controls.Add(this.buttonKaydet);
            this.groupDetay.Controls.Add(this.textPersonelNotu);
            this.groupDetay.Controls.Add(this.textMusteriNotu);
            this.groupDetay.Controls.Add(this.numSure);
            this.groupDetay.Controls.Add(this.numCocuk);
            this.groupDetay.Controls.Add(this.numYetiskin);
            this.groupDetay.Controls.Add(this.timeBaslangic);
            this.groupDetay.Controls.Add(this.dateRezervasyon);
            this.groupDetay.Controls.Add(this.comboMasa);
            this.groupDetay.Controls.Add(this.textTelefon);
            this.groupDetay.Controls.Add(this.textSoyadi);
            this.groupDetay.Controls.Add(this.textAdi);
            this.groupDetay.Controls.Add(this.labelPersonelNotu);
            this.groupDetay.Controls.Add(this.labelMusteriNotu);
            this.groupDetay.Controls.Add(this.labelSure);
            this.groupDetay.Controls.Add(this.labelCocuk);
            this.groupDetay.Controls.Add(this.labelYetiskin);
            this.groupDetay.Controls.Add(this.labelSaat);
            this.groupDetay.Controls.Add(this.labelTarih);
            this.groupDetay.Controls.Add(this.labelMasa);
            this.groupDetay.Controls.Add(this.labelTelefon);
            this.groupDetay.Controls.Add(this.labelSoyadi);
            this.groupDetay.Controls.Add(this.labelAdi);
            this.groupDetay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupDetay.Location = new System.Drawing.Point(0, 0);
            this.groupDetay.Name = "groupDetay";
            this.groupDetay.Size = new System.Drawing.Size(410, 760);
            this.groupDetay.TabIndex = 0;
            this.groupDetay.Text = "Rezervasyon Kaydı";
            // 
            // groupTeyit
            // 
            this.groupTeyit.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.groupTeyit.Controls.Add(this.buttonTeyit);
            this.groupTeyit.Controls.Add(this.textTeyitAciklama);
            this.groupTeyit.Controls.Add(this.comboTeyit);
            this.groupTeyit.Controls.Add(this.labelTeyitAciklama);
            this.groupTeyit.Controls.Add(this.labelAramaTeyidi);
            this.groupTeyit.Location = new System.Drawing.Point(12, 570);
            this.groupTeyit.Name = "groupTeyit";
            this.groupTeyit.Size = new System.Drawing.Size(386, 178);
            this.groupTeyit.TabIndex = 18;
            this.groupTeyit.Text = "Arama ve Teyit";
            // 
            // buttonTeyit
            // 
            this.buttonTeyit.Location = new System.Drawing.Point(128, 142);
            this.buttonTeyit.Name = "buttonTeyit";
            this.buttonTeyit.Size = new System.Drawing.Size(120, 30);
            this.buttonTeyit.TabIndex = 4;
            this.buttonTeyit.Text = "Arama Kaydet";
            this.buttonTeyit.Click += new System.EventHandler(this.buttonTeyit_Click);
            // 
            // textTeyitAciklama
            // 
            this.textTeyitAciklama.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.textTeyitAciklama.Location = new System.Drawing.Point(128, 71);
            this.textTeyitAciklama.Name = "textTeyitAciklama";
            this.textTeyitAciklama.Size = new System.Drawing.Size(246, 65);
            this.textTeyitAciklama.TabIndex = 3;
            // 
            // comboTeyit
            // 
            this.comboTeyit.EditValue = "Gelecek";
            this.comboTeyit.Location = new System.Drawing.Point(128, 37);
            this.comboTeyit.Name = "comboTeyit";
            this.comboTeyit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboTeyit.Properties.Items.AddRange(new object[] {
            "Gelecek",
            "Ulasilamadi",
            "Gelmeyecek",
            "Bekliyor"});
            this.comboTeyit.Size = new System.Drawing.Size(140, 20);
            this.comboTeyit.TabIndex = 1;
            // 
            // labelTeyitAciklama
            // 
            this.labelTeyitAciklama.Location = new System.Drawing.Point(14, 74);
            this.labelTeyitAciklama.Name = "labelTeyitAciklama";
            this.labelTeyitAciklama.Size = new System.Drawing.Size(68, 13);
            this.labelTeyitAciklama.TabIndex = 2;
            this.labelTeyitAciklama.Text = "Teyit Açıklama";
            // 
            // labelAramaTeyidi
            // 
            this.labelAramaTeyidi.Location = new System.Drawing.Point(14, 40);
            this.labelAramaTeyidi.Name = "labelAramaTeyidi";
            this.labelAramaTeyidi.Size = new System.Drawing.Size(62, 13);
            this.labelAramaTeyidi.TabIndex = 0;
            this.labelAramaTeyidi.Text = "Arama Teyidi";
            // 
            // buttonIptal
            // 
            this.buttonIptal.Location = new System.Drawing.Point(290, 534);
            this.buttonIptal.Name = "buttonIptal";
            this.buttonIptal.Size = new System.Drawing.Size(84, 30);
            this.buttonIptal.TabIndex = 17;
            this.buttonIptal.Text = "İptal";
            this.buttonIptal.Click += new System.EventHandler(this.buttonIptal_Click);
            // 
            // buttonNoShow
            // 
            this.buttonNoShow.Location = new System.Drawing.Point(200, 534);
            this.buttonNoShow.Name = "buttonNoShow";
            this.buttonNoShow.Size = new System.Drawing.Size(84, 30);
            this.buttonNoShow.TabIndex = 16;
            this.buttonNoShow.Text = "No Show";
            this.buttonNoShow.Click += new System.EventHandler(this.buttonNoShow_Click);
            // 
            // buttonGeldi
            // 
            this.buttonGeldi.Location = new System.Drawing.Point(110, 534);
            this.buttonGeldi.Name = "buttonGeldi";
            this.buttonGeldi.Size = new System.Drawing.Size(84, 30);
            this.buttonGeldi.TabIndex = 15;
            this.buttonGeldi.Text = "Geldi";
            this.buttonGeldi.Click += new System.EventHandler(this.buttonGeldi_Click);
            // 
            // buttonReddet
            // 
            this.buttonReddet.Location = new System.Drawing.Point(290, 496);
            this.buttonReddet.Name = "buttonReddet";
            this.buttonReddet.Size = new System.Drawing.Size(84, 30);
            this.buttonReddet.TabIndex = 14;
            this.buttonReddet.Text = "Reddet";
            this.buttonReddet.Click += new System.EventHandler(this.buttonReddet_Click);
            // 
            // buttonOnayla
            // 
            this.buttonOnayla.Location = new System.Drawing.Point(200, 496);
            this.buttonOnayla.Name = "buttonOnayla";
            this.buttonOnayla.Size = new System.Drawing.Size(84, 30);
            this.buttonOnayla.TabIndex = 13;
            this.buttonOnayla.Text = "Onayla";
            this.buttonOnayla.Click += new System.EventHandler(this.buttonOnayla_Click);
            // 
            // buttonKaydet
            // 
            this.buttonKaydet.Location = new System.Drawing.Point(110, 496);
            this.buttonKaydet.Name = "buttonKaydet";
            this.buttonKaydet.Size = new System.Drawing.Size(84, 30);
            this.buttonKaydet.TabIndex = 12;
            this.buttonKaydet.Text = "Kaydet";
            this.buttonKaydet.Click += new System.EventHandler(this.buttonKaydet_Click);
            // 
            // textPersonelNotu
            // 
            this.textPersonelNotu.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.textPersonelNotu.Location = new System.Drawing.Point(110, 417);
            this.textPersonelNotu.Name = "textPersonelNotu";
            this.textPersonelNotu.Size = new System.Drawing.Size(264, 62);
            this.textPersonelNotu.TabIndex = 11;
            // 
            // textMusteriNotu
            // 
            this.textMusteriNotu.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.textMusteriNotu.Location = new System.Drawing.Point(110, 345);
            this.textMusteriNotu.Name = "textMusteriNotu";
            this.textMusteriNotu.Size = new System.Drawing.Size(264, 62);
            this.textMusteriNotu.TabIndex = 10;
            // 
            // numSure
            // 
            this.numSure.EditValue = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numSure.Location = new System.Drawing.Point(110, 308);
            this.numSure.Name = "numSure";
            this.numSure.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numSure.Properties.Increment = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numSure.Properties.IsFloatValue = false;
            this.numSure.Properties.MaskSettings.Set("mask", "N00");
            this.numSure.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.numSure.Properties.MinValue = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numSure.Size = new System.Drawing.Size(86, 20);
            this.numSure.TabIndex = 9;
            // 
            // numCocuk
            // 
            this.numCocuk.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numCocuk.Location = new System.Drawing.Point(110, 273);
            this.numCocuk.Name = "numCocuk";
            this.numCocuk.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numCocuk.Properties.IsFloatValue = false;
            this.numCocuk.Properties.MaskSettings.Set("mask", "N00");
            this.numCocuk.Properties.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numCocuk.Size = new System.Drawing.Size(86, 20);
            this.numCocuk.TabIndex = 8;
            // 
            // numYetiskin
            // 
            this.numYetiskin.EditValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numYetiskin.Location = new System.Drawing.Point(110, 238);
            this.numYetiskin.Name = "numYetiskin";
            this.numYetiskin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numYetiskin.Properties.IsFloatValue = false;
            this.numYetiskin.Properties.MaskSettings.Set("mask", "N00");
            this.numYetiskin.Properties.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numYetiskin.Size = new System.Drawing.Size(86, 20);
            this.numYetiskin.TabIndex = 7;
            // 
            // timeBaslangic
            // 
            this.timeBaslangic.EditValue = new System.DateTime(2026, 5, 13, 18, 0, 0, 0);
            this.timeBaslangic.Location = new System.Drawing.Point(110, 203);
            this.timeBaslangic.Name = "timeBaslangic";
            this.timeBaslangic.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.timeBaslangic.Properties.DisplayFormat.FormatString = "HH:mm";
            this.timeBaslangic.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.timeBaslangic.Properties.EditFormat.FormatString = "HH:mm";
            this.timeBaslangic.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.timeBaslangic.Properties.MaskSettings.Set("mask", "HH:mm");
            this.timeBaslangic.Size = new System.Drawing.Size(86, 20);
            this.timeBaslangic.TabIndex = 6;
            // 
            // dateRezervasyon
            // 
            this.dateRezervasyon.EditValue = null;
            this.dateRezervasyon.Location = new System.Drawing.Point(110, 168);
            this.dateRezervasyon.Name = "dateRezervasyon";
            this.dateRezervasyon.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateRezervasyon.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateRezervasyon.Properties.DisplayFormat.FormatString = "dd.MM.yyyy";
            this.dateRezervasyon.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateRezervasyon.Properties.EditFormat.FormatString = "dd.MM.yyyy";
            this.dateRezervasyon.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateRezervasyon.Properties.MaskSettings.Set("mask", "dd.MM.yyyy");
            this.dateRezervasyon.Size = new System.Drawing.Size(120, 20);
            this.dateRezervasyon.TabIndex = 5;
            // 
            // comboMasa
            // 
            this.comboMasa.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.comboMasa.Location = new System.Drawing.Point(110, 133);
            this.comboMasa.Name = "comboMasa";
            this.comboMasa.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboMasa.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Ad", "Masa")});
            this.comboMasa.Properties.NullText = "";
            this.comboMasa.Properties.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
            this.comboMasa.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoFilter;
            this.comboMasa.Size = new System.Drawing.Size(264, 20);
            this.comboMasa.TabIndex = 4;
            // 
            // textTelefon
            // 
            this.textTelefon.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.textTelefon.Location = new System.Drawing.Point(110, 98);
            this.textTelefon.Name = "textTelefon";
            this.textTelefon.Size = new System.Drawing.Size(264, 20);
            this.textTelefon.TabIndex = 3;
            // 
            // textSoyadi
            // 
            this.textSoyadi.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.textSoyadi.Location = new System.Drawing.Point(110, 63);
            this.textSoyadi.Name = "textSoyadi";
            this.textSoyadi.Size = new System.Drawing.Size(264, 20);
            this.textSoyadi.TabIndex = 2;
            // 
            // textAdi
            // 
            this.textAdi.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.textAdi.Location = new System.Drawing.Point(110, 28);
            this.textAdi.Name = "textAdi";
            this.textAdi.Size = new System.Drawing.Size(264, 20);
            this.textAdi.TabIndex = 1;
            // 
            // labelPersonelNotu
            // 
            this.labelPersonelNotu.Location = new System.Drawing.Point(12, 420);
            this.labelPersonelNotu.Name = "labelPersonelNotu";
            this.labelPersonelNotu.Size = new System.Drawing.Size(67, 13);
            this.labelPersonelNotu.TabIndex = 0;
            this.labelPersonelNotu.Text = "Personel Notu";
            // 
            // labelMusteriNotu
            // 
            this.labelMusteriNotu.Location = new System.Drawing.Point(12, 348);
            this.labelMusteriNotu.Name = "labelMusteriNotu";
            this.labelMusteriNotu.Size = new System.Drawing.Size(61, 13);
            this.labelMusteriNotu.TabIndex = 0;
            this.labelMusteriNotu.Text = "Müşteri Notu";
            // 
            // labelSure
            // 
            this.labelSure.Location = new System.Drawing.Point(12, 311);
            this.labelSure.Name = "labelSure";
            this.labelSure.Size = new System.Drawing.Size(44, 13);
            this.labelSure.TabIndex = 0;
            this.labelSure.Text = "Süre (dk)";
            // 
            // labelCocuk
            // 
            this.labelCocuk.Location = new System.Drawing.Point(12, 276);
            this.labelCocuk.Name = "labelCocuk";
            this.labelCocuk.Size = new System.Drawing.Size(29, 13);
            this.labelCocuk.TabIndex = 0;
            this.labelCocuk.Text = "Çocuk";
            // 
            // labelYetiskin
            // 
            this.labelYetiskin.Location = new System.Drawing.Point(12, 241);
            this.labelYetiskin.Name = "labelYetiskin";
            this.labelYetiskin.Size = new System.Drawing.Size(36, 13);
            this.labelYetiskin.TabIndex = 0;
            this.labelYetiskin.Text = "Yetişkin";
            // 
            // labelSaat
            // 
            this.labelSaat.Location = new System.Drawing.Point(12, 206);
            this.labelSaat.Name = "labelSaat";
            this.labelSaat.Size = new System.Drawing.Size(22, 13);
            this.labelSaat.TabIndex = 0;
            this.labelSaat.Text = "Saat";
            // 
            // labelTarih
            // 
            this.labelTarih.Location = new System.Drawing.Point(12, 171);
            this.labelTarih.Name = "labelTarih";
            this.labelTarih.Size = new System.Drawing.Size(24, 13);
            this.labelTarih.TabIndex = 0;
            this.labelTarih.Text = "Tarih";
            // 
            // labelMasa
            // 
            this.labelMasa.Location = new System.Drawing.Point(12, 136);
            this.labelMasa.Name = "labelMasa";
            this.labelMasa.Size = new System.Drawing.Size(25, 13);
            this.labelMasa.TabIndex = 0;
            this.labelMasa.Text = "Masa";
            // 
            // labelTelefon
            // 
            this.labelTelefon.Location = new System.Drawing.Point(12, 101);
            this.labelTelefon.Name = "labelTelefon";
            this.labelTelefon.Size = new System.Drawing.Size(36, 13);
            this.labelTelefon.TabIndex = 0;
            this.labelTelefon.Text = "Telefon";
            // 
            // labelSoyadi
            // 
            this.labelSoyadi.Location = new System.Drawing.Point(12, 66);
            this.labelSoyadi.Name = "labelSoyadi";
            this.labelSoyadi.Size = new System.Drawing.Size(70, 13);
            this.labelSoyadi.TabIndex = 0;
            this.labelSoyadi.Text = "Müşteri Soyadı";
            // 
            // labelAdi
            // 
            this.labelAdi.Location = new System.Drawing.Point(12, 31);
            this.labelAdi.Name = "labelAdi";
            this.labelAdi.Size = new System.Drawing.Size(53, 13);
            this.labelAdi.TabIndex = 0;
            this.labelAdi.Text = "Müşteri Adı";
            // 
            // FormRestaurantRezervasyonlar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 760);
            this.Controls.Add(this.root);
            this.MinimumSize = new System.Drawing.Size(1100, 680);
            this.Name = "FormRestaurantRezervasyonlar";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Restaurant Rezervasyonları";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.root.Panel1)).EndInit();
            this.root.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.root.Panel2)).EndInit();
            this.root.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            this.root.ResumeLayout(false);

            ((System.ComponentModel.ISupportInitialize)(this.tabTakip)).EndInit();
            this.tabTakip.ResumeLayout(false);
            this.tabPageGorevler.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridGorevler)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewGorevler)).EndInit();
            this.tabPageBildirimler.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridBildirimler)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewBildirimler)).EndInit();
            this.tabPageTeyitler.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTeyitler)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTeyitler)).EndInit();
            this.tabPageDurumGecmisi.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDurumGecmisi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDurumGecmisi)).EndInit();
            this.tabPageCakismalar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCakismalar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCakismalar)).EndInit();
            this.tabPageMusteriler.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridMusteriler)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMusteriler)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewRezervasyonlar)).EndInit();

            ((System.ComponentModel.ISupportInitialize)(this.panelUst)).EndInit();
            this.panelUst.ResumeLayout(false);
            this.panelUst.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateGun.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateGun.Properties)).EndInit();

            ((System.ComponentModel.ISupportInitialize)(this.groupDetay)).EndInit();
            this.groupDetay.ResumeLayout(false);
            this.groupDetay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupTeyit)).EndInit();
            this.groupTeyit.ResumeLayout(false);
            this.groupTeyit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textTeyitAciklama.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboTeyit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textPersonelNotu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textMusteriNotu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSure.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCocuk.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numYetiskin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeBaslangic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateRezervasyon.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateRezervasyon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboMasa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textTelefon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSoyadi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textAdi.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.SplitContainerControl root;
        private DevExpress.XtraEditors.PanelControl panelUst;
        private DevExpress.XtraEditors.LabelControl labelOzetSaat;
        private DevExpress.XtraEditors.LabelControl labelOzetKuyruk;
        private DevExpress.XtraEditors.LabelControl labelOzetCakisma;
        private DevExpress.XtraEditors.LabelControl labelOzetTeyit;
        private DevExpress.XtraEditors.LabelControl labelOzetYaklasan;
        private DevExpress.XtraEditors.LabelControl labelOzetOnay;
        private DevExpress.XtraEditors.LabelControl labelOzetToplam;
        private DevExpress.XtraEditors.SimpleButton buttonCakisma;
        private DevExpress.XtraEditors.SimpleButton buttonTeyitBekleyen;
        private DevExpress.XtraEditors.SimpleButton buttonYaklasan;
        private DevExpress.XtraEditors.SimpleButton buttonOnayBekleyen;
        private DevExpress.XtraEditors.SimpleButton buttonTum;
        private DevExpress.XtraEditors.LabelControl labelGun;
        private DevExpress.XtraGrid.GridControl grid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewRezervasyonlar;
        private DevExpress.XtraEditors.DateEdit dateGun;
        private DevExpress.XtraEditors.SimpleButton buttonYenile;
        private DevExpress.XtraEditors.SimpleButton buttonYeni;
        private DevExpress.XtraEditors.GroupControl groupDetay;
        private DevExpress.XtraEditors.LookUpEdit comboMasa;
        private DevExpress.XtraEditors.TextEdit textAdi;
        private DevExpress.XtraEditors.TextEdit textSoyadi;
        private DevExpress.XtraEditors.TextEdit textTelefon;
        private DevExpress.XtraEditors.MemoEdit textMusteriNotu;
        private DevExpress.XtraEditors.MemoEdit textPersonelNotu;
        private DevExpress.XtraEditors.DateEdit dateRezervasyon;
        private DevExpress.XtraEditors.TimeEdit timeBaslangic;
        private DevExpress.XtraEditors.SpinEdit numYetiskin;
        private DevExpress.XtraEditors.SpinEdit numCocuk;
        private DevExpress.XtraEditors.SpinEdit numSure;
        private DevExpress.XtraEditors.ComboBoxEdit comboTeyit;
        private DevExpress.XtraEditors.MemoEdit textTeyitAciklama;
        private DevExpress.XtraEditors.SimpleButton buttonKaydet;
        private DevExpress.XtraEditors.SimpleButton buttonOnayla;
        private DevExpress.XtraEditors.SimpleButton buttonReddet;
        private DevExpress.XtraEditors.SimpleButton buttonGeldi;
        private DevExpress.XtraEditors.SimpleButton buttonNoShow;
        private DevExpress.XtraEditors.SimpleButton buttonIptal;
        private DevExpress.XtraEditors.SimpleButton buttonTeyit;
        private DevExpress.XtraEditors.GroupControl groupTeyit;
        private DevExpress.XtraEditors.LabelControl labelAdi;
        private DevExpress.XtraEditors.LabelControl labelSoyadi;
        private DevExpress.XtraEditors.LabelControl labelTelefon;
        private DevExpress.XtraEditors.LabelControl labelMasa;
        private DevExpress.XtraEditors.LabelControl labelTarih;
        private DevExpress.XtraEditors.LabelControl labelSaat;
        private DevExpress.XtraEditors.LabelControl labelYetiskin;
        private DevExpress.XtraEditors.LabelControl labelCocuk;
        private DevExpress.XtraEditors.LabelControl labelSure;
        private DevExpress.XtraEditors.LabelControl labelMusteriNotu;
        private DevExpress.XtraEditors.LabelControl labelPersonelNotu;
        private DevExpress.XtraEditors.LabelControl labelAramaTeyidi;
        private DevExpress.XtraEditors.LabelControl labelTeyitAciklama;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnId;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDurum;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKaynak;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnMusteri;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTelefon;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnMasa;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBaslangic;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBitis;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKisi;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnYetiskin;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCocuk;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTeyit;
        private DevExpress.XtraTab.XtraTabControl tabTakip;
        private DevExpress.XtraTab.XtraTabPage tabPageGorevler;
        private DevExpress.XtraGrid.GridControl gridGorevler;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewGorevler;
        private DevExpress.XtraTab.XtraTabPage tabPageBildirimler;
        private DevExpress.XtraGrid.GridControl gridBildirimler;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewBildirimler;
        private DevExpress.XtraTab.XtraTabPage tabPageTeyitler;
        private DevExpress.XtraGrid.GridControl gridTeyitler;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewTeyitler;
        private DevExpress.XtraTab.XtraTabPage tabPageDurumGecmisi;
        private DevExpress.XtraGrid.GridControl gridDurumGecmisi;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewDurumGecmisi;
        private DevExpress.XtraTab.XtraTabPage tabPageCakismalar;
        private DevExpress.XtraGrid.GridControl gridCakismalar;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewCakismalar;
        private DevExpress.XtraTab.XtraTabPage tabPageMusteriler;
        private DevExpress.XtraGrid.GridControl gridMusteriler;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewMusteriler;
    }
}
