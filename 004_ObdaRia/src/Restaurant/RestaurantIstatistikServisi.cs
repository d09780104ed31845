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
                    // Both day limits come from local time, so bills are grouped by the server
                    // clock's day.
                    DateTime bugun = DateTime.Now.Date;
                    DateTime dun = bugun.AddDays(-1);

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

                    // Open-bill count ignores branch and company, so it counts open bills across
                    // every branch.
                    var acikMasaTask = Task.Run(() =>
                    {
                        using (var wrapper2 = new Erp_EntitiyEntities())
                            return wrapper2.RestaurantAdisyonlar
                                .AsNoTracking()
                                .Where(k => k.Kapatildi != true && k.KapanisZaman == null)
                                .Count();
                    });

                    // Open value only includes bills opened after midnight yesterday; older bills
                    // still open are left out of the sum.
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
                                .Where(x => x.adis.Kapatildi != true && x.adis.KapanisZaman == null && x.adis.AcilisZaman > dun)
                                .Select(x => (decimal?)x.detay.Genel)
                                .Sum() ?? 0m;
                        }
                    });

                    // Daily takings sum every bill opened after midnight today, open or closed,
                    // across all branches.
                    var gunlukTask = Task.Run(() =>
                    {
                        using (var wrapper2 = new Erp_EntitiyEntities())
                        {
                            return wrapper2.RestaurantAdisyonlar
                                .AsNoTracking()
                                .Join(wrapper2.RestaurantAdisyonDetay.AsNoTracking(),
                                    adis => adis.Id, detay => detay.AdisyonId,
                                    (adis, detay) => new { adis, detay })
                                .Where(x => x.adis.AcilisZaman > bugun)
                                .Select(x => (decimal?)x.detay.Genel)
                                .Sum() ?? 0m;
                        }
                    });

                    // Tüm sorguları paralel beklet
                    Task.WaitAll(toplamMasaTask, acikMasaTask, acikTutarTask, gunlukTask);

                    // Closed count is derived, not queried: with 20 tables and 23 open bills it
                    // becomes -3, since the two counts use different filters.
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
