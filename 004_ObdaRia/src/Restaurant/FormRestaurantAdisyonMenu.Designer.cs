namespace ObdaRia.Restaurant
{
    partial class FormRestaurantAdisyonMenu
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelControlUst = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonTumu = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAciklar = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonKapaliMasalar = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonPAketServis = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonBegleler = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonGunSonuDetay = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonPosMenu = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAnaMenu = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlAktifGarson = new DevExpress.XtraEditors.LabelControl();
            this.labelControlPosBaglantiDurumu = new DevExpress.XtraEditors.LabelControl();
            this.textEditMasaAra = new DevExpress.XtraEditors.TextEdit();
            this.flowLayoutPanelMasaGruplari = new System.Windows.Forms.FlowLayoutPanel();
            this.panelControlAlt = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.textEditToplamMAsa = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.textEditAcikMasa = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.textEditKalan = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.textEdittoplamGunCiro = new DevExpress.XtraEditors.TextEdit();
            this.textEditAcikAdisyon = new DevExpress.XtraEditors.TextEdit();
            this.textEditPaketToplam = new DevExpress.XtraEditors.TextEdit();
            this.flowLayoutPanelMasalar = new System.Windows.Forms.FlowLayoutPanel();
            this.gridControlMasa = new DevExpress.XtraGrid.GridControl();
            this.gridViewMasa = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridControlMasaTemplate = new DevExpress.XtraGrid.GridControl();
            this.winExplorerView1 = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            this.timerYenile = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlUst)).BeginInit();
            this.panelControlUst.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMasaAra.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlAlt)).BeginInit();
            this.panelControlAlt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditToplamMAsa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAcikMasa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKalan.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdittoplamGunCiro.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAcikAdisyon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPaketToplam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMasa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMasa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMasaTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.winExplorerView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlUst
            // 
            this.panelControlUst.Controls.Add(this.simpleButtonTumu);
            this.panelControlUst.Controls.Add(this.simpleButtonAciklar);
            this.panelControlUst.Controls.Add(this.simpleButtonKapaliMasalar);
            this.panelControlUst.Controls.Add(this.simpleButtonPAketServis);
            this.panelControlUst.Controls.Add(this.simpleButtonBegleler);
            this.panelControlUst.Controls.Add(this.simpleButtonGunSonuDetay);
            this.panelControlUst.Controls.Add(this.simpleButtonPosMenu);
            this.panelControlUst.Controls.Add(this.simpleButtonAnaMenu);
            this.panelControlUst.Controls.Add(this.labelControlAktifGarson);
            this.panelControlUst.Controls.Add(this.labelControlPosBaglantiDurumu);
            this.panelControlUst.Controls.Add(this.textEditMasaAra);
            this.panelControlUst.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControlUst.Location = new System.Drawing.Point(0, 0);
            this.panelControlUst.Name = "panelControlUst";
            this.panelControlUst.Size = new System.Drawing.Size(1024, 72);
            this.panelControlUst.TabIndex = 0;
            // 
            // simpleButtonTumu
            // 
            this.simpleButtonTumu.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.simpleButtonTumu.Appearance.Options.UseFont = true;
            this.simpleButtonTumu.Location = new System.Drawing.Point(4, 4);
            this.simpleButtonTumu.Name = "simpleButtonTumu";
            this.simpleButtonTumu.Size = new System.Drawing.Size(104, 44);
            this.simpleButtonTumu.TabIndex = 0;
            this.simpleButtonTumu.Text = "Tüm Masalar";
            this.simpleButtonTumu.Click += new System.EventHandler(this.simpleButtonTumu_Click);
            // 
            // simpleButtonAciklar
            // 
            this.simpleButtonAciklar.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.simpleButtonAciklar.Appearance.Options.UseFont = true;
            this.simpleButtonAciklar.Location = new System.Drawing.Point(112, 4);
            this.simpleButtonAciklar.Name = "simpleButtonAciklar";
            this.simpleButtonAciklar.Size = new System.Drawing.Size(104, 44);
            this.simpleButtonAciklar.TabIndex = 1;
            this.simpleButtonAciklar.Text = "Açık Masalar";
            this.simpleButtonAciklar.Click += new System.EventHandler(this.simpleButtonAciklar_Click);
            // 
            // simpleButtonKapaliMasalar
            // 
            this.simpleButtonKapaliMasalar.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.simpleButtonKapaliMasalar.Appearance.Options.UseFont = true;
            this.simpleButtonKapaliMasalar.Location = new System.Drawing.Point(220, 4);
            this.simpleButtonKapaliMasalar.Name = "simpleButtonKapaliMasalar";
            this.simpleButtonKapaliMasalar.Size = new System.Drawing.Size(104, 44);
            this.simpleButtonKapaliMasalar.TabIndex = 2;
            this.simpleButtonKapaliMasalar.Text = "Boş Masalar";
            this.simpleButtonKapaliMasalar.Click += new System.EventHandler(this.simpleButtonKapaliMasalar_Click);
            // 
            // simpleButtonPAketServis
            // 
            this.simpleButtonPAketServis.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.simpleButtonPAketServis.Appearance.Options.UseFont = true;
            this.simpleButtonPAketServis.Location = new System.Drawing.Point(328, 4);
            this.simpleButtonPAketServis.Name = "simpleButtonPAketServis";
            this.simpleButtonPAketServis.Size = new System.Drawing.Size(104, 44);
            this.simpleButtonPAketServis.TabIndex = 3;
            this.simpleButtonPAketServis.Text = "Paket Servis";
            // 
            // simpleButtonBegleler
            // 
            this.simpleButtonBegleler.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.simpleButtonBegleler.Appearance.Options.UseFont = true;
            this.simpleButtonBegleler.Location = new System.Drawing.Point(436, 4);
            this.simpleButtonBegleler.Name = "simpleButtonBegleler";
            this.simpleButtonBegleler.Size = new System.Drawing.Size(104, 44);
            this.simpleButtonBegleler.TabIndex = 4;
            this.simpleButtonBegleler.Text = "Adisyonlar";
            // 
            // simpleButtonGunSonuDetay
            // 
            this.simpleButtonGunSonuDetay.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.simpleButtonGunSonuDetay.Appearance.Options.UseFont = true;
            this.simpleButtonGunSonuDetay.Location = new System.Drawing.Point(544, 4);
            this.simpleButtonGunSonuDetay.Name = "simpleButtonGunSonuDetay";
            this.simpleButtonGunSonuDetay.Size = new System.Drawing.Size(104, 44);
            this.simpleButtonGunSonuDetay.TabIndex = 5;
            this.simpleButtonGunSonuDetay.Text = "Gün Sonu Detay";
            this.simpleButtonGunSonuDetay.Click += new System.EventHandler(this.simpleButtonGunSonuDetay_Click);
            this.simpleButtonBegleler.Click += new System.EventHandler(this.simpleButtonBegleler_Click);
            // 
            // simpleButtonPosMenu
            // 
            this.simpleButtonPosMenu.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.simpleButtonPosMenu.Appearance.Options.UseFont = true;
            this.simpleButtonPosMenu.Location = new System.Drawing.Point(652, 4);
            this.simpleButtonPosMenu.Name = "simpleButtonPosMenu";
            this.simpleButtonPosMenu.Size = new System.Drawing.Size(104, 44);
            this.simpleButtonPosMenu.TabIndex = 6;
            this.simpleButtonPosMenu.Text = "Pos Menü";
            // 
            // simpleButtonAnaMenu
            // 
            this.simpleButtonAnaMenu.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.simpleButtonAnaMenu.Appearance.Options.UseFont = true;
            this.simpleButtonAnaMenu.Location = new System.Drawing.Point(760, 4);
            this.simpleButtonAnaMenu.Name = "simpleButtonAnaMenu";
            this.simpleButtonAnaMenu.Size = new System.Drawing.Size(104, 44);
            this.simpleButtonAnaMenu.TabIndex = 7;
            this.simpleButtonAnaMenu.Text = "Ana Menü";
            this.simpleButtonAnaMenu.Click += new System.EventHandler(this.simpleButtonAnaMenu_Click);
            // 
            // textEditMasaAra
            // 
            this.textEditMasaAra.Location = new System.Drawing.Point(4, 50);
            this.textEditMasaAra.Name = "textEditMasaAra";
            this.textEditMasaAra.Size = new System.Drawing.Size(208, 20);
            this.textEditMasaAra.TabIndex = 8;
            this.textEditMasaAra.EditValueChanged += new System.EventHandler(this.textEditMasaAra_EditValueChanged);
            // 
            // labelControlAktifGarson
            // 
            this.labelControlAktifGarson.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelControlAktifGarson.Appearance.Options.UseFont = true;
            this.labelControlAktifGarson.Location = new System.Drawing.Point(224, 52);
            this.labelControlAktifGarson.Name = "labelControlAktifGarson";
            this.labelControlAktifGarson.Size = new System.Drawing.Size(100, 16);
            this.labelControlAktifGarson.TabIndex = 9;
            this.labelControlAktifGarson.Text = "Aktif Garson: -";
            // 
            // labelControlPosBaglantiDurumu
            // 
            this.labelControlPosBaglantiDurumu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlPosBaglantiDurumu.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelControlPosBaglantiDurumu.Appearance.Options.UseFont = true;
            this.labelControlPosBaglantiDurumu.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlPosBaglantiDurumu.Location = new System.Drawing.Point(868, 4);
            this.labelControlPosBaglantiDurumu.Name = "labelControlPosBaglantiDurumu";
            this.labelControlPosBaglantiDurumu.Size = new System.Drawing.Size(152, 44);
            this.labelControlPosBaglantiDurumu.TabIndex = 10;
            // 
            // flowLayoutPanelMasaGruplari
            // 
            this.flowLayoutPanelMasaGruplari.AutoScroll = true;
            this.flowLayoutPanelMasaGruplari.Dock = System.Windows.Forms.DockStyle.Left;
            this.flowLayoutPanelMasaGruplari.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelMasaGruplari.Location = new System.Drawing.Point(0, 72);
            this.flowLayoutPanelMasaGruplari.Name = "flowLayoutPanelMasaGruplari";
            this.flowLayoutPanelMasaGruplari.Size = new System.Drawing.Size(160, 632);
            this.flowLayoutPanelMasaGruplari.TabIndex = 1;
            this.flowLayoutPanelMasaGruplari.WrapContents = false;
            // 
            // panelControlAlt
            // 
            this.panelControlAlt.Controls.Add(this.labelControl1);
            this.panelControlAlt.Controls.Add(this.textEditToplamMAsa);
            this.panelControlAlt.Controls.Add(this.labelControl2);
            this.panelControlAlt.Controls.Add(this.textEditAcikMasa);
            this.panelControlAlt.Controls.Add(this.labelControl3);
            this.panelControlAlt.Controls.Add(this.textEditKalan);
            this.panelControlAlt.Controls.Add(this.labelControl4);
            this.panelControlAlt.Controls.Add(this.textEdittoplamGunCiro);
            this.panelControlAlt.Controls.Add(this.textEditAcikAdisyon);
            this.panelControlAlt.Controls.Add(this.textEditPaketToplam);
            this.panelControlAlt.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlAlt.Location = new System.Drawing.Point(0, 704);
            this.panelControlAlt.Name = "panelControlAlt";
            this.panelControlAlt.Size = new System.Drawing.Size(1024, 40);
            this.panelControlAlt.TabIndex = 2;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(4, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(76, 13);
            this.labelControl1.TabIndex = 10;
            this.labelControl1.Text = "Toplam Masa";
            // 
            // textEditToplamMAsa
            // 
            this.textEditToplamMAsa.Location = new System.Drawing.Point(84, 9);
            this.textEditToplamMAsa.Name = "textEditToplamMAsa";
            this.textEditToplamMAsa.Properties.ReadOnly = true;
            this.textEditToplamMAsa.Size = new System.Drawing.Size(80, 20);
            this.textEditToplamMAsa.TabIndex = 11;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(172, 12);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(76, 13);
            this.labelControl2.TabIndex = 12;
            this.labelControl2.Text = "Açık Masa";
            // 
            // textEditAcikMasa
            // 
            this.textEditAcikMasa.Location = new System.Drawing.Point(252, 9);
            this.textEditAcikMasa.Name = "textEditAcikMasa";
            this.textEditAcikMasa.Properties.ReadOnly = true;
            this.textEditAcikMasa.Size = new System.Drawing.Size(80, 20);
            this.textEditAcikMasa.TabIndex = 13;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(340, 12);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(76, 13);
            this.labelControl3.TabIndex = 14;
            this.labelControl3.Text = "Boş Masa";
            // 
            // textEditKalan
            // 
            this.textEditKalan.Location = new System.Drawing.Point(420, 9);
            this.textEditKalan.Name = "textEditKalan";
            this.textEditKalan.Properties.ReadOnly = true;
            this.textEditKalan.Size = new System.Drawing.Size(80, 20);
            this.textEditKalan.TabIndex = 15;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(508, 12);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(76, 13);
            this.labelControl4.TabIndex = 16;
            this.labelControl4.Text = "Günlük Ciro";
            // 
            // textEdittoplamGunCiro
            // 
            this.textEdittoplamGunCiro.Location = new System.Drawing.Point(588, 9);
            this.textEdittoplamGunCiro.Name = "textEdittoplamGunCiro";
            this.textEdittoplamGunCiro.Properties.ReadOnly = true;
            this.textEdittoplamGunCiro.Size = new System.Drawing.Size(80, 20);
            this.textEdittoplamGunCiro.TabIndex = 17;
            // 
            // textEditAcikAdisyon
            // 
            this.textEditAcikAdisyon.Location = new System.Drawing.Point(676, 9);
            this.textEditAcikAdisyon.Name = "textEditAcikAdisyon";
            this.textEditAcikAdisyon.Properties.ReadOnly = true;
            this.textEditAcikAdisyon.Size = new System.Drawing.Size(80, 20);
            this.textEditAcikAdisyon.TabIndex = 19;
            // 
            // textEditPaketToplam
            // 
            this.textEditPaketToplam.Location = new System.Drawing.Point(764, 9);
            this.textEditPaketToplam.Name = "textEditPaketToplam";
            this.textEditPaketToplam.Properties.ReadOnly = true;
            this.textEditPaketToplam.Size = new System.Drawing.Size(80, 20);
            this.textEditPaketToplam.TabIndex = 21;
            // 
            // flowLayoutPanelMasalar
            // 
            this.flowLayoutPanelMasalar.AutoScroll = true;
            this.flowLayoutPanelMasalar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelMasalar.Location = new System.Drawing.Point(160, 72);
            this.flowLayoutPanelMasalar.Name = "flowLayoutPanelMasalar";
            this.flowLayoutPanelMasalar.Size = new System.Drawing.Size(864, 632);
            this.flowLayoutPanelMasalar.TabIndex = 3;
            // 
            // gridControlMasa
            // 
            this.gridControlMasa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlMasa.Location = new System.Drawing.Point(160, 72);
            this.gridControlMasa.MainView = this.gridViewMasa;
            this.gridControlMasa.Name = "gridControlMasa";
            this.gridControlMasa.Size = new System.Drawing.Size(864, 632);
            this.gridControlMasa.TabIndex = 4;
            this.gridControlMasa.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewMasa});
            this.gridControlMasa.Visible = false;
            // 
            // gridViewMasa
            // 
            this.gridViewMasa.GridControl = this.gridControlMasa;
            this.gridViewMasa.Name = "gridViewMasa";
            this.gridViewMasa.OptionsBehavior.Editable = false;
            this.gridViewMasa.OptionsView.ShowGroupPanel = false;
            // 
            // gridControlMasaTemplate
            // 
            this.gridControlMasaTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlMasaTemplate.Location = new System.Drawing.Point(160, 72);
            this.gridControlMasaTemplate.MainView = this.winExplorerView1;
            this.gridControlMasaTemplate.Name = "gridControlMasaTemplate";
            this.gridControlMasaTemplate.Size = new System.Drawing.Size(864, 632);
            this.gridControlMasaTemplate.TabIndex = 5;
            this.gridControlMasaTemplate.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.winExplorerView1});
            this.gridControlMasaTemplate.Visible = false;
            // 
            // winExplorerView1
            // 
            this.winExplorerView1.GridControl = this.gridControlMasaTemplate;
            this.winExplorerView1.Name = "winExplorerView1";
            this.winExplorerView1.OptionsView.Style = DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewStyle.Medium;
            this.winExplorerView1.ItemClick += new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewItemClickEventHandler(this.winExplorerView1_ItemClick);
            // 
            // timerYenile
            // 
            this.timerYenile.Interval = 30000;
            this.timerYenile.Tick += new System.EventHandler(this.timerYenile_Tick);
            // 
            // FormRestaurantAdisyonMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 744);
            this.Controls.Add(this.flowLayoutPanelMasalar);
            this.Controls.Add(this.gridControlMasa);
            this.Controls.Add(this.gridControlMasaTemplate);
            this.Controls.Add(this.flowLayoutPanelMasaGruplari);
            this.Controls.Add(this.panelControlAlt);
            this.Controls.Add(this.panelControlUst);
            this.Name = "FormRestaurantAdisyonMenu";
            this.Text = "Adisyon Masalar";
            this.Load += new System.EventHandler(this.FormRestaurantAdisyonMenu_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormRestaurantAdisyonMenu_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlUst)).EndInit();
            this.panelControlUst.ResumeLayout(false);
            this.panelControlUst.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMasaAra.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlAlt)).EndInit();
            this.panelControlAlt.ResumeLayout(false);
            this.panelControlAlt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditToplamMAsa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAcikMasa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKalan.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdittoplamGunCiro.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAcikAdisyon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPaketToplam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMasa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMasa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMasaTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.winExplorerView1)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.PanelControl panelControlUst;
        private DevExpress.XtraEditors.SimpleButton simpleButtonTumu;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAciklar;
        private DevExpress.XtraEditors.SimpleButton simpleButtonKapaliMasalar;
        private DevExpress.XtraEditors.SimpleButton simpleButtonPAketServis;
        private DevExpress.XtraEditors.SimpleButton simpleButtonBegleler;
        private DevExpress.XtraEditors.SimpleButton simpleButtonGunSonuDetay;
        private DevExpress.XtraEditors.SimpleButton simpleButtonPosMenu;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAnaMenu;
        private DevExpress.XtraEditors.LabelControl labelControlAktifGarson;
        private DevExpress.XtraEditors.LabelControl labelControlPosBaglantiDurumu;
        private DevExpress.XtraEditors.TextEdit textEditMasaAra;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelMasaGruplari;
        private DevExpress.XtraEditors.PanelControl panelControlAlt;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit textEditToplamMAsa;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit textEditAcikMasa;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit textEditKalan;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit textEdittoplamGunCiro;
        private DevExpress.XtraEditors.TextEdit textEditAcikAdisyon;
        private DevExpress.XtraEditors.TextEdit textEditPaketToplam;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelMasalar;
        private DevExpress.XtraGrid.GridControl gridControlMasa;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewMasa;
        private DevExpress.XtraGrid.GridControl gridControlMasaTemplate;
        private DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView winExplorerView1;
        private System.Windows.Forms.Timer timerYenile;
    }
}
