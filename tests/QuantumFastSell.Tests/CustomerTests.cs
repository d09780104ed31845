using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using ErpEntityLibrary;
using ObdaRia;
using Xunit;

namespace QuantumFastSell.Tests
{
    // 004's customers: the picker the sale and payment screens open returns the chosen customer, and the customer
    // card saves a new customer, updates an existing one, keeps what it loaded and refuses a code already taken.
    public class CustomerTests
    {
        private readonly int ahmetId, mehmetId;

        public CustomerTests()
        {
            Database.Clear("CariBankaHesaplari", "CariHesapGaleriResimleri", "CariResimleri", "CariDokumanBelge", "CariHareketleri", "Cariler", "OzelRehber");
            FormMenu.SirketNo = "001";
            FormMenu.AktifSirket = new Sirketler { SirketKodu = "001", Yıl = 2026 };
            FormMenu.AktifKullanici = new Kullanicilar { ID = 1, KullaniciAdi = "admin", AdiSoyadi = "Yönetici", AdminYetki = true };
            using (var db = new Erp_EntitiyEntities())
            {
                var ahmet = new Cari { Kodu = "120-001", Adi = "Ahmet Yılmaz", Tel1 = "02121112233", SirketKodu = "001", Aktif = true, EklemeZamani = DateTime.Now, DuzeltmeZamani = DateTime.Now };
                var mehmet = new Cari { Kodu = "120-002", Adi = "Mehmet Kaya", SirketKodu = "001", Aktif = true, EklemeZamani = DateTime.Now, DuzeltmeZamani = DateTime.Now };
                db.Cariler.AddRange(new[] { ahmet, mehmet });
                db.SaveChanges();
                ahmetId = ahmet.CariId;
                mehmetId = mehmet.CariId;
            }
        }

        [Fact]
        public void Picker_ReturnsTheChosenCustomersId()
        {
            // Seç at once takes the first customer, focused on opening; moved to Mehmet's row it takes Mehmet.
            Assert.Equal(ahmetId, Sec(null));
            Assert.Equal(mehmetId, Sec("Mehmet Kaya"));
        }

