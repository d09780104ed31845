/*
 * Looks up a scanned code and shows the product's name and price in large labels. The code is
 * tried first as a barcode of the current company, then as a product code. Enter runs the lookup
 * and Escape closes the form. Each non-empty lookup clears the input, refocuses it and restarts a
 * 15-second timer that blanks both labels. Each lookup opens and disposes its own entity context.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ErpEntityLibrary;

namespace ObdaRia
{
    /// <summary>
    /// The price check screen: a barcode (or product code) is read and the product's name and
    /// sale price are shown in large type. It is the till's only screen when SadeceFiyatGor is
    /// set, so closing it then ends the program.
    /// </summary>
    public class FormFiyatGorEkrani : XtraForm
    {
        private readonly TextEdit textEditBarkod = new TextEdit();
        private readonly LabelControl labelControlBaslik = new LabelControl();
        private readonly LabelControl labelControlMalzeme = new LabelControl();
        private readonly LabelControl labelControlFiyat = new LabelControl();
        /// <summary>
        /// Acts as a one-shot clear timer: Goster starts it, and its own Tick and form close stop
        /// it.
        /// </summary>
        private readonly Timer timerTemizle = new Timer();

        public FormFiyatGorEkrani()
        {
            InitializeComponent();
        }

        private void Goster(string okunan)
        {
            // A null read becomes empty and blanks are trimmed. A blank read returns before the
            // try, so the field, focus and timer stay as they are.
            okunan = (okunan ?? "").Trim();
            if (okunan.Length == 0)
                return;
            try
            {
                using (var erp = new Erp_EntitiyEntities())
                {
                    MalzemeBarkodlari barkod = erp.MalzemeBarkodlari
                        .Where(b => b.SirketKodu == FormMenu.SirketNo && b.Barkod == okunan)
                        .FirstOrDefault();
                    // With no barcode row, or a row without a product id, this is 0, so the
                    // product is searched by code instead of by id.
                    int malzemeId = barkod?.MalzemeId ?? 0;
                    Malzeme malzeme = malzemeId > 0
                        ? erp.Malzemeler.FirstOrDefault(m => m.MalzemeId == malzemeId)
                        : erp.Malzemeler.FirstOrDefault(m => m.SirketKodu == FormMenu.SirketNo && m.Kodu == okunan);
                    if (malzeme == null)
                    {
                        // The unmatched code stays visible in the name label so the clerk sees
                        // what was read.
                        labelControlMalzeme.Text = okunan;
                        labelControlFiyat.Text = "Ürün Bulunamadı";
                        labelControlFiyat.ForeColor = Color.Red;
                        return;
                    }
                    // A price stored on the barcode itself (a pack or unit barcode) comes first,
                    // otherwise the product's sale price in TL for the default customer plus VAT, as
                    // the sale charges it.
                    decimal fiyat = barkod != null && barkod.Fiyat.GetValueOrDefault() > 0
                        ? barkod.Fiyat.Value
                        : Math.Round(Erp.SatisFiyatGetir(malzeme.MalzemeId, DateTime.Now, 1, FormMenu.OnTanimliCari, "", "", "", "", "", "", "") * (1 + (malzeme.Kdv ?? 0) / 100), 2, MidpointRounding.AwayFromZero);
                    labelControlMalzeme.Text = malzeme.Adi;
                    // A result of zero or below shows "Fiyat Bulunamadı" in red. A barcode price
                    // is shown as stored, without VAT or rounding.
                    labelControlFiyat.Text = fiyat > 0 ? fiyat.ToString("N2") + " TL" : "Fiyat Bulunamadı";
                    labelControlFiyat.ForeColor = fiyat > 0 ? Color.DarkGreen : Color.Red;
                }
            }
            catch (Exception ex)
            {
                labelControlMalzeme.Text = okunan;
                // Any failure in the lookup, database errors included, lands here and is shown in
                // red.
                labelControlFiyat.Text = "Hata: " + ex.Message;
                labelControlFiyat.ForeColor = Color.Red;
            }
            finally
            {
                textEditBarkod.Text = "";
                textEditBarkod.Focus();
                // Stopping before starting restarts the countdown, so the result stays for the
                // full interval after the latest scan.
                timerTemizle.Stop();
                timerTemizle.Start();
            }
        }

        private void textEditBarkod_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                Goster(textEditBarkod.Text);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void timerTemizle_Tick(object sender, EventArgs e)
        {
            // The timer stops itself, so the labels clear once and stay empty until the next scan.
            timerTemizle.Stop();
            labelControlMalzeme.Text = "";
            labelControlFiyat.Text = "";
        }

        private void FormFiyatGorEkrani_Shown(object sender, EventArgs e)
        {
            textEditBarkod.Focus();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // The timer is stopped so no pending clear fires after close. Only a modeless instance
            // ends the program, because a ShowDialog caller takes control back.
            timerTemizle.Stop();
            // With SadeceFiyatGor the menu is hidden behind this screen, so nothing else is left open.
            if (FormMenu.SadeceFiyatGor && Modal == false)
                Application.Exit();
        }

        /// <summary>
        /// The 15000 ms interval set here is how long a result stays on screen.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            labelControlBaslik.Appearance.Font = new Font("Segoe UI", 20F, FontStyle.Bold);
            labelControlBaslik.Location = new Point(20, 15);
            labelControlBaslik.Name = "labelControlBaslik";
            labelControlBaslik.AutoSize = true;
            labelControlBaslik.Text = "Fiyat Gör - Barkodu Okutunuz";
            textEditBarkod.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textEditBarkod.Font = new Font("Segoe UI", 20F);
            textEditBarkod.Location = new Point(20, 70);
            textEditBarkod.Name = "textEditBarkod";
            textEditBarkod.Size = new Size(760, 44);
            textEditBarkod.KeyDown += textEditBarkod_KeyDown;
            labelControlMalzeme.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            labelControlMalzeme.Appearance.Font = new Font("Segoe UI", 26F, FontStyle.Bold);
            labelControlMalzeme.AutoSize = false;
            labelControlMalzeme.Location = new Point(20, 140);
            labelControlMalzeme.Name = "labelControlMalzeme";
            labelControlMalzeme.Size = new Size(760, 110);
            labelControlMalzeme.Text = "";
            labelControlFiyat.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            labelControlFiyat.Appearance.Font = new Font("Segoe UI", 48F, FontStyle.Bold);
            labelControlFiyat.AutoSize = false;
            labelControlFiyat.Location = new Point(20, 260);
            labelControlFiyat.Name = "labelControlFiyat";
            labelControlFiyat.Size = new Size(760, 110);
            labelControlFiyat.Text = "";
            timerTemizle.Interval = 15000;
            timerTemizle.Tick += timerTemizle_Tick;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(800, 400);
            Controls.Add(labelControlFiyat);
            Controls.Add(labelControlMalzeme);
            Controls.Add(textEditBarkod);
            Controls.Add(labelControlBaslik);
            KeyPreview = true;
            Name = "FormFiyatGorEkrani";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Fiyat Gör";
            Shown += FormFiyatGorEkrani_Shown;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
