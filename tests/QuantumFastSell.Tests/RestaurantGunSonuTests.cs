/*
 * Each test seeds restaurant bills straight into the database, drives the form's private button
 * handlers through Private, and reads what the print layer writes into TextPrintOutput.Folder.
 * Yeni compares the folder against a snapshot taken before an action, so only that action's output
 * is checked. Modal message boxes block the handler that opens them, so AnswerMessages starts its
 * timer before the call, and its list fills while the call waits.
 */
using System;
using System.IO;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using ErpEntityLibrary;
using ObdaRia;
using ObdaRia.Report;
using ObdaRia.Restaurant;
using Xunit;

namespace QuantumFastSell.Tests
{
    // 004's restaurant day report (Report/FormRestaurantGunSonuRaporu): the bills closed in the business day of the
    // chosen date (08:00 to 04:00 next day) become one row per payment kind, printed through the stored layout; the
    // day's detail (Restaurant/FormRestaurantGunSonuDetay) lists the products sold and prints its grid.
    public class RestaurantGunSonuTests
    {
        // New report files; a cash drawer's raw output (_Raw.bin) that another test's sale writes late is not one.
        private static string[] Yeni(string[] once) => (Directory.Exists(TextPrintOutput.Folder) ? Directory.GetFiles(TextPrintOutput.Folder) : new string[0]).Except(once).Where(f => !f.EndsWith("_Raw.bin")).ToArray();

        /// <summary>
        /// Of the five seeded bills only two fall in the report. The 13:00 cash 100 and the 02:00
        /// card 250 count. The 05:00 bill of 999 belongs to the next day, the 777 bill is
        /// cancelled, and the treat bill has zero payments, so exactly two payment rows remain.
        /// </summary>
        [Fact]
        public void DayReport_PrintsTheDaysPaymentsThroughTheStoredLayout()
        {
            // Clearing ReportsLayout guarantees that no stored layout exists, which the first
            // print below relies on to be refused.
            Database.Clear("RestaurantAdisyonDetay", "RestaurantAdisyonlar", "RestaurantMasalar", "RestaurantOdemeTipleri", "ReportsLayout");
            FormMenu.SirketNo = "001";
            var gun = new DateTime(2026, 3, 10);
            using (var db = new Erp_EntitiyEntities())
            {
                var masa = new RestaurantMasalar { Adi = "Masa 5", No = 5 };
                var pos = new RestaurantOdemeTipleri { Aciklama = "Ziraat POS", PosKodu = "Z1" };
                db.RestaurantMasalar.Add(masa);
                db.RestaurantOdemeTipleri.Add(pos);
                db.SaveChanges();
                // Each bill lasts one hour and its total is cash plus card. A bill with a card
                // amount gets the POS payment type and closing kind 2, and a cash-only bill gets
                // no payment type and kind 1. The added entity is returned so its Id can be read
                // after saving.
                RestaurantAdisyonlar Kapali(DateTime kapanis, decimal nakit, decimal kart, bool iptal = false) => db.RestaurantAdisyonlar.Add(new RestaurantAdisyonlar
                {
                    MasaId = masa.Id, AcilisZaman = kapanis.AddHours(-1), KapanisZaman = kapanis, Kapatildi = true, IptalEdildi = iptal,
                    OdemeTutariNakit = nakit, OdemeTutariKart = kart, OdemeTutari = nakit + kart, RestOdemeTipId = kart > 0 ? pos.Id : (int?)null, KapanisOdemeTipi = kart > 0 ? 2 : 1
                });
                Kapali(gun.AddHours(13), 100, 0);
                Kapali(gun.AddHours(26), 0, 250);                 // 02:00 next day: still the same business day
                Kapali(gun.AddHours(29), 999, 0);                 // 05:00 next day: the next business day
                Kapali(gun.AddHours(14), 777, 0, iptal: true);    // cancelled
                var ikram = Kapali(gun.AddHours(15), 0, 0);       // only a treat: left out
                db.SaveChanges();
                // The treat line needs the bill's Id, so it can only be added after the previous
                // SaveChanges.
                db.RestaurantAdisyonDetay.Add(new RestaurantAdisyonDetay { AdisyonId = ikram.Id, Miktar = 1, Genel = 0, IkramEdildi = true, EklemeZamani = gun });
                db.SaveChanges();
            }

            using (var form = new FormRestaurantGunSonuRaporu())
            {
                form.Show();
                // gun is midnight, so the hours added above count from the start of the chosen
                // date.
                Private.Get<DateEdit>(form, "dateEdit1").DateTime = gun;

                // Without a stored layout printing is refused; the designer opens all the same, to make one.
                var once = Yeni(new string[0]);
                // Single fails unless exactly one message box opened during the click.
                var mesajlar = Private.AnswerMessages();
                Private.Call(form, "simpleButtonraporla_Click", form, EventArgs.Empty);
                Assert.Contains("kayıtlı dizayn yok", mesajlar.Single());
                Assert.Empty(Yeni(once));
                Private.Call(form, "simpleButtonDizayn_Click", form, EventArgs.Empty);
                // Both designer outputs, the _Design.txt and the .repx layout, are compared
                // against the same snapshot taken before the refused print.
                var dizayn = Yeni(once);
                Assert.Contains(dizayn, f => f.EndsWith("_Design.txt"));

                // Dizayn Yükle stores the layout file the designer saved; printing then renders the day's rows.
                mesajlar = Private.AnswerMessages();
                // The .repx file the designer wrote is handed to dizaynAyarla as the layout to
                // store.
                Private.Call(form, "dizaynAyarla", form.RaporModulId, 5, dizayn.Single(f => f.EndsWith(".repx")));
                Assert.Equal("Kayıt Edildi.", mesajlar.Single());

                // A fresh snapshot keeps the earlier design files out of this comparison, so
                // Single sees only the new print.
                once = Yeni(new string[0]);
                Private.Call(form, "simpleButtonraporla_Click", form, EventArgs.Empty);
                var metin = File.ReadAllText(Yeni(once).Single());
                Assert.Contains("Action: Preview", metin);
                Assert.Contains("[AdisyonOdemeleri] 2 rows", metin);
                Assert.Contains("| Nakit | Nakit | NAKİT |", metin);
                Assert.Contains("| Ziraat POS | Kart | ZİRAAT |", metin);
                Assert.DoesNotContain("999", metin);
                Assert.DoesNotContain("777", metin);
            }
        }

