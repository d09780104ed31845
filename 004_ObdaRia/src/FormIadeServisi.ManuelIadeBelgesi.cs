/*
 * Builds a return document for a retail sale whose refund was already taken through Inpos,
 * covering only the chosen source lines. Inside one serializable transaction,
 * ManuelInposIadeBelgesiOlustur checks the source document, saves a new header, adds return lines
 * scaled from the source lines and fills in the header totals. It then calls the payment,
 * current-account and source-marking helpers, saves once and commits.
 * ManuelIadeTahsilatlariniOlustur splits the return total across the source payment rows. If none
 * result, it adds one row through ManuelIadeTahsilatSatiriEkle, which looks up the payment setup
 * with ManuelIadeOdemeTipiBul.
 */
using DevExpress.XtraEditors;
using ErpEntityLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Windows.Forms;

namespace ObdaRia
{
    public partial class FormIadeServisi : DevExpress.XtraEditors.XtraForm
    {
        #region Manuel Inpos iadesinde yeni iade fişi oluştur
        /// <summary>
        /// Inpos'tan iadesi alınmış bir perakende satış fişinin seçilen kalemleri için
        /// yeni bir iade fişi, tahsilat satırları ve cari hareketi oluşturur.
        /// </summary>
        private void ManuelInposIadeBelgesiOlustur(
            int kaynakBelgeId,
            Dictionary<int, decimal> iadeKalemleri,
            out int iadeBelgeId,
            out string iadeFisNo)
        {
            int _kaynakBelgeId = kaynakBelgeId;

            // The out values stay 0 and empty until the commit succeeds, because they are assigned
            // only after tx.Commit.
            iadeBelgeId = 0;
            iadeFisNo = string.Empty;

            // Preconditions: a positive source id and at least one requested line; otherwise
            // nothing is opened or written.
            if (_kaynakBelgeId <= 0)
                throw new InvalidOperationException("Kaynak satış fişi bulunamadı.");

            if (iadeKalemleri == null || iadeKalemleri.Count == 0)
                throw new InvalidOperationException("İade edilecek kalem bulunamadı.");

            using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
            {
                // The number allocation, header insert and every later write share this
                // transaction; leaving the using block without Commit rolls all of them back.
                using (DbContextTransaction tx = erp.Database.BeginTransaction(IsolationLevel.Serializable))
                {
                    Belgeler kaynakBelge = erp.Belgeler
                        .FirstOrDefault(x => x.BelgeId == _kaynakBelgeId);

                    if (kaynakBelge == null)
                        throw new InvalidOperationException("İade için seçilen kaynak fiş bulunamadı.");

                    // Only source documents of Turu 7 or 10 are accepted.
                    if (!(kaynakBelge.Turu == 7 || kaynakBelge.Turu == 10))
                        throw new InvalidOperationException(
                            "Sadece perakende satış/e-SMM fişlerinden manuel iade oluşturulabilir.");

                    // Hangi detaylardan iade alınıyorsa onları tek seferde oku.
                    List<int> detayIdleri = iadeKalemleri.Keys
                        .Where(x => x > 0)
                        .Distinct()
                        .ToList();

                    // Filtering on the source BelgeId as well as the IDs drops any requested key
                    // that belongs to another document.
                    List<BelgeDetaylari> kaynakDetaylar = erp.BelgeDetaylari
                        .Where(x => x.BelgeId == _kaynakBelgeId && detayIdleri.Contains(x.ID))
                        .OrderBy(x => x.ID)
                        .ToList();

                    if (kaynakDetaylar.Count == 0)
                        throw new InvalidOperationException("İade edilecek kaynak satır bulunamadı.");

                    // The new document is created with Turu 3, and every detail row copies this
                    // value.
                    short yeniBelgeTuru = 3;

                    // The number is taken through the open context, so its allocation is part of
                    // the same transaction.
                    string yeniNo = SiradakiBenzersizPerakendeNoAl(erp, 0, yeniBelgeTuru);
                    DateTime now = DateTime.Now;

                    // Customer, plasiyer, warehouse and currency come from the source; totals are
                    // left unset here and filled after the lines are built.
                    Belgeler iadeBelgesi = new Belgeler
                    {
                        EklemeZamani = now,
                        EkleyenKullaniciAdiSoyadi = FormMenu.AktifKullanici != null
                            ? FormMenu.AktifKullanici.AdiSoyadi : null,
                        EkleyenKullaniciId = FormMenu.AktifKullanici != null
                            ? (int?)FormMenu.AktifKullanici.ID : null,
                        PlasiyerId = kaynakBelge.PlasiyerId,
                        No = yeniNo,
                        Tarih = now,
                        Turu = yeniBelgeTuru,
                        Vade = now,
                        SirketKodu = FormMenu.SirketNo,
                        BolumKodu = FormMenu.BolumNo,
                        CariId = kaynakBelge.CariId,
                        Durumu = 0,
                        PerakendeDurumu = 0,
                        Ozelkod = "",
                        AmbarId = kaynakBelge.AmbarId,
                        EkKdv = 0m,
                        Masraf = 0m,
                        MiktarBrutKg = 0m,
                        MiktarHacimDs = 0m,
                        MiktarNetKg = 0m,
                        DovizKuru = kaynakBelge.DovizKuru ?? 1m,
                        DovizTuru = kaynakBelge.DovizTuru ?? (short)1,
                        SirketAktarildi = false
                    };

                    erp.Belgeler.Add(iadeBelgesi);
                    // Saving here, inside the transaction, gives the header its BelgeId before the
                    // detail and payment rows copy it.
                    erp.SaveChanges();

                    decimal toplamTutar = 0m;
                    decimal toplamKdv = 0m;
                    decimal toplamDosyaMiktari = 0m;
                    int kaynakSatirSayisi = erp.BelgeDetaylari
                        .Count(x => x.BelgeId == _kaynakBelgeId && (x.Miktar ?? 0m) > 0m);

                    foreach (BelgeDetaylari kaynakDetay in kaynakDetaylar)
                    {
                        // Source lines with zero or missing quantity are skipped, since they would
                        // be divisors below.
                        decimal kaynakMiktar = kaynakDetay.Miktar ?? 0m;
                        if (kaynakMiktar <= 0m)
                            continue;

                        decimal iadeMiktar;
                        // Lines absent from the dictionary, or requested with zero or less, are
                        // skipped.
                        if (!iadeKalemleri.TryGetValue(kaynakDetay.ID, out iadeMiktar) || iadeMiktar <= 0m)
                            continue;

                        // Requests above the sold quantity are capped at it, so the ratio never
                        // exceeds 1.
                        if (iadeMiktar > kaynakMiktar)
                            iadeMiktar = kaynakMiktar;

                        // Amounts scale by the returned share: selling 4 units for GenelTutar
                        // 118.00 with Kdv 18.00 and returning 1 gives oran 0.25, satirGenel 29.50,
                        // satirKdv 4.50, satirNet 25.00 and BrmFiyati 25.00.
                        decimal oran = iadeMiktar / kaynakMiktar;

                        decimal satirGenel = Math.Round(
                            (kaynakDetay.GenelTutar ?? 0m) * oran,
                            2,
                            MidpointRounding.AwayFromZero);

                        decimal satirKdv = Math.Round(
                            (kaynakDetay.Kdv ?? 0m) * oran,
                            2,
                            MidpointRounding.AwayFromZero);

                        decimal satirNet = satirGenel - satirKdv;
                        // A missing, zero or negative rate becomes 1 so the currency divisions
                        // below cannot divide by zero.
                        decimal dovizKuru = iadeBelgesi.DovizKuru ?? 1m;
                        if (dovizKuru <= 0m)
                            dovizKuru = 1m;

                        // Discounts are all zero because the scaled amounts are already net;
                        // Aciklama records the source detail ID so the line can be traced back.
                        BelgeDetaylari yeniDetay = new BelgeDetaylari
                        {
                            MalzemeId = kaynakDetay.MalzemeId,
                            Isk1 = 0m, Isk2 = 0m, Isk3 = 0m, Isk4 = 0m,
                            Isk5 = 0m, Isk6 = 0m, Isk7 = 0m, Isk8 = 0m,
                            Isk1Tutar = 0m, Isk2Tutar = 0m, Isk3Tutar = 0m, Isk4Tutar = 0m,
                            Isk5Tutar = 0m, Isk6Tutar = 0m, Isk7Tutar = 0m, Isk8Tutar = 0m,
                            PlasiyerId = iadeBelgesi.PlasiyerId,
                            AmbarFisAltSatiri = false,
                            AmbarKodu = kaynakDetay.AmbarKodu,
                            AnaMiktari = iadeMiktar,
                            BelgeId = iadeBelgesi.BelgeId,
                            BolumKodu = iadeBelgesi.BolumKodu,
                            Brm = kaynakDetay.Brm,
                            BrmCarpani = kaynakDetay.BrmCarpani ?? 1m,
                            BrmFiyati = iadeMiktar > 0m ? satirNet / iadeMiktar : kaynakDetay.BrmFiyati,
                            BrmSira = kaynakDetay.BrmSira ?? 1,
                            Brut = satirNet,
                            GenelTutar = satirGenel,
                            GirisCikisKodu = 1,
                            IskTutari = 0m,
                            KayitTarihi = now,
                            Kdv = satirKdv,
                            KdvOran = kaynakDetay.KdvOran,
                            Miktar = iadeMiktar,
                            Net = satirNet,
                            No = iadeBelgesi.No,
                            SirketKodu = iadeBelgesi.SirketKodu,
                            Tarih = iadeBelgesi.Tarih,
                            Turu = iadeBelgesi.Turu,
                            CariHesapId = iadeBelgesi.CariId ?? 0,
                            CariHesapSubeId = 0,
                            DovizKuru = dovizKuru,
                            DovizBirimFiyat = kaynakDetay.BrmFiyati / dovizKuru,
                            DovizGenelTutar = satirGenel / dovizKuru,
                            Masraf = 0m,
                            Aciklama = "KaynakDetayId:" + kaynakDetay.ID
                        };

                        // Lines are only added to the context; they are written by the final
                        // SaveChanges.
                        erp.BelgeDetaylari.Add(yeniDetay);

                        toplamTutar += satirGenel;
                        toplamKdv += satirKdv;
                        toplamDosyaMiktari += iadeMiktar;
                    }

                    // Totals are rounded again to two decimals after summing.
                    toplamTutar = Math.Round(toplamTutar, 2, MidpointRounding.AwayFromZero);
                    toplamKdv = Math.Round(toplamKdv, 2, MidpointRounding.AwayFromZero);

                    if (toplamTutar <= 0m)
                        throw new InvalidOperationException("Manuel iade toplamı sıfır oluştu.");

                    // Full return is decided from the number of dictionary entries, not the
                    // quantities: 3 entries against 3 positive source lines is a full return, even
                    // when only part of each line comes back.
                    bool tamIade = iadeKalemleri.Count >= kaynakSatirSayisi;
                    // Net is total minus VAT, e.g. 29.50 − 4.50 = 25.00.
                    decimal iadeNet = Math.Round(toplamTutar - toplamKdv, 2, MidpointRounding.AwayFromZero);
                    decimal dovizKuruToplam = iadeBelgesi.DovizKuru ?? 1m;
                    if (dovizKuruToplam <= 0m)
                        dovizKuruToplam = 1m;

                    iadeBelgesi.GenelToplam = toplamTutar;
                    iadeBelgesi.Brut = iadeNet;
                    iadeBelgesi.Isk = 0m;
                    iadeBelgesi.GenelIskTutar1 = 0m;
                    iadeBelgesi.Net = iadeNet;
                    iadeBelgesi.Kdv = toplamKdv;
                    // The foreign-currency total uses the same guarded rate as the lines.
                    iadeBelgesi.DovizGenelToplam = toplamTutar / dovizKuruToplam;
                    // The description records the source id and number and whether this was a full
                    // or a product-based return.
                    iadeBelgesi.Aciklama =
                        "İade Servisi | KaynakBelgeId:" + kaynakBelge.BelgeId.ToString() +
                        " | KaynakFiş:" + kaynakBelge.No +
                        " | İadeTipi:Manuel Inpos" +
                        (tamIade ? " | Fişİadesi" : " | ÜrünBazlıİade") +
                        " | Inpos'tan iade alındı - manuel kayıt";

                    // Payments are split using the final rounded total. The three helpers change
                    // the same context, and their changes are written by the single SaveChanges
                    // below.
                    ManuelIadeTahsilatlariniOlustur(erp, kaynakBelge, iadeBelgesi, toplamTutar);
                    ManuelIadeCariHareketiOlustur(erp, iadeBelgesi);
                    ManuelIadeKaynakBelgeyiIsaretle(erp, kaynakBelge, iadeBelgesi, iadeKalemleri, tamIade, toplamTutar);

                    // One save and then commit persists lines, totals, payments and helper changes
                    // together.
                    erp.SaveChanges();
                    tx.Commit();

                    iadeBelgeId = iadeBelgesi.BelgeId;
                    iadeFisNo = iadeBelgesi.No;
                }
            }
        }

