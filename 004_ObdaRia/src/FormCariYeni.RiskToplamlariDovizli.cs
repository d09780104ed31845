/*
 * Computes a customer's foreign-currency risk figures for this form from one entity context: the
 * account-movement balance, incoming cheques and notes in open states, dispatch notes with no
 * invoice, and sales orders still at order stage. Every query is filtered by gelenid, grouped by
 * the customer id and reduced with FirstOrDefault, so a customer with no matching rows leaves that
 * total at zero. All five totals are written to their text editors, but only four of them, orders
 * excluded, are summed into the risk total. That total is then shown on a linear scale as a
 * percentage of the limit typed into textEditRiskLimiti.
 */
using System;
using System.Linq;
using DevExpress.XtraEditors;
using ErpEntityLibrary;

namespace ObdaRia
{
    public partial class FormCariYeni : XtraForm
    {
        private void RiskToplamlariDovizli()
        {
            using (Erp_EntitiyEntities baglanti = new Erp_EntitiyEntities())
            {
                //Cari hesabımızda alacağımız var mı baknyoruz
                decimal toplamalacak = 0;

                // Fark is the DovizTutar sum over rows with Borc > 0 minus the sum over rows with
                // Alacak > 0, with a null DovizTutar counted as 0; for example, debit rows of 100
                // and 50 and one credit row of 30 give 120.
                var alacak = baglanti.CariHareketleri.Where(carihar => carihar.CariId == gelenid).GroupBy(carihar => new { carihar.CariId }, (k, g) => new
                {
                    BorToplam = g.Sum(i => i.DovizTutar),
                    AlacakToplam = g.Sum(i => i.Alacak),
                    Fark = (((g.Sum(i => i.Borc > 0 ? i.DovizTutar != null ? i.DovizTutar : 0 : 0)) - (g.Sum(i => i.Alacak > 0 ? i.DovizTutar != null ? i.DovizTutar : 0 : 0))))
                }).FirstOrDefault();

                if (alacak != null)
                {
                    // Convert.ToDecimal turns a null sum into 0, so a group whose amounts are all
                    // null still yields a number.
                    toplamalacak = Convert.ToDecimal(alacak.Fark);
                }


                //// Bu işlemin gerçekleşmediği cek kaynaklarını çeker
                int[] durumkodlari = new int[] { (int)TahsilatOdemeDurumu.Girildi, (int)TahsilatOdemeDurumu.Hesapta, (int)TahsilatOdemeDurumu.TahsileVerildi, (int)TahsilatOdemeDurumu.TeminataVerilen, (int)TahsilatOdemeDurumu.Protestolu, (int)TahsilatOdemeDurumu.EmreGeldi };
                decimal toplamcek = 0;
                // Only incoming (Giris) cheques given by this customer count, and only in the six
                // states listed above.
                var ceksonuc = baglanti.Cekler.Where(cekim => cekim.VerenCariId == gelenid && cekim.Tur == (int)IslemYonu.Giris && durumkodlari.Contains((int)cekim.Durumu)).GroupBy(cek => new { cek.VerenCariId }, (k, g) => new
                {
                    Toplam = g.Sum(i => i.DovizTutari)
                }).FirstOrDefault();

                if (ceksonuc != null)
                {
                    toplamcek = Convert.ToDecimal(ceksonuc.Toplam);
                }


                //// Bu işlemin gerçekleşmediği senet kaynaklarını çeker
                int[] durumkodlarisenet = new int[] { (int)TahsilatOdemeDurumu.Girildi, (int)TahsilatOdemeDurumu.Hesapta, (int)TahsilatOdemeDurumu.TahsileVerildi, (int)TahsilatOdemeDurumu.TeminataVerilen, (int)TahsilatOdemeDurumu.Protestolu, (int)TahsilatOdemeDurumu.EmreGeldi, (int)TahsilatOdemeDurumu.Karsiliksizdi, (int)TahsilatOdemeDurumu.TahsiledeProtestolu };
                decimal toplamsenet = 0;
                // Notes use the cheque filter plus two extra states, Karsiliksizdi and
                // TahsiledeProtestolu.
                var senetsonuc = baglanti.Senetler.Where(sen => sen.VerenCariId == gelenid && sen.Tur == (int)IslemYonu.Giris && durumkodlarisenet.Contains((int)sen.Durumu)).GroupBy(senet => new { senet.VerenCariId }, (k, g) => new
                {
                    Toplam = g.Sum(i => i.DovizTutari)
                }).FirstOrDefault();

                if (senetsonuc != null)
                {
                    toplamsenet = Convert.ToDecimal(senetsonuc.Toplam);
                }





                //// Bu işlemin gerçekleşmediği irsaliyelerin toplam karşılığını buluyoruz
                decimal toplamirsaliye = 0;
                // A dispatch note counts only when its Durumu equals Iptal, its FaturaId is 0 or
                // null, and its type is consumption, shipment or inter-depot shipment.
                var irsaliyesonuc = baglanti.MalzemeFisleri.Where(irsaliye => irsaliye.Durumu == (int)Emirler.IslemDurumlari.Iptal && irsaliye.CariId == gelenid && (irsaliye.FaturaId == 0 || irsaliye.FaturaId == null) && (irsaliye.Turu == (int)Emirler.BelgeTurleri.SarfIrsaliyesi || irsaliye.Turu == (int)Emirler.BelgeTurleri.SevkIrsaliyesi || irsaliye.Turu == (int)Emirler.BelgeTurleri.DepolararasiSevkIrsaliyesi)).GroupBy(irsaliye => new { irsaliye.CariId }, (k, g) => new
                {
                    Toplam = g.Sum(i => i.DovizGenelToplam)
                }).FirstOrDefault();

                if (irsaliyesonuc != null)
                {
                    toplamirsaliye = Convert.ToDecimal(irsaliyesonuc.Toplam);
                }


                //// Bu işlemin gerçekleşmediği siparişlerin toplam karşılığını buluyoruz
                decimal toplamsiparis = 0;
                // Only sales orders whose GerceklesmeDurumu is SiparisDurumu are summed.
                var siparisesonuc = baglanti.Siparisler.Where(sipari => (int)sipari.GerceklesmeDurumu == (int)Emirler.SiparislerIslemDurumu.SiparisDurumu && (int)sipari.Turu == (int)Emirler.SiparisTurleri.Satis && sipari.CariId == gelenid).GroupBy(siparis => new { siparis.CariId }, (k, g) => new
                {
                    Toplam = g.Sum(i => i.DovizGenelToplam)
                }).FirstOrDefault();

                if (siparisesonuc != null)
                {
                    toplamsiparis = Convert.ToDecimal(siparisesonuc.Toplam);
                }







                textEditRiskAcikHesap.Text = toplamalacak.ToString();
                textEditRiskCek.Text = toplamcek.ToString();
                textEditRiskIrsaliye.Text = toplamirsaliye.ToString();
                textEditRiskSenet.Text = toplamsenet.ToString();
                textEditRiskSiparis.Text = toplamsiparis.ToString();


                /// Riskleri topladık 
                decimal riskToplamı = 0;
                // The order total is displayed but left out of this sum; for example, 120 + 200 +
                // 0 + 80 gives 400.
                riskToplamı = toplamalacak + toplamcek + toplamsenet + toplamirsaliye;

                textEditRiskToplami.Text = riskToplamı.ToString();

                //// Bu da limitimiz 
                decimal limitR = 0;
                try
                {
                    // If the limit text cannot be parsed, the exception is swallowed and limitR
                    // stays 0.
                    limitR = Convert.ToDecimal(textEditRiskLimiti.Text);
                }
                catch (Exception)
                {
                }

                //// Risk toplamımızı linimitimize göre yüzde olarak veriyoruz
                try
                {
                    // For example, 400 / 1000 * 100 sets the scale to 40. A zero limit makes the
                    // decimal division throw, and the catch leaves the scale at its previous
                    // value.
                    linearScaleComponent1.Value = (float)(riskToplamı / limitR * 100);
                }
                catch (Exception)
                {

                }
            }
        }
    }
}
