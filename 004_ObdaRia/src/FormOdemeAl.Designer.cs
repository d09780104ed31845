namespace ObdaRia
{
    partial class FormOdemeAl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOdemeAl));
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton5 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton6 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton7 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton8 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton9 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton10 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAlinan10 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonNakit = new DevExpress.XtraEditors.SimpleButton();
            this.ımageList1 = new System.Windows.Forms.ImageList(this.components);
            this.simpleButtonTemizle = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAlinan20 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAlinan50 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAlinan100 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAlinan200 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAlinan5 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAlinan1 = new DevExpress.XtraEditors.SimpleButton();
            this.textEditToplam = new DevExpress.XtraEditors.TextEdit();
            this.textEditTahsilEdilen = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonvirgul = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonKredikarti = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonYemekCeki = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCari = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonKapat = new DevExpress.XtraEditors.SimpleButton();
            this.panelparaustu = new System.Windows.Forms.Panel();
            this.labelParaustu = new System.Windows.Forms.Label();
            this.simpleButtonTumu = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxPoslar = new System.Windows.Forms.ComboBox();
            this.comboBoxKasalar = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxYemekcek = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.formAssistant1 = new DevExpress.XtraBars.FormAssistant();
            this.labeltryTutar = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.textEditToplam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTahsilEdilen.Properties)).BeginInit();
            this.panelparaustu.SuspendLayout();
            this.SuspendLayout();
            // 
            // simpleButton1
            // 
            this.simpleButton1.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.simpleButton1.Appearance.Options.UseFont = true;
            this.simpleButton1.Location = new System.Drawing.Point(123, 125);
            this.simpleButton1.LookAndFeel.SkinName = "Liquid Sky";
            this.simpleButton1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(97, 67);
            this.simpleButton1.TabIndex = 2;
            this.simpleButton1.Text = "1";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.simpleButton2.Appearance.Options.UseFont = true;
            this.simpleButton2.Location = new System.Drawing.Point(226, 125);
            this.simpleButton2.LookAndFeel.SkinName = "Liquid Sky";
            this.simpleButton2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(97, 67);
            this.simpleButton2.TabIndex = 2;
            this.simpleButton2.Text = "2";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // simpleButton3
            // 
            this.simpleButton3.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.simpleButton3.Appearance.Options.UseFont = true;
            this.simpleButton3.Location = new System.Drawing.Point(329, 125);
            this.simpleButton3.LookAndFeel.SkinName = "Liquid Sky";
            this.simpleButton3.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(97, 67);
            this.simpleButton3.TabIndex = 2;
            this.simpleButton3.Text = "3";
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // simpleButton4
            // 
            this.simpleButton4.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.simpleButton4.Appearance.Options.UseFont = true;
            this.simpleButton4.Location = new System.Drawing.Point(123, 198);
            this.simpleButton4.LookAndFeel.SkinName = "Liquid Sky";
            this.simpleButton4.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Size = new System.Drawing.Size(97, 67);
            this.simpleButton4.TabIndex = 2;
            this.simpleButton4.Text = "4";
            this.simpleButton4.Click += new System.EventHandler(this.simpleButton4_Click);
            // 
            // simpleButton5
            // 
            this.simpleButton5.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.simpleButton5.Appearance.Options.UseFont = true;
            this.simpleButton5.Location = new System.Drawing.Point(226, 198);
            this.simpleButton5.LookAndFeel.SkinName = "Liquid Sky";
            this.simpleButton5.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButton5.Name = "simpleButton5";
            this.simpleButton5.Size = new System.Drawing.Size(97, 67);
            this.simpleButton5.TabIndex = 2;
            this.simpleButton5.Text = "5";
            this.simpleButton5.Click += new System.EventHandler(this.simpleButton5_Click);
            // 
            // simpleButton6
            // 
            this.simpleButton6.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.simpleButton6.Appearance.Options.UseFont = true;
            this.simpleButton6.Location = new System.Drawing.Point(329, 198);
            this.simpleButton6.LookAndFeel.SkinName = "Liquid Sky";
            this.simpleButton6.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButton6.Name = "simpleButton6";
            this.simpleButton6.Size = new System.Drawing.Size(97, 67);
            this.simpleButton6.TabIndex = 2;
            this.simpleButton6.Text = "6";
            this.simpleButton6.Click += new System.EventHandler(this.simpleButton6_Click);
            // 
            // simpleButton7
            // 
            this.simpleButton7.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.simpleButton7.Appearance.Options.UseFont = true;
            this.simpleButton7.Location = new System.Drawing.Point(123, 271);
            this.simpleButton7.LookAndFeel.SkinName = "Liquid Sky";
            this.simpleButton7.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButton7.Name = "simpleButton7";
            this.simpleButton7.Size = new System.Drawing.Size(97, 67);
            this.simpleButton7.TabIndex = 2;
            this.simpleButton7.Text = "7";
            this.simpleButton7.Click += new System.EventHandler(this.simpleButton7_Click);
            // 
            // simpleButton8
            // 
            this.simpleButton8.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.simpleButton8.Appearance.Options.UseFont = true;
            this.simpleButton8.Location = new System.Drawing.Point(226, 271);
            this.simpleButton8.LookAndFeel.SkinName = "Liquid Sky";
            this.simpleButton8.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButton8.Name = "simpleButton8";
            this.simpleButton8.Size = new System.Drawing.Size(97, 67);
            this.simpleButton8.TabIndex = 2;
            this.simpleButton8.Text = "8";
            this.simpleButton8.Click += new System.EventHandler(this.simpleButton8_Click);
            // 
            // simpleButton9
            // 
            this.simpleButton9.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.simpleButton9.Appearance.Options.UseFont = true;
            this.simpleButton9.Location = new System.Drawing.Point(329, 271);
            this.simpleButton9.LookAndFeel.SkinName = "Liquid Sky";
            this.simpleButton9.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButton9.Name = "simpleButton9";
            this.simpleButton9.Size = new System.Drawing.Size(97, 67);
            this.simpleButton9.TabIndex = 2;
            this.simpleButton9.Text = "9";
            this.simpleButton9.Click += new System.EventHandler(this.simpleButton9_Click);
            // 
            // simpleButton10
            // 
            this.simpleButton10.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.simpleButton10.Appearance.Options.UseFont = true;
            this.simpleButton10.Location = new System.Drawing.Point(226, 344);
            this.simpleButton10.LookAndFeel.SkinName = "Liquid Sky";
            this.simpleButton10.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButton10.Name = "simpleButton10";
            this.simpleButton10.Size = new System.Drawing.Size(97, 67);
            this.simpleButton10.TabIndex = 2;
            this.simpleButton10.Text = "0";
            this.simpleButton10.Click += new System.EventHandler(this.simpleButton10_Click);
            // 
            // simpleButtonAlinan10
            // 
            this.simpleButtonAlinan10.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.simpleButtonAlinan10.Appearance.BackColor2 = System.Drawing.Color.Chartreuse;
            this.simpleButtonAlinan10.Appearance.BorderColor = System.Drawing.Color.White;
            this.simpleButtonAlinan10.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.simpleButtonAlinan10.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.simpleButtonAlinan10.Appearance.Options.UseBackColor = true;
            this.simpleButtonAlinan10.Appearance.Options.UseBorderColor = true;
            this.simpleButtonAlinan10.Appearance.Options.UseFont = true;
            this.simpleButtonAlinan10.Appearance.Options.UseTextOptions = true;
            this.simpleButtonAlinan10.Location = new System.Drawing.Point(5, 221);
            this.simpleButtonAlinan10.LookAndFeel.SkinName = "Pumpkin";
            this.simpleButtonAlinan10.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.simpleButtonAlinan10.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButtonAlinan10.Name = "simpleButtonAlinan10";
            this.simpleButtonAlinan10.Size = new System.Drawing.Size(110, 47);
            this.simpleButtonAlinan10.TabIndex = 2;
            this.simpleButtonAlinan10.Text = "10";
            this.simpleButtonAlinan10.Click += new System.EventHandler(this.simpleButtonAlinan10_Click);
            // 
            // simpleButtonNakit
            // 
            this.simpleButtonNakit.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.simpleButtonNakit.Appearance.Options.UseFont = true;
            this.simpleButtonNakit.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButtonNakit.ImageOptions.Image")));
            this.simpleButtonNakit.ImageOptions.ImageIndex = 9;
            this.simpleButtonNakit.ImageOptions.ImageList = this.ımageList1;
            this.simpleButtonNakit.Location = new System.Drawing.Point(432, 125);
            this.simpleButtonNakit.LookAndFeel.SkinName = "Pumpkin";
            this.simpleButtonNakit.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButtonNakit.Name = "simpleButtonNakit";
            this.simpleButtonNakit.Size = new System.Drawing.Size(159, 67);
            this.simpleButtonNakit.TabIndex = 2;
            this.simpleButtonNakit.Text = "NAKİT";
            this.simpleButtonNakit.Click += new System.EventHandler(this.simpleButtonNakit_Click);
            // 
            // ımageList1
            // 
            this.ımageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ımageList1.ImageStream")));
            this.ımageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.ımageList1.Images.SetKeyName(0, "App-clean-icon.png");
            this.ımageList1.Images.SetKeyName(1, "ok-icon-hi.png");
            this.ımageList1.Images.SetKeyName(2, "Previous-icon.png");
            this.ımageList1.Images.SetKeyName(3, "rapor.ico");
            this.ımageList1.Images.SetKeyName(4, "Remove-icon.png");
            this.ımageList1.Images.SetKeyName(5, "User-icon.png");
            this.ımageList1.Images.SetKeyName(6, "user-remove-icon.png");
            this.ımageList1.Images.SetKeyName(7, "users-icon.png");
            this.ımageList1.Images.SetKeyName(8, "Visa.jpg");
            this.ımageList1.Images.SetKeyName(9, "Money-icon.png");
            this.ımageList1.Images.SetKeyName(10, "Actions-resource-group-icon.png");
            this.ımageList1.Images.SetKeyName(11, "yazdir.png");
            // 
            // simpleButtonTemizle
            // 
            this.simpleButtonTemizle.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.simpleButtonTemizle.Appearance.BackColor2 = System.Drawing.Color.Gray;
            this.simpleButtonTemizle.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.simpleButtonTemizle.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.simpleButtonTemizle.Appearance.ForeColor = System.Drawing.Color.White;
            this.simpleButtonTemizle.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.simpleButtonTemizle.Appearance.Options.UseBackColor = true;
            this.simpleButtonTemizle.Appearance.Options.UseBorderColor = true;
            this.simpleButtonTemizle.Appearance.Options.UseFont = true;
            this.simpleButtonTemizle.Appearance.Options.UseForeColor = true;
            this.simpleButtonTemizle.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.simpleButtonTemizle.Location = new System.Drawing.Point(329, 344);
            this.simpleButtonTemizle.LookAndFeel.SkinName = "Liquid Sky";
            this.simpleButtonTemizle.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.simpleButtonTemizle.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButtonTemizle.Name = "simpleButtonTemizle";
            this.simpleButtonTemizle.Size = new System.Drawing.Size(97, 67);
            this.simpleButtonTemizle.TabIndex = 2;
            this.simpleButtonTemizle.Text = "C";
            this.simpleButtonTemizle.Click += new System.EventHandler(this.simpleButtonTemizle_Click);
            // 
            // simpleButtonAlinan20
            // 
            this.simpleButtonAlinan20.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.simpleButtonAlinan20.Appearance.BackColor2 = System.Drawing.Color.Chartreuse;
            this.simpleButtonAlinan20.Appearance.BorderColor = System.Drawing.Color.White;
            this.simpleButtonAlinan20.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.simpleButtonAlinan20.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.simpleButtonAlinan20.Appearance.Options.UseBackColor = true;
            this.simpleButtonAlinan20.Appearance.Options.UseBorderColor = true;
            this.simpleButtonAlinan20.Appearance.Options.UseFont = true;
            this.simpleButtonAlinan20.Appearance.Options.UseTextOptions = true;
            this.simpleButtonAlinan20.Location = new System.Drawing.Point(5, 269);
            this.simpleButtonAlinan20.LookAndFeel.SkinName = "Pumpkin";
            this.simpleButtonAlinan20.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.simpleButtonAlinan20.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButtonAlinan20.Name = "simpleButtonAlinan20";
            this.simpleButtonAlinan20.Size = new System.Drawing.Size(110, 47);
            this.simpleButtonAlinan20.TabIndex = 2;
            this.simpleButtonAlinan20.Text = "20";
            this.simpleButtonAlinan20.Click += new System.EventHandler(this.simpleButtonAlinan20_Click);
            // 
            // simpleButtonAlinan50
            // 
            this.simpleButtonAlinan50.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.simpleButtonAlinan50.Appearance.BackColor2 = System.Drawing.Color.Chartreuse;
            this.simpleButtonAlinan50.Appearance.BorderColor = System.Drawing.Color.White;
            this.simpleButtonAlinan50.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.simpleButtonAlinan50.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.simpleButtonAlinan50.Appearance.Options.UseBackColor = true;
            this.simpleButtonAlinan50.Appearance.Options.UseBorderColor = true;
            this.simpleButtonAlinan50.Appearance.Options.UseFont = true;
            this.simpleButtonAlinan50.Appearance.Options.UseTextOptions = true;
            this.simpleButtonAlinan50.Location = new System.Drawing.Point(5, 317);
            this.simpleButtonAlinan50.LookAndFeel.SkinName = "Pumpkin";
            this.simpleButtonAlinan50.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.simpleButtonAlinan50.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButtonAlinan50.Name = "simpleButtonAlinan50";
            this.simpleButtonAlinan50.Size = new System.Drawing.Size(110, 47);
            this.simpleButtonAlinan50.TabIndex = 2;
            this.simpleButtonAlinan50.Text = "50";
            this.simpleButtonAlinan50.Click += new System.EventHandler(this.simpleButtonAlinan50_Click);
            // 
            // simpleButtonAlinan100
            // 
            this.simpleButtonAlinan100.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.simpleButtonAlinan100.Appearance.BackColor2 = System.Drawing.Color.Chartreuse;
            this.simpleButtonAlinan100.Appearance.BorderColor = System.Drawing.Color.White;
            this.simpleButtonAlinan100.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.simpleButtonAlinan100.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.simpleButtonAlinan100.Appearance.Options.UseBackColor = true;
            this.simpleButtonAlinan100.Appearance.Options.UseBorderColor = true;
            this.simpleButtonAlinan100.Appearance.Options.UseFont = true;
            this.simpleButtonAlinan100.Appearance.Options.UseTextOptions = true;
            this.simpleButtonAlinan100.Location = new System.Drawing.Point(5, 366);
            this.simpleButtonAlinan100.LookAndFeel.SkinName = "Pumpkin";
            this.simpleButtonAlinan100.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.simpleButtonAlinan100.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButtonAlinan100.Name = "simpleButtonAlinan100";
            this.simpleButtonAlinan100.Size = new System.Drawing.Size(110, 47);
            this.simpleButtonAlinan100.TabIndex = 2;
            this.simpleButtonAlinan100.Text = "100";
            this.simpleButtonAlinan100.Click += new System.EventHandler(this.simpleButtonAlinan100_Click);
            // 
            // simpleButtonAlinan200
            // 
            this.simpleButtonAlinan200.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.simpleButtonAlinan200.Appearance.BackColor2 = System.Drawing.Color.Chartreuse;
            this.simpleButtonAlinan200.Appearance.BorderColor = System.Drawing.Color.White;
            this.simpleButtonAlinan200.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.simpleButtonAlinan200.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.simpleButtonAlinan200.Appearance.Options.UseBackColor = true;
            this.simpleButtonAlinan200.Appearance.Options.UseBorderColor = true;
            this.simpleButtonAlinan200.Appearance.Options.UseFont = true;
            this.simpleButtonAlinan200.Appearance.Options.UseTextOptions = true;
            this.simpleButtonAlinan200.Location = new System.Drawing.Point(5, 415);
            this.simpleButtonAlinan200.LookAndFeel.SkinName = "Pumpkin";
            this.simpleButtonAlinan200.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.simpleButtonAlinan200.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButtonAlinan200.Name = "simpleButtonAlinan200";
            this.simpleButtonAlinan200.Size = new System.Drawing.Size(110, 45);
            this.simpleButtonAlinan200.TabIndex = 2;
            this.simpleButtonAlinan200.Text = "200";
            this.simpleButtonAlinan200.Click += new System.EventHandler(this.simpleButtonAlinan200_Click);
            // 
            // simpleButtonAlinan5
            // 
            this.simpleButtonAlinan5.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.simpleButtonAlinan5.Appearance.BackColor2 = System.Drawing.Color.Chartreuse;
            this.simpleButtonAlinan5.Appearance.BorderColor = System.Drawing.Color.White;
            this.simpleButtonAlinan5.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.simpleButtonAlinan5.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.simpleButtonAlinan5.Appearance.Options.UseBackColor = true;
            this.simpleButtonAlinan5.Appearance.Options.UseBorderColor = true;
            this.simpleButtonAlinan5.Appearance.Options.UseFont = true;
            this.simpleButtonAlinan5.Appearance.Options.UseTextOptions = true;
            this.simpleButtonAlinan5.Location = new System.Drawing.Point(5, 173);
            this.simpleButtonAlinan5.LookAndFeel.SkinName = "Pumpkin";
            this.simpleButtonAlinan5.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.simpleButtonAlinan5.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButtonAlinan5.Name = "simpleButtonAlinan5";
            this.simpleButtonAlinan5.Size = new System.Drawing.Size(110, 47);
            this.simpleButtonAlinan5.TabIndex = 2;
            this.simpleButtonAlinan5.Text = "5";
            this.simpleButtonAlinan5.Click += new System.EventHandler(this.simpleButtonAlinan5_Click);
            // 
            // simpleButtonAlinan1
            // 
            this.simpleButtonAlinan1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.simpleButtonAlinan1.Appearance.BackColor2 = System.Drawing.Color.Chartreuse;
            this.simpleButtonAlinan1.Appearance.BorderColor = System.Drawing.Color.White;
            this.simpleButtonAlinan1.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.simpleButtonAlinan1.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.simpleButtonAlinan1.Appearance.Options.UseBackColor = true;
            this.simpleButtonAlinan1.Appearance.Options.UseBorderColor = true;
            this.simpleButtonAlinan1.Appearance.Options.UseFont = true;
            this.simpleButtonAlinan1.Appearance.Options.UseTextOptions = true;
            this.simpleButtonAlinan1.Location = new System.Drawing.Point(5, 125);
            this.simpleButtonAlinan1.LookAndFeel.SkinName = "Pumpkin";
            this.simpleButtonAlinan1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.simpleButtonAlinan1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButtonAlinan1.Name = "simpleButtonAlinan1";
            this.simpleButtonAlinan1.Size = new System.Drawing.Size(110, 47);
            this.simpleButtonAlinan1.TabIndex = 2;
            this.simpleButtonAlinan1.Text = "1";
            this.simpleButtonAlinan1.Click += new System.EventHandler(this.simpleButtonAlinan1_Click);
            // 
            // textEditToplam
            // 
            this.textEditToplam.EditValue = "2,99";
            this.textEditToplam.Location = new System.Drawing.Point(128, 12);
            this.textEditToplam.Name = "textEditToplam";
            this.textEditToplam.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.textEditToplam.Properties.Appearance.Options.UseFont = true;
            this.textEditToplam.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditToplam.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEditToplam.Properties.DisplayFormat.FormatString = "C2";
            this.textEditToplam.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditToplam.Size = new System.Drawing.Size(303, 40);
            this.textEditToplam.TabIndex = 3;
            this.textEditToplam.EditValueChanged += new System.EventHandler(this.textEditToplam_EditValueChanged);
            // 
            // textEditTahsilEdilen
            // 
            this.textEditTahsilEdilen.EditValue = "1,00";
            this.textEditTahsilEdilen.Location = new System.Drawing.Point(128, 58);
            this.textEditTahsilEdilen.Name = "textEditTahsilEdilen";
            this.textEditTahsilEdilen.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.textEditTahsilEdilen.Properties.Appearance.Options.UseFont = true;
            this.textEditTahsilEdilen.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditTahsilEdilen.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEditTahsilEdilen.Properties.DisplayFormat.FormatString = "C2";
            this.textEditTahsilEdilen.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditTahsilEdilen.Size = new System.Drawing.Size(303, 40);
            this.textEditTahsilEdilen.TabIndex = 3;
            this.textEditTahsilEdilen.EditValueChanged += new System.EventHandler(this.textEditTahsilEdilen_EditValueChanged);
            // 
            // simpleButtonvirgul
            // 
            this.simpleButtonvirgul.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.simpleButtonvirgul.Appearance.Options.UseFont = true;
            this.simpleButtonvirgul.Location = new System.Drawing.Point(123, 344);
            this.simpleButtonvirgul.LookAndFeel.SkinName = "Liquid Sky";
            this.simpleButtonvirgul.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButtonvirgul.Name = "simpleButtonvirgul";
            this.simpleButtonvirgul.Size = new System.Drawing.Size(97, 67);
            this.simpleButtonvirgul.TabIndex = 2;
            this.simpleButtonvirgul.Text = ",";
            this.simpleButtonvirgul.Click += new System.EventHandler(this.simpleButtonvirgul_Click);
            // 
            // simpleButtonKredikarti
            // 
            this.simpleButtonKredikarti.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.simpleButtonKredikarti.Appearance.Options.UseFont = true;
            this.simpleButtonKredikarti.ImageOptions.ImageIndex = 8;
            this.simpleButtonKredikarti.ImageOptions.ImageList = this.ımageList1;
            this.simpleButtonKredikarti.Location = new System.Drawing.Point(432, 198);
            this.simpleButtonKredikarti.LookAndFeel.SkinName = "Pumpkin";
            this.simpleButtonKredikarti.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButtonKredikarti.Name = "simpleButtonKredikarti";
            this.simpleButtonKredikarti.Size = new System.Drawing.Size(159, 67);
            this.simpleButtonKredikarti.TabIndex = 2;
            this.simpleButtonKredikarti.Text = "KREDİ \r\nKARTI";
            this.simpleButtonKredikarti.Click += new System.EventHandler(this.simpleButtonKredikarti_Click);
            // 
            // simpleButtonYemekCeki
            // 
            this.simpleButtonYemekCeki.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.simpleButtonYemekCeki.Appearance.Options.UseFont = true;
            this.simpleButtonYemekCeki.ImageOptions.ImageIndex = 10;
            this.simpleButtonYemekCeki.ImageOptions.ImageList = this.ımageList1;
            this.simpleButtonYemekCeki.Location = new System.Drawing.Point(432, 270);
            this.simpleButtonYemekCeki.LookAndFeel.SkinName = "Pumpkin";
            this.simpleButtonYemekCeki.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButtonYemekCeki.Name = "simpleButtonYemekCeki";
            this.simpleButtonYemekCeki.Size = new System.Drawing.Size(159, 67);
            this.simpleButtonYemekCeki.TabIndex = 2;
            this.simpleButtonYemekCeki.Text = "YEMEK\r\nÇEKİ";
            this.simpleButtonYemekCeki.Click += new System.EventHandler(this.simpleButtonYemekCeki_Click);
            // 
            // simpleButtonCari
            // 
            this.simpleButtonCari.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.simpleButtonCari.Appearance.Options.UseFont = true;
            this.simpleButtonCari.ImageOptions.ImageIndex = 5;
            this.simpleButtonCari.ImageOptions.ImageList = this.ımageList1;
            this.simpleButtonCari.Location = new System.Drawing.Point(432, 344);
            this.simpleButtonCari.LookAndFeel.SkinName = "Pumpkin";
            this.simpleButtonCari.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButtonCari.Name = "simpleButtonCari";
            this.simpleButtonCari.Size = new System.Drawing.Size(159, 67);
            this.simpleButtonCari.TabIndex = 2;
            this.simpleButtonCari.Text = "CARİ \r\nHESAP";
            this.simpleButtonCari.Click += new System.EventHandler(this.simpleButtonCari_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(6, 21);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(78, 25);
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Text = "Toplam";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(5, 67);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(122, 23);
            this.labelControl2.TabIndex = 4;
            this.labelControl2.Text = "Tahsil Edilen";
            // 
            // simpleButtonKapat
            // 
            this.simpleButtonKapat.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.simpleButtonKapat.Appearance.BackColor2 = System.Drawing.Color.LightCoral;
            this.simpleButtonKapat.Appearance.BorderColor = System.Drawing.Color.White;
            this.simpleButtonKapat.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.simpleButtonKapat.Appearance.ForeColor = System.Drawing.Color.White;
            this.simpleButtonKapat.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.simpleButtonKapat.Appearance.Options.UseBackColor = true;
            this.simpleButtonKapat.Appearance.Options.UseBorderColor = true;
            this.simpleButtonKapat.Appearance.Options.UseFont = true;
            this.simpleButtonKapat.Appearance.Options.UseForeColor = true;
            this.simpleButtonKapat.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.simpleButtonKapat.ImageOptions.ImageIndex = 5;
            this.simpleButtonKapat.Location = new System.Drawing.Point(432, 417);
            this.simpleButtonKapat.LookAndFeel.SkinName = "Office 2010 Blue";
            this.simpleButtonKapat.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButtonKapat.Name = "simpleButtonKapat";
            this.simpleButtonKapat.Size = new System.Drawing.Size(159, 67);
            this.simpleButtonKapat.TabIndex = 2;
            this.simpleButtonKapat.Text = "KAPAT";
            this.simpleButtonKapat.Click += new System.EventHandler(this.simpleButtonKapat_Click);
            // 
            // panelparaustu
            // 
            this.panelparaustu.BackColor = System.Drawing.Color.DarkRed;
            this.panelparaustu.Controls.Add(this.labelParaustu);
            this.panelparaustu.Location = new System.Drawing.Point(0, 12);
            this.panelparaustu.Name = "panelparaustu";
            this.panelparaustu.Size = new System.Drawing.Size(591, 86);
            this.panelparaustu.TabIndex = 5;
            this.panelparaustu.Visible = false;
            // 
            // labelParaustu
            // 
            this.labelParaustu.AutoSize = true;
            this.labelParaustu.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.labelParaustu.ForeColor = System.Drawing.Color.White;
            this.labelParaustu.Location = new System.Drawing.Point(161, 25);
            this.labelParaustu.Name = "labelParaustu";
            this.labelParaustu.Size = new System.Drawing.Size(232, 33);
            this.labelParaustu.TabIndex = 0;
            this.labelParaustu.Text = "Para Üstü : 1,23";
            // 
            // simpleButtonTumu
            // 
            this.simpleButtonTumu.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.simpleButtonTumu.Appearance.Options.UseFont = true;
            this.simpleButtonTumu.Location = new System.Drawing.Point(123, 417);
            this.simpleButtonTumu.LookAndFeel.SkinName = "Office 2007 Pink";
            this.simpleButtonTumu.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButtonTumu.Name = "simpleButtonTumu";
            this.simpleButtonTumu.Size = new System.Drawing.Size(97, 67);
            this.simpleButtonTumu.TabIndex = 2;
            this.simpleButtonTumu.Text = "Tümü";
            this.simpleButtonTumu.Click += new System.EventHandler(this.simpleButtonTumu_Click);
            // 
            // comboBoxPoslar
            // 
            this.comboBoxPoslar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPoslar.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.comboBoxPoslar.FormattingEnabled = true;
            this.comboBoxPoslar.Location = new System.Drawing.Point(310, 443);
            this.comboBoxPoslar.Name = "comboBoxPoslar";
            this.comboBoxPoslar.Size = new System.Drawing.Size(116, 22);
            this.comboBoxPoslar.TabIndex = 6;
            // 
            // comboBoxKasalar
            // 
            this.comboBoxKasalar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKasalar.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.comboBoxKasalar.FormattingEnabled = true;
            this.comboBoxKasalar.Location = new System.Drawing.Point(310, 417);
            this.comboBoxKasalar.Name = "comboBoxKasalar";
            this.comboBoxKasalar.Size = new System.Drawing.Size(116, 22);
            this.comboBoxKasalar.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label2.Location = new System.Drawing.Point(227, 425);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 14);
            this.label2.TabIndex = 8;
            this.label2.Text = "Kasa";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label3.Location = new System.Drawing.Point(227, 448);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 14);
            this.label3.TabIndex = 8;
            this.label3.Text = "K.Kart Pos";
            // 
            // comboBoxYemekcek
            // 
            this.comboBoxYemekcek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxYemekcek.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.comboBoxYemekcek.FormattingEnabled = true;
            this.comboBoxYemekcek.Location = new System.Drawing.Point(310, 467);
            this.comboBoxYemekcek.Name = "comboBoxYemekcek";
            this.comboBoxYemekcek.Size = new System.Drawing.Size(116, 22);
            this.comboBoxYemekcek.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label4.Location = new System.Drawing.Point(226, 472);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 14);
            this.label4.TabIndex = 8;
            this.label4.Text = "Yemek Ç Tür";
            // 
            // labeltryTutar
            // 
            this.labeltryTutar.AutoSize = true;
            this.labeltryTutar.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.labeltryTutar.Location = new System.Drawing.Point(0, 98);
            this.labeltryTutar.Name = "labeltryTutar";
            this.labeltryTutar.Size = new System.Drawing.Size(129, 25);
            this.labeltryTutar.TabIndex = 0;
            this.labeltryTutar.Text = "Try Tutar : ";
            // 
            // FormOdemeAl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(603, 499);
            this.Controls.Add(this.labeltryTutar);
            this.Controls.Add(this.panelparaustu);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxKasalar);
            this.Controls.Add(this.comboBoxYemekcek);
            this.Controls.Add(this.comboBoxPoslar);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.textEditTahsilEdilen);
            this.Controls.Add(this.textEditToplam);
            this.Controls.Add(this.simpleButtonAlinan200);
            this.Controls.Add(this.simpleButtonAlinan100);
            this.Controls.Add(this.simpleButtonAlinan50);
            this.Controls.Add(this.simpleButtonAlinan20);
            this.Controls.Add(this.simpleButtonAlinan1);
            this.Controls.Add(this.simpleButtonAlinan5);
            this.Controls.Add(this.simpleButtonAlinan10);
            this.Controls.Add(this.simpleButtonTumu);
            this.Controls.Add(this.simpleButtonTemizle);
            this.Controls.Add(this.simpleButtonvirgul);
            this.Controls.Add(this.simpleButton10);
            this.Controls.Add(this.simpleButton9);
            this.Controls.Add(this.simpleButton8);
            this.Controls.Add(this.simpleButton7);
            this.Controls.Add(this.simpleButton6);
            this.Controls.Add(this.simpleButton5);
            this.Controls.Add(this.simpleButton4);
            this.Controls.Add(this.simpleButton3);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButtonKapat);
            this.Controls.Add(this.simpleButtonCari);
            this.Controls.Add(this.simpleButtonYemekCeki);
            this.Controls.Add(this.simpleButtonKredikarti);
            this.Controls.Add(this.simpleButtonNakit);
            this.Controls.Add(this.simpleButton1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimumSize = new System.Drawing.Size(603, 469);
            this.Name = "FormRestaurantOdemeAl";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ödeme Al";
            this.Load += new System.EventHandler(this.FormRestaurantOdemeAl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.textEditToplam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTahsilEdilen.Properties)).EndInit();
            this.panelparaustu.ResumeLayout(false);
            this.panelparaustu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraEditors.SimpleButton simpleButton4;
        private DevExpress.XtraEditors.SimpleButton simpleButton5;
        private DevExpress.XtraEditors.SimpleButton simpleButton6;
        private DevExpress.XtraEditors.SimpleButton simpleButton7;
        private DevExpress.XtraEditors.SimpleButton simpleButton8;
        private DevExpress.XtraEditors.SimpleButton simpleButton9;
        private DevExpress.XtraEditors.SimpleButton simpleButton10;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAlinan10;
        private DevExpress.XtraEditors.SimpleButton simpleButtonNakit;
        private DevExpress.XtraEditors.SimpleButton simpleButtonTemizle;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAlinan20;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAlinan50;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAlinan100;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAlinan200;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAlinan5;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAlinan1;
        private DevExpress.XtraEditors.TextEdit textEditToplam;
        private DevExpress.XtraEditors.TextEdit textEditTahsilEdilen;
        private DevExpress.XtraEditors.SimpleButton simpleButtonvirgul;
        private System.Windows.Forms.ImageList ımageList1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonKredikarti;
        private DevExpress.XtraEditors.SimpleButton simpleButtonYemekCeki;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCari;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton simpleButtonKapat;
        private System.Windows.Forms.Panel panelparaustu;
        private System.Windows.Forms.Label labelParaustu;
        private DevExpress.XtraEditors.SimpleButton simpleButtonTumu;
        private System.Windows.Forms.ComboBox comboBoxPoslar;
        private System.Windows.Forms.ComboBox comboBoxKasalar;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxYemekcek;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraBars.FormAssistant formAssistant1;
        private System.Windows.Forms.Label labeltryTutar;
    }
}