        [Fact]
        public void DayDetail_ListsTheProductsSold_AndItsPrintWritesThem()
        {
            Database.Clear("RestaurantAdisyonDetay", "RestaurantAdisyonlar", "RestaurantMasalar", "MalzemeBarkodlari", "Malzemeler");
            FormMenu.SirketNo = "001";
            // The helper adds a product coded M001 priced 12.50, and the bill below sells 3 of it:
            // 3 × 12.50 = 37.50.
            int ekmek = TouchSaleTests.Urun("M001", "Ekmek", null, 12.50m);
            using (var db = new Erp_EntitiyEntities())
            {
                var masa = db.RestaurantMasalar.Add(new RestaurantMasalar { Adi = "Masa 1", No = 1 });
                db.SaveChanges();
                var adisyon = db.RestaurantAdisyonlar.Add(new RestaurantAdisyonlar { MasaId = masa.Id, AcilisZaman = DateTime.Today.AddHours(12), KapanisZaman = DateTime.Today.AddHours(13), Kapatildi = true });
                db.SaveChanges();
                db.RestaurantAdisyonDetay.Add(new RestaurantAdisyonDetay { AdisyonId = adisyon.Id, MalzemeId = ekmek, Miktar = 3, Genel = 37.50m, EklemeZamani = DateTime.Today });
                db.SaveChanges();
            }

            using (var form = new FormRestaurantGunSonuDetay())
            {
                form.Show();
                var once = Yeni(new string[0]);
                Private.Call(form, "simpleButtonYazdir_Click", form, EventArgs.Empty);
                // The print can write more than one file, and the grid's text is read from the
                // _Preview.txt one.
                var metin = File.ReadAllText(Yeni(once).Single(f => f.EndsWith("_Preview.txt")));
                // The numbers are formatted with n2 in the current culture, just as the grid
                // prints them, so the match holds whatever the decimal separator is.
                Assert.Contains("M001 | Ekmek | " + 3m.ToString("n2") + " | " + 12.50m.ToString("n2") + " | " + 37.50m.ToString("n2"), metin);
            }
        }
    }
}
