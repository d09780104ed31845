using System;
using System.Linq;
using System.Threading.Tasks;
using ErpEntityLibrary;

namespace ObdaRia.Restaurant
{
    /// <summary>
    /// Restaurant dashboard için paralel/async istatistik hesaplama.
    /// Ana UI thread'ini bloklamadan tüm kayıtları paralel DB query'si ile toplar;
    /// en uzun süren sorgu artık toplam response süresini değil tek başına 'max query süresi'ni belirler.
    /// </summary>
    public class RestaurantIstatistikServisi
    {
        /// <summary>
        /// Toplam masa sayısı, açık adisyon tutarı ve günlük hasılat bilgilerini paralel async olarak hesaplar.
        /// Her sorgu kendi DbContext'ini kullandığı için EF 'concurrent read oluşturmuyor'.
        /// </summary>
        public async Task<DashboardIstatistikleri> HesaplaAsync(string ambarKodu, string sirketNo)
        {
            // The whole computation runs on a pool thread so the awaiting UI thread is not held
            // while the four queries wait on each other.
            return await Task.Run(() =>
            {
                using (var wrapper = new Erp_EntitiyEntities())
                {
                    // The day limit comes from local time, so bills are grouped by the server
                    // clock's day.
                    DateTime bugun = DateTime.Now.Date;

                    // Task factory'lere yeni wrapper aç (thread-safety ayrı tutar)
                    var toplamMasaTask = Task.Run(() =>
                    {
                        // Each query opens its own context because one EF context cannot run
                        // queries from several threads at once.
                        using (var wrapper2 = new Erp_EntitiyEntities())
                            return wrapper2.RestaurantMasalar
                                .AsNoTracking()
                                .Where(m => m.AmbarKodu == ambarKodu && m.SirketKodu == sirketNo)
                                .Count();
                    });

                    // Open tables are the tables of this branch and company with an open bill; a
                    // table with several open bills counts once.
                    var acikMasaTask = Task.Run(() =>
                    {
                        using (var wrapper2 = new Erp_EntitiyEntities())
                            return wrapper2.RestaurantAdisyonlar
                                .AsNoTracking()
                                .Where(k => k.Kapatildi != true && k.KapanisZaman == null && wrapper2.RestaurantMasalar.Any(m => m.Id == k.MasaId && m.AmbarKodu == ambarKodu && m.SirketKodu == sirketNo))
                                .Select(k => k.MasaId)
                                .Distinct()
                                .Count();
                    });

                    // Open value includes every still-open bill of this branch and company,
                    // whenever it was opened.
                    var acikTutarTask = Task.Run(() =>
                    {
                        using (var wrapper2 = new Erp_EntitiyEntities())
                        {
                            // The cast to decimal? makes Sum return null instead of throwing when
                            // no rows match, so an empty result becomes 0.
                            return wrapper2.RestaurantAdisyonlar
                                .AsNoTracking()
                                .Join(wrapper2.RestaurantAdisyonDetay.AsNoTracking(),
                                    adis => adis.Id, detay => detay.AdisyonId,
                                    (adis, detay) => new { adis, detay })
                                .Where(x => x.adis.Kapatildi != true && x.adis.KapanisZaman == null && wrapper2.RestaurantMasalar.Any(m => m.Id == x.adis.MasaId && m.AmbarKodu == ambarKodu && m.SirketKodu == sirketNo))
                                .Select(x => (decimal?)x.detay.Genel)
                                .Sum() ?? 0m;
                        }
                    });

                    // Daily takings sum every bill opened after midnight today, open or closed,
                    // for this branch and company.
                    var gunlukTask = Task.Run(() =>
                    {
                        using (var wrapper2 = new Erp_EntitiyEntities())
                        {
                            return wrapper2.RestaurantAdisyonlar
                                .AsNoTracking()
                                .Join(wrapper2.RestaurantAdisyonDetay.AsNoTracking(),
                                    adis => adis.Id, detay => detay.AdisyonId,
                                    (adis, detay) => new { adis, detay })
                                .Where(x => x.adis.AcilisZaman > bugun && wrapper2.RestaurantMasalar.Any(m => m.Id == x.adis.MasaId && m.AmbarKodu == ambarKodu && m.SirketKodu == sirketNo))
                                .Select(x => (decimal?)x.detay.Genel)
                                .Sum() ?? 0m;
                        }
                    });

                    // Tüm sorguları paralel beklet
                    Task.WaitAll(toplamMasaTask, acikMasaTask, acikTutarTask, gunlukTask);

                    // Closed count is derived, not queried: tables minus open tables, both counted
                    // with the same branch and company filter.
                    return new DashboardIstatistikleri
                    {
                        ToplamMasaSayisi = toplamMasaTask.Result,
                        AcikMasaSayisi = acikMasaTask.Result,
                        KapaliMasaSayisi = toplamMasaTask.Result - acikMasaTask.Result,
                        AcikAdisyonTutari = acikTutarTask.Result,
                        GunlukToplamCiro = gunlukTask.Result
                    };
                }
            });
        }
    }

    /// <summary>
    /// Plain result shape returned to the dashboard; all values are filled once after every query
    /// finishes.
    /// </summary>
    public class DashboardIstatistikleri
    {
        public int ToplamMasaSayisi { get; set; }
        public int AcikMasaSayisi { get; set; }
        public int KapaliMasaSayisi { get; set; }
        public decimal AcikAdisyonTutari { get; set; }
        public decimal GunlukToplamCiro { get; set; }
    }
}
