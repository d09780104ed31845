using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ErpEntityLibrary;
using Kutuphanem;

namespace ObdaRia
{
    /// <summary>
    /// The user-name and password sign-in (LoginTipi 1). FormLogin opens it at start, and the
    /// restaurant table screen opens it when no waiter is signed in. On success the user becomes
    /// FormMenu.AktifKullanici and the dialog answers OK; Vazgeç answers Cancel.
    /// </summary>
    public partial class FormLoginNew : XtraForm
    {
        public FormLoginNew()
        {
            InitializeComponent();
        }

        private void simpleButtonGiris_Click(object sender, EventArgs e)
        {
            string kullaniciAdi = (textEditKullaniciAdi.Text ?? string.Empty).Trim();
            string parola = textEditParola.Text ?? string.Empty;

            if (kullaniciAdi.Length == 0 || parola.Length == 0)
            {
                FormMesaj.ShowBox(this, "Kullanıcı adı ve parola giriniz!", "Kullanıcı Girişi", FormMesaj.MesajTuru.Hata);
                (kullaniciAdi.Length == 0 ? textEditKullaniciAdi : textEditParola).Focus();
                return;
            }

            Kullanicilar kullanici;
            try
            {
                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                {
                    kullanici = erp.Kullanicilar.Where(k => k.KullaniciAdi == kullaniciAdi).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox(this, "Veritabanına bağlanılamadı!\n\nHata Detayı:\n" + ex.Message, "Kullanıcı Girişi", FormMesaj.MesajTuru.Hata);
                return;
            }

            // Stored passwords are the user's own encoding of the password, keyed with the user
            // name, the same check the restaurant screens make.
            if (kullanici == null || kullanici.ParolaKey != new _CryptoEngine(kullanici.KullaniciAdi).Encrypt(parola, true))
            {
                FormMesaj.ShowBox(this, "Kullanıcı adı veya parola hatalı!", "Kullanıcı Girişi", FormMesaj.MesajTuru.Hata);
                textEditParola.Text = string.Empty;
                textEditParola.Focus();
                return;
            }

            FormMenu.AktifKullanici = kullanici;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void simpleButtonVazgec_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
