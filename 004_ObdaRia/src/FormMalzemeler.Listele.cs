/*
 * Drives the material picker's listing: it fills the class tree, filters and shows the material
 * grid, computes the unbound price columns, and handles export, keyboard and selection. Price
 * cells are produced on demand by gridViewliste_CustomUnboundColumnData, which reads MalzemeId and
 * Kdv from the row and either prices FiyatS1 directly or fetches a RehberFiyatInfo from the ERP
 * price lookups, keeping it in a locked cache keyed by company, material and VAT rate. listele
 * runs on the UI thread through Invoke, reads the focused tree node and, for a non-root class,
 * gathers material ids recursively into the shared malzemeler field before handing them to
 * listeleIc. SinifAgaciListele retries SQL deadlocks and always adds a root node with ID 0, which
 * listele treats as "no class restriction". Confirming a row stores its MalzemeId in
 * RehberDonenMalzemeid and closes newMalzemeler.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.Entity; // Added for AsNoTracking()
using Kutuphanem;
using System.Threading;
using DevExpress.XtraGrid.Views.Grid;
using ErpEntityLibrary;
using DevExpress.XtraGrid.Views.Base;
using System.Globalization;


namespace ObdaRia
{
    public partial class FormMalzemeler : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Fills the four unbound price columns one cell at a time; calls for any other column
        /// return without setting a value.
        /// </summary>
        private void gridViewliste_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Only read requests are answered; when the grid pushes a value back (IsGetData false)
            // nothing is stored.
            if (!e.IsGetData)
                return;

            if (e.Column == null)
                return;

            // A null FieldName becomes empty, matches none of the four price fields and so returns
            // here.
            string fieldName = e.Column.FieldName ?? "";
            if (fieldName != FieldFiyatTl &&
                fieldName != FieldFiyatUsd &&
                fieldName != FieldFiyatEuro &&
                fieldName != FieldFiyatPer)
                return;

            // Any failed read or conversion leaves malzemeId at 0, which later produces a 0 price
            // instead of an ERP call.
            int malzemeId = 0;
            try
            {
                object malzemeIdObj = gridViewliste.GetListSourceRowCellValue(
                    e.ListSourceRowIndex,
                    "MalzemeId");
                if (malzemeIdObj != null)
                    malzemeId = Convert.ToInt32(malzemeIdObj);
            }
            catch { }

            // A missing or unconvertible Kdv cell leaves the rate at 0, so prices are shown
            // without VAT.
            decimal kdvOrani = 0;
            try
            {
                object kdvObj = gridViewliste.GetListSourceRowCellValue(
                    e.ListSourceRowIndex,
                    "Kdv");
                if (kdvObj != null)
                    kdvOrani = Convert.ToDecimal(kdvObj);
            }
            catch { }

            // In sales modes 2 and 3 the TL column is priced straight from the row's FiyatS1,
            // skipping the cache and ERP, even when malzemeId is 0; the other three columns
            // continue below.
            if (FormMenu.SatisModu == 2 || FormMenu.SatisModu == 3)
            {
                if (fieldName == FieldFiyatTl)
                {
                    e.Value = HesaplaRehberFiyatS1KdvDahil(
                        e.ListSourceRowIndex,
                        kdvOrani);
                    return;
                }
            }

            if (malzemeId <= 0)
            {
                e.Value = 0m;
                return;
            }

            // Example: company "A", id 42, rate 18 gives "A|42|18"; rate 18.5 gives "A|42|18.5".
            // Invariant culture keeps the separator a dot under any locale, so the same rate
            // always yields the same key.
            string cacheKey = FormMenu.SirketNo + "|" +
                              malzemeId.ToString() + "|" +
                              kdvOrani.ToString(
                                  "0.####",
                                  CultureInfo.InvariantCulture);
            // True while the find panel has text or a column filter is active; read failures leave
            // it false.
            bool filtreDurumu = false;

            try
            {
                filtreDurumu =
                    !string.IsNullOrWhiteSpace(gridViewliste.FindFilterText) ||
                    !string.IsNullOrWhiteSpace(gridViewliste.ActiveFilterString);
            }
            catch { }

            RehberFiyatInfo info = null;
            lock (_rehberFiyatCacheLock)
            {
                _rehberFiyatCache.TryGetValue(cacheKey, out info);
            }

            // On a cache miss during filtering the cell shows 0 rather than calling the ERP, so
            // filtering never starts price lookups; the real value appears once the row is
            // requested again without a filter.
            if (info == null)
            {
                if (filtreDurumu)
                {
                    e.Value = 0m;
                    return;
                }

                // Computed outside the lock so slow ERP calls do not block other readers; two
                // simultaneous misses for one key may both compute, and the later write wins.
                info = HesaplaRehberFiyatlari(malzemeId, kdvOrani);

                lock (_rehberFiyatCacheLock)
                {
                    // Past 120000 entries the whole cache is emptied before inserting, bounding
                    // memory at the cost of recomputing every row afterwards.
                    if (_rehberFiyatCache.Count > 120000)
                        _rehberFiyatCache.Clear();

                    _rehberFiyatCache[cacheKey] = info;
                }
            }

            // The stored values already include VAT and are rounded, so they are returned as they
            // are.
            if (fieldName == FieldFiyatTl)
                e.Value = info.Tl;
            else if (fieldName == FieldFiyatUsd)
                e.Value = info.Usd;
            else if (fieldName == FieldFiyatEuro)
                e.Value = info.Euro;
            else if (fieldName == FieldFiyatPer)
                e.Value = info.Per;
        }

        /// <summary>
        /// Example: FiyatS1 100 and Kdv 18 give 100 × 1.18 = 118.00; a missing or DBNull FiyatS1
        /// gives 0, and a negative rate is clamped to 0, leaving the price unchanged.
        /// </summary>
        private decimal HesaplaRehberFiyatS1KdvDahil(
            int listSourceRowIndex,
            decimal kdvOrani)
        {
            decimal s1 = 0m;
            try
            {
                object s1Obj = gridViewliste.GetListSourceRowCellValue(
                    listSourceRowIndex,
                    "FiyatS1");
                if (s1Obj != null && s1Obj != DBNull.Value)
                    s1 = Convert.ToDecimal(s1Obj);
            }
            catch { }

            decimal carpan = 1m + (Math.Max(0m, kdvOrani) / 100m);
            // Math.Round on decimal rounds midpoints to even, so 2.345 becomes 2.34 and 2.355
            // becomes 2.36.
            return Math.Round(s1 * carpan, 2);
        }

        /// <summary>
        /// Asks the ERP for today's price in four currencies; each call has its own try, so one
        /// failure leaves only that field at 0.
        /// </summary>
        private RehberFiyatInfo HesaplaRehberFiyatlari(
            int malzemeId,
            decimal kdvOrani)
        {
            RehberFiyatInfo info = new RehberFiyatInfo();
            DateTime bugun = DateTime.Today;

            try
            {
                info.Tl = Erp.SatisFiyatGetirOdemeKoduDovizFiyat(
                    malzemeId,
                    bugun,
                    1,
                    "",
                    "",
                    "",
                    "",
                    "",
                    "",
                    "",
                    "",
                    "TL");
            }
            catch { }

            try
            {
                info.Usd = Erp.SatisFiyatGetirOdemeKoduDovizFiyat(
                    malzemeId,
                    bugun,
                    2,
                    "",
                    "",
                    "",
                    "",
                    "",
                    "",
                    "",
                    "",
                    "USD");
            }
            catch { }

            try
            {
                info.Euro = Erp.SatisFiyatGetirOdemeKoduDovizFiyat(
                    malzemeId,
                    bugun,
                    3,
                    "",
                    "",
                    "",
                    "",
                    "",
                    "",
                    "",
                    "",
                    "EURO");
            }
            catch { }

            try
            {
                info.Per = Erp.SatisFiyatGetirOdemeKoduDovizFiyat(
                    malzemeId,
                    bugun,
                    1,
                    "",
                    "",
                    "",
                    "",
                    "",
                    "",
                    "",
                    "",
                    "PER");

                // A PER price of 0 triggers a second lookup with the code PERSONEL; if the first
                // call throws, the fallback is skipped because both share this try.
                if (info.Per == 0)
                {
                    info.Per = Erp.SatisFiyatGetirOdemeKoduDovizFiyat(
                        malzemeId,
                        bugun,
                        1,
                        "",
                        "",
                        "",
                        "",
                        "",
                        "",
                        "",
                        "",
                        "PERSONEL");
                }
            }
            catch { }

            // VAT is applied after all lookups with the same clamped multiplier as the FiyatS1
            // path, so every field ends VAT-inclusive and rounded to two decimals; failed lookups
            // stay 0.
            decimal carpan = 1m + (Math.Max(0m, kdvOrani) / 100m);
            info.Tl = Math.Round(info.Tl * carpan, 2);
            info.Usd = Math.Round(info.Usd * carpan, 2);
            info.Euro = Math.Round(info.Euro * carpan, 2);
            info.Per = Math.Round(info.Per * carpan, 2);

            return info;
        }

        /// <summary>
        /// Calls gridlayoutduzenle(true) on closing unless GridLayoutKaydedilmeyecek is set.
        /// </summary>
        private void FormCariler_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!GridLayoutKaydedilmeyecek)
                gridlayoutduzenle(true);
        }

        private void yenileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listele();
        }

        /// <summary>
        /// With normal true listele runs on the calling thread; otherwise it runs on a new thread,
        /// and listele's own Invoke still moves the grid work onto the UI thread.
        /// </summary>
        private void Threadliste(bool normal)
        {
            if (normal)
                listele();
            else
            {
                // A new Thread is a foreground thread by default, so it keeps the process alive
                // until its Invoke call finishes.
                Thread th = new Thread(new ThreadStart(listele));
                th.Start();
            }
        }

        /// <summary>
        /// Builds the class tree from the company's materials filtered by entry mode and active
        /// state, with ParentID taken from MalzemeSinifId to form the hierarchy.
        /// </summary>
        public void SinifAgaciListele()
        {
            DataTable sinifTablosu = new DataTable();

            // Up to three attempts; a successful load leaves the loop through break.
            for (int deneme = 1; deneme <= 3; deneme++)
            {
                try
                {
                    using (var dt = new Erp_EntitiyEntities())
                    {
                        var query = dt.Malzemeler
                       .AsNoTracking()
                       .Where(malzeme => malzeme.SirketKodu == FormMenu.SirketNo);

                        // Outside the rehber only type 6 (service mode) or type 5 rows are loaded;
                        // from the rehber both types are included.
                        if (!gelenrehber)
                        {
                            if (gelenhizmet)
                            {
                                query = query.Where(malz => malz.Turu == 6); // Hizmetler...
                            }
                            else
                            {
                                query = query.Where(malz => malz.Turu == 5); // Malzemeler...
                            }
                        }
                        else
                        {
                            query = query.Where(malz => malz.Turu == 5 || malz.Turu == 6);
                        }

                        // Durum (Aktif/Pasif) Filtresi
                        if (comboBoxEditDurumu.SelectedIndex == 1)
                        {
                            query = query.Where(malz => malz.Aktif == true);
                        }
                        else if (comboBoxEditDurumu.SelectedIndex == 2)
                        {
                            query = query.Where(malz => malz.Aktif == false);
                        }

                        var selected = query.Select(malz => new SinifAgaciSatiri<int, string, bool?, int?, short?>
                        {
                            ID = malz.MalzemeId,
                            Adi = malz.Adi,
                            Aktif = malz.Aktif,
                            ParentID = malz.MalzemeSinifId,
                            Turu = (short?)malz.Turu
                        }).ToList();

                        sinifTablosu = Kutuphanem.EntityGerecleri.LINQToDataTable(selected);
                    }
                    break;
                }
                catch (Exception ex)
                {
                    // Only a deadlock on attempt 1 or 2 is retried, after waiting 250 ms and then
                    // 500 ms; a third failure or any other error is logged and rethrown.
                    bool gecicidbCakismasi = deneme < 3 && IsSqlDeadlockException(ex);
                    if (gecicidbCakismasi)
                    {
                        Thread.Sleep(250 * deneme);
                        continue;
                    }
                    LogSessizHata("Malzeme Rehberi - Sınıf ağacı listeleme", ex);
                    throw;
                }
            }

            // With no rows the three columns are added so the root row below can still be
            // inserted.
            if (sinifTablosu.Rows.Count == 0)
            {
                sinifTablosu.Columns.Add("ID", System.Type.GetType("System.Int32"));
                sinifTablosu.Columns.Add("Adi");
                sinifTablosu.Columns.Add("ParentID", System.Type.GetType("System.Int32"));
            }

            // Root node with ID 0; when it is focused, listele lists everything instead of a
            // class.
            sinifTablosu.Rows.Add(0, "TÜM ÜRÜNLER", 0);

            treeListSinifAgaci.DataSource = sinifTablosu;
            // Focuses the first visible node so a following listele has a class to read.
            treeListSinifAgaci.FocusedNode = treeListSinifAgaci.GetNodeByVisibleIndex(0);
            treeListSinifAgaci.ExpandAll();
        }

        /// <summary>
        /// Walks the InnerException chain and returns true at the first SqlException carrying SQL
        /// Server error 1205, the deadlock-victim error.
        /// </summary>
        private bool IsSqlDeadlockException(Exception ex)
        {
            for (var cursor = ex; cursor != null; cursor = cursor.InnerException)
            {
                SqlException sqlException = cursor as SqlException;
                if (sqlException != null)
                {
                    foreach (SqlError error in sqlException.Errors)
                    {
                        if (error.Number == 1205)
                            return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The delegate runs synchronously on the UI thread through Invoke, so this is safe to call
        /// from Threadliste's worker; any exception inside it, including from listeleIc, is
        /// swallowed.
        /// </summary>
        public void listele()
        {
            EmptyDelegate temizle = delegate ()
            {
                tablo = new DataTable();

                // Stays 0 when no node is focused or its ID cannot be read, which lists
                // everything.
                int focusedSinifId = 0;
                try
                {
                    if (treeListSinifAgaci != null &&
                        treeListSinifAgaci.FocusedNode != null)
                    {
                        object idObj = treeListSinifAgaci.FocusedNode.GetValue("ID");
                        if (idObj != null && idObj != DBNull.Value)
                            focusedSinifId = Convert.ToInt32(idObj);
                    }
                }
                catch { }

                // Sınıf ağacı gizliyse tüm malzemeler listelenir.
                if (splitContainerControl1.PanelVisibility == SplitPanelVisibility.Panel2)
                    focusedSinifId = 0;

                // ID 0 passes null to listeleIc; any other ID first collects that class's material
                // ids recursively.
                if (focusedSinifId == 0)
                    listeleIc(null);
                else
                    MainCategoryGetAll(focusedSinifId);
            };

            try
            {
                this.Invoke(temizle);
            }
            catch { }
        }

        /// <summary>
        /// Shows rows from the company's quick cache, refreshing it only when
        /// IsRehberHizliCacheValid says so; any cache error falls back to an empty table.
        /// </summary>
        private void ListeleHafifRehber(int[] malzemeler)
        {
            string sirket = FormMenu.SirketNo ?? "";

            DataTable cache = null;
            try
            {
                if (!IsRehberHizliCacheValid(sirket))
                    RefreshRehberHizliCache(sirket);

                cache = GetRehberHizliCacheCopy();
            }
            catch
            {
                cache = null;
            }

            if (cache == null)
                cache = new DataTable();

            IEnumerable<DataRow> q = cache.AsEnumerable();

            try
            {
                // Keeps only the types in listelenecekturler; failures while building the filter
                // are logged and the list continues.
                q = q.Where(r => listelenecekturler.Contains(Convert.ToInt32(r["Turu"])));
            }
            catch (Exception ex)
            {
                LogSessizHata("Malzeme Rehberi - Tür filtresi", ex);
            }

            // Combo index 1 keeps active rows, index 2 inactive ones, and any other index keeps
            // both.
            if (comboBoxEditDurumu.SelectedIndex == 1)
            {
                q = q.Where(r => Convert.ToBoolean(r["Aktif"]));
            }
            else if (comboBoxEditDurumu.SelectedIndex == 2)
            {
                q = q.Where(r => !Convert.ToBoolean(r["Aktif"]));
            }

            // Service mode keeps types 4 and 6; otherwise every type except 4 and 6 remains.
            if (gelenhizmet)
            {
                q = q.Where(r =>
                {
                    int t = Convert.ToInt32(r["Turu"]);
                    return t == 4 || t == 6;
                });
            }
            else
            {
                q = q.Where(r =>
                {
                    int t = Convert.ToInt32(r["Turu"]);
                    return t != 4 && t != 6;
                });
            }

            // Null means no id restriction; an empty array leaves no rows. The HashSet gives
            // constant-time membership checks per row.
            if (malzemeler != null)
            {
                HashSet<int> malzemeSet = new HashSet<int>(malzemeler);
                q = q.Where(r => malzemeSet.Contains(Convert.ToInt32(r["MalzemeId"])));
            }

            // Clone copies only the schema; ImportRow then copies the matching rows, giving the
            // grid its own table with the cache's columns.
            var filtered = cache.Clone();

            foreach (var rw in q)
                filtered.ImportRow(rw);

            gridControlListe.DataSource = filtered;
            ApplyRehberMinimalColumnSet();

            // Restores the earlier focused row, falling back to the first row if that handle is
            // rejected.
            try
            {
                gridViewliste.FocusedRowHandle = seciliindexsatiri;
            }
            catch
            {
                gridViewliste.FocusedRowHandle = 0;
            }
        }



        /// <summary>
        /// Example: class 10 holds A (type 5) and B (type 1); outside the rehber and not in service
        /// mode both ids are added, but only A is searched for children.
        /// </summary>
        private void MainCategoryGetAll(int sinifid)
        {
            // The shared list is reset first because subCategoryGetList appends into the same
            // field during recursion.
            malzemeler = new List<int>();
            using (var dt = new Erp_EntitiyEntities())
            {
                foreach (var item in dt.Malzemeler.Where(x => x.MalzemeSinifId == sinifid).ToList())
                {
                    malzemeler.Add(item.MalzemeId);

                    if (gelenrehber == false)
                    {
                        if (gelenhizmet == true)
                        {
                            if (item.Turu == 6)
                                subCategoryGetList(item.MalzemeId);
                        }
                        else
                        {
                            if (item.Turu == 5)
                                subCategoryGetList(item.MalzemeId);
                        }
                    }
                    else
                    {
                        if (item.Turu == 5 || item.Turu == 6)
                            subCategoryGetList(item.MalzemeId);
                    }
                }
            }

            listeleIc(malzemeler.ToArray());
        }

        /// <summary>
        /// Applies the same type rule one level down and recurses, each level opening its own
        /// context and appending to the shared malzemeler list.
        /// </summary>
        private void subCategoryGetList(int sinifid)
        {
            using (var dt = new Erp_EntitiyEntities())
            {
                foreach (var item in dt.Malzemeler.Where(x => x.MalzemeSinifId == sinifid).ToList())
                {
                    malzemeler.Add(item.MalzemeId);

                    if (gelenrehber == false)
                    {
                        if (gelenhizmet == true)
                        {
                            if (item.Turu == 6)
                                subCategoryGetList(item.MalzemeId);
                        }
                        else
                        {
                            if (item.Turu == 5)
                                subCategoryGetList(item.MalzemeId);
                        }
                    }
                    else
                    {
                        if (item.Turu == 5 || item.Turu == 6)
                            subCategoryGetList(item.MalzemeId);
                    }
                }
            }

        }

        /// <summary>
        /// The nav bar link reuses the Excel export menu handler.
        /// </summary>
        private void navBarItemExcel_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            listeyiKaydetToolStripMenuItem.PerformClick();
        }

        /// <summary>
        /// Any exception from the PDF export is reported with the same cancellation message.
        /// </summary>
        private void kaydetPdfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog pdfkaydet = new SaveFileDialog();
            pdfkaydet.Filter = "Pdf Dosyası (Adobe Reader) (*.pdf)|*.pdf";
            pdfkaydet.Title = "Pdf Dosyası (Adobe Reader) Olarak Kaydet.";
            pdfkaydet.ShowDialog();
            if (pdfkaydet.FileName != null)
            {
                try
                {
                    gridControlListe.ExportToPdf(pdfkaydet.FileName);
                }
                catch
                {
                    messageboxlarım.hata_mesaj("Dosya Kaydetmesi İptal Edildi.", "Hata Oluştu!");
                }
            }
        }

        private void listeyiYazdırToolStripMenuItem_Click(object sender, EventArgs e)
        {
            gridControlListe.ShowRibbonPrintPreview();
        }

        /// <summary>
        /// Same flow as the PDF export, writing xlsx instead.
        /// </summary>
        private void listeyiKaydetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog pdfkaydet = new SaveFileDialog();
            pdfkaydet.Filter = "Excel Dosyası (2007-2013) (*.xlsx)|*.xlsx";
            pdfkaydet.Title = "Excel Dosyası (2007-2013 Formatı) Olarak Kaydet.";
            pdfkaydet.ShowDialog();
            if (pdfkaydet.FileName != null)
            {
                try
                {
                    gridControlListe.ExportToXlsx(pdfkaydet.FileName);
                }
                catch
                {
                    messageboxlarım.hata_mesaj("Dosya Kaydetmesi İptal Edildi.", "Hata Oluştu!");
                }
            }
        }

        private void navBarItemPdfKaydet_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            kaydetPdfToolStripMenuItem.PerformClick();
        }

        private void navBarItemYazdir_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            listeyiYazdırToolStripMenuItem.PerformClick();
        }

        /// <summary>
        /// With coloured rows enabled, inactive rows get a salmon background and type 5 or 6 rows
        /// are bold; each check has its own try, so a missing Aktif value does not stop the bold
        /// check.
        /// </summary>
        private void gridViewliste_RowStyle(object sender, RowStyleEventArgs e)
        {
            if (FormMenu.Rehberlerde_RenkliSatirUygulamasiVar)
            {
                GridView view = sender as GridView;
                if (e.RowHandle >= 0)
                {
                    try
                    {
                        bool aktif = (bool)view.GetRowCellValue(e.RowHandle, "Aktif");
                        if (aktif == false) { e.Appearance.BackColor = Color.LightSalmon; }
                    }
                    catch { }

                    try
                    {
                        int turu = Convert.ToInt32(view.GetRowCellValue(e.RowHandle, "Turu").ToString());
                        if (turu == 5 || turu == 6) { e.Appearance.Font = new Font(e.Appearance.Font.FontFamily, e.Appearance.Font.Size, FontStyle.Bold); }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Enter selects and closes, End or Ctrl+Right jumps to the last row, Home or Ctrl+Left to
        /// the first, F9 opens the context menu, Esc closes and F5 reloads.
        /// </summary>
        private void gridViewliste_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Return)
            {
                buttonSecveKapat.PerformClick();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.End)
            {
                gridViewliste.MoveLast();
                e.Handled = true;
            }
            else if (e.Control == true && e.KeyCode == Keys.Right)
            {
                gridViewliste.MoveLast();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Home)
            {
                gridViewliste.MoveFirst();
                e.Handled = true;
            }
            else if (e.Control == true && e.KeyCode == Keys.Left)
            {
                gridViewliste.MoveFirst();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.F9)
            {
                // Opens the menu at the mouse cursor's screen position, not at the focused row.
                contextMenuStrip1.Show(Cursor.Position.X, Cursor.Position.Y);
            }
            else if (e.KeyCode == Keys.Escape) { Close(); }
            else if (e.KeyCode == Keys.F5) { listele(); }
        }

        private void gridViewliste_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Double-click selects only while the select button is visible.
                if (buttonSecveKapat.Visible)
                    buttonSecveKapat.PerformClick();
            }
            catch { }
        }
        /// <summary>
        /// Type 5 rows are rejected with a message; any other row stores its MalzemeId in
        /// RehberDonenMalzemeid and closes newMalzemeler.
        /// </summary>
        private void buttonSecveKapat_Click(object sender, EventArgs e)
        {
            if (gridViewliste.FocusedRowHandle > -1)
            {
                try
                {
                    try
                    {
                        if (gridViewliste.GetRowCellValue(gridViewliste.FocusedRowHandle, "Turu").ToString() == "5")
                        {
                            FormMesaj.ShowBox("Malzeme,Hizmet Türü Uygun Değil!", "Dikkat!", FormMesaj.MesajTuru.Hata);
                            return;
                        }

                        RehberDonenMalzemeid = (int)gridViewliste.GetRowCellValue(gridViewliste.FocusedRowHandle, "MalzemeId");
                        newMalzemeler.Close();
                    }
                    catch
                    {
                        // If reading Turu throws, the type check is skipped and the row is
                        // accepted anyway; a failure here too is swallowed by the outer catch.
                        RehberDonenMalzemeid = (int)gridViewliste.GetRowCellValue(gridViewliste.FocusedRowHandle, "MalzemeId");
                        newMalzemeler.Close();
                    }
                }
                catch { }
            }
        }
    }
}