        /// <summary>
        /// Splits the return total over the source's payment rows in the same proportion the return
        /// bears to the source total.
        /// </summary>
        private void ManuelIadeTahsilatlariniOlustur(
            Erp_EntitiyEntities erp,
            Belgeler kaynakBelge,
            Belgeler iadeBelgesi,
            decimal iadeToplam)
        {
            decimal kaynakToplam = Math.Round(
                kaynakBelge.GenelToplam ?? 0m,
                2,
                MidpointRounding.AwayFromZero);

            // A source total of zero or less gives ratio 1, copying the full payment amounts.
            // Example: source 200.00 and return 50.00 give 0.25, so cash 120.00 and card 80.00
            // become 30.00 and 20.00.
            decimal oran = kaynakToplam > 0m ? (iadeToplam / kaynakToplam) : 1m;

            List<BelgeParcaliTahsilatlari> kaynakTahsilatlar = erp.BelgeParcaliTahsilatlari
                .Where(t => t.BelgeId == kaynakBelge.BelgeId)
                .OrderBy(t => t.Id)
                .ToList();

            decimal eklenen = 0m;

            foreach (BelgeParcaliTahsilatlari t in kaynakTahsilatlar)
            {
                // Payment amounts are read from DovizTutar; rows with zero or negative amounts
                // produce no return row.
                decimal kaynakTutar = t.DovizTutar ?? 0m;
                if (kaynakTutar <= 0m)
                    continue;

                decimal parcaTutar = Math.Round(
                    kaynakTutar * oran,
                    2,
                    MidpointRounding.AwayFromZero);

                if (parcaTutar <= 0m)
                    continue;

                eklenen += parcaTutar;

                // Each new row keeps the source's payment type, cash box and POS codes; currency
                // falls back to the return header when the source row has none.
                erp.BelgeParcaliTahsilatlari.Add(new BelgeParcaliTahsilatlari
                {
                    OdemeTipi = t.OdemeTipi,
                    OdemeTipiYazi = t.OdemeTipiYazi,
                    SirketKodu = iadeBelgesi.SirketKodu,
                    BelgeId = iadeBelgesi.BelgeId,

                    DovizKuru = t.DovizKuru ?? iadeBelgesi.DovizKuru,
                    DovizTuru = t.DovizTuru ?? iadeBelgesi.DovizTuru,
                    DovizTuruYazi = t.DovizTuruYazi,
                    DovizTutar = parcaTutar,

                    CariKasaKodu = t.CariKasaKodu,
                    CariPosKodu = t.CariPosKodu
                });
            }

            // Corrects rounding drift only when every source row is in currency type 1 or lower.
            // Example: return 33.33 of a 100.00 sale paid 50.00 + 50.00 gives ratio 0.3333, rows
            // of 16.67 each, and a sum of 33.34.
            if (kaynakTahsilatlar.Count > 0 && Math.Abs(eklenen - iadeToplam) >= 0.01m
                && kaynakTahsilatlar.All(k => (k.DovizTuru ?? iadeBelgesi.DovizTuru ?? 1) <= 1))
            {
                // The Local view holds the rows just added but not yet saved, which a database
                // query would not return.
                BelgeParcaliTahsilatlari sonTahsilat = erp.BelgeParcaliTahsilatlari.Local
                    .Where(t => t.BelgeId == iadeBelgesi.BelgeId)
                    .OrderByDescending(t => t.Id)
                    .FirstOrDefault();

                if (sonTahsilat != null)
                {
                    // The residual goes onto one row (16.67 − 0.01 = 16.66 in the example) and is
                    // never allowed to push it below zero.
                    sonTahsilat.DovizTutar = Math.Max(
                        0m,
                        (sonTahsilat.DovizTutar ?? 0m) + (iadeToplam - eklenen));
                }
            }

            // When the source had no usable payment rows, one row for the whole total is made
            // instead. Its type is 2 only when the focused grid row shows card payment and no
            // cash; otherwise it is 1.
            if (!erp.BelgeParcaliTahsilatlari.Local.Any(t => t.BelgeId == iadeBelgesi.BelgeId))
            {
                decimal kartOncesi = SeciliSatisGridDecimal("KartTutar");
                decimal nakitOncesi = SeciliSatisGridDecimal("NakitTutar");

                int odemeTipi = kartOncesi > 0m && nakitOncesi <= 0m ? 2 : 1;
                ManuelIadeTahsilatSatiriEkle(erp, iadeBelgesi, odemeTipi, iadeToplam);
            }
        }

