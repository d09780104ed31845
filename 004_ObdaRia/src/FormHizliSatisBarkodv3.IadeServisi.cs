/*
 * Closes out a return sale opened from the return service and records how it was paid.
 * IadeServisiKaynakBelgeyiIsaretle adds full or partial return notes to the source document, to
 * its selected lines and to the return document. It decides full or partial by adding this return
 * to earlier returns tied to the same source and comparing the sum with the source total;
 * AciklamayaNotEkle stops a note from being appended twice. IadeServisiOdemeDagiliminiKaydet
 * replaces a document's split-payment rows with a cash/card split taken from the form, and
 * IadeServisiOdemeTipiBul picks the payment definition for each row.
 * InposOdemeSonucunaGoreTahsilatlariKaydet turns the split rows already stored for a document into
 * current-account and bank movements, grouped by till or POS code, then deletes those rows. The
 * methods share the form's _iadeServisi* fields; the status and marking methods only change
 * tracked entities and leave saving to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using ErpEntityLibrary;
using DevExpress.XtraEditors;

namespace ObdaRia
{
    public partial class FormHizliSatisBarkodv3
    {
        /// <summary>
        /// Sets both status fields of the matching document to 0 and stamps the edit time and user.
        /// Nothing is saved here, so the change lasts only if the caller saves this same context. A
        /// non-positive id, a null context or a missing document leaves everything unchanged.
        /// </summary>
        private void SatisiAktifBelgeIdIleKapat(int belgeId, Erp_EntitiyEntities erp)
        {
            if (belgeId <= 0 || erp == null) return;

            var belge = erp.Belgeler.Where(b => b.BelgeId == belgeId).FirstOrDefault();
            if (belge == null) return;

            belge.PerakendeDurumu = 0;
            belge.Durumu = 0;
            belge.DuzeltmeZamani = DateTime.Now;
            if (FormMenu.AktifKullanici != null)
            {
                belge.DuzeltenKullaniciAdiSoyadi = FormMenu.AktifKullanici.AdiSoyadi;
                belge.DuzeltenKullaniciId = FormMenu.AktifKullanici.ID;
            }
        }

        private void IadeServisiKaynakBelgeyiIsaretle(Erp_EntitiyEntities erp, Belgeler iadeBelgesi)
        {
            // InposIadeServisiBelgesiMi already returns false when the source id is not positive,
            // so the next check is a second guard for the same rule.
            if (erp == null || iadeBelgesi == null || !InposIadeServisiBelgesiMi(iadeBelgesi)) return;

            // İade servisinden açılmamışsa işlem yapma
            if (_iadeServisiKaynakBelgeId <= 0) return;
            var kaynakId = _iadeServisiKaynakBelgeId;
            var kaynak = erp.Belgeler.Where(b => b.BelgeId == kaynakId).FirstOrDefault();
            if (kaynak == null) return;

            // All amounts are rounded to two decimals away from zero, so the comparisons below
            // work on cent values.
            var iadeTutar = Math.Round(iadeBelgesi.GenelToplam ?? 0, 2, MidpointRounding.AwayFromZero);
            var kaynakTutar = Math.Round(kaynak.GenelToplam ?? 0, 2, MidpointRounding.AwayFromZero);
            decimal kazagiOncesiIadeToplam = 0;

            // Earlier returns are loaded as all type-3 documents of the company with status 0 and
            // a description, excluding the current one. They are then matched to the source in
            // memory, after ToList, by parsing the source id out of each description.
            var digerIadeler = erp.Belgeler
                .Where(b => b.SirketKodu == FormMenu.SirketNo
                         && b.Turu == 3
                         && b.PerakendeDurumu == 0
                         && b.BelgeId != iadeBelgesi.BelgeId
                         && b.Aciklama != null)
                .Select(b => new { b.Aciklama, b.GenelToplam })
                .ToList();

            foreach (var d in digerIadeler)
            {
                if (FormIadeServisi.ParseKaynakBelgeId(d.Aciklama) == _iadeServisiKaynakBelgeId)
                    kazagiOncesiIadeToplam += Math.Round(d.GenelToplam ?? 0, 2, MidpointRounding.AwayFromZero);
            }

            var toplamIadeTutar = kazagiOncesiIadeToplam + iadeTutar;
            // Tam iade: önceki iadelerle birlikte toplam iade tutarı kaynak belge toplamına ulaşıyorsa.
            var tamIadeMi = kaynakTutar > 0 && toplamIadeTutar + 0.01M >= kaynakTutar;
            // The remainder is clamped at zero, so 100 - 120 gives 0, not -20.
            var kalan = Math.Max(0, kaynakTutar - toplamIadeTutar);
            var notTarih = DateTime.Now.ToString("dd.MM.yyyy HH:mm");
            // When the return has no document number, its BelgeId is written instead.
            var iadeFisNo = iadeBelgesi.No ?? iadeBelgesi.BelgeId.ToString();
            var not = tamIadeMi
                ? $"Tam iade edildi - {notTarih} | İadeFiş:{iadeFisNo}"
                : $"Kısmi iade - {notTarih} | Tutar:{iadeTutar:N2} | Kalan:{kalan:N2} | İadeFiş:{iadeFisNo}";

            // The note carries a minute-level timestamp, so AciklamayaNotEkle suppresses a repeat
            // only when the same note is added within the same minute.
            kaynak.Aciklama = AciklamayaNotEkle(kaynak.Aciklama, not);
            kaynak.DuzeltmeZamani = DateTime.Now;

            // Kaynak detayına da küçük iz bırak
            if (_iadeServisiSeciliKalemler != null)
            {
                foreach (var kalem in _iadeServisiSeciliKalemler)
                {
                    // Each key is a detail line ID and each value is the quantity returned;
                    // entries that are not positive are skipped. The query also filters on the
                    // source BelgeId, so an ID from another document finds nothing and adds no
                    // note.
                    if (kalem.Key <= 0 || kalem.Value <= 0) continue;
                    var kaynakDetayNot = $"{(tamIadeMi ? "Tam iade edildi " : "Kısmi iade ")}{kalem.Value:N2} adet - {notTarih} | İadeFiş:{iadeFisNo}";
                    var detay = erp.BelgeDetaylari.Where(d => d.ID == kalem.Key && d.BelgeId == _iadeServisiKaynakBelgeId).FirstOrDefault();
                    if (detay != null) detay.Aciklama = AciklamayaNotEkle(detay.Aciklama, kaynakDetayNot);
                }
            }

            // The return document gets a summary of scope, source total and refunded amount next
            // to the notes written on the source.
            iadeBelgesi.Aciklama = AciklamayaNotEkle(
                iadeBelgesi.Aciklama,
                $"IadeKapsam:{(tamIadeMi ? "Tam" : "Kısmi")} | KaynakToplam:{kaynakTutar:N2} | IadeTutar:{iadeTutar:N2} | ÖKC/Inpos iade işlemi tamamlandı");
        }

        /// <summary>
        /// Returns the existing text unchanged when the note is blank (null becomes empty) or
        /// already appears in it, ignoring case. Otherwise it joins the two with " | ", or returns
        /// the note alone when the existing text is blank.
        /// </summary>
        private string AciklamayaNotEkle(string mevcut, string not)
        {
            if (string.IsNullOrWhiteSpace(not)) return mevcut ?? string.Empty;

            if (!string.IsNullOrWhiteSpace(mevcut) && mevcut.IndexOf(not, StringComparison.OrdinalIgnoreCase) >= 0)
                return mevcut;

            return string.IsNullOrWhiteSpace(mevcut) ? not : $"{mevcut} | {not}";
        }

        private bool InposIadeServisiBelgesiMi(Belgeler belge)
        {
            if (belge == null) return false;
            // Yalnızca iade servisinden açılmış belgeler
            if (_iadeServisiKaynakBelgeId <= 0) return false;
            // A document counts when the form's GelenTur is 3 or the document's own type is 3 or
            // 10.
            return GelenTur == (short)3 || belge.Turu == (short)3 || belge.Turu == (short)10;
        }

        /// <summary>
        /// Existing split rows are removed first, so calling this again replaces the split instead
        /// of adding to it. A null context or document throws instead of returning silently.
        /// </summary>
        private void IadeServisiOdemeDagiliminiKaydet(Erp_EntitiyEntities erp, Belgeler belge)
        {
            if (erp == null || belge == null)
                throw new InvalidOperationException("İade ödeme dağılımı için belge bulunamadı.");

            var eskiTahsilatlar = erp.BelgeParcaliTahsilatlari
                .Where(t => t.BelgeId == belge.BelgeId)
                .ToList();

            foreach (var t in eskiTahsilatlar)
                erp.BelgeParcaliTahsilatlari.Remove(t);

            var toplam = Math.Round(belge.GenelToplam ?? 0, 2, MidpointRounding.AwayFromZero);
            var nakit = Math.Round(_iadeServisiNakitTutar, 2, MidpointRounding.AwayFromZero);
            var kart = Math.Round(_iadeServisiKartTutar, 2, MidpointRounding.AwayFromZero);
            var iadeTipi = (_iadeServisiIadeTipi ?? string.Empty).Trim();

            // "Nakit" puts the whole total into cash and "Kart" puts it into card. Any other type
            // keeps the form amounts, and when both of those are zero or less the whole total goes
            // to card.
            if (string.Equals(iadeTipi, "Nakit", StringComparison.OrdinalIgnoreCase))
            {
                nakit = toplam;
                kart = 0m;
            }
            else if (string.Equals(iadeTipi, "Kart", StringComparison.OrdinalIgnoreCase))
            {
                nakit = 0m;
                kart = toplam;
            }
            else if (nakit <= 0 && kart <= 0)
            {
                kart = toplam;
            }

            // Any excess over the total is taken from card first, then from cash. Example: total
            // 100, cash 70, card 50 gives an excess of 20, so card becomes 30. Total 100, cash
            // 120, card 10 gives an excess of 30, so cash becomes 100 and card becomes 0.
            if (toplam > 0 && nakit + kart > toplam)
            {
                var fark = nakit + kart - toplam;
                if (kart >= fark) kart -= fark;
                else
                {
                    nakit = Math.Max(0, nakit - (fark - kart));
                    kart = 0;
                }
            }

            if (nakit > 0)
                IadeServisiTahsilatSatiriEkle(erp, belge, 1, nakit);
            if (kart > 0)
                IadeServisiTahsilatSatiriEkle(erp, belge, 2, kart);

            // This throws when no row could be added, for example when the total is 0. In that
            // case SaveChanges is not reached and the removals above stay pending in the context.
            if (nakit <= 0 && kart <= 0)
                throw new InvalidOperationException("İade için geçerli nakit/kart dağılımı bulunamadı.");

            erp.SaveChanges();
        }

        private void IadeServisiTahsilatSatiriEkle(Erp_EntitiyEntities erp, Belgeler belge, int odemeTipi, decimal tutar)
        {
            if (tutar <= 0) return;

            // Missing currency type and rate default to 1. For a foreign currency the TL amount is
            // divided by the rate: 350 at a rate of 35 is stored as 10.00.
            int dovizTuru = belge.DovizTuru ?? (short)1;
            var dovizKuru = belge.DovizKuru ?? 1M;
            var dovizTutar = dovizTuru > 1
                ? Math.Round(tutar / dovizKuru, 2, MidpointRounding.AwayFromZero)
                : Math.Round(tutar, 2, MidpointRounding.AwayFromZero);

            var odemeTanim = IadeServisiOdemeTipiBul(erp, odemeTipi, dovizTuru);
            // Without a matching definition, or with a blank description, the label falls back to
            // a fixed cash or card text.
            var odemeTipiYazi = odemeTanim != null && !string.IsNullOrWhiteSpace(odemeTanim.Aciklama)
                ? odemeTanim.Aciklama.Trim()
                : (odemeTipi == 1 ? "Nakit Kasa" : "Kredi Kartı");
            // Till and POS codes come from the definition, or otherwise from the form defaults.
            // Only the code for this row's payment type is stored; the other is left empty.
            var kasaKodu = odemeTanim != null ? (odemeTanim.KasaKodu ?? string.Empty) : (FormMenu.OnTanimliTLKasa ?? string.Empty);
            var posKodu = odemeTanim != null ? (odemeTanim.PosKodu ?? string.Empty) : (FormMenu.OnTanimliTLPos ?? string.Empty);
            // Only currency types 2, 3 and 5 get their own code; every other value is labelled
            // TRY.
            var dovizTuruYazi = dovizTuru == 2 ? "USD"
                : dovizTuru == 3 ? "EUR"
                : dovizTuru == 5 ? "GBP"
                : "TRY";

            var parcali = new BelgeParcaliTahsilatlari
            {
                OdemeTipi = odemeTipi,
                OdemeTipiYazi = odemeTipiYazi,
                SirketKodu = belge.SirketKodu,
                BelgeId = belge.BelgeId,
                DovizKuru = dovizKuru,
                DovizTuru = dovizTuru,
                DovizTuruYazi = dovizTuruYazi,
                DovizTutar = dovizTutar,
                CariKasaKodu = odemeTipi == 1 ? kasaKodu : string.Empty,
                CariPosKodu = odemeTipi == 2 ? posKodu : string.Empty,
            };

            erp.BelgeParcaliTahsilatlari.Add(parcali);
        }

        /// <summary>
        /// Looks only at candidates with the same payment type and currency, ordered by Id. It
        /// prefers one whose warehouse code equals the active payment warehouse, or the default
        /// warehouse when that is blank. Next it takes the first one with a blank warehouse code,
        /// then the first candidate of any kind. It returns null when no candidate exists.
        /// </summary>
        private PerakendeOdemeTipleri IadeServisiOdemeTipiBul(Erp_EntitiyEntities erp, int odemeTipi, int dovizTuru)
        {
            if (erp == null) return null;

            var ambarKodu = (FormMenu.GetAktifOdemeAmbarKodu() ?? string.Empty).Trim();
            if (string.IsNullOrWhiteSpace(ambarKodu))
                ambarKodu = (FormMenu.OndegerAmbarKodu ?? string.Empty).Trim();

            var adaylar = erp.PerakendeOdemeTipleri
                .Where(p => p.OdemeTipi == odemeTipi && p.DovizTipi == dovizTuru)
                .OrderBy(p => p.Id)
                .ToList();

            if (!string.IsNullOrWhiteSpace(ambarKodu))
            {
                var ambaraOzel = adaylar.FirstOrDefault(p =>
                    string.Equals((p.AmbarKodu ?? string.Empty).Trim(), ambarKodu, StringComparison.OrdinalIgnoreCase));
                if (ambaraOzel != null) return ambaraOzel;
            }

            return adaylar.FirstOrDefault(p => string.IsNullOrWhiteSpace(p.AmbarKodu)) ?? adaylar.FirstOrDefault();
        }

        private void InposOdemeSonucunaGoreTahsilatlariKaydet(Erp_EntitiyEntities erp, Belgeler belge)
        {
            if (erp == null || belge == null)
                throw new InvalidOperationException("Inpos ödeme sonucu için belge bulunamadı.");

            var inposTahsilatlar = erp.BelgeParcaliTahsilatlari
                .Where(t => t.BelgeId == belge.BelgeId)
                .ToList();

            // With no stored rows this throws, so the sale is not closed and the caller sees the
            // message.
            if (inposTahsilatlar.Count == 0)
                throw new InvalidOperationException("Inpos cihazından ödeme dağılımı alınamadı. Satış kapatılmadı.");

            // Cash rows with a positive amount are grouped by till code, and a blank code falls
            // into the default TL till group.
            foreach (var grup in inposTahsilatlar
                .Where(t => (t.OdemeTipi ?? 0) == 1 && (t.DovizTutar ?? 0) > 0)
                .GroupBy(t => string.IsNullOrWhiteSpace(t.CariKasaKodu) ? FormMenu.OnTanimliTLKasa : t.CariKasaKodu.Trim()))
            {
                // Amounts are converted to TL per row before summing, so rows in different
                // currencies can share a group.
                var nakitTutarTl = grup.Sum(t => OdemeSatiriTlTutar(t, belge));
                if (nakitTutarTl > 0)
                    InposNakitTahsilatKaydet(erp, belge, nakitTutarTl, grup.Key);
            }

            // Card rows are grouped the same way by POS code, with a blank code falling into the
            // default TL POS group.
            foreach (var grup in inposTahsilatlar
                .Where(t => (t.OdemeTipi ?? 0) == 2 && (t.DovizTutar ?? 0) > 0)
                .GroupBy(t => string.IsNullOrWhiteSpace(t.CariPosKodu) ? FormMenu.OnTanimliTLPos : t.CariPosKodu.Trim()))
            {
                var kartTutarTl = grup.Sum(t => OdemeSatiriTlTutar(t, belge));
                if (kartTutarTl > 0)
                    InposKartTahsilatKaydet(erp, belge, kartTutarTl, grup.Key);
            }

            // The rows are removed only after the movements have been written.
            // InposKartTahsilatKaydet saves on its own, so card movements are stored before these
            // removals are saved.
            foreach (var tahsilat in inposTahsilatlar)
                erp.BelgeParcaliTahsilatlari.Remove(tahsilat);

            erp.SaveChanges();
        }

        /// <summary>
        /// Uses the row's currency and rate first, then the document's, then 1, and any rate of
        /// zero or less becomes 1. Example: 10.00 in currency type 2 at a rate of 34.5 gives 345.00
        /// TL.
        /// </summary>
        private decimal OdemeSatiriTlTutar(BelgeParcaliTahsilatlari tahsilat, Belgeler belge)
        {
            if (tahsilat == null) return 0;
            var dovizTutar = tahsilat.DovizTutar ?? 0;
            var dovizTuru = tahsilat.DovizTuru ?? belge.DovizTuru ?? (short)1;
            var doviz = tahsilat.DovizKuru ?? belge.DovizKuru ?? 1;
            if (doviz <= 0) doviz = 1;
            return Math.Round(dovizTuru > 1 ? dovizTutar * doviz : dovizTutar, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Writes a card collection as a type-2 current-account voucher. That voucher is saved
        /// first so its generated ID can be referenced. The record number is fetched before that
        /// save and advanced only after it succeeds. All movements are written in TL with a rate of
        /// 1.
        /// </summary>
        private void InposKartTahsilatKaydet(Erp_EntitiyEntities erp, Belgeler belge, decimal tutar, string posKodu)
        {
            int dvzKuru = 1;
            string cevap = Erp.YeniKayitNumarasiGetir(Erp.Modul.Cari, 2);

            var cariHareket = new CariHareketFisleri
            {
                Aciklama = "Inpos Kredi Kartı Pos " + belge.No + " Nolu Perakende Fişi",
                Durumu = (short)0,
                No = cevap,
                SirketKodu = FormMenu.SirketNo,
                Tarih = belge.Tarih ?? DateTime.Now,
                Turu = (short)2,
                Tutar = tutar,
                BelgeNo = "",
                BolumKodu = FormMenu.BolumNo,
                EklemeZamani = DateTime.Now,
                CariId = belge.CariId
            };

            if (FormMenu.AktifKullanici != null)
            {
                cariHareket.EkleyenKullaniciAdiSoyadi = FormMenu.AktifKullanici.AdiSoyadi;
                cariHareket.EkleyenKullaniciId = FormMenu.AktifKullanici.ID;
            }

            erp.CariHareketFisleri.Add(cariHareket);
            erp.SaveChanges();
            // The number is advanced only after the voucher is saved, so a failed save does not
            // use up a number.
            Erp.YeniKayitNumaraArtir(Erp.Modul.Cari, 2);

            // The account line books the amount as credit, and AcikTutar starts equal to the full
            // amount.
            var cariHareketParcasi = new CariHareketleri
            {
                Aciklama = Erp.CariFisi_Turu_SozelGetir(cariHareket.Turu.Value),
                BolumKodu = cariHareket.BolumKodu,
                CariId = cariHareket.CariId,
                HareketBelgeId = cariHareket.ID,
                HareketModul = (short)2,
                SirketKodu = FormMenu.SirketNo,
                No = cariHareket.No,
                KayitTarihi = DateTime.Now,
                Tarih = cariHareket.Tarih,
                PlasiyerId = cariHareket.PlasiyerId,
                DovizKuru = dvzKuru,
                Turu = (short)2,
                GirisCikisKodu = (short)1,
                Borc = 0,
                Alacak = tutar,
                Tutar = tutar,
                DovizTuru = (short)1,
                DovizTutar = tutar,
                AcikTutar = tutar,
                PerakendeFisId = belge.BelgeId
            };

            // A bank movement is written only when the POS code matches a VisaPoslar record.
            // Otherwise the account line is saved without a PosId.
            var visaPos = erp.VisaPoslar.Where(kasam => kasam.Kodu == posKodu).FirstOrDefault();
            if (visaPos != null)
            {
                cariHareketParcasi.PosId = visaPos.PosId;

                var bankaHareket = new BankaHareketleri
                {
                    Aciklama = visaPos.Kodu + " Inpos Pos Tahsilatı",
                    Alacak = 0,
                    Borc = tutar,
                    BankaId = visaPos.BankaHesapId,
                    BolumKodu = cariHareket.BolumKodu,
                    CariHesapNo = "",
                    CariIban = "",
                    CariId = cariHareket.CariId,
                    DovizKuru = dvzKuru,
                    DovizTuru = (short)1,
                    DovizTutar = 0,
                    GirisCikisKodu = (short)1,
                    HareketBelgeId = cariHareket.ID,
                    HareketModul = 2,
                    KasaId = 0,
                    KayitTarihi = DateTime.Now,
                    Komisyon = (tutar / 100) * visaPos.KomisyonOrani,
                    No = cariHareket.No,
                    PlasiyerId = cariHareket.PlasiyerId,
                    SirketKodu = cariHareket.SirketKodu,
                    Tarih = cariHareket.Tarih,
                    Turu = (short)22,
                    Tutar = tutar,
                    VisaPosId = visaPos.PosId
                };
                erp.BankaHareketleri.Add(bankaHareket);
            }

            erp.CariHareketleri.Add(cariHareketParcasi);
            // This second save stores the account line and the bank movement, if there is one,
            // together.
            erp.SaveChanges();
        }
    }
}
