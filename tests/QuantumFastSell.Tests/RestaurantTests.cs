using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using ErpEntityLibrary;
using ObdaRia;
using ObdaRia.ModulEdevlet;
using ObdaRia.Restaurant;
using Xunit;

namespace QuantumFastSell.Tests
{
    // 004's restaurant: a table opened from the overview shows its bill lines and totals, and the lines not yet sent
    // to the kitchen are printed as one kitchen order and marked sent; a kitchen product added to the bill queues its
    // kitchen print; a cash close with the e-receipt prints it; a booking is saved from the reservations screen; a line
    // moved to another table keeps its treat; the dashboard counts open tables.
    public class RestaurantTests
    {
        private int masaId, adisyonId;

        // Table "Masa 5" with an open bill: Adana 2 x 250 (already sent to the kitchen), Ayran 2 x 30, a treat tea
        // (ikram, left out of the totals); and a closed bill of the same table whose line counts nowhere.
        public RestaurantTests()
        {
            Database.Clear("RestaurantAdisyonDetay", "RestaurantAdisyonlar", "RestaurantMasalar", "Malzemeler", "RestaurantYazdirmalari", "RestaurantYazicilar", "ReportsLayout", "RestaurantParametreleri", "Kullanicilar", "Sirketler",
                "RestaurantRezervasyonlari", "Cariler", "NumaraSablonu", "BelgeDetaylari", "Belgeler", "EAdisyon");
            FormMenu.SirketNo = "001";
            FormMenu.OndegerAmbarKodu = "01";
            FormMenu.AktifSirket = new Sirketler { SirketKodu = "001" };
            FormMenu.AktifKullanici = new Kullanicilar { ID = 1, KullaniciAdi = "admin", AdiSoyadi = "Yönetici", AdminYetki = true };
            FormMenu.HerMasadaGarsonSecilsin = FormMenu.RestaurantKisiVeGarsonSecimiAktif = false;
            using (var db = new Erp_EntitiyEntities())
            {
                var masa = new RestaurantMasalar { Adi = "Masa 5", No = 5, AmbarKodu = "01", GrupKodu = "Salon", SirketKodu = "001" };
                var adana = new Malzeme { Kodu = "ADN", Adi = "Adana Kebap", Aktif = true, RestaurantUrunu = true, SirketKodu = "001", DuzeltmeZamani = DateTime.Now, EklemeZamani = DateTime.Now };
                var ayran = new Malzeme { Kodu = "AYR", Adi = "Ayran", Aktif = true, RestaurantUrunu = true, SirketKodu = "001", DuzeltmeZamani = DateTime.Now, EklemeZamani = DateTime.Now };
                var cay = new Malzeme { Kodu = "CAY", Adi = "Çay", Aktif = true, RestaurantUrunu = true, SirketKodu = "001", DuzeltmeZamani = DateTime.Now, EklemeZamani = DateTime.Now };
                db.RestaurantMasalar.Add(masa);
                db.Malzemeler.AddRange(new[] { adana, ayran, cay });
                db.SaveChanges();
                var acik = new RestaurantAdisyonlar { MasaId = masa.Id, AcilisZaman = DateTime.Now.AddMinutes(-20), AdisyonAcanKullaniciAdi = "Yönetici", KisiSayisi = 2, Kapatildi = false };
                var kapali = new RestaurantAdisyonlar { MasaId = masa.Id, AcilisZaman = DateTime.Now.AddHours(-3), KapanisZaman = DateTime.Now.AddHours(-2), Kapatildi = true };
                db.RestaurantAdisyonlar.AddRange(new[] { acik, kapali });
                db.SaveChanges();
                db.RestaurantAdisyonDetay.AddRange(new[]
                {
                    new RestaurantAdisyonDetay { AdisyonId = acik.Id, MalzemeId = adana.MalzemeId, Miktar = 2, Fiyat = 250, KdvOran = 10, KdvTutar = 45.45m, Genel = 500, MutfakYazildi = true, EklemeZamani = DateTime.Now },
                    new RestaurantAdisyonDetay { AdisyonId = acik.Id, MalzemeId = ayran.MalzemeId, Miktar = 2, Fiyat = 30, KdvOran = 10, KdvTutar = 5.45m, Genel = 60, MutfakYazildi = false, EklemeZamani = DateTime.Now },
                    new RestaurantAdisyonDetay { AdisyonId = acik.Id, MalzemeId = cay.MalzemeId, Miktar = 1, Fiyat = 15, Genel = 15, IkramEdildi = true, EklemeZamani = DateTime.Now },
                    new RestaurantAdisyonDetay { AdisyonId = kapali.Id, MalzemeId = cay.MalzemeId, Miktar = 3, Fiyat = 15, Genel = 45, EklemeZamani = DateTime.Now },
                });
                db.SaveChanges();
                masaId = masa.Id;
                adisyonId = acik.Id;
            }
        }

