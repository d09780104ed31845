using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using ErpEntityLibrary;
using Xunit;

namespace QuantumFastSell.Tests
{
    // 002 as the till runs it: started with the till's pid, it takes an open RestaurantOdemeGorevleri row, charges the
    // document on the terminal (the Inpos stand-in) and writes the result back to the row.
    public class OdemeServisiTests
    {
        private static readonly string Bin = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "bin"));

        private static Process Start(string file, string arguments)
        {
            return Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, WorkingDirectory = Path.GetDirectoryName(file) });
        }

        [Fact]
        public void PaymentTask_IsChargedOnTheTerminal_AndMarkedDone()
        {
            Database.Clear("RestaurantOdemeGorevleri", "BelgeParcaliTahsilatlari", "BelgeDetaylari", "Belgeler", "YazarKasaPoslar");
            int gorevId;
            using (var db = new Erp_EntitiyEntities())
            {
                var belge = new Belgeler { BelgeNo = "PRK-2", Tarih = DateTime.Now, GenelToplam = 69.40m, Turu = 91, SirketKodu = "1" };
                db.Belgeler.Add(belge);
                db.YazarKasaPoslar.Add(new YazarKasaPoslar { KasaKodu = 1, OkcSeriNo = "JH0000012345", PosTuru = 2, SirketNo = "1" });
                db.SaveChanges();
                db.BelgeDetaylari.Add(new BelgeDetaylari { BelgeId = belge.BelgeId, Miktar = 2, BrmFiyati = 20.50m, GenelTutar = 41.00m, KdvOran = 10 });
                db.BelgeDetaylari.Add(new BelgeDetaylari { BelgeId = belge.BelgeId, Miktar = 1, BrmFiyati = 28.40m, GenelTutar = 28.40m, KdvOran = 10 });
                var gorev = new RestaurantOdemeGorevleri { BelgeId = belge.BelgeId, Nakit = true, Tarih = DateTime.Now };
                db.RestaurantOdemeGorevleri.Add(gorev);
                db.SaveChanges();
                gorevId = gorev.Id;
            }

            // 002 runs from a copy of the build with its settings pointing at the test database, and accepts only a parent
            // process named "Quantum Fast Sell": a copy of the Mono runtime under that name is the till here.
            var dir = Path.Combine(Path.GetTempPath(), "qfs-odeme-" + Guid.NewGuid().ToString("N"));
            foreach (var file in Directory.GetFiles(Bin, "*", SearchOption.AllDirectories))
            {
                var target = Path.Combine(dir, file.Substring(Bin.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            var config = Path.Combine(dir, "Quantum Fast Sell Odeme.exe.config");
            File.WriteAllText(config, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(config), "connectionString=\"[^\"]*\"", "connectionString=\"" + Database.Connection.ConnectionString + "\""));
            var till = Path.Combine(dir, "Quantum Fast Sell");
            File.Copy("/usr/bin/mono-sgen", till, true);
            Process.Start("chmod", "+x \"" + till + "\"").WaitForExit();

            var parent = Start(till, "\"" + Path.Combine(dir, "Quantum Fast Sell Inpos.exe") + "\" --minimized");
            Process odeme = null;
            try
            {
                Thread.Sleep(1000);
                odeme = Start(till, "\"" + Path.Combine(dir, "Quantum Fast Sell Odeme.exe") + "\" --fast-sell-parent-pid=" + parent.Id);
                RestaurantOdemeGorevleri done = null;
                var until = DateTime.UtcNow.AddSeconds(60);
                while (DateTime.UtcNow < until && done == null)
                {
                    Thread.Sleep(500);
                    using (var db = new Erp_EntitiyEntities())
                        done = db.RestaurantOdemeGorevleri.FirstOrDefault(g => g.Id == gorevId && (g.Basarili || g.Hatali));
                }

                Assert.NotNull(done);
                Assert.True(done.Basarili);
                Assert.False(done.Islemde);
                // The terminal takes whole liras: 69.40 is charged as 70.
                Assert.Equal(70m, done.BasariliTutar);

                // The till going away closes the helper.
                parent.Kill();
                Assert.True(odeme.WaitForExit(15000));
            }
            finally
            {
                foreach (var p in new[] { odeme, parent }) try { if (p != null && !p.HasExited) p.Kill(); } catch { }
            }
        }
    }
}
