/*
 * A modal touch-screen dialog takes a discount for a bill either as a percentage or as an amount
 * and returns both as a pair. The static ShowBox stores the total and the rate cap in static
 * fields, prefills the two boxes from any existing discount, shows the form and, after it closes,
 * returns the new pair only when a TAMAM click passed its checks. While the dialog is open, the
 * two EditValueChanged handlers keep each box and its hint label in step with the other, and the
 * isUpdating flag stops their writes from bouncing back. The keypad and preset buttons write text
 * into a box and leave the arithmetic to those handlers. simpleButtonTamam_Click does the final
 * parsing, clamping and cap check and writes the result to the static fields that ShowBox reads.
 */
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace ObdaRia.Restaurant
{
    public class FormRestaurantIndirimGir : XtraForm
    {
        /// <summary>
        /// The static ShowBox and the instance event handlers share these static fields. Every
        /// ShowBox call replaces the form instance and overwrites the total, the cap and the
        /// discount pair, so the values always belong to the most recent dialog.
        /// </summary>
        private static FormRestaurantIndirimGir newIndirimGir;
        private static decimal indirimOrani;
        private static decimal indirimTutari;
        /// <summary>
        /// genelTutar is the bill total that rates and amounts are measured against.
        /// maxIndirimOrani is the cap in percent, checked by both handlers and by TAMAM.
        /// </summary>
        private static decimal genelTutar;
        private static decimal maxIndirimOrani;

        /// <summary>
        /// Records which box the keypad writes to: true for the amount box, false for the rate box.
        /// The Enter handlers and the preset buttons set it, and keypad presses read it rather than
        /// checking focus at click time, so a press still reaches the last box entered.
        /// </summary>
        private bool aktifAlanTutar = true;
        /// <summary>
        /// Raised around each programmatic write into the other box. Each EditValueChanged handler
        /// returns at once while it is set, so such a write cannot trigger a recalculation back the
        /// other way.
        /// </summary>
        private bool isUpdating = false;
        /// <summary>
        /// Set only by a TAMAM click that passes every check. ShowBox reads it after ShowDialog to
        /// choose between the new pair and the values it captured before showing.
        /// </summary>
        private bool tamamBasildi = false;
        /// <summary>
        /// The amount handler sets this just before it writes the derived rate and clears it right
        /// after. The rate handler skips rewriting the amount box while it is true.
        /// </summary>
        private bool tutarGirildi = false;

        private System.ComponentModel.IContainer components;
        private LabelControl labelMevcutTutar;
        private LabelControl labelMaxIndirim;
        private LabelControl labelOran;
        private LabelControl labelTutar;
        private TextEdit textEditOran;
        private TextEdit textEditTutar;
        private LabelControl labelOranKarşılığı;
        private LabelControl labelTutarKarşılığı;
        private SimpleButton simpleButtonTamam;
        private SimpleButton simpleButtonKapat;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;
        private SimpleButton simpleButton3;
        private SimpleButton simpleButton4;
        private SimpleButton simpleButton5;
        private SimpleButton simpleButton6;
        private SimpleButton simpleButton7;
        private SimpleButton simpleButton8;
        private SimpleButton simpleButton9;
        private SimpleButton simpleButton0;
        private SimpleButton simpleButtonVirgul;
        private SimpleButton simpleButtonTemizle;
        private SimpleButton simpleButtonOran1;
        private SimpleButton simpleButtonOran5;
        private SimpleButton simpleButtonOran10;
        private SimpleButton simpleButtonOran20;
        private SimpleButton simpleButtonOran50;
        private SimpleButton simpleButtonOran100;
        private SimpleButton simpleButtonOran200;

        public FormRestaurantIndirimGir()
        {
            this.InitializeComponent();
            // This changes CurrentUICulture on the calling thread, and the change stays after the
            // form closes. Number formats such as N2 and N4 below follow CurrentCulture, which
            // this line leaves unchanged.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("tr");
            this.Load += new EventHandler(this.FormRestaurantIndirimGir_Load);
        }

        private void FormRestaurantIndirimGir_Load(object sender, EventArgs e)
        {
            // Each showing starts with the keypad aimed at the amount box. The Shown handler in
            // ShowBox repeats this and also moves focus there.
            aktifAlanTutar = true;
        }

        /// <summary>
        /// Returns (rate, amount). It gives the new pair when TAMAM succeeds, the starting pair
        /// derived below when the dialog closes any other way, and (0, 0) when an exception is
        /// caught. Rates are percentages, so 10% of a 250 total comes back as (10, 25).
        /// </summary>
        public static (decimal oran, decimal tutar) ShowBox(
          decimal mevcutTutar,
          decimal maksimumIndirimOrani,
          decimal mevcutIndirimTutari = 0M)
        {
            try
            {
                FormRestaurantIndirimGir.newIndirimGir = new FormRestaurantIndirimGir();
                FormRestaurantIndirimGir.genelTutar = mevcutTutar;
                FormRestaurantIndirimGir.maxIndirimOrani = maksimumIndirimOrani;

                if (mevcutIndirimTutari > 0M)
                {
                    FormRestaurantIndirimGir.indirimTutari = mevcutIndirimTutari;
                    // The starting rate comes from the existing amount: 30 of 200 gives 15. With a
                    // zero total this division throws, and the catch below returns (0, 0).
                    FormRestaurantIndirimGir.indirimOrani = mevcutIndirimTutari / mevcutTutar * 100M;
                }
                else
                {
                    FormRestaurantIndirimGir.indirimOrani = 0M;
                    FormRestaurantIndirimGir.indirimTutari = 0M;
                }

                FormRestaurantIndirimGir.newIndirimGir.labelMevcutTutar.Text =
                    string.Format("Mevcut Tutar: {0:N2} TL", FormRestaurantIndirimGir.genelTutar);

                FormRestaurantIndirimGir.newIndirimGir.labelMaxIndirim.Text =
                    string.Format("Maksimum İndirim Oranı: %{0}", FormRestaurantIndirimGir.maxIndirimOrani);

                // Only a positive existing discount is prefilled. Otherwise both boxes and both
                // hint labels start empty.
                if (FormRestaurantIndirimGir.indirimTutari > 0M)
                {
                    // The amount is written first. The rate text and both hint labels written next
                    // come from the stored pair.
                    FormRestaurantIndirimGir.newIndirimGir.textEditTutar.Text =
                        FormRestaurantIndirimGir.indirimTutari.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).Replace(".", ",");

                    // N4 formats with the thread's current culture. The two trims drop trailing
                    // zeros and then a trailing comma, so 12,5000 becomes 12,5 and 10,0000 becomes
                    // 10. Removing a trailing comma assumes the culture uses a comma as its
                    // decimal separator.
                    string str1 = FormRestaurantIndirimGir.indirimOrani.ToString("N4")
                      .TrimEnd('0').TrimEnd(',');
                    if (string.IsNullOrEmpty(str1) || str1 == ",") str1 = "0";
                    FormRestaurantIndirimGir.newIndirimGir.textEditOran.Text = str1;

                    string str2 = FormRestaurantIndirimGir.indirimOrani.ToString("N4")
                      .TrimEnd('0').TrimEnd(',');
                    if (string.IsNullOrEmpty(str2) || str2 == ",") str2 = "0";

                    // labelTutarKarşılığı sits under the amount box and labelOranKarşılığı under
                    // the rate box. Each label therefore shows the value that matches the box
                    // above it.
                    FormRestaurantIndirimGir.newIndirimGir.labelTutarKarşılığı.Text =
                        string.Format("Oran Karşılığı: %{0}", str2);
                    FormRestaurantIndirimGir.newIndirimGir.labelOranKarşılığı.Text =
                        string.Format("Tutar Karşılığı: {0:N2} TL", FormRestaurantIndirimGir.indirimTutari);
                }
                else
                {
                    FormRestaurantIndirimGir.newIndirimGir.textEditOran.Text = "";
                    FormRestaurantIndirimGir.newIndirimGir.textEditTutar.Text = "";
                    FormRestaurantIndirimGir.newIndirimGir.labelOranKarşılığı.Text = "";
                    FormRestaurantIndirimGir.newIndirimGir.labelTutarKarşılığı.Text = "";
                }

                FormRestaurantIndirimGir.newIndirimGir.tamamBasildi = false;

                // Runs once the form is visible. It focuses the amount box and selects any
                // prefilled text, so typing on a keyboard replaces that text; keypad presses still
                // append, because AddDigit always adds to the end.
                FormRestaurantIndirimGir.newIndirimGir.Shown += (EventHandler)((s, e) =>
                {
                    FormRestaurantIndirimGir.newIndirimGir.aktifAlanTutar = true;
                    FormRestaurantIndirimGir.newIndirimGir.textEditTutar.Focus();

                    if (!string.IsNullOrWhiteSpace(FormRestaurantIndirimGir.newIndirimGir.textEditTutar.Text))
                        FormRestaurantIndirimGir.newIndirimGir.textEditTutar.SelectAll();
                });

                // The pair is captured before showing because TAMAM can write the static fields
                // and then stop at its cap check with the dialog still open. A later cancel must
                // still return the values from before the dialog.
                decimal oldOran = FormRestaurantIndirimGir.indirimOrani;
                decimal oldTutar = FormRestaurantIndirimGir.indirimTutari;

                FormRestaurantIndirimGir.newIndirimGir.ShowDialog();

                // The choice rests on tamamBasildi, not on the DialogResult that ShowDialog
                // returns.
                if (!FormRestaurantIndirimGir.newIndirimGir.tamamBasildi)
                    return (oldOran, oldTutar);

                return (FormRestaurantIndirimGir.indirimOrani, FormRestaurantIndirimGir.indirimTutari);
            }
            catch (Exception ex)
            {
                // Any exception during setup or while the dialog runs is reported through
                // FormMesaj. The caller then receives a zero discount, not the previous one.
                FormMesaj.ShowBox("Hata: " + ex.Message, FormMesaj.MesajTuru.Hata);
                return (0M, 0M);
            }
        }

        private void simpleButtonKapat_Click(object sender, EventArgs e)
        {
            // Cancelling leaves tamamBasildi false, so ShowBox returns the captured pair whatever
            // the static fields now hold.
            tamamBasildi = false;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Validates both boxes and writes the final pair. A rate above the cap, or an amount whose
        /// rate is above the cap, shows an error and returns with the dialog still open.
        /// </summary>
        private void simpleButtonTamam_Click(object sender, EventArgs e)
        {
            decimal orani = 0M;
            decimal tutar = 0M;

            if (!string.IsNullOrWhiteSpace(textEditOran.Text))
            {
                // The comma becomes a dot and the text is parsed with the invariant culture, so
                // 12,5 and 12.5 both read as 12.5. Text that still fails to parse, such as 1,2,3,
                // counts as no rate.
                if (decimal.TryParse(textEditOran.Text.Replace(",", "."),
                    System.Globalization.NumberStyles.Any,
                    System.Globalization.CultureInfo.InvariantCulture,
                    out orani))
                {
                    // The cap is checked before clamping, so the cap rejects any rate above it.
                    // The 0 to 100 clamp only changes negative rates, or rates between 100 and a
                    // cap above 100.
                    if (orani > maxIndirimOrani)
                    {
                        FormMesaj.ShowBox(string.Format("Maksimum indirim oranı %{0} olabilir!", maxIndirimOrani), FormMesaj.MesajTuru.Hata);
                        return;
                    }
                    if (orani < 0M) orani = 0M;
                    if (orani > 100M) orani = 100M;
                }
                else
                {
                    orani = 0M;
                }
            }

            if (!string.IsNullOrWhiteSpace(textEditTutar.Text))
            {
                if (decimal.TryParse(textEditTutar.Text.Replace(",", "."),
                    System.Globalization.NumberStyles.Any,
                    System.Globalization.CultureInfo.InvariantCulture,
                    out tutar))
                {
                    if (tutar < 0M) tutar = 0M;
                    // The amount is clamped to the total. With a zero total the amount becomes 0,
                    // so the division in the amount branch below never runs with a zero divisor.
                    if (tutar > FormRestaurantIndirimGir.genelTutar) tutar = FormRestaurantIndirimGir.genelTutar;
                }
                else
                {
                    tutar = 0M;
                }
            }

            // A positive rate wins over the amount, and the amount is recomputed from it: total
            // 250 at rate 10 gives 25. The amount handler also fills the rate box, so a typed
            // amount normally arrives here as its rate rounded to four decimals. With a
            // comma-decimal culture, total 300 and amount 100 give rate text 33,3333 and a stored
            // amount of 99.9999.
            if (orani > 0M)
            {
                FormRestaurantIndirimGir.indirimOrani = orani;
                FormRestaurantIndirimGir.indirimTutari =
                    FormRestaurantIndirimGir.genelTutar * orani / 100M;
            }
            else if (tutar > 0M)
            {
                // Reached only when the rate box yields no positive rate. Total 200 and amount 30
                // give rate 15.
                FormRestaurantIndirimGir.indirimTutari = tutar;
                FormRestaurantIndirimGir.indirimOrani =
                    tutar / FormRestaurantIndirimGir.genelTutar * 100M;

                // The static fields are already overwritten when this check fails.
                if (FormRestaurantIndirimGir.indirimOrani > maxIndirimOrani)
                {
                    FormMesaj.ShowBox(
                        string.Format("Girilen tutar maksimum indirim oranını (%{0}) aşıyor!", maxIndirimOrani),
                        FormMesaj.MesajTuru.Hata);
                    return;
                }
            }
            else
            {
                // Neither box gives a positive value, so TAMAM confirms a zero discount.
                FormRestaurantIndirimGir.indirimOrani = 0M;
                FormRestaurantIndirimGir.indirimTutari = 0M;
            }

            tamamBasildi = true;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Keeps the amount box and the hint labels in step with the rate box. A failed parse
        /// changes nothing, so a half-typed value keeps the previous labels.
        /// </summary>
        private void textEditOran_EditValueChanged(object sender, EventArgs e)
        {
            if (isUpdating) return;

            if (string.IsNullOrWhiteSpace(textEditOran.Text))
            {
                labelOranKarşılığı.Text = "";
                labelTutarKarşılığı.Text = "";

                // Clearing the rate also clears the amount. The write is guarded by isUpdating so
                // the amount handler does not react to it.
                if (!tutarGirildi)
                {
                    isUpdating = true;
                    textEditTutar.Text = "";
                    isUpdating = false;
                }
                return;
            }

            string text = textEditOran.Text.Replace(",", ".");
            decimal oran = 0M;
            if (decimal.TryParse(text,
                System.Globalization.NumberStyles.Any,
                System.Globalization.CultureInfo.InvariantCulture,
                out oran))
            {
                // A rate above the cap shows a red message under the rate box and returns before
                // any write, so the amount box keeps its previous value. With a cap of 20, the 50
                // preset shows only this message.
                if (oran > maxIndirimOrani)
                {
                    labelOranKarşılığı.Text = string.Format("Maksimum %{0} olabilir!", maxIndirimOrani);
                    labelOranKarşılığı.ForeColor = Color.Red;
                    return;
                }

                // Total 250 at rate 10 gives a discount of 25 and a remaining total of 225.
                decimal tutar = genelTutar * oran / 100M;

                labelOranKarşılığı.Text = string.Format("İndirim Tutarı: {0:N2} TL", tutar);
                labelOranKarşılığı.ForeColor = Color.Black;

                decimal kalanTutar = genelTutar - tutar;
                labelTutarKarşılığı.Text = string.Format("Kalan Tutar: {0:N2} TL", kalanTutar);
                labelTutarKarşılığı.ForeColor = Color.Black;

                if (!tutarGirildi)
                {
                    isUpdating = true;
                    // This text has two decimals with a comma and no group separators, so the
                    // amount handler can parse it after further keypad edits.
                    textEditTutar.Text = tutar.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).Replace(".", ",");
                    isUpdating = false;
                }
            }
        }

        /// <summary>
        /// Keeps the rate box and the hint labels in step with the amount box. The derived rate is
        /// written back into the rate box, so an in-range amount leaves both boxes filled.
        /// </summary>
        private void textEditTutar_EditValueChanged(object sender, EventArgs e)
        {
            if (isUpdating) return;

            if (string.IsNullOrWhiteSpace(textEditTutar.Text))
            {
                labelTutarKarşılığı.Text = "";
                labelOranKarşılığı.Text = "";

                // Clearing the amount always clears the rate. The write is guarded so the rate
                // handler does not run its own clearing branch.
                isUpdating = true;
                textEditOran.Text = "";
                isUpdating = false;
                return;
            }

            string text = textEditTutar.Text.Replace(",", ".");
            decimal tutar = 0M;
            if (decimal.TryParse(text,
                System.Globalization.NumberStyles.Any,
                System.Globalization.CultureInfo.InvariantCulture,
                out tutar))
            {
                // The rate field is emptied first and refilled only for an amount within range.
                isUpdating = true;
                textEditOran.Text = "";
                isUpdating = false;

                // Each out-of-range case shows its message under the amount field and leaves the
                // rate field empty.
                if (tutar > genelTutar)
                {
                    labelTutarKarşılığı.Text = string.Format("Maksimum {0:N2} TL olabilir!", genelTutar);
                    labelTutarKarşılığı.ForeColor = Color.Red;
                    labelOranKarşılığı.Text = "";
                    return;
                }

                if (tutar < 0M)
                {
                    labelTutarKarşılığı.Text = "Negatif değer olamaz!";
                    labelTutarKarşılığı.ForeColor = Color.Red;
                    labelOranKarşılığı.Text = "";
                    return;
                }

                decimal oran = 0M;
                // The guard avoids dividing by zero. A zero total reaches it only with a zero
                // amount, because any positive amount already failed the check above. Total 200
                // and amount 30 give rate 15 and a remaining total of 170.
                if (genelTutar > 0M) oran = tutar / genelTutar * 100M;

                if (oran > maxIndirimOrani)
                {
                    labelTutarKarşılığı.Text =
                        string.Format("Oran Karşılığı: %{0:N2} (Maksimum %{1} olabilir!)", oran, maxIndirimOrani);
                    labelTutarKarşılığı.ForeColor = Color.Red;
                    labelOranKarşılığı.Text = "";
                    return;
                }

                // Trimming the whole formatted label strips the N4 rate's trailing zeros, so
                // 15,0000 shows as %15.
                labelTutarKarşılığı.Text = string.Format("Oran Karşılığı: %{0:N4}", oran).TrimEnd('0').TrimEnd(',');
                labelTutarKarşılığı.ForeColor = Color.Black;

                decimal kalanTutar = genelTutar - tutar;
                labelOranKarşılığı.Text = string.Format("Kalan Tutar: {0:N2} TL", kalanTutar);
                labelOranKarşılığı.ForeColor = Color.Black;

                tutarGirildi = true;

                isUpdating = true;

                // The rate text uses the same trimmed N4 form as the prefill in ShowBox, so it is
                // rounded to four decimals. TAMAM parses this text, not the exact quotient.
                string str = oran.ToString("N4").TrimEnd('0').TrimEnd(',');
                if (string.IsNullOrEmpty(str) || str == ",") str = "0";
                textEditOran.Text = str;

                isUpdating = false;
                tutarGirildi = false;
            }
        }

        /// <summary>
        /// Each digit button, and the comma button below, appends its character to the box chosen
        /// by aktifAlanTutar.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e) => this.AddDigit("1");

        private void simpleButton2_Click(object sender, EventArgs e) => this.AddDigit("2");

        private void simpleButton3_Click(object sender, EventArgs e) => this.AddDigit("3");

        private void simpleButton4_Click(object sender, EventArgs e) => this.AddDigit("4");

        private void simpleButton5_Click(object sender, EventArgs e) => this.AddDigit("5");

        private void simpleButton6_Click(object sender, EventArgs e) => this.AddDigit("6");

        private void simpleButton7_Click(object sender, EventArgs e) => this.AddDigit("7");

        private void simpleButton8_Click(object sender, EventArgs e) => this.AddDigit("8");

        private void simpleButton9_Click(object sender, EventArgs e) => this.AddDigit("9");

        private void simpleButton0_Click(object sender, EventArgs e) => this.AddDigit("0");

        private void simpleButtonVirgul_Click(object sender, EventArgs e) => this.AddDigit(",");

        /// <summary>
        /// Clears only the box the keypad writes to. If the clear raises EditValueChanged, that
        /// box's empty branch also empties the other box.
        /// </summary>
        private void simpleButtonTemizle_Click(object sender, EventArgs e)
        {
            if (aktifAlanTutar)
            {
                textEditTutar.Text = "";
                textEditTutar.Focus();
            }
            else
            {
                textEditOran.Text = "";
                textEditOran.Focus();
            }
        }

        private void textEditTutar_Enter(object sender, EventArgs e) => aktifAlanTutar = true;

        private void textEditOran_Enter(object sender, EventArgs e) => aktifAlanTutar = false;

        /// <summary>
        /// Appends to the end of the chosen box and puts the caret after the new character.
        /// Focusing the box runs its Enter handler, which points aktifAlanTutar at the same box. A
        /// comma typed into an empty box does not parse, so the handlers leave the labels unchanged
        /// until a digit follows.
        /// </summary>
        private void AddDigit(string digit)
        {
            if (aktifAlanTutar)
            {
                if (string.IsNullOrWhiteSpace(textEditTutar.Text))
                    textEditTutar.Text = digit;
                else
                    textEditTutar.Text += digit;

                textEditTutar.Focus();
                textEditTutar.Select(textEditTutar.Text.Length, 0);
            }
            else
            {
                if (string.IsNullOrWhiteSpace(textEditOran.Text))
                    textEditOran.Text = digit;
                else
                    textEditOran.Text += digit;

                textEditOran.Focus();
                textEditOran.Select(textEditOran.Text.Length, 0);
            }
        }

        /// <summary>
        /// Presets point the keypad at the rate box, replace its text and call the rate handler
        /// directly. The handler ignores its arguments, so null works, and a second run after the
        /// text write gives the same result. A keypad digit pressed after a preset appends to it,
        /// so 10 followed by 5 becomes 105.
        /// </summary>
        private void simpleButtonOran1_Click(object sender, EventArgs e)
        {
            aktifAlanTutar = false;
            textEditOran.Text = "1";
            textEditOran.Focus();
            textEditOran.SelectAll();
            textEditOran_EditValueChanged(null, null);
        }

        private void simpleButtonOran5_Click(object sender, EventArgs e)
        {
            aktifAlanTutar = false;
            textEditOran.Text = "5";
            textEditOran.Focus();
            textEditOran.SelectAll();
            textEditOran_EditValueChanged(null, null);
        }

        private void simpleButtonOran10_Click(object sender, EventArgs e)
        {
            aktifAlanTutar = false;
            textEditOran.Text = "10";
            textEditOran.Focus();
            textEditOran.SelectAll();
            textEditOran_EditValueChanged(null, null);
        }

        private void simpleButtonOran20_Click(object sender, EventArgs e)
        {
            aktifAlanTutar = false;
            textEditOran.Text = "20";
            textEditOran.Focus();
            textEditOran.SelectAll();
            textEditOran_EditValueChanged(null, null);
        }

        private void simpleButtonOran50_Click(object sender, EventArgs e)
        {
            aktifAlanTutar = false;
            textEditOran.Text = "50";
            textEditOran.Focus();
            textEditOran.SelectAll();
            textEditOran_EditValueChanged(null, null);
        }

        /// <summary>
        /// With a cap below 100, this preset only shows the cap message.
        /// </summary>
        private void simpleButtonOran100_Click(object sender, EventArgs e)
        {
            aktifAlanTutar = false;
            textEditOran.Text = "100";
            textEditOran.Focus();
            textEditOran.SelectAll();
            textEditOran_EditValueChanged(null, null);
        }

        private void simpleButtonOran200_Click(object sender, EventArgs e)
        {
            // gizli/disabled
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls and connects the buttons and boxes to their handlers.
        /// simpleButtonOran200 is added disabled and hidden, with no Click handler. The form has no
        /// title bar or close box, so TAMAM and İPTAL are the buttons that close it.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelMevcutTutar = new LabelControl();
            this.labelMaxIndirim = new LabelControl();
            this.labelOran = new LabelControl();
            this.labelTutar = new LabelControl();
            this.textEditOran = new TextEdit();
            this.textEditTutar = new TextEdit();
            this.labelOranKarşılığı = new LabelControl();
            this.labelTutarKarşılığı = new LabelControl();
            this.simpleButtonTamam = new SimpleButton();
            this.simpleButtonKapat = new SimpleButton();
            this.simpleButton1 = new SimpleButton();
            this.simpleButton2 = new SimpleButton();
            this.simpleButton3 = new SimpleButton();
            this.simpleButton4 = new SimpleButton();
            this.simpleButton5 = new SimpleButton();
            this.simpleButton6 = new SimpleButton();
            this.simpleButton7 = new SimpleButton();
            this.simpleButton8 = new SimpleButton();
            this.simpleButton9 = new SimpleButton();
            this.simpleButton0 = new SimpleButton();
            this.simpleButtonVirgul = new SimpleButton();
            this.simpleButtonTemizle = new SimpleButton();
            this.simpleButtonOran1 = new SimpleButton();
            this.simpleButtonOran5 = new SimpleButton();
            this.simpleButtonOran10 = new SimpleButton();
            this.simpleButtonOran20 = new SimpleButton();
            this.simpleButtonOran50 = new SimpleButton();
            this.simpleButtonOran100 = new SimpleButton();
            this.simpleButtonOran200 = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.textEditOran.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTutar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelMevcutTutar
            // 
            this.labelMevcutTutar.Appearance.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.labelMevcutTutar.Appearance.Options.UseFont = true;
            this.labelMevcutTutar.Location = new Point(7, 15);
            this.labelMevcutTutar.Margin = new Padding(4);
            this.labelMevcutTutar.Name = "labelMevcutTutar";
            this.labelMevcutTutar.Size = new Size(141, 24);
            this.labelMevcutTutar.TabIndex = 0;
            this.labelMevcutTutar.Text = "Mevcut Tutar:";
            // 
            // labelMaxIndirim
            // 
            this.labelMaxIndirim.Appearance.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.labelMaxIndirim.Appearance.Options.UseFont = true;
            this.labelMaxIndirim.Location = new Point(7, 46);
            this.labelMaxIndirim.Margin = new Padding(4);
            this.labelMaxIndirim.Name = "labelMaxIndirim";
            this.labelMaxIndirim.Size = new Size(259, 24);
            this.labelMaxIndirim.TabIndex = 1;
            this.labelMaxIndirim.Text = "Maksimum İndirim Oranı:";
            // 
            // labelOran
            // 
            this.labelOran.Appearance.Font = new Font("Tahoma", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.labelOran.Appearance.Options.UseFont = true;
            this.labelOran.Location = new Point(7, 92);
            this.labelOran.Margin = new Padding(4);
            this.labelOran.Name = "labelOran";
            this.labelOran.Size = new Size(183, 23);
            this.labelOran.TabIndex = 2;
            this.labelOran.Text = "İndirim Oranı (%):";
            // 
            // labelTutar
            // 
            this.labelTutar.Appearance.Font = new Font("Tahoma", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.labelTutar.Appearance.Options.UseFont = true;
            this.labelTutar.Location = new Point(7, 153);
            this.labelTutar.Margin = new Padding(4);
            this.labelTutar.Name = "labelTutar";
            this.labelTutar.Size = new Size(141, 23);
            this.labelTutar.TabIndex = 3;
            this.labelTutar.Text = "İndirim Tutarı:";
            // 
            // textEditOran
            // 
            this.textEditOran.EditValue = "";
            this.textEditOran.Location = new Point(190, 82);
            this.textEditOran.Margin = new Padding(4);
            this.textEditOran.Name = "textEditOran";
            this.textEditOran.Properties.Appearance.Font = new Font("Tahoma", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.textEditOran.Properties.Appearance.Options.UseFont = true;
            this.textEditOran.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditOran.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEditOran.Size = new Size(354, 42);
            this.textEditOran.TabIndex = 4;
            this.textEditOran.EditValueChanged += new EventHandler(this.textEditOran_EditValueChanged);
            this.textEditOran.Enter += new EventHandler(this.textEditOran_Enter);
            // 
            // textEditTutar
            // 
            this.textEditTutar.EditValue = "";
            this.textEditTutar.Location = new Point(190, 149);
            this.textEditTutar.Margin = new Padding(4);
            this.textEditTutar.Name = "textEditTutar";
            this.textEditTutar.Properties.Appearance.Font = new Font("Tahoma", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.textEditTutar.Properties.Appearance.Options.UseFont = true;
            this.textEditTutar.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditTutar.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEditTutar.Size = new Size(354, 42);
            this.textEditTutar.TabIndex = 5;
            this.textEditTutar.EditValueChanged += new EventHandler(this.textEditTutar_EditValueChanged);
            this.textEditTutar.Enter += new EventHandler(this.textEditTutar_Enter);
            // 
            // labelOranKarşılığı
            // 
            this.labelOranKarşılığı.Appearance.Font = new Font("Tahoma", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.labelOranKarşılığı.Appearance.ForeColor = Color.Black;
            this.labelOranKarşılığı.Appearance.Options.UseFont = true;
            this.labelOranKarşılığı.Appearance.Options.UseForeColor = true;
            this.labelOranKarşılığı.Location = new Point(190, 126);
            this.labelOranKarşılığı.Margin = new Padding(4);
            this.labelOranKarşılığı.Name = "labelOranKarşılığı";
            this.labelOranKarşılığı.Size = new Size(0, 21);
            this.labelOranKarşılığı.TabIndex = 6;
            // 
            // labelTutarKarşılığı
            // 
            this.labelTutarKarşılığı.Appearance.Font = new Font("Tahoma", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.labelTutarKarşılığı.Appearance.ForeColor = Color.Black;
            this.labelTutarKarşılığı.Appearance.Options.UseFont = true;
            this.labelTutarKarşılığı.Appearance.Options.UseForeColor = true;
            this.labelTutarKarşılığı.Location = new Point(190, 193);
            this.labelTutarKarşılığı.Margin = new Padding(4);
            this.labelTutarKarşılığı.Name = "labelTutarKarşılığı";
            this.labelTutarKarşılığı.Size = new Size(0, 21);
            this.labelTutarKarşılığı.TabIndex = 7;
            // 
            // simpleButtonTamam
            // 
            this.simpleButtonTamam.Appearance.BackColor = Color.FromArgb(192, 0, 0);
            this.simpleButtonTamam.Appearance.BackColor2 = Color.LightCoral;
            this.simpleButtonTamam.Appearance.BorderColor = Color.White;
            this.simpleButtonTamam.Appearance.Font = new Font("Tahoma", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.simpleButtonTamam.Appearance.ForeColor = Color.White;
            this.simpleButtonTamam.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.simpleButtonTamam.Appearance.Options.UseBackColor = true;
            this.simpleButtonTamam.Appearance.Options.UseBorderColor = true;
            this.simpleButtonTamam.Appearance.Options.UseFont = true;
            this.simpleButtonTamam.Appearance.Options.UseForeColor = true;
            this.simpleButtonTamam.ButtonStyle = BorderStyles.NoBorder;
            this.simpleButtonTamam.Location = new Point(190, 606);
            this.simpleButtonTamam.LookAndFeel.SkinName = "Office 2010 Blue";
            this.simpleButtonTamam.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButtonTamam.Margin = new Padding(4);
            this.simpleButtonTamam.Name = "simpleButtonTamam";
            this.simpleButtonTamam.Size = new Size(186, 82);
            this.simpleButtonTamam.TabIndex = 8;
            this.simpleButtonTamam.Text = "TAMAM";
            this.simpleButtonTamam.Click += new EventHandler(this.simpleButtonTamam_Click);
            // 
            // simpleButtonKapat
            // 
            this.simpleButtonKapat.Appearance.BackColor = Color.Gray;
            this.simpleButtonKapat.Appearance.BackColor2 = Color.DarkGray;
            this.simpleButtonKapat.Appearance.BorderColor = Color.White;
            this.simpleButtonKapat.Appearance.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.simpleButtonKapat.Appearance.ForeColor = Color.White;
            this.simpleButtonKapat.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.simpleButtonKapat.Appearance.Options.UseBackColor = true;
            this.simpleButtonKapat.Appearance.Options.UseBorderColor = true;
            this.simpleButtonKapat.Appearance.Options.UseFont = true;
            this.simpleButtonKapat.Appearance.Options.UseForeColor = true;
            this.simpleButtonKapat.ButtonStyle = BorderStyles.NoBorder;
            this.simpleButtonKapat.Location = new Point(383, 606);
            this.simpleButtonKapat.Margin = new Padding(4);
            this.simpleButtonKapat.Name = "simpleButtonKapat";
            this.simpleButtonKapat.Size = new Size(161, 82);
            this.simpleButtonKapat.TabIndex = 9;
            this.simpleButtonKapat.Text = "İPTAL";
            this.simpleButtonKapat.Click += new EventHandler(this.simpleButtonKapat_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Appearance.Font = new Font("Tahoma", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.simpleButton1.Appearance.Options.UseFont = true;
            this.simpleButton1.Location = new Point(190, 246);
            this.simpleButton1.LookAndFeel.SkinName = "Liquid Sky";
            this.simpleButton1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButton1.Margin = new Padding(4);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new Size(113, 82);
            this.simpleButton1.TabIndex = 10;
            this.simpleButton1.Text = "1";
            this.simpleButton1.Click += new EventHandler(this.simpleButton1_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Appearance.Font = new Font("Tahoma", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.simpleButton2.Appearance.Options.UseFont = true;
            this.simpleButton2.Location = new Point(310, 246);
            this.simpleButton2.LookAndFeel.SkinName = "Liquid Sky";
            this.simpleButton2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButton2.Margin = new Padding(4);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new Size(113, 82);
            this.simpleButton2.TabIndex = 11;
            this.simpleButton2.Text = "2";
            this.simpleButton2.Click += new EventHandler(this.simpleButton2_Click);
            // 
            // simpleButton3
            // 
            this.simpleButton3.Appearance.Font = new Font("Tahoma", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.simpleButton3.Appearance.Options.UseFont = true;
            this.simpleButton3.Location = new Point(430, 246);
            this.simpleButton3.LookAndFeel.SkinName = "Liquid Sky";
            this.simpleButton3.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButton3.Margin = new Padding(4);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new Size(113, 82);
            this.simpleButton3.TabIndex = 12;
            this.simpleButton3.Text = "3";
            this.simpleButton3.Click += new EventHandler(this.simpleButton3_Click);
            // 
            // simpleButton4
            // 
            this.simpleButton4.Appearance.Font = new Font("Tahoma", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.simpleButton4.Appearance.Options.UseFont = true;
            this.simpleButton4.Location = new Point(190, 336);
            this.simpleButton4.LookAndFeel.SkinName = "Liquid Sky";
            this.simpleButton4.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButton4.Margin = new Padding(4);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Size = new Size(113, 82);
            this.simpleButton4.TabIndex = 13;
            this.simpleButton4.Text = "4";
            this.simpleButton4.Click += new EventHandler(this.simpleButton4_Click);
            // 
            // simpleButton5
            // 
            this.simpleButton5.Appearance.Font = new Font("Tahoma", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.simpleButton5.Appearance.Options.UseFont = true;
            this.simpleButton5.Location = new Point(310, 336);
            this.simpleButton5.LookAndFeel.SkinName = "Liquid Sky";
            this.simpleButton5.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButton5.Margin = new Padding(4);
            this.simpleButton5.Name = "simpleButton5";
            this.simpleButton5.Size = new Size(113, 82);
            this.simpleButton5.TabIndex = 14;
            this.simpleButton5.Text = "5";
            this.simpleButton5.Click += new EventHandler(this.simpleButton5_Click);
            // 
            // simpleButton6
            // 
            this.simpleButton6.Appearance.Font = new Font("Tahoma", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.simpleButton6.Appearance.Options.UseFont = true;
            this.simpleButton6.Location = new Point(430, 336);
            this.simpleButton6.LookAndFeel.SkinName = "Liquid Sky";
            this.simpleButton6.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButton6.Margin = new Padding(4);
            this.simpleButton6.Name = "simpleButton6";
            this.simpleButton6.Size = new Size(113, 82);
            this.simpleButton6.TabIndex = 15;
            this.simpleButton6.Text = "6";
            this.simpleButton6.Click += new EventHandler(this.simpleButton6_Click);
            // 
            // simpleButton7
            // 
            this.simpleButton7.Appearance.Font = new Font("Tahoma", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.simpleButton7.Appearance.Options.UseFont = true;
            this.simpleButton7.Location = new Point(190, 426);
            this.simpleButton7.LookAndFeel.SkinName = "Liquid Sky";
            this.simpleButton7.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButton7.Margin = new Padding(4);
            this.simpleButton7.Name = "simpleButton7";
            this.simpleButton7.Size = new Size(113, 82);
            this.simpleButton7.TabIndex = 16;
            this.simpleButton7.Text = "7";
            this.simpleButton7.Click += new EventHandler(this.simpleButton7_Click);
            // 
            // simpleButton8
            // 
            this.simpleButton8.Appearance.Font = new Font("Tahoma", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.simpleButton8.Appearance.Options.UseFont = true;
            this.simpleButton8.Location = new Point(310, 426);
            this.simpleButton8.LookAndFeel.SkinName = "Liquid Sky";
            this.simpleButton8.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButton8.Margin = new Padding(4);
            this.simpleButton8.Name = "simpleButton8";
            this.simpleButton8.Size = new Size(113, 82);
            this.simpleButton8.TabIndex = 17;
            this.simpleButton8.Text = "8";
            this.simpleButton8.Click += new EventHandler(this.simpleButton8_Click);
            // 
            // simpleButton9
            // 
            this.simpleButton9.Appearance.Font = new Font("Tahoma", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.simpleButton9.Appearance.Options.UseFont = true;
            this.simpleButton9.Location = new Point(430, 426);
            this.simpleButton9.LookAndFeel.SkinName = "Liquid Sky";
            this.simpleButton9.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButton9.Margin = new Padding(4);
            this.simpleButton9.Name = "simpleButton9";
            this.simpleButton9.Size = new Size(113, 82);
            this.simpleButton9.TabIndex = 18;
            this.simpleButton9.Text = "9";
            this.simpleButton9.Click += new EventHandler(this.simpleButton9_Click);
            // 
            // simpleButton0
            // 
            this.simpleButton0.Appearance.Font = new Font("Tahoma", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.simpleButton0.Appearance.Options.UseFont = true;
            this.simpleButton0.Location = new Point(310, 516);
            this.simpleButton0.LookAndFeel.SkinName = "Liquid Sky";
            this.simpleButton0.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButton0.Margin = new Padding(4);
            this.simpleButton0.Name = "simpleButton0";
            this.simpleButton0.Size = new Size(113, 82);
            this.simpleButton0.TabIndex = 19;
            this.simpleButton0.Text = "0";
            this.simpleButton0.Click += new EventHandler(this.simpleButton0_Click);
            // 
            // simpleButtonVirgul
            // 
            this.simpleButtonVirgul.Appearance.Font = new Font("Tahoma", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.simpleButtonVirgul.Appearance.Options.UseFont = true;
            this.simpleButtonVirgul.Location = new Point(190, 516);
            this.simpleButtonVirgul.LookAndFeel.SkinName = "Liquid Sky";
            this.simpleButtonVirgul.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButtonVirgul.Margin = new Padding(4);
            this.simpleButtonVirgul.Name = "simpleButtonVirgul";
            this.simpleButtonVirgul.Size = new Size(113, 82);
            this.simpleButtonVirgul.TabIndex = 20;
            this.simpleButtonVirgul.Text = ",";
            this.simpleButtonVirgul.Click += new EventHandler(this.simpleButtonVirgul_Click);
            // 
            // simpleButtonTemizle
            // 
            this.simpleButtonTemizle.Appearance.BackColor = Color.FromArgb(64, 64, 64);
            this.simpleButtonTemizle.Appearance.BackColor2 = Color.Gray;
            this.simpleButtonTemizle.Appearance.BorderColor = Color.FromArgb(0, 192, 0);
            this.simpleButtonTemizle.Appearance.Font = new Font("Tahoma", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.simpleButtonTemizle.Appearance.ForeColor = Color.White;
            this.simpleButtonTemizle.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.simpleButtonTemizle.Appearance.Options.UseBackColor = true;
            this.simpleButtonTemizle.Appearance.Options.UseBorderColor = true;
            this.simpleButtonTemizle.Appearance.Options.UseFont = true;
            this.simpleButtonTemizle.Appearance.Options.UseForeColor = true;
            this.simpleButtonTemizle.ButtonStyle = BorderStyles.NoBorder;
            this.simpleButtonTemizle.Location = new Point(430, 516);
            this.simpleButtonTemizle.LookAndFeel.SkinName = "Liquid Sky";
            this.simpleButtonTemizle.LookAndFeel.Style = LookAndFeelStyle.Office2003;
            this.simpleButtonTemizle.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButtonTemizle.Margin = new Padding(4);
            this.simpleButtonTemizle.Name = "simpleButtonTemizle";
            this.simpleButtonTemizle.Size = new Size(113, 82);
            this.simpleButtonTemizle.TabIndex = 21;
            this.simpleButtonTemizle.Text = "C";
            this.simpleButtonTemizle.Click += new EventHandler(this.simpleButtonTemizle_Click);
            // 
            // simpleButtonOran1
            // 
            this.simpleButtonOran1.Appearance.BackColor = Color.FromArgb(0, 192, 0);
            this.simpleButtonOran1.Appearance.BackColor2 = Color.Chartreuse;
            this.simpleButtonOran1.Appearance.BorderColor = Color.White;
            this.simpleButtonOran1.Appearance.Font = new Font("Tahoma", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.simpleButtonOran1.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.simpleButtonOran1.Appearance.Options.UseBackColor = true;
            this.simpleButtonOran1.Appearance.Options.UseBorderColor = true;
            this.simpleButtonOran1.Appearance.Options.UseFont = true;
            this.simpleButtonOran1.Location = new Point(14, 246);
            this.simpleButtonOran1.LookAndFeel.SkinName = "Pumpkin";
            this.simpleButtonOran1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButtonOran1.Margin = new Padding(4);
            this.simpleButtonOran1.Name = "simpleButtonOran1";
            this.simpleButtonOran1.Size = new Size(155, 58);
            this.simpleButtonOran1.TabIndex = 22;
            this.simpleButtonOran1.Text = "1";
            this.simpleButtonOran1.Click += new EventHandler(this.simpleButtonOran1_Click);
            // 
            // simpleButtonOran5
            // 
            this.simpleButtonOran5.Appearance.BackColor = Color.FromArgb(0, 192, 0);
            this.simpleButtonOran5.Appearance.BackColor2 = Color.Chartreuse;
            this.simpleButtonOran5.Appearance.BorderColor = Color.White;
            this.simpleButtonOran5.Appearance.Font = new Font("Tahoma", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.simpleButtonOran5.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.simpleButtonOran5.Appearance.Options.UseBackColor = true;
            this.simpleButtonOran5.Appearance.Options.UseBorderColor = true;
            this.simpleButtonOran5.Appearance.Options.UseFont = true;
            this.simpleButtonOran5.Location = new Point(14, 305);
            this.simpleButtonOran5.LookAndFeel.SkinName = "Pumpkin";
            this.simpleButtonOran5.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButtonOran5.Margin = new Padding(4);
            this.simpleButtonOran5.Name = "simpleButtonOran5";
            this.simpleButtonOran5.Size = new Size(155, 58);
            this.simpleButtonOran5.TabIndex = 23;
            this.simpleButtonOran5.Text = "5";
            this.simpleButtonOran5.Click += new EventHandler(this.simpleButtonOran5_Click);
            // 
            // simpleButtonOran10
            // 
            this.simpleButtonOran10.Appearance.BackColor = Color.FromArgb(0, 192, 0);
            this.simpleButtonOran10.Appearance.BackColor2 = Color.Chartreuse;
            this.simpleButtonOran10.Appearance.BorderColor = Color.White;
            this.simpleButtonOran10.Appearance.Font = new Font("Tahoma", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.simpleButtonOran10.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.simpleButtonOran10.Appearance.Options.UseBackColor = true;
            this.simpleButtonOran10.Appearance.Options.UseBorderColor = true;
            this.simpleButtonOran10.Appearance.Options.UseFont = true;
            this.simpleButtonOran10.Location = new Point(14, 364);
            this.simpleButtonOran10.LookAndFeel.SkinName = "Pumpkin";
            this.simpleButtonOran10.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButtonOran10.Margin = new Padding(4);
            this.simpleButtonOran10.Name = "simpleButtonOran10";
            this.simpleButtonOran10.Size = new Size(155, 58);
            this.simpleButtonOran10.TabIndex = 24;
            this.simpleButtonOran10.Text = "10";
            this.simpleButtonOran10.Click += new EventHandler(this.simpleButtonOran10_Click);
            // 
            // simpleButtonOran20
            // 
            this.simpleButtonOran20.Appearance.BackColor = Color.FromArgb(0, 192, 0);
            this.simpleButtonOran20.Appearance.BackColor2 = Color.Chartreuse;
            this.simpleButtonOran20.Appearance.BorderColor = Color.White;
            this.simpleButtonOran20.Appearance.Font = new Font("Tahoma", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.simpleButtonOran20.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.simpleButtonOran20.Appearance.Options.UseBackColor = true;
            this.simpleButtonOran20.Appearance.Options.UseBorderColor = true;
            this.simpleButtonOran20.Appearance.Options.UseFont = true;
            this.simpleButtonOran20.Location = new Point(14, 423);
            this.simpleButtonOran20.LookAndFeel.SkinName = "Pumpkin";
            this.simpleButtonOran20.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButtonOran20.Margin = new Padding(4);
            this.simpleButtonOran20.Name = "simpleButtonOran20";
            this.simpleButtonOran20.Size = new Size(155, 58);
            this.simpleButtonOran20.TabIndex = 25;
            this.simpleButtonOran20.Text = "20";
            this.simpleButtonOran20.Click += new EventHandler(this.simpleButtonOran20_Click);
            // 
            // simpleButtonOran50
            // 
            this.simpleButtonOran50.Appearance.BackColor = Color.FromArgb(0, 192, 0);
            this.simpleButtonOran50.Appearance.BackColor2 = Color.Chartreuse;
            this.simpleButtonOran50.Appearance.BorderColor = Color.White;
            this.simpleButtonOran50.Appearance.Font = new Font("Tahoma", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.simpleButtonOran50.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.simpleButtonOran50.Appearance.Options.UseBackColor = true;
            this.simpleButtonOran50.Appearance.Options.UseBorderColor = true;
            this.simpleButtonOran50.Appearance.Options.UseFont = true;
            this.simpleButtonOran50.Location = new Point(14, 482);
            this.simpleButtonOran50.LookAndFeel.SkinName = "Pumpkin";
            this.simpleButtonOran50.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButtonOran50.Margin = new Padding(4);
            this.simpleButtonOran50.Name = "simpleButtonOran50";
            this.simpleButtonOran50.Size = new Size(155, 58);
            this.simpleButtonOran50.TabIndex = 26;
            this.simpleButtonOran50.Text = "50";
            this.simpleButtonOran50.Click += new EventHandler(this.simpleButtonOran50_Click);
            // 
            // simpleButtonOran100
            // 
            this.simpleButtonOran100.Appearance.BackColor = Color.FromArgb(0, 192, 0);
            this.simpleButtonOran100.Appearance.BackColor2 = Color.Chartreuse;
            this.simpleButtonOran100.Appearance.BorderColor = Color.White;
            this.simpleButtonOran100.Appearance.Font = new Font("Tahoma", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.simpleButtonOran100.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.simpleButtonOran100.Appearance.Options.UseBackColor = true;
            this.simpleButtonOran100.Appearance.Options.UseBorderColor = true;
            this.simpleButtonOran100.Appearance.Options.UseFont = true;
            this.simpleButtonOran100.Location = new Point(14, 542);
            this.simpleButtonOran100.LookAndFeel.SkinName = "Pumpkin";
            this.simpleButtonOran100.LookAndFeel.UseDefaultLookAndFeel = false;
            this.simpleButtonOran100.Margin = new Padding(4);
            this.simpleButtonOran100.Name = "simpleButtonOran100";
            this.simpleButtonOran100.Size = new Size(155, 58);
            this.simpleButtonOran100.TabIndex = 27;
            this.simpleButtonOran100.Text = "100";
            this.simpleButtonOran100.Click += new EventHandler(this.simpleButtonOran100_Click);
            // 
            // simpleButtonOran200
            // 
            this.simpleButtonOran200.Enabled = false;
            this.simpleButtonOran200.Location = new Point(0, 0);
            this.simpleButtonOran200.Name = "simpleButtonOran200";
            this.simpleButtonOran200.Size = new Size(94, 29);
            this.simpleButtonOran200.TabIndex = 0;
            this.simpleButtonOran200.Visible = false;
            // 
            // FormRestaurantIndirimGir
            // 
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(558, 703);
            this.Controls.Add(this.simpleButtonOran200);
            this.Controls.Add(this.simpleButtonOran100);
            this.Controls.Add(this.simpleButtonOran50);
            this.Controls.Add(this.simpleButtonOran20);
            this.Controls.Add(this.simpleButtonOran10);
            this.Controls.Add(this.simpleButtonOran5);
            this.Controls.Add(this.simpleButtonOran1);
            this.Controls.Add(this.simpleButtonTemizle);
            this.Controls.Add(this.simpleButtonVirgul);
            this.Controls.Add(this.simpleButton0);
            this.Controls.Add(this.simpleButton9);
            this.Controls.Add(this.simpleButton8);
            this.Controls.Add(this.simpleButton7);
            this.Controls.Add(this.simpleButton6);
            this.Controls.Add(this.simpleButton5);
            this.Controls.Add(this.simpleButton4);
            this.Controls.Add(this.simpleButton3);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.simpleButtonKapat);
            this.Controls.Add(this.simpleButtonTamam);
            this.Controls.Add(this.labelTutarKarşılığı);
            this.Controls.Add(this.labelOranKarşılığı);
            this.Controls.Add(this.textEditTutar);
            this.Controls.Add(this.textEditOran);
            this.Controls.Add(this.labelTutar);
            this.Controls.Add(this.labelOran);
            this.Controls.Add(this.labelMaxIndirim);
            this.Controls.Add(this.labelMevcutTutar);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Margin = new Padding(4);
            this.Name = "FormRestaurantIndirimGir";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "İndirim Gir";
            ((System.ComponentModel.ISupportInitialize)(this.textEditOran.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTutar.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
