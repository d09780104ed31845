/*
 * Loads one sales document with its detail lines, flattens them together with product and customer
 * fields into a DataTable, and hands the table to FormYazdirDizayn with hizliyazdir set. The form
 * is run on its own message loop while kept off-screen. The database context is disposed once that
 * loop ends, and any exception is swallowed.
 */
using System.Collections.Concurrent;
using System.Data;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ErpEntityLibrary;
using Kutuphanem;
using DevExpress.XtraBars.Alerter;
using System.Drawing;
using DevExpress.XtraEditors.Controls;
using System.Xml.Serialization;

namespace ObdaRia
{
    public partial class FormHizliSatisBarkodv3 : DevExpress.XtraEditors.XtraForm
    {
        private sealed partial class ArkaPlanFisYazdirma
        {
            /// <summary>
            /// Blocks the calling thread until the FormYazdirDizayn loop exits, because
            /// Application.Run starts a message loop on whichever thread calls it.
            /// </summary>
            internal void Yazdir()
            {
                // Every failure, whether from the query, the table conversion or the form, is
                // caught and discarded, so the caller gets no error and nothing is printed.
                try
                {
                    // The scope object holds this instance, the context, the document type and the
                    // loaded document, so the query lambdas below can share them.
                    FormHizliSatisBarkodv3.FisYazdirmaKapsami kapsam = new FormHizliSatisBarkodv3.FisYazdirmaKapsami();
                    kapsam.yazdirma = this;
                    kapsam.erp = new Erp_EntitiyEntities();
                    // The finally block disposes the context on every exit path, including the
                    // early return when no document is found.
                    try
                    {
                        kapsam.belgeTuru = gelenTurSnapshot == 3 ? 3 : 7;
                        // Matches company, type and id, and takes the first row; when nothing
                        // matches, the method returns without opening a form.
                        kapsam.belge = kapsam.erp.Belgeler.Where(b => b.SirketKodu == FormMenu.SirketNo && b.Turu == kapsam.belgeTuru && b.BelgeId == belgeId).FirstOrDefault();
                        if (kapsam.belge == null) return;
                        // The query is deferred, so it runs only when LINQToDataTable enumerates
                        // it, while the context is still open. Each line looks up its product by
                        // MalzemeId and the document's customer by CariId.
                        var faturaData = kapsam.erp.BelgeDetaylari.Where(d => d.BelgeId == kapsam.belge.BelgeId).Select(d => new
                        {
                            d.Tarih, d.No, d.Turu, d.MalzemeId, d.Miktar, d.Brm, d.BrmCarpani,
                            d.DovizBirimFiyat, d.BrmFiyati, d.Net, d.Brut, d.Kdv, d.KdvOran,
                            d.GenelTutar, d.DovizGenelTutar, d.DovizKuru, d.DovizTuru,
                            MalzemeKodu = kapsam.erp.Malzemeler.Where(m => m.MalzemeId == d.MalzemeId).FirstOrDefault().Kodu,
                            MalzemeAdi = kapsam.erp.Malzemeler.Where(m => m.MalzemeId == d.MalzemeId).FirstOrDefault().Adi,
                            MalzemeKategorisi = kapsam.erp.Malzemeler.Where(m => m.MalzemeId == d.MalzemeId).FirstOrDefault().Kategorikodu,
                            MalzemeAltKategori = kapsam.erp.Malzemeler.Where(m => m.MalzemeId == d.MalzemeId).FirstOrDefault().AltKategorikodu,
                            CariAdi = kapsam.erp.Cariler.Where(c => c.CariId == kapsam.belge.CariId).FirstOrDefault().Adi,
                            CariKodu = kapsam.erp.Cariler.Where(c => c.CariId == kapsam.belge.CariId).FirstOrDefault().Kodu,
                            CariAdres = kapsam.erp.Cariler.Where(c => c.CariId == kapsam.belge.CariId).FirstOrDefault().Adres,
                            CariIl = kapsam.erp.Cariler.Where(c => c.CariId == kapsam.belge.CariId).FirstOrDefault().Il,
                            CariIlce = kapsam.erp.Cariler.Where(c => c.CariId == kapsam.belge.CariId).FirstOrDefault().Ilce,
                            CariVergiNo = kapsam.erp.Cariler.Where(c => c.CariId == kapsam.belge.CariId).FirstOrDefault().VergiNo,
                            CariVergiDaire = kapsam.erp.Cariler.Where(c => c.CariId == kapsam.belge.CariId).FirstOrDefault().VergiDaire,
                            CariTckNo = kapsam.erp.Cariler.Where(c => c.CariId == kapsam.belge.CariId).FirstOrDefault().TckNo,
                            Aciklama = kapsam.belge.Aciklama,
                            Ozelkod = kapsam.belge.Ozelkod,
                            BelgeNo = kapsam.belge.BelgeNo
                        });

                        var fom = EntityGerecleri.LINQToDataTable(faturaData);
                        // Minimized, hidden from the taskbar and placed at -32000,-32000, the form
                        // stays out of view.
                        Application.Run(new FormYazdirDizayn()
                        {
                            Gelenmodul = 3, GelenTur = gelenTurSnapshot == 3 ? 2 : 1,
                            GelenSerbestTablo = fom, hizliyazdir = true,
                            ShowInTaskbar = false,
                            StartPosition = FormStartPosition.Manual,
                            Location = new System.Drawing.Point(-32000, -32000),
                            WindowState = FormWindowState.Minimized
                        });
                    }
                    finally { if (kapsam.erp != null) kapsam.erp.Dispose(); }
                }
                catch { }
            }
        }
    }
}
