namespace ObdaRia.Restaurant
{
    partial class FormMasaSecimi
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
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.seçVeKapatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAdi = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGrupKodu = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.buttonSecVeKapat = new System.Windows.Forms.Button();
            this.flowLayoutPanelMasalar = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanelMasaGruplari = new System.Windows.Forms.FlowLayoutPanel();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl.ContextMenuStrip = this.contextMenuStrip1;
            this.gridControl.EmbeddedNavigator.Buttons.First.Visible = false;
            this.gridControl.EmbeddedNavigator.Buttons.Last.Visible = false;
            this.gridControl.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.gridControl.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.gridControl.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.gridControl.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.gridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.gridControl.Location = new System.Drawing.Point(4, 2);
            this.gridControl.MainView = this.gridView1;
            this.gridControl.Margin = new System.Windows.Forms.Padding(4);
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(1167, 661);
            this.gridControl.TabIndex = 0;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl.Visible = false;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.seçVeKapatToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.Size = new System.Drawing.Size(140, 28);
            // 
            // seçVeKapatToolStripMenuItem
            // 
            this.seçVeKapatToolStripMenuItem.Name = "seçVeKapatToolStripMenuItem";
            this.seçVeKapatToolStripMenuItem.Size = new System.Drawing.Size(139, 24);
            this.seçVeKapatToolStripMenuItem.Text = "Seç Ve Kapat";
            this.seçVeKapatToolStripMenuItem.Click += new System.EventHandler(this.seçVeKapatToolStripMenuItem_Click);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colId,
            this.colAdi,
            this.colGrupKodu,
            this.colNo});
            this.gridView1.DetailHeight = 431;
            this.gridView1.GridControl = this.gridControl;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsEditForm.PopupEditFormWidth = 933;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView1_KeyDown);
            this.gridView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseUp);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // colId
            // 
            this.colId.FieldName = "Id";
            this.colId.MinWidth = 23;
            this.colId.Name = "colId";
            this.colId.Width = 87;
            // 
            // colAdi
            // 
            this.colAdi.Caption = "Masa Adı";
            this.colAdi.FieldName = "Adi";
            this.colAdi.MinWidth = 23;
            this.colAdi.Name = "colAdi";
            this.colAdi.Visible = true;
            this.colAdi.VisibleIndex = 0;
            this.colAdi.Width = 233;
            // 
            // colGrupKodu
            // 
            this.colGrupKodu.Caption = "Grup";
            this.colGrupKodu.FieldName = "GrupKodu";
            this.colGrupKodu.MinWidth = 23;
            this.colGrupKodu.Name = "colGrupKodu";
            this.colGrupKodu.Visible = true;
            this.colGrupKodu.VisibleIndex = 1;
            this.colGrupKodu.Width = 175;
            // 
            // colNo
            // 
            this.colNo.Caption = "No";
            this.colNo.FieldName = "No";
            this.colNo.MinWidth = 23;
            this.colNo.Name = "colNo";
            this.colNo.Visible = true;
            this.colNo.VisibleIndex = 2;
            this.colNo.Width = 117;
            // 
            // buttonSecVeKapat
            // 
            this.buttonSecVeKapat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSecVeKapat.Location = new System.Drawing.Point(1015, 670);
            this.buttonSecVeKapat.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSecVeKapat.Name = "buttonSecVeKapat";
            this.buttonSecVeKapat.Size = new System.Drawing.Size(156, 38);
            this.buttonSecVeKapat.TabIndex = 1;
            this.buttonSecVeKapat.Text = "Kapat";
            this.buttonSecVeKapat.UseVisualStyleBackColor = true;
            this.buttonSecVeKapat.Click += new System.EventHandler(this.buttonSecVeKapat_Click);
            // 
            // flowLayoutPanelMasalar
            // 
            this.flowLayoutPanelMasalar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanelMasalar.AutoScroll = true;
            this.flowLayoutPanelMasalar.Location = new System.Drawing.Point(4, 62);
            this.flowLayoutPanelMasalar.Margin = new System.Windows.Forms.Padding(4);
            this.flowLayoutPanelMasalar.Name = "flowLayoutPanelMasalar";
            this.flowLayoutPanelMasalar.Size = new System.Drawing.Size(1167, 601);
            this.flowLayoutPanelMasalar.TabIndex = 2;
            // 
            // flowLayoutPanelMasaGruplari
            // 
            this.flowLayoutPanelMasaGruplari.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanelMasaGruplari.AutoScroll = true;
            this.flowLayoutPanelMasaGruplari.Location = new System.Drawing.Point(120, 2);
            this.flowLayoutPanelMasaGruplari.Margin = new System.Windows.Forms.Padding(4);
            this.flowLayoutPanelMasaGruplari.Name = "flowLayoutPanelMasaGruplari";
            this.flowLayoutPanelMasaGruplari.Size = new System.Drawing.Size(1051, 61);
            this.flowLayoutPanelMasaGruplari.TabIndex = 3;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.labelControl5.Appearance.Options.UseFont = true;
            this.labelControl5.Location = new System.Drawing.Point(4, 19);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(113, 19);
            this.labelControl5.TabIndex = 53;
            this.labelControl5.Text = "Masa Grupları";
            // 
            // FormMasaSecimi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1175, 715);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.flowLayoutPanelMasaGruplari);
            this.Controls.Add(this.flowLayoutPanelMasalar);
            this.Controls.Add(this.buttonSecVeKapat);
            this.Controls.Add(this.gridControl);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormMasaSecimi";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Masa Seçimi";
            this.Load += new System.EventHandler(this.FormMasaSecimi_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colId;
        private DevExpress.XtraGrid.Columns.GridColumn colAdi;
        private DevExpress.XtraGrid.Columns.GridColumn colGrupKodu;
        private DevExpress.XtraGrid.Columns.GridColumn colNo;
        private System.Windows.Forms.Button buttonSecVeKapat;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem seçVeKapatToolStripMenuItem;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelMasalar;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelMasaGruplari;
        private DevExpress.XtraEditors.LabelControl labelControl5;
    }
}
