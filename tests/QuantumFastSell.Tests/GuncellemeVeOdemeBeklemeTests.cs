using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ErpEntityLibrary;
using ObdaRia;
using ObdaRia.HuginEntegrasyon;
using Xunit;

namespace QuantumFastSell.Tests
{
    public class GuncellemeVeOdemeBeklemeTests
    {
        private static readonly string[] Stamps =
        {
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "update.lastmodified.txt"),
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EvroRel", "QuantumFastSell", "update.lastmodified.txt")
        };

        // FormGuncelleme's check (GuncellemeAdresi: the update stand-in, serving QFS_SERVICES_DATA/updates): a package newer
        // than the program and its stored stamp is offered, and once its date is stamped (after the updater ran) it isn't.
        [Fact]
        public void UpdateCheck_OffersAPackageNewerThanTheStoredStamp()
        {
            var paket = Path.Combine(Environment.GetEnvironmentVariable("QFS_SERVICES_DATA"), "updates", "FastSell Update.zip");
            foreach (var f in Stamps.Concat(new[] { paket })) File.Delete(f);
            try
            {
                // No package on the server: nothing to offer, and the till goes on.
                Assert.False(FormGuncelleme.IsUpdateAvailable(5000));

                File.WriteAllText(paket, "package");
                // Newer than the program's own files; whole seconds, as Last-Modified carries it.
                var tarih = new DateTime(DateTime.UtcNow.AddDays(1).Ticks / TimeSpan.TicksPerSecond * TimeSpan.TicksPerSecond, DateTimeKind.Utc);
                File.SetLastWriteTimeUtc(paket, tarih);
                FormGuncelleme.PersistUpdateStampFromTicks(tarih.AddHours(-1).Ticks);
                Assert.True(FormGuncelleme.IsUpdateAvailable(5000));

                FormGuncelleme.PersistUpdateStampFromTicks(tarih.Ticks);
                Assert.False(FormGuncelleme.IsUpdateAvailable(5000));
            }
            finally
            {
                foreach (var f in Stamps.Concat(new[] { paket })) File.Delete(f);
            }
        }

        // The till waits on the payment task that 002 runs (FormOdemeBekleme.Showbox): 002 marking the row Basarili ends the
        // wait with true, Hatali with false.
        [Fact]
        public void PaymentWait_EndsWithTheTasksResult()
        {
            Assert.True(Bekle(g => { g.Basarili = true; g.BasariliTutar = 70m; }));
            Assert.False(Bekle(g => g.Hatali = true));
        }

        private static bool Bekle(Action<RestaurantOdemeGorevleri> sonuc)
        {
            Database.Clear("RestaurantOdemeGorevleri");
            int id;
            using (var db = new Erp_EntitiyEntities())
            {
                var gorev = db.RestaurantOdemeGorevleri.Add(new RestaurantOdemeGorevleri { BelgeId = 1, Nakit = true, Tarih = DateTime.Now });
                db.SaveChanges();
                id = gorev.Id;
            }
            var bitti = new ManualResetEventSlim();
            // 002's side: it takes the task, then writes the result. Should the wait not end, the row is removed, which ends it.
            var odeme = Task.Run(() =>
            {
                Yaz(id, g => g.Islemde = true);
                Thread.Sleep(1500);
                Yaz(id, g => { g.Islemde = false; sonuc(g); });
                if (!bitti.Wait(15000))
                    using (var db = new Erp_EntitiyEntities()) db.Database.ExecuteSqlCommand("DELETE FROM RestaurantOdemeGorevleri");
            });
            bool sonucu = FormOdemeBekleme.Showbox(id);
            bitti.Set();
            odeme.Wait();
            return sonucu;
        }

        private static void Yaz(int id, Action<RestaurantOdemeGorevleri> degistir)
        {
            using (var db = new Erp_EntitiyEntities())
            {
                degistir(db.RestaurantOdemeGorevleri.Single(g => g.Id == id));
                db.SaveChanges();
            }
        }
    }
}
