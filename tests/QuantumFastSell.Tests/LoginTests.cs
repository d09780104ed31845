using System;
using System.Linq;
using DevExpress.XtraEditors;
using ErpEntityLibrary;
using Kutuphanem;
using ObdaRia;
using Xunit;

namespace QuantumFastSell.Tests
{
    // 004's user-name sign-in (FormLoginNew): the password is checked against Kullanicilar.ParolaKey, the user's own
    // encoding of it keyed with the user name.
    public class LoginTests
    {
        // One sign-in attempt; a refused one is expected to raise a message box, whose text is returned.
        private static string Giris(string kullaniciAdi, string parola, out System.Windows.Forms.DialogResult sonuc, bool reddedilir = true)
        {
            using (var form = new FormLoginNew())
            {
                form.Show();
                Private.Get<TextEdit>(form, "textEditKullaniciAdi").Text = kullaniciAdi;
                Private.Get<TextEdit>(form, "textEditParola").Text = parola;
                var mesajlar = reddedilir ? Private.AnswerMessages() : new System.Collections.Generic.List<string>();
                Private.Call(form, "simpleButtonGiris_Click", form, EventArgs.Empty);
                sonuc = form.DialogResult;
                return mesajlar.SingleOrDefault();
            }
        }

        [Fact]
        public void Settings_DecimalsAreReadWithACommaOrADot()
        {
            // The sign-in reads the payment tolerance and the discount limit: stored with a comma ("0,01"), or with a dot
            // as head office or the invariant fallback writes them.
            var ayarlar = typeof(FormMenu).Assembly.GetType("ObdaRia.RuntimeConfigDefaults");
            Assert.Equal(0.01m, Private.Call(ayarlar, "GetDecimal", "OdemeEksikDuyarliligi", 0.01m));
            Assert.Equal(12.5m, Private.Call(ayarlar, "GetDecimal", "TanimsizAyar", 12.5m));
        }

        [Fact]
        public void Login_TheRightPasswordSignsIn_AWrongOneIsRefused()
        {
            Database.Clear("Kullanicilar");
            using (var db = new Erp_EntitiyEntities())
            {
                db.Kullanicilar.Add(new Kullanicilar { KullaniciAdi = "garson1", AdiSoyadi = "Ali Veli", ParolaKey = new _CryptoEngine("garson1").Encrypt("4321", true) });
                db.SaveChanges();
            }
            FormMenu.AktifKullanici = null;
            System.Windows.Forms.DialogResult sonuc;

            // A wrong password, an unknown user and the right password of another user name are all refused.
            foreach (var (ad, parola) in new[] { ("garson1", "1234"), ("garson2", "4321"), ("GARSON1 ", "4321x") })
            {
                Assert.Equal("Kullanıcı adı veya parola hatalı!", Giris(ad, parola, out sonuc));
                Assert.NotEqual(System.Windows.Forms.DialogResult.OK, sonuc);
                Assert.Null(FormMenu.AktifKullanici);
            }
            Assert.Equal("Kullanıcı adı ve parola giriniz!", Giris("garson1", "", out sonuc));
            Assert.NotEqual(System.Windows.Forms.DialogResult.OK, sonuc);

            Giris(" garson1 ", "4321", out sonuc, reddedilir: false);
            Assert.Equal(System.Windows.Forms.DialogResult.OK, sonuc);
            Assert.Equal("Ali Veli", FormMenu.AktifKullanici.AdiSoyadi);
        }
    }
}
