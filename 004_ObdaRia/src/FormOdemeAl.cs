/*
 * Runs a modal screen that takes payment for a retail or restaurant receipt. The static Odemeal
 * entry point either resets or keeps the shared static totals, fills a new form's due and tendered
 * fields, and blocks on ShowDialog. While the form is open, the digit, comma and banknote buttons
 * edit the tendered text, and butonkontrol enables the tender buttons only when both fields hold
 * text and the due amount parses above zero. Each tender handler parses both fields, caps the
 * booked amount at what is due, and writes ledger rows for the receipt found by AktifPerakendeFis.
 * It then adds to its static total and either rewrites the due field with the remainder or shows
 * the change. After the form closes, Odemeal reports whether the due field reads as zero.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ErpEntityLibrary;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
namespace ObdaRia
{
    public partial class FormOdemeAl : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// InitializeComponent must run first because Odemeal sets the text fields right after
        /// construction. The culture lines change the whole UI thread, not just this form, so the
        /// "tr" culture stays in effect on that thread after the dialog is gone.
        /// </summary>
        public FormOdemeAl()
        {
            InitializeComponent();
            // Both the UI culture and the culture are set here. Convert.ToDecimal and the N2 formatting use the
            // thread's CurrentCulture. The keypad appends ',' as the decimal separator, so parsing
            // the field needs a culture with comma decimals.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("tr");
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("tr");
        }
        /// <summary>
        /// These static totals are shared by every instance and by callers. They keep their values
        /// across dialogs until OdemeDetaylariTemizle runs. Each tender handler adds its booked
        /// amount to exactly one of them.
        /// </summary>
        public static decimal ToplamOdenenNakit = 0;
        public static decimal ToplamOdenenKrediKarti = 0;
        public static decimal ToplamOdenenYemekCeki = 0;
        public static decimal ToplamOdenenCari = 0;
        /// <summary>
        /// KalanTutar holds the remainder after the most recent tender, floored at zero.
        /// ToplamTutar keeps the amount that was passed to Odemeal.
        /// </summary>
        public static decimal KalanTutar = 0;
        public static decimal ToplamTutar = 0;
        /// <summary>
        /// Id of the Belgeler receipt that the payments belong to. It is looked up only when
        /// greater than zero. The cash, card and restaurant card paths stop with a message when no
        /// receipt is found.
        /// </summary>
        int AktifPerakendeFis = 0;
        /// <summary>
        /// Currency code from the caller. The codes 2, 3 and 5 pick the Usd, Eur and Gbp label and
        /// cash desk; any other value is treated as Try.
        /// </summary>
        public short GelenDovizTuru = 0;
        public string GelenDovizTuruYazi = "";
        /// <summary>
        /// GelenTutar and GelenTutarTry hold the caller's amounts rounded to one decimal. GelenKur
        /// is the TRY amount per unit of foreign currency, and the handlers multiply it into the
        /// TRY side of each ledger row.
        /// </summary>
        public decimal GelenTutar = 0;
        public decimal GelenTutarTry = 0;
        public decimal GelenKur = 0;
        /// <summary>
        /// When true, the card button first asks for a restaurant payment type and books through
        /// KrediKartiKaydet, and Load always shows the account button.
        /// </summary>
        public bool RestaurantModul = false;
        /// <summary>
        /// The first PerakendeParametre row with Turu 1, loaded in Load. When it is null, every
        /// company cash desk and POS code is listed and the customer screen is never updated.
        /// </summary>
        private PerakendeParametre perakende;


        /// <summary>
        /// Sets all six static totals back to zero. Odemeal skips this call in restaurant mode, so
        /// tenders from earlier dialogs stay in the totals and new tenders add to them.
        /// </summary>
        public static void OdemeDetaylariTemizle()
        {
            ToplamOdenenNakit = 0;
            ToplamOdenenKrediKarti = 0;
            ToplamOdenenYemekCeki = 0;
            ToplamOdenenCari = 0;
            KalanTutar = 0;
            ToplamTutar = 0;
        }

        /// <summary>
        /// Opens the dialog modally and returns true when the due field reads as zero after the
        /// form closes, and false when an amount is still shown. Example: due 80, one cash tender
        /// of 50, then Kapat leaves "30,00" and returns false. A due field that cannot be parsed
        /// also leaves the value at zero and returns true.
        /// </summary>
        public static bool Odemeal(decimal DovizTutar, int PerakendefisId, bool tumtutarotoyaz, short dovizturu, decimal TryTutar, bool restaurantModul = false)
        {
            if (!restaurantModul)
            {
                OdemeDetaylariTemizle();
            }
            // Both totals start at the full foreign amount, and the tender handlers overwrite
            // KalanTutar as they book payments.
            ToplamTutar = DovizTutar;
            KalanTutar = DovizTutar;
            // Rounds through double to one decimal with banker's rounding. Example: 12,25 becomes
            // 12,2 while 12,75 becomes 12,8. These values only feed GelenTutar, GelenTutarTry and
            // the TRY label; the rate below uses the unrounded amounts.
            decimal DovizTutario = Convert.ToDecimal(Math.Round(Convert.ToDouble(DovizTutar), 1, MidpointRounding.ToEven));
            decimal TryTutario = Convert.ToDecimal(Math.Round(Convert.ToDouble(TryTutar), 1, MidpointRounding.ToEven));
            // A new form is made on each call, so its instance fields (receipt id, currency, rate,
            // basilmis) start fresh every time, unlike the static totals.
            FormOdemeAl abc = new FormOdemeAl();
            abc.textEditTahsilEdilen.Text = "";
            // Under the "tr" culture, N2 uses a comma for decimals and dots for grouping. Example:
            // 1234,5 shows as "1.234,50", and Convert.ToDecimal reads it back in the same culture.
            abc.textEditToplam.Text = DovizTutar.ToString("N2");
            abc.AktifPerakendeFis = PerakendefisId;
            // The rate comes from the two amounts. Example: 340 TRY for 10 USD gives 34. A
            // DovizTutar of zero makes this decimal division throw DivideByZeroException before
            // the form is shown.
            abc.GelenKur = TryTutar / DovizTutar;
            abc.GelenTutar = DovizTutario;
            abc.GelenTutarTry = TryTutario;
            abc.GelenDovizTuru = dovizturu;
            abc.RestaurantModul = restaurantModul;
            // Maps the currency code to the short label that is appended to the change text. Only
            // 2, 3 and 5 have their own labels.
            if (dovizturu == 2)
            {
                //USD
                abc.GelenDovizTuruYazi = "Usd";
            }
            else if (dovizturu == 3)
            {
                //euro
                abc.GelenDovizTuruYazi = "Eur";
            }
            else if (dovizturu == 5)
            {
                //gbp
                abc.GelenDovizTuruYazi = "Gbp";
            }
            else
            {
                abc.GelenDovizTuruYazi = "Try";
            }
            // When set, the due text is copied into the tendered field, so a single tender press
            // books the whole amount.
            if (tumtutarotoyaz)
            {
                abc.textEditTahsilEdilen.Text = abc.textEditToplam.Text;
            }
            // Blocks until the form closes. All database writes happen inside the click handlers
            // while the form is open.
            abc.ShowDialog();
            decimal BekleyenTutarDirekGiris = 0;
            try
            {
                // Each successful tender rewrites the due field: to "0" once the tenders cover the
                // amount, and to the N2 remainder otherwise. So this parse reflects the state
                // after the last tender.
                BekleyenTutarDirekGiris = Convert.ToDecimal(abc.textEditToplam.Text);
            }
            catch
            {

            }

            // Zero means fully paid. Any positive remainder makes the method return false.
            if (BekleyenTutarDirekGiris == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
      
        /// <summary>
        /// Closing the form ends the modal loop, and ShowDialog in Odemeal returns. The fallback
        /// sets DialogResult to Cancel, which also ends a modal dialog.
        /// </summary>
        private void simpleButtonKapat_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch
            {
                try
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                }
                catch
                {
                }
            }

        }

        /// <summary>
        /// The digit buttons append to the tendered text without any checks. Text that
        /// Convert.ToDecimal rejects, such as "1,2,3", is read as zero by the tender handlers,
        /// which then book nothing.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            this.textEditTahsilEdilen.Text += "1";
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            this.textEditTahsilEdilen.Text += "2";
        }

        private void simpleButton3_Click(object sender, EventArgs e)
        {
            this.textEditTahsilEdilen.Text += "3";
        }

        private void simpleButton4_Click(object sender, EventArgs e)
        {
            this.textEditTahsilEdilen.Text += "4";
        }

        private void simpleButton5_Click(object sender, EventArgs e)
        {
            this.textEditTahsilEdilen.Text += "5";
        }

        private void simpleButton6_Click(object sender, EventArgs e)
        {
            this.textEditTahsilEdilen.Text += "6";
        }

        private void simpleButton7_Click(object sender, EventArgs e)
        {
            this.textEditTahsilEdilen.Text += "7";
        }

        private void simpleButton8_Click(object sender, EventArgs e)
        {
            this.textEditTahsilEdilen.Text += "8";
        }

        private void simpleButton9_Click(object sender, EventArgs e)
        {
            this.textEditTahsilEdilen.Text += "9";
        }

        /// <summary>
        /// Appends the comma that the "tr" culture uses as its decimal separator. Example: pressing
        /// 1, 2, comma, 5 gives "12,5".
        /// </summary>
        private void simpleButtonvirgul_Click(object sender, EventArgs e)
        {
            this.textEditTahsilEdilen.Text += ",";
        }

        /// <summary>
        /// A zero is ignored while the field is empty, so the tendered text never starts with the 0
        /// key.
        /// </summary>
        private void simpleButton10_Click(object sender, EventArgs e)
        {
            if (this.textEditTahsilEdilen.Text != "")
            {
                this.textEditTahsilEdilen.Text += "0";
            }
        }

        /// <summary>
        /// Stays false until the first banknote press after Load. The first press replaces whatever
        /// was typed with 0 before adding; later presses add to the current value.
        /// </summary>
        bool basilmis = false;
        /// <summary>
        /// Banknote buttons add to the tendered value. Example: pressing 1, 5 and 10 yields 1, 6
        /// and 16. Digits typed afterwards are appended to the result, so 20 followed by the 5 key
        /// gives "205".
        /// </summary>
        private void simpleButtonAlinan1_Click(object sender, EventArgs e)
        {
           
            if (!basilmis) { this.textEditTahsilEdilen.Text = "0"; }
            decimal tutar = 0;
            try
            {
                // A failed parse leaves tutar at zero, so text that cannot be read is replaced by
                // the banknote value alone.
                tutar = Convert.ToDecimal(this.textEditTahsilEdilen.Text);
            }
            catch
            {

            }
            tutar = tutar + 1;
            basilmis = true;
            // decimal.ToString under "tr" writes a comma. Example: "12,5" plus 5 shows "17,5",
            // which matches what the keypad produces.
            this.textEditTahsilEdilen.Text = tutar.ToString();
            
        }

        /// <summary>
        /// Same pattern as the 1 button, with a step of 5.
        /// </summary>
        private void simpleButtonAlinan5_Click(object sender, EventArgs e)
        {
            if (!basilmis) { this.textEditTahsilEdilen.Text = "0"; }
            decimal tutar = 0;
            try
            {
                tutar = Convert.ToDecimal(this.textEditTahsilEdilen.Text);
            }
            catch
            {

            }
            tutar = tutar + 5;
            basilmis = true;
            this.textEditTahsilEdilen.Text = tutar.ToString();
        }

        /// <summary>
        /// Same pattern, with a step of 10.
        /// </summary>
        private void simpleButtonAlinan10_Click(object sender, EventArgs e)
        {
            if (!basilmis) { this.textEditTahsilEdilen.Text = "0"; }
            decimal tutar = 0;
            try
            {
                tutar = Convert.ToDecimal(this.textEditTahsilEdilen.Text);
            }
            catch
            {

            }
            tutar = tutar + 10;
            basilmis = true;
            this.textEditTahsilEdilen.Text = tutar.ToString();
        }

        /// <summary>
        /// Same pattern, with a step of 20.
        /// </summary>
        private void simpleButtonAlinan20_Click(object sender, EventArgs e)
        {
            if (!basilmis) { this.textEditTahsilEdilen.Text = "0"; }
            decimal tutar = 0;
            try
            {
                tutar = Convert.ToDecimal(this.textEditTahsilEdilen.Text);
            }
            catch
            {

            }
            tutar = tutar + 20;
            basilmis = true;
            this.textEditTahsilEdilen.Text = tutar.ToString();
        }

        /// <summary>
        /// Same pattern, with a step of 50.
        /// </summary>
        private void simpleButtonAlinan50_Click(object sender, EventArgs e)
        {
            if (!basilmis) { this.textEditTahsilEdilen.Text = "0"; }
            decimal tutar = 0;
            try
            {
                tutar = Convert.ToDecimal(this.textEditTahsilEdilen.Text);
            }
            catch
            {

            }
            tutar = tutar + 50;
            basilmis = true;
            this.textEditTahsilEdilen.Text = tutar.ToString();
        }

        /// <summary>
        /// Same pattern, with a step of 100.
        /// </summary>
        private void simpleButtonAlinan100_Click(object sender, EventArgs e)
        {
            if (!basilmis) { this.textEditTahsilEdilen.Text = "0"; }
            decimal tutar = 0;
            try
            {
                tutar = Convert.ToDecimal(this.textEditTahsilEdilen.Text);
            }
            catch
            {

            }
            tutar = tutar + 100;
            basilmis = true;
            this.textEditTahsilEdilen.Text = tutar.ToString();
        }

        /// <summary>
        /// Same pattern, with a step of 200. The sum may exceed the due amount; a tender handler
        /// books only the due part and shows the excess as change.
        /// </summary>
        private void simpleButtonAlinan200_Click(object sender, EventArgs e)
        {
            if (!basilmis) { this.textEditTahsilEdilen.Text = "0"; }
            decimal tutar = 0;
            try
            {
                tutar = Convert.ToDecimal(this.textEditTahsilEdilen.Text);
            }
            catch
            {

            }
            tutar = tutar + 200;
            basilmis = true;
            this.textEditTahsilEdilen.Text = tutar.ToString();
        }

        /// <summary>
        /// Resets the banknote flag, sets the account button's visibility, then fills the cash
        /// desk, POS and meal voucher lists from one database context and selects the first entry
        /// of each.
        /// </summary>
        private void FormRestaurantOdemeAl_Load(object sender, EventArgs e)
        {
            basilmis = false;
            // Restaurant mode always shows the account button. Otherwise it is hidden only when
            // FormMenu.VeresiyeYetkisi is false. butonkontrol later changes Enabled but never
            // Visible, so a hidden button stays hidden.
            if (RestaurantModul)
            {
                simpleButtonCari.Visible = true;
                simpleButtonCari.Enabled = true;
            }
            else if (!FormMenu.VeresiyeYetkisi)
            {
                simpleButtonCari.Visible = false;
                simpleButtonCari.Enabled = false;
            }
            // The lists receive plain code values. The context is disposed at the end of the
            // block, and the tender handlers each open their own context later.
            using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
            {
                perakende = db.PerakendeParametre.Where(p => p.Turu == 1).FirstOrDefault();
                // Shows the TRY amount that Odemeal rounded to one decimal, formatted N2. Example:
                // 340,25 arrives as 340,2 and shows "340,20".
                this.labeltryTutar.Text = "Tutar TRY : " + this.GelenTutarTry.ToString("N2");
                // The query is deferred, so it reaches the database only in the branch that calls
                // ToList.
                var kasalar = db.KasaKartlari.Where(kasa => kasa.SirketKodu == FormMenu.SirketNo);
                comboBoxKasalar.Items.Clear();
                
                // When retail settings exist, the cash desk list holds exactly one code, chosen by
                // currency. Without settings, it lists every KasaKartlari code of
                // FormMenu.SirketNo.
                if (perakende != null)
                {
                    if (GelenDovizTuru == 2)
                    {
                        comboBoxKasalar.Items.Add(perakende.HizliSatisKasaKoduUsd);
                    }
                    else if (GelenDovizTuru == 3)
                    {
                        comboBoxKasalar.Items.Add(perakende.HizliSatisKasaKoduEur);
                    }
                    else if (GelenDovizTuru == 5)
                    {
                        comboBoxKasalar.Items.Add(perakende.HizliSatisKasaKoduGbp);
                    }
                    else
                    {
                        // Any currency code other than 2, 3 or 5 uses HizliSatisLogoKasaKodu.
                        comboBoxKasalar.Items.Add(perakende.HizliSatisLogoKasaKodu);
                    }
                }
                else
                {
                    foreach (var kasalarlist in kasalar.ToList())
                    {
                        comboBoxKasalar.Items.Add(kasalarlist.KasaKodu);
                    }
                }

                // POS codes are filtered by the current company, like the cash desks.
                var posarr = db.VisaPoslar.Where(pos => pos.SirketKodu == FormMenu.SirketNo);
                comboBoxPoslar.Items.Clear();
                if (perakende != null)
                {
                    // A non-empty fixed POS code in the settings replaces the list with that
                    // single code. An empty setting, or no settings at all, lists every POS code
                    // of the company.
                    if (perakende.HizliSatisLogoKrediKartiPos != "")
                    {
                        comboBoxPoslar.Items.Add(perakende.HizliSatisLogoKrediKartiPos);
                    }
                    else
                    {
                        foreach (var pos in posarr.ToList())
                        {
                            comboBoxPoslar.Items.Add(pos.Kodu);
                        }
                    }
                }
                else
                {
                    foreach (var pos in posarr.ToList())
                    {
                        comboBoxPoslar.Items.Add(pos.Kodu);
                    }
                }

                // Meal voucher types are not filtered by company; every type row is listed.
                var yemekcekleri = db.YemekCekTurleri.Select(pos => pos);
                comboBoxYemekcek.Items.Clear();
                foreach (var pos in yemekcekleri.ToList())
                {
                    comboBoxYemekcek.Items.Add(pos.Kodu);
                }
                // Count runs a second query. When there are no voucher types, both the voucher
                // button and its list are hidden.
                if (yemekcekleri.Count() <= 0)
                {
                    simpleButtonYemekCeki.Visible = false;
                    comboBoxYemekcek.Visible = false;
                }
            }
            // Setting SelectedIndex to 0 on an empty list throws ArgumentOutOfRangeException. The
            // catch leaves that list with no selection, and the matching tender handler then
            // rejects the empty Text.
            try
            {
                comboBoxKasalar.SelectedIndex = 0;
            }
            catch
            {

            }
            try
            {
                comboBoxPoslar.SelectedIndex = 0;
            }
            catch
            {

            }
            try
            {
                comboBoxYemekcek.SelectedIndex = 0;
            }
            catch
            {
            }
            try
            {
                comboBoxKasalar.SelectedIndex = 0;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clears only the tendered text. basilmis keeps its value, but an empty field fails to
        /// parse and is read as zero, so the next banknote press starts from zero anyway.
        /// </summary>
        private void simpleButtonTemizle_Click(object sender, EventArgs e)
        {
            this.textEditTahsilEdilen.Text = "";
        }

        /// <summary>
        /// Copies the N2 due text. Example: "1.234,50" parses back to 1234,5 because the "tr"
        /// culture reads the dot as a group separator.
        /// </summary>
        private void simpleButtonTumu_Click(object sender, EventArgs e)
        {
            this.textEditTahsilEdilen.Text = this.textEditToplam.Text;
        }

        /// <summary>
        /// Books a meal voucher tender. A voucher type must be selected and the parsed tendered
        /// amount must be positive. Unlike cash and card, a missing receipt does not stop this
        /// path: no rows are written, but the static total and the due field are still updated.
        /// </summary>
        private void simpleButtonYemekCeki_Click(object sender, EventArgs e)
        {
            // Fixed rate written on the customer account row. Voucher account rows always carry
            // currency type 1 with this rate, whatever GelenDovizTuru is.
            int d = 1;
            if (comboBoxYemekcek.Text == "")
            {
                Kutuphanem.messageboxlarım.hata_mesaj("Yemek Çek Türü Seçilmemiş!", "Yemek Çek Türünü Seçiniz!");
                return;
            }
            decimal BekleyenTutarDirekGiris = 0;
            decimal MalzemeninToplamEklentiliTutari = 0;
            try
            {
                // A failed parse of either field leaves its value at zero. A zero tendered amount
                // then skips everything below.
                BekleyenTutarDirekGiris = Convert.ToDecimal(this.textEditToplam.Text);
            }
            catch
            {

            }
            try
            {
                MalzemeninToplamEklentiliTutari = Convert.ToDecimal(this.textEditTahsilEdilen.Text);
            }
            catch
            {

            }

            // Nothing happens for a zero, negative or unreadable tendered amount, and the typed
            // text stays in the field.
            if (MalzemeninToplamEklentiliTutari > 0)
            {
                decimal faturatutari = 0;
                // Caps the booked amount at what is still due. Example: due 80 and tendered 100
                // books 80; the remaining 20 is shown as change below.
                if (MalzemeninToplamEklentiliTutari > BekleyenTutarDirekGiris)
                {
                    faturatutari = BekleyenTutarDirekGiris;
                }
                else
                {
                    faturatutari = MalzemeninToplamEklentiliTutari;
                }


                try
                {



                    decimal direkKalanTutar = 0;
                    using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
                    {
                        Belgeler pirld = null;
                        // With no receipt id, pirld stays null and the whole block that writes
                        // records is skipped.
                        if (AktifPerakendeFis > 0)
                        {
                            pirld = db.Belgeler.Where(fis => fis.BelgeId == AktifPerakendeFis).FirstOrDefault();
                        }

                        // yemek yemekceki
                        string no3 = Erp.YeniKayitNumarasiGetir(Erp.Modul.Muhtelif, 1);

                        if (pirld != null)
                        {
                            //cari hareketlere ekliyoruz
                            int perakendefis = pirld.BelgeId;
                            // The voucher row's Borc and Tutar hold the capped amount.
                            // YemekCekTurId stays null unless the selected code matches a voucher
                            // type.
                            YemekCekleri yemekceki = new YemekCekleri()
                            {
                                Turu = 1,
                                Aciklama = "Perakende Satış " + pirld.No + " Nolu Perakende Satış Fişi Tahsilatı",
                                Alacak = 0,
                                Borc = faturatutari,
                                CariId = pirld.CariId,
                                YemekCekTurId = null,


                                BolumKodu = FormMenu.BolumNo,
                                GirisCikisKodu = 1,
                                KayitTarihi = DateTime.Now,
                                No = no3,
                                PerakendeFisId = perakendefis,
                                SirketKodu = FormMenu.SirketNo,
                                Tarih = pirld.Tarih,
                                Tutar = faturatutari

                            };
                            // The type is matched by the text shown in the list. A code with no
                            // matching row keeps the null type id.
                            YemekCekTurleri yemekcekturu = db.YemekCekTurleri.Where(kasam => kasam.Kodu == comboBoxYemekcek.Text).FirstOrDefault();
                            if (yemekcekturu != null)
                            {
                                yemekceki.YemekCekTurId = yemekcekturu.YemekCekTurId;
                            }
                            db.YemekCekleri.Add(yemekceki);
                            // Saved first so the database assigns yemekceki.Id, which the account
                            // row then uses as HareketBelgeId.
                            db.SaveChanges();

                            // An account row is added only when the receipt has a positive
                            // customer id. It credits that customer (Alacak) with the capped
                            // amount.
                            if (pirld.CariId != null && pirld.CariId > 0)
                            {
                                CariHareketleri hareketler = new CariHareketleri()
                                {
                                    Aciklama = yemekceki.No+ " Nolu Yemek Çeki Tahsilatı",
                                    BolumKodu = yemekceki.BolumKodu,
                                    CariId = pirld.CariId,
                                    HareketBelgeId = yemekceki.Id,
                                    HareketModul = 17,
                                    SirketKodu = FormMenu.SirketNo,
                                    No = yemekceki.No,
                                    KayitTarihi = DateTime.Now,
                                    Tarih = yemekceki.Tarih,
                                    PlasiyerId = yemekceki.PlasiyerId,
                                    Turu = 5,
                                    GirisCikisKodu = 1,
                                    Borc = 0,
                                    Alacak = faturatutari,
                                    Tutar = faturatutari,
                                    DovizTuru = 1,
                                    DovizKuru = d,
                                    DovizTutar = faturatutari,
                                    AcikTutar = faturatutari
                                };
                                db.CariHareketleri.Add(hareketler);
                            }
                            // Persists the account row when there is one; otherwise there is
                            // nothing new to save.
                            db.SaveChanges();
                        }
                    }


                    // The static total gets the capped amount, while the remainder below subtracts
                    // the full tendered amount, which turns an overpayment into a negative
                    // remainder.
                    ToplamOdenenYemekCeki += faturatutari;
                    // Example: due 80 and tendered 100 gives -20, which leads into the change
                    // branch; due 80 and tendered 50 gives 30.
                    direkKalanTutar = BekleyenTutarDirekGiris - MalzemeninToplamEklentiliTutari;
                    // KalanTutar never goes below zero, even when the tender exceeds the amount
                    // due.
                    KalanTutar = direkKalanTutar > 0 ? direkKalanTutar : 0;

                    if (direkKalanTutar <= 0)
                    {
                        panelparaustu.Visible = true;
                        // Change is rounded to one decimal away from zero, then printed with two
                        // decimals. Example: -20,25 becomes 20,30.
                        double paraust = Math.Round(Convert.ToDouble(Math.Abs(direkKalanTutar)), 1, MidpointRounding.AwayFromZero);
                        labelParaustu.Text = "Para Üstü(Change): " + paraust.ToString("N2") + " " + GelenDovizTuruYazi;
                        if (perakende != null)
                        {
                            // Ekran2Aktif is nullable, and null counts as off, so the customer
                            // screen gets the change text only when the flag is explicitly true.
                            if (perakende.Ekran2Aktif??false)
                            {
                                FormPerakendeMusteriEkrani.ParaUstuYaz(labelParaustu.Text.ToString());
                            }
                        }
                        // A due text of "0" is what Odemeal reads as fully paid after the dialog
                        // closes.
                        this.textEditToplam.Text = "0";

                    }
                    else
                    {
                        panelparaustu.Visible = false;
                        // Otherwise the remainder becomes the new due text, e.g. "30,00", and the
                        // next tender works against that value.
                        this.textEditToplam.Text = direkKalanTutar.ToString("N2");
                    }


                    // The tendered field is cleared after every booking, so the next tender starts
                    // from an empty entry.
                    this.textEditTahsilEdilen.Text = "";
                }
                catch (Exception eee)
                {
                    // Shows the full exception text. Rows saved before the failure stay in the
                    // database, because each SaveChanges commits on its own.
                    FormMesaj.ShowBox("Yemek Çeki Tahsilatında Hata Oluştu! Hata Detayı :" + eee.ToString(), "Hata.", miliseconds: 3, 
                        color: Color.Red, mesajTuru: FormMesaj.MesajTuru.Hata);
                }
            }
        }
        /// <summary>
        /// Books a card tender. In restaurant mode it delegates to KrediKartiKaydet after a payment
        /// type is chosen. Otherwise it needs a selected POS code and an existing receipt, and may
        /// first send the payment through InposFastSellPaymentBridge before writing the voucher,
        /// account and bank rows.
        /// </summary>
        private void simpleButtonKredikarti_Click(object sender, EventArgs e)
        {
            // Divisor that turns the POS commission rate into a fraction, as used in the bank
            // row's Komisyon.
            int yuzdeBolen = 100;
            if (RestaurantModul)
            {
                // Returns the id of the chosen restaurant payment type. A positive id is looked up
                // and booked, and the handler returns in every case, so the retail POS path below
                // never runs in restaurant mode. An id with no matching row books nothing and
                // shows no message.
                int restodemetipi = Restaurant.FormRestOdemeKapat.ShowOdemeTipiSec(2);
                if (restodemetipi > 0)
                {
                    using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
                    {
                        var restodemetipiobj = db.RestaurantOdemeTipleri.Where(o => o.Id == restodemetipi).FirstOrDefault();
                        if (restodemetipiobj != null)
                        {
                            KrediKartiKaydet(restodemetipiobj);
                        }
                    }
                    return;
                }
                else
                {
                    FormMesaj.ShowBox("Rest.Ödeme Türü Seçmelisiniz!", FormMesaj.MesajTuru.Hata);
                    return;
                }
            }
            // A POS selection is required only on the retail path; the restaurant path takes its
            // POS from the payment type.
            if (this.comboBoxPoslar.Text == "")
            {
                Kutuphanem.messageboxlarım.hata_mesaj("Kredi Kartı Pos Seçilmemiş!", "Kredi Kartı Pos Seçiniz!");
                return;
            }
            // Parsing and capping work as in the voucher handler: unreadable text counts as zero,
            // and the booked amount never exceeds the amount due.
            decimal BekleyenTutarDirekGiris = 0;

            decimal MalzemeninToplamEklentiliTutari = 0;
            try
            {
                BekleyenTutarDirekGiris = Convert.ToDecimal(this.textEditToplam.Text);
            }
            catch
            {

            }
            try
            {
                MalzemeninToplamEklentiliTutari = Convert.ToDecimal(this.textEditTahsilEdilen.Text);
            }
            catch
            {

            }

            if (MalzemeninToplamEklentiliTutari > 0)
            {
                decimal faturatutari = 0;
                if (MalzemeninToplamEklentiliTutari > BekleyenTutarDirekGiris)
                {
                    faturatutari = BekleyenTutarDirekGiris;
                }
                else
                {
                    faturatutari = MalzemeninToplamEklentiliTutari;
                }


                try
                {
                    decimal direkKalanTutar = 0;
                    using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
                    {
                        Belgeler pirld = null;
                        if (AktifPerakendeFis > 0)
                        {
                            pirld = db.Belgeler.Where(fis => fis.BelgeId == AktifPerakendeFis).FirstOrDefault();
                        }

                        // Unlike the voucher path, a missing receipt stops here before any number
                        // is taken or any row is written.
                        if (pirld == null)
                        {
                            FormMesaj.ShowBox("Perakende fişi bulunamadı!", FormMesaj.MesajTuru.Hata);
                            return;
                        }

                        // Looks up the POS by the selected code and falls back to the bridge's
                        // default POS. The handler stops before any ledger row only when a POS was
                        // resolved, ShouldUseInpos is true and TrySendPayment fails. Every other
                        // outcome continues to the local booking.
                        YazarKasaPoslar inposPos = InposFastSellPaymentBridge.ResolvePos(db, null, comboBoxPoslar.Text, null) ?? InposFastSellPaymentBridge.ResolveDefaultPos(db);
                        string inposHata;
                        if (inposPos != null && InposFastSellPaymentBridge.ShouldUseInpos(inposPos) && !InposFastSellPaymentBridge.TrySendPayment(AktifPerakendeFis, inposPos, out inposHata))
                        {
                            // An empty or whitespace error text falls back to a generic message.
                            string hataMesaji = string.IsNullOrWhiteSpace(inposHata) ? "Inpos ödeme akışı başlatılamadı." : inposHata;
                            FormMesaj.ShowBox("Inpos/GMP3 ödeme akışı başarısız.\n" + hataMesaji, FormMesaj.MesajTuru.Hata);
                            return;
                        }

                        //Kredi Kart pos fisi
                        string no2 = Erp.YeniKayitNumarasiGetir(Erp.Modul.Cari, 2);
                        CariHareketFisleri posfis = new CariHareketFisleri();
                        // If the next number for a type 2 voucher already exists in this company,
                        // the counter is advanced once and the check is repeated. A second
                        // collision aborts with a message and nothing is written.
                        if (db.CariHareketFisleri.Where(h => h.No == no2 && h.Turu == 2 && h.SirketKodu == FormMenu.SirketNo).Count() != 0)
                        {
                            Erp.YeniKayitNumaraArtir(Erp.Modul.Cari, 2);
                            no2 = Erp.YeniKayitNumarasiGetir(Erp.Modul.Cari, 2);
                            if (db.CariHareketFisleri.Where(h => h.No == no2 && h.Turu == 2 && h.SirketKodu == FormMenu.SirketNo).Count() != 0)
                            {
                                FormMesaj.ShowBox(no2 + " Numaralı Kayıtlı Bir Kredi Kartı Pos Fişi Var.\nLütfen Numarasını Değiştirerek Tekrar Deneyiniz.!",
                                    "Bu Numaralı Kayıtlı Bir Kredi Kartı Pos Fişi Var!.", miliseconds: 5, color: Color.Red,
                                    mesajTuru: FormMesaj.MesajTuru.Hata);
                                return;
                            }
                        }
                        // The voucher header holds the capped amount; the customer id is set only
                        // after the first save.
                        posfis.Aciklama = "Perakande Kredi Kartı Pos " + pirld.No + " Nolu Perakende Fişi";
                        posfis.Durumu = 0;
                        posfis.No = no2;
                        posfis.SirketKodu = FormMenu.SirketNo;
                        if (pirld != null)
                        {
                            // pirld is never null at this point, so the voucher always takes the
                            // receipt date.
                            posfis.Tarih = pirld.Tarih;
                        }
                        else
                        {
                            posfis.Tarih = DateTime.Now;
                        }

                        posfis.Turu = 2;
                        posfis.Tutar = faturatutari;
                        posfis.BelgeNo = "";
                        posfis.BolumKodu = FormMenu.BolumNo;
                        posfis.EklemeZamani = System.DateTime.Now;
                        posfis.EkleyenKullaniciAdiSoyadi = FormMenu.AktifKullanici.AdiSoyadi;
                        posfis.EkleyenKullaniciId = FormMenu.AktifKullanici.ID;
                        db.CariHareketFisleri.Add(posfis);
                        // The first save gives posfis its ID, which the account and bank rows use
                        // as HareketBelgeId. The counter is advanced only after this save
                        // succeeds.
                        db.SaveChanges();
                        Erp.YeniKayitNumaraArtir(Erp.Modul.Cari, 2);

                        if (pirld != null)
                        {
                            // posfis is tracked by the context, so setting its CariId after the
                            // save is written by the next SaveChanges.
                            posfis.CariId = pirld.CariId;
                            CariHareketleri ch = new CariHareketleri();
                            ch.Aciklama = Erp.CariFisi_Turu_SozelGetir(posfis.Turu.Value);
                            ch.BolumKodu = posfis.BolumKodu;
                            ch.CariId = posfis.CariId;
                            ch.HareketBelgeId = posfis.ID;
                            ch.HareketModul = 2;
                            ch.SirketKodu = FormMenu.SirketNo;
                            ch.No = posfis.No;
                            ch.KayitTarihi = DateTime.Now;
                            ch.Tarih = posfis.Tarih;
                            ch.PlasiyerId = posfis.PlasiyerId;
                            // The TRY side is the capped foreign amount times GelenKur, and
                            // DovizTutar keeps the foreign amount. Example: 10 USD at a rate of 34
                            // gives Alacak and Tutar of 340.
                            ch.DovizKuru = GelenKur;
                            ch.Turu = 2;
                            ch.GirisCikisKodu = 1;
                            ch.Borc = 0;
                            ch.Alacak = faturatutari * ch.DovizKuru;
                            ch.Tutar = faturatutari * ch.DovizKuru;
                            ch.DovizTuru = GelenDovizTuru;
                            ch.DovizTutar = faturatutari;
                            ch.AcikTutar = ch.Alacak;
                            // Matches the POS code without a company filter and takes the first
                            // row with that code.
                            VisaPoslar pos = db.VisaPoslar.Where(kasam => kasam.Kodu == comboBoxPoslar.Text).FirstOrDefault();
                            if (pos != null)
                            {
                                ch.PosId = pos.PosId;
                                // A bank row is written only when the chosen code matches a
                                // VisaPoslar row. Komisyon treats KomisyonOrani as a percentage of
                                // the TRY amount, with yuzdeBolen as 100. Example: 340 at 1,8 gives 6,12.
                                BankaHareketleri devir = new BankaHareketleri()
                                {
                                    Aciklama = pos.Kodu + " Pos Tahsilatı ",
                                    Alacak = 0,
                                    Borc = ch.Tutar,
                                    BankaId = pos.BankaHesapId,
                                    BolumKodu = posfis.BolumKodu,
                                    CariHesapNo = "",
                                    CariIban = "",
                                    CariId = posfis.CariId,
                                    DovizKuru = ch.DovizKuru,
                                    DovizTuru = ch.DovizTuru,
                                    DovizTutar = 0,
                                    GirisCikisKodu = 1,
                                    HareketBelgeId = posfis.ID,
                                    HareketModul = 2,
                                    KasaId = 0,
                                    KayitTarihi = DateTime.Now,
                                    Komisyon = (ch.Tutar / yuzdeBolen) * pos.KomisyonOrani,
                                    No = posfis.No,
                                    PlasiyerId = posfis.PlasiyerId,
                                    SirketKodu = posfis.SirketKodu,
                                    Tarih = posfis.Tarih,
                                    Turu = 22,
                                    Tutar = ch.Tutar,
                                    VisaPosId = pos.PosId,




                                };
                                db.BankaHareketleri.Add(devir);
                            }

                            // Links the account row to the receipt, so the receipt's card payments
                            // can be found from its BelgeId.
                            ch.PerakendeFisId = pirld.BelgeId;
                            db.CariHareketleri.Add(ch);
                        } 
                        else { return; }
                        // One save commits the account row, the optional bank row and the customer
                        // id on the voucher.
                        db.SaveChanges();

                        // Status updates follow the same remainder and change rules as the voucher
                        // handler, using the full tendered amount.
                        ToplamOdenenKrediKarti += faturatutari;
                        direkKalanTutar = BekleyenTutarDirekGiris - MalzemeninToplamEklentiliTutari;
                        KalanTutar = direkKalanTutar > 0 ? direkKalanTutar : 0;

                        if (direkKalanTutar <= 0)
                        {
                            panelparaustu.Visible = true;
                            // Same change rounding as the other tenders: one decimal away from
                            // zero, printed with two decimals.
                            double paraust = Math.Round(Convert.ToDouble(Math.Abs(direkKalanTutar)), 1, MidpointRounding.AwayFromZero);
                            labelParaustu.Text = "Para Üstü(Change): " + paraust.ToString("N2") + " " + GelenDovizTuruYazi;
                            if (perakende != null)
                            {
                                if (perakende.Ekran2Aktif??false)
                                {
                                    FormPerakendeMusteriEkrani.ParaUstuYaz(labelParaustu.Text.ToString());
                                }
                            }
                            this.textEditToplam.Text = "0";

                        }
                        else
                        {
                            panelparaustu.Visible = false;
                            this.textEditToplam.Text = direkKalanTutar.ToString("N2");
                        }


                        // Clearing the tendered text lets the next tender, such as cash for the
                        // rest, start from an empty entry.
                        this.textEditTahsilEdilen.Text = "";
                    }

                }
                catch (Exception eee)
                {
                    FormMesaj.ShowBox("Kredi Kartı Tahsilatta Hata Oluştu! Hata Detayı :" + eee.ToString(), "Hata.", miliseconds: 3, 
                        color: Color.Red, mesajTuru: FormMesaj.MesajTuru.Hata);
                }
            }
        }

        /// <summary>
        /// Books a cash tender. It needs a selected cash desk and an existing receipt. It writes a
        /// cash voucher and, for a receipt with a positive customer, an account credit. When the
        /// tender covers the remainder, it also stores the payment summary on the receipt.
        /// </summary>
        private void simpleButtonNakit_Click(object sender, EventArgs e)
        {
            if (this.comboBoxKasalar.Text == "")
            {
                Kutuphanem.messageboxlarım.hata_mesaj("Kasa Seçilmemiş!", "Kasa Seçiniz!");
                return;
            }
            // Parsing and capping work as in the other tenders: an unreadable field counts as
            // zero, and only the due part of the tendered amount is booked.
            decimal BekleyenTutarDirekGiris = 0;
            decimal MalzemeninToplamEklentiliTutari = 0;
            try
            {
                BekleyenTutarDirekGiris = Convert.ToDecimal(this.textEditToplam.Text);
            }
            catch
            {

            }
            try
            {
                MalzemeninToplamEklentiliTutari = Convert.ToDecimal(this.textEditTahsilEdilen.Text);
            }
            catch
            {

            }

            if (MalzemeninToplamEklentiliTutari > 0)
            {
                decimal faturatutari = 0;
                if (MalzemeninToplamEklentiliTutari > BekleyenTutarDirekGiris)
                {
                    faturatutari = BekleyenTutarDirekGiris;
                }
                else
                {
                    faturatutari = MalzemeninToplamEklentiliTutari;
                }


                try
                {

                    using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
                    {
                        Belgeler pirld = null;
                        if (AktifPerakendeFis > 0)
                        {
                            pirld = db.Belgeler.Where(fis => fis.BelgeId == AktifPerakendeFis).FirstOrDefault();
                        }

                        if (pirld == null)
                        {
                            FormMesaj.ShowBox("Perakende fişi bulunamadı!", FormMesaj.MesajTuru.Hata);
                            return;
                        }
                        //kasa fisi
                        string no1 = Erp.YeniKayitNumarasiGetir(Erp.Modul.Kasa, 1);
                        KasaFisi kasf = new KasaFisi();
                        // Same two-step number collision check as the card voucher, here for cash
                        // vouchers of type 1 in this company.
                        if (db.KasaFisleri.Where(h => h.No == no1 && h.Turu == 1 && h.SirketKodu == FormMenu.SirketNo).Count() != 0)
                        {
                            Erp.YeniKayitNumaraArtir(Erp.Modul.Kasa, 1);
                            no1 = Erp.YeniKayitNumarasiGetir(Erp.Modul.Kasa, 1);
                            if (db.KasaFisleri.Where(h => h.No == no1 && h.Turu == 1 && h.SirketKodu == FormMenu.SirketNo).Count() != 0)
                            {
                                FormMesaj.ShowBox(no1 + " Numaralı Kayıtlı Bir Kasa Fişi Var.\nLütfen Numarasını Değiştirerek Tekrar Deneyiniz.!",
                                    "Bu Numaralı Kayıtlı Bir Kasa Fişi Var!.", miliseconds: 5, color: Color.Red,
                                    mesajTuru: FormMesaj.MesajTuru.Hata);
                                return;
                            }
                        }
                        kasf.Aciklama = "Perakende Nakit " + pirld.No + " Nolu Perakende Satış Fişi";
                        kasf.Alacak = 0;
                        kasf.BankaHesapId = 0;
                        kasf.BelgeNo = "";
                        kasf.BolumKodu = FormMenu.BolumNo;
                        // Borc and DovizToplami hold the capped amount, while Toplam below keeps
                        // the full tendered amount. Example: due 80 and tendered 100 gives Borc 80
                        // and Toplam 100.
                        kasf.Borc = faturatutari;
                        kasf.CariFisId = 0;
                        kasf.CekSenId = 0;
                        kasf.DovizToplami = faturatutari;
                        kasf.DovizTuru = GelenDovizTuru;
                        // The rate comes from Odemeal, so the TRY credit below is the capped
                        // amount times GelenKur.
                        kasf.DovizKuru = GelenKur;
                        kasf.Durumu = 0;
                        kasf.EkAciklama = "";
                        kasf.EklemeZamani = DateTime.Now;
                        kasf.EkleyenKullaniciAdiSoyadi = FormMenu.AktifKullanici.AdiSoyadi;
                        kasf.EkleyenKullaniciId = FormMenu.AktifKullanici.ID;
                        // KasaId is set only when the selected code matches a cash desk of this
                        // company; otherwise it keeps its default.
                        KasaKarti kasaKarti = db.KasaKartlari.Where(kasam => kasam.KasaKodu == comboBoxKasalar.Text && kasam.SirketKodu == FormMenu.SirketNo).FirstOrDefault();
                        if (kasaKarti != null)
                        {
                            kasf.KasaId = kasaKarti.ID;
                        }
                        kasf.No = no1;
                        kasf.Ozelkod = "Perakende Satış";
                        kasf.PerakendeFisId = pirld.BelgeId;
                        kasf.PlasiyerId = 0;
                        kasf.SirketKodu = FormMenu.SirketNo;
                        if (pirld != null)
                        {
                            kasf.Tarih = pirld.Tarih;
                        }
                        else
                        {
                            kasf.Tarih = DateTime.Now;
                        }
                        kasf.Toplam = MalzemeninToplamEklentiliTutari;
                        kasf.Turu = 1;
                        // A receipt without a customer writes 0 as the voucher's customer id.
                        if (pirld.CariId != null)
                        {
                            kasf.CariId = pirld.CariId;
                        }
                        else
                        {
                            kasf.CariId = 0;
                        }

                        db.KasaFisleri.Add(kasf);
                        db.SaveChanges();
                        // The counter advances only after the voucher has been saved, so a failed
                        // save does not use up a number.
                        Erp.YeniKayitNumaraArtir(Erp.Modul.Kasa, 1);

                        if (pirld != null)
                        {
                            //cari hareketlere ekliyoruz
                            if (pirld.CariId != null)
                            {
                                // The account row is written only for a positive customer id; a
                                // zero id produces no row.
                                if (pirld.CariId > 0)
                                {
                                    CariHareketleri ch = new CariHareketleri();
                                    ch.Aciklama = Erp.KasaFisi_Turu_SozelGetir(kasf.Turu.Value);
                                    ch.BolumKodu = kasf.BolumKodu;
                                    ch.CariId = kasf.CariId;
                                    ch.Tarih = kasf.Tarih;
                                    ch.No = kasf.No;
                                    ch.HareketBelgeId = kasf.ID;
                                    ch.HareketModul = 4;
                                    ch.SirketKodu = FormMenu.SirketNo;
                                    ch.No = kasf.No;
                                    ch.KayitTarihi = DateTime.Now;
                                    ch.Tarih = kasf.Tarih;
                                    ch.PlasiyerId = kasf.PlasiyerId;
                                    ch.Turu = 1;
                                    ch.GirisCikisKodu = 1;
                                    ch.Borc = 0;
                                    // Example: 10 EUR at a rate of 36 gives Alacak, Tutar and
                                    // AcikTutar of 360, with DovizTutar 10.
                                    ch.Alacak = faturatutari * kasf.DovizKuru;
                                    ch.Tutar = faturatutari * kasf.DovizKuru;
                                    ch.DovizTuru = GelenDovizTuru;
                                    ch.DovizKuru = kasf.DovizKuru;
                                    ch.DovizTutar = faturatutari;
                                    ch.AcikTutar = ch.Alacak;
                                    ch.PerakendeFisId = pirld.BelgeId;
                                    db.CariHareketleri.Add(ch);
                                }

                            }
                            else
                            {
                                // When the receipt has no customer, the voucher that was already
                                // saved is changed to Turu 20 with CariId 0. The tracked entity is
                                // persisted by the SaveChanges below.
                                kasf.CariId = 0;
                                kasf.Turu = 20;
                            }

                        }
                        else { return; }
                        db.SaveChanges();

                        ToplamOdenenNakit += faturatutari;
                        decimal direkKalanTutar = BekleyenTutarDirekGiris - MalzemeninToplamEklentiliTutari;
                        KalanTutar = direkKalanTutar > 0 ? direkKalanTutar : 0;
                        if (direkKalanTutar <= 0)
                        {
                            panelparaustu.Visible = true;
                            double paraust = Math.Round(Convert.ToDouble(Math.Abs(direkKalanTutar)), 1, MidpointRounding.AwayFromZero);
                            labelParaustu.Text = "Para Üstü(Change): " + paraust.ToString("N2") + " " + GelenDovizTuruYazi;
                            // Only the cash path stores the total tendered and the change on the
                            // receipt's Ozelkod, saved right away. Example: tendered 100 against
                            // 80 stores 100,00 and 20,00.
                            pirld.Ozelkod = "Toplam Ödeme :" + MalzemeninToplamEklentiliTutari.ToString("N2") + "\nPara Üstü    : " + paraust.ToString("N2");
                            db.SaveChanges();
                            if (perakende != null)
                            {
                                if (perakende.Ekran2Aktif??false)
                                {
                                    FormPerakendeMusteriEkrani.ParaUstuYaz(labelParaustu.Text.ToString());
                                }
                            }
                            this.textEditToplam.Text = "0";

                        }
                        else
                        {
                            panelparaustu.Visible = false;
                            this.textEditToplam.Text = direkKalanTutar.ToString("N2");
                        }


                        this.textEditTahsilEdilen.Text = "";
                    }
                }
                catch (Exception eee)
                {
                    FormMesaj.ShowBox("Nakit Tahsilatta Hata Oluştu! Hata Detayı :" + eee.ToString(), "Hata.", miliseconds: 3,
                        color: Color.Red, mesajTuru: FormMesaj.MesajTuru.Hata);
                }

            }
        }

        /// <summary>
        /// Any change to the due text re-evaluates which tender buttons are enabled.
        /// </summary>
        private void textEditToplam_EditValueChanged(object sender, EventArgs e)
        {
            butonkontrol();
        }

        /// <summary>
        /// Any change to the tendered text does the same, including changes made by the keypad and
        /// banknote buttons.
        /// </summary>
        private void textEditTahsilEdilen_EditValueChanged(object sender, EventArgs e)
        {
            butonkontrol();
        }

        /// <summary>
        /// Enables all four tender buttons only when both fields are non-empty and the due amount
        /// parses above zero. Example: a due text of "0" disables them, while "30,00" with "5"
        /// tendered enables them. The tendered text itself is not parsed here.
        /// </summary>
        private void butonkontrol()
        {
            decimal BekleyenTutarDirekGiris = 0;
            try
            {
                BekleyenTutarDirekGiris = Convert.ToDecimal(this.textEditToplam.Text);
            }
            catch
            {

            }
            if (this.textEditTahsilEdilen.Text == "" || this.textEditToplam.Text == "" || BekleyenTutarDirekGiris <= 0)
            {
                simpleButtonNakit.Enabled = false;
                simpleButtonKredikarti.Enabled = false;
                simpleButtonCari.Enabled = false;
                simpleButtonYemekCeki.Enabled = false;
            }
            else
            {
                simpleButtonNakit.Enabled = true;
                simpleButtonKredikarti.Enabled = true;
                simpleButtonCari.Enabled = true;
                simpleButtonYemekCeki.Enabled = true;
            }
        }

        /// <summary>
        /// Books a charge to the customer's account. There is no list check and no cap: the full
        /// tendered amount is added to ToplamOdenenCari. Rows are written only when the receipt has
        /// no customer yet. Any exception is swallowed without a message.
        /// </summary>
        private void simpleButtonCari_Click(object sender, EventArgs e)
        {
            decimal BekleyenTutarDirekGiris = 0;
            decimal MalzemeninToplamEklentiliTutari = 0;
            try
            {
                BekleyenTutarDirekGiris = Convert.ToDecimal(this.textEditToplam.Text);
            }
            catch
            {

            }
            try
            {
                MalzemeninToplamEklentiliTutari = Convert.ToDecimal(this.textEditTahsilEdilen.Text);
            }
            catch
            {

            }

            // Only a positive tendered amount does anything; the receipt must exist, or the
            // handler stops with a message.
            if (MalzemeninToplamEklentiliTutari > 0)
            {
                try
                {

                    using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
                    {
                        Belgeler pirld = null;
                        if (AktifPerakendeFis > 0)
                        {
                            pirld = db.Belgeler.Where(fis => fis.BelgeId == AktifPerakendeFis).FirstOrDefault();
                        }

                        if (pirld == null)
                        {
                            FormMesaj.ShowBox("Perakende fişi bulunamadı!", FormMesaj.MesajTuru.Hata);
                            return;
                        }

                        // A receipt that already has a customer skips selection and writes
                        // nothing; only the totals and the due field change.
                        if (pirld.CariId == null || pirld.CariId == 0)
                        {
                            // The selected id is written onto the tracked receipt. A non-positive
                            // result shows an error, and no save follows in this handler, so the
                            // new id is dropped with the context.
                            pirld.CariId = FormCariler.ShowBox("Cari Seç", true);
                            if (pirld.CariId > 0)
                            {
                                CariHareketleri hareket = new CariHareketleri();
                                hareket.Aciklama = pirld.Aciklama;
                                hareket.BolumKodu = pirld.BolumKodu;
                                hareket.CariId = pirld.CariId;
                                hareket.HareketBelgeId = pirld.BelgeId;
                                hareket.HareketModul = 3;
                                hareket.SirketKodu =  FormMenu.SirketNo;
                                hareket.Turu = 27;
                                // The debit row covers the receipt's full GenelToplam, with
                                // DovizTutar taken from DovizGenelToplam, independent of the
                                // amount typed.
                                hareket.Tutar = pirld.GenelToplam;
                                hareket.Tarih = pirld.Tarih;
                                hareket.KayitTarihi = DateTime.Now;
                                hareket.No = pirld.No;
                                hareket.GirisCikisKodu = -1;
                                hareket.Alacak = 0;
                                hareket.Borc = pirld.GenelToplam;
                                hareket.DovizTuru = GelenDovizTuru;
                                hareket.DovizKuru = GelenKur;
                                hareket.DovizTutar = pirld.DovizGenelToplam;
                                hareket.AcikTutar = hareket.Borc;
                                // The debit row is added only when the receipt's Durumu is 0. The
                                // save below still persists the new customer id either way.
                                int? durum = pirld.Durumu;
                                if (durum == 0)
                                {
                                    db.CariHareketleri.Add(hareket);
                                }
                                db.SaveChanges();
                                
                            }
                            else
                            {
                                Kutuphanem.messageboxlarım.hata_mesaj("Cari Seçim Hatası!", "Dikkat!");
                            }
                        }
                        

                        // Unlike the other tenders, the uncapped tendered amount goes into the
                        // static total.
                        ToplamOdenenCari += MalzemeninToplamEklentiliTutari;
                        // Remainder and change follow the same rules as the other tenders.
                        // Example: due 80 and tendered 80 gives 0 and a change of 0,00.
                        decimal direkKalanTutar = BekleyenTutarDirekGiris - MalzemeninToplamEklentiliTutari;
                        KalanTutar = direkKalanTutar > 0 ? direkKalanTutar : 0;

                        if (direkKalanTutar <= 0)
                        {
                            panelparaustu.Visible = true;
                            double paraust = Math.Round(Convert.ToDouble(Math.Abs(direkKalanTutar)), 1, MidpointRounding.AwayFromZero);
                            labelParaustu.Text = "Para Üstü(Change): " + paraust.ToString("N2") + " " + GelenDovizTuruYazi;
                            if (perakende != null)
                            {
                                if (perakende.Ekran2Aktif??false)
                                {
                                    FormPerakendeMusteriEkrani.ParaUstuYaz(labelParaustu.Text.ToString());
                                }
                            }
                            this.textEditToplam.Text = "0";

                        }
                        else
                        {
                            panelparaustu.Visible = false;
                            this.textEditToplam.Text = direkKalanTutar.ToString("N2");
                        }


                        this.textEditTahsilEdilen.Text = "";
                    }
                }
                catch { }

            }
        }
        /// <summary>
        /// Restaurant card booking, reached only from the card button after a payment type has been
        /// chosen. It follows the retail card flow without the payment bridge step. The POS comes
        /// from the payment type's OkcSeriNo, and the payment type's Aciklama is added to the
        /// voucher, account and bank descriptions.
        /// </summary>
        private void KrediKartiKaydet(RestaurantOdemeTipleri restaurantOdemeTipi )
        {
            // Commission divisor. Example: a 500 TRY credit at a KomisyonOrani of 2 gives (500 /
            // 100) * 2 = 10.
            int yuzdeBolen = 100;

            decimal BekleyenTutarDirekGiris = 0;

            decimal MalzemeninToplamEklentiliTutari = 0;
            try
            {
                BekleyenTutarDirekGiris = Convert.ToDecimal(this.textEditToplam.Text);
            }
            catch
            {

            }
            try
            {
                MalzemeninToplamEklentiliTutari = Convert.ToDecimal(this.textEditTahsilEdilen.Text);
            }
            catch
            {

            }

            // The tendered amount is capped at the due amount exactly as in the retail card path.
            if (MalzemeninToplamEklentiliTutari > 0)
            {
                decimal faturatutari = 0;
                if (MalzemeninToplamEklentiliTutari > BekleyenTutarDirekGiris)
                {
                    faturatutari = BekleyenTutarDirekGiris;
                }
                else
                {
                    faturatutari = MalzemeninToplamEklentiliTutari;
                }


                try
                {
                    decimal direkKalanTutar = 0;
                    using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
                    {
                        Belgeler pirld = null;
                        if (AktifPerakendeFis > 0)
                        {
                            pirld = db.Belgeler.Where(fis => fis.BelgeId == AktifPerakendeFis).FirstOrDefault();
                        }

                        // A missing receipt stops here before a number is taken.
                        if (pirld == null)
                        {
                            FormMesaj.ShowBox("Restaurant fişi bulunamadı!", FormMesaj.MesajTuru.Hata);
                            return;
                        }

                        string no2 = Erp.YeniKayitNumarasiGetir(Erp.Modul.Cari, 2);
                        CariHareketFisleri posfis = new CariHareketFisleri();
                        // Same two-step number collision check as the retail card path, sharing
                        // the same type 2 counter.
                        if (db.CariHareketFisleri.Where(h => h.No == no2 && h.Turu == 2 && h.SirketKodu == FormMenu.SirketNo).Count() != 0)
                        {
                            Erp.YeniKayitNumaraArtir(Erp.Modul.Cari, 2);
                            no2 = Erp.YeniKayitNumarasiGetir(Erp.Modul.Cari, 2);
                            if (db.CariHareketFisleri.Where(h => h.No == no2 && h.Turu == 2 && h.SirketKodu == FormMenu.SirketNo).Count() != 0)
                            {
                                FormMesaj.ShowBox(no2 + " Numaralı Kayıtlı Bir Kredi Kartı Pos Fişi Var.\nLütfen Numarasını Değiştirerek Tekrar Deneyiniz.!",
                                    "Bu Numaralı Kayıtlı Bir Kredi Kartı Pos Fişi Var!.", miliseconds: 5, color: Color.Red,
                                    mesajTuru: FormMesaj.MesajTuru.Hata);
                                return;
                            }
                        }
                        posfis.Aciklama = "Restaurant Kredi Kartı Pos " + pirld.No + " Nolu Restaurant Fişi ("+ restaurantOdemeTipi.Aciklama + ")";
                        posfis.Durumu = 0;
                        posfis.No = no2;
                        posfis.SirketKodu = FormMenu.SirketNo;
                        if (pirld != null)
                        {
                            posfis.Tarih = pirld.Tarih;
                        }
                        else
                        {
                            posfis.Tarih = DateTime.Now;
                        }
                        posfis.Turu = 2;
                        posfis.Tutar = faturatutari;
                        // BelgeNo "Restaurant" is the field that separates these vouchers from
                        // retail ones, which leave it empty.
                        posfis.BelgeNo = "Restaurant";
                        posfis.BolumKodu = FormMenu.BolumNo;
                        posfis.EklemeZamani = System.DateTime.Now;
                        posfis.EkleyenKullaniciAdiSoyadi = FormMenu.AktifKullanici.AdiSoyadi;
                        posfis.EkleyenKullaniciId = FormMenu.AktifKullanici.ID;
                        db.CariHareketFisleri.Add(posfis);
                        db.SaveChanges();
                        // The counter advances only after a successful save.
                        Erp.YeniKayitNumaraArtir(Erp.Modul.Cari, 2);

                        if (pirld != null)
                        {
                            posfis.CariId = pirld.CariId;
                            CariHareketleri ch = new CariHareketleri();
                            ch.Aciklama = Erp.CariFisi_Turu_SozelGetir(posfis.Turu.Value) + " (" + restaurantOdemeTipi.Aciklama + ")";
                            ch.BolumKodu = posfis.BolumKodu;
                            ch.CariId = posfis.CariId;
                            ch.HareketBelgeId = posfis.ID;
                            ch.HareketModul = 2;
                            ch.SirketKodu = FormMenu.SirketNo;
                            ch.No = posfis.No;
                            ch.KayitTarihi = DateTime.Now;
                            ch.Tarih = posfis.Tarih;
                            ch.PlasiyerId = posfis.PlasiyerId;
                            // The TRY side is the capped amount times GelenKur, as in the retail
                            // card path.
                            ch.DovizKuru = GelenKur;
                            ch.Turu = 2;
                            ch.GirisCikisKodu = 1;
                            ch.Borc = 0;
                            ch.Alacak = faturatutari * ch.DovizKuru;
                            ch.Tutar = faturatutari * ch.DovizKuru;
                            ch.DovizTuru = GelenDovizTuru;
                            ch.DovizTutar = faturatutari;
                            ch.AcikTutar = ch.Alacak;
                            VisaPoslar pos =  null;
                            // A bank row is written only when the payment type has a non-empty
                            // OkcSeriNo that matches a POS code. Otherwise only the voucher and
                            // the account row are stored.
                            if (!string.IsNullOrEmpty(restaurantOdemeTipi.OkcSeriNo))
                            {
                                pos = db.VisaPoslar.Where(kasam => kasam.Kodu == restaurantOdemeTipi.OkcSeriNo).FirstOrDefault();
                            }
                            if (pos != null)
                            {
                                ch.PosId = pos.PosId;
                                BankaHareketleri devir = new BankaHareketleri()
                                {
                                    Aciklama = pos.Kodu + " Pos Tahsilatı (Restaurant - " + restaurantOdemeTipi.Aciklama + ")",
                                    Alacak = 0,
                                    Borc = ch.Tutar,
                                    BankaId = pos.BankaHesapId,
                                    BolumKodu = posfis.BolumKodu,
                                    CariHesapNo = "",
                                    CariIban = "",
                                    CariId = posfis.CariId,
                                    DovizKuru = ch.DovizKuru,
                                    DovizTuru = ch.DovizTuru,
                                    DovizTutar = 0,
                                    GirisCikisKodu = 1,
                                    HareketBelgeId = posfis.ID,
                                    HareketModul = 2,
                                    KasaId = 0,
                                    KayitTarihi = DateTime.Now,
                                    Komisyon = (ch.Tutar / yuzdeBolen) * pos.KomisyonOrani,
                                    No = posfis.No,
                                    PlasiyerId = posfis.PlasiyerId,
                                    SirketKodu = posfis.SirketKodu,
                                    Tarih = posfis.Tarih,
                                    Turu = 22,
                                    Tutar = ch.Tutar,
                                    VisaPosId = pos.PosId,
                              
                             

                                };

                                // The bank row debits the POS's bank account with the TRY amount
                                // and records the commission computed from KomisyonOrani.
                                db.BankaHareketleri.Add(devir);
                            }
                           
                            ch.PerakendeFisId = pirld.BelgeId;
                            db.CariHareketleri.Add(ch);
                        }
                        else { return; }

                        // One save commits the account row, the optional bank row and the
                        // voucher's customer id.
                        db.SaveChanges();

                        // Adds to the same static card total that the retail path uses.
                        ToplamOdenenKrediKarti += faturatutari;
                        direkKalanTutar = BekleyenTutarDirekGiris - MalzemeninToplamEklentiliTutari;
                        KalanTutar = direkKalanTutar > 0 ? direkKalanTutar : 0;

                        if (direkKalanTutar <= 0)
                        {
                            panelparaustu.Visible = true;
                            // Same change rounding and customer screen rules as the other tenders.
                            double paraust = Math.Round(Convert.ToDouble(Math.Abs(direkKalanTutar)), 1, MidpointRounding.AwayFromZero);
                            labelParaustu.Text = "Para Üstü(Change): " + paraust.ToString("N2") + " " + GelenDovizTuruYazi;
                            if (perakende != null)
                            {
                                if (perakende.Ekran2Aktif??false)
                                {
                                    FormPerakendeMusteriEkrani.ParaUstuYaz(labelParaustu.Text.ToString());
                                }
                            }
                            this.textEditToplam.Text = "0";

                        }
                        else
                        {
                            panelparaustu.Visible = false;
                            this.textEditToplam.Text = direkKalanTutar.ToString("N2");
                        }


                        // Clearing the tendered text lets the next restaurant tender start from an
                        // empty entry.
                        this.textEditTahsilEdilen.Text = "";
                    }

                }
                catch (Exception eee)
                {
                    FormMesaj.ShowBox("Kredi Kartı Tahsilatta Hata Oluştu! Hata Detayı :" + eee.ToString(), "Hata.", miliseconds: 3, 
                        color: Color.Red, mesajTuru: FormMesaj.MesajTuru.Hata);
                }
            }
        }
    }
}
