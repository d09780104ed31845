namespace ObdaRia
{
    partial class FormMarketKonum
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.labelControlMarket = new DevExpress.XtraEditors.LabelControl();
            this.textEditEnlem = new DevExpress.XtraEditors.TextEdit();
            this.textEditBoylam = new DevExpress.XtraEditors.TextEdit();
            this.memoEditAdres = new DevExpress.XtraEditors.MemoEdit();
            this.textEditHaritaLinki = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonLinktenAl = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonHaritadaAc = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonKaydet = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonKapat = new DevExpress.XtraEditors.SimpleButton();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemMarket = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemEnlem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemBoylam = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAdres = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemHaritaLinki = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemLinktenAl = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemHaritadaAc = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKaydet = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKapat = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEnlem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBoylam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditAdres.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditHaritaLinki.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMarket)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEnlem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBoylam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdres)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemHaritaLinki)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLinktenAl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemHaritadaAc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKaydet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKapat)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.labelControlMarket);
            this.layoutControl1.Controls.Add(this.textEditEnlem);
            this.layoutControl1.Controls.Add(this.textEditBoylam);
            this.layoutControl1.Controls.Add(this.memoEditAdres);
            this.layoutControl1.Controls.Add(this.textEditHaritaLinki);
            this.layoutControl1.Controls.Add(this.simpleButtonLinktenAl);
            this.layoutControl1.Controls.Add(this.simpleButtonHaritadaAc);
            this.layoutControl1.Controls.Add(this.simpleButtonKaydet);
            this.layoutControl1.Controls.Add(this.simpleButtonKapat);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(620, 330);
            this.layoutControl1.TabIndex = 0;
            // 
            // labelControlMarket
            // 
            this.labelControlMarket.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelControlMarket.Appearance.Options.UseFont = true;
            this.labelControlMarket.Location = new System.Drawing.Point(12, 12);
            this.labelControlMarket.Name = "labelControlMarket";
            this.labelControlMarket.Size = new System.Drawing.Size(103, 16);
            this.labelControlMarket.StyleController = this.layoutControl1;
            this.labelControlMarket.TabIndex = 4;
            this.labelControlMarket.Text = "Seçili Market";
            // 
            // textEditEnlem
            // 
            this.textEditEnlem.Location = new System.Drawing.Point(96, 36);
            this.textEditEnlem.Name = "textEditEnlem";
            this.textEditEnlem.Size = new System.Drawing.Size(202, 20);
            this.textEditEnlem.StyleController = this.layoutControl1;
            this.textEditEnlem.TabIndex = 0;
            // 
            // textEditBoylam
            // 
            this.textEditBoylam.Location = new System.Drawing.Point(386, 36);
            this.textEditBoylam.Name = "textEditBoylam";
            this.textEditBoylam.Size = new System.Drawing.Size(222, 20);
            this.textEditBoylam.StyleController = this.layoutControl1;
            this.textEditBoylam.TabIndex = 1;
            // 
            // memoEditAdres
            // 
            this.memoEditAdres.Location = new System.Drawing.Point(96, 60);
            this.memoEditAdres.Name = "memoEditAdres";
            this.memoEditAdres.Size = new System.Drawing.Size(512, 118);
            this.memoEditAdres.StyleController = this.layoutControl1;
            this.memoEditAdres.TabIndex = 2;
            // 
            // textEditHaritaLinki
            // 
            this.textEditHaritaLinki.Location = new System.Drawing.Point(96, 182);
            this.textEditHaritaLinki.Name = "textEditHaritaLinki";
            this.textEditHaritaLinki.Properties.NullValuePrompt = "Google Maps linki veya 36.123,30.123 koordinatı...";
            this.textEditHaritaLinki.Size = new System.Drawing.Size(512, 20);
            this.textEditHaritaLinki.StyleController = this.layoutControl1;
            this.textEditHaritaLinki.TabIndex = 3;
            // 
            // simpleButtonLinktenAl
            // 
            this.simpleButtonLinktenAl.Location = new System.Drawing.Point(12, 206);
            this.simpleButtonLinktenAl.Name = "simpleButtonLinktenAl";
            this.simpleButtonLinktenAl.Size = new System.Drawing.Size(596, 34);
            this.simpleButtonLinktenAl.StyleController = this.layoutControl1;
            this.simpleButtonLinktenAl.TabIndex = 4;
            this.simpleButtonLinktenAl.Text = "Harita Linkinden Enlem / Boylam Al";
            this.simpleButtonLinktenAl.Click += new System.EventHandler(this.simpleButtonLinktenAl_Click);
            // 
            // simpleButtonHaritadaAc
            // 
            this.simpleButtonHaritadaAc.Location = new System.Drawing.Point(278, 284);
            this.simpleButtonHaritadaAc.Name = "simpleButtonHaritadaAc";
            this.simpleButtonHaritadaAc.Size = new System.Drawing.Size(105, 34);
            this.simpleButtonHaritadaAc.StyleController = this.layoutControl1;
            this.simpleButtonHaritadaAc.TabIndex = 5;
            this.simpleButtonHaritadaAc.Text = "Haritada Aç";
            this.simpleButtonHaritadaAc.Click += new System.EventHandler(this.simpleButtonHaritadaAc_Click);
            // 
            // simpleButtonKaydet
            // 
            this.simpleButtonKaydet.Location = new System.Drawing.Point(387, 284);
            this.simpleButtonKaydet.Name = "simpleButtonKaydet";
            this.simpleButtonKaydet.Size = new System.Drawing.Size(105, 34);
            this.simpleButtonKaydet.StyleController = this.layoutControl1;
            this.simpleButtonKaydet.TabIndex = 6;
            this.simpleButtonKaydet.Text = "Kaydet";
            this.simpleButtonKaydet.Click += new System.EventHandler(this.simpleButtonKaydet_Click);
            // 
            // simpleButtonKapat
            // 
            this.simpleButtonKapat.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonKapat.Location = new System.Drawing.Point(496, 284);
            this.simpleButtonKapat.Name = "simpleButtonKapat";
            this.simpleButtonKapat.Size = new System.Drawing.Size(112, 34);
            this.simpleButtonKapat.StyleController = this.layoutControl1;
            this.simpleButtonKapat.TabIndex = 7;
            this.simpleButtonKapat.Text = "Kapat";
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemMarket,
            this.layoutControlItemEnlem,
            this.layoutControlItemBoylam,
            this.layoutControlItemAdres,
            this.layoutControlItemHaritaLinki,
            this.layoutControlItemLinktenAl,
            this.emptySpaceItem1,
            this.layoutControlItemHaritadaAc,
            this.layoutControlItemKaydet,
            this.layoutControlItemKapat});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(620, 330);
            this.Root.TextVisible = false;
            // 
            // layoutControlItemMarket
            // 
            this.layoutControlItemMarket.Control = this.labelControlMarket;
            this.layoutControlItemMarket.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemMarket.Name = "layoutControlItemMarket";
            this.layoutControlItemMarket.Size = new System.Drawing.Size(600, 24);
            this.layoutControlItemMarket.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemMarket.TextVisible = false;
            // 
            // layoutControlItemEnlem
            // 
            this.layoutControlItemEnlem.Control = this.textEditEnlem;
            this.layoutControlItemEnlem.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemEnlem.Name = "layoutControlItemEnlem";
            this.layoutControlItemEnlem.Size = new System.Drawing.Size(290, 24);
            this.layoutControlItemEnlem.Text = "Enlem";
            this.layoutControlItemEnlem.TextSize = new System.Drawing.Size(72, 13);
            // 
            // layoutControlItemBoylam
            // 
            this.layoutControlItemBoylam.Control = this.textEditBoylam;
            this.layoutControlItemBoylam.Location = new System.Drawing.Point(290, 24);
            this.layoutControlItemBoylam.Name = "layoutControlItemBoylam";
            this.layoutControlItemBoylam.Size = new System.Drawing.Size(310, 24);
            this.layoutControlItemBoylam.Text = "Boylam";
            this.layoutControlItemBoylam.TextSize = new System.Drawing.Size(72, 13);
            // 
            // layoutControlItemAdres
            // 
            this.layoutControlItemAdres.Control = this.memoEditAdres;
            this.layoutControlItemAdres.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItemAdres.Name = "layoutControlItemAdres";
            this.layoutControlItemAdres.Size = new System.Drawing.Size(600, 122);
            this.layoutControlItemAdres.Text = "Adres / Not";
            this.layoutControlItemAdres.TextSize = new System.Drawing.Size(72, 13);
            // 
            // layoutControlItemHaritaLinki
            // 
            this.layoutControlItemHaritaLinki.Control = this.textEditHaritaLinki;
            this.layoutControlItemHaritaLinki.Location = new System.Drawing.Point(0, 170);
            this.layoutControlItemHaritaLinki.Name = "layoutControlItemHaritaLinki";
            this.layoutControlItemHaritaLinki.Size = new System.Drawing.Size(600, 24);
            this.layoutControlItemHaritaLinki.Text = "Harita Linki";
            this.layoutControlItemHaritaLinki.TextSize = new System.Drawing.Size(72, 13);
            // 
            // layoutControlItemLinktenAl
            // 
            this.layoutControlItemLinktenAl.Control = this.simpleButtonLinktenAl;
            this.layoutControlItemLinktenAl.Location = new System.Drawing.Point(0, 194);
            this.layoutControlItemLinktenAl.Name = "layoutControlItemLinktenAl";
            this.layoutControlItemLinktenAl.Size = new System.Drawing.Size(600, 38);
            this.layoutControlItemLinktenAl.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemLinktenAl.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 232);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(266, 78);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemHaritadaAc
            // 
            this.layoutControlItemHaritadaAc.Control = this.simpleButtonHaritadaAc;
            this.layoutControlItemHaritadaAc.Location = new System.Drawing.Point(266, 232);
            this.layoutControlItemHaritadaAc.Name = "layoutControlItemHaritadaAc";
            this.layoutControlItemHaritadaAc.Size = new System.Drawing.Size(109, 78);
            this.layoutControlItemHaritadaAc.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemHaritadaAc.TextVisible = false;
            // 
            // layoutControlItemKaydet
            // 
            this.layoutControlItemKaydet.Control = this.simpleButtonKaydet;
            this.layoutControlItemKaydet.Location = new System.Drawing.Point(375, 232);
            this.layoutControlItemKaydet.Name = "layoutControlItemKaydet";
            this.layoutControlItemKaydet.Size = new System.Drawing.Size(109, 78);
            this.layoutControlItemKaydet.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemKaydet.TextVisible = false;
            // 
            // layoutControlItemKapat
            // 
            this.layoutControlItemKapat.Control = this.simpleButtonKapat;
            this.layoutControlItemKapat.Location = new System.Drawing.Point(484, 232);
            this.layoutControlItemKapat.Name = "layoutControlItemKapat";
            this.layoutControlItemKapat.Size = new System.Drawing.Size(116, 78);
            this.layoutControlItemKapat.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemKapat.TextVisible = false;
            // 
            // FormMarketKonum
            // 
            this.AcceptButton = this.simpleButtonKaydet;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonKapat;
            this.ClientSize = new System.Drawing.Size(620, 330);
            this.Controls.Add(this.layoutControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMarketKonum";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Market Konumu";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditEnlem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBoylam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditAdres.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditHaritaLinki.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMarket)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEnlem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBoylam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdres)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemHaritaLinki)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLinktenAl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemHaritadaAc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKaydet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKapat)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraEditors.LabelControl labelControlMarket;
        private DevExpress.XtraEditors.TextEdit textEditEnlem;
        private DevExpress.XtraEditors.TextEdit textEditBoylam;
        private DevExpress.XtraEditors.MemoEdit memoEditAdres;
        private DevExpress.XtraEditors.TextEdit textEditHaritaLinki;
        private DevExpress.XtraEditors.SimpleButton simpleButtonLinktenAl;
        private DevExpress.XtraEditors.SimpleButton simpleButtonHaritadaAc;
        private DevExpress.XtraEditors.SimpleButton simpleButtonKaydet;
        private DevExpress.XtraEditors.SimpleButton simpleButtonKapat;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemMarket;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemEnlem;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemBoylam;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdres;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemHaritaLinki;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemLinktenAl;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemHaritadaAc;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKaydet;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKapat;
    }
}