        /// <summary>
        /// Reads a numeric cell from the focused row of viewSatislar, returning 0 for no focused
        /// row, a null cell or any conversion failure.
        /// </summary>
        private decimal SeciliSatisGridDecimal(string fieldName)
        {
            try
            {
                // A negative handle means no data row is focused.
                if (viewSatislar.FocusedRowHandle < 0)
                    return 0m;

                return Convert.ToDecimal(
                    viewSatislar.GetRowCellValue(viewSatislar.FocusedRowHandle, fieldName) ?? 0m);
            }
            catch
            {
                return 0m;
            }
        }

        /// <summary>
        /// Adds a single payment row for the given type and amount in the document's currency.
        /// </summary>
        private void ManuelIadeTahsilatSatiriEkle(
            Erp_EntitiyEntities erp,
            Belgeler belge,
            int odemeTipi,
            decimal tutar)
        {
            // Zero or negative amounts add no row.
            if (tutar <= 0m)
                return;

            int dovizTuru = belge.DovizTuru ?? 1;
            decimal dovizKuru = belge.DovizKuru ?? 1m;
            if (dovizKuru <= 0m)
                dovizKuru = 1m;

            // Looks up the payment setup for this type and currency; it may be null, and the
            // fallbacks below cover that.
            PerakendeOdemeTipleri odeme = ManuelIadeOdemeTipiBul(erp, odemeTipi, dovizTuru);

            // A blank or missing setup description falls back to "Nakit İade" for type 1 and "Kart
            // İade" otherwise.
            string tipYazi = odeme != null && !string.IsNullOrWhiteSpace(odeme.Aciklama)
                ? odeme.Aciklama.Trim()
                : odemeTipi == 1 ? "Nakit İade" : "Kart İade";

            // Currency types 5, 3 and 2 map to GBP, EUR and USD; any other value is written as
            // TRY.
            string dovizYazi =
                dovizTuru == 5 ? "GBP" :
                dovizTuru == 3 ? "EUR" :
                dovizTuru == 2 ? "USD" : "TRY";

            // Foreign amounts are divided by the rate: 300.00 at rate 30 in type 2 becomes 10.00.
            // The setup's cash-box code is used only for type 1 and its POS code only for type 2;
            // otherwise the default TL codes from FormMenu apply.
            erp.BelgeParcaliTahsilatlari.Add(new BelgeParcaliTahsilatlari
            {
                OdemeTipi = odemeTipi,
                OdemeTipiYazi = tipYazi,
                SirketKodu = belge.SirketKodu,
                BelgeId = belge.BelgeId,
                DovizKuru = dovizKuru,
                DovizTuru = dovizTuru,
                DovizTuruYazi = dovizYazi,
                DovizTutar = dovizTuru > 1
                    ? Math.Round(tutar / dovizKuru, 2, MidpointRounding.AwayFromZero)
                    : Math.Round(tutar, 2, MidpointRounding.AwayFromZero),
                CariKasaKodu = odemeTipi == 1 && odeme != null ? odeme.KasaKodu : FormMenu.OnTanimliTLKasa,
                CariPosKodu = odemeTipi == 2 && odeme != null ? odeme.PosKodu : FormMenu.OnTanimliTLPos
            });
        }

