/*
 * Loads closed-bill sale lines for a date-time window from SQL Server, grouped per category and
 * product, and shows them in a grouped DevExpress grid with footer and group sums. On load, and
 * whenever the report date changes, the window is reset to 08:00 of that day through 04:00 of the
 * next day. The query result is kept in _tumVeri, which is the single source for the category
 * list, the grid and the summary label. A new query runs only on load or when the report button is
 * pressed, and each run refills the category list. Print preview and Excel export both work on the
 * grid as it is currently shown.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using Kutuphanem;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace ObdaRia.Restaurant
{
    /// <summary>
    /// Restoran Gün Sonu (Detay) raporu: kapanan adisyonların satırları kategori ve ürün
    /// bazında gruplandırılarak Miktar ve Tutar (KDV dahil) gösterilir.
    /// </summary>
    public partial class FormRestaurantGunSonuDetay : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Full, unfiltered query result; the category filter always builds from this table, so
        /// unchecking categories never needs a new query.
        /// </summary>
        private DataTable _tumVeri;
        /// <summary>
        /// Raised only while the category list is being refilled and cleared in a finally block, so
        /// it resets even if filling throws.
        /// </summary>
        private bool _komboYukleniyor;

        public FormRestaurantGunSonuDetay()
        {
            InitializeComponent();

            // Grup footer gösterimini güvenli şekilde aç (sürüme göre enum fark edebilir).
            try
            {
                // Reflection sets the enum member whose underlying value is 2; if the property is
                // missing or not an enum nothing changes, and any failure is swallowed so the form
                // still opens.
                var prop = gridView.OptionsView.GetType().GetProperty("ShowGroupFooter");
                if (prop != null)
                {
                    var enumType = prop.PropertyType;
                    if (enumType.IsEnum)
                    {
                        prop.SetValue(gridView.OptionsView, Enum.ToObject(enumType, 2));
                    }
                }
            }
            catch
            {
            }
        }

        private void FormRestaurantGunSonuDetay_Load(object sender, EventArgs e)
        {
            dateEditRaporTarihi.EditValue = DateTime.Today;
            // Setting the report date above already raises EditValueChanged; the explicit call
            // makes sure the range is set before the first query runs.
            GunSonuTarihAraliginiAyarla();
            RaporuYukle();
        }

        private void dateEditRaporTarihi_EditValueChanged(object sender, EventArgs e)
        {
            // Only moves the start/end editors; the grid keeps old data until the report button is
            // pressed.
            GunSonuTarihAraliginiAyarla();
        }

        private void GunSonuTarihAraliginiAyarla()
        {
            DateTime merkezTarih = dateEditRaporTarihi.DateTime.Date;
            // An editor that yields DateTime.MinValue is treated as today, so the range is never
            // built on year 1.
            if (merkezTarih == DateTime.MinValue.Date)
            {
                merkezTarih = DateTime.Today;
            }

            // Example: report day D gives D 08:00 to D+1 04:00, so bills closed after midnight
            // still count for D.
            dateEditBaslangic.EditValue = merkezTarih.AddHours(8);   // Gün sonu başlangıcı: 08:00
            dateEditBitis.EditValue = merkezTarih.AddDays(1).AddHours(4); // Gün sonu bitişi: ertesi gün 04:00
        }
        private void simpleButtonYenile_Click(object sender, EventArgs e)
        {
            RaporuYukle();
        }

        private void simpleButtonYazdir_Click(object sender, EventArgs e)
        {
            gridControl.ShowRibbonPrintPreview();
        }

        private void RaporuYukle()
        {
            try
            {
                // Convert.ToDateTime turns a null EditValue into DateTime.MinValue, so an empty
                // field reaches the order check instead of throwing.
                DateTime basla = Convert.ToDateTime(dateEditBaslangic.EditValue);
                DateTime bitis = Convert.ToDateTime(dateEditBitis.EditValue);

                if (bitis < basla)
                {
                    FormMesaj.ShowBox("Bitiş tarihi başlangıçtan küçük olamaz.", FormMesaj.MesajTuru.Bilinmeyen);
                    return;
                }

                DataTable dt = new DataTable();
                using (SqlCommand cmd = new SqlCommand())
                {
                    // The WHERE clause keeps only closed, not cancelled bills and drops returned,
                    // complimentary and zero-quantity lines, which also makes the LEFT JOIN to
                    // bills behave like an inner join. BETWEEN includes both ends of the window.
                    // With an empty company code every row matches, and products with a null
                    // company code match any code. Grouping also uses MalzemeId, so two items that
                    // share a code and name still come out as separate rows. BirimFiyat example:
                    // quantity 3 and total 100 give 33.33.
                    cmd.CommandText = @"
SELECT
    Kategori   = ISNULL(NULLIF(m.RestaurantKategorisi, ''), ISNULL(NULLIF(k.Adi, ''), ISNULL(NULLIF(m.Kategorikodu, ''), 'Kategorisiz'))),
    UrunKodu   = m.Kodu,
    UrunAdi    = m.Adi,
    Miktar     = SUM(ISNULL(d.Miktar, 0)),
    -- KDV dahil birim fiyat: toplam tutar / toplam miktar (gruba göre ağırlıklı ortalama)
    BirimFiyat = CASE
                     WHEN SUM(ISNULL(d.Miktar, 0)) = 0 THEN 0
                     ELSE ROUND(SUM(ISNULL(d.Genel, 0)) / SUM(ISNULL(d.Miktar, 0)), 2)
                 END,
    GenelTutar = SUM(ISNULL(d.Genel, 0))
FROM RestaurantAdisyonDetay d
LEFT JOIN RestaurantAdisyonlar a ON a.Id = d.AdisyonId
LEFT JOIN Malzemeler m ON m.MalzemeId = d.MalzemeId
LEFT JOIN MalzemeKategorileri k ON k.Kategorikodu = m.Kategorikodu AND k.SirketKodu = m.SirketKodu
WHERE ISNULL(d.IadeEdildi, 0) = 0
  AND ISNULL(d.IkramEdildi, 0) = 0
  AND ISNULL(d.Miktar, 0) > 0
  AND a.KapanisZaman BETWEEN @Baslangic AND @Bitis
  AND ISNULL(a.Kapatildi, 0) = 1
  AND ISNULL(a.IptalEdildi, 0) = 0
  AND (@SirketKodu = '' OR ISNULL(m.SirketKodu, @SirketKodu) = @SirketKodu)
GROUP BY
    ISNULL(NULLIF(m.RestaurantKategorisi, ''), ISNULL(NULLIF(k.Adi, ''), ISNULL(NULLIF(m.Kategorikodu, ''), 'Kategorisiz'))),
    m.Kodu,
    m.Adi,
    d.MalzemeId
ORDER BY
    Kategori,
    UrunAdi;";
                    cmd.Parameters.Add("@Baslangic", SqlDbType.DateTime).Value = basla;
                    cmd.Parameters.Add("@Bitis", SqlDbType.DateTime).Value = bitis;
                    cmd.Parameters.Add("@SirketKodu", SqlDbType.VarChar).Value = FormMenu.SirketNo ?? "";

                    Datatable_islem.data_tablo_doldur_sql_d_source_met_Command_Nesne(dt, cmd, true);
                }

                _tumVeri = dt;
                // The combo is refilled before the grid is built, so every category in the new
                // result starts checked.
                KategoriCombosuDoldur(dt);
                GridiUygula();
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox("Gün sonu detayı alınamadı.\n" + ex.Message, FormMesaj.MesajTuru.Hata);
            }
        }

        private void KategoriCombosuDoldur(DataTable dt)
        {
            _komboYukleniyor = true;
            try
            {
                checkedComboKategori.Properties.Items.Clear();
                // Null and empty category names are dropped, so the combo can have fewer items
                // than the distinct values in the table.
                var kategoriler = dt.AsEnumerable()
                    .Select(r => r["Kategori"]?.ToString() ?? "")
                    .Where(k => !string.IsNullOrEmpty(k))
                    .Distinct()
                    .OrderBy(k => k)
                    .ToList();

                foreach (var k in kategoriler)
                {
                    checkedComboKategori.Properties.Items.Add(new CheckedListBoxItem(k, k, System.Windows.Forms.CheckState.Checked));
                }
            }
            finally
            {
                _komboYukleniyor = false;
            }
        }

        private HashSet<string> SecilenKategoriler()
        {
            // Case-insensitive set, so a row whose category differs from a checked item only in
            // letter case still passes the filter.
            var secilenler = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (CheckedListBoxItem item in checkedComboKategori.Properties.Items)
            {
                if (item.CheckState == CheckState.Checked)
                {
                    secilenler.Add(item.Value?.ToString() ?? "");
                }
            }
            return secilenler;
        }

        private void GridiUygula()
        {
            if (_tumVeri == null)
            {
                return;
            }

            var secilenler = SecilenKategoriler();
            DataTable gosterilecek;

            // If all items are checked, or none are, the whole table is shown, so an empty
            // selection never yields an empty grid.
            if (secilenler.Count == checkedComboKategori.Properties.Items.Count || secilenler.Count == 0)
            {
                gosterilecek = _tumVeri;
            }
            else
            {
                // Clone copies only the schema, and ImportRow copies each matching row into it, so
                // _tumVeri itself is never changed. Example: with five categories and two checked,
                // only rows of those two remain.
                gosterilecek = _tumVeri.Clone();
                foreach (DataRow row in _tumVeri.Rows)
                {
                    string kategori = row["Kategori"]?.ToString() ?? "";
                    if (secilenler.Contains(kategori))
                    {
                        gosterilecek.ImportRow(row);
                    }
                }
            }

            gridControl.DataSource = gosterilecek;
            GridiDuzenle();
            OzetYaz(gosterilecek);
        }

        private void GridiDuzenle()
        {
            gridView.BeginUpdate();
            try
            {
                // Every column is hidden first, so only the five set below are visible whatever
                // columns the query returns.
                foreach (GridColumn col in gridView.Columns)
                {
                    col.OptionsColumn.AllowEdit = false;
                    col.Visible = false;
                }

                if (gridView.Columns["Kategori"] != null)
                {
                    // Grouping on category gives one expandable block per category, and the group
                    // sums below are computed per block.
                    gridView.Columns["Kategori"].GroupIndex = 0;
                    gridView.Columns["Kategori"].Visible = false;
                }

                SetCol("UrunKodu", "Ürün Kodu", 0, 110);
                SetCol("UrunAdi", "Ürün Adı", 1, 280);
                SetCol("Miktar", "Miktar", 2, 80, "n2");
                SetCol("BirimFiyat", "Birim Fiyat (KDV Dhl.)", 3, 140, "n2");
                SetCol("GenelTutar", "Tutar (KDV Dhl.)", 4, 140, "n2");

                AddSum("Miktar");
                AddSum("GenelTutar");

                // Cleared before adding because this runs on every reload; without it the group
                // sums would pile up.
                gridView.GroupSummary.Clear();
                gridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "Miktar", gridView.Columns["Miktar"], "{0:n2}");
                gridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "GenelTutar", gridView.Columns["GenelTutar"], "{0:n2}");

                gridView.BestFitColumns();
                gridView.ExpandAllGroups();
            }
            finally
            {
                gridView.EndUpdate();
            }
        }

        /// <summary>
        /// A field the data source lacks is skipped silently; a numeric display format is applied
        /// only when one is passed.
        /// </summary>
        private void SetCol(string fieldName, string caption, int visibleIndex, int width, string format = null)
        {
            GridColumn col = gridView.Columns[fieldName];
            if (col == null) return;
            col.Caption = caption;
            col.Width = width;
            col.Visible = true;
            col.VisibleIndex = visibleIndex;
            if (!string.IsNullOrWhiteSpace(format))
            {
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                col.DisplayFormat.FormatString = format;
            }
        }

        private void AddSum(string fieldName)
        {
            GridColumn col = gridView.Columns[fieldName];
            if (col == null) return;
            // Cleared first for the same reason as the group sums: repeated reloads must not stack
            // footer sums.
            col.Summary.Clear();
            col.Summary.Add(DevExpress.Data.SummaryItemType.Sum, fieldName, "{0:n2}");
        }

        /// <summary>
        /// Totals come from the table that is bound, so they match the current category filter;
        /// DBNull values are skipped, and the row count is the number of product rows.
        /// </summary>
        private void OzetYaz(DataTable dt)
        {
            decimal toplamMiktar = 0;
            decimal toplamTutar = 0;
            foreach (DataRow row in dt.Rows)
            {
                if (row["Miktar"] != DBNull.Value) toplamMiktar += Convert.ToDecimal(row["Miktar"]);
                if (row["GenelTutar"] != DBNull.Value) toplamTutar += Convert.ToDecimal(row["GenelTutar"]);
            }
            labelControlOzet.Text = $"Ürün çeşidi: {dt.Rows.Count}   |   Toplam miktar: {toplamMiktar:n2}   |   Genel toplam: {toplamTutar:n2}";
        }

        private void simpleButtonExcel_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = "Excel Dosyası (*.xlsx)|*.xlsx";
                // The default name holds the current time down to the minute; if the dialog is
                // cancelled nothing is written.
                sfd.FileName = "GunSonuDetay_" + DateTime.Now.ToString("yyyyMMdd_HHmm") + ".xlsx";
                if (sfd.ShowDialog(this) == DialogResult.OK)
                {
                    gridControl.ExportToXlsx(sfd.FileName);
                    FormMesaj.ShowBox("Excel dosyası oluşturuldu.", FormMesaj.MesajTuru.Bilinmeyen);
                }
            }
        }
    }
}
