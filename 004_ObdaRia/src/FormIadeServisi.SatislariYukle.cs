/*
 * Lists one day's sales for the return form and binds them to the sales grid. It reads the receipt
 * number and the chosen day, then loads that day's documents for the current company with type 7,
 * status 0 and retail status 0, dropping those whose description is excluded. A normal receipt
 * number keeps only matching rows and hides fully returned ones; an admin receipt number keeps
 * every row. Return states are computed before any full-return check. Per document, split payments
 * and current-account movements are summed into card, cash and other amounts, and only rows with a
 * positive total are shown. The first row is then focused and its line items loaded.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;
using ErpEntityLibrary;
using Kutuphanem;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ObdaRia
{
    /// <summary>
    /// ÇK satışlarından iade üret servisi.
    /// Fiş No seçilince aynı fiş No'ya ait kayıtlar listelenir.
    /// Seçilen kaynak satışın tamamı iade edilirse otomatik ÇK → İÇK yapılır.
    /// </summary>
    public partial class FormIadeServisi : XtraForm
    {
        /// <summary>
        /// Seçilen tarihte, yazılan Fiş No'ya göre ÇK satışlarını listeler.
        /// Tarih ilk arama tarihi olarak kullanılır.
        /// </summary>
        void SatislariYukle()
        {
            // A blank receipt number shows an empty list and returns without opening a database
            // context.
            string fisNo = FisNoMetniAl();

            if (string.IsNullOrWhiteSpace(fisNo))
            {
                BosListeyiGoster();
                return;
            }

            // This flag decides whether rows are narrowed by receipt number and whether fully
            // returned documents are hidden.
            bool fisNoAdminMi = AdminFisNoMu(fisNo);

            DateTime gun = DateTime.Today;
            // If the editor value cannot be converted, the exception is swallowed and today's date
            // stays in use.
            try { if (dateGun.EditValue != null) gun = Convert.ToDateTime(dateGun.EditValue).Date; } catch { }

            using (var db = new Erp_EntitiyEntities())
            {
                // The half-open range [gun, ertesiGun) covers the whole day whatever the time
                // part: with gun at 00:00, a record at 23:59 is included and one at next midnight
                // is not.
                DateTime ertesiGun = gun.AddDays(1);

                var liste = (from b in db.Belgeler.AsNoTracking()
                             where b.SirketKodu == FormMenu.SirketNo
                                && b.Turu == 7
                                && b.Durumu == 0
                                && b.PerakendeDurumu == 0
                                && b.Tarih >= gun
                                && b.Tarih < ertesiGun
                             orderby b.Tarih descending
                             select new
                             {
                                 // The first ToList loads the rows, so the description exclusion
                                 // check runs in memory on the loaded list.
                                 b.BelgeId,
                                 b.No,
                                 b.Tarih,
                                 b.GenelToplam,
                                 b.CariId,
                                 b.Aciklama,
                                 b.EkleyenKullaniciAdiSoyadi
                             }).ToList()
                            .Where(b => !IadeAciklamaHaricMi(b.Aciklama))
                            .ToList();

                // Fiş No normalde normal satışa filtrelenir.
                // Admin fiş numaralarında aynı PER_FIS_NO kuralı yok, tüm gelenler gösterilir.
                var filtreli = fisNoAdminMi
                    ? liste
                    : liste.Where(b => FisNoEslestir(b.No, fisNo)).ToList();

                // Normal fiş No araması: seçilen tarihte fiş No tutarsa kayıt var/yok kararı verilir.
                if (!fisNoAdminMi && filtreli.Count == 0)
                {
                    // Both grids are cleared so no rows from an earlier search stay visible behind
                    // the error message.
                    gridSatislar.DataSource = new List<IadeSatisItem>();
                    gridKalemler.DataSource = new List<IadeKalemItem>();
                    FormMesaj.ShowBox("Fiş No " + fisNo + " için seçilen günde kayıt bulunamadı.\nTarihi kontrol edip tekrar deneyin.", "İade Servisi", FormMesaj.MesajTuru.Hata);
                    return;
                }

                // Ids come from the full day list, not just the matched rows, so return states
                // cover every loaded document; the call comes before any full-return check below.
                var ids = liste.Select(b => b.BelgeId).ToList();
                IadeDurumlariniHesapla(db, ids);

                // Fiş No ile aranan satışın tamamı iade edilmişse kayıt görünmesin.
                if (!fisNoAdminMi && filtreli.Count > 0 && filtreli.All(b => KaynakBelgeTamamenIadeEdildiMi(b.BelgeId, b.GenelToplam ?? 0)))
                {
                    // Only reached when at least one row matched and every one of them is fully
                    // returned, because All on a non-empty list needs each item to pass.
                    gridSatislar.DataSource = new List<IadeSatisItem>();
                    gridKalemler.DataSource = new List<IadeKalemItem>();
                    FormMesaj.ShowBox("İlgili fiş iade edilmişti.", "İade Servisi", FormMesaj.MesajTuru.Hata);
                    return;
                }

                // Admin fiş No aramasında iade edilmiş fişleri de göster.
                // Normal fiş No aramasında iade edilmiş fişleri listeye sokma.
                // Tahsilatlar gösterilecek fiş ID'lerine göre ayrı çekilir.
                // Böylece bazı satırların tahsilatı eksik kalmaz.
                var gosterilecek = fisNoAdminMi ? liste : filtreli;
                List<int> listelenecekBelgeIdleri = gosterilecek.Select(b => b.BelgeId).ToList();

                // A payment belongs to a document when either its BelgeId or its FisId equals the
                // document id.
                var tahsGenel = db.BelgeParcaliTahsilatlari.AsNoTracking()
                                .Where(t => (t.BelgeId.HasValue && listelenecekBelgeIdleri.Contains(t.BelgeId.Value))
                                         || listelenecekBelgeIdleri.Contains(t.FisId))
                                .ToList();

                // Only movements that carry a retail receipt id and have entry/exit code 1 are
                // read.
                var hareketler = db.CariHareketleri.AsNoTracking()
                                  .Where(h => h.PerakendeFisId.HasValue && listelenecekBelgeIdleri.Contains(h.PerakendeFisId.Value) && h.GirisCikisKodu == 1)
                                  .Select(h => new { BelgeId = h.PerakendeFisId.Value, Turu = h.Turu, DovizTutar = h.DovizTutar, Tutar = h.Tutar }).ToList();

                // Each id maps to its name, or to its code when the name is blank; ToDictionary
                // throws if an id repeats.
                var cariler = db.Cariler.AsNoTracking()
                              .Where(c => c.SirketKodu == FormMenu.SirketNo)
                              .Select(c => new { c.CariId, c.Adi, c.Kodu })
                              .ToList()
                              .ToDictionary(c => c.CariId, c => string.IsNullOrWhiteSpace(c.Adi) ? c.Kodu : c.Adi);

                var tumListe = new List<IadeSatisItem>();
                foreach (var b in gosterilecek)
                {
                    // Fiş No normal aramada tam iade edilmiş fişi listeye almaz.
                    // Fiş No admin akışında ise gelenleri gösterir.
                    if (!fisNoAdminMi)
                    {
                        // Needed even after the earlier check, since some matched documents may be
                        // fully returned while others are not.
                        if (KaynakBelgeTamamenIadeEdildiMi(b.BelgeId, b.GenelToplam ?? 0)) continue;
                    }
                    var tahs = tahsGenel.Where(t => t.FisId == b.BelgeId || t.BelgeId == b.BelgeId).ToList();
                    // Payment type 2 counts as card, 1 as cash and any other type as other; a
                    // missing amount adds 0.
                    decimal kart = tahs.Where(t => t.OdemeTipi == 2).Sum(t => t.DovizTutar ?? 0);
                    decimal nakit = tahs.Where(t => t.OdemeTipi == 1).Sum(t => t.DovizTutar ?? 0);
                    decimal diger = tahs.Where(t => t.OdemeTipi != 1 && t.OdemeTipi != 2).Sum(t => t.DovizTutar ?? 0);

                    var faliyor = hareketler.Where(t => t.BelgeId == b.BelgeId).ToList();
                    // Movements use the same type mapping; the amount falls back from DovizTutar
                    // to Tutar to 0, and each is rounded to 2 decimals away from zero, so 10.005
                    // becomes 10.01.
                    kart += faliyor.Where(t => t.Turu == 2).Sum(t => Math.Round(t.DovizTutar ?? t.Tutar ?? 0, 2, MidpointRounding.AwayFromZero));
                    nakit += faliyor.Where(t => t.Turu == 1).Sum(t => Math.Round(t.DovizTutar ?? t.Tutar ?? 0, 2, MidpointRounding.AwayFromZero));
                    diger += faliyor.Where(t => t.Turu != 1 && t.Turu != 2).Sum(t => Math.Round(t.DovizTutar ?? t.Tutar ?? 0, 2, MidpointRounding.AwayFromZero));

                    decimal hareketToplam = Math.Round(kart + nakit + diger, 2, MidpointRounding.AwayFromZero);
                    // Rows whose rounded total is zero or negative are skipped in both normal and
                    // admin searches.
                    if (hareketToplam <= 0) continue;

                    string cari = "";
                    // The customer stays empty when the document has no customer id or the id is
                    // not in the dictionary.
                    if (b.CariId.HasValue && cariler.ContainsKey(b.CariId.Value)) cari = cariler[b.CariId.Value];

                    tumListe.Add(new IadeSatisItem
                    {
                        BelgeId = b.BelgeId,
                        FisNo = b.No,
                        Tarih = b.Tarih,
                        Cari = cari,
                        Toplam = b.GenelToplam ?? 0,
                        OdemeTipi = OdemeTipiYazisi(nakit, kart, diger),
                        KartTutar = kart,
                        NakitTutar = nakit,
                        DigerTutar = diger,
                        IadeDurumu = KaynakBelgeIadeDurumuYaz(b.BelgeId, b.GenelToplam ?? 0),
                        Aciklama = b.Aciklama,
                        Kasiyer = b.EkleyenKullaniciAdiSoyadi
                    });
                }

                gridSatislar.DataSource = tumListe;
                SatisKolonlariniDuzenle();
                // The first row is focused only when there are rows, so the next call loads the
                // items of that row.
                if (tumListe.Count > 0) viewSatislar.FocusedRowHandle = 0;
                KalemleriYukle(SeciliBelgeId());
            }
        }
    }
}
