/*
 * A modal dialog that asks for one decimal number. ShowBoxDecimal builds the form, sets the
 * caption and hides the number pad when it is not wanted. It opens the dialog over the active form
 * and returns the stored value only when the dialog answers OK. Tamam and Enter parse the text
 * through Cozumle into girilenDeger, while Vazgeç and Escape clear it and cancel. The pad buttons
 * share one click handler that edits the text box using each button's caption.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ObdaRia
{
    /// <summary>
    /// Asks for one number (a quantity, a price, a discount or an amount). The caption shows what
    /// is asked and the old value. A cancel, an empty entry or text that is not a number gives 0,
    /// which every caller reads as "no change".
    /// </summary>
    public class FormMiktarDegistir : XtraForm
    {
        private LabelControl labelControlBaslik;
        private TextEdit textEditMiktar;
        private TableLayoutPanel tableLayoutPanelTuslar;
        private SimpleButton simpleButtonTamam;
        private SimpleButton simpleButtonIptal;
        /// <summary>
        /// Set only by a Tamam whose text parses. ShowBoxDecimal reads it after ShowDialog returns,
        /// while the form is still alive inside its using block.
        /// </summary>
        private decimal girilenDeger;

        public FormMiktarDegistir()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Converts the decimal result to double for callers that work in double, so a cancel still
        /// gives 0.
        /// </summary>
        public static double ShowBox(string text, bool tusTakimi)
        {
            return (double)ShowBoxDecimal(text, tusTakimi);
        }

        /// <summary>
        /// tusTakimi shows the on-screen number pad for touch screens; the keyboard works either
        /// way.
        /// </summary>
        public static decimal ShowBoxDecimal(string text, bool tusTakimi)
        {
            using (FormMiktarDegistir frm = new FormMiktarDegistir())
            {
                frm.labelControlBaslik.Text = text ?? "";
                frm.tableLayoutPanelTuslar.Visible = tusTakimi;
                // Without the pad, the client height shrinks by the pad's height: 408 - 232 = 176.
                // The bottom-anchored buttons move up with it.
                if (!tusTakimi)
                    frm.ClientSize = new Size(frm.ClientSize.Width, frm.ClientSize.Height - frm.tableLayoutPanelTuslar.Height);
                // Form.ActiveForm is null when no form of the application is active, and then the
                // dialog opens without an owner.
                IWin32Window sahip = Form.ActiveForm;
                DialogResult sonuc = sahip != null ? frm.ShowDialog(sahip) : frm.ShowDialog();
                return sonuc == DialogResult.OK ? frm.girilenDeger : 0m;
            }
        }

        /// <summary>
        /// Both ',' and '.' are taken as the decimal separator, so "2.5" and "2,5" give the same
        /// value on a Turkish system.
        /// </summary>
        private static bool Cozumle(string metin, out decimal deger)
        {
            string ayirici = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            // On a Turkish system the separator is ",", so "2.5" becomes "2,5" and parses as 2.5.
            string temiz = (metin ?? "").Trim().Replace(",", ayirici).Replace(".", ayirici);
            return decimal.TryParse(temiz, NumberStyles.Number, CultureInfo.CurrentCulture, out deger);
        }

        private void simpleButtonTamam_Click(object sender, EventArgs e)
        {
            decimal deger;
            // Text that does not parse keeps the dialog open and selects the text for retyping, so
            // it does not close with 0.
            if (!Cozumle(textEditMiktar.Text, out deger))
            {
                textEditMiktar.Focus();
                textEditMiktar.SelectAll();
                return;
            }
            girilenDeger = deger;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void simpleButtonIptal_Click(object sender, EventArgs e)
        {
            girilenDeger = 0;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void Tus_Click(object sender, EventArgs e)
        {
            string tus = ((SimpleButton)sender).Text;
            // Each key arrives as its button caption. "←" drops the last character, a second ","
            // is ignored, and any other caption is appended.
            if (tus == "C")
                textEditMiktar.Text = "";
            else if (tus == "←")
            {
                if (textEditMiktar.Text.Length > 0)
                    textEditMiktar.Text = textEditMiktar.Text.Substring(0, textEditMiktar.Text.Length - 1);
            }
            else if (tus == "," && textEditMiktar.Text.Contains(","))
                return;
            else
                textEditMiktar.Text += tus;
            // Focus and caret return to the end of the text, so typing after a pad press continues
            // the number.
            textEditMiktar.Focus();
            textEditMiktar.SelectionStart = textEditMiktar.Text.Length;
        }

        private void textEditMiktar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Keeps the Enter press from being passed on as a character once Tamam has run.
                e.SuppressKeyPress = true;
                simpleButtonTamam_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                simpleButtonIptal_Click(sender, e);
            }
        }

        /// <summary>
        /// The pad is filled row by row: item i goes to column i % 3 and row i / 3, so "," (index
        /// 9) lands at column 0, row 3.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControlBaslik = new LabelControl();
            this.textEditMiktar = new TextEdit();
            this.tableLayoutPanelTuslar = new TableLayoutPanel();
            this.simpleButtonTamam = new SimpleButton();
            this.simpleButtonIptal = new SimpleButton();
            this.SuspendLayout();
            // 
            // labelControlBaslik
            // 
            this.labelControlBaslik.Appearance.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.labelControlBaslik.Appearance.Options.UseFont = true;
            this.labelControlBaslik.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControlBaslik.Location = new Point(12, 10);
            this.labelControlBaslik.Name = "labelControlBaslik";
            this.labelControlBaslik.Size = new Size(296, 52);
            // 
            // textEditMiktar
            // 
            this.textEditMiktar.Font = new Font("Tahoma", 18F, FontStyle.Bold);
            this.textEditMiktar.Location = new Point(12, 66);
            this.textEditMiktar.Name = "textEditMiktar";
            this.textEditMiktar.Size = new Size(296, 36);
            this.textEditMiktar.TextAlign = HorizontalAlignment.Right;
            this.textEditMiktar.KeyDown += new KeyEventHandler(this.textEditMiktar_KeyDown);
            // 
            // tableLayoutPanelTuslar
            // 
            this.tableLayoutPanelTuslar.ColumnCount = 3;
            this.tableLayoutPanelTuslar.RowCount = 4;
            for (int i = 0; i < 3; i++)
                this.tableLayoutPanelTuslar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3F));
            for (int i = 0; i < 4; i++)
                this.tableLayoutPanelTuslar.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            string[] tuslar = { "7", "8", "9", "4", "5", "6", "1", "2", "3", ",", "0", "←" };
            for (int i = 0; i < tuslar.Length; i++)
            {
                SimpleButton tus = new SimpleButton();
                tus.Text = tuslar[i];
                tus.Dock = DockStyle.Fill;
                tus.Font = new Font("Tahoma", 14F, FontStyle.Bold);
                tus.Click += new EventHandler(this.Tus_Click);
                this.tableLayoutPanelTuslar.Controls.Add(tus, i % 3, i / 3);
            }
            this.tableLayoutPanelTuslar.Location = new Point(12, 108);
            this.tableLayoutPanelTuslar.Name = "tableLayoutPanelTuslar";
            this.tableLayoutPanelTuslar.Size = new Size(296, 232);
            // 
            // simpleButtonIptal
            // 
            this.simpleButtonIptal.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.simpleButtonIptal.Location = new Point(12, 348);
            this.simpleButtonIptal.Name = "simpleButtonIptal";
            this.simpleButtonIptal.Size = new Size(144, 48);
            this.simpleButtonIptal.Text = "Vazgeç";
            this.simpleButtonIptal.Click += new EventHandler(this.simpleButtonIptal_Click);
            // 
            // simpleButtonTamam
            // 
            this.simpleButtonTamam.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.simpleButtonTamam.Location = new Point(164, 348);
            this.simpleButtonTamam.Name = "simpleButtonTamam";
            this.simpleButtonTamam.Size = new Size(144, 48);
            this.simpleButtonTamam.Text = "Tamam";
            this.simpleButtonTamam.Click += new EventHandler(this.simpleButtonTamam_Click);
            // 
            // FormMiktarDegistir
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(320, 408);
            this.Controls.Add(this.labelControlBaslik);
            this.Controls.Add(this.textEditMiktar);
            this.Controls.Add(this.tableLayoutPanelTuslar);
            this.Controls.Add(this.simpleButtonIptal);
            this.Controls.Add(this.simpleButtonTamam);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMiktarDegistir";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Değer Giriniz";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
