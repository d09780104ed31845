using System;
using System.Windows.Forms;
using ErpEntityLibrary;
using ObdaRia.Restaurant;

namespace ObdaRia
{
    /// <summary>
    /// The restaurant's package (delivery) customers (RestaurantPaketMusterileri): name, phone and
    /// address. Opened from the menu it is the list; opened with ShowBox to pick, the focused
    /// customer is returned when "Seç" is pressed or a row is double-clicked.
    /// </summary>
    public class FormPaketCariHesaplari : FormTabloEkrani<RestaurantPaketMusterileri>
    {
        private bool secmekIcinAcildi;
        private int secilenId;

        public FormPaketCariHesaplari()
            : base("FormPaketCariHesaplari", "Paket Müşterileri", "#Id:Id", "Adi:Adı", "Tel:Telefon", "Adres:Adres", "OnlineMusteri:Online Müşteri")
        {
            gridView1.OptionsFind.AlwaysVisible = true;
            gridView1.DoubleClick += gridView1_DoubleClick;
        }

        /// <summary>
        /// With Secmekicinac the list opens modal over the adisyon screen and the Id of the chosen
        /// customer comes back (0 when none was chosen); otherwise it opens modeless and 0 comes
        /// back at once.
        /// </summary>
        public static int ShowBox(string text, bool Secmekicinac, FormRestaurantAdisyonYeni adisyonFormu)
        {
            var frm = new FormPaketCariHesaplari();
            if (!string.IsNullOrEmpty(text))
                frm.Text = text;
            if (!Secmekicinac)
            {
                frm.Show();
                return 0;
            }
            using (frm)
            {
                frm.secmekIcinAcildi = true;
                frm.simpleButtonKapat.Text = "Seç";
                frm.StartPosition = FormStartPosition.CenterParent;
                if (adisyonFormu != null && !adisyonFormu.IsDisposed)
                    frm.ShowDialog(adisyonFormu);
                else
                    frm.ShowDialog();
                return frm.secilenId;
            }
        }

        protected override string SilmeSorusu(RestaurantPaketMusterileri kayit)
        {
            return kayit.Adi + " İsimli Paket Müşterisi Silinsin mi?";
        }

        protected override string Dogrula(RestaurantPaketMusterileri kayit)
        {
            return string.IsNullOrWhiteSpace(kayit.Adi) ? "Müşteri adı boş olamaz." : "";
        }

        protected override void simpleButtonKapat_Click(object sender, EventArgs e)
        {
            if (secmekIcinAcildi)
            {
                // A customer typed in just now is saved first so that it has an Id to return.
                if (erp != null && erp.ChangeTracker.HasChanges() && !Kaydet())
                    return;
                RestaurantPaketMusterileri kayit = SeciliKayit;
                secilenId = kayit != null ? kayit.Id : 0;
                DialogResult = secilenId > 0 ? DialogResult.OK : DialogResult.Cancel;
            }
            Close();
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            if (secmekIcinAcildi && SeciliKayit != null)
                simpleButtonKapat_Click(sender, e);
        }
    }
}
