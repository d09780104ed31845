/*
 * Manages restaurant reservations through an Entity Framework context. It lists reservations by
 * day, builds dashboard counts, checks for conflicts before saving, and drives status changes,
 * phone confirmations, follow-up tasks and queued notifications. Each public method opens its own
 * short-lived context. The private helpers that take a context only stage rows, so the caller's
 * SaveChanges decides when those rows are written. Notifications are stored as rows in the
 * Bekliyor state; an outside sender reads them through BekleyenBildirimleriGetir and then calls
 * one of the marking methods. The current user and the company, section and warehouse codes are
 * read from the static FormMenu state.
 */
using ErpEntityLibrary;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace ObdaRia.Restaurant
{
    internal static class RestaurantRezervasyonServisi
    {
        /// <summary>
        /// Reservation status values stored in Durum. Iptal, NoShow, Reddedildi and MasayaAlindi
        /// are treated as closed by the list filters, the summary counts and the conflict check.
        /// </summary>
        public const string DurumOnayBekliyor = "OnayBekliyor";
        public const string DurumOnaylandi = "Onaylandi";
        public const string DurumGeldi = "Geldi";
        public const string DurumMasayaAlindi = "MasayaAlindi";
        public const string DurumIptal = "Iptal";
        public const string DurumNoShow = "NoShow";
        public const string DurumReddedildi = "Reddedildi";

        /// <summary>
        /// Customer confirmation values stored in MusteriTeyitDurumu. Only Gelecek and Gelmeyecek
        /// trigger extra behaviour in TeyitEkle.
        /// </summary>
        public const string TeyitBekliyor = "Bekliyor";
        public const string TeyitGelecek = "Gelecek";
        public const string TeyitUlasilamadi = "Ulasilamadi";
        public const string TeyitGelmeyecek = "Gelmeyecek";

        /// <summary>
        /// Task and notification states share the literal Bekliyor, but they are compared against
        /// different tables, so the two constants never meet in one query.
        /// </summary>
        private const string GorevBekliyor = "Bekliyor";
        private const string GorevTamamlandi = "Tamamlandi";
        private const string BildirimBekliyor = "Bekliyor";
        private const string BildirimGonderildi = "Gonderildi";
        private const string BildirimHata = "Hata";
        private const string BildirimCevaplandi = "Cevaplandi";
        private const string KanalMobil = "Mobil";
        private const string KanalWhatsapp = "Whatsapp";

        /// <summary>
        /// Returns active reservations whose start lies in the half-open range [baslangic, bitis),
        /// ordered by start time. Rows with a null Aktif count as active because the test is !=
        /// false. Rows with a null start never match the range test.
        /// </summary>
        public static List<RestaurantRezervasyonListeItem> Listele(DateTime baslangic, DateTime bitis)
        {
            using (var erp = new Erp_EntitiyEntities())
            {
                return erp.RestaurantRezervasyonlari
                    .AsNoTracking()
                    .Where(r => r.Aktif != false && r.BaslangicZamani >= baslangic && r.BaslangicZamani < bitis)
                    .OrderBy(r => r.BaslangicZamani)
                    .Select(r => new RestaurantRezervasyonListeItem
                    {
                        Id = r.Id,
                        Durum = r.Durum,
                        Kaynak = r.Kaynak,
                        Musteri = (r.MusteriAdi ?? "") + " " + (r.MusteriSoyadi ?? ""),
                        Telefon = r.MusteriTelefon,
                        Masa = r.MasaAdi,
                        Baslangic = r.BaslangicZamani,
                        Bitis = r.BitisZamani,
                        Kisi = r.KisiSayisi ?? 0,
                        Yetiskin = r.YetiskinSayisi ?? 0,
                        Cocuk = r.CocukSayisi ?? 0,
                        Teyit = r.MusteriTeyitDurumu,
                        Not = r.PersonelNotu
                    })
                    .ToList()
                    .Select(r =>
                    {
                        // The name is joined inside the query but trimmed in memory after the
                        // first ToList. For example, "Ali" with a null surname becomes "Ali " and
                        // then "Ali", and a row with both names null becomes an empty string.
                        r.Musteri = r.Musteri.Trim();
                        return r;
                    })
                    .ToList();
            }
        }

        /// <summary>
        /// Loads the whole calendar day of gun through Listele and then narrows it by a filter
        /// keyword. Onay, Yaklasan and Teyit filter in memory against the time of the call. Cakisma
        /// makes one more query. Surrounding spaces on the keyword are ignored, but case is not.
        /// </summary>
        public static List<RestaurantRezervasyonListeItem> OperasyonListele(DateTime gun, string filtre)
        {
            var bas = gun.Date;
            var bit = gun.Date.AddDays(1);
            var liste = Listele(bas, bit);
            var simdi = DateTime.Now;
            // A null filter is treated as empty, which falls through to the default branch and
            // returns the full day.
            switch ((filtre ?? "").Trim())
            {
                case "Onay":
                    return liste.Where(r => r.Durum == DurumOnayBekliyor).ToList();
                case "Yaklasan":
                    // Upcoming window runs from 15 minutes ago to 90 minutes ahead, both ends
                    // inclusive. At 19:00 it covers starts from 18:45 to 20:30. Closed statuses
                    // are excluded, so a seated or cancelled guest drops out.
                    return liste.Where(r => r.Baslangic.HasValue
                        && r.Baslangic.Value >= simdi.AddMinutes(-15)
                        && r.Baslangic.Value <= simdi.AddMinutes(90)
                        && r.Durum != DurumIptal && r.Durum != DurumNoShow && r.Durum != DurumReddedildi && r.Durum != DurumMasayaAlindi).ToList();
                case "Teyit":
                    // Lists every reservation of the day starting at or before 30 minutes from
                    // now, which includes ones already past, whose confirmation is anything other
                    // than Gelecek. A null or Bekliyor confirmation qualifies.
                    return liste.Where(r => r.Baslangic.HasValue
                        && r.Baslangic.Value <= simdi.AddMinutes(30)
                        && r.Teyit != TeyitGelecek
                        && r.Durum != DurumIptal && r.Durum != DurumNoShow && r.Durum != DurumReddedildi && r.Durum != DurumMasayaAlindi).ToList();
                case "Cakisma":
                    using (var erp = new Erp_EntitiyEntities())
                    {
                        // Collects the ids of reservations with an active conflict row that was
                        // not passed by the user, across all dates. The day list is then
                        // intersected with them in memory, and Distinct stops a reservation with
                        // several warnings from being counted twice in the id list.
                        var idler = erp.RestaurantRezervasyonCakismalari
                            .AsNoTracking()
                            .Where(c => c.Aktif != false && c.UyariGecildi != true && c.RezervasyonId.HasValue)
                            .Select(c => c.RezervasyonId.Value)
                            .Distinct()
                            .ToList();
                        return liste.Where(r => idler.Contains(r.Id)).ToList();
                    }
                default:
                    return liste;
            }
        }

        /// <summary>
        /// Builds the dashboard counters for one day in one context. The Yaklasan and GecikenTeyit
        /// windows mirror the OperasyonListele filters, so the numbers match the lists shown for
        /// those filters.
        /// </summary>
        public static RestaurantRezervasyonOperasyonOzeti OperasyonOzetiGetir(DateTime gun)
        {
            var bas = gun.Date;
            var bit = bas.AddDays(1);
            var simdi = DateTime.Now;
            var durumDisinda = new[] { DurumIptal, DurumNoShow, DurumReddedildi, DurumMasayaAlindi };

            using (var erp = new Erp_EntitiyEntities())
            {
                // Only the columns needed for counting are projected. Row identity is kept in
                // rezervasyonIdleri so the conflict and task counts can be limited to this day
                // with a Contains, which becomes an IN list in SQL.
                var rezervasyonlar = erp.RestaurantRezervasyonlari.AsNoTracking()
                    .Where(r => r.Aktif != false && r.BaslangicZamani >= bas && r.BaslangicZamani < bit)
                    .Select(r => new
                    {
                        r.Id,
                        r.Durum,
                        r.BaslangicZamani,
                        r.MusteriTeyitDurumu,
                        r.KisiSayisi,
                        r.MasaId
                    })
                    .ToList();

                var rezervasyonIdleri = rezervasyonlar.Select(r => r.Id).ToList();
                int kapasiteUyarisi = 0;
                // Runs one table query per reservation that has both a table and a positive guest
                // count. The capacity rule is the same one CakismaKontrolEt uses. A table whose
                // estimated capacity is 0 is never flagged.
                foreach (var r in rezervasyonlar.Where(r => r.MasaId.HasValue && (r.KisiSayisi ?? 0) > 0))
                {
                    var masa = erp.RestaurantMasalar.AsNoTracking().FirstOrDefault(m => m.Id == r.MasaId.Value);
                    int kapasite = TahminiMasaKapasitesi(masa);
                    if (kapasite > 0 && (r.KisiSayisi ?? 0) > kapasite) kapasiteUyarisi++;
                }

                var ozet = new RestaurantRezervasyonOperasyonOzeti
                {
                    Toplam = rezervasyonlar.Count,
                    OnayBekleyen = rezervasyonlar.Count(r => r.Durum == DurumOnayBekliyor),
                    Yaklasan = rezervasyonlar.Count(r => r.BaslangicZamani >= simdi.AddMinutes(-15)
                        && r.BaslangicZamani <= simdi.AddMinutes(90)
                        && !durumDisinda.Contains(r.Durum)),
                    GecikenTeyit = rezervasyonlar.Count(r => r.BaslangicZamani <= simdi.AddMinutes(30)
                        && r.MusteriTeyitDurumu != TeyitGelecek
                        && !durumDisinda.Contains(r.Durum)),
                    AktifCakisma = erp.RestaurantRezervasyonCakismalari.AsNoTracking()
                        .Count(c => c.Aktif != false && c.UyariGecildi != true && c.RezervasyonId != null && rezervasyonIdleri.Contains(c.RezervasyonId.Value)),
                    BekleyenGorev = erp.RestaurantRezervasyonGorevleri.AsNoTracking()
                        .Count(g => g.Aktif != false && g.Durum == GorevBekliyor && g.RezervasyonId != null && rezervasyonIdleri.Contains(g.RezervasyonId.Value)),
                    BekleyenBildirim = erp.RestaurantRezervasyonBildirimleri.AsNoTracking()
                        .Count(b => b.Aktif != false && b.Durum == BildirimBekliyor && b.PlanlananZaman <= simdi),
                    KapasiteUyarisi = kapasiteUyarisi,
                    SonKontrolZamani = simdi
                };
                return ozet;
            }
        }

        /// <summary>
        /// Returns an untracked entity or null. Changes made to it are not saved unless it is
        /// passed back through Kaydet.
        /// </summary>
        public static RestaurantRezervasyonlari Getir(int id)
        {
            using (var erp = new Erp_EntitiyEntities())
            {
                return erp.RestaurantRezervasyonlari.AsNoTracking().FirstOrDefault(r => r.Id == id);
            }
        }

        public static List<RestaurantRezervasyonGorevleri> GorevleriGetir(int rezervasyonId)
        {
            using (var erp = new Erp_EntitiyEntities())
            {
                // Ordering by the status string puts Bekliyor tasks before Tamamlandi ones, then
                // orders each group by due date.
                return erp.RestaurantRezervasyonGorevleri.AsNoTracking()
                    .Where(g => g.RezervasyonId == rezervasyonId && g.Aktif != false)
                    .OrderBy(g => g.Durum)
                    .ThenBy(g => g.SonTarih)
                    .ToList();
            }
        }

        public static List<RestaurantRezervasyonBildirimleri> BildirimleriGetir(int rezervasyonId)
        {
            using (var erp = new Erp_EntitiyEntities())
            {
                return erp.RestaurantRezervasyonBildirimleri.AsNoTracking()
                    .Where(b => b.RezervasyonId == rezervasyonId && b.Aktif != false)
                    .OrderByDescending(b => b.PlanlananZaman)
                    .ToList();
            }
        }

        public static List<RestaurantRezervasyonTeyitleri> TeyitleriGetir(int rezervasyonId)
        {
            using (var erp = new Erp_EntitiyEntities())
            {
                return erp.RestaurantRezervasyonTeyitleri.AsNoTracking()
                    .Where(t => t.RezervasyonId == rezervasyonId && t.Aktif != false)
                    .OrderByDescending(t => t.AramaZamani)
                    .ToList();
            }
        }

        public static List<RestaurantRezervasyonDurumGecmisi> DurumGecmisiGetir(int rezervasyonId)
        {
            using (var erp = new Erp_EntitiyEntities())
            {
                // Unlike the other detail readers there is no Aktif filter, so every history row
                // of the reservation is returned, newest first.
                return erp.RestaurantRezervasyonDurumGecmisi.AsNoTracking()
                    .Where(d => d.RezervasyonId == rezervasyonId)
                    .OrderByDescending(d => d.IslemZamani)
                    .ToList();
            }
        }

        public static List<RestaurantRezervasyonCakismalari> CakismalariGetir(int rezervasyonId)
        {
            using (var erp = new Erp_EntitiyEntities())
            {
                return erp.RestaurantRezervasyonCakismalari.AsNoTracking()
                    .Where(c => c.RezervasyonId == rezervasyonId && c.Aktif != false)
                    .OrderByDescending(c => c.UyariZamani)
                    .ToList();
            }
        }

        public static List<RestaurantRezervasyonMusterileri> MusterileriGetir()
        {
            using (var erp = new Erp_EntitiyEntities())
            {
                // Customers with the most recent reservation come first. Ties and customers
                // without a reservation time are ordered by first name.
                return erp.RestaurantRezervasyonMusterileri.AsNoTracking()
                    .Where(m => m.Aktif != false)
                    .OrderByDescending(m => m.SonRezervasyonZamani)
                    .ThenBy(m => m.Adi)
                    .ToList();
            }
        }

        /// <summary>
        /// Creates a reservation when kaynak.Id is 0 or less, or otherwise updates the stored row
        /// with that id, after running the conflict check. Without cakismayaIzinVer, a detected
        /// conflict is logged with no reservation id and then raised as InvalidOperationException
        /// carrying the warning message. With it, the reservation is saved and the conflict is
        /// logged against it. Returns the stored id.
        /// </summary>
        public static int Kaydet(RestaurantRezervasyonlari kaynak, bool cakismayaIzinVer = false)
        {
            using (var erp = new Erp_EntitiyEntities())
            {
                var cakisma = CakismaKontrolEt(erp, kaynak);
                if (cakisma.Var && !cakismayaIzinVer)
                {
                    // The rejected attempt is saved before the throw so it stays on record, marked
                    // as not passed and without a reservation id, since nothing was created.
                    CakismaKaydet(erp, null, kaynak.MasaId, cakisma.AdisyonId, cakisma.Tip, cakisma.RiskSeviyesi, cakisma.Mesaj, false, "Rezervasyon kaydı çakışma nedeniyle durduruldu.");
                    erp.SaveChanges();
                    throw new InvalidOperationException(cakisma.Mesaj);
                }

                RestaurantRezervasyonlari r;
                string eskiDurum = null;
                bool yeni = kaynak.Id <= 0;
                if (kaynak.Id > 0)
                {
                    // The row is loaded with tracking so the field copies below turn into an
                    // UPDATE. A missing id throws instead of creating a new row.
                    r = erp.RestaurantRezervasyonlari.FirstOrDefault(x => x.Id == kaynak.Id);
                    if (r == null) throw new InvalidOperationException("Rezervasyon kaydı bulunamadı.");
                    eskiDurum = r.Durum;
                }
                else
                {
                    r = new RestaurantRezervasyonlari();
                    r.OlusturmaZamani = DateTime.Now;
                    r.OlusturanKullaniciId = FormMenu.AktifKullanici == null ? (int?)null : FormMenu.AktifKullanici.ID;
                    r.OlusturanKullaniciAdi = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.AdiSoyadi : "";
                    // The number is built from the current time to the second, as RZ followed by
                    // 14 digits.
                    r.RezervasyonNo = RezervasyonNoOlustur();
                    r.Aktif = true;
                    erp.RestaurantRezervasyonlari.Add(r);
                }

                // This helper calls SaveChanges on the same context. For a new reservation that
                // also inserts the row added above before the remaining fields below are copied,
                // and the save further down then updates it.
                int? musteriId = MusteriKaydetVeyaGuncelle(erp, kaynak);
                r.MusteriId = musteriId;
                r.SirketKodu = FormMenu.SirketNo;
                r.BolumKodu = FormMenu.BolumNo;
                r.AmbarKodu = FormMenu.OndegerAmbarKodu;
                // Blank source defaults to FastSell and blank status to OnayBekliyor, on updates
                // as well as on creates.
                r.Kaynak = string.IsNullOrWhiteSpace(kaynak.Kaynak) ? "FastSell" : kaynak.Kaynak;
                r.Durum = string.IsNullOrWhiteSpace(kaynak.Durum) ? DurumOnayBekliyor : kaynak.Durum;
                r.MusteriAdi = kaynak.MusteriAdi;
                r.MusteriSoyadi = kaynak.MusteriSoyadi;
                r.MusteriTelefon = kaynak.MusteriTelefon;
                r.MasaId = kaynak.MasaId;
                r.MasaAdi = kaynak.MasaAdi;
                r.KisiSayisi = kaynak.KisiSayisi;
                r.YetiskinSayisi = kaynak.YetiskinSayisi;
                r.CocukSayisi = kaynak.CocukSayisi;
                r.RezervasyonTarihi = kaynak.RezervasyonTarihi;
                r.BaslangicZamani = kaynak.BaslangicZamani;
                r.BitisZamani = kaynak.BitisZamani;
                r.TahminiSureDakika = kaynak.TahminiSureDakika;
                r.BlokajBaslangicZamani = kaynak.BlokajBaslangicZamani;
                r.BlokajBitisZamani = kaynak.BlokajBitisZamani;
                r.MasaKullanimUyariDakika = kaynak.MasaKullanimUyariDakika;
                r.MusteriNotu = kaynak.MusteriNotu;
                r.PersonelNotu = kaynak.PersonelNotu;
                // Every save, including an update of an approved reservation, sets OnayGerekiyorMu
                // back to true. Only Onayla clears it.
                r.OnayGerekiyorMu = true;
                // Confirmation is read from the stored row, not from kaynak. A new row starts as
                // Bekliyor and an existing confirmation survives an edit.
                r.MusteriTeyitDurumu = string.IsNullOrWhiteSpace(r.MusteriTeyitDurumu) ? TeyitBekliyor : r.MusteriTeyitDurumu;
                r.GuncellemeZamani = DateTime.Now;
                r.GuncelleyenKullaniciId = FormMenu.AktifKullanici == null ? (int?)null : FormMenu.AktifKullanici.ID;
                r.GuncelleyenKullaniciAdi = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.AdiSoyadi : "";

                // This save guarantees r.Id is set. The status log, the conflict row and every
                // task and notification below need that id.
                erp.SaveChanges();
                // For a new reservation eskiDurum stays null, so the first history row records the
                // transition from null to the initial status.
                DurumLogEkle(erp, r.Id, eskiDurum, r.Durum, "FastSell", kaynak.Id > 0 ? "Rezervasyon güncellendi." : "Rezervasyon oluşturuldu.");
                if (cakisma.Var)
                {
                    // Override path: the warning is stored as passed by the current user, a
                    // conflict review task falls due in 5 minutes, and an immediate staff mobile
                    // notification is queued.
                    CakismaKaydet(erp, r.Id, r.MasaId, cakisma.AdisyonId, cakisma.Tip, cakisma.RiskSeviyesi, cakisma.Mesaj, true, "Kullanıcı çakışma uyarısına rağmen rezervasyonu kaydetti.");
                    GorevOlustur(erp, r.Id, "CakismaKontrol", GorevBekliyor, "Rezervasyon çakışma kontrolü", cakisma.Mesaj, DateTime.Now.AddMinutes(5));
                    BildirimOlustur(erp, r, KanalMobil, "CakismaUyarisi", null, "Rezervasyon çakışması", cakisma.Mesaj, DateTime.Now, false);
                }
                if (yeni)
                {
                    // A new reservation gets an approval task due in 15 minutes, a staff
                    // notification that expects an answer, and a WhatsApp acknowledgement to the
                    // customer's phone, all planned for now.
                    GorevOlustur(erp, r.Id, "Onayla", GorevBekliyor, "Rezervasyon onayı", RezervasyonOzet(r), DateTime.Now.AddMinutes(15));
                    BildirimOlustur(erp, r, KanalMobil, "PersonelOnay", null, "Yeni rezervasyon onayı", RezervasyonOzet(r), DateTime.Now, true);
                    BildirimOlustur(erp, r, KanalWhatsapp, "TalepAlindi", r.MusteriTelefon, "Rezervasyon talebi alındı", "Rezervasyon talebiniz alındı. Onaylandığında bilgilendirileceksiniz.", DateTime.Now, false);
                }
                else
                {
                    // BildirimOlustur skips a type that already has an active row. A second edit
                    // of the same reservation therefore adds no new RezervasyonGuncellendi
                    // notification while the earlier one is still active.
                    BildirimOlustur(erp, r, KanalMobil, "RezervasyonGuncellendi", null, "Rezervasyon güncellendi", RezervasyonOzet(r), DateTime.Now, false);
                }
                erp.SaveChanges();
                return r.Id;
            }
        }

        /// <summary>
        /// Runs the same check Kaydet uses but records nothing. This lets a caller show the warning
        /// first and then save with cakismayaIzinVer or log the decision through
        /// CakismaUyarisiKaydet.
        /// </summary>
        public static RestaurantRezervasyonCakismaSonucu CakismaKontrolEt(RestaurantRezervasyonlari kaynak)
        {
            using (var erp = new Erp_EntitiyEntities())
            {
                return CakismaKontrolEt(erp, kaynak);
            }
        }

        public static void CakismaUyarisiKaydet(RestaurantRezervasyonlari kaynak, RestaurantRezervasyonCakismaSonucu cakisma, bool gecildi, string aciklama)
        {
            // Returns without writing when there is no result or it reports no conflict.
            if (cakisma == null || !cakisma.Var) return;
            using (var erp = new Erp_EntitiyEntities())
            {
                // The reservation id is stored only for an already-saved reservation with an id
                // above 0. The table comes from the result, or from kaynak when the result has
                // none.
                CakismaKaydet(erp, kaynak?.Id > 0 ? kaynak.Id : (int?)null, cakisma.MasaId ?? kaynak?.MasaId, cakisma.AdisyonId, cakisma.Tip, cakisma.RiskSeviyesi, cakisma.Mesaj, gecildi, aciklama);
                erp.SaveChanges();
            }
        }

        /// <summary>
        /// Returns due, unsent notifications, oldest planned time first, with a limit of 0 or less
        /// meaning 100. Reading does not change their status, so each returned item must be marked
        /// through one of the methods below or it is returned again on the next call.
        /// </summary>
        public static List<RestaurantRezervasyonBildirimKuyrukItem> BekleyenBildirimleriGetir(DateTime simdi, int limit)
        {
            int sinir = limit <= 0 ? 100 : limit;
            using (var erp = new Erp_EntitiyEntities())
            {
                return erp.RestaurantRezervasyonBildirimleri.AsNoTracking()
                    .Where(b => b.Aktif != false && b.Durum == BildirimBekliyor && b.PlanlananZaman <= simdi)
                    .OrderBy(b => b.PlanlananZaman)
                    .Take(sinir)
                    .Select(b => new RestaurantRezervasyonBildirimKuyrukItem
                    {
                        Id = b.Id,
                        RezervasyonId = b.RezervasyonId,
                        Kanal = b.Kanal,
                        BildirimTipi = b.BildirimTipi,
                        AliciTelefon = b.AliciTelefon,
                        Baslik = b.Baslik,
                        Mesaj = b.Mesaj,
                        PlanlananZaman = b.PlanlananZaman,
                        CevapBekleniyorMu = b.CevapBekleniyorMu == true
                    })
                    .ToList();
            }
        }

        /// <summary>
        /// Marks a notification as sent and stores the external service's message id. An unknown id
        /// is ignored without error.
        /// </summary>
        public static void BildirimGonderildiIsaretle(int bildirimId, string disServisMesajId)
        {
            using (var erp = new Erp_EntitiyEntities())
            {
                var b = erp.RestaurantRezervasyonBildirimleri.FirstOrDefault(x => x.Id == bildirimId);
                if (b == null) return;
                b.Durum = BildirimGonderildi;
                b.GonderimZamani = DateTime.Now;
                b.DisServisMesajId = disServisMesajId;
                erp.SaveChanges();
            }
        }

        /// <summary>
        /// Marks a notification as failed with the error text. It then no longer matches Bekliyor,
        /// so the queue reader stops returning it.
        /// </summary>
        public static void BildirimHataIsaretle(int bildirimId, string hataMesaji)
        {
            using (var erp = new Erp_EntitiyEntities())
            {
                var b = erp.RestaurantRezervasyonBildirimleri.FirstOrDefault(x => x.Id == bildirimId);
                if (b == null) return;
                b.Durum = BildirimHata;
                b.HataMesaji = hataMesaji;
                erp.SaveChanges();
            }
        }

        /// <summary>
        /// Stores the customer's reply and time and moves the notification to Cevaplandi. An
        /// unknown id is ignored.
        /// </summary>
        public static void BildirimCevapKaydet(int bildirimId, string musteriCevabi)
        {
            using (var erp = new Erp_EntitiyEntities())
            {
                var b = erp.RestaurantRezervasyonBildirimleri.FirstOrDefault(x => x.Id == bildirimId);
                if (b == null) return;
                b.Durum = BildirimCevaplandi;
                b.MusteriCevabi = musteriCevabi;
                b.CevapZamani = DateTime.Now;
                erp.SaveChanges();
            }
        }

        /// <summary>
        /// Sets the status to Onaylandi and records the approving user and time. Inside the
        /// callback the approval tasks are closed and the WhatsApp and reminder notifications are
        /// created, each in its own context that saves before the status change itself is saved.
        /// </summary>
        public static void Onayla(int id)
        {
            DurumGuncelle(id, DurumOnaylandi, "Rezervasyon onaylandı.", r =>
            {
                r.OnayGerekiyorMu = false;
                r.OnaylayanKullaniciId = FormMenu.AktifKullanici == null ? (int?)null : FormMenu.AktifKullanici.ID;
                r.OnaylayanKullaniciAdi = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.AdiSoyadi : "";
                r.OnayZamani = DateTime.Now;
                GorevTamamla(r.Id, "Onayla");
                RezervasyonOnayBildirimleriOlustur(r);
            });
        }

        public static void Reddet(int id, string aciklama)
        {
            // The rejection reason is used both as the history text and as the WhatsApp message.
            // When it is blank a fixed text is sent instead.
            DurumGuncelle(id, DurumReddedildi, aciklama, r =>
            {
                GorevTamamla(r.Id, "Onayla");
                using (var erp = new Erp_EntitiyEntities())
                {
                    BildirimOlustur(erp, r, KanalWhatsapp, "RezervasyonReddedildi", r.MusteriTelefon, "Rezervasyon reddedildi", string.IsNullOrWhiteSpace(aciklama) ? "Rezervasyon talebiniz uygunluk nedeniyle onaylanamadı." : aciklama, DateTime.Now, false);
                    erp.SaveChanges();
                }
            });
        }

        public static void IptalEt(int id, string neden)
        {
            // Stores the reason and time, closes any open approval and call tasks, and queues a
            // WhatsApp cancellation message, which falls back to a fixed text when the reason is
            // blank.
            DurumGuncelle(id, DurumIptal, neden, r =>
            {
                r.IptalNedeni = neden;
                r.IptalZamani = DateTime.Now;
                GorevTamamla(r.Id, "Onayla");
                GorevTamamla(r.Id, "MusteriyiAra");
                using (var erp = new Erp_EntitiyEntities())
                {
                    BildirimOlustur(erp, r, KanalWhatsapp, "RezervasyonIptal", r.MusteriTelefon, "Rezervasyon iptal", string.IsNullOrWhiteSpace(neden) ? "Rezervasyonunuz iptal edildi." : neden, DateTime.Now, false);
                    erp.SaveChanges();
                }
            });
        }

        public static void GeldiIsaretle(int id, string aciklama)
        {
            // Records the arrival time, closes open call tasks and queues a staff mobile
            // notification.
            DurumGuncelle(id, DurumGeldi, aciklama, r =>
            {
                r.GeldiMi = true;
                r.GeldiZamani = DateTime.Now;
                GorevTamamla(r.Id, "MusteriyiAra");
                using (var erp = new Erp_EntitiyEntities())
                {
                    BildirimOlustur(erp, r, KanalMobil, "MusteriGeldi", null, "Rezervasyon müşterisi geldi", RezervasyonOzet(r), DateTime.Now, false);
                    erp.SaveChanges();
                }
            });
        }

        /// <summary>
        /// Only the time is stored. No task is closed and no notification is queued.
        /// </summary>
        public static void NoShowIsaretle(int id)
        {
            DurumGuncelle(id, DurumNoShow, "Müşteri gelmedi.", r =>
            {
                r.NoShowZamani = DateTime.Now;
            });
        }

        /// <summary>
        /// Records a staff phone call about the reservation without changing its status. It updates
        /// the confirmation fields, appends a call history row, can schedule a follow-up call task,
        /// and notifies staff when the customer answers Gelecek or Gelmeyecek. An unknown id is
        /// ignored.
        /// </summary>
        public static void TeyitEkle(int id, string teyitDurumu, string cevap, string aciklama, DateTime? sonrakiTakip)
        {
            using (var erp = new Erp_EntitiyEntities())
            {
                var r = erp.RestaurantRezervasyonlari.FirstOrDefault(x => x.Id == id);
                if (r == null) return;
                r.MusteriTeyitDurumu = teyitDurumu;
                r.MusteriTeyitZamani = DateTime.Now;
                r.MusteriTeyitAciklama = aciklama;
                r.GuncellemeZamani = DateTime.Now;
                erp.RestaurantRezervasyonTeyitleri.Add(new RestaurantRezervasyonTeyitleri
                {
                    RezervasyonId = id,
                    TeyitTipi = "PersonelAramasi",
                    TeyitDurumu = teyitDurumu,
                    ArayanKullaniciId = FormMenu.AktifKullanici == null ? (int?)null : FormMenu.AktifKullanici.ID,
                    ArayanKullaniciAdi = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.AdiSoyadi : "",
                    AramaZamani = DateTime.Now,
                    MusteriCevabi = cevap,
                    Aciklama = aciklama,
                    SonrakiTakipZamani = sonrakiTakip,
                    OlusturmaZamani = DateTime.Now,
                    Aktif = true
                });
                // A follow-up time creates a new MusteriyiAra task due at that time, with the note
                // as its description.
                if (sonrakiTakip.HasValue)
                    GorevOlustur(erp, id, "MusteriyiAra", GorevBekliyor, "Rezervasyon tekrar aranacak", aciklama, sonrakiTakip.Value);
                if (teyitDurumu == TeyitGelecek)
                {
                    // GorevTamamla reads tasks from the database. Only call tasks already stored
                    // are closed, and a task staged above in this same call is not among them.
                    GorevTamamla(erp, id, "MusteriyiAra");
                    // The note becomes the message when given, otherwise the reservation summary.
                    // Because of the duplicate check, each of these two notification types is
                    // created once per reservation.
                    BildirimOlustur(erp, r, KanalMobil, "MusteriGeliyor", null, "Müşteri teyit verdi", string.IsNullOrWhiteSpace(aciklama) ? RezervasyonOzet(r) : aciklama, DateTime.Now, false);
                }
                else if (teyitDurumu == TeyitGelmeyecek)
                {
                    BildirimOlustur(erp, r, KanalMobil, "MusteriGelmeyecek", null, "Müşteri gelmeyecek", string.IsNullOrWhiteSpace(aciklama) ? RezervasyonOzet(r) : aciklama, DateTime.Now, false);
                }
                erp.SaveChanges();
            }
        }

        /// <summary>
        /// Links the reservation to an order (adisyon) and moves it to MasayaAlindi. This closes it
        /// for the lists and the conflict check. It writes the history row itself rather than going
        /// through DurumGuncelle, so the updating-user fields are left unchanged.
        /// </summary>
        public static void MasayaAlindiBagla(int rezervasyonId, int adisyonId)
        {
            using (var erp = new Erp_EntitiyEntities())
            {
                var r = erp.RestaurantRezervasyonlari.FirstOrDefault(x => x.Id == rezervasyonId);
                if (r == null) return;
                var eski = r.Durum;
                r.Durum = DurumMasayaAlindi;
                r.AdisyonId = adisyonId;
                r.MasayaAlindiMi = true;
                r.MasayaAlindiZamani = DateTime.Now;
                r.GuncellemeZamani = DateTime.Now;
                GorevTamamla(erp, r.Id, "MusteriyiAra");
                DurumLogEkle(erp, r.Id, eski, r.Durum, "FastSell", "Rezervasyon adisyona bağlandı. AdisyonId=" + adisyonId);
                erp.SaveChanges();
            }
        }

        /// <summary>
        /// Returns reservations that are open, have a table and a start time, and start in
        /// [baslangic, bitis). Names are trimmed inside the query here, and the .Value reads are
        /// guarded by the null tests above.
        /// </summary>
        public static List<RestaurantRezervasyonMasaBilgisi> AktifMasaRezervasyonlariGetir(DateTime baslangic, DateTime bitis)
        {
            using (var erp = new Erp_EntitiyEntities())
            {
                return erp.RestaurantRezervasyonlari.AsNoTracking()
                    .Where(r => r.Aktif != false
                        && r.MasaId != null
                        && r.BaslangicZamani != null
                        && r.BaslangicZamani >= baslangic
                        && r.BaslangicZamani < bitis
                        && r.Durum != DurumIptal
                        && r.Durum != DurumNoShow
                        && r.Durum != DurumReddedildi
                        && r.Durum != DurumMasayaAlindi)
                    .Select(r => new RestaurantRezervasyonMasaBilgisi
                    {
                        Id = r.Id,
                        MasaId = r.MasaId.Value,
                        MasaAdi = r.MasaAdi,
                        MusteriAdi = ((r.MusteriAdi ?? "") + " " + (r.MusteriSoyadi ?? "")).Trim(),
                        MusteriTelefon = r.MusteriTelefon,
                        BaslangicZamani = r.BaslangicZamani.Value,
                        KisiSayisi = r.KisiSayisi ?? 0,
                        YetiskinSayisi = r.YetiskinSayisi ?? 0,
                        CocukSayisi = r.CocukSayisi ?? 0,
                        Durum = r.Durum
                    })
                    .ToList();
            }
        }

        /// <summary>
        /// Finds the earliest open reservation for one table that started up to 30 minutes ago or
        /// starts within dakika minutes, with 0 or less meaning 90. At 20:00 with dakika 0 the
        /// window is 19:30 up to, but not including, 21:30. Returns null when none is found.
        /// </summary>
        public static RestaurantRezervasyonMasaBilgisi YaklasanMasaRezervasyonu(int masaId, DateTime simdi, int dakika)
        {
            var bit = simdi.AddMinutes(dakika <= 0 ? 90 : dakika);
            return AktifMasaRezervasyonlariGetir(simdi.AddMinutes(-30), bit)
                .Where(r => r.MasaId == masaId)
                .OrderBy(r => r.BaslangicZamani)
                .FirstOrDefault();
        }

        /// <summary>
        /// Public form for logging a conflict about a saved reservation. The type is
        /// MasaAktifAdisyon when an order id is given and RezervasyonCakismasi otherwise.
        /// </summary>
        public static void CakismaKaydet(int rezervasyonId, int masaId, int? adisyonId, string riskSeviyesi, string mesaj, bool gecildi, string aciklama)
        {
            using (var erp = new Erp_EntitiyEntities())
            {
                CakismaKaydet(erp, rezervasyonId, masaId, adisyonId, adisyonId != null ? "MasaAktifAdisyon" : "RezervasyonCakismasi", riskSeviyesi, mesaj, gecildi, aciklama);
                erp.SaveChanges();
            }
        }

        /// <summary>
        /// Runs five checks in a fixed order and returns at the first hit: same-table time overlap,
        /// the same phone near the same time, an open order on the table, guest count over table
        /// capacity, and the daily total. A null input, or one without a table or start time,
        /// reports no conflict.
        /// </summary>
        private static RestaurantRezervasyonCakismaSonucu CakismaKontrolEt(Erp_EntitiyEntities erp, RestaurantRezervasyonlari kaynak)
        {
            var sonuc = new RestaurantRezervasyonCakismaSonucu { Var = false };
            if (kaynak == null || kaynak.MasaId == null || kaynak.BaslangicZamani == null) return sonuc;

            // The blocked interval prefers the explicit block times. Otherwise it ends at the end
            // time or at start plus the estimated minutes, with 120 as the default. A 19:00 start
            // with no block, end or estimate gives 19:00 to 21:00.
            var bas = kaynak.BlokajBaslangicZamani ?? kaynak.BaslangicZamani.Value;
            var bit = kaynak.BlokajBitisZamani
                ?? kaynak.BitisZamani
                ?? kaynak.BaslangicZamani.Value.AddMinutes(kaynak.TahminiSureDakika ?? 120);
            int kaynakId = kaynak.Id;
            int masaId = kaynak.MasaId.Value;
            string telefon = (kaynak.MusteriTelefon ?? "").Trim();
            var durumDisinda = new[] { DurumIptal, DurumNoShow, DurumReddedildi, DurumMasayaAlindi };

            // Two intervals overlap when the other one starts before this one ends and ends after
            // this one starts, so back-to-back bookings ending and starting at 19:00 do not clash.
            // Excluding the reservation's own id stops an update from clashing with itself, and a
            // new reservation's id 0 matches no row.
            var ayniMasaRez = erp.RestaurantRezervasyonlari.AsNoTracking()
                .Where(r => r.Aktif != false
                    && r.Id != kaynakId
                    && r.MasaId == masaId
                    && !durumDisinda.Contains(r.Durum)
                    && (r.BlokajBaslangicZamani ?? r.BaslangicZamani) < bit
                    && (r.BlokajBitisZamani ?? r.BitisZamani) > bas)
                .OrderBy(r => r.BaslangicZamani)
                .FirstOrDefault();
            if (ayniMasaRez != null)
            {
                return new RestaurantRezervasyonCakismaSonucu
                {
                    Var = true,
                    Tip = "RezervasyonCakismasi",
                    RiskSeviyesi = "Yuksek",
                    MasaId = masaId,
                    DigerRezervasyonId = ayniMasaRez.Id,
                    Mesaj = string.Format("Bu masa aynı saat aralığında dolu. Çakışan rezervasyon: #{0} {1} {2:dd.MM.yyyy HH:mm}-{3:HH:mm}.", ayniMasaRez.Id, ayniMasaRez.MasaAdi, ayniMasaRez.BaslangicZamani, ayniMasaRez.BitisZamani)
                };
            }

            if (!string.IsNullOrWhiteSpace(telefon))
            {
                // The phone check widens the interval by two hours on each side, so 19:00 to 21:00
                // looks at other starts from 17:00 to 23:00 inclusive, on any table, for the same
                // trimmed phone string.
                DateTime telefonBas = bas.AddHours(-2), telefonBit = bit.AddHours(2);
                var ayniTelefon = erp.RestaurantRezervasyonlari.AsNoTracking()
                    .Where(r => r.Aktif != false
                        && r.Id != kaynakId
                        && r.MusteriTelefon == telefon
                        && !durumDisinda.Contains(r.Durum)
                        && r.BaslangicZamani != null
                        && r.BaslangicZamani >= telefonBas
                        && r.BaslangicZamani <= telefonBit)
                    .OrderBy(r => r.BaslangicZamani)
                    .FirstOrDefault();
                if (ayniTelefon != null)
                {
                    return new RestaurantRezervasyonCakismaSonucu
                    {
                        Var = true,
                        Tip = "MusteriTekrarRezervasyon",
                        RiskSeviyesi = "Orta",
                        MasaId = masaId,
                        DigerRezervasyonId = ayniTelefon.Id,
                        Mesaj = string.Format("Bu telefon için yakın saatte başka rezervasyon var. Rezervasyon #{0}, masa: {1}, saat: {2:dd.MM.yyyy HH:mm}.", ayniTelefon.Id, ayniTelefon.MasaAdi, ayniTelefon.BaslangicZamani)
                    };
                }
            }

            // An open order only matters when the reservation starts within the warning minutes
            // from now, with 90 as the default. Past starts are included. At 18:00 a 19:00
            // reservation is checked but a 20:00 one is not.
            int uyariDk = kaynak.MasaKullanimUyariDakika ?? 90;
            if (kaynak.BaslangicZamani.Value <= DateTime.Now.AddMinutes(uyariDk))
            {
                var aktifAdisyon = erp.RestaurantAdisyonlar.AsNoTracking()
                    .Where(a => a.MasaId == masaId && a.Kapatildi != true && a.IptalEdildi != true)
                    .OrderByDescending(a => a.AcilisZaman)
                    .FirstOrDefault();
                if (aktifAdisyon != null)
                {
                    return new RestaurantRezervasyonCakismaSonucu
                    {
                        Var = true,
                        Tip = "MasaAktifAdisyon",
                        RiskSeviyesi = "Orta",
                        MasaId = masaId,
                        AdisyonId = aktifAdisyon.Id,
                        Mesaj = string.Format("Bu masa rezervasyon saatine yakın ve şu an açık adisyonda. Adisyon #{0}, açılış: {1:dd.MM.yyyy HH:mm}.", aktifAdisyon.Id, aktifAdisyon.AcilisZaman)
                    };
                }
            }

            var masa = erp.RestaurantMasalar.AsNoTracking().FirstOrDefault(m => m.Id == masaId);
            int kapasite = TahminiMasaKapasitesi(masa);
            // A capacity of 0 means no estimate is available, and the check is skipped.
            if (kapasite > 0 && (kaynak.KisiSayisi ?? 0) > kapasite)
            {
                return new RestaurantRezervasyonCakismaSonucu
                {
                    Var = true,
                    Tip = "MasaKapasiteUyarisi",
                    RiskSeviyesi = "Orta",
                    MasaId = masaId,
                    Mesaj = string.Format("{0} kişilik rezervasyon masa kapasitesini aşıyor. Masa: {1}, tahmini kapasite: {2}.", kaynak.KisiSayisi ?? 0, masa != null ? masa.Adi : kaynak.MasaAdi, kapasite)
                };
            }

            var gunBas = kaynak.BaslangicZamani.Value.Date;
            var gunBit = gunBas.AddDays(1);
            // Counts the other open reservations on the same calendar day. At 50 or more a
            // low-risk warning is returned, and the message reports the count including this one:
            // 50 others gives 51.
            int gunlukSayi = erp.RestaurantRezervasyonlari.AsNoTracking()
                .Count(r => r.Aktif != false
                    && r.Id != kaynakId
                    && !durumDisinda.Contains(r.Durum)
                    && r.BaslangicZamani >= gunBas
                    && r.BaslangicZamani < gunBit);
            if (gunlukSayi >= 50)
            {
                return new RestaurantRezervasyonCakismaSonucu
                {
                    Var = true,
                    Tip = "GunlukLimitUyarisi",
                    RiskSeviyesi = "Dusuk",
                    MasaId = masaId,
                    Mesaj = string.Format("Günlük rezervasyon sayısı yoğun seviyede. Bu kayıtla birlikte {0} rezervasyon olacak.", gunlukSayi + 1)
                };
            }

            return sonuc;
        }

        /// <summary>
        /// Only stages a conflict row; the caller saves. A blank type is derived from whether an
        /// order id is present. The passing user and time are filled only when gecildi is true;
        /// otherwise the user name is an empty string and the time is null.
        /// </summary>
        private static void CakismaKaydet(Erp_EntitiyEntities erp, int? rezervasyonId, int? masaId, int? adisyonId, string cakismaTipi, string riskSeviyesi, string mesaj, bool gecildi, string aciklama)
        {
            erp.RestaurantRezervasyonCakismalari.Add(new RestaurantRezervasyonCakismalari
            {
                RezervasyonId = rezervasyonId,
                MasaId = masaId,
                AdisyonId = adisyonId,
                CakismaTipi = string.IsNullOrWhiteSpace(cakismaTipi) ? (adisyonId != null ? "MasaAktifAdisyon" : "RezervasyonCakismasi") : cakismaTipi,
                RiskSeviyesi = riskSeviyesi,
                UyariMesaji = mesaj,
                UyariZamani = DateTime.Now,
                UyariGosterilenKullaniciId = FormMenu.AktifKullanici == null ? (int?)null : FormMenu.AktifKullanici.ID,
                UyariGosterilenKullaniciAdi = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.AdiSoyadi : "",
                UyariGecildi = gecildi,
                UyariGecenKullaniciId = gecildi && FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.ID : (int?)null,
                UyariGecenKullaniciAdi = gecildi && FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.AdiSoyadi : "",
                UyariGecmeZamani = gecildi ? (DateTime?)DateTime.Now : null,
                Aciklama = aciklama,
                OlusturmaZamani = DateTime.Now,
                Aktif = true
            });
        }

        /// <summary>
        /// Estimates seats from the table's size type: 1 or less gives 2, 2 gives 4, 3 gives 6 and
        /// 4 gives 8. Any larger value is used as the seat count itself, so 5 gives 5. A missing
        /// table or a value of 0 or less gives 0, which callers read as unknown.
        /// </summary>
        private static int TahminiMasaKapasitesi(RestaurantMasalar masa)
        {
            if (masa == null) return 0;
            int boyut = Convert.ToInt32(masa.BoyutTuru);
            if (boyut <= 0) return 0;
            if (boyut <= 1) return 2;
            if (boyut == 2) return 4;
            if (boyut == 3) return 6;
            if (boyut == 4) return 8;
            return boyut;
        }

        /// <summary>
        /// Finds or creates the customer by trimmed phone. A blank phone creates no customer and
        /// returns null. The stored name and last reservation time are overwritten on every save,
        /// but the reservation counter goes up only when the reservation is new, so edits do not
        /// inflate it.
        /// </summary>
        private static int? MusteriKaydetVeyaGuncelle(Erp_EntitiyEntities erp, RestaurantRezervasyonlari kaynak)
        {
            string telefon = (kaynak.MusteriTelefon ?? "").Trim();
            if (string.IsNullOrWhiteSpace(telefon)) return null;
            var m = erp.RestaurantRezervasyonMusterileri.FirstOrDefault(x => x.Telefon == telefon);
            if (m == null)
            {
                m = new RestaurantRezervasyonMusterileri();
                m.Telefon = telefon;
                m.OlusturmaZamani = DateTime.Now;
                m.Aktif = true;
                erp.RestaurantRezervasyonMusterileri.Add(m);
            }
            m.Adi = kaynak.MusteriAdi;
            m.Soyadi = kaynak.MusteriSoyadi;
            m.SonRezervasyonZamani = kaynak.BaslangicZamani;
            m.ToplamRezervasyonSayisi = (m.ToplamRezervasyonSayisi ?? 0) + (kaynak.Id <= 0 ? 1 : 0);
            m.GuncellemeZamani = DateTime.Now;
            // Saved here so a new customer has an id to return. This saves every pending change on
            // the shared context as well.
            erp.SaveChanges();
            return m.Id;
        }

        /// <summary>
        /// Shared path for status changes. It loads the row tracked, records the old status, sets
        /// the new one and the updating user, runs the optional callback on the loaded row, stages
        /// a history row and saves. Any status may follow any other, since the current one is not
        /// checked. An unknown id returns silently without running the callback.
        /// </summary>
        private static void DurumGuncelle(int id, string yeniDurum, string aciklama, Action<RestaurantRezervasyonlari> ekIslem)
        {
            using (var erp = new Erp_EntitiyEntities())
            {
                var r = erp.RestaurantRezervasyonlari.FirstOrDefault(x => x.Id == id);
                if (r == null) return;
                string eski = r.Durum;
                r.Durum = yeniDurum;
                r.GuncellemeZamani = DateTime.Now;
                r.GuncelleyenKullaniciId = FormMenu.AktifKullanici == null ? (int?)null : FormMenu.AktifKullanici.ID;
                r.GuncelleyenKullaniciAdi = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.AdiSoyadi : "";
                // The callback runs before the history row and the save. Work it does in its own
                // contexts is already saved when this save runs.
                if (ekIslem != null) ekIslem(r);
                DurumLogEkle(erp, id, eski, yeniDurum, "FastSell", aciklama);
                erp.SaveChanges();
            }
        }

        /// <summary>
        /// Only stages the history row; the caller saves. The user is taken from FormMenu, with an
        /// empty name when no user is active.
        /// </summary>
        private static void DurumLogEkle(Erp_EntitiyEntities erp, int rezervasyonId, string eskiDurum, string yeniDurum, string kaynak, string aciklama)
        {
            erp.RestaurantRezervasyonDurumGecmisi.Add(new RestaurantRezervasyonDurumGecmisi
            {
                RezervasyonId = rezervasyonId,
                EskiDurum = eskiDurum,
                YeniDurum = yeniDurum,
                IslemKaynagi = kaynak,
                Aciklama = aciklama,
                KullaniciId = FormMenu.AktifKullanici == null ? (int?)null : FormMenu.AktifKullanici.ID,
                KullaniciAdi = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.AdiSoyadi : "",
                IslemZamani = DateTime.Now
            });
        }

        /// <summary>
        /// Only stages a task; the caller saves. A null due date is allowed and sorts according to
        /// the database in GorevleriGetir.
        /// </summary>
        private static void GorevOlustur(Erp_EntitiyEntities erp, int rezervasyonId, string tip, string durum, string baslik, string aciklama, DateTime? sonTarih)
        {
            erp.RestaurantRezervasyonGorevleri.Add(new RestaurantRezervasyonGorevleri
            {
                RezervasyonId = rezervasyonId,
                GorevTipi = tip,
                Durum = durum,
                Baslik = baslik,
                Aciklama = aciklama,
                OlusturanKullaniciId = FormMenu.AktifKullanici == null ? (int?)null : FormMenu.AktifKullanici.ID,
                OlusturanKullaniciAdi = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.AdiSoyadi : "",
                OlusturmaZamani = DateTime.Now,
                SonTarih = sonTarih,
                Aktif = true
            });
        }

        /// <summary>
        /// Queues the approval WhatsApp message and, when a start time exists, the reminder tasks
        /// and notifications, then saves in its own context. The call task and the staff mobile
        /// reminder are due 30 minutes before the start, and the WhatsApp question that expects an
        /// answer is due 15 minutes before.
        /// </summary>
        private static void RezervasyonOnayBildirimleriOlustur(RestaurantRezervasyonlari r)
        {
            using (var erp = new Erp_EntitiyEntities())
            {
                BildirimOlustur(erp, r, KanalWhatsapp, "RezervasyonOnay", r.MusteriTelefon, "Rezervasyon onaylandı", OnayMesaji(r), DateTime.Now, false);
                if (r.BaslangicZamani != null)
                {
                    var musteriUyari = r.BaslangicZamani.Value.AddMinutes(-30);
                    var personelHatirlatma = r.BaslangicZamani.Value.AddMinutes(-15);
                    // Reminders already in the past are moved to one minute from now. Approving a
                    // 19:00 reservation at 18:50 puts both the 30-minute and the 15-minute items
                    // at 18:51.
                    if (musteriUyari < DateTime.Now) musteriUyari = DateTime.Now.AddMinutes(1);
                    if (personelHatirlatma < DateTime.Now) personelHatirlatma = DateTime.Now.AddMinutes(1);
                    GorevOlustur(erp, r.Id, "MusteriyiAra", GorevBekliyor, "Rezervasyon müşteri araması", RezervasyonOzet(r), musteriUyari);
                    BildirimOlustur(erp, r, KanalMobil, "PersonelAramaHatirlatma", null, "Rezervasyon araması", RezervasyonOzet(r), musteriUyari, false);
                    BildirimOlustur(erp, r, KanalWhatsapp, "RezervasyonYaklasiyor", r.MusteriTelefon, "Rezervasyon yaklaşıyor", "Rezervasyon saatiniz yaklaşıyor. Gelecek misiniz?", personelHatirlatma, true);
                }
                erp.SaveChanges();
            }
        }

        /// <summary>
        /// Stages a pending notification unless an active one with the same reservation, channel
        /// and type is already stored. The check queries the database, so rows staged earlier on
        /// the same context are not seen. r.Id must already be assigned, and a null planned time
        /// means now.
        /// </summary>
        private static void BildirimOlustur(Erp_EntitiyEntities erp, RestaurantRezervasyonlari r, string kanal, string tip, string aliciTelefon, string baslik, string mesaj, DateTime? planlananZaman, bool cevapBekleniyor)
        {
            if (erp.RestaurantRezervasyonBildirimleri.Any(b => b.RezervasyonId == r.Id && b.Kanal == kanal && b.BildirimTipi == tip && b.Aktif != false)) return;
            erp.RestaurantRezervasyonBildirimleri.Add(new RestaurantRezervasyonBildirimleri
            {
                RezervasyonId = r.Id,
                Kanal = kanal,
                BildirimTipi = tip,
                AliciTelefon = aliciTelefon,
                Baslik = baslik,
                Mesaj = mesaj,
                PlanlananZaman = planlananZaman ?? DateTime.Now,
                Durum = BildirimBekliyor,
                CevapBekleniyorMu = cevapBekleniyor,
                OlusturmaZamani = DateTime.Now,
                Aktif = true
            });
        }

        /// <summary>
        /// Closes tasks in a separate context and saves right away. The status callbacks use this
        /// because they run outside the caller's context.
        /// </summary>
        private static void GorevTamamla(int rezervasyonId, string gorevTipi)
        {
            using (var erp = new Erp_EntitiyEntities())
            {
                GorevTamamla(erp, rezervasyonId, gorevTipi);
                erp.SaveChanges();
            }
        }

        private static void GorevTamamla(Erp_EntitiyEntities erp, int rezervasyonId, string gorevTipi)
        {
            // Closes every open active task of the given type for the reservation. The list is
            // materialized first so the rows can be changed while they are being enumerated.
            foreach (var g in erp.RestaurantRezervasyonGorevleri.Where(g => g.RezervasyonId == rezervasyonId && g.GorevTipi == gorevTipi && g.Durum != GorevTamamlandi && g.Aktif != false).ToList())
            {
                g.Durum = GorevTamamlandi;
                g.TamamlanmaZamani = DateTime.Now;
                g.TamamlayanKullaniciId = FormMenu.AktifKullanici == null ? (int?)null : FormMenu.AktifKullanici.ID;
                g.TamamlayanKullaniciAdi = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.AdiSoyadi : "";
            }
        }

        private static string RezervasyonNoOlustur()
        {
            // The time is formatted down to the second, so the number has the form RZ plus 14
            // digits.
            return "RZ" + DateTime.Now.ToString("yyyyMMddHHmmss");
        }

        private static string OnayMesaji(RestaurantRezervasyonlari r)
        {
            // A null start time formats as empty text and a null guest count as 0.
            return string.Format("Rezervasyonunuz onaylandı. Masa: {0}, Tarih: {1:dd.MM.yyyy HH:mm}, Kişi: {2}.", r.MasaAdi, r.BaslangicZamani, r.KisiSayisi ?? 0);
        }

        private static string RezervasyonOzet(RestaurantRezervasyonlari r)
        {
            // One-line summary used as task text and staff message body: name, surname, start,
            // table and guest count, with null parts printed as empty text and a missing count as
            // 0.
            return string.Format("{0} {1} - {2:dd.MM.yyyy HH:mm} - {3} - {4} kişi", r.MusteriAdi, r.MusteriSoyadi, r.BaslangicZamani, r.MasaAdi, r.KisiSayisi ?? 0);
        }
    }
}
