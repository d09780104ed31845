namespace ObdaRia.Report
{
    partial class FormRestaurantGunSonuRaporu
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRestaurantGunSonuRaporu));
            this.formAssistant1 = new DevExpress.XtraBars.FormAssistant();
            this.dateEdit1 = new DevExpress.XtraEditors.DateEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonraporla = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDizayn = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDizaynYukle = new DevExpress.XtraEditors.SimpleButton();
            this.dateEdit2 = new DevExpress.XtraEditors.DateEdit();
            this.dateEdit3 = new DevExpress.XtraEditors.DateEdit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit2.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit3.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit3.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // dateEdit1
            // 
            this.dateEdit1.EditValue = null;
            this.dateEdit1.Location = new System.Drawing.Point(86, 12);
            this.dateEdit1.Name = "dateEdit1";
            this.dateEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEdit1.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEdit1.Size = new System.Drawing.Size(100, 20);
            this.dateEdit1.TabIndex = 0;
            this.dateEdit1.EditValueChanged += new System.EventHandler(this.dateEdit1_EditValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(17, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(58, 13);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Rapor Tarihi";
            // 
            // simpleButtonraporla
            // 
            this.simpleButtonraporla.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButtonraporla.ImageOptions.Image")));
            this.simpleButtonraporla.Location = new System.Drawing.Point(86, 98);
            this.simpleButtonraporla.Name = "simpleButtonraporla";
            this.simpleButtonraporla.Size = new System.Drawing.Size(113, 48);
            this.simpleButtonraporla.TabIndex = 2;
            this.simpleButtonraporla.Text = "Raporla";
            this.simpleButtonraporla.Click += new System.EventHandler(this.simpleButtonraporla_Click);
            // 
            // simpleButtonDizayn
            // 
            this.simpleButtonDizayn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonDizayn.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButtonDizayn.ImageOptions.Image")));
            this.simpleButtonDizayn.Location = new System.Drawing.Point(2, 165);
            this.simpleButtonDizayn.Name = "simpleButtonDizayn";
            this.simpleButtonDizayn.Size = new System.Drawing.Size(81, 32);
            this.simpleButtonDizayn.TabIndex = 2;
            this.simpleButtonDizayn.Text = "Dizayn";
            this.simpleButtonDizayn.Click += new System.EventHandler(this.simpleButtonDizayn_Click);
            // 
            // simpleButtonDizaynYukle
            // 
            this.simpleButtonDizaynYukle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonDizaynYukle.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton1.ImageOptions.Image")));
            this.simpleButtonDizaynYukle.Location = new System.Drawing.Point(89, 165);
            this.simpleButtonDizaynYukle.Name = "simpleButtonDizaynYukle";
            this.simpleButtonDizaynYukle.Size = new System.Drawing.Size(110, 32);
            this.simpleButtonDizaynYukle.TabIndex = 2;
            this.simpleButtonDizaynYukle.Text = "Dizayn Yükle";
            this.simpleButtonDizaynYukle.Click += new System.EventHandler(this.simpleButtonDizaynYukle_Click);
            // 
            // dateEdit2
            // 
            this.dateEdit2.EditValue = null;
            this.dateEdit2.Location = new System.Drawing.Point(86, 47);
            this.dateEdit2.Name = "dateEdit2";
            this.dateEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEdit2.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEdit2.Properties.DisplayFormat.FormatString = "g";
            this.dateEdit2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateEdit2.Properties.EditFormat.FormatString = "g";
            this.dateEdit2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateEdit2.Properties.MaskSettings.Set("mask", "g");
            this.dateEdit2.Properties.MaskSettings.Set("useAdvancingCaret", true);
            this.dateEdit2.Size = new System.Drawing.Size(140, 20);
            this.dateEdit2.TabIndex = 0;
            // 
            // dateEdit3
            // 
            this.dateEdit3.EditValue = null;
            this.dateEdit3.Location = new System.Drawing.Point(86, 72);
            this.dateEdit3.Name = "dateEdit3";
            this.dateEdit3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEdit3.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEdit3.Properties.DisplayFormat.FormatString = "g";
            this.dateEdit3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateEdit3.Properties.EditFormat.FormatString = "g";
            this.dateEdit3.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateEdit3.Properties.MaskSettings.Set("mask", "g");
            this.dateEdit3.Properties.MaskSettings.Set("useAdvancingCaret", true);
            this.dateEdit3.Size = new System.Drawing.Size(140, 20);
            this.dateEdit3.TabIndex = 0;
            // 
            // FormRestaurantGunSonuRaporu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(238, 200);
            this.Controls.Add(this.simpleButtonDizaynYukle);
            this.Controls.Add(this.simpleButtonDizayn);
            this.Controls.Add(this.simpleButtonraporla);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.dateEdit3);
            this.Controls.Add(this.dateEdit2);
            this.Controls.Add(this.dateEdit1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRestaurantGunSonuRaporu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Gün Sonu Rapıoru";
            this.Load += new System.EventHandler(this.FormRestaurantGunSonuRaporu_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit2.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit3.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit3.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraBars.FormAssistant formAssistant1;
        private DevExpress.XtraEditors.DateEdit dateEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonraporla;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDizayn;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDizaynYukle;
        private DevExpress.XtraEditors.DateEdit dateEdit2;
        private DevExpress.XtraEditors.DateEdit dateEdit3;
    }
}
