namespace ObdaRia.Restaurant
{
    partial class FormKisiVeGarsonSecimi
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
            this.spinEditKisiSayisi = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonTamam = new DevExpress.XtraEditors.SimpleButton();
            this.formAssistant1 = new DevExpress.XtraBars.FormAssistant();
            this.simpleButtonArtir = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAzalt = new DevExpress.XtraEditors.SimpleButton();
            this.panelHeader = new DevExpress.XtraEditors.PanelControl();
            this.labelHeader = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditKisiSayisi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).BeginInit();
            this.panelHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // spinEditKisiSayisi
            // 
            this.spinEditKisiSayisi.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditKisiSayisi.Location = new System.Drawing.Point(153, 146);
            this.spinEditKisiSayisi.Margin = new System.Windows.Forms.Padding(4);
            this.spinEditKisiSayisi.Name = "spinEditKisiSayisi";
            this.spinEditKisiSayisi.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.spinEditKisiSayisi.Properties.Appearance.Options.UseFont = true;
            this.spinEditKisiSayisi.Properties.Appearance.Options.UseTextOptions = true;
            this.spinEditKisiSayisi.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.spinEditKisiSayisi.Properties.IsFloatValue = false;
            this.spinEditKisiSayisi.Properties.MaskSettings.Set("mask", "d");
            this.spinEditKisiSayisi.Properties.MaxValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinEditKisiSayisi.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditKisiSayisi.Size = new System.Drawing.Size(199, 46);
            this.spinEditKisiSayisi.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 14F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(62)))), ((int)(((byte)(80)))));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(199, 107);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(101, 31);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Kişi Sayısı";
            // 
            // simpleButtonTamam
            // 
            this.simpleButtonTamam.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(167)))), ((int)(((byte)(240)))));
            this.simpleButtonTamam.Appearance.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            this.simpleButtonTamam.Appearance.ForeColor = System.Drawing.Color.White;
            this.simpleButtonTamam.Appearance.Options.UseBackColor = true;
            this.simpleButtonTamam.Appearance.Options.UseFont = true;
            this.simpleButtonTamam.Appearance.Options.UseForeColor = true;
            this.simpleButtonTamam.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.simpleButtonTamam.Location = new System.Drawing.Point(75, 230);
            this.simpleButtonTamam.Margin = new System.Windows.Forms.Padding(4);
            this.simpleButtonTamam.Name = "simpleButtonTamam";
            this.simpleButtonTamam.Size = new System.Drawing.Size(350, 70);
            this.simpleButtonTamam.TabIndex = 2;
            this.simpleButtonTamam.Text = "Onayla";
            this.simpleButtonTamam.Click += new System.EventHandler(this.simpleButtonTamam_Click);
            // 
            // simpleButtonArtir
            // 
            this.simpleButtonArtir.Appearance.Font = new System.Drawing.Font("Segoe UI", 26F, System.Drawing.FontStyle.Bold);
            this.simpleButtonArtir.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(167)))), ((int)(((byte)(240)))));
            this.simpleButtonArtir.Appearance.Options.UseFont = true;
            this.simpleButtonArtir.Appearance.Options.UseForeColor = true;
            this.simpleButtonArtir.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.simpleButtonArtir.Location = new System.Drawing.Point(360, 140);
            this.simpleButtonArtir.Margin = new System.Windows.Forms.Padding(4);
            this.simpleButtonArtir.Name = "simpleButtonArtir";
            this.simpleButtonArtir.Size = new System.Drawing.Size(81, 62);
            this.simpleButtonArtir.TabIndex = 4;
            this.simpleButtonArtir.Text = "+";
            this.simpleButtonArtir.Click += new System.EventHandler(this.simpleButtonArtir_Click);
            // 
            // simpleButtonAzalt
            // 
            this.simpleButtonAzalt.Appearance.Font = new System.Drawing.Font("Segoe UI", 26F, System.Drawing.FontStyle.Bold);
            this.simpleButtonAzalt.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(76)))), ((int)(((byte)(60)))));
            this.simpleButtonAzalt.Appearance.Options.UseFont = true;
            this.simpleButtonAzalt.Appearance.Options.UseForeColor = true;
            this.simpleButtonAzalt.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.simpleButtonAzalt.Location = new System.Drawing.Point(64, 140);
            this.simpleButtonAzalt.Margin = new System.Windows.Forms.Padding(4);
            this.simpleButtonAzalt.Name = "simpleButtonAzalt";
            this.simpleButtonAzalt.Size = new System.Drawing.Size(81, 62);
            this.simpleButtonAzalt.TabIndex = 3;
            this.simpleButtonAzalt.Text = "−";
            this.simpleButtonAzalt.Click += new System.EventHandler(this.simpleButtonAzalt_Click);
            // 
            // panelHeader
            // 
            this.panelHeader.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(62)))), ((int)(((byte)(80)))));
            this.panelHeader.Appearance.Options.UseBackColor = true;
            this.panelHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelHeader.Controls.Add(this.labelHeader);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(500, 70);
            this.panelHeader.TabIndex = 5;
            // 
            // labelHeader
            // 
            this.labelHeader.Appearance.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            this.labelHeader.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelHeader.Appearance.Options.UseFont = true;
            this.labelHeader.Appearance.Options.UseForeColor = true;
            this.labelHeader.Location = new System.Drawing.Point(135, 15);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(237, 37);
            this.labelHeader.TabIndex = 0;
            this.labelHeader.Text = "RESTORAN SERVİS";
            // 
            // FormKisiVeGarsonSecimi
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 350);
            this.ControlBox = false;
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.simpleButtonArtir);
            this.Controls.Add(this.simpleButtonAzalt);
            this.Controls.Add(this.simpleButtonTamam);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.spinEditKisiSayisi);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormKisiVeGarsonSecimi";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Kişi Sayısı Seçimi";
            this.Load += new System.EventHandler(this.FormKisiVeGarsonSecimi_Load);
            ((System.ComponentModel.ISupportInitialize)(this.spinEditKisiSayisi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).EndInit();
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.SpinEdit spinEditKisiSayisi;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonTamam;
        private DevExpress.XtraBars.FormAssistant formAssistant1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonArtir;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAzalt;
        private DevExpress.XtraEditors.PanelControl panelHeader;
        private DevExpress.XtraEditors.LabelControl labelHeader;
    }
}
