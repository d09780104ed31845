namespace ObdaRia
{
    partial class FormLoginNew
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
            this.labelControlBaslik = new DevExpress.XtraEditors.LabelControl();
            this.labelControlKullaniciAdi = new DevExpress.XtraEditors.LabelControl();
            this.labelControlParola = new DevExpress.XtraEditors.LabelControl();
            this.textEditKullaniciAdi = new DevExpress.XtraEditors.TextEdit();
            this.textEditParola = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonGiris = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonVazgec = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKullaniciAdi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditParola.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControlBaslik
            // 
            this.labelControlBaslik.Appearance.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.labelControlBaslik.Location = new System.Drawing.Point(24, 18);
            this.labelControlBaslik.Name = "labelControlBaslik";
            this.labelControlBaslik.Size = new System.Drawing.Size(360, 28);
            this.labelControlBaslik.TabIndex = 0;
            this.labelControlBaslik.Text = "Kullanıcı Girişi";
            // 
            // labelControlKullaniciAdi
            // 
            this.labelControlKullaniciAdi.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.labelControlKullaniciAdi.Location = new System.Drawing.Point(24, 66);
            this.labelControlKullaniciAdi.Name = "labelControlKullaniciAdi";
            this.labelControlKullaniciAdi.Size = new System.Drawing.Size(100, 18);
            this.labelControlKullaniciAdi.TabIndex = 1;
            this.labelControlKullaniciAdi.Text = "Kullanıcı Adı";
            // 
            // textEditKullaniciAdi
            // 
            this.textEditKullaniciAdi.Location = new System.Drawing.Point(134, 62);
            this.textEditKullaniciAdi.Name = "textEditKullaniciAdi";
            this.textEditKullaniciAdi.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.textEditKullaniciAdi.Size = new System.Drawing.Size(250, 26);
            this.textEditKullaniciAdi.TabIndex = 2;
            // 
            // labelControlParola
            // 
            this.labelControlParola.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.labelControlParola.Location = new System.Drawing.Point(24, 106);
            this.labelControlParola.Name = "labelControlParola";
            this.labelControlParola.Size = new System.Drawing.Size(100, 18);
            this.labelControlParola.TabIndex = 3;
            this.labelControlParola.Text = "Parola";
            // 
            // textEditParola
            // 
            this.textEditParola.Location = new System.Drawing.Point(134, 102);
            this.textEditParola.Name = "textEditParola";
            this.textEditParola.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.textEditParola.Properties.PasswordChar = '*';
            this.textEditParola.Size = new System.Drawing.Size(250, 26);
            this.textEditParola.TabIndex = 4;
            // 
            // simpleButtonGiris
            // 
            this.simpleButtonGiris.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.simpleButtonGiris.Location = new System.Drawing.Point(134, 148);
            this.simpleButtonGiris.Name = "simpleButtonGiris";
            this.simpleButtonGiris.Size = new System.Drawing.Size(120, 40);
            this.simpleButtonGiris.TabIndex = 5;
            this.simpleButtonGiris.Text = "Giriş";
            this.simpleButtonGiris.Click += new System.EventHandler(this.simpleButtonGiris_Click);
            // 
            // simpleButtonVazgec
            // 
            this.simpleButtonVazgec.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.simpleButtonVazgec.Location = new System.Drawing.Point(264, 148);
            this.simpleButtonVazgec.Name = "simpleButtonVazgec";
            this.simpleButtonVazgec.Size = new System.Drawing.Size(120, 40);
            this.simpleButtonVazgec.TabIndex = 6;
            this.simpleButtonVazgec.Text = "Vazgeç";
            this.simpleButtonVazgec.Click += new System.EventHandler(this.simpleButtonVazgec_Click);
            // 
            // FormLoginNew
            // 
            this.AcceptButton = this.simpleButtonGiris;
            this.CancelButton = this.simpleButtonVazgec;
            this.ClientSize = new System.Drawing.Size(410, 210);
            this.Controls.Add(this.labelControlBaslik);
            this.Controls.Add(this.labelControlKullaniciAdi);
            this.Controls.Add(this.textEditKullaniciAdi);
            this.Controls.Add(this.labelControlParola);
            this.Controls.Add(this.textEditParola);
            this.Controls.Add(this.simpleButtonGiris);
            this.Controls.Add(this.simpleButtonVazgec);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLoginNew";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Quantum Fast Sell - Kullanıcı Girişi";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.textEditKullaniciAdi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditParola.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LabelControl labelControlBaslik;
        private DevExpress.XtraEditors.LabelControl labelControlKullaniciAdi;
        private DevExpress.XtraEditors.LabelControl labelControlParola;
        private DevExpress.XtraEditors.TextEdit textEditKullaniciAdi;
        private DevExpress.XtraEditors.TextEdit textEditParola;
        private DevExpress.XtraEditors.SimpleButton simpleButtonGiris;
        private DevExpress.XtraEditors.SimpleButton simpleButtonVazgec;
    }
}
