/*
 * An on-screen numeric keypad in a borderless form. On load it shows GelenTutarTry in a read-only
 * text editor. Each button click then appends a digit or comma to that text, clears it, or closes
 * the form. GelenTutarTry must be set before the form loads, because the Load handler copies it
 * into the editor and overwrites the designer's default text.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace ObdaRia
{
	public class FormEkranNumKlavye : XtraForm
	{
		public decimal GelenTutarTry;

		private IContainer components = null;

		private SimpleButton simpleButton1;

		private SimpleButton simpleButton2;

		private SimpleButton simpleButton3;

		private SimpleButton simpleButton4;

		private SimpleButton simpleButton5;

		private SimpleButton simpleButton6;

		private SimpleButton simpleButton7;

		private SimpleButton simpleButton8;

		private SimpleButton simpleButton9;

		private SimpleButton simpleButton10;

		private SimpleButton simpleButtonTemizle;

		private TextEdit textEditTahsilEdilen;

		private SimpleButton simpleButtonvirgul;

		private System.Windows.Forms.ImageList ımageList1;

		private SimpleButton simpleButtonKapat;

		private DevExpress.XtraBars.FormAssistant formAssistant1;

		public FormEkranNumKlavye()
		{
			this.InitializeComponent();
			// Only the UI culture changes here; the decimal-to-text conversion on Load follows the
			// thread's formatting culture, which this line leaves as it was.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo("tr");
		}

		private void simpleButtonKapat_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void simpleButton1_Click(object sender, EventArgs e)
		{
			// Digits are appended to whatever is already shown, so a loaded amount of 25 followed
			// by pressing 1 reads "251"; pressing C first starts a fresh number.
			this.textEditTahsilEdilen.Text = this.textEditTahsilEdilen.Text + "1";
		}

		private void simpleButton2_Click(object sender, EventArgs e)
		{
			this.textEditTahsilEdilen.Text = this.textEditTahsilEdilen.Text + "2";
		}

		private void simpleButton3_Click(object sender, EventArgs e)
		{
			this.textEditTahsilEdilen.Text = this.textEditTahsilEdilen.Text + "3";
		}

		private void simpleButton4_Click(object sender, EventArgs e)
		{
			this.textEditTahsilEdilen.Text = this.textEditTahsilEdilen.Text + "4";
		}

		private void simpleButton5_Click(object sender, EventArgs e)
		{
			this.textEditTahsilEdilen.Text = this.textEditTahsilEdilen.Text + "5";
		}

		private void simpleButton6_Click(object sender, EventArgs e)
		{
			this.textEditTahsilEdilen.Text = this.textEditTahsilEdilen.Text + "6";
		}

		private void simpleButton7_Click(object sender, EventArgs e)
		{
			this.textEditTahsilEdilen.Text = this.textEditTahsilEdilen.Text + "7";
		}

		private void simpleButton8_Click(object sender, EventArgs e)
		{
			this.textEditTahsilEdilen.Text = this.textEditTahsilEdilen.Text + "8";
		}

		private void simpleButton9_Click(object sender, EventArgs e)
		{
			this.textEditTahsilEdilen.Text = this.textEditTahsilEdilen.Text + "9";
		}

		private void simpleButtonvirgul_Click(object sender, EventArgs e)
		{
			this.textEditTahsilEdilen.Text = this.textEditTahsilEdilen.Text + ",";
		}

		private void simpleButton10_Click(object sender, EventArgs e)
		{
			// A zero is ignored while the field is empty, so an entry cannot start with 0: after
			// C, pressing 0 then 5 gives "5".
			if (this.textEditTahsilEdilen.Text != "")
			{
				this.textEditTahsilEdilen.Text = this.textEditTahsilEdilen.Text + "0";
			}
		}

		private void FormRestaurantOdemeAl_Load(object sender, EventArgs e)
		{
			// Load runs after construction, so the caller sets GelenTutarTry between creating and
			// showing the form.
			this.textEditTahsilEdilen.Text = this.GelenTutarTry.ToString();
		}

		private void simpleButtonTemizle_Click(object sender, EventArgs e)
		{
			this.textEditTahsilEdilen.Text = "";
		}

		private void textEditToplam_EditValueChanged(object sender, EventArgs e)
		{
		}

		private void textEditTahsilEdilen_EditValueChanged(object sender, EventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			// components owns the image list, which is released only on an explicit Dispose, not
			// during finalization.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The editor is read-only, so input arrives only through the Click handlers wired here,
		/// laid out as a three-column grid of 110x74 buttons.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEkranNumKlavye));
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
			this.ımageList1 = new System.Windows.Forms.ImageList(this.components);
			this.simpleButtonTemizle = new DevExpress.XtraEditors.SimpleButton();
			this.textEditTahsilEdilen = new DevExpress.XtraEditors.TextEdit();
			this.simpleButtonvirgul = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonKapat = new DevExpress.XtraEditors.SimpleButton();
			this.formAssistant1 = new DevExpress.XtraBars.FormAssistant();
			((System.ComponentModel.ISupportInitialize)this.textEditTahsilEdilen.Properties).BeginInit();
			base.SuspendLayout();
			this.simpleButton1.Appearance.Font = new Font("Tahoma", 18f, FontStyle.Bold, GraphicsUnit.Point, 162);
			this.simpleButton1.Appearance.Options.UseFont = true;
			this.simpleButton1.Location = new Point(8, 70);
			this.simpleButton1.LookAndFeel.SkinName = "Liquid Sky";
			this.simpleButton1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new Size(110, 74);
			this.simpleButton1.TabIndex = 2;
			this.simpleButton1.Text = "1";
			this.simpleButton1.Click += new System.EventHandler(simpleButton1_Click);
			this.simpleButton2.Appearance.Font = new Font("Tahoma", 18f, FontStyle.Bold, GraphicsUnit.Point, 162);
			this.simpleButton2.Appearance.Options.UseFont = true;
			this.simpleButton2.Location = new Point(128, 70);
			this.simpleButton2.LookAndFeel.SkinName = "Liquid Sky";
			this.simpleButton2.LookAndFeel.UseDefaultLookAndFeel = false;
			this.simpleButton2.Name = "simpleButton2";
			this.simpleButton2.Size = new Size(110, 74);
			this.simpleButton2.TabIndex = 2;
			this.simpleButton2.Text = "2";
			this.simpleButton2.Click += new System.EventHandler(simpleButton2_Click);
			this.simpleButton3.Appearance.Font = new Font("Tahoma", 18f, FontStyle.Bold, GraphicsUnit.Point, 162);
			this.simpleButton3.Appearance.Options.UseFont = true;
			this.simpleButton3.Location = new Point(249, 70);
			this.simpleButton3.LookAndFeel.SkinName = "Liquid Sky";
			this.simpleButton3.LookAndFeel.UseDefaultLookAndFeel = false;
			this.simpleButton3.Name = "simpleButton3";
			this.simpleButton3.Size = new Size(110, 74);
			this.simpleButton3.TabIndex = 2;
			this.simpleButton3.Text = "3";
			this.simpleButton3.Click += new System.EventHandler(simpleButton3_Click);
			this.simpleButton4.Appearance.Font = new Font("Tahoma", 18f, FontStyle.Bold, GraphicsUnit.Point, 162);
			this.simpleButton4.Appearance.Options.UseFont = true;
			this.simpleButton4.Location = new Point(8, 159);
			this.simpleButton4.LookAndFeel.SkinName = "Liquid Sky";
			this.simpleButton4.LookAndFeel.UseDefaultLookAndFeel = false;
			this.simpleButton4.Name = "simpleButton4";
			this.simpleButton4.Size = new Size(110, 74);
			this.simpleButton4.TabIndex = 2;
			this.simpleButton4.Text = "4";
			this.simpleButton4.Click += new System.EventHandler(simpleButton4_Click);
			this.simpleButton5.Appearance.Font = new Font("Tahoma", 18f, FontStyle.Bold, GraphicsUnit.Point, 162);
			this.simpleButton5.Appearance.Options.UseFont = true;
			this.simpleButton5.Location = new Point(128, 159);
			this.simpleButton5.LookAndFeel.SkinName = "Liquid Sky";
			this.simpleButton5.LookAndFeel.UseDefaultLookAndFeel = false;
			this.simpleButton5.Name = "simpleButton5";
			this.simpleButton5.Size = new Size(110, 74);
			this.simpleButton5.TabIndex = 2;
			this.simpleButton5.Text = "5";
			this.simpleButton5.Click += new System.EventHandler(simpleButton5_Click);
			this.simpleButton6.Appearance.Font = new Font("Tahoma", 18f, FontStyle.Bold, GraphicsUnit.Point, 162);
			this.simpleButton6.Appearance.Options.UseFont = true;
			this.simpleButton6.Location = new Point(249, 159);
			this.simpleButton6.LookAndFeel.SkinName = "Liquid Sky";
			this.simpleButton6.LookAndFeel.UseDefaultLookAndFeel = false;
			this.simpleButton6.Name = "simpleButton6";
			this.simpleButton6.Size = new Size(110, 74);
			this.simpleButton6.TabIndex = 2;
			this.simpleButton6.Text = "6";
			this.simpleButton6.Click += new System.EventHandler(simpleButton6_Click);
			this.simpleButton7.Appearance.Font = new Font("Tahoma", 18f, FontStyle.Bold, GraphicsUnit.Point, 162);
			this.simpleButton7.Appearance.Options.UseFont = true;
			this.simpleButton7.Location = new Point(8, 250);
			this.simpleButton7.LookAndFeel.SkinName = "Liquid Sky";
			this.simpleButton7.LookAndFeel.UseDefaultLookAndFeel = false;
			this.simpleButton7.Name = "simpleButton7";
			this.simpleButton7.Size = new Size(110, 74);
			this.simpleButton7.TabIndex = 2;
			this.simpleButton7.Text = "7";
			this.simpleButton7.Click += new System.EventHandler(simpleButton7_Click);
			this.simpleButton8.Appearance.Font = new Font("Tahoma", 18f, FontStyle.Bold, GraphicsUnit.Point, 162);
			this.simpleButton8.Appearance.Options.UseFont = true;
			this.simpleButton8.Location = new Point(128, 250);
			this.simpleButton8.LookAndFeel.SkinName = "Liquid Sky";
			this.simpleButton8.LookAndFeel.UseDefaultLookAndFeel = false;
			this.simpleButton8.Name = "simpleButton8";
			this.simpleButton8.Size = new Size(110, 74);
			this.simpleButton8.TabIndex = 2;
			this.simpleButton8.Text = "8";
			this.simpleButton8.Click += new System.EventHandler(simpleButton8_Click);
			this.simpleButton9.Appearance.Font = new Font("Tahoma", 18f, FontStyle.Bold, GraphicsUnit.Point, 162);
			this.simpleButton9.Appearance.Options.UseFont = true;
			this.simpleButton9.Location = new Point(249, 250);
			this.simpleButton9.LookAndFeel.SkinName = "Liquid Sky";
			this.simpleButton9.LookAndFeel.UseDefaultLookAndFeel = false;
			this.simpleButton9.Name = "simpleButton9";
			this.simpleButton9.Size = new Size(110, 74);
			this.simpleButton9.TabIndex = 2;
			this.simpleButton9.Text = "9";
			this.simpleButton9.Click += new System.EventHandler(simpleButton9_Click);
			this.simpleButton10.Appearance.Font = new Font("Tahoma", 18f, FontStyle.Bold, GraphicsUnit.Point, 162);
			this.simpleButton10.Appearance.Options.UseFont = true;
			this.simpleButton10.Location = new Point(128, 341);
			this.simpleButton10.LookAndFeel.SkinName = "Liquid Sky";
			this.simpleButton10.LookAndFeel.UseDefaultLookAndFeel = false;
			this.simpleButton10.Name = "simpleButton10";
			this.simpleButton10.Size = new Size(110, 74);
			this.simpleButton10.TabIndex = 2;
			this.simpleButton10.Text = "0";
			this.simpleButton10.Click += new System.EventHandler(simpleButton10_Click);
			this.ımageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("ımageList1.ImageStream");
			this.ımageList1.TransparentColor = Color.Transparent;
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
			this.simpleButtonTemizle.Appearance.BackColor = Color.FromArgb(64, 64, 64);
			this.simpleButtonTemizle.Appearance.BackColor2 = Color.Gray;
			this.simpleButtonTemizle.Appearance.BorderColor = Color.FromArgb(0, 192, 0);
			this.simpleButtonTemizle.Appearance.Font = new Font("Tahoma", 18f, FontStyle.Bold, GraphicsUnit.Point, 162);
			this.simpleButtonTemizle.Appearance.ForeColor = Color.White;
			this.simpleButtonTemizle.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.simpleButtonTemizle.Appearance.Options.UseBackColor = true;
			this.simpleButtonTemizle.Appearance.Options.UseBorderColor = true;
			this.simpleButtonTemizle.Appearance.Options.UseFont = true;
			this.simpleButtonTemizle.Appearance.Options.UseForeColor = true;
			this.simpleButtonTemizle.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.simpleButtonTemizle.Location = new Point(249, 341);
			this.simpleButtonTemizle.LookAndFeel.SkinName = "Liquid Sky";
			this.simpleButtonTemizle.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
			this.simpleButtonTemizle.LookAndFeel.UseDefaultLookAndFeel = false;
			this.simpleButtonTemizle.Name = "simpleButtonTemizle";
			this.simpleButtonTemizle.Size = new Size(110, 74);
			this.simpleButtonTemizle.TabIndex = 2;
			this.simpleButtonTemizle.Text = "C";
			this.simpleButtonTemizle.Click += new System.EventHandler(simpleButtonTemizle_Click);
			this.textEditTahsilEdilen.EditValue = "1,00";
			this.textEditTahsilEdilen.Location = new Point(8, 12);
			this.textEditTahsilEdilen.Name = "textEditTahsilEdilen";
			this.textEditTahsilEdilen.Properties.Appearance.Font = new Font("Tahoma", 27.75f, FontStyle.Bold, GraphicsUnit.Point, 162);
			this.textEditTahsilEdilen.Properties.Appearance.Options.UseFont = true;
			this.textEditTahsilEdilen.Properties.Appearance.Options.UseTextOptions = true;
			this.textEditTahsilEdilen.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.textEditTahsilEdilen.Properties.DisplayFormat.FormatString = "C2";
			this.textEditTahsilEdilen.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.textEditTahsilEdilen.Properties.ReadOnly = true;
			this.textEditTahsilEdilen.Size = new Size(347, 52);
			this.textEditTahsilEdilen.TabIndex = 3;
			this.textEditTahsilEdilen.EditValueChanged += new System.EventHandler(textEditTahsilEdilen_EditValueChanged);
			this.simpleButtonvirgul.Appearance.Font = new Font("Tahoma", 18f, FontStyle.Bold, GraphicsUnit.Point, 162);
			this.simpleButtonvirgul.Appearance.Options.UseFont = true;
			this.simpleButtonvirgul.Location = new Point(8, 341);
			this.simpleButtonvirgul.LookAndFeel.SkinName = "Liquid Sky";
			this.simpleButtonvirgul.LookAndFeel.UseDefaultLookAndFeel = false;
			this.simpleButtonvirgul.Name = "simpleButtonvirgul";
			this.simpleButtonvirgul.Size = new Size(110, 74);
			this.simpleButtonvirgul.TabIndex = 2;
			this.simpleButtonvirgul.Text = ",";
			this.simpleButtonvirgul.Click += new System.EventHandler(simpleButtonvirgul_Click);
			this.simpleButtonKapat.Appearance.BackColor = Color.FromArgb(192, 0, 0);
			this.simpleButtonKapat.Appearance.BackColor2 = Color.LightCoral;
			this.simpleButtonKapat.Appearance.BorderColor = Color.White;
			this.simpleButtonKapat.Appearance.Font = new Font("Tahoma", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 162);
			this.simpleButtonKapat.Appearance.ForeColor = Color.White;
			this.simpleButtonKapat.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.simpleButtonKapat.Appearance.Options.UseBackColor = true;
			this.simpleButtonKapat.Appearance.Options.UseBorderColor = true;
			this.simpleButtonKapat.Appearance.Options.UseFont = true;
			this.simpleButtonKapat.Appearance.Options.UseForeColor = true;
			this.simpleButtonKapat.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.simpleButtonKapat.ImageOptions.ImageIndex = 5;
			this.simpleButtonKapat.Location = new Point(200, 421);
			this.simpleButtonKapat.LookAndFeel.SkinName = "Office 2010 Blue";
			this.simpleButtonKapat.LookAndFeel.UseDefaultLookAndFeel = false;
			this.simpleButtonKapat.Name = "simpleButtonKapat";
			this.simpleButtonKapat.Size = new Size(159, 67);
			this.simpleButtonKapat.TabIndex = 2;
			this.simpleButtonKapat.Text = "KAPAT";
			this.simpleButtonKapat.Click += new System.EventHandler(simpleButtonKapat_Click);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new Size(372, 509);
			base.Controls.Add(this.textEditTahsilEdilen);
			base.Controls.Add(this.simpleButtonTemizle);
			base.Controls.Add(this.simpleButtonvirgul);
			base.Controls.Add(this.simpleButton10);
			base.Controls.Add(this.simpleButton9);
			base.Controls.Add(this.simpleButton8);
			base.Controls.Add(this.simpleButton7);
			base.Controls.Add(this.simpleButton6);
			base.Controls.Add(this.simpleButton5);
			base.Controls.Add(this.simpleButton4);
			base.Controls.Add(this.simpleButton3);
			base.Controls.Add(this.simpleButton2);
			base.Controls.Add(this.simpleButtonKapat);
			base.Controls.Add(this.simpleButton1);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			base.Name = "FormEkranNumKlavye";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Ödeme Al";
			base.Load += new System.EventHandler(FormRestaurantOdemeAl_Load);
			((System.ComponentModel.ISupportInitialize)this.textEditTahsilEdilen.Properties).EndInit();
			base.ResumeLayout(false);
		}
	}
}
