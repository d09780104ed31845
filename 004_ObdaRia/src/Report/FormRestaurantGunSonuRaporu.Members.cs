using DevExpress.XtraReports.UI;
using ErpEntityLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace ObdaRia.Report
{
    public partial class FormRestaurantGunSonuRaporu : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Builds the day report for the window in dateEdit2..dateEdit3 and hands it to the stored
        /// layout (module RaporModulId, type 5, the pair dizaynAyarla writes). yazdir shows the
        /// report, dizayn opens the designer with the same data so a layout can be made from it.
        /// The report's data source is a DataSet with two tables: "AdisyonOdemeleri" (one row per
        /// bill and payment kind) and "OdemeOzetleri" (the five fixed summary rows).
        /// </summary>
        private void RaporYazidr(bool yazdir, bool dizayn)
        {
            DateTime baslangic = dateEdit2.DateTime;
            DateTime bitis = dateEdit3.DateTime;

            using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
            {
                DataSet ds = new DataSet("GunSonu");
                try
                {
                    List<int> haric = GetHaricTutulacakAdisyonIdler(erp, baslangic, bitis);
                    DataTable detay = BuildOdemeDetayTable(erp, baslangic, bitis, haric);
                    // The summary is taken before the per-bill amounts are made unique, since it
                    // sums OdemeTutari, which that step leaves alone.
                    DataTable ozet = BuildOdemeOzetTable(detay);
                    TekillestirDetayOdemeAlanlari(detay);
                    // The closing-type cross tab reads this name (ConfigureDetayKapanisTipiCrossTab).
                    if (!detay.Columns.Contains("KapanisOdemeTipiDetay"))
                        detay.Columns.Add("KapanisOdemeTipiDetay", typeof(string), "KapanisOdemeTipiAdi");

                    detay.TableName = "AdisyonOdemeleri";
                    ozet.TableName = "OdemeOzetleri";
                    ds.Tables.Add(detay);
                    ds.Tables.Add(ozet);
                }
                catch (Exception ex)
                {
                    FormMesaj.ShowBox(ex.ToString(), "Rapor Verisi Alınamadı", 9999, System.Drawing.Color.Red, FormMesaj.MesajTuru.Hata);
                    return;
                }

                XtraReportBosSerbestRapor report = new XtraReportBosSerbestRapor();
                var kayit = erp.ReportsLayout.Where(r => r.Tur == 5 && r.Modul == RaporModulId).FirstOrDefault();
                if (kayit != null && kayit.Report != null && kayit.Report.Length > 0)
                {
                    try
                    {
                        using (MemoryStream ms = new MemoryStream(kayit.Report))
                        {
                            report.LoadLayout(ms);
                        }
                    }
                    catch (Exception ex)
                    {
                        FormMesaj.ShowBox(ex.ToString(), "Dizayn Hatalı", 9999, System.Drawing.Color.Red, FormMesaj.MesajTuru.Hata);
                        return;
                    }
                }
                else if (!dizayn)
                {
                    FormMesaj.ShowBox("Gün Sonu Raporu için kayıtlı dizayn yok.\nÖnce Dizayn Yükle ile bir dizayn yükleyiniz.", FormMesaj.MesajTuru.Hata);
                    return;
                }

                ConfigureOdemeOzetCrossTabs(report);
                ConfigureDetayKapanisTipiCrossTab(report);
                report.DataSource = ds;
                report.DataMember = "AdisyonOdemeleri";

                if (dizayn)
                    report.ShowRibbonDesigner();
                else if (yazdir)
                    report.ShowRibbonPreview();
            }
        }

        /// <summary>
        /// Depth-first search through nested controls (table rows, cells, panels). Returns the
        /// first control of type T with the given name, or null.
        /// </summary>
        private T FindControlRecursive<T>(XRControlCollection controls, string controlName) where T : XRControl
        {
            if (controls == null)
                return null;

            foreach (XRControl control in controls)
            {
                T match = control as T;
                if (match != null && string.Equals(control.Name, controlName, StringComparison.Ordinal))
                    return match;

                T found = FindControlRecursive<T>(control.Controls, controlName);
                if (found != null)
                    return found;
            }

            return null;
        }

        /// <summary>
        /// Adds every control of type T under the collection, nested ones included, in tree order.
        /// </summary>
        private void FindControlsRecursive<T>(XRControlCollection controls, List<T> result) where T : XRControl
        {
            if (controls == null || result == null)
                return;

            foreach (XRControl control in controls)
            {
                T match = control as T;
                if (match != null)
                    result.Add(match);

                FindControlsRecursive(control.Controls, result);
            }
        }
    }
}
