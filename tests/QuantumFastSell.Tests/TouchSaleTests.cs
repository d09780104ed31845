using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ErpEntityLibrary;
using DevExpress.XtraPrinting;
using ObdaRia;
using Xunit;

namespace QuantumFastSell.Tests
{
    // 004's touch sale (FormHizliSatisBarkodv3) as the till runs it: barcodes scanned into the basket, the cash button
    // saves the document with its lines and the cash receipt, and a fresh sale screen takes its place.
    public class TouchSaleTests : IDisposable
    {
        private readonly int ekmek, sut;

        public TouchSaleTests()
        {
            Database.Clear("KasaFisleri", "CariHareketleri", "BelgeDetaylari", "Belgeler", "MalzemeBarkodlari", "Malzemeler", "NumaraSablonu", "Cariler");
            FormMenu.SirketNo = "001";
            FormMenu.AktifKullanici = new Kullanicilar { ID = 1, AdiSoyadi = "Kasiyer" };
            FormMenu.TartiliUrunBaslangicBarkodu = "27";
            FormMenu.OnTanimliCari = "";
            FormMenu.ParaCekmeceYaziciAdi = null;
            FormMenu.YazarKasaPosAktif = false;
            ekmek = Urun("M001", "Ekmek", "8690000000011", 12.50m);
            sut = Urun("M002", "Süt", "8690000000028", 29.90m);
        }

        public void Dispose()
        {
            foreach (var f in Application.OpenForms.OfType<FormHizliSatisBarkodv3>().ToList())
            {
                Private.Set(f, "_kapanisOnayiAtla", true);
                f.Close();
            }
        }

        internal static int Urun(string kodu, string adi, string barkod, decimal fiyat)
        {
            using (var db = new Erp_EntitiyEntities())
            {
                var m = new Malzeme { Kodu = kodu, Adi = adi, Aktif = true, Brm1 = "ADET", Kdv = 10, FiyatS1 = fiyat, SirketKodu = "001", EklemeZamani = DateTime.Now, DuzeltmeZamani = DateTime.Now };
                db.Malzemeler.Add(m);
                db.SaveChanges();
                if (barkod != null) db.MalzemeBarkodlari.Add(new MalzemeBarkodlari { Barkod = barkod, BirimSira = 1, Fiyat = fiyat, MalzemeId = m.MalzemeId, SirketKodu = "001" });
                db.SaveChanges();
                return m.MalzemeId;
            }
        }

        private static FormHizliSatisBarkodv3 Ac()
        {
            var form = new FormHizliSatisBarkodv3 { GelenTur = 7 };
            form.Show();
            return form;
        }

        private static void Okut(FormHizliSatisBarkodv3 form, string barkod)
        {
            var kutu = Private.Get<Control>(form, "textEditBarkod");
            kutu.Text = barkod;
            Private.Call(form, "textEditBarkod_KeyDown_1", kutu, new KeyEventArgs(Keys.Enter));
        }

        private static void Nakit(FormHizliSatisBarkodv3 form) => Private.Call(form, "simpleButtonNakit_Click", form, EventArgs.Empty);

        [Fact]
        public void CashSale_IsSavedWithItsLinesTotalsAndCashReceipt()
        {
            var form = Ac();
            Okut(form, "8690000000011");
            Okut(form, "8690000000028");
            Okut(form, "8690000000011");
            Assert.Equal("54,90", Private.Get<Control>(form, "labelTotalTl").Text.Replace(".", ","));

            Nakit(form);

            using (var db = new Erp_EntitiyEntities())
            {
                var belge = db.Belgeler.Single();
                Assert.Equal((short)7, belge.Turu);
                Assert.Equal(54.90m, belge.GenelToplam);
                // VAT is inside the prices: 12.50 → 1.14, 29.90 → 2.72.
                Assert.Equal(1.14m + 2.72m + 1.14m, belge.Kdv);
                Assert.Equal("001", belge.SirketKodu);
                var satirlar = db.BelgeDetaylari.Where(d => d.BelgeId == belge.BelgeId).OrderBy(d => d.MalzemeId).ToList();
                Assert.Equal(new[] { ekmek, ekmek, sut }, satirlar.Select(d => d.MalzemeId.Value));
                Assert.All(satirlar, d => Assert.Equal(-1, d.GirisCikisKodu));
                Assert.Equal(54.90m, satirlar.Sum(d => d.GenelTutar));
                // Cash without a customer is a type 20 register receipt for the whole total.
                var kasa = db.KasaFisleri.Single();
                Assert.Equal(20, kasa.Turu);
                Assert.Equal(54.90m, kasa.Toplam);
                Assert.Equal(belge.BelgeId, kasa.PerakendeFisId);
            }
            // The screen is replaced by a fresh one for the next customer.
            Assert.True(Private.Pump(() => form.IsDisposed));
        }

