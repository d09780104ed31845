/*
 * Builds a flat table of a stored sales document's line items and opens FormYazdirDizayn with it.
 * FisYaz picks the document type from GelenTur and looks up gelenfisid within the current company.
 * When not in fast mode, it falls back to the first document of that type. It then projects each
 * detail line together with its material fields, the account (Cari) fields and the header fields.
 * All reads happen inside one context, and the query is turned into a DataTable before that
 * context is disposed.
 */
using System.Linq;
using System.Data;
using System.Windows.Forms;
using ErpEntityLibrary;
using Kutuphanem;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraReports.UI;
using DevExpress.Utils.Extensions;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using System.Net.Http;

namespace ObdaRia
{
    public partial class FormHizliSatisBarkodv3 : DevExpress.XtraEditors.XtraForm
    {
        private void FisYaz(bool hizliyaz)
        {
            using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
            {
                // GelenTur 3 maps to document type 3; any other value, for example 1, maps to 7.
                int belgeTuru = GelenTur == 3 ? 3 : 7;

                var belge = erp.Belgeler.Where(b => b.SirketKodu == FormMenu.SirketNo && b.Turu == belgeTuru && b.BelgeId == gelenfisid).FirstOrDefault();

                if (!hizliyaz && belge == null)
                {
                    // This runs only when hizliyaz is false and the id matched nothing: the first
                    // document of the same company and type is used instead. In fast mode, a miss
                    // opens no form at all.
                    belge = erp.Belgeler.Where(b => b.SirketKodu == FormMenu.SirketNo && b.Turu == belgeTuru).FirstOrDefault();
                }

                if (belge != null)
                {
                    // The header and account values are the same on every line, so the form
                    // receives one denormalized table and needs no joins of its own.
                    var faturadetaylar = erp.BelgeDetaylari.Where(d => d.BelgeId == belge.BelgeId).Select(d => new
                    {
                        d.Tarih,
                        d.No,
                        d.Turu,
                        d.MalzemeId,
                        d.Miktar,
                        d.Brm,
                        d.BrmCarpani,
                        d.DovizBirimFiyat,
                        d.BrmFiyati,
                        d.Net,
                        d.Brut,
                        d.Kdv,
                        d.KdvOran,
                        d.GenelTutar,
                        d.DovizGenelTutar,
                        d.DovizKuru,
                        d.DovizTuru,
                        MalzemeKodu = erp.Malzemeler.Where(m => m.MalzemeId == d.MalzemeId).FirstOrDefault().Kodu,
                        MalzemeAdi = erp.Malzemeler.Where(m => m.MalzemeId == d.MalzemeId).FirstOrDefault().Adi,
                        MalzemeKategorisi = erp.Malzemeler.Where(m => m.MalzemeId == d.MalzemeId).FirstOrDefault().Kategorikodu,
                        MalzemeAltKategori = erp.Malzemeler.Where(m => m.MalzemeId == d.MalzemeId).FirstOrDefault().AltKategorikodu,
                        CariAdi = erp.Cariler.Where(c => c.CariId == belge.CariId).FirstOrDefault().Adi,
                        CariKodu = erp.Cariler.Where(c => c.CariId == belge.CariId).FirstOrDefault().Kodu,
                        CariAdres = erp.Cariler.Where(c => c.CariId == belge.CariId).FirstOrDefault().Adres,
                        CariIl = erp.Cariler.Where(c => c.CariId == belge.CariId).FirstOrDefault().Il,
                        CariIlce = erp.Cariler.Where(c => c.CariId == belge.CariId).FirstOrDefault().Ilce,
                        CariVergiNo = erp.Cariler.Where(c => c.CariId == belge.CariId).FirstOrDefault().VergiNo,
                        CariVergiDaire = erp.Cariler.Where(c => c.CariId == belge.CariId).FirstOrDefault().VergiDaire,
                        CariTckNo = erp.Cariler.Where(c => c.CariId == belge.CariId).FirstOrDefault().TckNo,
                        Aciklama = belge.Aciklama,
                        Ozelkod = belge.Ozelkod,
                        BelgeNo = belge.BelgeNo
                    });

                    DataTable dt4 = new DataTable();
                    // The query runs only when it is enumerated, so converting it here, still
                    // inside the using block, executes it against the open context.
                    dt4 = EntityGerecleri.LINQToDataTable(faturadetaylar);

                    FormYazdirDizayn fr = new FormYazdirDizayn();
                    fr.Gelenmodul = 3;
                    // The form's type follows the same split as belgeTuru above: GelenTur 3 gives
                    // 2, and anything else gives 1.
                    fr.GelenTur = GelenTur == 3 ? 2 : 1;
                    fr.GelenSerbestTablo = dt4;
                    fr.hizliyazdir = hizliyaz;
                    // Show is non-modal, so FisYaz returns as soon as the form opens.
                    fr.Show();
                }
            }
        }
    }
}
