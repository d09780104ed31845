using System;
using System.Linq;
using System.Threading.Tasks;
using ErpEntityLibrary;
using ObdaRia;
using Xunit;

namespace QuantumFastSell.Tests
{
    // "Bilgi Al" (FormBilgiAl): the head office's master data (the services stand-in, App.config's RetailServiceSoap
    // endpoint) pulled into the local database, step by step or the whole run, as the form's worker runs them.
    public class MerkezBilgiAlTests
    {
        private static FormBilgiAl Form(string kullanici)
        {
            FormMenu.SirketNo = "001";
            FormMenu.BolumNo = "0";
            FormMenu.OndegerAmbarKodu = "01";
            FormMenu.SatisModu = 1;
            FormMenu.RestaurantAktif = false;
            FormMenu.AktifKullanici = new Kullanicilar { KullaniciAdi = kullanici, AdiSoyadi = "Test" };
            var form = new FormBilgiAl();
            Private.Call(form, "FormBilgiAl_Load", form, EventArgs.Empty);
            // The full lists, as with "Sadece Değişenleri Al" unticked.
            Private.Get<DevExpress.XtraEditors.CheckEdit>(form, "checkEditSadecedegisenler").Checked = false;
            return form;
        }

        // A step runs on a worker thread while the form's thread pumps its messages, as the form's BackgroundWorker runs it
        // (under Mono, WCF calls made on a WinForms thread that doesn't pump can stall until their timeout).
        private static void Adim(FormBilgiAl form, string adim)
        {
            var t = Task.Run(() => Private.Call(form, adim));
            Assert.True(Private.Pump(() => t.IsCompleted), adim);
            t.Wait();
        }

        [Fact]
        public void ProductsAndCustomers_ArePulledFromHeadOffice()
        {
            Database.Clear("MarketHizliSatisButonlari", "MalzemeBarkodlari", "Malzemeler", "Cariler");
            // A user the head office doesn't know: the form falls back to a code it does ("1").
            using (var form = Form("kasa9"))
            {
                Adim(form, "MalzemeleriAl");
                Adim(form, "CarileriAl");
                Assert.Equal("1", Private.Get<string>(form, "_gecerliServisKodu"));
            }

            using (var db = new Erp_EntitiyEntities())
            {
                var malzemeler = db.Malzemeler.Where(m => m.SirketKodu == "001").ToList();
                Assert.Equal(10, malzemeler.Count);
                var sut = malzemeler.Single(m => m.Kodu == "153.002");
                Assert.Equal("Süt 1 L", sut.Adi);
                Assert.Equal("KOLİ", sut.Brm2);
                Assert.Equal(12m, sut.Brm2Carpan);
                Assert.True(sut.Aktif);
                Assert.True(malzemeler.Single(m => m.Kodu == "153.004").TaritiliUrun);
                // The quick-sale buttons the head office gives its products.
                var butonlar = db.MarketHizliSatisButonlari.Where(b => b.SirlketNo == "001").ToList()
                    .Select(b => b.ButonNo + ":" + malzemeler.Single(m => m.MalzemeId == b.MalzemeId).Kodu).OrderBy(s => s);
                Assert.Equal(new[] { "1:153.001", "2:153.004", "3:153.008" }, butonlar);

                var cariler = db.Cariler.Where(c => c.SirketKodu == "001").ToList();
                Assert.Equal(3, cariler.Count);
                var yildiz = cariler.Single(c => c.Kodu == "120-002");
                Assert.Equal("Yıldız Gıda Ltd. Şti.", yildiz.Adi);
                Assert.Equal("9870012345", yildiz.VergiNo);
                Assert.Equal("Kavaklıdere", yildiz.VergiDaire);
            }
        }