        /// <summary>
        /// Picks a setup row among those with the same type and currency, lowest Id first. A row
        /// for the active warehouse wins, then one with no warehouse code, then any candidate; it
        /// returns null when there are none.
        /// </summary>
        private PerakendeOdemeTipleri ManuelIadeOdemeTipiBul(
            Erp_EntitiyEntities erp,
            int odemeTipi,
            int dovizTuru)
        {
            if (erp == null)
                return null;

            // The active payment warehouse is preferred; if it is blank, the default warehouse
            // code is used.
            string ambarKodu = (FormMenu.GetAktifOdemeAmbarKodu() ?? string.Empty).Trim();
            if (string.IsNullOrWhiteSpace(ambarKodu))
                ambarKodu = (FormMenu.OndegerAmbarKodu ?? string.Empty).Trim();

            var adaylar = erp.PerakendeOdemeTipleri
                .Where(p => p.OdemeTipi == odemeTipi && p.DovizTipi == dovizTuru)
                .OrderBy(p => p.Id)
                .ToList();

            if (!string.IsNullOrWhiteSpace(ambarKodu))
            {
                // The warehouse match ignores case and surrounding spaces.
                PerakendeOdemeTipleri ambarlı = adaylar.FirstOrDefault(p =>
                    string.Equals(
                        (p.AmbarKodu ?? string.Empty).Trim(),
                        ambarKodu,
                        StringComparison.OrdinalIgnoreCase));

                if (ambarlı != null)
                    return ambarlı;
            }

            return adaylar.FirstOrDefault(p => string.IsNullOrWhiteSpace(p.AmbarKodu))
                ?? adaylar.FirstOrDefault();
        }
        #endregion

    }
}
