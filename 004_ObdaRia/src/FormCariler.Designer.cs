namespace ObdaRia
{
    partial class FormCariler
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Left: the guide picker and the operations links; middle: the customer list with its
        /// context menu; bottom: the select-and-close button, shown only in picker mode.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.navBarControl1 = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroup1 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemMusteriIncele = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemExtre = new DevExpress.XtraNavBar.NavBarItem();
            this.comboBoxEditOzelRehber = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.gridControlListe = new DevExpress.XtraGrid.GridControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.müşteriİncelemeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hesapExtresiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ödemeRaporuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cariDetaylıGecikmeFaizHesaplamaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.etiketYazdırToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.diğerKullanıcılaraTransferEtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sıfırlaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gridViewliste = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnCariId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnKodu = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAdi = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnGrupKodu = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnIl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnIlce = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTel1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCepTel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnVergiNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnBakiye = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAktif = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControlAlt = new DevExpress.XtraEditors.PanelControl();
            this.buttonSecveKapat = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOzelRehber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlListe)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewliste)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.panelControlAlt.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.navBarControl1);
            this.groupControl1.Controls.Add(this.comboBoxEditOzelRehber);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(200, 680);
            this.groupControl1.TabIndex = 1;
            this.groupControl1.Text = "Cari Hesaplar";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(5, 28);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 16);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Rehber";
            // 
            // comboBoxEditOzelRehber
            // 
            this.comboBoxEditOzelRehber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxEditOzelRehber.Location = new System.Drawing.Point(5, 50);
            this.comboBoxEditOzelRehber.Name = "comboBoxEditOzelRehber";
            this.comboBoxEditOzelRehber.Properties.Items.AddRange(new object[] {
            "Standart Öndeğer",
            "Performans"});
            this.comboBoxEditOzelRehber.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditOzelRehber.Size = new System.Drawing.Size(190, 22);
            this.comboBoxEditOzelRehber.TabIndex = 1;
            this.comboBoxEditOzelRehber.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditOzelRehber_SelectedIndexChanged);
            // 
            // navBarControl1
            // 
            this.navBarControl1.ActiveGroup = this.navBarGroup1;
            this.navBarControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.navBarControl1.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroup1});
            this.navBarControl1.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBarItemMusteriIncele,
            this.navBarItemExtre});
            this.navBarControl1.Location = new System.Drawing.Point(5, 80);
            this.navBarControl1.Name = "navBarControl1";
            this.navBarControl1.Size = new System.Drawing.Size(190, 595);
            this.navBarControl1.TabIndex = 2;
            // 
            // navBarGroup1
            // 
            this.navBarGroup1.Caption = "İşlemler";
            this.navBarGroup1.Expanded = true;
            this.navBarGroup1.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemMusteriIncele),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemExtre)});
            this.navBarGroup1.Name = "navBarGroup1";
            // 
            // navBarItemMusteriIncele
            // 
            this.navBarItemMusteriIncele.Caption = "Müşteri İnceleme";
            this.navBarItemMusteriIncele.Name = "navBarItemMusteriIncele";
            this.navBarItemMusteriIncele.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemMusteriIncele_LinkClicked);
            // 
            // navBarItemExtre
            // 
            this.navBarItemExtre.Caption = "Hesap Extresi";
            this.navBarItemExtre.Name = "navBarItemExtre";
            this.navBarItemExtre.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemExtre_LinkClicked);
            // 
            // gridControlListe
            // 
            this.gridControlListe.ContextMenuStrip = this.contextMenuStrip1;
            this.gridControlListe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlListe.Location = new System.Drawing.Point(200, 0);
            this.gridControlListe.MainView = this.gridViewliste;
            this.gridControlListe.Name = "gridControlListe";
            this.gridControlListe.Size = new System.Drawing.Size(808, 630);
            this.gridControlListe.TabIndex = 0;
            this.gridControlListe.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewliste});
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.müşteriİncelemeToolStripMenuItem,
            this.hesapExtresiToolStripMenuItem,
            this.ödemeRaporuToolStripMenuItem,
            this.cariDetaylıGecikmeFaizHesaplamaToolStripMenuItem,
            this.etiketYazdırToolStripMenuItem,
            this.toolStripSeparator1,
            this.diğerKullanıcılaraTransferEtToolStripMenuItem,
            this.sıfırlaToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(280, 170);
            // 
            // müşteriİncelemeToolStripMenuItem
            // 
            this.müşteriİncelemeToolStripMenuItem.Name = "müşteriİncelemeToolStripMenuItem";
            this.müşteriİncelemeToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
            this.müşteriİncelemeToolStripMenuItem.Text = "Müşteri İnceleme";
            this.müşteriİncelemeToolStripMenuItem.Click += new System.EventHandler(this.müşteriİncelemeToolStripMenuItem_Click);
            // 
            // hesapExtresiToolStripMenuItem
            // 
            this.hesapExtresiToolStripMenuItem.Name = "hesapExtresiToolStripMenuItem";
            this.hesapExtresiToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
            this.hesapExtresiToolStripMenuItem.Text = "Hesap Extresi";
            // 
            // ödemeRaporuToolStripMenuItem
            // 
            this.ödemeRaporuToolStripMenuItem.Name = "ödemeRaporuToolStripMenuItem";
            this.ödemeRaporuToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
            this.ödemeRaporuToolStripMenuItem.Text = "Ödeme Raporu";
            this.ödemeRaporuToolStripMenuItem.Click += new System.EventHandler(this.ödemeRaporuToolStripMenuItem_Click);
            // 
            // cariDetaylıGecikmeFaizHesaplamaToolStripMenuItem
            // 
            this.cariDetaylıGecikmeFaizHesaplamaToolStripMenuItem.Name = "cariDetaylıGecikmeFaizHesaplamaToolStripMenuItem";
            this.cariDetaylıGecikmeFaizHesaplamaToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
            this.cariDetaylıGecikmeFaizHesaplamaToolStripMenuItem.Text = "Cari Detaylı Gecikme Faiz Hesaplama";
            this.cariDetaylıGecikmeFaizHesaplamaToolStripMenuItem.Click += new System.EventHandler(this.cariDetaylıGecikmeFaizHesaplamaToolStripMenuItem_Click);
            // 
            // etiketYazdırToolStripMenuItem
            // 
            this.etiketYazdırToolStripMenuItem.Name = "etiketYazdırToolStripMenuItem";
            this.etiketYazdırToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
            this.etiketYazdırToolStripMenuItem.Text = "Etiket Yazdır";
            this.etiketYazdırToolStripMenuItem.Click += new System.EventHandler(this.etiketYazdırToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(276, 6);
            // 
            // diğerKullanıcılaraTransferEtToolStripMenuItem
            // 
            this.diğerKullanıcılaraTransferEtToolStripMenuItem.Name = "diğerKullanıcılaraTransferEtToolStripMenuItem";
            this.diğerKullanıcılaraTransferEtToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
            this.diğerKullanıcılaraTransferEtToolStripMenuItem.Text = "Rehberi Diğer Kullanıcılara Transfer Et";
            this.diğerKullanıcılaraTransferEtToolStripMenuItem.Click += new System.EventHandler(this.diğerKullanıcılaraTransferEtToolStripMenuItem_Click);
            // 
            // sıfırlaToolStripMenuItem
            // 
            this.sıfırlaToolStripMenuItem.Name = "sıfırlaToolStripMenuItem";
            this.sıfırlaToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
            this.sıfırlaToolStripMenuItem.Text = "Rehber Düzenini Sıfırla";
            this.sıfırlaToolStripMenuItem.Click += new System.EventHandler(this.sıfırlaToolStripMenuItem_Click);
            // 
            // gridViewliste
            // 
            this.gridViewliste.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnCariId,
            this.gridColumnKodu,
            this.gridColumnAdi,
            this.gridColumnGrupKodu,
            this.gridColumnIl,
            this.gridColumnIlce,
            this.gridColumnTel1,
            this.gridColumnCepTel,
            this.gridColumnVergiNo,
            this.gridColumnBakiye,
            this.gridColumnAktif});
            this.gridViewliste.GridControl = this.gridControlListe;
            this.gridViewliste.Name = "gridViewliste";
            this.gridViewliste.OptionsBehavior.Editable = false;
            this.gridViewliste.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewliste.OptionsFind.AlwaysVisible = true;
            this.gridViewliste.OptionsView.ShowGroupPanel = false;
            this.gridViewliste.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridViewliste_KeyDown);
            this.gridViewliste.DoubleClick += new System.EventHandler(this.gridViewliste_DoubleClick);
            // 
            // gridColumnCariId
            // 
            this.gridColumnCariId.Caption = "Id";
            this.gridColumnCariId.FieldName = "CariId";
            this.gridColumnCariId.Name = "gridColumnCariId";
            // 
            // gridColumnKodu
            // 
            this.gridColumnKodu.Caption = "Kodu";
            this.gridColumnKodu.FieldName = "Kodu";
            this.gridColumnKodu.Name = "gridColumnKodu";
            this.gridColumnKodu.Visible = true;
            this.gridColumnKodu.VisibleIndex = 0;
            this.gridColumnKodu.Width = 100;
            // 
            // gridColumnAdi
            // 
            this.gridColumnAdi.Caption = "Adı / Ünvanı";
            this.gridColumnAdi.FieldName = "Adi";
            this.gridColumnAdi.Name = "gridColumnAdi";
            this.gridColumnAdi.Visible = true;
            this.gridColumnAdi.VisibleIndex = 1;
            this.gridColumnAdi.Width = 220;
            // 
            // gridColumnGrupKodu
            // 
            this.gridColumnGrupKodu.Caption = "Grup";
            this.gridColumnGrupKodu.FieldName = "GrupKodu";
            this.gridColumnGrupKodu.Name = "gridColumnGrupKodu";
            this.gridColumnGrupKodu.Visible = true;
            this.gridColumnGrupKodu.VisibleIndex = 2;
            this.gridColumnGrupKodu.Width = 80;
            // 
            // gridColumnIl
            // 
            this.gridColumnIl.Caption = "İl";
            this.gridColumnIl.FieldName = "Il";
            this.gridColumnIl.Name = "gridColumnIl";
            this.gridColumnIl.Visible = true;
            this.gridColumnIl.VisibleIndex = 3;
            this.gridColumnIl.Width = 80;
            // 
            // gridColumnIlce
            // 
            this.gridColumnIlce.Caption = "İlçe";
            this.gridColumnIlce.FieldName = "Ilce";
            this.gridColumnIlce.Name = "gridColumnIlce";
            this.gridColumnIlce.Visible = true;
            this.gridColumnIlce.VisibleIndex = 4;
            this.gridColumnIlce.Width = 80;
            // 
            // gridColumnTel1
            // 
            this.gridColumnTel1.Caption = "Telefon";
            this.gridColumnTel1.FieldName = "Tel1";
            this.gridColumnTel1.Name = "gridColumnTel1";
            this.gridColumnTel1.Visible = true;
            this.gridColumnTel1.VisibleIndex = 5;
            this.gridColumnTel1.Width = 90;
            // 
            // gridColumnCepTel
            // 
            this.gridColumnCepTel.Caption = "Cep Tel";
            this.gridColumnCepTel.FieldName = "CepTel";
            this.gridColumnCepTel.Name = "gridColumnCepTel";
            this.gridColumnCepTel.Visible = true;
            this.gridColumnCepTel.VisibleIndex = 6;
            this.gridColumnCepTel.Width = 90;
            // 
            // gridColumnVergiNo
            // 
            this.gridColumnVergiNo.Caption = "Vergi No";
            this.gridColumnVergiNo.FieldName = "VergiNo";
            this.gridColumnVergiNo.Name = "gridColumnVergiNo";
            this.gridColumnVergiNo.Visible = true;
            this.gridColumnVergiNo.VisibleIndex = 7;
            this.gridColumnVergiNo.Width = 90;
            // 
            // gridColumnBakiye
            // 
            this.gridColumnBakiye.Caption = "Bakiye";
            this.gridColumnBakiye.DisplayFormat.FormatString = "n2";
            this.gridColumnBakiye.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumnBakiye.FieldName = "Bakiye";
            this.gridColumnBakiye.Name = "gridColumnBakiye";
            this.gridColumnBakiye.Visible = true;
            this.gridColumnBakiye.VisibleIndex = 8;
            this.gridColumnBakiye.Width = 90;
            // 
            // gridColumnAktif
            // 
            this.gridColumnAktif.Caption = "Aktif";
            this.gridColumnAktif.FieldName = "Aktif";
            this.gridColumnAktif.Name = "gridColumnAktif";
            this.gridColumnAktif.Visible = true;
            this.gridColumnAktif.VisibleIndex = 9;
            this.gridColumnAktif.Width = 50;
            // 
            // panelControlAlt
            // 
            this.panelControlAlt.Controls.Add(this.buttonSecveKapat);
            this.panelControlAlt.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlAlt.Location = new System.Drawing.Point(200, 630);
            this.panelControlAlt.Name = "panelControlAlt";
            this.panelControlAlt.Size = new System.Drawing.Size(808, 50);
            this.panelControlAlt.TabIndex = 2;
            // 
            // buttonSecveKapat
            // 
            this.buttonSecveKapat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSecveKapat.Location = new System.Drawing.Point(653, 6);
            this.buttonSecveKapat.Name = "buttonSecveKapat";
            this.buttonSecveKapat.Size = new System.Drawing.Size(150, 38);
            this.buttonSecveKapat.TabIndex = 0;
            this.buttonSecveKapat.Text = "Seç";
            this.buttonSecveKapat.Visible = false;
            this.buttonSecveKapat.Click += new System.EventHandler(this.buttonSecveKapat_Click);
            // 
            // FormCariler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 680);
            this.Controls.Add(this.gridControlListe);
            this.Controls.Add(this.panelControlAlt);
            this.Controls.Add(this.groupControl1);
            this.KeyPreview = true;
            this.Name = "FormCariler";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cari Hesaplar";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCariler_FormClosing);
            this.Load += new System.EventHandler(this.FormCariler_Load);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOzelRehber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlListe)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridViewliste)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.panelControlAlt.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOzelRehber;
        private DevExpress.XtraNavBar.NavBarControl navBarControl1;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup1;
        private DevExpress.XtraNavBar.NavBarItem navBarItemMusteriIncele;
        private DevExpress.XtraNavBar.NavBarItem navBarItemExtre;
        private DevExpress.XtraGrid.GridControl gridControlListe;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewliste;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCariId;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKodu;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAdi;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnGrupKodu;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnIl;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnIlce;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTel1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCepTel;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnVergiNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBakiye;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAktif;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem müşteriİncelemeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hesapExtresiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ödemeRaporuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cariDetaylıGecikmeFaizHesaplamaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem etiketYazdırToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem diğerKullanıcılaraTransferEtToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sıfırlaToolStripMenuItem;
        private DevExpress.XtraEditors.PanelControl panelControlAlt;
        private DevExpress.XtraEditors.SimpleButton buttonSecveKapat;
    }
}
