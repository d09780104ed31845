/*
 * These xUnit tests drive the touch sale form through its private handlers, using the Private
 * helper to read controls and invoke handlers. The constructor empties the sale tables, sets
 * FormMenu's static till settings and seeds two products with barcodes. Each test opens a form
 * with Ac, fills the basket with Okut, pays, and then reads the saved rows back through a new
 * Erp_EntitiyEntities context. Dialogs the form opens while a handler runs are handled by a
 * WinForms Timer that is started before the call and polls Application.OpenForms. Private.Pump is
 * asserted on to wait until a screen change has happened.
 */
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
        /// <summary>
        /// Material ids of the two seeded products, used to check which material each saved line
        /// refers to.
        /// </summary>
        private readonly int ekmek, sut;

        public TouchSaleTests()
        {
            // Every test starts from these emptied tables, so Single() and Count() in the
            // assertions see only what that test wrote.
            Database.Clear("KasaFisleri", "CariHareketFisleri", "BankaHareketleri", "VisaPoslar", "KasaKartlari", "Fiyatlar", "CariHareketleri", "BelgeDetaylari", "Belgeler", "MalzemeBarkodlari", "Malzemeler", "NumaraSablonu", "Cariler");
            // FormMenu's members are static and shared by every form, so each test sets them again
            // here rather than relying on an earlier test.
            FormMenu.SirketNo = "001";
            FormMenu.AktifKullanici = new Kullanicilar { ID = 1, AdiSoyadi = "Kasiyer" };
            // None of the barcodes scanned in these tests begin with this prefix.
            FormMenu.TartiliUrunBaslangicBarkodu = "27";
            FormMenu.OnTanimliCari = "";
            FormMenu.ParaCekmeceYaziciAdi = null;
            FormMenu.YazarKasaPosAktif = false;
            ekmek = Urun("M001", "Ekmek", "8690000000011", 12.50m);
            sut = Urun("M002", "Süt", "8690000000028", 29.90m);
        }

        public void Dispose()
        {
            // ToList copies the open forms first because Close removes them from
            // Application.OpenForms while the loop runs. The flag is set on each form before it is
            // closed.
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
                // The material is saved before its barcode so that MalzemeId is already assigned
                // when the barcode row refers to it.
                var m = new Malzeme { Kodu = kodu, Adi = adi, Aktif = true, Brm1 = "ADET", Kdv = 10, FiyatS1 = fiyat, SirketKodu = "001", EklemeZamani = DateTime.Now, DuzeltmeZamani = DateTime.Now };
                db.Malzemeler.Add(m);
                db.SaveChanges();
                // A null barcode gives a product that can't be scanned. The barcode row carries
                // its own Fiyat, so passing 0 gives a barcode with no price.
                if (barkod != null) db.MalzemeBarkodlari.Add(new MalzemeBarkodlari { Barkod = barkod, BirimSira = 1, Fiyat = fiyat, MalzemeId = m.MalzemeId, SirketKodu = "001" });
                db.SaveChanges();
                return m.MalzemeId;
            }
        }

        private static FormHizliSatisBarkodv3 Ac()
        {
            // GelenTur 7 is the type the saved documents are checked for (Belgeler.Turu == 7).
            // Show is not modal, so the test carries on with the form open.
            var form = new FormHizliSatisBarkodv3 { GelenTur = 7 };
            form.Show();
            return form;
        }

        private static void Okut(FormHizliSatisBarkodv3 form, string barkod)
        {
            var kutu = Private.Get<Control>(form, "textEditBarkod");
            kutu.Text = barkod;
            // Mimics a scanner: the text is set first, and then the Enter key handler reads it,
            // exactly as when a scan ends with Enter.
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
            // Dots are turned into commas so the check holds whichever decimal separator the label
            // uses. Two breads and one milk make 12.50 + 29.90 + 12.50 = 54.90.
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
                // Sorting by MalzemeId gives bread, bread, milk only because bread was saved first
                // in the constructor and so got the lower id.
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
            // The second Nakit runs on a new form, because the first sale's form has already been
            // replaced.
            Nakit(TekUrunluSepet());
            using (var db = new Erp_EntitiyEntities())
                Assert.Equal(2, db.Belgeler.Count(b => b.Turu == 7));
        }

        [Fact]
        public void NumberTemplate_GivesTheNumber_AndMovesOn()
        {
            using (var db = new Erp_EntitiyEntities())
            {
                // The template's last number is 4, with prefix PS and length 6, so the next sale
                // should get PS plus 5 zero-padded to six characters, PS0005, and the template
                // should move on to 5.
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
        public void SplitPayment_BooksEachPartOnce()
        {
            using (var db = new Erp_EntitiyEntities())
            {
                // A cash register card and a card POS are seeded so that both parts of the payment
                // have an account to post to.
                db.KasaKartlari.Add(new KasaKarti { KasaKodu = "100.01", SirketKodu = "001" });
                db.VisaPoslar.Add(new VisaPoslar { Kodu = "108.01", SirketKodu = "001" });
                db.SaveChanges();
            }
            var form = Ac();
            Okut(form, "8690000000028");
            Okut(form, "8690000000028");
            Okut(form, "8690000000011");
            // The payment screen (FormOdemeAl): 50 in cash, the rest by card, then Kapat.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var odeme = Application.OpenForms.OfType<FormOdemeAl>().FirstOrDefault(f => f.Visible);
                if (odeme == null) return;
                // The timer stops itself as soon as the payment screen is visible, so the steps
                // below run only once.
                timer.Stop();
                var tahsil = Private.Get<Control>(odeme, "textEditTahsilEdilen");
                tahsil.Text = 50m.ToString();
                Private.Call(odeme, "simpleButtonNakit_Click", odeme, EventArgs.Empty);
                // After the 50 in cash, the collected amount is set to whatever the payment
                // screen's total box shows. With two milks and one bread, 72.30 − 50 leaves 22.30
                // for the card.
                tahsil.Text = Private.Get<Control>(odeme, "textEditToplam").Text;
                Private.Call(odeme, "simpleButtonKredikarti_Click", odeme, EventArgs.Empty);
                Private.Call(odeme, "simpleButtonKapat_Click", odeme, EventArgs.Empty);
            };
            timer.Start();

            // The timer must already be running, because this handler does not return until the
            // payment screen has closed.
            Private.Call(form, "simpleButtonOdemeAl_Click", form, EventArgs.Empty);

            Assert.True(Private.Pump(() => form.IsDisposed));
            using (var db = new Erp_EntitiyEntities())
            {
                Assert.Equal(72.30m, db.Belgeler.Single().GenelToplam);
                Assert.Equal(50m, db.KasaFisleri.Single().Toplam);
                // The card part is checked as the type 2 account movement, and the cash part as
                // the single register receipt.
                Assert.Equal(22.30m, db.CariHareketFisleri.Single(f => f.Turu == 2).Tutar);
            }
        }

        [Fact]
        public void FreeOfCharge_TakesTheLineShownInAFilteredList()
        {
            var form = Ac();
            Okut(form, "8690000000011");
            Okut(form, "8690000000028");
            var liste = Private.Get<DevExpress.XtraGrid.Views.Grid.GridView>(form, "gridViewliste");
            // The newest line stands first in the basket; the list filtered to the bread shows the bread first.
            liste.ActiveFilterString = "[MalzemeAdi] = 'Ekmek'";
            // Row handle 0 is counted in the filtered view, so it points at the bread even though
            // the milk is first in the whole basket.
            liste.FocusedRowHandle = 0;
            Private.Call(form, "simpleButtonBedelsiz_Click_1", form, EventArgs.Empty);
            Assert.Equal(29.90m, decimal.Parse(Private.Get<Control>(form, "labelTotalTl").Text));  // the bread is free, the milk is charged
        }

        [Fact]
        public void ParkedSale_ComesBackWithItsTotal()
        {
            var form = Ac();
            var liste = Private.Get<DevExpress.XtraGrid.Views.Grid.GridView>(form, "gridViewliste");
            // Bread free of charge, milk 1.50 off: 28.40.
            Okut(form, "8690000000011");
            // Only the bread is in the basket here, so row 0 is the bread that is made free.
            liste.FocusedRowHandle = 0;
            Private.Call(form, "simpleButtonBedelsiz_Click_1", form, EventArgs.Empty);
            Okut(form, "8690000000028");
            // The milk was scanned last and so stands first, which puts the 1.50 discount on it: 0
            // + 29.90 − 1.50 = 28.40.
            liste.FocusedRowHandle = 0;
            Private.Call(form, "simpleButtonIndirim_Click_1", form, EventArgs.Empty);
            // The discount amount is typed into the quantity box and confirmed with the keypad's
            // Enter.
            Private.Get<Control>(form, "textBoxMiktar").Text = 1.50m.ToString();
            Private.Call(form, "simpleButtonNumEnter_Click", form, EventArgs.Empty);
            Assert.Equal(28.40m, decimal.Parse(Private.Get<Control>(form, "labelTotalTl").Text));

            // Parks the basket, which leaves the screen empty.
            Private.Call(form, "simpleButtonBekletYeni_Click", form, EventArgs.Empty);
            // With an empty basket the same button lists the parked sales: "Seç ve Aç" opens the first one.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The button is searched for only two levels deep in each open form's controls,
                // and only among visible SimpleButtons.
                var sec = Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()))
                    .OfType<DevExpress.XtraEditors.SimpleButton>().FirstOrDefault(b => b.Text == "Seç ve Aç" && b.Visible);
                if (sec == null) return;
                timer.Stop();
                sec.PerformClick();
            };
            timer.Start();
            Private.Call(form, "simpleButtonBekletYeni_Click", form, EventArgs.Empty);
            // The reopened sale must bring back both the free line and the discount, not just the
            // products.
            Assert.Equal(28.40m, decimal.Parse(Private.Get<Control>(form, "labelTotalTl").Text));

            Nakit(form);
            using (var db = new Erp_EntitiyEntities())
                Assert.Equal(28.40m, db.Belgeler.Single().GenelToplam);
        }

        [Fact]
        public void PriceCheck_ShowsWhatTheSaleCharges()
        {
            // As after a head-office pull: no barcode price, a list price without VAT.
            int cay = Urun("M003", "Çay", "8690000000066", 0m);
            using (var db = new Erp_EntitiyEntities())
            {
                // The price is valid from yesterday to tomorrow, so it applies today whatever the
                // time of day.
                db.Fiyatlar.Add(new Fiyatlar { SirketKodu = "001", MalzemeId = cay, Fiyat = 29.55m, DovizTuru = 1, Aktif = true, BaslangicTarihi = DateTime.Today.AddDays(-1), BitisTarihi = DateTime.Today.AddDays(1) });
                db.SaveChanges();
            }
            var form = Ac();
            string gosterilen = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var fiyatGor = Application.OpenForms.OfType<FormFiyatGorEkrani>().FirstOrDefault(f => f.Visible);
                if (fiyatGor == null) return;
                timer.Stop();
                var kutu = Private.Get<Control>(fiyatGor, "textEditBarkod");
                kutu.Text = "8690000000066";
                Private.Call(fiyatGor, "textEditBarkod_KeyDown", kutu, new KeyEventArgs(Keys.Enter));
                gosterilen = Private.Get<Control>(fiyatGor, "labelControlFiyat").Text;
                fiyatGor.Close();
            };
            timer.Start();
            // Opens the price check screen, which the timer fills in and closes. Only then does
            // the sale screen scan the same barcode.
            Private.Call(form, "simpleButtonFiyatGor_Click", form, EventArgs.Empty);

            Okut(form, "8690000000066");
            // 29.55 plus 10 % VAT.
            Assert.Equal(32.51m.ToString("N2"), Private.Get<Control>(form, "labelTotalTl").Text);
            Assert.Equal(32.51m.ToString("N2") + " TL", gosterilen);
        }

        [Fact]
        public void Receipt_IsPrintedThroughTheDesignWindow_AndDizaynOpensIt()
        {
            var form = Ac();
            // With automatic receipt printing on, paying also prints the receipt.
            Private.Get<DevExpress.XtraEditors.CheckEdit>(form, "checkEditOtoFisYaz").Checked = true;
            Okut(form, "8690000000011");
            Okut(form, "8690000000028");
            // The files that already exist are recorded so that the one new _Print.txt can be
            // found with Except.
            var once = Directory.Exists(TextPrintOutput.Folder) ? Directory.GetFiles(TextPrintOutput.Folder) : new string[0];

            // After the sale FisYaz reads the document's lines and opens the design window with them; its Yazdır prints.
            Nakit(form);
            // The window is looked up again on each call, because it opens and closes during the
            // test.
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
            // The Dizayn handler is called on the new sale screen. The old form is only passed as
            // the sender.
            Private.Call(Application.OpenForms.OfType<FormHizliSatisBarkodv3>().Single(f => f != form), "simpleButtonBaskiOnizleme_Click", form, EventArgs.Empty);
            Assert.Equal(2, Pencere().GelenSerbestTablo.Rows.Count);
            // Closed here because Dispose closes only sale forms.
            Pencere().Close();
        }

        // Delete pressed while the cashier types the sale's note is text, not the "delete line" key: the basket keeps
        // its line.
        [Fact]
        public void DeleteTypedIntoTheNote_KeepsTheBasketLine()
        {
            var form = TekUrunluSepet();
            var not = Private.Get<Control>(form, "memoEditAciklama");
            // The note box only gets focus once the form is active and the message loop has run,
            // hence the Pump before the key is sent.
            form.Activate();
            not.Focus();
            Assert.True(Private.Pump(() => not.Focused));
            // The form-level key handler is called directly with Delete while the focus is in the
            // note.
            Private.Call(form, "FormHizliSatis2_KeyDown", form, new KeyEventArgs(Keys.Delete));
            Assert.Equal(1, Private.Get<DevExpress.XtraGrid.Views.Grid.GridView>(form, "gridViewliste").RowCount);
        }

        /// <summary>
        /// Opens a sale screen whose basket holds a single milk line.
        /// </summary>
        private static FormHizliSatisBarkodv3 TekUrunluSepet()
        {
            var form = Ac();
            Okut(form, "8690000000028");
            return form;
        }
    }
}
