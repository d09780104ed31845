using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ErpEntityLibrary;
using ObdaRia;
using Xunit;

namespace QuantumFastSell.Tests
{
    // 004's quick sale (FormHizliSatisBarkodYeni, SatisModu=1) on a till that has not pulled from head office yet: the
    // screen finds no exchange rate, says so, and opens Bilgi Al itself; after the pull it is ready to sell.
    public class QuickSaleTests
    {
        [Fact]
        public void FreshTill_PullsFromHeadOffice_ThenHasItsPaymentRows()
        {
            Database.Clear("DovizKurlari", "PerakendeOdemeTipleri", "OdemeTipleri");
            FormMenu.SirketNo = "001";
            FormMenu.BolumNo = "0";
            FormMenu.OndegerAmbarKodu = "01";
            FormMenu.SatisModu = 1;
            FormMenu.AktifKullanici = new Kullanicilar { ID = 1, KullaniciAdi = "admin", AdiSoyadi = "Kasiyer" };
            var mesajlar = new List<string>();
            bool baslatildi = false;
            // The cashier: "Tamam" to the message, "İptal" to the settings password, "Bilgi Al", then "Kapat".
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    if (f is FormMesaj)
                    {
                        mesajlar.Add(Private.Get<TextBox>(f, "textBoxMesaj").Text);
                        Private.Set(f, "sonuc", "1");
                        f.DialogResult = DialogResult.OK;
                    }
                    else if (f.Text == "Admin Parolası")
                        f.DialogResult = DialogResult.Cancel;
                    else if (f is FormBilgiAl && !baslatildi)
                    {
                        baslatildi = true;
                        Private.Call(f, "simpleButtonBilgiAl_Click", f, EventArgs.Empty);
                    }
                    else if (f is FormBilgiAl && mesajlar.Any(m => m.Contains("Başarıyla")))
                        f.Close();
                }
            };
            timer.Start();

            using (var form = new FormHizliSatisBarkodYeni())
            {
                form.Show();
                timer.Stop();
                Assert.StartsWith("Döviz Kuru Bulunamadı", mesajlar.First());
                Assert.Contains(mesajlar, m => m.Contains("Bilgi Alma İşlemi Başarıyla Tamamlandı"));
                // The head office's payment types for the warehouse: cash, card, meal card, cash USD.
                var odemeler = Private.Get<System.Collections.IList>(form, "odemekalemleri");
                Assert.Equal(4, odemeler.Count);
            }
        }

        [Fact]
        public void FreshTill_WhoseCashierClosesBilgiAl_IsToldOnceAndOpens()
        {
            Database.Clear("DovizKurlari", "PerakendeOdemeTipleri", "OdemeTipleri");
            FormMenu.SirketNo = "001";
            FormMenu.BolumNo = "0";
            FormMenu.OndegerAmbarKodu = "01";
            FormMenu.SatisModu = 1;
            FormMenu.AktifKullanici = new Kullanicilar { ID = 1, KullaniciAdi = "admin", AdiSoyadi = "Kasiyer" };
            var mesajlar = new List<string>();
            bool cekildi = false;
            // The cashier answers the message, cancels the settings password and closes Bilgi Al without pulling. The
            // opening screen runs its totals twice and tells once each time; should a third message come (the same
            // totals asking again), the pull is made then, so that the screen can open.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    if (f is FormMesaj)
                    {
                        mesajlar.Add(Private.Get<TextBox>(f, "textBoxMesaj").Text);
                        Private.Set(f, "sonuc", "1");
                        f.DialogResult = DialogResult.OK;
                    }
                    else if (f.Text == "Admin Parolası")
                        f.DialogResult = DialogResult.Cancel;
                    else if (f is FormBilgiAl && (mesajlar.Count(m => m.StartsWith("Döviz Kuru")) < 3 || mesajlar.Any(m => m.Contains("Başarıyla"))))
                        f.Close();
                    else if (f is FormBilgiAl && !cekildi)
                    {
                        cekildi = true;
                        Private.Call(f, "simpleButtonBilgiAl_Click", f, EventArgs.Empty);
                    }
                }
            };
            timer.Start();

            using (var form = new FormHizliSatisBarkodYeni())
            {
                form.Show();
                timer.Stop();
                Assert.Equal(2, mesajlar.Count(m => m.StartsWith("Döviz Kuru Bulunamadı")));
                Assert.DoesNotContain(mesajlar, m => m.Contains("Başarıyla"));
                Assert.True(form.Visible);
            }
        }
    }
}
