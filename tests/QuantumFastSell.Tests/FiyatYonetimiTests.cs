/*
 * Drives the price management form end to end. It seeds three products, two warehouses with
 * Merkez's Ozelkod5 naming Yan, one current price and one delivery note, then shows the form. It
 * waits on the status label while the form loads in the background and checks the product list
 * with and without the _chkSadeceEksik filter. It then saves a price for the focused product,
 * reads the stored row back and switches to the delivery-note list. The form's SQL settings are
 * static fields on FormMenu, so they are copied from the test connection before the form is shown.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using ErpEntityLibrary;
using ObdaRia;
using Xunit;

namespace QuantumFastSell.Tests
{
    // 004's price management (FormFiyatYonetimi, admin console): the first warehouse's products with their current
    // prices, the delivery-note list, and a new price saved through its MERGE.
    public class FiyatYonetimiTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own form, disposed in
        /// Dispose.
        /// </summary>
        private readonly FormFiyatYonetimi form = new FormFiyatYonetimi();

        public void Dispose() => form.Dispose();

        [Fact]
        public void ListsTheWarehousesProducts_AndSavesANewPrice()
        {
            Database.Clear("Fiyatlar", "MalzemeAmbarParametreleri", "MalzemeBarkodlari", "MalzemeAmbarlari", "BelgeDetaylari", "Belgeler", "Malzemeler");
            var c = Database.Connection;
            FormMenu.SqlName = c.DataSource; FormMenu.SqlDatabaseName = c.InitialCatalog; FormMenu.SqlUserName = c.UserID; FormMenu.SqlUserPass = c.Password;
            FormMenu.SirketNo = "001";
            // Urun returns the product's id; Süt and Çay get no barcode.
            int ekmek = TouchSaleTests.Urun("M001", "Ekmek", "8690000000011", 12.50m), sut = TouchSaleTests.Urun("M002", "Süt", null, 29.90m);
            int cay = TouchSaleTests.Urun("M003", "Çay", null, 5m);
            using (var db = new Erp_EntitiyEntities())
            {
                // The warehouse takes the products of the one its Ozelkod5 names too.
                var depo = db.MalzemeAmbarlari.Add(new MalzemeAmbarlari { AmbarKodu = "01", Adi = "Merkez", SirketKodu = "001", Ozelkod5 = "02-Yeni" });
                var yan = db.MalzemeAmbarlari.Add(new MalzemeAmbarlari { AmbarKodu = "02", Adi = "Yan", SirketKodu = "001" });
                db.SaveChanges();
                db.MalzemeAmbarParametreleri.Add(new MalzemeAmbarParametreleri { MalzemeId = ekmek, AmbarId = depo.ID });
                db.MalzemeAmbarParametreleri.Add(new MalzemeAmbarParametreleri { MalzemeId = sut, AmbarId = yan.ID });
                // Ekmek's price runs from yesterday to a year ahead, so it counts as current. The
                // list expects 13, this price, rather than the 12.50 given to Urun.
                db.Fiyatlar.Add(new Fiyatlar { SirketKodu = "001", Turu = 0, No = "ERN0000000000041", MalzemeId = ekmek, AmbarKodu = "01", Fiyat = 13m, Aktif = true,
                    BaslangicTarihi = DateTime.Today.AddDays(-1), BitisTarihi = DateTime.Today.AddYears(1) });
                // Çay is in no warehouse's parameters; it reaches a list only through this
                // delivery note's line.
                var irsaliye = db.Belgeler.Add(new Belgeler { Turu = 18, SirketKodu = "001", No = "IRS1", Tarih = DateTime.Today, AmbarId = depo.ID });
                db.SaveChanges();
                db.BelgeDetaylari.Add(new BelgeDetaylari { BelgeId = irsaliye.BelgeId, MalzemeId = cay, AnaMiktari = 2, BrmFiyati = 5, GenelTutar = 10 });
                db.SaveChanges();
            }

            form.Show();
            var durum = Private.Get<LabelControl>(form, "_lblDurum");
            // The label alone is not enough: _yukleniyor must also be false, or a label left from
            // the previous load could pass while a reload is still running.
            bool Yuklendi(string metin) => Private.Pump(() => durum.Text.StartsWith(metin) && !Private.Get<bool>(form, "_yukleniyor"));
            // Prices are formatted with the invariant culture, so 29.9 shows as "29.90" whatever
            // the thread culture. A DBNull barcode prints as an empty string.
            string[] Liste() => (Private.Get<GridControl>(form, "_gridUrun").DataSource as DataTable).Rows.Cast<DataRow>().Select(r => r["MalzemeAdi"] + ":" + ((decimal)r["MevcutFiyat"]).ToString(CultureInfo.InvariantCulture) + ":" + r["Durum"] + ":" + r["Barkod"]).ToArray();
            // Before the filter is cleared one record shows; clearing it lists both products
            // reachable from Merkez.
            Assert.True(Yuklendi("Kayıt: 1"), durum.Text);
            Private.Get<CheckEdit>(form, "_chkSadeceEksik").Checked = false;
            Assert.True(Yuklendi("Kayıt: 2"), durum.Text);
            // Çay is absent here because it belongs to neither warehouse.
            Assert.Equal(new[] { "Süt:0.00:Fiyatsiz:", "Ekmek:13.00:Fiyatli:8690000000011" }, Liste());

            // The focused product (Süt) gets a price; the list then shows it priced.
            Private.Get<SpinEdit>(form, "_spinFiyat").Value = 31.5m;
            // The call is not awaited; Yuklendi below waits for the reload that follows the save.
            Private.CallAsync(form, "FiyatEkleGuncelle");
            Assert.True(Yuklendi("Kayıt: 2  |  Fiyatsız: 0"), durum.Text);
            // Once both products are priced, Ekmek is listed before Süt.
            Assert.Equal(new[] { "Ekmek:13.00:Fiyatli:8690000000011", "Süt:31.50:Fiyatli:" }, Liste());
            using (var db = new Erp_EntitiyEntities())
            {
                var yeni = db.Fiyatlar.Single(f => f.MalzemeId == sut);
                // The expected No is the existing price's number plus one, "…41" to "…42", and the
                // warehouse code is Merkez's "01".
                Assert.Equal(("ERN0000000000042", 31.5m, "01", "EURO"), (yeni.No, yeni.Fiyat.Value, yeni.AmbarKodu, yeni.OdemeKodu));
            }

            // "İrsaliye fiyatsız" lists the delivery notes' products.
            Private.Get<CheckEdit>(form, "_chkIrsaliyeFiyatsiz").Checked = true;
            // Checking _chkIrsaliyeFiyatsiz reloads the list with products from the delivery
            // notes.
            Assert.True(Yuklendi("Kayıt: 1"), durum.Text);
            Assert.Equal(new[] { "Çay:0.00:Fiyatsiz:" }, Liste());
        }
    }
}