        [Fact]
        public void Prices_KeepTheListPriceAndTheCampaignOfOneProduct()
        {
            Database.Clear("Fiyatlar", "MarketHizliSatisButonlari", "MalzemeBarkodlari", "Malzemeler");
            using (var form = Form("admin"))
            {
                Adim(form, "MalzemeleriAl");
                Adim(form, "FiyatlariAl");
            }

            using (var db = new Erp_EntitiyEntities())
            {
                int yag = db.Malzemeler.Single(m => m.Kodu == "153.005").MalzemeId;
                var fiyatlar = db.Fiyatlar.Where(f => f.MalzemeId == yag && f.Aktif == true).ToList()
                    .Select(f => f.CariGrupKodu + ":" + f.Fiyat.Value.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)).OrderBy(s => s);
                Assert.Equal(new[] { "*:89.75", "PERAKENDE:84.90" }, fiyatlar);
            }
        }

        [Fact]
        public void PullingAgain_UpdatesTheRowsInPlace()
        {
            Database.Clear("MarketHizliSatisButonlari", "MalzemeBarkodlari", "Malzemeler", "Cariler");
            using (var form = Form("admin"))
                Adim(form, "MalzemeleriAl");
            int ekmekId;
            using (var db = new Erp_EntitiyEntities())
            {
                var ekmek = db.Malzemeler.Single(m => m.Kodu == "153.001");
                ekmekId = ekmek.MalzemeId;
                ekmek.Adi = "yerel ad";
                db.SaveChanges();
            }

            using (var form = Form("admin"))
                Adim(form, "MalzemeleriAl");

            using (var db = new Erp_EntitiyEntities())
            {
                Assert.Equal(10, db.Malzemeler.Count());
                Assert.Equal("Ekmek 250 gr", db.Malzemeler.Single(m => m.MalzemeId == ekmekId).Adi);
                Assert.Equal(3, db.MarketHizliSatisButonlari.Count());
            }
        }

        // The whole run, as the form's worker runs it after "Bilgi Al", for the till's company "1" (App.config).
        private static void Calistir(bool temiz = false)
        {
            using (var form = Form("admin"))
            {
                FormMenu.SirketNo = "1";
                Private.Get<DevExpress.XtraEditors.CheckEdit>(form, "checkEditTemizBilgiAl").Checked = temiz;
                var e = new System.ComponentModel.DoWorkEventArgs(null);
                var t = Task.Run(() => Private.Call(form, "backgroundWorkerBilgiAl_DoWork", form, e));
                Assert.True(Private.Pump(() => t.IsCompleted));
                t.Wait();
                Assert.True((bool)e.Result);
            }
        }

        // A second run in the same program, on the pool's reset connections, brings back a changed price and a
        // removed barcode; a "Temiz" run empties the tables and fills them again.
        [Fact]
        public void SecondAndCleanRuns_BringPricesAndBarcodesAgain()
        {
            Database.Clear("MarketHizliSatisButonlari", "MalzemeBarkodlari", "Fiyatlar", "Malzemeler", "Cariler");
            Calistir();
            int fiyatlar, barkodlar, ekmek;
            using (var db = new Erp_EntitiyEntities())
            {
                fiyatlar = db.Fiyatlar.Count();
                barkodlar = db.MalzemeBarkodlari.Count();
                Assert.True(fiyatlar > 0 && barkodlar > 0);
                ekmek = db.Malzemeler.Single(m => m.Kodu == "153.001").MalzemeId;
                db.Fiyatlar.Single(f => f.MalzemeId == ekmek).Fiyat = 1;
                db.MalzemeBarkodlari.Remove(db.MalzemeBarkodlari.Single(b => b.Barkod == "2000000000015"));
                db.SaveChanges();
            }

            Calistir();
            using (var db = new Erp_EntitiyEntities())
            {
                Assert.Equal(10m, db.Fiyatlar.Single(f => f.MalzemeId == ekmek).Fiyat);
                Assert.Equal(barkodlar, db.MalzemeBarkodlari.Count());
            }

            Calistir(temiz: true);
            using (var db = new Erp_EntitiyEntities())
            {
                Assert.Equal(fiyatlar, db.Fiyatlar.Count());
                Assert.Equal(barkodlar, db.MalzemeBarkodlari.Count());
            }
        }
    }
}
