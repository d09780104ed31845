/*
 * Saves and restores the order grid's layout, resets it from a context menu, moves selected order
 * lines to another table, and notifies open restaurant screens and a command table when orders
 * change. Layout save, restore and reset all find the stored row the same way: the newest
 * KullaniciRehberGorunum row by Id for this form, this grid and the active user. When that row is
 * missing, or SQL storage is off, the registry is used instead. Change notification first keeps
 * only positive, distinct ids. It then queues RETRY rows on a background task and posts refresh or
 * sync work to forms through BeginInvoke. Moving lines builds a list of line ids and quantities,
 * asks for a target table, and passes the list to UrunTasiMasayaAktar.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ErpEntityLibrary;
using Kutuphanem;
using ObdaRia.Services;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;



namespace ObdaRia.Restaurant
{
    public partial class FormRestaurantAdisyonYeni : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// With save true the layout is written; with false it is restored. On restore with SQL
        /// storage on but no stored row, it falls back to the registry key. Form settings are saved
        /// or restored from the registry afterwards in every branch.
        /// </summary>
        private void gridlayoutduzenle(bool save)
        {
            // This runs before both save and restore. On save it keeps the current filter out of
            // the stored data settings. A null active user skips the clearing.
            if (FormMenu.AktifKullanici != null && FormMenu.AktifKullanici.FormFiltreleriSakla == false)
            {
                gridViewliste.ActiveFilter.Clear();
            }

            // Save and restore share these options, so what is restored matches what was stored.
            // StoreDataSettings covers sorting, grouping and filtering.
            var OptionsLayout = new DevExpress.Utils.OptionsLayoutGrid();
            OptionsLayout.Reset();
            OptionsLayout.Columns.StoreAllOptions = true;
            OptionsLayout.Columns.StoreAppearance = true;
            OptionsLayout.Columns.StoreLayout = true;
            OptionsLayout.StoreAllOptions = true;
            OptionsLayout.StoreAppearance = true;
            OptionsLayout.StoreDataSettings = true;
            OptionsLayout.StoreVisualOptions = true;
            OptionsLayout.StoreFormatRules = true;
            // This is a full hive path for the DevExpress registry methods. The reset handler
            // builds the same subkey relative to CurrentUser.
            string key = "HKEY_CURRENT_USER\\Software\\EvroRel\\ErpEntity\\GridReportLayout\\" + this.Name;

            using (var okurerp = new Erp_EntitiyEntities())
            {
                if (save)
                {
                    if (FormMenu.FormRehberGorunumleriniSqldeSakla)
                    {
                        try
                        {
                            System.IO.MemoryStream stream = new System.IO.MemoryStream();
                            this.gridViewliste.SaveLayoutToStream(stream, OptionsLayout);
                            // If duplicates exist, the row with the highest Id wins. This matches
                            // the lookup used on restore and reset.
                            var kayit = okurerp.KullaniciRehberGorunum.Where(x => x.FormName == this.Name && x.GridName == gridControlListe.Name && x.KullaniciId == FormMenu.AktifKullanici.ID).OrderByDescending(x => x.Id).FirstOrDefault();
                            if (kayit != null)
                            {
                                // An existing row is overwritten in place and stamped with the
                                // current program version, so no second row is added.
                                kayit.LayoutStream = stream.ToArray();
                                kayit.Versiyon = FormMenu.ProgramVersiyonu;
                            }
                            else
                            {
                                kayit = new KullaniciRehberGorunum();
                                kayit.LayoutStream = stream.ToArray();
                                kayit.KullaniciId = FormMenu.AktifKullanici.ID;
                                kayit.GridName = this.gridControlListe.Name;
                                kayit.FormName = this.Name;
                                kayit.Versiyon = FormMenu.ProgramVersiyonu;
                                okurerp.KullaniciRehberGorunum.Add(kayit);
                            }

                            // One SaveChanges covers either the update or the insert. A failure is
                            // shown with its full text, and form settings are still saved below.
                            okurerp.SaveChanges();
                        }
                        catch (Exception ex)
                        {
                            FormMesaj.ShowBox(ex.ToString(), "Hata oluştu ", 99, FormMesaj.MesajTuru.Hata);
                        }
                    }
                    else
                    {
                        this.gridViewliste.SaveLayoutToRegistry(key, OptionsLayout);
                    }
                    // This runs even when the SQL save above failed.
                    Utilty.FormAyarlariniRegeditteSakla("EvroRel\\ErpEntity", this, true);
                }
                else
                {
                    if (FormMenu.FormRehberGorunumleriniSqldeSakla)
                    {
                        var kayit = okurerp.KullaniciRehberGorunum.Where(x => x.FormName == this.Name && x.GridName == gridControlListe.Name && x.KullaniciId == FormMenu.AktifKullanici.ID).OrderByDescending(x => x.Id).FirstOrDefault();
                        if (kayit != null)
                        {
                            // The stored bytes are wrapped directly as the stream that the layout
                            // is read from.
                            System.IO.MemoryStream stream = new System.IO.MemoryStream(kayit.LayoutStream);
                            this.gridViewliste.RestoreLayoutFromStream(stream, OptionsLayout);
                        }
                        else
                        {
                            // The fallback covers users who have no SQL row yet.
                            this.gridViewliste.RestoreLayoutFromRegistry(key, OptionsLayout);
                        }
                    }
                    else
                    {
                        this.gridViewliste.RestoreLayoutFromRegistry(key, OptionsLayout);
                    }
                    Utilty.FormAyarlariniRegedittenGetir("EvroRel\\ErpEntity", this, true);
                }
            }
        }

        /// <summary>
        /// A right-click opens the context menu only when the hit lands on a row or cell. Headers
        /// and empty grid space show nothing.
        /// </summary>
        private void gridViewliste_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = view.CalcHitInfo(e.Location);
                if (info.InRowCell || info.InRow)
                {
                    contextMenuStrip1.Show(this.gridControlListe, e.Location);
                }
            }
        }

        /// <summary>
        /// Only the newest matching SQL row is removed, and then the registry subtree is deleted.
        /// The flag is set before Close, so it is already in place while the form closes.
        /// </summary>
        private void rehberDüzeniSıfırlaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string key = "Software\\EvroRel\\ErpEntity\\GridReportLayout\\" + this.Name;
            using (var okurerp = new Erp_EntitiyEntities())
            {
                try
                {
                    if (FormMenu.FormRehberGorunumleriniSqldeSakla)
                    {
                        var kayit = okurerp.KullaniciRehberGorunum.Where(x => x.FormName == this.Name && x.GridName == gridControlListe.Name && x.KullaniciId == FormMenu.AktifKullanici.ID).OrderByDescending(x => x.Id).FirstOrDefault();
                        if (kayit != null)
                        {
                            okurerp.KullaniciRehberGorunum.Remove(kayit);
                            okurerp.SaveChanges();
                        }
                    }
                    // This inner try keeps a registry error from stopping the message and the
                    // close that follow.
                    try
                    {
                        using (RegistryKey createResultsKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key, true))
                        {
                            if (createResultsKey != null)
                            {

                                // Passing false means a missing subkey does not throw.
                                Registry.CurrentUser.DeleteSubKeyTree(key, false);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }

                    GridLayoutKaydedilmeyecek = true;
                    FormMesaj.ShowBox("Rehber Sıfırlandı.Yeniden Başlatın.", "Rehber Sıfırlandı.", 99, FormMesaj.MesajTuru.Ok);
                    this.Close();
                }
                catch (Exception ex)
                {
                    FormMesaj.ShowBox(ex.ToString(), "Hata oluştu ", 99, FormMesaj.MesajTuru.Hata);
                }
            }
        }

        /// <summary>
        /// Ids are filtered to positive, distinct values; for example, (0, 5, 5, -1) becomes [5].
        /// An empty result, from null or from all non-positive input, refreshes every order form.
        /// Otherwise a form refreshes only if its active order id is in the list, and a form with
        /// no active order counts as 0, which never matches. Menu forms are always asked to
        /// refresh, whatever the ids.
        /// </summary>
        public static void RefreshRestaurantScreensForAdisyonIds(params int[] adisyonIds)
        {
            var hedefAdisyonIds = (adisyonIds ?? Array.Empty<int>()).Where(x => x > 0).Distinct().ToArray();
            foreach (Form form in Application.OpenForms)
            {
                if (form is FormRestaurantAdisyonYeni adisyonForm)
                {
                    var aktifAdisyonId = adisyonForm.AktifAdisyon != null ? adisyonForm.AktifAdisyon.Id : 0;
                    if (hedefAdisyonIds.Length == 0 || hedefAdisyonIds.Contains(aktifAdisyonId))
                    {
                        try
                        {
                            // BeginInvoke posts the two list reloads to the form's UI thread. Any
                            // exception, such as one from a form whose handle is gone, is
                            // swallowed.
                            adisyonForm.BeginInvoke(new Action(() =>
                            {
                                adisyonForm.siparislistele();
                                adisyonForm.MevcutAdisyonlariListele();
                            }));
                        }
                        catch
                        {
                        }
                    }
                }
                else if (form is FormRestaurantAdisyonMenu menuForm)
                {
                    try
                    {
                        menuForm.BeginInvoke(new Action(menuForm.RequestExternalRefresh));
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the refresh method, an empty id list here does nothing at all.
        /// </summary>
        public static void NotifyOrderHookForAdisyonChanges(params int[] adisyonIds)
        {
            var hedefAdisyonIds = (adisyonIds ?? Array.Empty<int>())
                .Where(x => x > 0)
                .Distinct()
                .ToArray();

            if (hedefAdisyonIds.Length == 0)
            {
                return;
            }

            // The queueing runs on a background task and is not awaited. Errors in it are
            // swallowed by its own catch.
            Task.Run(() => QueueInposRetryCommands(hedefAdisyonIds));

            // Only the first open, non-disposed order form is used as the host. It runs the
            // immediate sync only if its own sync check allows it.
            var hostForm = Application.OpenForms
                .OfType<FormRestaurantAdisyonYeni>()
                .FirstOrDefault(x => !x.IsDisposed);

            if (hostForm == null)
            {
                return;
            }

            try
            {
                if (!hostForm.IsPosScreenOpenAdisyonSyncEnabled())
                {
                    return;
                }

                hostForm.BeginInvoke(new Action(() => hostForm.QueueImmediateInposSyncForAdisyonIds(hedefAdisyonIds)));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Ids are filtered again because this method can be given any sequence. It checks the
        /// feature gate before touching the database, and swallows all errors.
        /// </summary>
        private static void QueueInposRetryCommands(IEnumerable<int> adisyonIds)
        {
            try
            {
                if (!InposFeatureGate.IsOpenAdisyonSyncEnabled())
                {
                    return;
                }

                var ids = (adisyonIds ?? Enumerable.Empty<int>())
                    .Where(x => x > 0)
                    .Distinct()
                    .ToList();
                if (ids.Count == 0)
                {
                    return;
                }

                using (var erp = new Erp_EntitiyEntities())
                {
                    // Makes sure the table exists before any insert. The check runs once per call.
                    EnsureInposOrderHookCommandTable(erp);

                    foreach (var adisyonId in ids)
                    {
                        // One statement is sent per id. A RETRY row is inserted only if no
                        // unprocessed RETRY row exists for that order, so several changes before
                        // processing collapse into one pending row. RequestedBy falls back to
                        // "restaurant_change" when there is no active user.
                        erp.Database.ExecuteSqlCommand(
                            @"
IF NOT EXISTS (
    SELECT 1
    FROM InposOrderHookCommands
    WHERE AdisyonId=@AdisyonId AND CommandType='RETRY' AND Processed=0
)
BEGIN
    INSERT INTO InposOrderHookCommands (AdisyonId, CommandType, RequestedAt, RequestedBy, Processed)
    VALUES (@AdisyonId, 'RETRY', GETDATE(), @RequestedBy, 0)
END",
                            new SqlParameter("@AdisyonId", adisyonId),
                            new SqlParameter("@RequestedBy", FormMenu.AktifKullanici?.AdiSoyadi ?? "restaurant_change"));
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The table and its index are created only when OBJECT_ID returns null, so repeat calls
        /// change nothing. The index on (Processed, CommandType, AdisyonId) matches the lookup in
        /// the retry insert.
        /// </summary>
        private static void EnsureInposOrderHookCommandTable(Erp_EntitiyEntities erp)
        {
            if (erp == null)
            {
                return;
            }

            erp.Database.ExecuteSqlCommand(
                @"
IF OBJECT_ID('dbo.InposOrderHookCommands','U') IS NULL
BEGIN
    CREATE TABLE dbo.InposOrderHookCommands
    (
        CommandId INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
        AdisyonId INT NOT NULL,
        CommandType NVARCHAR(16) NOT NULL,
        RequestedAt DATETIME NOT NULL DEFAULT(GETDATE()),
        RequestedBy NVARCHAR(64) NULL,
        Processed BIT NOT NULL DEFAULT(0),
        ProcessedAt DATETIME NULL,
        ResultMessage NVARCHAR(500) NULL
    );
    CREATE INDEX IX_InposOrderHookCommands_Processed ON dbo.InposOrderHookCommands(Processed, CommandType, AdisyonId);
END");
        }

        private void seçiliÜrünTaşıToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var seciliDetayIdler = GetSelectedAdisyonDetayIds();
            // This flag is computed before the focused-row fallback adds an id. A move made from
            // the focused row alone therefore runs in single mode.
            bool cokluSecim = seciliDetayIdler.Count > 1;

            if (seciliDetayIdler.Count == 0 && gridViewliste.FocusedRowHandle < 0)
            {
                FormMesaj.ShowBox("Lütfen taşınacak ürünü seçiniz!", FormMesaj.MesajTuru.Hata);
                return;
            }

            try
            {
                if (seciliDetayIdler.Count == 0)
                {
                    // The focused row's Id column is taken as the order line id.
                    int detayId = Convert.ToInt32(gridViewliste.GetRowCellValue(gridViewliste.FocusedRowHandle, "Id"));
                    seciliDetayIdler.Add(detayId);
                }

                var tasiKalemleri = new List<UrunTasiKalemi>();

                using (var erp = new Erp_EntitiyEntities())
                {
                    // One query loads every selected line. The loop below then walks the ids in
                    // their selection order.
                    var detaylar = erp.RestaurantAdisyonDetay
                        .Where(d => seciliDetayIdler.Contains(d.Id))
                        .Select(d => new { d.Id, d.MalzemeId, d.Miktar })
                        .ToList();

                    foreach (var seciliId in seciliDetayIdler)
                    {
                        var detay = detaylar.FirstOrDefault(x => x.Id == seciliId);
                        // Any selected line that is missing, has a null quantity or a quantity of
                        // zero or less aborts the whole move before anything is stored.
                        if (detay == null || !detay.Miktar.HasValue || detay.Miktar.Value <= 0)
                        {
                            FormMesaj.ShowBox("Seçili ürünlerden biri taşınabilir miktara sahip değil!", FormMesaj.MesajTuru.Hata);
                            return;
                        }

                        // In multi-select mode each line moves its full quantity, and no prompt is
                        // shown.
                        decimal tasiMiktari = detay.Miktar.Value;
                        if (!cokluSecim)
                        {
                            // For example, with a current quantity of 3, entering 5 shows an error
                            // and entering 2 moves 2. Zero or less returns silently.
                            tasiMiktari = FormMiktarDegistir.ShowBoxDecimal("Taşınacak miktarı giriniz:", true);
                            if (tasiMiktari <= 0)
                            {
                                return;
                            }

                            if (tasiMiktari > detay.Miktar.Value)
                            {
                                FormMesaj.ShowBox("Taşınacak miktar mevcut miktardan fazla olamaz!", FormMesaj.MesajTuru.Hata);
                                return;
                            }

                            // These single-move fields are set only when one line is selected.
                            UrunTasiMalzemeId = detay.MalzemeId;
                            UrunTasiMiktar = tasiMiktari;
                            UrunTasiDetayId = detay.Id;
                        }

                        tasiKalemleri.Add(new UrunTasiKalemi
                        {
                            DetayId = detay.Id,
                            Miktar = tasiMiktari
                        });
                    }
                }

                var hedefMasaId = FormMasaSecimi.ShowBox(
                    cokluSecim ? "Seçili ürünleri taşımak istediğiniz masayı seçiniz:" : "Ürünü taşımak istediğiniz masayı seçiniz:",
                    true);

                if (hedefMasaId <= 0)
                {
                    return;
                }

                // The move state is set only after a target table is chosen, so cancelling the
                // table prompt leaves UrunTasiAktif as it was.
                UrunTasiKalemleri = tasiKalemleri;
                UrunTasiAktif = true;
                UrunTasiMasayaAktar(hedefMasaId);
            }
            catch (Exception ex)
            {
                // Only the exception message is shown here, while the layout handlers show the
                // full exception text.
                FormMesaj.ShowBox("Hata: " + ex.Message, FormMesaj.MesajTuru.Hata);
            }
        }
    }
}
