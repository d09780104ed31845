/*
 * Collects one material's label data and opens a print-design form with it, started from the
 * materials grid. The two menu handlers read MalzemeId from the focused grid row and call
 * EtiketYaz, one with the quick-print flag off and one with it on. EtiketYaz fetches a general
 * sale price, queries the material with its first barcode for each of three unit ranks, converts
 * the result to a DataTable and passes it to FormYazdirDizayn. The other handlers reload the list
 * on a status change and control when the grid's context menu may appear.
 */
using System;
using System.Linq;
using System.IO.Ports;
using System.Net.Http;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using System.Net.NetworkInformation;
using System.Web.Script.Serialization;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Columns;
using QuantumToolkit;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Selection;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using System.Security.Cryptography;
using static ObdaRia.GenelIslemler;
using DevExpress.Utils.Menu;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Kutuphanem;
using ErpEntityLibrary;
using DevExpress.XtraGrid.Views.Grid;

namespace ObdaRia
{
    public partial class FormMalzemeler : DevExpress.XtraEditors.XtraForm
    {


        /// <summary>
        /// HizliYaz is passed unchanged to the print form's hizliyazdir property, which is the only
        /// difference between the two menu entries.
        /// </summary>
        private void EtiketYaz(bool HizliYaz, int MalzemeId)
        {


            using (var erp = new Erp_EntitiyEntities())
            {

                decimal genelfiyat = 0;
                // A failed price lookup is logged without a message to the user, and genelfiyat
                // stays 0, so the label is still produced with a zero price.
                try
                {
                    genelfiyat = Erp.SatisFiyatGetir(MalzemeId, DateTime.Now, -1, "", "", "", "", "", "", "", "");

                }
                catch (Exception ex)
                {
                    LogSessizHata("Malzeme Rehberi - Genel fiyat getirme", ex);
                }




                // The query is deferred and only runs when LINQToDataTable enumerates it, which
                // happens inside the using block while erp is still open.
                var sonuc1 = from m in erp.Malzemeler
                             where m.MalzemeId == MalzemeId
                             select new
                             {
                                 m.MalzemeId,
                                 m.Kodu,
                                 m.Adi,
                                 Fiyat = genelfiyat,
                                 FiyatKdvli = genelfiyat + (genelfiyat / 100 * m.Kdv),

                                 Barkod1 = erp.MalzemeBarkodlari.Where(b => b.MalzemeId == MalzemeId && b.Barkod != null &&
                                     b.Barkod != "" && b.BirimSira == 1).FirstOrDefault().Barkod,
                                 Barkod2 = erp.MalzemeBarkodlari.Where(b => b.MalzemeId == MalzemeId && b.Barkod != null &&
                                     b.Barkod != "" && b.BirimSira == 2).FirstOrDefault().Barkod,
                                 Barkod3 = erp.MalzemeBarkodlari.Where(b => b.MalzemeId == MalzemeId && b.Barkod != null &&
                                     b.Barkod != "" && b.BirimSira == 3).FirstOrDefault().Barkod,



                                 m.Kategorikodu,
                                 m.AltKategorikodu,
                                 m.Kdv,
                                 m.AlisKdv,
                                 m.EtiketBolen,
                                 m.EtiketCarpan,
                                 m.Brm2Carpan,
                                 m.Brm2,
                                 m.Brm1,
                                 m.Brm3,
                                 m.Brm3Carpan,
                                 m.Adi2,
                                 m.Adi3


                             };
                var DataSource = Kutuphanem.EntityGerecleri.LINQToDataTable(sonuc1);

                var yeniForm = new FormYazdirDizayn
                {
                    Gelenmodul = 1,
                    GelenTur = 1,
                    GelenSerbestTablo = DataSource,
                    hizliyazdir = HizliYaz

                };
                // Show is non-modal, so this method returns and disposes erp while the form stays
                // open. The form works only on the DataTable it was given.
                yeniForm.Show();



            }
        }
        private void etiketYazdırmaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int MalzemeId = -1;
            // Negative row handles, such as no focused row or a group row, are skipped, so nothing
            // is printed.
            if (gridViewliste.FocusedRowHandle > -1)
            {
                try
                {
                    // A null cell makes ToString throw. That error, like any exception from
                    // EtiketYaz, is swallowed by the empty catch with no feedback.
                    MalzemeId = Convert.ToInt32(gridViewliste.GetRowCellValue(gridViewliste.FocusedRowHandle, "MalzemeId").ToString());
                    EtiketYaz(false, MalzemeId);
                }
                catch
                {

                }
            }
        }
        private void hızlıEtiketVeBarkodYazdırmaToolStripMenuItem_Click(object sender, EventArgs e)
        {

            int MalzemeId = -1;
            if (gridViewliste.FocusedRowHandle > -1)
            {
                try
                {
                    MalzemeId = Convert.ToInt32(gridViewliste.GetRowCellValue(gridViewliste.FocusedRowHandle, "MalzemeId").ToString());
                    EtiketYaz(true, MalzemeId);
                }
                catch
                {

                }
            }



        }

private void comboBoxEditDurumu_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While RehberAciliyor is true, a change to the status combo does not reload the list.
            if (!RehberAciliyor) // Sadece normal kullanım durumunda çalışsın
            {
                listele();
            }
        }


        private void gridViewliste_MouseUp(object sender, MouseEventArgs e)
        {
            GridView View = sender as GridView;
            GridHitInfo info = View.CalcHitInfo(e.Location);
            if (e.Button == MouseButtons.Right)
            {
                // A right-click outside a row cell hides the menu. A right-click on a cell shows
                // it.
                if (!info.InRowCell)
                {
                    contextMenuStrip1.Visible = false;
                    return;
                }
                contextMenuStrip1.Visible = true;
            }
        }
    }
}
