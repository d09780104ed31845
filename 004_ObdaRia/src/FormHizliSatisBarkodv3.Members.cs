/*
 * Prices products, recomputes basket lines, shows the running total, saves the basket as a sales
 * document, lists parked sales, books terminal cash payments and prints a plain-text receipt.
 * Products enter the TabloSiparis table through UrunBarkodAl and are priced by UrunFiyatiBul.
 * SatirHesapla writes each row's Tutar, indirim and kdvtutar, and SatisGenelToplam, siparislistele
 * and BelgeKaydet all read those stored columns back without recomputing them, so a row must be
 * recalculated before it is shown or saved. The methods share the form's state: TabloSiparis, the
 * document discount indirim, the chosen customer aktifcari, the loaded parked document gelenfisid
 * and the document type GelenTur.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ErpEntityLibrary;
using Kutuphanem;

namespace ObdaRia
{
    public partial class FormHizliSatisBarkodv3 : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Captured values of one background receipt print (see ArkaPlanFisYazdirma.Yazdir): the document type and id
        /// as they were when the print was asked for.
        /// </summary>
        private sealed partial class ArkaPlanFisYazdirma
        {
            internal int gelenTurSnapshot;
            internal int belgeId;
        }

        /// <summary>State shared by the queries of one ArkaPlanFisYazdirma.Yazdir print.</summary>
        private sealed class FisYazdirmaKapsami
        {
            internal ArkaPlanFisYazdirma yazdirma;
            internal Erp_EntitiyEntities erp;
            internal int belgeTuru;
            internal Belgeler belge;
        }

        /// <summary>
        /// True when this form is the window the user works in: the active top-level form, or the
        /// active child of the active MDI parent.
        /// </summary>
        private bool IsActive
        {
            get
            {
                Form aktif = Form.ActiveForm;
                if (aktif == null) return false;
                if (aktif == this) return true;
                // For an MDI child, Form.ActiveForm reports the parent window, so the child counts
                // as active only when its parent is active and has this form as its active MDI
                // child.
                return MdiParent != null && aktif == MdiParent && MdiParent.ActiveMdiChild == this;
            }
        }

        /// <summary>
        /// Adds a product picked from the guide in the given unit. Unit 2 lines are priced from
        /// the unit 2 barcode and carry "BrmSira:2" so BelgeKaydet books them in that unit.
        /// </summary>
        public void UrunBarkodAl(int Malzemeid, int brmsirano, bool updateGrid)
        {
            // The row count is taken first so that a newly added line can be told apart from a
            // call that added no row; only a new row gets the unit 2 pricing below.
            int onceki = TabloSiparis.Rows.Count;
            UrunBarkodAl(Malzemeid, brmsirano, false, false, 0);
            if (brmsirano == 2 && TabloSiparis.Rows.Count > onceki)
            {
                // Row 0 is read as the newly added line, which holds only while the other overload
                // inserts new lines at the top of the table.
                DataRow row = TabloSiparis.Rows[0];
                decimal kdv;
                // The unit 2 price replaces whatever price the inner overload set. FiyatDoviz is
                // kept equal to it because the sale is in TL.
                decimal fiyat = UrunFiyatiBul(Malzemeid, 2, out kdv);
                row["Fiyat"] = Convert.ToDouble(fiyat);
                row["FiyatDoviz"] = Convert.ToDouble(fiyat);
                // BelgeKaydet checks for exactly this string to book the line in unit 2 with the
                // product's Brm2Carpan, so the text must not change.
                row["ekozellik"] = "BrmSira:2";
                using (var erp = new Erp_EntitiyEntities())
                {
                    Malzeme m = erp.Malzemeler.FirstOrDefault(x => x.MalzemeId == Malzemeid);
                    if (m != null && !string.IsNullOrWhiteSpace(m.Brm2)) row["MalzemeAdi"] = m.Adi + " (" + m.Brm2 + ")";
                }
                // The price has just changed, so the line is recomputed here; otherwise Tutar and
                // kdvtutar would still hold the unit 1 figures.
                SatirHesapla(0);
            }
            // When false is passed, the grid and the total label stay stale until siparislistele
            // runs.
            if (updateGrid) siparislistele();
        }

        /// <summary>
        /// Split payment (F5): saves the sale and opens the payment form for the whole total
        /// (Kaydet type 4), after the same POS check as the cash and card buttons.
        /// </summary>
        private void simpleButtonOdemeAl_Click(object sender, EventArgs e)
        {
            // If the POS check fails, nothing is saved and the payment form does not open.
            if (!InposPosAyariUygunMu()) return;
            Kaydet(4);
        }

        /// <summary>
        /// VAT-inclusive unit price of a product: the barcode price of that unit if one is set,
        /// otherwise the price list (for the customer and the chosen payment code) plus VAT,
        /// otherwise FiyatS1 plus VAT. kdvOrani returns the product's VAT rate.
        /// </summary>
        private decimal UrunFiyatiBul(int malzemeId, int birimSira, out decimal kdvOrani)
        {
            // The out value is set first so that an unknown product returns price 0 with rate 0.
            kdvOrani = 0;
            using (var erp = new Erp_EntitiyEntities())
            {
                Malzeme malzeme = erp.Malzemeler.FirstOrDefault(m => m.MalzemeId == malzemeId);
                if (malzeme == null) return 0;
                kdvOrani = malzeme.Kdv ?? 0;

                // Takes the first barcode row of that unit with a positive price. Such a price is
                // returned as it is, with no VAT and no unit multiplier added.
                decimal? barkodFiyat = erp.MalzemeBarkodlari
                    .Where(b => b.MalzemeId == malzemeId && b.BirimSira == birimSira && b.Fiyat != null && b.Fiyat > 0)
                    .Select(b => b.Fiyat).FirstOrDefault();
                if (barkodFiyat.HasValue && barkodFiyat.Value > 0) return barkodFiyat.Value;

                // The "YOK" choice means no payment code and is passed on as an empty string.
                string odemeKodu = comboBoxEditOdemekodu.Text == "YOK" ? "" : (comboBoxEditOdemekodu.Text ?? "");
                decimal fiyat = 0;
                try
                {
                    // Looks up the price list for today with the customer's code, group and
                    // subgroup. Without a customer all three are empty strings.
                    fiyat = Erp.SatisFiyatGetirOdemeKoduDovizFiyat(malzemeId, DateTime.Today, 1,
                        aktifcari != null ? aktifcari.Kodu ?? "" : "", aktifcari != null ? aktifcari.GrupKodu ?? "" : "",
                        aktifcari != null ? aktifcari.AltGrupKodu ?? "" : "", "", "", "", "", "", odemeKodu);
                }
                catch { fiyat = 0; }
                // A zero or negative list price falls back to FiyatS1, and to 0 when that is null.
                if (fiyat <= 0) fiyat = malzeme.FiyatS1 ?? 0;
                // The unit 2 price is the unit 1 price times Brm2Carpan, for example 5.00 × 12 =
                // 60.00 before VAT.
                if (birimSira == 2) fiyat = fiyat * (malzeme.Brm2Carpan ?? 1);
                // A negative VAT rate counts as 0. Example: 50.00 at 18 % gives 50.00 × 1.18 =
                // 59.00, rounded to two places with halves away from zero.
                return Math.Round(fiyat * (1 + Math.Max(0, kdvOrani) / 100), 2, MidpointRounding.AwayFromZero);
            }
        }

        /// <summary>
        /// Reads a column as a number. Null, DBNull or a value that cannot be converted gives 0, so
        /// missing values count as zero in every line and document total.
        /// </summary>
        private static double SatirSayi(DataRow row, string kolon)
        {
            object v = row[kolon];
            if (v == null || v == DBNull.Value) return 0;
            try { return Convert.ToDouble(v); } catch { return 0; }
        }

        /// <summary>
        /// Recomputes one line. A new line (no price or VAT rate yet) is priced first. Prices are
        /// VAT-inclusive: Tutar = Miktar × Fiyat − indirim and the VAT in it is
        /// Tutar × rate / (100 + rate). Example: 2 × 59.00 at 18 % with 8.00 off gives Tutar 110.00
        /// and kdvtutar 16.78. A discount above the line amount is capped at it.
        /// </summary>
        private void SatirHesapla(int satir)
        {
            // An index outside the table is ignored without an error.
            if (satir < 0 || satir >= TabloSiparis.Rows.Count) return;
            DataRow row = TabloSiparis.Rows[satir];

            // A line is priced only while its price or rate is missing. A price already on the
            // row, whether set by UrunBarkodAl or by the user, is kept.
            if (row["Fiyat"] == DBNull.Value || row["kdvoran"] == DBNull.Value)
            {
                decimal kdvOrani;
                // The lookup always uses unit 1; unit 2 lines already have a price from
                // UrunBarkodAl, so only their missing VAT rate is taken from this lookup.
                decimal fiyat = UrunFiyatiBul((int)SatirSayi(row, "MalzemeId"), 1, out kdvOrani);
                if (row["Fiyat"] == DBNull.Value)
                {
                    row["Fiyat"] = Convert.ToDouble(fiyat);
                    row["FiyatDoviz"] = Convert.ToDouble(fiyat);
                }
                if (row["kdvoran"] == DBNull.Value) row["kdvoran"] = Convert.ToDouble(kdvOrani);
            }

            double miktar = SatirSayi(row, "Miktar");
            double birimFiyat = SatirSayi(row, "Fiyat");
            double oran = SatirSayi(row, "kdvoran");
            // A negative discount is clamped to 0.
            double indirimSatir = Math.Max(0, SatirSayi(row, "indirim"));
            double brut = Math.Round(miktar * birimFiyat, 2, MidpointRounding.AwayFromZero);
            // Example: 2 × 59.00 gives brut 118.00; a discount of 150.00 is capped to 118.00, so
            // Tutar is 0.00 and kdvtutar is 0.00.
            if (indirimSatir > brut) indirimSatir = brut;

            double tutar = Math.Round(brut - indirimSatir, 2, MidpointRounding.AwayFromZero);
            // The capped discount is written back, so the grid and BelgeKaydet's discount sum see
            // what was actually applied.
            row["indirim"] = indirimSatir;
            row["Tutar"] = tutar;
            // With a zero or negative rate the VAT amount is 0.
            row["kdvtutar"] = oran > 0 ? Math.Round(tutar * oran / (100 + oran), 2, MidpointRounding.AwayFromZero) : 0d;
            // Lines with no currency label get "TRY".
            if (row["DovizTuruYazi"] == DBNull.Value) row["DovizTuruYazi"] = "TRY";
        }

        /// <summary>Sale total after line discounts and the document discount, never below zero.</summary>
        private decimal SatisGenelToplam()
        {
            decimal toplam = 0;
            foreach (DataRow row in TabloSiparis.Rows)
                toplam += Convert.ToDecimal(SatirSayi(row, "Tutar"));
            toplam -= indirim;
            return toplam < 0 ? 0 : toplam;
        }

        /// <summary>
        /// Shows the order table in the line grid and refreshes the total. The focused line stays
        /// focused when it still exists.
        /// </summary>
        private void siparislistele()
        {
            // The focused handle is read before rebinding so that focus can be put back
            // afterwards.
            int odak = gridViewliste.FocusedRowHandle;
            // The table is bound only on the first call; later calls just refresh the grid so its
            // state is kept.
            if (gridControlListe.DataSource != TabloSiparis)
                gridControlListe.DataSource = TabloSiparis;
            else
                gridControlListe.RefreshDataSource();

            if (TabloSiparis.Rows.Count > 0)
                gridViewliste.FocusedRowHandle = Math.Max(0, Math.Min(odak, TabloSiparis.Rows.Count - 1));

            labelTotalTl.Text = SatisGenelToplam().ToString("N2");
        }

        /// <summary>Document type label: return, invoice or plain retail sale.</summary>
        private void BelgeTuruEtiketiniGuncelle()
        {
            // A return takes precedence over the invoice checkbox, the same order BelgeKaydet uses
            // to choose the document type.
            if (GelenTur == 3)
            {
                labelbelgeTuru.Text = "Belge Türü : Perakende İade Girişi";
                labelbelgeTuru.ForeColor = Color.Red;
            }
            else if (checkEditFatura != null && checkEditFatura.Checked)
            {
                labelbelgeTuru.Text = "Belge Türü : Perakende Satış Faturası";
                labelbelgeTuru.ForeColor = Color.DarkBlue;
            }
            else
            {
                labelbelgeTuru.Text = "Belge Türü : Perakende Satış";
                labelbelgeTuru.ForeColor = SystemColors.ControlText;
            }
        }

        /// <summary>
        /// Fills the product tiles with this company's quick-sale buttons (ButonNo above 0) in the
        /// given category; "Tümü" shows every category. Each tile carries the product's id, name,
        /// VAT-inclusive price, first picture and category.
        /// </summary>
        private void ResimleriDoldur(string kategori)
        {
            // Builds a fresh table on each call with the columns the tile view binds to.
            DataTable tablo = new DataTable();
            tablo.Columns.Add("MalzemeId", typeof(int));
            tablo.Columns.Add("Adi");
            tablo.Columns.Add("Fiyat", typeof(decimal));
            tablo.Columns.Add("resim", typeof(Image));
            tablo.Columns.Add("Kategorikodu");

            using (var erp = new Erp_EntitiyEntities())
            {
                // Only active products on buttons numbered above 0 for the current company are
                // included.
                var sorgu = from k in erp.MarketHizliSatisButonlari
                            join m in erp.Malzemeler on k.MalzemeId equals m.MalzemeId
                            where k.SirlketNo == FormMenu.SirketNo && k.ButonNo > 0 && m.Aktif == true
                            select new { k.ButonNo, k.ResimGoster, m.MalzemeId, m.Adi, m.Kategorikodu };
                // A null, empty or "Tümü" category, in any letter case, leaves the query
                // unfiltered.
                bool tumu = string.IsNullOrEmpty(kategori) || string.Equals(kategori, "Tümü", StringComparison.OrdinalIgnoreCase);
                if (!tumu) sorgu = sorgu.Where(x => x.Kategorikodu == kategori);
                var liste = sorgu.OrderBy(x => x.ButonNo).ToList();

                // Pictures are loaded in one query, and only for buttons that have ResimGoster
                // set.
                List<int> resimliIdler = liste.Where(x => x.ResimGoster).Select(x => x.MalzemeId).Distinct().ToList();
                Dictionary<int, byte[]> resimler = new Dictionary<int, byte[]>();
                if (resimliIdler.Count > 0)
                {
                    foreach (var r in erp.MalzemeResimleri.Where(r => resimliIdler.Contains(r.MalzemeId)).ToList())
                        if (r.img1 != null && !resimler.ContainsKey(r.MalzemeId)) resimler[r.MalzemeId] = r.img1;
                }

                foreach (var x in liste)
                {
                    decimal kdv;
                    decimal fiyat = 0;
                    // Each tile is priced through UrunFiyatiBul, which opens its own context, so
                    // the lookups run once per tile. A failure leaves the tile at price 0.
                    try { fiyat = UrunFiyatiBul(x.MalzemeId, 1, out kdv); } catch { }
                    Image resim = null;
                    byte[] veri;
                    if (resimler.TryGetValue(x.MalzemeId, out veri))
                    {
                        // Picture data that cannot be turned into an image leaves the tile without
                        // a picture.
                        try { resim = EntityGerecleri.ByteToImage(veri); } catch { resim = null; }
                    }
                    tablo.Rows.Add(x.MalzemeId, x.Adi, fiyat, resim, x.Kategorikodu);
                }
            }

            // The new table replaces the previous data source.
            gridControlMenuler.DataSource = tablo;
        }

        /// <summary>
        /// Saves the basket as a document and returns its BelgeId, or 0 after showing why it
        /// could not. Type 3 is a return, 8 a retail invoice, 7 a retail sale. A parked document
        /// that was loaded back (gelenfisid) is rewritten in place. veresiye books the sale as a
        /// credit sale to the chosen customer and closes it; other sales stay open
        /// (PerakendeDurumu 1) until payment closes them.
        /// </summary>
        private int BelgeKaydet(bool veresiye)
        {
            // An empty basket is rejected before any database work starts.
            if (TabloSiparis.Rows.Count == 0)
            {
                FormMesaj.ShowBox("Kayıt Edilecek Kalem Yok!", FormMesaj.MesajTuru.Hata);
                return 0;
            }
            if (veresiye)
            {
                // A credit sale needs a real customer with a positive id.
                if (aktifcari == null || aktifcari.CariId <= 0)
                {
                    FormMesaj.ShowBox("Cari Hesap Seçilmemiş!", FormMesaj.MesajTuru.Hata);
                    return 0;
                }
                // The predefined walk-in customer, compared after trimming, cannot take a credit
                // sale.
                if (!string.IsNullOrWhiteSpace(FormMenu.OnTanimliCari) && aktifcari.Kodu == FormMenu.OnTanimliCari.Trim())
                {
                    FormMesaj.ShowBox("Veresiye Satışlar Perakende Satışlar Carisine Olamaz! Cari Hesap Seçiniz!", FormMesaj.MesajTuru.Hata);
                    return 0;
                }
            }

            // The type is 3 when the form is in return mode, otherwise 8 when the invoice box is
            // checked, otherwise 7.
            short turu = GelenTur == 3 ? (short)3 : (checkEditFatura != null && checkEditFatura.Checked ? (short)8 : (short)7);
            // Returns use numbering series 3. Both sale types, 7 and 8, share series 7.
            int numaraTipi = turu == 3 ? 3 : 7;
            DateTime simdi = DateTime.Now;

            // Both SaveChanges calls run inside this transaction, so the document, its lines and
            // the customer movement are committed or rolled back together.
            using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
            using (DbContextTransaction tx = erp.Database.BeginTransaction())
            {
                try
                {
                    Belgeler belge = null;
                    // A parked document is reused only while it is still open (Durumu 0) and
                    // parked (PerakendeDurumu 2); otherwise a new document is created even when
                    // gelenfisid is set.
                    if (gelenfisid > 0)
                    {
                        int eskiId = gelenfisid;
                        belge = erp.Belgeler.FirstOrDefault(b => b.BelgeId == eskiId && b.Durumu == 0 && b.PerakendeDurumu == 2);
                    }

                    bool numaraSayacdan = false;
                    if (belge == null)
                    {
                        belge = new Belgeler();
                        // The number typed in the box is used first. An empty box takes the
                        // counter's next number.
                        string no = (textBoxSiparisNo.Text ?? "").Trim();
                        if (no == "") no = Erp.YeniKayitNumarasiGetir(Erp.Modul.FaturaIrsaliye, numaraTipi);
                        // A number already used by this type moves on to the counter's next value.
                        while (erp.Belgeler.Any(x => x.No == no && x.Turu == turu))
                        {
                            string sayac = Erp.YeniKayitNumarasiGetir(Erp.Modul.FaturaIrsaliye, numaraTipi);
                            // The counter proposes the number that is already taken, so it is
                            // advanced once and asked again.
                            if (sayac == no)
                            {
                                Erp.YeniKayitNumaraArtir(Erp.Modul.FaturaIrsaliye, numaraTipi);
                                sayac = Erp.YeniKayitNumarasiGetir(Erp.Modul.FaturaIrsaliye, numaraTipi);
                                // No number template: the counter cannot move on, keep the number.
                                if (sayac == no) break;
                            }
                            no = sayac;
                        }
                        // True only when the final number is the counter's current value. The
                        // counter is then advanced after the commit; a number typed by hand leaves
                        // the counter as it is.
                        numaraSayacdan = no == Erp.YeniKayitNumarasiGetir(Erp.Modul.FaturaIrsaliye, numaraTipi);
                        belge.No = no;
                        belge.EklemeZamani = simdi;
                        // The creating user is recorded only on a new document; a rewritten parked
                        // document keeps its original creator.
                        if (FormMenu.AktifKullanici != null)
                        {
                            belge.EkleyenKullaniciAdiSoyadi = FormMenu.AktifKullanici.AdiSoyadi;
                            belge.EkleyenKullaniciId = FormMenu.AktifKullanici.ID;
                        }
                        erp.Belgeler.Add(belge);
                    }
                    else
                    {
                        // The parked document's old lines and account movement are replaced.
                        int eskiId = belge.BelgeId;
                        // The old lines are deleted, along with the HareketModul 3 customer
                        // movements for this document, which is the module the new movement below
                        // is written with.
                        foreach (BelgeDetaylari det in erp.BelgeDetaylari.Where(d => d.BelgeId == eskiId).ToList())
                            erp.BelgeDetaylari.Remove(det);
                        foreach (CariHareketleri ch in erp.CariHareketleri.Where(c => c.HareketBelgeId == eskiId && c.HareketModul == 3).ToList())
                            erp.CariHareketleri.Remove(ch);
                    }

                    // The totals come from the stored row values, so each row must have been
                    // through SatirHesapla.
                    decimal satirToplam = 0, kdvToplam = 0, satirIndirim = 0;
                    foreach (DataRow row in TabloSiparis.Rows)
                    {
                        satirToplam += Convert.ToDecimal(SatirSayi(row, "Tutar"));
                        kdvToplam += Convert.ToDecimal(SatirSayi(row, "kdvtutar"));
                        satirIndirim += Convert.ToDecimal(SatirSayi(row, "indirim"));
                    }
                    decimal genel = SatisGenelToplam();
                    // The document discount lowers the VAT in the same proportion as the total.
                    if (satirToplam > 0 && genel != satirToplam)
                        kdvToplam = Math.Round(kdvToplam * genel / satirToplam, 2, MidpointRounding.AwayFromZero);

                    string ambarKodu = (FormMenu.OndegerAmbarKodu ?? "").Trim();
                    // Uses the default warehouse code of the company. If no warehouse matches,
                    // AmbarId stays null while the lines still carry the code.
                    MalzemeAmbarlari ambar = erp.MalzemeAmbarlari.FirstOrDefault(a => a.SirketKodu == FormMenu.SirketNo && a.AmbarKodu == ambarKodu);

                    belge.Turu = turu;
                    belge.Tarih = dateTimePickerTarih.Value;
                    belge.Vade = dateTimePickerTarih.Value;
                    belge.SirketKodu = FormMenu.SirketNo;
                    belge.BolumKodu = FormMenu.BolumNo;
                    belge.Durumu = 0;
                    belge.PerakendeDurumu = veresiye ? 0 : 1;
                    belge.SirketAktarildi = false;
                    // Any chosen customer is stored, not only for credit sales, so the customer
                    // movement below is written for every sale that has a customer.
                    belge.CariId = aktifcari != null ? aktifcari.CariId : (int?)null;
                    belge.PlasiyerId = FormMenu.AktifTemsilciId;
                    belge.AmbarId = ambar != null ? ambar.ID : (int?)null;
                    belge.DovizTuru = 1;
                    belge.DovizKuru = 1;
                    belge.DuzeltmeZamani = simdi;
                    belge.Aciklama = (memoEditAciklama.Text ?? "").Trim();
                    belge.Ozelkod = "";
                    belge.BelgeNo = "";
                    if (veresiye)
                    {
                        belge.BelgeNo = "Veresiye";
                        belge.Ozelkod = "Veresiye";
                        // aktifcari is not null here because the credit-sale checks above returned
                        // otherwise.
                        belge.Aciklama = ("Veresiye Satış " + aktifcari.Adi + " " + belge.Aciklama).Trim();
                    }
                    if (turu == 8)
                    {
                        belge.PerakendeCariAdi = textEditAdiUnvan.Text;
                        // For an invoice, the buyer's name and tax or ID number are stored, with
                        // spaces removed from the number.
                        belge.PerakendeCariVknoTck = (textEditVkNoTck.Text ?? "").Replace(" ", "");
                    }
                    belge.GenelToplam = genel;
                    belge.DovizGenelToplam = genel;
                    belge.Kdv = kdvToplam;
                    belge.Net = genel - kdvToplam;
                    belge.Isk = indirim;
                    // Brut adds both discounts back. Example: lines worth 160.00 with 10.00 line
                    // discount and 15.00 document discount give genel 135.00 and Brut 160.00.
                    belge.Brut = genel + satirIndirim + indirim;
                    belge.OdemeTipiYazi = comboBoxEditOdemekodu.Text == "YOK" ? "" : comboBoxEditOdemekodu.Text;
                    // The id is needed by the lines and the account movement.
                    erp.SaveChanges();

                    // Product ids are read through SatirSayi, so a row with no id looks up 0.
                    List<int> idler = TabloSiparis.Rows.Cast<DataRow>().Select(r => (int)SatirSayi(r, "MalzemeId")).Distinct().ToList();
                    // All products of the basket are loaded in one query.
                    Dictionary<int, Malzeme> malzemeSozluk = erp.Malzemeler.Where(m => idler.Contains(m.MalzemeId)).ToDictionary(m => m.MalzemeId);
                    // A return brings stock in (1); a sale takes it out (−1). The same value is
                    // used on the lines and on the customer movement.
                    int yon = turu == 3 ? 1 : -1;
                    foreach (DataRow row in TabloSiparis.Rows)
                    {
                        Malzeme malzeme;
                        // A row whose product is not found gets no detail line.
                        if (!malzemeSozluk.TryGetValue((int)SatirSayi(row, "MalzemeId"), out malzeme)) continue;
                        string ozellik = row["ekozellik"] == DBNull.Value ? "" : Convert.ToString(row["ekozellik"]);
                        // Only the exact marker set by UrunBarkodAl makes a unit 2 line.
                        bool brm2 = ozellik == "BrmSira:2";
                        decimal miktar = Convert.ToDecimal(SatirSayi(row, "Miktar"));
                        decimal fiyat = Convert.ToDecimal(SatirSayi(row, "Fiyat"));
                        decimal tutar = Convert.ToDecimal(SatirSayi(row, "Tutar"));
                        decimal kdv = Convert.ToDecimal(SatirSayi(row, "kdvtutar"));
                        decimal satirInd = Convert.ToDecimal(SatirSayi(row, "indirim"));
                        // The base quantity is quantity × multiplier; for example, 3 boxes with
                        // Brm2Carpan 12 give AnaMiktari 36.
                        decimal carpan = brm2 ? (malzeme.Brm2Carpan ?? 1) : 1;
                        // A FiyatDoviz of zero or less falls back to the line price.
                        double fiyatDoviz = SatirSayi(row, "FiyatDoviz");

                        erp.BelgeDetaylari.Add(new BelgeDetaylari
                        {
                            BelgeId = belge.BelgeId,
                            MalzemeId = malzeme.MalzemeId,
                            Miktar = miktar,
                            AnaMiktari = miktar * carpan,
                            Brm = brm2 ? malzeme.Brm2 : malzeme.Brm1,
                            BrmCarpani = carpan,
                            BrmSira = brm2 ? 2 : 1,
                            BrmFiyati = fiyat,
                            DovizBirimFiyat = fiyatDoviz > 0 ? Convert.ToDecimal(fiyatDoviz) : fiyat,
                            Brut = miktar * fiyat,
                            Isk1 = 0,
                            Isk1Tutar = satirInd,
                            IskTutari = satirInd,
                            GenelTutar = tutar,
                            DovizGenelTutar = tutar,
                            Kdv = kdv,
                            KdvOran = Convert.ToDecimal(SatirSayi(row, "kdvoran")),
                            Net = tutar - kdv,
                            GirisCikisKodu = yon,
                            No = belge.No,
                            Tarih = belge.Tarih,
                            Turu = belge.Turu,
                            SirketKodu = belge.SirketKodu,
                            BolumKodu = belge.BolumKodu,
                            PlasiyerId = belge.PlasiyerId,
                            AmbarKodu = ambarKodu,
                            CariHesapId = belge.CariId,
                            DovizTuru = 1,
                            DovizKuru = 1,
                            KayitTarihi = simdi,
                            EklemeZamani = simdi,
                            EkleyenKullaniciAdiSoyadi = belge.EkleyenKullaniciAdiSoyadi,
                            EkleyenKullaniciId = belge.EkleyenKullaniciId ?? 0,
                            Aciklama = ozellik,
                            DetayAciklama = ""
                        });
                    }

                    // The customer is debited for a sale and credited for a return. Its type is
                    // the document type plus 20, which the cancel and delete paths look for.
                    if (belge.CariId.HasValue && belge.CariId.Value > 0)
                    {
                        erp.CariHareketleri.Add(new CariHareketleri
                        {
                            Aciklama = belge.Aciklama,
                            BolumKodu = belge.BolumKodu,
                            CariId = belge.CariId,
                            PlasiyerId = belge.PlasiyerId,
                            HareketBelgeId = belge.BelgeId,
                            HareketModul = 3,
                            SirketKodu = belge.SirketKodu,
                            Turu = turu + 20,
                            Tutar = genel,
                            Tarih = belge.Tarih,
                            KayitTarihi = simdi,
                            No = belge.No,
                            GirisCikisKodu = (short)yon,
                            Borc = turu == 3 ? 0 : genel,
                            Alacak = turu == 3 ? genel : 0,
                            DovizTuru = 1,
                            DovizKuru = 1,
                            DovizTutar = genel,
                            AcikTutar = genel,
                            PerakendeFisId = belge.BelgeId,
                            GizliBelge = false
                        });
                    }

                    // The second save writes the lines and the customer movement before the
                    // commit.
                    erp.SaveChanges();
                    tx.Commit();
                    // The counter is advanced after the commit and outside the transaction.
                    if (numaraSayacdan) Erp.YeniKayitNumaraArtir(Erp.Modul.FaturaIrsaliye, numaraTipi);
                    // Shows the number actually used, which may differ from the one typed.
                    textBoxSiparisNo.Text = belge.No;
                    return belge.BelgeId;
                }
                catch (Exception ex)
                {
                    // A failed rollback is ignored so that the original error is still reported. A
                    // return value of 0 tells callers that nothing was saved.
                    try { tx.Rollback(); } catch { }
                    string mesaj = "Kayıt sırasında bir hata oluştu: " + ex.Message;
                    if (ex.InnerException != null) mesaj += "\nDetay: " + ex.InnerException.Message;
                    FormMesaj.ShowBox(mesaj, FormMesaj.MesajTuru.Hata);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Parked sales of this company (PerakendeDurumu 2, still open), newest first.
        /// </summary>
        private List<BekleyenSatisListItem> BekleyenSatisListesiniYukle()
        {
            List<BekleyenSatisListItem> sonuc = new List<BekleyenSatisListItem>();
            using (var erp = new Erp_EntitiyEntities())
            {
                // Only types 7, 8 and 3 that are still open and parked are listed.
                var belgeler = erp.Belgeler
                    .Where(b => b.SirketKodu == FormMenu.SirketNo && b.PerakendeDurumu == 2 && b.Durumu == 0
                        && (b.Turu == 7 || b.Turu == 8 || b.Turu == 3))
                    .OrderByDescending(b => b.BelgeId)
                    .ToList();
                // With no parked sales, no line or customer query is made.
                if (belgeler.Count == 0) return sonuc;

                List<int> idler = belgeler.Select(b => b.BelgeId).ToList();
                // Only detail ids are fetched; they are grouped and counted in memory, giving the
                // number of lines for each document.
                Dictionary<int, int> adetler = erp.BelgeDetaylari
                    .Where(d => d.BelgeId != null && idler.Contains(d.BelgeId.Value))
                    .Select(d => d.BelgeId.Value).ToList()
                    .GroupBy(x => x).ToDictionary(g => g.Key, g => g.Count());
                // Customer names are loaded in one query. A document whose customer is missing
                // shows an empty name.
                List<int> cariIdler = belgeler.Where(b => b.CariId != null).Select(b => b.CariId.Value).Distinct().ToList();
                Dictionary<int, string> cariler = erp.Cariler.Where(c => cariIdler.Contains(c.CariId))
                    .Select(c => new { c.CariId, c.Adi }).ToList().ToDictionary(c => c.CariId, c => c.Adi);

                foreach (Belgeler b in belgeler)
                {
                    int adet;
                    string cari;
                    sonuc.Add(new BekleyenSatisListItem
                    {
                        BelgeId = b.BelgeId,
                        No = b.No,
                        Tarih = b.EklemeZamani ?? b.Tarih,
                        BelgeTuru = b.Turu == 3 ? "İade" : b.Turu == 8 ? "Fatura" : "Satış",
                        Cari = b.CariId != null && cariler.TryGetValue(b.CariId.Value, out cari) ? cari : "",
                        UrunAdedi = adetler.TryGetValue(b.BelgeId, out adet) ? adet : 0,
                        GenelToplam = b.GenelToplam,
                        Aciklama = b.Aciklama,
                        Ekleyen = b.EkleyenKullaniciAdiSoyadi
                    });
                }
            }
            return sonuc;
        }

        /// <summary>
        /// Books a cash payment reported by the terminal: a cash receipt on the register with
        /// kasaKodu (the default TL register when not found) and, for a sale with a customer, the
        /// matching credit on the customer account. Mirrors InposKartTahsilatKaydet.
        /// </summary>
        private void InposNakitTahsilatKaydet(Erp_EntitiyEntities erp, Belgeler belge, decimal tutar, string kasaKodu)
        {
            // The cash receipt number is read here; the counter is advanced right after the first
            // save.
            string no = Erp.YeniKayitNumarasiGetir(Erp.Modul.Kasa, 1);
            // An empty register code uses the default TL register. A code that matches no register
            // of the company leaves KasaId at 0.
            string kod = string.IsNullOrWhiteSpace(kasaKodu) ? FormMenu.OnTanimliTLKasa : kasaKodu.Trim();
            KasaKarti kasa = erp.KasaKartlari.Where(k => k.KasaKodu == kod && k.SirketKodu == FormMenu.SirketNo).FirstOrDefault();
            // The receipt type is 1 with a customer and 20 without one; Borc holds the cash taken
            // in.
            bool cariVar = belge.CariId != null && belge.CariId > 0;

            KasaFisi f = new KasaFisi
            {
                Aciklama = "Inpos Nakit " + belge.No + " Nolu Perakende Satış Fişi",
                Alacak = 0,
                BankaHesapId = 0,
                BelgeNo = "",
                BolumKodu = FormMenu.BolumNo,
                Borc = tutar,
                CariFisId = 0,
                CekSenId = 0,
                DovizToplami = tutar,
                DovizTuru = 1,
                DovizKuru = 1,
                Durumu = 0,
                EkAciklama = "",
                EklemeZamani = DateTime.Now,
                KasaId = kasa != null ? kasa.ID : 0,
                No = no,
                Ozelkod = "Perakende Satış",
                PerakendeFisId = belge.BelgeId,
                PlasiyerId = 0,
                SirketKodu = FormMenu.SirketNo,
                Tarih = belge.Tarih ?? DateTime.Now,
                Toplam = tutar,
                Turu = cariVar ? 1 : 20,
                CariId = cariVar ? belge.CariId : 0
            };
            if (FormMenu.AktifKullanici != null)
            {
                f.EkleyenKullaniciAdiSoyadi = FormMenu.AktifKullanici.AdiSoyadi;
                f.EkleyenKullaniciId = FormMenu.AktifKullanici.ID;
            }
            erp.KasaFisleri.Add(f);
            // The receipt id is needed by the customer movement below.
            erp.SaveChanges();
            Erp.YeniKayitNumaraArtir(Erp.Modul.Kasa, 1);

            // The customer is credited with the same amount under module 4, linked to the cash
            // receipt's id and to the sale through PerakendeFisId.
            if (cariVar)
            {
                erp.CariHareketleri.Add(new CariHareketleri
                {
                    Aciklama = Erp.KasaFisi_Turu_SozelGetir(f.Turu.Value),
                    BolumKodu = f.BolumKodu,
                    CariId = f.CariId,
                    HareketBelgeId = f.ID,
                    HareketModul = 4,
                    SirketKodu = FormMenu.SirketNo,
                    No = f.No,
                    KayitTarihi = DateTime.Now,
                    Tarih = f.Tarih,
                    PlasiyerId = f.PlasiyerId,
                    Turu = 1,
                    GirisCikisKodu = 1,
                    Borc = 0,
                    Alacak = tutar,
                    Tutar = tutar,
                    DovizTuru = 1,
                    DovizKuru = 1,
                    DovizTutar = tutar,
                    AcikTutar = tutar,
                    PerakendeFisId = belge.BelgeId
                });
            }
            // This saves the customer movement; without a customer it saves nothing new.
            erp.SaveChanges();
        }

        /// <summary>
        /// Plain-text receipt sent straight to the receipt printer (the one that also drives the
        /// cash drawer, or the default printer). Used when the designed receipt cannot be printed.
        /// Safe to call off the UI thread: it touches no control.
        /// </summary>
        private void BelgePerakendeTxtYazdir(int belgeId, int gelenTur)
        {
            // A non-positive id prints nothing, and so does an id with no document.
            if (belgeId <= 0) return;
            // The receipt is laid out for a 40-character line.
            const int genislik = 40;
            StringBuilder sb = new StringBuilder();
            using (var erp = new Erp_EntitiyEntities())
            {
                Belgeler belge = erp.Belgeler.FirstOrDefault(b => b.BelgeId == belgeId);
                if (belge == null) return;
                // Lines are joined to product names and ordered by detail id, which is the order
                // they were saved in.
                var satirlar = (from d in erp.BelgeDetaylari
                                join m in erp.Malzemeler on d.MalzemeId equals m.MalzemeId
                                where d.BelgeId == belgeId
                                orderby d.ID
                                select new { m.Adi, d.Miktar, d.BrmFiyati, d.GenelTutar, d.Brm }).ToList();

                string ayrac = new string('-', genislik);
                // The title comes from the given type for a return, otherwise from the stored
                // document type.
                sb.AppendLine(gelenTur == 3 ? "PERAKENDE IADE FISI" : (belge.Turu == 8 ? "PERAKENDE SATIS FATURASI" : "PERAKENDE SATIS FISI"));
                sb.AppendLine("Fis No : " + belge.No);
                sb.AppendLine("Tarih  : " + (belge.Tarih ?? DateTime.Now).ToString("dd.MM.yyyy HH:mm"));
                sb.AppendLine(ayrac);
                foreach (var s in satirlar)
                {
                    string ad = s.Adi ?? "";
                    // Product names longer than the line are cut to 40 characters.
                    sb.AppendLine(ad.Length > genislik ? ad.Substring(0, genislik) : ad);
                    string sol = "  " + (s.Miktar ?? 0).ToString("0.###") + " " + (s.Brm ?? "") + " x " + (s.BrmFiyati ?? 0).ToString("N2");
                    string sag = (s.GenelTutar ?? 0).ToString("N2");
                    // The amount is right-aligned to fill the line. If the left part already
                    // reaches the width, the amount just follows it and the line runs past 40
                    // characters.
                    sb.AppendLine(sol + sag.PadLeft(Math.Max(1, genislik - sol.Length)));
                }
                sb.AppendLine(ayrac);
                // Labels take 25 characters and amounts 15. The discount line is printed only when
                // the document discount is positive.
                if ((belge.Isk ?? 0) > 0) sb.AppendLine("INDIRIM".PadRight(genislik - 15) + (belge.Isk ?? 0).ToString("N2").PadLeft(15));
                sb.AppendLine("KDV".PadRight(genislik - 15) + (belge.Kdv ?? 0).ToString("N2").PadLeft(15));
                sb.AppendLine("TOPLAM".PadRight(genislik - 15) + (belge.GenelToplam ?? 0).ToString("N2").PadLeft(15));
                if (!string.IsNullOrWhiteSpace(belge.Aciklama)) sb.AppendLine(belge.Aciklama);
                sb.AppendLine();
                sb.AppendLine();
                sb.AppendLine();
            }

            // The cash drawer printer is used when one is set; otherwise a new PrinterSettings
            // gives the default printer's name.
            string yazici = FormMenu.ParaCekmeceYaziciAdi;
            if (string.IsNullOrWhiteSpace(yazici))
                yazici = new System.Drawing.Printing.PrinterSettings().PrinterName;
            // The text is sent raw, with no driver layout, so the spacing above is exactly what is
            // printed.
            RawPrinterHelper.SendStringToPrinter(yazici, sb.ToString());
        }
    }
}
