/*
 * Builds the material guide for one company: a static, lock-guarded cache holds each material's
 * main fields and one barcode, and the grid gets four read-only decimal price columns plus a fixed
 * minimal column layout. The price columns are unbound, so their values come from the grid's
 * CustomUnboundColumnData handler, which is attached only once. ApplyRehberMinimalColumnSet should
 * run after EnsureRehberFiyatKolonlari so that the price fields exist and can be ordered. Grid
 * setup errors are logged quietly rather than raised.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils.Menu;
using Kutuphanem;
using ErpEntityLibrary;
using static ObdaRia.Komutlar;

namespace ObdaRia
{
    public partial class FormMalzemeler : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Loads every material of the given company and swaps the result into the shared cache
        /// together with the company code and load time; a null or blank company code leaves the
        /// cache as it was.
        /// </summary>
        private static void RefreshRehberHizliCache(string sirketKodu)
        {
            if (string.IsNullOrWhiteSpace(sirketKodu))
            {
                return;
            }

            using (var erp = new Erp_EntitiyEntities())
            {
                erp.Configuration.ProxyCreationEnabled = false;
                erp.Configuration.LazyLoadingEnabled = false;
                // Allows this one query up to 60 seconds, since it reads the company's whole
                // material list with a subquery per row.
                erp.Database.CommandTimeout = 60;

                // Barkod takes a barcode whose BirimSira is 1, otherwise any barcode of the
                // material, otherwise null; with no ordering, the database decides which matching
                // row counts as first.
                var data = erp.Malzemeler
                    .Where(malzeme => malzeme.SirketKodu == sirketKodu)
                    .Select(malzeme => new
                    {
                        malzeme.MalzemeId,
                        malzeme.Kodu,
                        malzeme.Adi,
                        malzeme.Kategorikodu,
                        malzeme.AltKategorikodu,
                        malzeme.GrupKodu,
                        malzeme.Kdv,
                        malzeme.FiyatS1,
                        malzeme.Brm1,
                        malzeme.Aktif,
                        malzeme.Turu,
                        Barkod = erp.MalzemeBarkodlari
                            .Where(b => b.SirketKodu == malzeme.SirketKodu && b.MalzemeId == malzeme.MalzemeId && b.BirimSira == 1)
                            .Select(b => b.Barkod)
                            .FirstOrDefault() ?? erp.MalzemeBarkodlari
                                .Where(b => b.SirketKodu == malzeme.SirketKodu && b.MalzemeId == malzeme.MalzemeId)
                                .Select(b => b.Barkod)
                                .FirstOrDefault()
                    })
                    .ToList()
                    .LINQToDataTable();

                // The query runs outside the lock, so readers are not blocked while it loads; the
                // lock only makes sure the data, company and time are always replaced together and
                // are read as one set.
                lock (_rehberCacheLock)
                {
                    _rehberHizliDataCache = data;
                    _rehberHizliDataCacheSirket = sirketKodu;
                    _rehberHizliDataCacheZamani = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// The body runs at most once per form instance, and later calls return at once.
        /// </summary>
        private void EnsureRehberFiyatKolonlari()
        {
            if (_rehberFiyatKolonlariHazirlandi)
            {
                return;
            }

            // The flag is set before the work, so if adding a column throws, the setup is not
            // retried; the error is only logged.
            _rehberFiyatKolonlariHazirlandi = true;
            try
            {
                // Çok sık çağrılabilir; tekil handler garanti edilsin diye önce kaldırıp tekrar ekliyoruz.
                gridViewliste.CustomUnboundColumnData -= gridViewliste_CustomUnboundColumnData;
                gridViewliste.CustomUnboundColumnData += gridViewliste_CustomUnboundColumnData;

                // These four fields are unbound decimals, so each row's value comes from
                // gridViewliste_CustomUnboundColumnData and not from the data source.
                AddUnboundFiyatColumn(FieldFiyatTl, "Fiyat TL (KDV Dahil)");
                AddUnboundFiyatColumn(FieldFiyatUsd, "Fiyat USD (KDV Dahil)");
                AddUnboundFiyatColumn(FieldFiyatEuro, "Fiyat EURO (KDV Dahil)");
                AddUnboundFiyatColumn(FieldFiyatPer, "Fiyat PER (KDV Dahil)");
            }
            catch (Exception ex)
            {
                LogSessizHata("Malzeme Rehberi - Fiyat kolonları hazırlama", ex);
            }
        }

        /// <summary>
        /// Hides every column not in the wanted list, then shows the wanted ones as read-only in
        /// array order; a missing field is skipped and uses no index, so if Brm1 is absent,
        /// Kategorikodu moves from index 3 to index 2.
        /// </summary>
        private void ApplyRehberMinimalColumnSet()
        {
            try
            {
                var wanted = new[]
                {
                    "Kodu", "Adi", "Brm1", "Kategorikodu", "AltKategorikodu",
                    FieldFiyatTl, FieldFiyatUsd, FieldFiyatEuro, FieldFiyatPer
                };
                var wantedSet = new HashSet<string>(wanted);

                foreach (GridColumn c in gridViewliste.Columns)
                {
                    // A null FieldName is treated as empty so that the HashSet lookup never gets
                    // null.
                    bool show = wantedSet.Contains(c.FieldName ?? "");
                    c.Visible = show;
                }

                int idx = 0;
                foreach (var f in wanted)
                {
                    var col = gridViewliste.Columns.ColumnByFieldName(f);
                    if (col == null)
                    {
                        continue;
                    }

                    col.Visible = true;
                    col.VisibleIndex = idx++;
                    col.OptionsColumn.AllowEdit = false;
                    col.OptionsColumn.ReadOnly = true;

                    if (f == "Adi")
                    {
                        col.Caption = "Malzeme Adı";
                    }

                    if (f == "Brm1")
                    {
                        col.Caption = "Birim";
                    }
                }
            }
            catch (Exception ex)
            {
                LogSessizHata("Malzeme Rehberi - Minimal kolon düzeni", ex);
            }
        }

        /// <summary>
        /// An existing column is only made visible again; its caption, format and position stay
        /// unchanged.
        /// </summary>
        private void AddUnboundFiyatColumn(string fieldName, string caption)
        {
            try
            {
                var col = gridViewliste.Columns.ColumnByFieldName(fieldName);
                if (col != null)
                {
                    col.Visible = true;
                    return;
                }

                col = gridViewliste.Columns.AddField(fieldName);
                col.Caption = caption;
                col.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                col.DisplayFormat.FormatString = "n2";
                col.OptionsColumn.AllowEdit = false;
                col.OptionsColumn.ReadOnly = true;
                // Sorting and filtering are turned off, since the values are computed per row and
                // are not in the data source.
                col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                col.OptionsFilter.AllowFilter = false;
                col.OptionsFilter.AllowAutoFilter = false;
                col.Visible = true;

                // Dinamik fiyat sütunlarını en sona konumlandır.
                int maxIdx = 0;
                // Hidden columns have VisibleIndex -1, so only visible columns can raise the
                // maximum.
                foreach (GridColumn c in gridViewliste.Columns)
                {
                    if (c.VisibleIndex > maxIdx)
                    {
                        maxIdx = c.VisibleIndex;
                    }
                }
                // Puts the new column after the last visible one: with visible indexes 0 to 5 it
                // gets 6, so the columns appear in the order they are added.
                col.VisibleIndex = maxIdx + 1;
                col.Width = 90;
            }
            catch (Exception ex)
            {
                LogSessizHata("Malzeme Rehberi - Fiyat kolonu ekleme", ex);
            }
        }
    }
}
