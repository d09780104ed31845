/*
 * Builds a month-by-month debit and credit summary of one account's movements for a chosen year
 * and shows it in a grid. A year range comes from the year combo box. CariHareketleri rows for
 * gelenid within that range are grouped by month in a database query. The results are spread over
 * a fixed twelve-row table, which gains a "Toplamlar" row from its column totals and becomes the
 * grid's data source.
 */
using System;
using System.Data;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Kutuphanem;
using ErpEntityLibrary;

namespace ObdaRia
{
    public partial class FormCariYeni : DevExpress.XtraEditors.XtraForm
    {
        private void BorcAlacakToplamlari()
        {
            var dataTable = new DataTable();
            DateTime datetimeTarihbas = tarihsaatisle.belirli_tarihin_aybas_tarihi(DateTime.Today);
            DateTime datetimeTarihbit = tarihsaatisle.belirli_tarihin_aybitis_tarihi(DateTime.Today);
            // These overwrite the month bounds above with Jan 1 and Dec 31 of the current year.
            // They stay in force if the combo text below cannot be parsed, and in that case the
            // end stays at midnight of Dec 31.
            datetimeTarihbas = Convert.ToDateTime("01-01-" + DateTime.Today.Year);
            datetimeTarihbit = Convert.ToDateTime("31-12-" + DateTime.Today.Year);
            try
            {
                datetimeTarihbas = Convert.ToDateTime("01-01-" + this.comboBoxEditHesapToplamlariYil.Text);
                datetimeTarihbit = Convert.ToDateTime("31-12-" + this.comboBoxEditHesapToplamlariYil.Text);
                // Moves the end bound from midnight to 23:59:59.099 on Dec 31, so movements timed
                // during that day pass the <= filter.
                datetimeTarihbit = datetimeTarihbit.AddHours(23.0);
                datetimeTarihbit = datetimeTarihbit.AddMinutes(59.0);
                datetimeTarihbit = datetimeTarihbit.AddSeconds(59.0);
                datetimeTarihbit = datetimeTarihbit.AddMilliseconds(99.0);
            }
            catch
            {
            }
            using (var erp_EntitiyEntities = new Erp_EntitiyEntities())
            {
                // Sums are per calendar month of Tarih, and months with no movements produce no
                // group. Fark is Borc minus Alacak: a month with 500 debit and 200 credit gives
                // 300.
                dataTable = EntityGerecleri.LINQToDataTable(from carihar in erp_EntitiyEntities.CariHareketleri
                                                            where carihar.CariId == gelenid && carihar.Tarih >= datetimeTarihbas && carihar.Tarih <= datetimeTarihbit
                                                            group carihar by new
                                                            {
                                                                Month = carihar.Tarih.Value.Month
                                                            } into g
                                                            select new
                                                            {
                                                                Ay = g.Key.Month,
                                                                BorToplam = g.Sum((CariHareketleri i) => i.Borc),
                                                                AlacakToplam = g.Sum((CariHareketleri i) => i.Alacak),
                                                                Fark = g.Sum((CariHareketleri i) => i.Borc) - g.Sum((CariHareketleri i) => i.Alacak)
                                                            });
                var dataTable2 = new DataTable("AylikToplam");
                dataTable2.Columns.Add("Ay");
                dataTable2.Columns.Add("Borc", Type.GetType("System.Double"));
                dataTable2.Columns.Add("Alacak", Type.GetType("System.Double"));
                dataTable2.Columns.Add("Fark", Type.GetType("System.Double"));
                // Always yields twelve zero-filled rows, one per month. The inner scan copies a
                // group's sums into the row when its month number, compared as text, equals i. It
                // reads columns 0 to 3 by position, so it depends on the query's Ay, BorToplam,
                // AlacakToplam, Fark order.
                for (int i = 1; i < 13; i++)
                {
                    dataTable2.Rows.Add();
                    dataTable2.Rows[dataTable2.Rows.Count - 1][0] = tarihsaatisle.ayı_yazilisina_dondur(i);
                    dataTable2.Rows[dataTable2.Rows.Count - 1][1] = 0;
                    dataTable2.Rows[dataTable2.Rows.Count - 1][2] = 0;
                    dataTable2.Rows[dataTable2.Rows.Count - 1][3] = 0;
                    for (int j = 0; j < dataTable.Rows.Count; j++)
                    {
                        if (dataTable.Rows[j][0].ToString() == i.ToString())
                        {
                            dataTable2.Rows[dataTable2.Rows.Count - 1][1] = dataTable.Rows[j][1];
                            dataTable2.Rows[dataTable2.Rows.Count - 1][2] = dataTable.Rows[j][2];
                            dataTable2.Rows[dataTable2.Rows.Count - 1][3] = dataTable.Rows[j][3];
                        }
                    }
                }
                double num = Datatable_islem.datatable_sutun_alttopla(dataTable2, 1);
                double num2 = Datatable_islem.datatable_sutun_alttopla(dataTable2, 2);
                double num3 = Datatable_islem.datatable_sutun_alttopla(dataTable2, 3);
                // The sums are taken before this row is added, so they cover the twelve month rows
                // only.
                dataTable2.Rows.Add("Toplamlar", num, num2, num3);
                this.gridControlHesapToplamlari.DataSource = dataTable2;
            }
        }
    }
}
