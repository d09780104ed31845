using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ErpEntityLibrary;
using ObdaRia;
using Xunit;

namespace QuantumFastSell.Tests
{
    // Sending the till's sales to head office (FormBilgiGonder.BelgeGonder, as the menu's automatic send runs it) through
    // SatisKaydetV3 of the services stand-in, which records what it takes in its data folder's received/ (.ci/run
    // passes that folder as QFS_SERVICES_DATA), and the day-end notice's summary of the day.
    public class MerkezBilgiGonderTests
    {
        private static int Satis(Erp_EntitiyEntities db, string no, string malzemeKodu, DateTime eklemeZamani)
        {
            var malzeme = db.Malzemeler.FirstOrDefault(m => m.Kodu == malzemeKodu)
                ?? db.Malzemeler.Add(new Malzeme { SirketKodu = "001", Kodu = malzemeKodu, Adi = malzemeKodu, Aktif = true });
            db.SaveChanges();
            // The rows a quick sale saves: the document, its line and its cash payment.
            var belge = db.Belgeler.Add(new Belgeler
            {
                No = no, Tarih = DateTime.Now, EklemeZamani = eklemeZamani, Turu = 7, Durumu = 0, SirketKodu = "001", BolumKodu = "0",
                SirketAktarildi = false, PerakendeDurumu = 1, DovizTuru = 1, DovizKuru = 1, GenelToplam = 65m, Vade = DateTime.Now
            });
            db.SaveChanges();
            db.BelgeDetaylari.Add(new BelgeDetaylari { BelgeId = belge.BelgeId, MalzemeId = malzeme.MalzemeId, Brm = "ADET", Miktar = 2, BrmFiyati = 32.50m, KdvOran = 1, Net = 64.36m, GenelTutar = 65m });
            db.BelgeParcaliTahsilatlari.Add(new BelgeParcaliTahsilatlari { BelgeId = belge.BelgeId, OdemeTipi = 1, OdemeTipiYazi = "Nakit", DovizTuru = 1, DovizKuru = 1, DovizTutar = 65m, CariKasaKodu = "100.01" });
            db.SaveChanges();
            return belge.BelgeId;
        }

        private static void Kullanici()
        {
            FormMenu.SirketNo = "001";
            FormMenu.SatisModu = 1;
            FormMenu.OndegerAmbarKodu = "01";
            FormMenu.OnTanimliCari = "120-001";
            FormMenu.AktifKullanici = new Kullanicilar { KullaniciAdi = "admin", AdiSoyadi = "Test" };
        }

        [Fact]
        public void UnsentSale_IsSentToHeadOffice_AndMarkedSent()
        {
            Database.Clear("BelgeParcaliTahsilatlari", "BelgeDetaylari", "Belgeler", "Malzemeler");
            Kullanici();
            string no = "HS-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            int belgeId;
            using (var db = new Erp_EntitiyEntities())
                belgeId = Satis(db, no, "153.002", DateTime.Now.AddMinutes(-5));
            var received = Path.Combine(Environment.GetEnvironmentVariable("QFS_SERVICES_DATA"), "received");
            var once = Directory.Exists(received) ? Directory.GetFiles(received, "Satis_*") : new string[0];

            var form = new FormBilgiGonder();
            // Off the form's thread, as its "Gönder" button and the menu's automatic send run it.
            Task.Run(() => form.BelgeGonder()).Wait();

            Assert.True(form.GonderBasarili, form.SonGonderimOzet);
            using (var db = new Erp_EntitiyEntities())
                Assert.True(db.Belgeler.Single(b => b.BelgeId == belgeId).SirketAktarildi);
            // What head office recorded: this document with its line, sent through SatisKaydetV3.
            var xml = File.ReadAllText(Directory.GetFiles(received, "Satis_01_*").Except(once).Single());
            Assert.Contains(no, xml);
            Assert.Contains("153.002", xml);
            Assert.Contains("SatisKaydetV3", xml);
        }

        // Gün Sonu Bildirim lists the day's documents by kind with their total (EF's SUM .. ?? 0) in cents.
        [Fact]
        public void DayEndNotice_ShowsTheDaysTotalWithItsCents()
        {
            Database.Clear("BelgeParcaliTahsilatlari", "BelgeDetaylari", "Belgeler", "Malzemeler");
            Kullanici();
            using (var db = new Erp_EntitiyEntities())
            {
                var id = Satis(db, "HS-G1", "153.002", DateTime.Now);
                db.Belgeler.Single(b => b.BelgeId == id).GenelToplam = 581.52m;
                db.SaveChanges();
                Satis(db, "HS-G2", "153.002", DateTime.Now);
            }

            using (var form = new FormPerakendeGunSonuBildirimi())
            {
                form.Show();
                var satir = ((System.Collections.IEnumerable)Private.Get<DevExpress.XtraGrid.GridControl>(form, "gridControl").DataSource).Cast<object>().Single();
                Assert.Equal(2, satir.GetType().GetProperty("Adet").GetValue(satir));
                Assert.Equal(646.52m, satir.GetType().GetProperty("Toplam").GetValue(satir));
            }
        }

        [Fact]
        public void RejectedAndFreshSales_StayUnsent()
        {
            Database.Clear("BelgeParcaliTahsilatlari", "BelgeDetaylari", "Belgeler", "Malzemeler");
            Kullanici();
            int bilinmeyen, yeni;
            using (var db = new Erp_EntitiyEntities())
            {
                // A product head office doesn't know: the service refuses the document.
                bilinmeyen = Satis(db, "HS-X1", "999.999", DateTime.Now.AddMinutes(-5));
                // A sale saved less than two minutes ago may still be being written: it waits for the next send.
                yeni = Satis(db, "HS-X2", "153.002", DateTime.Now);
            }

            var form = new FormBilgiGonder();
            // Off the form's thread, as its "Gönder" button and the menu's automatic send run it.
            Task.Run(() => form.BelgeGonder()).Wait();

            Assert.False(form.GonderBasarili);
            Assert.Equal("Bekleyen=1, Gönderilen=0, Hatalı=1, Kalan=1", form.SonGonderimOzet);
            using (var db = new Erp_EntitiyEntities())
                Assert.Equal(0, db.Belgeler.Count(b => b.SirketAktarildi));
        }
    }
}