        [Fact]
        public void SecondSale_WithoutNumberTemplate_IsSavedToo()
        {
            // A fresh till has no number template, so every sale gets the same (empty) number; the search for a free
            // number must not spin forever.
            Nakit(TekUrunluSepet());
            Nakit(TekUrunluSepet());
            using (var db = new Erp_EntitiyEntities())
                Assert.Equal(2, db.Belgeler.Count(b => b.Turu == 7));
        }

        [Fact]
        public void NumberTemplate_GivesTheNumber_AndMovesOn()
        {
            using (var db = new Erp_EntitiyEntities())
            {
                db.NumaraSablonu.Add(new NumaraSablonu { ModulNo = (int)Erp.Modul.FaturaIrsaliye, Islemtipi = 7, No = 4, Onek = "PS", Uzunluk = 6, SirketKodu = "001" });
                db.SaveChanges();
            }
            Nakit(TekUrunluSepet());
            using (var db = new Erp_EntitiyEntities())
            {
                Assert.Equal("PS0005", db.Belgeler.Single().No);
                Assert.Equal(5, db.NumaraSablonu.Single().No);
            }
        }

        [Fact]
        public void Receipt_IsPrintedThroughTheDesignWindow_AndDizaynOpensIt()
        {
            var form = Ac();
            Private.Get<DevExpress.XtraEditors.CheckEdit>(form, "checkEditOtoFisYaz").Checked = true;
            Okut(form, "8690000000011");
            Okut(form, "8690000000028");
            var once = Directory.Exists(TextPrintOutput.Folder) ? Directory.GetFiles(TextPrintOutput.Folder) : new string[0];

            // After the sale FisYaz reads the document's lines and opens the design window with them; its Yazdır prints.
            Nakit(form);
            FormYazdirDizayn Pencere() => Application.OpenForms.OfType<FormYazdirDizayn>().FirstOrDefault(f => f.Visible);
            Assert.True(Private.Pump(() => Pencere() != null));
            var satirlar = Pencere().GelenSerbestTablo;
            Assert.Equal(new[] { "Ekmek", "Süt" }, satirlar.Rows.Cast<System.Data.DataRow>().Select(r => (string)r["MalzemeAdi"]).OrderBy(x => x));
            Private.Call(Pencere(), "simpleButtonYazdir_Click", form, EventArgs.Empty);
            var fis = File.ReadAllText(Directory.GetFiles(TextPrintOutput.Folder).Except(once).Single(f => f.EndsWith("_Print.txt")));
            Assert.Contains("Ekmek", fis);
            Assert.Contains("Süt", fis);

            // "Dizayn" on the next sale screen opens the same window on the company's receipt.
            Assert.True(Private.Pump(() => Pencere() == null && Application.OpenForms.OfType<FormHizliSatisBarkodv3>().Any(f => f != form && f.Visible)));
            Private.Call(Application.OpenForms.OfType<FormHizliSatisBarkodv3>().Single(f => f != form), "simpleButtonBaskiOnizleme_Click", form, EventArgs.Empty);
            Assert.Equal(2, Pencere().GelenSerbestTablo.Rows.Count);
            Pencere().Close();
        }

        private static FormHizliSatisBarkodv3 TekUrunluSepet()
        {
            var form = Ac();
            Okut(form, "8690000000028");
            return form;
        }
    }
}