        [Fact]
        public void TableOpenedFromTheOverview_ListsItsBillLinesAndTotals()
        {
            using (var menu = new FormRestaurantAdisyonMenu())
            {
                Private.Call(menu, "MasaAc", masaId);
                var adisyon = Application.OpenForms.OfType<FormRestaurantAdisyonYeni>().Single(f => f.GelenMasaId == masaId);
                try
                {
                    var grid = Private.Get<GridView>(adisyon, "gridViewliste");
                    Assert.True(Private.Pump(() => grid.RowCount == 3));
                    Assert.Equal(new[] { "Adana Kebap", "Ayran", "Çay" }, Enumerable.Range(0, 3).Select(i => grid.GetRowCellValue(i, "MalzemeAdi")));
                    Assert.Equal(60m, grid.GetRowCellValue(1, "Genel"));
                    Assert.Equal(560m.ToString("N2"), Private.Get<Control>(adisyon, "labelTotalTl").Text);
                    Assert.Equal(560m.ToString("N2"), Private.Get<Control>(adisyon, "labelTotalTlMasa").Text);
                    Assert.Equal("Masa 5", Private.Get<Control>(adisyon, "labelMasa").Text);
                    // The table's open bill is listed as a card with its own total.
                    var kart = Private.Get<Control>(adisyon, "flowLayoutPanelAdisyonlar").Controls.OfType<UserControlAdisyonItem>().Single();
                    Assert.Equal(adisyonId, kart.AdisyonId);
                    Assert.Equal(560m.ToString("N2"), kart.Tutar);  // all its lines but the treat
                    using (var db = new Erp_EntitiyEntities())
                        Assert.True(db.RestaurantAdisyonlar.Single(a => a.Id == adisyonId).MasaAdisyonPcdeAcik);
                }
                finally { adisyon.Dispose(); }
            }
        }