        // Opens the picker as the sale screens do and, once it is shown, focuses the named customer's row (null: stays
        // where it opened) and presses Seç.
        private static int Sec(string adi)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var picker = Application.OpenForms.OfType<FormCariler>().FirstOrDefault(f => f.Visible);
                if (picker == null) return;
                timer.Stop();
                var grid = Private.Get<GridView>(picker, "gridViewliste");
                if (adi != null)
                    grid.FocusedRowHandle = Enumerable.Range(0, grid.RowCount).Single(h => (string)grid.GetRowCellValue(h, "Adi") == adi);
                Private.Get<SimpleButton>(picker, "buttonSecveKapat").PerformClick();
            };
            timer.Start();
            return FormCariler.ShowBox("Cari Seç", true);
        }

        [Fact]
        public void Card_SavesNewUpdatesExistingAndRefusesATakenCode()
        {
            int yeniId = Kaydet(0, "120-003", "Ayşe Demir", form => Private.Get<TextEdit>(form, "textEditTel1").Text = "05321234567");
            using (var db = new Erp_EntitiyEntities())
            {
                var yeni = db.Cariler.Single(c => c.CariId == yeniId);
                Assert.Equal(new[] { "120-003", "Ayşe Demir", "05321234567", "001" }, new[] { yeni.Kodu, yeni.Adi, yeni.Tel1, yeni.SirketKodu });
            }

            Assert.Equal(ahmetId, Kaydet(ahmetId, "120-001", "Ahmet Yılmaz Ltd."));
            using (var db = new Erp_EntitiyEntities())
            {
                var ahmet = db.Cariler.Single(c => c.CariId == ahmetId);
                Assert.Equal(new[] { "Ahmet Yılmaz Ltd.", "02121112233" }, new[] { ahmet.Adi, ahmet.Tel1 });  // what the card loaded stays
            }

            var seen = Private.AnswerMessages();
            Assert.Equal(0, Kaydet(0, "120-002", "Başka Mehmet"));
            Assert.Equal(new[] { "120-002 Kodlu Cari Zaten Var!" }, seen);
            using (var db = new Erp_EntitiyEntities())
                Assert.Equal(3, db.Cariler.Count());
        }

        [Fact]
        public void Card_KeepsTheStoredEmailAndDays_WhenTypeAndRouteDayAreEmpty()
        {
            // The card loads and saves back every field: an e-mail stored without a company type, and shipment and
            // notice days stored without a route day, are still there after a save.
            using (var db = new Erp_EntitiyEntities())
            {
                var ahmet = db.Cariler.Single(c => c.CariId == ahmetId);
                ahmet.EmailBform = "ahmet@ornek.com";
                ahmet.SevkGunu = 2;
                ahmet.BildirimGunu = 3;
                db.SaveChanges();
            }
            Kaydet(ahmetId, "120-001", "Ahmet Yılmaz");
            using (var db = new Erp_EntitiyEntities())
            {
                var ahmet = db.Cariler.Single(c => c.CariId == ahmetId);
                Assert.Equal("ahmet@ornek.com", ahmet.EmailBform);
                Assert.Equal(new int?[] { null, 2, 3 }, new[] { ahmet.RutGunu, ahmet.SevkGunu, ahmet.BildirimGunu });
            }
        }

        // The gallery's "Sil" on a picture that is not the account's main one deletes that picture and leaves the main
        // one marked.
        [Fact]
        public void Gallery_DeletingAnotherPicture_KeepsTheMainOne()
        {
            int ana, diger;
            using (var db = new Erp_EntitiyEntities())
            {
                var a = db.CariHesapGaleriResimleri.Add(new CariHesapGaleriResimleri { CariId = ahmetId, AnaResim = true, GrupAdi = "Dükkan", SirketKodu = "001" });
                var d = db.CariHesapGaleriResimleri.Add(new CariHesapGaleriResimleri { CariId = ahmetId, AnaResim = false, GrupAdi = "Vitrin", SirketKodu = "001" });
                db.SaveChanges();
                ana = a.ID;
                diger = d.ID;
            }
            using (var form = Ac(ahmetId))
            {
                var galeri = Private.Get<DevExpress.XtraGrid.Views.Base.ColumnView>(form, "winExplorerView1");
                galeri.FocusedRowHandle = Enumerable.Range(0, galeri.RowCount).Single(i => (int)galeri.GetRowCellValue(i, "ID") == diger);
                Private.AnswerMessages();
                Private.Call(form, "simpleButtonResimSil_Click", form, EventArgs.Empty);
            }
            using (var db = new Erp_EntitiyEntities())
                Assert.Equal(new[] { (ana, true) }, db.CariHesapGaleriResimleri.ToList().Select(r => (r.ID, r.AnaResim)));
        }

        // On the card, the camera closed without a picture keeps the picture shown, and "Banka Hesabını Sil" on a bank
        // row that another till has deleted meanwhile does nothing.
        [Fact]
        public void Card_CameraClosedWithoutAPicture_AndABankRowDeletedMeanwhile_ChangeNothing()
        {
            using (var db = new Erp_EntitiyEntities())
            {
                db.CariBankaHesaplari.Add(new CariBankaHesaplari { CariId = ahmetId, BankaAdi = "Ziraat", BankaHesapNo = 123 });
                db.SaveChanges();
            }
            using (var form = Ac(ahmetId))
            {
                var resim = Private.Get<PictureBox>(form, "pictureBox1");
                resim.Image = new System.Drawing.Bitmap(4, 4);
                // the camera stand-in's own "no camera" box is closed as a user would
                var kapat = new Timer { Interval = 100 };
                kapat.Tick += (s, e) => { foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Visible).ToList()) f.Close(); };
                kapat.Start();
                try { Private.Call(form, "simpleButton1_Click", form, EventArgs.Empty); }
                finally { kapat.Stop(); }
                Assert.NotNull(resim.Image);

                Database.Clear("CariBankaHesaplari");
                var bankalar = Private.Get<GridView>(form, "gridViewBankaHesaplari");
                bankalar.FocusedRowHandle = 0;
                Private.Call(form, "bankaSilToolStripMenuItem_Click", form, EventArgs.Empty);
                Assert.Equal("Ziraat", bankalar.GetRowCellValue(0, "BankaAdi"));
            }
        }

        // Opens the card of the customer as the till does, with Turkish dates (README: LANG=tr_TR.UTF-8).
        private static FormCariYeni Ac(int cariId) => Turkce(() =>
        {
            var form = new FormCariYeni { gelenid = cariId };
            Private.Call(form, "FormCariYeni_Load", form, EventArgs.Empty);
            return form;
        });

        // Opens the card for the customer (0: a new one), types the code and name, and saves it; Kaydet gives the saved
        // CariId, 0 when it refused. The till runs with Turkish dates (README: LANG=tr_TR.UTF-8), which the card reads.
        private static int Kaydet(int cariId, string kodu, string adi, Action<FormCariYeni> doldur = null) => Turkce(() => KartiKaydet(cariId, kodu, adi, doldur));

        // Runs the card's code with the till's Turkish culture and puts the test thread's culture back.
        private static T Turkce<T>(Func<T> calistir)
        {
            var kultur = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("tr-TR");
            try
            {
                return calistir();
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = kultur;
            }
        }

        private static int KartiKaydet(int cariId, string kodu, string adi, Action<FormCariYeni> doldur)
        {
            using (var form = new FormCariYeni { gelenid = cariId })
            {
                Private.Call(form, "FormCariYeni_Load", form, EventArgs.Empty);
                Private.Get<TextEdit>(form, "textEditKodu").Text = kodu;
                Private.Get<TextEdit>(form, "textEditAdi").Text = adi;
                doldur?.Invoke(form);
                return (int)Private.Call(form, "Kaydet");
            }
        }
    }
}
