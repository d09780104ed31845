/*
 * Computes a customer account's open risk for the record whose id is in gelenid, using five sums
 * from the database. Each sum fills its own text box, four of them are added into a risk total,
 * and that total is shown on a linear gauge as a percentage of the limit typed into
 * textEditRiskLimiti. Each query groups by a single id after filtering to that id, so it yields at
 * most one row, or null when nothing matches, in which case that figure stays zero.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using ErpEntityLibrary;
using Kutuphanem;
using DevExpress.XtraGauges.Core.Base;
using DevExpress.XtraGauges.Core.Model;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json.Linq;

namespace ObdaRia
{
    public partial class FormCariYeni : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Reads the form's gelenid field and opens its own entity context, which is disposed when
        /// the method ends.
        /// </summary>
        void RiskToplamlari()
        {
            using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
            {
                decimal acikhesapriski = 0;
                decimal cekpoztoplam = 0;
                decimal senetpoztoplam = 0;
                decimal irsaliyetoplam = 0;
                decimal siparistoplam = 0;

                // Filtering to one CariId and grouping by it gives at most one group, so
                // FirstOrDefault returns that group or null. Fark is the sum of debit minus credit
                // per row: rows of 500/0 and 0/200 give 300.
                var cariden = (from carihar in db.CariHareketleri
                               where
                               carihar.CariId == gelenid
                               group carihar by new { carihar.CariId } into g
                               select new
                               {
                                BorToplam = g.Sum(i => i.Borc), 
                                AlacakToplam = g.Sum(i => i.Alacak),
                                Fark = g.Sum(i=>i.Borc - i.Alacak) 
                               }
                                  ).FirstOrDefault();
                if (cariden != null)
                {
                    acikhesapriski = (decimal)cariden.Fark;
                }
                // Only cheques whose Durumu is one of these codes count towards the cheque total;
                // any other status is left out by the Contains filter.
                int[] durumkodlari = { 0, 1, 2, 3, 4, 5 };




                // Sums the amounts of cheques with Tur 1 that were given by this account.
                var cekpoz = (from cekim in db.Cekler
                              where cekim.VerenCariId == gelenid && cekim.Tur == 1 && durumkodlari.Contains((int)cekim.Durumu)
                              group cekim by new { cekim.VerenCariId } into g
                              select new { Toplam = g.Sum(i => i.Tutar) }
                                  ).FirstOrDefault();
                if (cekpoz != null)
                {
                    cekpoztoplam = (decimal)cekpoz.Toplam;
                }



                // Promissory notes accept a wider set of status codes than cheques, 0 to 7.
                int[] durumkodlarisenet = { 0, 1, 2, 3, 4, 5, 6, 7 };


                var senetpoz = (from sen in db.Senetler
                                where sen.VerenCariId == gelenid && sen.Tur == 1 && durumkodlarisenet.Contains((int)sen.Durumu)
                                group sen by new { sen.VerenCariId } into g
                                select new { Toplam = g.Sum(i => i.Tutar) }
                                  ).FirstOrDefault();
                if (senetpoz != null)
                {
                    senetpoztoplam = (decimal)senetpoz.Toplam;
                }






                // Counts material slips with Durumu 0 and type 13, 17 or 18 that have no invoice
                // linked, where an invoice id of either null or 0 means none.
                var irsaliye = (from irsali in db.MalzemeFisleri
                                where irsali.Durumu == 0 && irsali.CariId == gelenid && (irsali.Turu == 13 || irsali.Turu == 17 || irsali.Turu == 18) && (irsali.FaturaId == null || irsali.FaturaId == 0)
                                             group irsali by new { irsali.CariId } into g
                                             select new { Toplam = g.Sum(i => i.GenelToplam) }
                                  ).FirstOrDefault();
                if (irsaliye != null)
                {
                    irsaliyetoplam = (decimal)irsaliye.Toplam;
                }



                // Sums order totals for this account where Turu is 2 and GerceklesmeDurumu is 0.
                var siparis = (from sipari in db.Siparisler
                               where sipari.GerceklesmeDurumu == 0 && sipari.Turu == 2 && sipari.CariId == gelenid
                               group sipari by new { sipari.CariId } into g
                               select new { Toplam = g.Sum(i => i.GenelToplam) }
                                  ).FirstOrDefault();
                if (siparis != null)
                {
                    siparistoplam = (decimal)siparis.Toplam;
                }

                textEditRiskAcikHesap.Text = acikhesapriski.ToString();
                textEditRiskCek.Text = cekpoztoplam.ToString();
                textEditRiskIrsaliye.Text = irsaliyetoplam.ToString();
                textEditRiskSenet.Text = senetpoztoplam.ToString();
                textEditRiskSiparis.Text = siparistoplam.ToString();
                decimal riskhesap = 0;
                // The order total is shown in its own box but is not added here, so the risk total
                // covers four sources.
                riskhesap = acikhesapriski + cekpoztoplam + senetpoztoplam + irsaliyetoplam;
                textEditRiskToplami.Text = riskhesap.ToString();

                // If the limit text cannot be converted, the exception is swallowed and Limit
                // stays 0.
                decimal Limit = 0;
                try
                {
                    Limit = Convert.ToDecimal(textEditRiskLimiti.Text);
                }
                catch
                {

                }
                try
                {
                    // A risk of 750 against a limit of 1000 sets the gauge to 75. A zero limit
                    // makes the decimal division throw, and the empty catch leaves the gauge value
                    // unchanged.
                    linearScaleComponent1.Value = (float)((riskhesap / Limit) * 100);
                }                
                catch{ }

            }
        }
    }
}
