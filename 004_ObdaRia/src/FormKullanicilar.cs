/*
 * Edits the Kullanicilar table through the generic FormTabloEkrani base, which gets a form key, a
 * title and one "Property:Caption" string per column. A password box and a button are added to the
 * base's bottom panel. The button encrypts the typed text into the selected record's ParolaKey and
 * saves through the base's Kaydet. SilmeSorusu and Dogrula override base methods to give the
 * delete prompt and the record check.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ErpEntityLibrary;
using Kutuphanem;

namespace ObdaRia
{
    /// <summary>
    /// The users of the till (Kullanicilar) and their rights. The password is never shown: it is
    /// typed in the box below and stored for the focused user as the login checks it
    /// (ParolaKey = _CryptoEngine(KullaniciAdi).Encrypt(parola, true)).
    /// </summary>
    public class FormKullanicilar : FormTabloEkrani<Kullanicilar>
    {
        private readonly TextEdit textEditParola = new TextEdit();
        private readonly SimpleButton simpleButtonParolaAta = new SimpleButton();

        /// <summary>
        /// ParolaKey is not in this column list.
        /// </summary>
        public FormKullanicilar()
            : base("FormKullanicilar", "Kullanıcılar", "#ID:Id", "KullaniciAdi:Kullanıcı Adı", "AdiSoyadi:Adı Soyadı", "AdminYetki:Admin Yetki",
                  "FastSellRestaurantAdisyonKapat:Adisyon Kapatma", "FastSellRestaurantAdisyonSil:Adisyon Silme",
                  "FastSellRestaurantFiyat:Fiyat Değiştirme", "FastSellRestaurantIkramIade:İkram / İade", "GizliBelgeOndeger:Gizli Belge",
                  "FormFiltreleriSakla:Filtreleri Sakla", "MalzemeSinifAgaciniGoster:Sınıf Ağacı")
        {
            textEditParola.Properties.PasswordChar = '*';
            textEditParola.Location = new Point(330, 14);
            textEditParola.Size = new Size(150, 20);
            textEditParola.Name = "textEditParola";
            simpleButtonParolaAta.Location = new Point(486, 5);
            simpleButtonParolaAta.Size = new Size(99, 39);
            simpleButtonParolaAta.Text = "Parola Ata";
            simpleButtonParolaAta.Name = "simpleButtonParolaAta";
            simpleButtonParolaAta.Click += simpleButtonParolaAta_Click;
            // panelAlt comes from the base; these controls sit at x 330 to 585 within it.
            panelAlt.Controls.Add(textEditParola);
            panelAlt.Controls.Add(simpleButtonParolaAta);
        }

        protected override string SilmeSorusu(Kullanicilar kayit)
        {
            // The prompt joins the code and the full name, e.g. "kasa1 Kodlu ... İsimli Kullanıcı
            // Silinsin mi?".
            return kayit.KullaniciAdi + " Kodlu " + kayit.AdiSoyadi + " İsimli Kullanıcı Silinsin mi?";
        }

        protected override string Dogrula(Kullanicilar kayit)
        {
            // Returns a message text when the record fails a check, and "" when both checks pass.
            if (string.IsNullOrWhiteSpace(kayit.KullaniciAdi))
                return "Kullanıcı adı boş olamaz.";
            // The record is itself in liste, so a single match is fine. The comparison ignores
            // case, so "kasa" and "KASA" in liste give a count of 2 and are rejected.
            if (liste.Count(k => string.Equals(k.KullaniciAdi, kayit.KullaniciAdi, StringComparison.OrdinalIgnoreCase)) > 1)
                return kayit.KullaniciAdi + " kullanıcı adı birden fazla kayıtta var.";
            return "";
        }

        private void simpleButtonParolaAta_Click(object sender, EventArgs e)
        {
            // SeciliKayit is the base's current record, and it is null when no row is focused.
            Kullanicilar kayit = SeciliKayit;
            if (kayit == null || string.IsNullOrWhiteSpace(kayit.KullaniciAdi))
            {
                FormMesaj.ShowBox("Önce kullanıcı adı girilmiş bir kullanıcı seçin.", FormMesaj.MesajTuru.Hata);
                return;
            }
            // Only an empty box is refused, so a password of spaces is accepted.
            if (string.IsNullOrEmpty(textEditParola.Text))
            {
                FormMesaj.ShowBox("Parola boş olamaz.", FormMesaj.MesajTuru.Hata);
                return;
            }
            // The key is the user name, so a user renamed later needs the password set again.
            kayit.ParolaKey = new _CryptoEngine(kayit.KullaniciAdi).Encrypt(textEditParola.Text, true);
            // The box is cleared only when Kaydet reports success, so the typed password stays in
            // place for another try.
            if (Kaydet())
            {
                textEditParola.Text = "";
                FormMesaj.ShowBox(kayit.KullaniciAdi + " kullanıcısının parolası kaydedildi.", FormMesaj.MesajTuru.Ok);
            }
        }
    }
}
