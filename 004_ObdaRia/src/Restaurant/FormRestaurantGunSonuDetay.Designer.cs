namespace ObdaRia.Restaurant
{
    partial class FormRestaurantGunSonuDetay
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelHeader;
        private DevExpress.XtraEditors.LabelControl labelControlBaslik;
        private DevExpress.XtraEditors.LabelControl labelControlAltBaslik;
        private DevExpress.XtraEditors.PanelControl panelFiltre;
        private DevExpress.XtraEditors.LabelControl labelRaporTarihi;
        private DevExpress.XtraEditors.DateEdit dateEditRaporTarihi;
        private DevExpress.XtraEditors.LabelControl labelBaslangic;
        private DevExpress.XtraEditors.DateEdit dateEditBaslangic;
        private DevExpress.XtraEditors.LabelControl labelBitis;
        private DevExpress.XtraEditors.DateEdit dateEditBitis;
        private DevExpress.XtraEditors.SimpleButton simpleButtonYenile;
        private DevExpress.XtraEditors.SimpleButton simpleButtonYazdir;
        private DevExpress.XtraEditors.SimpleButton simpleButtonExcel;
        private DevExpress.XtraEditors.LabelControl labelControlOzet;
        private DevExpress.XtraEditors.LabelControl labelKategoriFiltre;
        private DevExpress.XtraEditors.CheckedComboBoxEdit checkedComboKategori;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelHeader = new DevExpress.XtraEditors.PanelControl();
            this.labelControlBaslik = new DevExpress.XtraEditors.LabelControl();
            this.labelControlAltBaslik = new DevExpress.XtraEditors.LabelControl();
            this.panelFiltre = new DevExpress.XtraEditors.PanelControl();
            this.labelRaporTarihi = new DevExpress.XtraEditors.LabelControl();
            this.dateEditRaporTarihi = new DevExpress.XtraEditors.DateEdit();
            this.labelBaslangic = new DevExpress.XtraEditors.LabelControl();
            this.dateEditBaslangic = new DevExpress.XtraEditors.DateEdit();
            this.labelBitis = new DevExpress.XtraEditors.LabelControl();
            this.dateEditBitis = new DevExpress.XtraEditors.DateEdit();
            this.simpleButtonYenile = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonYazdir = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonExcel = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlOzet = new DevExpress.XtraEditors.LabelControl();
            this.labelKategoriFiltre = new DevExpress.XtraEditors.LabelControl();
            this.checkedComboKategori = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).BeginInit();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelFiltre)).BeginInit();
            this.panelFiltre.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditRaporTarihi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditRaporTarihi.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditBaslangic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditBaslangic.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditBitis.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditBitis.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboKategori.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.Appearance.BackColor = System.Drawing.Color.FromArgb(31, 41, 55);
            this.panelHeader.Appearance.Options.UseBackColor = true;
            this.panelHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelHeader.Controls.Add(this.labelControlBaslik);
            this.panelHeader.Controls.Add(this.labelControlAltBaslik);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(1184, 74);
            this.panelHeader.TabIndex = 0;
            // 
            // labelControlBaslik
            // 
            this.labelControlBaslik.Appearance.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.labelControlBaslik.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControlBaslik.Appearance.Options.UseFont = true;
            this.labelControlBaslik.Appearance.Options.UseForeColor = true;
            this.labelControlBaslik.Location = new System.Drawing.Point(18, 14);
            this.labelControlBaslik.Name = "labelControlBaslik";
            this.labelControlBaslik.Size = new System.Drawing.Size(195, 25);
            this.labelControlBaslik.TabIndex = 0;
            this.labelControlBaslik.Text = "Gün Sonu Detay";
            // 
            // labelControlAltBaslik
            // 
            this.labelControlAltBaslik.Appearance.ForeColor = System.Drawing.Color.FromArgb(209, 213, 219);
            this.labelControlAltBaslik.Appearance.Options.UseForeColor = true;
            this.labelControlAltBaslik.Location = new System.Drawing.Point(20, 45);
            this.labelControlAltBaslik.Name = "labelControlAltBaslik";
            this.labelControlAltBaslik.Size = new System.Drawing.Size(354, 13);
            this.labelControlAltBaslik.TabIndex = 1;
            this.labelControlAltBaslik.Text = "Kapanan adisyonlara göre kategori, ürün, miktar ve tutar raporu";
            // 
            // panelFiltre
            // 
            this.panelFiltre.Appearance.BackColor = System.Drawing.Color.FromArgb(248, 250, 252);
            this.panelFiltre.Appearance.Options.UseBackColor = true;
            this.panelFiltre.Controls.Add(this.labelRaporTarihi);
            this.panelFiltre.Controls.Add(this.dateEditRaporTarihi);
            this.panelFiltre.Controls.Add(this.labelBaslangic);
            this.panelFiltre.Controls.Add(this.dateEditBaslangic);
            this.panelFiltre.Controls.Add(this.labelBitis);
            this.panelFiltre.Controls.Add(this.dateEditBitis);
            this.panelFiltre.Controls.Add(this.simpleButtonYenile);
            this.panelFiltre.Controls.Add(this.simpleButtonYazdir);
            this.panelFiltre.Controls.Add(this.simpleButtonExcel);
            this.panelFiltre.Controls.Add(this.labelKategoriFiltre);
            this.panelFiltre.Controls.Add(this.checkedComboKategori);
            this.panelFiltre.Controls.Add(this.labelControlOzet);
            this.panelFiltre.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFiltre.Location = new System.Drawing.Point(0, 74);
            this.panelFiltre.Name = "panelFiltre";
            this.panelFiltre.Size = new System.Drawing.Size(1184, 115);
            this.panelFiltre.TabIndex = 1;
            // 
            // labelRaporTarihi
            // 
            this.labelRaporTarihi.Location = new System.Drawing.Point(18, 17);
            this.labelRaporTarihi.Name = "labelRaporTarihi";
            this.labelRaporTarihi.Size = new System.Drawing.Size(59, 13);
            this.labelRaporTarihi.TabIndex = 0;
            this.labelRaporTarihi.Text = "Rapor Tarihi";
            // 
            // dateEditRaporTarihi
            // 
            this.dateEditRaporTarihi.EditValue = null;
            this.dateEditRaporTarihi.Location = new System.Drawing.Point(96, 14);
            this.dateEditRaporTarihi.Name = "dateEditRaporTarihi";
            this.dateEditRaporTarihi.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditRaporTarihi.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditRaporTarihi.Properties.DisplayFormat.FormatString = "dd.MM.yyyy";
            this.dateEditRaporTarihi.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateEditRaporTarihi.Properties.EditFormat.FormatString = "dd.MM.yyyy";
            this.dateEditRaporTarihi.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateEditRaporTarihi.Properties.Mask.EditMask = "dd.MM.yyyy";
            this.dateEditRaporTarihi.Size = new System.Drawing.Size(120, 20);
            this.dateEditRaporTarihi.TabIndex = 1;
            this.dateEditRaporTarihi.EditValueChanged += new System.EventHandler(this.dateEditRaporTarihi_EditValueChanged);
            // 
            // labelBaslangic
            // 
            this.labelBaslangic.Location = new System.Drawing.Point(236, 17);
            this.labelBaslangic.Name = "labelBaslangic";
            this.labelBaslangic.Size = new System.Drawing.Size(51, 13);
            this.labelBaslangic.TabIndex = 2;
            this.labelBaslangic.Text = "Başlangıç";
            // 
            // dateEditBaslangic
            // 
            this.dateEditBaslangic.EditValue = null;
            this.dateEditBaslangic.Location = new System.Drawing.Point(302, 14);
            this.dateEditBaslangic.Name = "dateEditBaslangic";
            this.dateEditBaslangic.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditBaslangic.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.dateEditBaslangic.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditBaslangic.Properties.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm";
            this.dateEditBaslangic.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateEditBaslangic.Properties.EditFormat.FormatString = "dd.MM.yyyy HH:mm";
            this.dateEditBaslangic.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateEditBaslangic.Properties.Mask.EditMask = "dd.MM.yyyy HH:mm";
            this.dateEditBaslangic.Size = new System.Drawing.Size(150, 20);
            this.dateEditBaslangic.TabIndex = 3;
            // 
            // labelBitis
            // 
            this.labelBitis.Location = new System.Drawing.Point(472, 17);
            this.labelBitis.Name = "labelBitis";
            this.labelBitis.Size = new System.Drawing.Size(23, 13);
            this.labelBitis.TabIndex = 4;
            this.labelBitis.Text = "Bitiş";
            // 
            // dateEditBitis
            // 
            this.dateEditBitis.EditValue = null;
            this.dateEditBitis.Location = new System.Drawing.Point(510, 14);
            this.dateEditBitis.Name = "dateEditBitis";
            this.dateEditBitis.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditBitis.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.dateEditBitis.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditBitis.Properties.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm";
            this.dateEditBitis.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateEditBitis.Properties.EditFormat.FormatString = "dd.MM.yyyy HH:mm";
            this.dateEditBitis.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateEditBitis.Properties.Mask.EditMask = "dd.MM.yyyy HH:mm";
            this.dateEditBitis.Size = new System.Drawing.Size(150, 20);
            this.dateEditBitis.TabIndex = 5;
            // 
            // simpleButtonYenile
            // 
            this.simpleButtonYenile.Appearance.BackColor = System.Drawing.Color.FromArgb(37, 99, 235);
            this.simpleButtonYenile.Appearance.ForeColor = System.Drawing.Color.White;
            this.simpleButtonYenile.Appearance.Options.UseBackColor = true;
            this.simpleButtonYenile.Appearance.Options.UseForeColor = true;
            this.simpleButtonYenile.Location = new System.Drawing.Point(684, 11);
            this.simpleButtonYenile.Name = "simpleButtonYenile";
            this.simpleButtonYenile.Size = new System.Drawing.Size(96, 28);
            this.simpleButtonYenile.TabIndex = 6;
            this.simpleButtonYenile.Text = "Raporla";
            this.simpleButtonYenile.Click += new System.EventHandler(this.simpleButtonYenile_Click);
            // 
            // simpleButtonYazdir
            // 
            this.simpleButtonYazdir.Location = new System.Drawing.Point(786, 11);
            this.simpleButtonYazdir.Name = "simpleButtonYazdir";
            this.simpleButtonYazdir.Size = new System.Drawing.Size(90, 28);
            this.simpleButtonYazdir.TabIndex = 7;
            this.simpleButtonYazdir.Text = "Yazdır";
            this.simpleButtonYazdir.Click += new System.EventHandler(this.simpleButtonYazdir_Click);
            // 
            // simpleButtonExcel
            // 
            this.simpleButtonExcel.Location = new System.Drawing.Point(882, 11);
            this.simpleButtonExcel.Name = "simpleButtonExcel";
            this.simpleButtonExcel.Size = new System.Drawing.Size(90, 28);
            this.simpleButtonExcel.TabIndex = 8;
            this.simpleButtonExcel.Text = "Excel";
            this.simpleButtonExcel.Click += new System.EventHandler(this.simpleButtonExcel_Click);
            // 
            // labelKategoriFiltre
            // 
            this.labelKategoriFiltre.Location = new System.Drawing.Point(18, 53);
            this.labelKategoriFiltre.Name = "labelKategoriFiltre";
            this.labelKategoriFiltre.Size = new System.Drawing.Size(55, 13);
            this.labelKategoriFiltre.TabIndex = 10;
            this.labelKategoriFiltre.Text = "Kategori";
            // 
            // checkedComboKategori
            // 
            this.checkedComboKategori.Location = new System.Drawing.Point(96, 50);
            this.checkedComboKategori.Name = "checkedComboKategori";
            this.checkedComboKategori.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.checkedComboKategori.Properties.SelectAllItemCaption = "(Tümü)";
            this.checkedComboKategori.Properties.NullText = "(Tümü - filtre yok)";
            this.checkedComboKategori.Size = new System.Drawing.Size(564, 20);
            this.checkedComboKategori.TabIndex = 11;
            // 
            // labelControlOzet
            // 
            this.labelControlOzet.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelControlOzet.Appearance.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.labelControlOzet.Appearance.Options.UseFont = true;
            this.labelControlOzet.Appearance.Options.UseForeColor = true;
            this.labelControlOzet.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlOzet.Location = new System.Drawing.Point(18, 86);
            this.labelControlOzet.Name = "labelControlOzet";
            this.labelControlOzet.Size = new System.Drawing.Size(950, 20);
            this.labelControlOzet.TabIndex = 9;
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 189);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(1184, 552);
            this.gridControl.TabIndex = 2;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.gridView.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridView.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 9F);
            this.gridView.Appearance.Row.Options.UseFont = true;
            this.gridView.GridControl = this.gridControl;
            this.gridView.GroupFormat = "{1}";
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsView.ColumnAutoWidth = false;
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.ShowFooter = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            // 
            // FormRestaurantGunSonuDetay
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1184, 741);
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.panelFiltre);
            this.Controls.Add(this.panelHeader);
            this.MinimumSize = new System.Drawing.Size(1050, 620);
            this.Name = "FormRestaurantGunSonuDetay";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Gün Sonu Detay";
            this.Load += new System.EventHandler(this.FormRestaurantGunSonuDetay_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).EndInit();
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelFiltre)).EndInit();
            this.panelFiltre.ResumeLayout(false);
            this.panelFiltre.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditRaporTarihi.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditRaporTarihi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditBaslangic.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditBaslangic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditBitis.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditBitis.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboKategori.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