        // "Seçili Ürünü Taşı": the focused line's whole quantity goes to the table picked in FormMasaSecimi, whose cards
        // show each table's open total.
        [Fact]
        public void SelectedLine_MovesToTheTablePicked()
        {
            int hedefId;
            using (var db = new Erp_EntitiyEntities())
            {
                var hedef = db.RestaurantMasalar.Add(new RestaurantMasalar { Adi = "Masa 6", No = 6, AmbarKodu = "01", GrupKodu = "Salon", SirketKodu = "001" });
                db.RestaurantAdisyonDetay.Single(d => d.AdisyonId == adisyonId && d.Fiyat == 30).Net = 54.55m;  // a till's line has its net
                db.SaveChanges();
                hedefId = hedef.Id;
            }
            string tutar = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The quantity, the table card, "Evet" to its confirmation and the closing message.
                var f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible);
                if (f is FormMiktarDegistir miktar)
                {
                    Private.Get<Control>(miktar, "textEditMiktar").Text = "2";
                    Private.Call(miktar, "simpleButtonTamam_Click", miktar, EventArgs.Empty);
                }
                else if (f is FormMasaSecimi secim && tutar == null)
                {
                    var kartlar = Private.Get<Control>(secim, "flowLayoutPanelMasalar").Controls.OfType<UserControlTableItem>().ToList();
                    tutar = kartlar.Single(k => k.MasaId == masaId).Tutar;
                    var hedef = kartlar.Single(k => k.MasaId == hedefId);
                    // after this tick: the card's own confirmation box waits for the next one
                    secim.BeginInvoke(new Action(() => Private.Call(secim, "MasaItem_Click", hedef, EventArgs.Empty)));
                }
                else if (f != null && f.GetType().Name == "FormMesaj")
                {
                    Private.Set(f, "sonuc", "1");
                    f.DialogResult = DialogResult.OK;
                    f.Close();
                }
            };
            using (var menu = new FormRestaurantAdisyonMenu())
            {
                Private.Call(menu, "MasaAc", masaId);
                var adisyon = Application.OpenForms.OfType<FormRestaurantAdisyonYeni>().Single(f => f.GelenMasaId == masaId);
                try
                {
                    var grid = Private.Get<GridView>(adisyon, "gridViewliste");
                    Assert.True(Private.Pump(() => grid.RowCount == 3));
                    grid.FocusedRowHandle = 1;  // Ayran, 2 x 30
                    timer.Start();
                    Private.Call(adisyon, "seçiliÜrünTaşıToolStripMenuItem_Click", adisyon, EventArgs.Empty);
                }
                finally { timer.Stop(); adisyon.Dispose(); }
            }
            Assert.Equal(575m.ToString("N2"), tutar);
            using (var db = new Erp_EntitiyEntities())
            {
                var ayran = db.Malzemeler.Single(m => m.Kodu == "AYR").MalzemeId;
                var satir = db.RestaurantAdisyonDetay.Single(d => d.MalzemeId == ayran);
                Assert.Equal(hedefId, db.RestaurantAdisyonlar.Single(a => a.Id == satir.AdisyonId).MasaId);
                Assert.Equal(2m, satir.Miktar);
            }
        }

        [Fact]
        public void KitchenOrder_PrintsTheUnsentLines_MarksThemSent_ThenHasNothingLeft()
        {
            var once = Directory.Exists(DevExpress.XtraPrinting.TextPrintOutput.Folder) ? Directory.GetFiles(DevExpress.XtraPrinting.TextPrintOutput.Folder) : new string[0];

            Assert.True(FormRestaurantYazidrmaGorevleri.UrunYazdir(0, masaId, false, false, "Ali"));

            var fis = Directory.GetFiles(DevExpress.XtraPrinting.TextPrintOutput.Folder).Except(once).Single();
            Assert.EndsWith("_MutfakFisi_Print.txt", fis);
            var metin = File.ReadAllText(fis);
            Assert.Contains("Parameter MasaAdi = Masa 5", metin);
            Assert.Contains("Ayran", metin);
            Assert.Contains("Çay", metin);
            Assert.DoesNotContain("Adana", metin);
            using (var db = new Erp_EntitiyEntities())
            {
                var satirlar = db.RestaurantAdisyonDetay.Where(d => d.AdisyonId == adisyonId).ToList();
                Assert.All(satirlar, d => Assert.True(d.MutfakYazildi));
                Assert.Equal(2, satirlar.Count(d => d.MutfakYazdiran == "Ali"));
                Assert.Equal(masaId, db.RestaurantYazdirmalari.Single().YazdirilacakBelgeId);
            }

            once = Directory.GetFiles(DevExpress.XtraPrinting.TextPrintOutput.Folder);
            Assert.False(FormRestaurantYazidrmaGorevleri.UrunYazdir(0, masaId, false, false, "Ali"));
            Assert.Equal(once.Length, Directory.GetFiles(DevExpress.XtraPrinting.TextPrintOutput.Folder).Length);
        }

        // A product the back office marks for the kitchen queues an unprinted kitchen job for the table on the
        // product's printer as it is added to the bill; the print service prints it later.
        [Fact]
        public void KitchenProductAddedToTheBill_QueuesItsKitchenPrint()
        {
            int kola;
            Database.Clear("Fiyatlar");
            using (var db = new Erp_EntitiyEntities())
            {
                var m = db.Malzemeler.Add(new Malzeme { Kodu = "KOL", Adi = "Kola", Aktif = true, RestaurantUrunu = true, Turu = 4, RestaurantMutfakYazdirma = true, RestaurantYazicisi = "Mutfak", SirketKodu = "001", DuzeltmeZamani = DateTime.Now, EklemeZamani = DateTime.Now });
                db.SaveChanges();
                kola = m.MalzemeId;
                db.Fiyatlar.Add(new Fiyatlar { SirketKodu = "001", MalzemeId = kola, VaryantTablosuId = 0, DovizTuru = 1, Fiyat = 40, Aktif = true, BaslangicTarihi = DateTime.Today.AddDays(-1), BitisTarihi = DateTime.Today.AddDays(1) });
                db.SaveChanges();
            }
            using (var menu = new FormRestaurantAdisyonMenu())
            {
                Private.Call(menu, "MasaAc", masaId);
                var adisyon = Application.OpenForms.OfType<FormRestaurantAdisyonYeni>().Single(f => f.GelenMasaId == masaId);
                try
                {
                    Assert.True(Private.Pump(() => Private.Get<GridView>(adisyon, "gridViewliste").RowCount == 3));
                    adisyon.UrunEkle(kola, 1, false, false, 0);
                    using (var db = new Erp_EntitiyEntities())
                    {
                        var is_ = db.RestaurantYazdirmalari.Single();
                        Assert.Equal((2, masaId, "Mutfak", false, (DateTime?)null), (is_.YazdirilacakBelgeTuru, is_.YazdirilacakBelgeId, is_.YaziciAdi, is_.Basarili, is_.BasariliZamani));
                    }
                }
                finally { adisyon.Dispose(); }
            }
        }

        // Closing the bill in cash with its "E-Adisyon" box ticked (the company issues e-receipts) numbers the document
        // from the e-receipt template and prints the e-receipt with the bill's lines and total for the default
        // customer, who has no company type; the bill is marked printed. The test host's folder has no Dizaynlar, so
        // the receipt prints its bound data without the layout (the message saying so is answered). A returned Ayran is
        // neither in the total nor among the document's lines, and the e-receipt's record is kept.
        [Fact]
        public void CashCloseWithEAdisyon_PrintsTheEReceipt_AndMarksTheBillPrinted()
        {
            FormMenu.AktifSirket.EAdisyonKullanicisi = true;
            FormMenu.OnTanimliCari = "PRK";
            using (var db = new Erp_EntitiyEntities())
            {
                var ayran = db.Malzemeler.Single(m => m.Kodu == "AYR").MalzemeId;
                db.RestaurantAdisyonDetay.Add(new RestaurantAdisyonDetay { AdisyonId = adisyonId, MalzemeId = ayran, Miktar = 0, IadeMiktari = 1, Fiyat = 30, KdvOran = 10, Genel = 0, IndirimTutar = 30, IadeEdildi = true, EklemeZamani = DateTime.Now });
                db.Cariler.Add(new Cari { Kodu = "PRK", Adi = "Perakende Müşteri", Aktif = true, SirketKodu = "001", DuzeltmeZamani = DateTime.Now, EklemeZamani = DateTime.Now });
                db.NumaraSablonu.Add(new NumaraSablonu { SirketKodu = "001", BolumKodu = "-1", ModulNo = 5, Islemtipi = 15, No = 0, Onek = "EAD2026", Uzunluk = 16 });
                db.SaveChanges();
            }
            var once = Directory.Exists(DevExpress.XtraPrinting.TextPrintOutput.Folder) ? Directory.GetFiles(DevExpress.XtraPrinting.TextPrintOutput.Folder) : new string[0];
            using (var menu = new FormRestaurantAdisyonMenu())
            {
                Private.Call(menu, "MasaAc", masaId);
                var adisyon = Application.OpenForms.OfType<FormRestaurantAdisyonYeni>().Single(f => f.GelenMasaId == masaId);
                try
                {
                    Assert.True(Private.Pump(() => Private.Get<GridView>(adisyon, "gridViewliste").RowCount == 4));
                    Private.AnswerMessages();
                    Private.Call(adisyon, "Kaydet", 1, null);
                }
                finally { adisyon.Dispose(); FormMenu.OnTanimliCari = null; }
            }
            var metin = Directory.GetFiles(DevExpress.XtraPrinting.TextPrintOutput.Folder).Except(once).Select(File.ReadAllText).Single(t => t.Contains("Data source: MatbuBelge"));
            Assert.Contains("No: EAD2026000000001", metin);
            Assert.Contains("CariAdi: Perakende Müşteri", metin);
            Assert.Contains("GenelToplam: " + Convert.ToString(575.00000m), metin);
            Assert.Contains("[BelgeDetaylari] 3 rows", metin);
            Assert.Contains("| Adana Kebap |", metin);
            Assert.Contains("| Ayran |", metin);
            using (var db = new Erp_EntitiyEntities())
            {
                var kapanan = db.RestaurantAdisyonlar.Single(a => a.Id == adisyonId);
                Assert.Equal((true, "E-Adisyon", "EAD2026000000001"), (kapanan.AdisyonYazildi == true, kapanan.AdisyonYazdiran, kapanan.EAdsiyonNo));
                var e = db.EAdisyon.Single();
                Assert.Equal(("EAD2026000000001", "Perakende Müşteri", true), (e.No, e.AliciUnvani, e.Yazdirildi));
            }
        }

        // A bill closed to a document with no stored customer and a foreign currency without a rate prints its
        // e-receipt with the amount in words; printed again, it keeps the one e-receipt record and its UUID.
        [Fact]
        public void EReceiptWithoutCustomerOrRate_IsPrinted_AndKeepsItsRecordWhenPrintedAgain()
        {
            using (var db = new Erp_EntitiyEntities())
            {
                var belge = db.Belgeler.Add(new Belgeler { No = "EAD2026000000042", Turu = 7, Tarih = DateTime.Now, CariId = 0, Brut = 575, GenelToplam = 575, DovizTuru = 2, SirketKodu = "001" });
                db.SaveChanges();
                var adisyon = db.RestaurantAdisyonlar.Single(a => a.Id == adisyonId);
                adisyon.KapanisZaman = DateTime.Now;
                adisyon.KapanisBelgeId = belge.BelgeId;
                db.SaveChanges();
            }
            var once = Directory.Exists(DevExpress.XtraPrinting.TextPrintOutput.Folder) ? Directory.GetFiles(DevExpress.XtraPrinting.TextPrintOutput.Folder) : new string[0];
            Private.AnswerMessages();
            new EDonusum().MakbuzBasMatbu(adisyonId, false, false);
            string uuid;
            using (var db = new Erp_EntitiyEntities())
                uuid = db.EAdisyon.Single(e => e.No == "EAD2026000000042" && e.Yazdirildi).UUID;
            Private.AnswerMessages();
            new EDonusum().MakbuzBasMatbu(adisyonId, false, false);
            using (var db = new Erp_EntitiyEntities())
                Assert.Equal(uuid, db.EAdisyon.Single().UUID);
            var metin = Directory.GetFiles(DevExpress.XtraPrinting.TextPrintOutput.Folder).Except(once).Select(File.ReadAllText).First(t => t.Contains("Data source: MatbuBelge"));
            Assert.Contains("EfaturaYazdirmaAlaniEttn: " + uuid, metin);
            Assert.Contains("TutarYaziIle: " + Kutuphanem.stringislem.YaziyaCevirYeni(575m), metin);
        }

        // "Seçili Ürünü Taşı" of the treat tea (no net or tax stored) to a table whose bill has a charged tea: the tea
        // arrives as a treat line of its own, and the charged tea stays as it was.
        [Fact]
        public void TreatLineMoved_StaysATreat_BesideTheChargedLineOfTheSameProduct()
        {
            int hedefMasaId, hedefAdisyonId, cay, ikramId;
            using (var db = new Erp_EntitiyEntities())
            {
                cay = db.Malzemeler.Single(m => m.Kodu == "CAY").MalzemeId;
                ikramId = db.RestaurantAdisyonDetay.Single(d => d.AdisyonId == adisyonId && d.IkramEdildi == true).Id;
                var hedef = db.RestaurantMasalar.Add(new RestaurantMasalar { Adi = "Masa 6", No = 6, AmbarKodu = "01", GrupKodu = "Salon", SirketKodu = "001" });
                db.SaveChanges();
                var hedefAdisyon = db.RestaurantAdisyonlar.Add(new RestaurantAdisyonlar { MasaId = hedef.Id, AcilisZaman = DateTime.Now, KisiSayisi = 1, Kapatildi = false });
                db.SaveChanges();
                db.RestaurantAdisyonDetay.Add(new RestaurantAdisyonDetay { AdisyonId = hedefAdisyon.Id, MalzemeId = cay, Miktar = 1, Fiyat = 15, Net = 15, KdvTutar = 0, Genel = 15, EklemeZamani = DateTime.Now });
                db.SaveChanges();
                hedefMasaId = hedef.Id;
                hedefAdisyonId = hedefAdisyon.Id;
            }
            Private.Set(typeof(FormRestaurantAdisyonYeni), "UrunTasiMalzemeId", (int?)cay);
            Private.Set(typeof(FormRestaurantAdisyonYeni), "UrunTasiMiktar", (decimal?)1);
            Private.Set(typeof(FormRestaurantAdisyonYeni), "UrunTasiDetayId", (int?)ikramId);
            var mesajlar = Private.AnswerMessages();
            FormRestaurantAdisyonYeni.UrunTasiMasayaAktar(hedefMasaId);
            Assert.StartsWith("Başarıyla tamamlandı!", mesajlar.Single());
            using (var db = new Erp_EntitiyEntities())
            {
                var satirlar = db.RestaurantAdisyonDetay.Where(d => d.AdisyonId == hedefAdisyonId).OrderBy(d => d.Id).ToList();
                Assert.Equal(2, satirlar.Count);
                Assert.Equal((1m, 15m, false), (satirlar[0].Miktar.Value, satirlar[0].Genel.Value, satirlar[0].IkramEdildi == true));
                Assert.Equal((1m, true), (satirlar[1].Miktar.Value, satirlar[1].IkramEdildi == true));
                Assert.False(db.RestaurantAdisyonDetay.Any(d => d.Id == ikramId));
            }
        }

        // The reservations screen shows its whole list above the tracking tabs docked at its bottom.
        [Fact]
        public void ReservationsScreen_ShowsItsListAboveTheTrackingTabs()
        {
            using (var form = new FormRestaurantRezervasyonlar())
            {
                form.Show();
                var liste = Private.Get<Control>(form, "grid");
                var sekmeler = Private.Get<Control>(form, "tabTakip");
                Assert.True(liste.Bottom <= sekmeler.Top, liste.Bounds + " / " + sekmeler.Bounds);
            }
        }

        // The dashboard counts a table with two open bills as one open table, and the closed tables as the rest.
        [Fact]
        public void Dashboard_CountsATableWithTwoOpenBillsOnce()
        {
            using (var db = new Erp_EntitiyEntities())
            {
                db.RestaurantAdisyonlar.Add(new RestaurantAdisyonlar { MasaId = masaId, AcilisZaman = DateTime.Now, KisiSayisi = 1, Kapatildi = false });
                db.SaveChanges();
            }
            var sonuc = new RestaurantIstatistikServisi().HesaplaAsync("01", "001").Result;
            Assert.Equal((1, 1, 0), (sonuc.ToplamMasaSayisi, sonuc.AcikMasaSayisi, sonuc.KapaliMasaSayisi));
        }

        // A booking with the guest's phone number is saved from the reservations screen with the guest count typed
        // into its box.
        [Fact]
        public void BookingWithAPhoneNumber_IsSavedWithTheTypedGuestCount()
        {
            using (var form = new FormRestaurantRezervasyonlar())
            {
                form.Show();
                Private.Get<TextEdit>(form, "textAdi").Text = "Ayşe";
                Private.Get<TextEdit>(form, "textTelefon").Text = "05321234567";
                Private.Get<LookUpEdit>(form, "comboMasa").EditValue = masaId;
                Private.Get<DateEdit>(form, "dateRezervasyon").DateTime = DateTime.Today.AddDays(1);
                Private.Get<SpinEdit>(form, "numYetiskin").Controls.OfType<TextBox>().Single().Text = "3";
                var mesajlar = Private.AnswerMessages();
                Private.Call(form, "Kaydet");
                Assert.Equal("Rezervasyon kaydedildi.", mesajlar.Single());
            }
            using (var db = new Erp_EntitiyEntities())
            {
                var r = db.RestaurantRezervasyonlari.Single();
                Assert.Equal(("05321234567", 3, 3), (r.MusteriTelefon, r.YetiskinSayisi, r.KisiSayisi));
            }
        }
    }
}
