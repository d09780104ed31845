/*
 * Shows the restaurant's tables as cards and keeps them current. A background refresh reads open
 * bills, line totals, terminal order states and reservations from the database and merges them
 * into one state per table. The UI thread then turns those states into cards, rebuilding the cards
 * only when the set of tables changed and otherwise refilling just the cards whose state moved. A
 * timer repeats the refresh, and the status, group and search filters act on both the cards and
 * the template grid. Clicking a card checks the signed-in user and the bill's owner, flags the
 * newest open bill as open on this device, and opens the bill screen.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.WinExplorer;
using ErpEntityLibrary;
using Microsoft.Win32;
using System.Data.Entity;

namespace ObdaRia.Restaurant
{
    public partial class FormRestaurantAdisyonMenu : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Registry key under the current user, shared by the card-design preference and the
        /// cleanup of old plan values.
        /// </summary>
        private const string RestaurantRegistryPath = @"SOFTWARE\IxdeRo\Restaurant";
        private const string MasaTasarimEskiKey = "MasaTasarimEski";
        /// <summary>
        /// Group name that stands for no group filter: while AktifGrup equals it, every group
        /// passes in TemplateListesiniYenile.
        /// </summary>
        private const string TumMasalar = "Tüm Masalar";

        /// <summary>
        /// Restaurant products for the bill screens (FormRestaurantAdisyonYeni reads it); loaded once
        /// by menulistyenile.
        /// </summary>
        public static List<RestaurantMenu> menulist;

        // 0 = all tables, 1 = open tables, 2 = empty tables.
        private int AktifDurum;
        private string AktifGrup = TumMasalar;
        private RestaurantParametreleri param;
        // Change marker of the table data (see HasMenuDataChanged).
        private int sondetayid;
        /// <summary>
        /// Last seen change markers, kept as strings so a refresh can tell whether anything moved
        /// by plain comparison.
        /// </summary>
        private string sonInposDurumOzeti = string.Empty;
        private string sonMobilKilitOzeti = string.Empty;
        // Unconsumed Inpos events; non-empty turns the POS label's text lime.
        private string _inposWaitingSummary = string.Empty;
        private string masaAramaMetni = string.Empty;
        private bool _primaryScreenApplied;

        /// <summary>
        /// Card data from the last apply; the filters, the timer's elapsed-minute update and
        /// MasaAc's owner and lock checks all read from it.
        /// </summary>
        private readonly List<MasaKartiVerisi> tumMasaKartlari = new List<MasaKartiVerisi>();
        /// <summary>
        /// Card control per table Id; its key set is what ApplyMergedMasaStates compares to decide
        /// between a rebuild and an in-place update.
        /// </summary>
        private readonly Dictionary<int, UserControlTableItem> masaKartKontrolleri = new Dictionary<int, UserControlTableItem>();
        /// <summary>
        /// Last state written to each card, so an unchanged table is not redrawn (see AyniDurum).
        /// </summary>
        private readonly Dictionary<int, MasaKartUiState> _masaKartUiStates = new Dictionary<int, MasaKartUiState>();
        private readonly List<MasaAdisyonPaneli> Masalararadisyonlistesi = new List<MasaAdisyonPaneli>();
        /// <summary>
        /// Panel of the table last opened through MasaAc; it is reset to null whenever the cards
        /// are rebuilt, because the old panels are dropped then.
        /// </summary>
        private MasaAdisyonPaneli secilimasa;

        // 1 while a background refresh runs; a request during a run is remembered and run after it.
        private int _yenilemeCalisiyor;
        /// <summary>
        /// Volatile because the UI thread sets it while the background loop reads it between
        /// passes.
        /// </summary>
        private volatile bool _yenilemeTekrarIstendi;

        public FormRestaurantAdisyonMenu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// One table card with the bills it shows; MasaListesininPaneliniYenile refreshes the bills
        /// of every card without rebuilding them.
        /// </summary>
        private sealed class MasaAdisyonPaneli
        {
            private readonly FormRestaurantAdisyonMenu owner;

            /// <summary>
            /// Keeps the owning form so the panel can bind the form's grid; the card is the control
            /// already placed in the flow panel.
            /// </summary>
            public MasaAdisyonPaneli(FormRestaurantAdisyonMenu owner, MasaMergedState masa, UserControlTableItem kart)
            {
                this.owner = owner;
                Masa = masa;
                Kart = kart;
            }

            public MasaMergedState Masa { get; }
            public UserControlTableItem Kart { get; }
            // Open bills of the table, newest first.
            public List<RestaurantAdisyonlar> ac = new List<RestaurantAdisyonlar>();

            /// <summary>Writes the open bills onto the card, the way FormMasaSecimi fills its cards.</summary>
            public void MasaPanelcTextAktarMesaj()
            {
                var adisyon = ac.FirstOrDefault();
                Kart.MasaAcikmi = adisyon != null;
                Kart.GarsonAdi = adisyon?.AdisyonAcanKullaniciAdi ?? "";
                // Minutes since opening, rounded by N0: a bill opened 12.6 minutes ago shows "13
                // dk". A bill with no opening time shows nothing.
                Kart.MasaSure = adisyon?.AcilisZaman != null ? (DateTime.Now - adisyon.AcilisZaman.Value).TotalMinutes.ToString("N0") + " dk" : "";
                Kart.AdisyonYazildi = adisyon?.AdisyonYazildi == true;
                Kart.KisiSayisi = adisyon != null && adisyon.KisiSayisi > 0 ? adisyon.KisiSayisi + " Kişi" : "";
                // The bill count is shown only when a table has more than one open bill: 3 bills
                // give "3", a single bill gives an empty badge.
                Kart.AdisyonSayisi = ac.Count > 1 ? ac.Count.ToString() : "";
            }

            /// <summary>Lists the selected table's open bills in the form's table grid.</summary>
            public void Adisyonmenudetayfillgrid()
            {
                // Projects to an anonymous shape and materialises it with ToList so the grid binds
                // to a fixed list of the five shown columns.
                owner.gridControlMasa.DataSource = ac.Select(a => new
                {
                    a.Id,
                    a.AcilisZaman,
                    Garson = a.AdisyonAcanKullaniciAdi,
                    a.KisiSayisi,
                    a.Aciklama
                }).ToList();
            }
        }

        #region Yardımcılar

        /// <summary>
        /// Restoran performans takibi için AdisyonMenu log'u üretir (Logs\Performance.log).
        /// </summary>
        private void PerformanceLog(string islemAdi, Stopwatch sw)
        {
            // Any failure while writing the log is swallowed, so timing never interrupts the
            // measured work.
            try
            {
                if (sw == null) return;
                // The watch is stopped here so the logged milliseconds cover exactly up to the log
                // call, even when the caller left it running.
                if (sw.IsRunning)
                    sw.Stop();

                string logKlasor = Path.Combine(Application.StartupPath, "Logs");
                Directory.CreateDirectory(logKlasor);
                // Each entry is one line: a millisecond timestamp, the fixed "AdisyonMenu" tag,
                // the operation name and the elapsed milliseconds.
                string satir = "[" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "] " +
                               "AdisyonMenu | " + islemAdi + " | " + sw.ElapsedMilliseconds + " ms" + Environment.NewLine;
                File.AppendAllText(Path.Combine(logKlasor, "Performance.log"), satir);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs the action on the UI thread (queued when called from another thread); does nothing
        /// once the form is closed.
        /// </summary>
        private void SafeUiInvoke(Action action)
        {
            // Without a handle the form cannot marshal calls, and after disposal the controls are
            // gone, so both cases drop the action.
            if (action == null || IsDisposed || Disposing || !IsHandleCreated)
                return;
            try
            {
                // BeginInvoke queues without waiting, so a background caller is never blocked by
                // the UI thread; an exception the queued action throws later is not caught here.
                if (InvokeRequired)
                    BeginInvoke(action);
                else
                    action();
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// Places the borderless form on the primary screen: its full bounds when fullscreenLike,
        /// else its working area (taskbar visible). TopMost and WindowState stay with the caller.
        /// </summary>
        private void EnsurePrimaryScreenPlacement(bool fullscreenLike)
        {
            try
            {
                Screen primary = Screen.PrimaryScreen;
                if (primary == null) return;

                Rectangle target = fullscreenLike ? primary.Bounds : primary.WorkingArea;
                this.StartPosition = FormStartPosition.Manual;
                this.FormBorderStyle = FormBorderStyle.None;
                // MaximizedBounds makes a later maximise fill the same rectangle; a form already
                // maximised keeps its state and is not resized directly.
                this.MaximizedBounds = target;
                if (this.WindowState != FormWindowState.Maximized)
                    this.Bounds = target;
            }
            catch { }
        }

        private void EnsureParamLoaded()
        {
            // Parameters are cached; a failed load or an empty table leaves param null, so the
            // next call tries the database again.
            if (param != null)
                return;
            try
            {
                using (Erp_EntitiyEntities context = new Erp_EntitiyEntities())
                    param = context.RestaurantParametreleri.AsNoTracking().FirstOrDefault();
            }
            catch
            {
                param = null;
            }
        }

        /// <summary>
        /// Applies the card design stored by FormAyarMenu ("MasaTasarimEski"; missing counts as the
        /// old design).
        /// </summary>
        private void LoadMasaTasarimPreference()
        {
            // Only a stored value of exactly "0" selects the new design. A missing key, a missing
            // value (default "1"), any other value or a registry error all keep the old design.
            bool legacy = true;
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RestaurantRegistryPath))
                    legacy = key?.GetValue(MasaTasarimEskiKey, "1")?.ToString() != "0";
            }
            catch
            {
                legacy = true;
            }
            UserControlTableItem.SetLayoutMode(legacy);
        }

        /// <summary>
        /// The free-placement table plan is gone (cards now flow); its stored positions
        /// ("MasaPlani...") are removed from the restaurant key.
        /// </summary>
        private void ClearObsoleteMasaPlaniRegistry()
        {
            try
            {
                // Opened writable because values and subkeys are deleted from it; a missing key
                // means there is nothing to clear.
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RestaurantRegistryPath, true))
                {
                    if (key == null) return;
                    // GetValueNames and GetSubKeyNames return arrays, so deleting entries while
                    // iterating them is safe. The prefix match ignores case, and the false
                    // arguments stop an already missing entry from throwing.
                    foreach (string ad in key.GetValueNames().Where(v => v.StartsWith("MasaPlani", StringComparison.OrdinalIgnoreCase)))
                        key.DeleteValue(ad, false);
                    foreach (string ad in key.GetSubKeyNames().Where(v => v.StartsWith("MasaPlani", StringComparison.OrdinalIgnoreCase)))
                        key.DeleteSubKeyTree(ad, false);
                }
            }
            catch
            {
            }
        }

        /// <summary>Header buttons in the palette of the table cards; the status filters stand out.</summary>
        private void ApplyModernHeaderButtons()
        {
            var butonlar = new[] { simpleButtonTumu, simpleButtonAciklar, simpleButtonKapaliMasalar, simpleButtonPAketServis,
                                   simpleButtonBegleler, simpleButtonGunSonuDetay, simpleButtonPosMenu, simpleButtonAnaMenu };
            foreach (var buton in butonlar)
            {
                // The Use flags below are needed so the DevExpress appearance settings take effect
                // over the skin colours.
                buton.Appearance.BorderColor = ModernDesignPalette.BadgeGrayDark;
                buton.Appearance.BackColor = ModernDesignPalette.BackgroundWhite;
                buton.Appearance.ForeColor = ModernDesignPalette.TextPrimary;
                buton.Appearance.Options.UseBackColor = true;
                buton.Appearance.Options.UseForeColor = true;
                buton.Appearance.Options.UseBorderColor = true;
            }
            // Set after the loop on purpose: these two filter buttons override the common white
            // background.
            simpleButtonAciklar.Appearance.BackColor = ModernDesignPalette.TableOccupiedLight;
            simpleButtonKapaliMasalar.Appearance.BackColor = ModernDesignPalette.TableEmptyLight;
            panelControlUst.BackColor = ModernDesignPalette.BackgroundSlateGray;
            flowLayoutPanelMasaGruplari.BackColor = ModernDesignPalette.BackgroundSlateGray;
            flowLayoutPanelMasalar.BackColor = ModernDesignPalette.BackgroundOffWhite;
        }

        /// <summary>
        /// Product names as shown on the menu: trimmed, single-spaced, each word capitalised in
        /// Turkish ("KARIŞIK  tost" → "Karışık Tost").
        /// </summary>
        private static string UrunAdiProfesyonelYap(string adi)
        {
            if (string.IsNullOrWhiteSpace(adi))
                return "";
            // Lower-casing first matters, because ToTitleCase leaves all-capital words as they
            // are. The tr-TR culture maps "I" to "ı" and "i" to "İ", so Turkish words keep their
            // letters.
            CultureInfo tr = new CultureInfo("tr-TR");
            string sade = Regex.Replace(adi.Trim(), @"\s+", " ");
            return tr.TextInfo.ToTitleCase(sade.ToLower(tr));
        }

        #endregion

        #region Yetkiler

        /// <summary>Admin, or a user holding every restaurant right (close, delete, price, complimentary/return).</summary>
        private bool HasFullRestaurantPermissions()
        {
            var kullanici = FormMenu.AktifKullanici;
            if (kullanici == null)
                return false;
            // An admin needs nothing else; otherwise all four rights must hold, and a nullable
            // right that is null counts as missing.
            if (kullanici.AdminYetki.GetValueOrDefault())
                return true;
            return kullanici.FastSellRestaurantAdisyonKapat.GetValueOrDefault()
                && kullanici.FastSellRestaurantAdisyonSil
                && kullanici.FastSellRestaurantFiyat
                && kullanici.FastSellRestaurantIkramIade.GetValueOrDefault();
        }

        /// <summary>The Inpos order service (GMP3 payment with the webhook API configured) is in use.</summary>
        private bool IsInposControlCenterAvailable()
        {
            return InposFeatureGate.IsInposGmp3PaymentServiceEnabled() && InposFeatureGate.HasWebhookCredentials();
        }

        /// <summary>Shows the header buttons the (new) active user may use; same rules as Load.</summary>
        private void KullaniciYetkileriniUygula()
        {
            // With no signed-in user every admin-only button is hidden, and the POS button follows
            // HasFullRestaurantPermissions, which is false for a null user.
            bool isAdmin = FormMenu.AktifKullanici != null && (FormMenu.AktifKullanici.AdminYetki ?? false);
            simpleButtonBegleler.Visible = isAdmin;
            simpleButtonAnaMenu.Visible = isAdmin;
            simpleButtonPosMenu.Visible = HasFullRestaurantPermissions();
            simpleButtonGunSonuDetay.Visible = isAdmin;
            // The package button needs both admin rights and the terminal order service with
            // webhook credentials.
            simpleButtonPAketServis.Visible = isAdmin && IsInposControlCenterAvailable();
        }

        /// <summary>
        /// Signs the active waiter out (auto logout from FormMenu): closes open bill screens and
        /// asks for a login again.
        /// </summary>
        public void PerformLogout()
        {
            // ToList snapshots the open bill screens, because closing a form changes
            // Application.OpenForms during the loop. An error from one form is swallowed so the
            // others still close.
            foreach (var adisyonForm in Application.OpenForms.OfType<FormRestaurantAdisyonYeni>().ToList())
            {
                try { adisyonForm.Close(); } catch { }
            }
            // The user is cleared before the display and button rules run, so both see the
            // signed-out state.
            FormMenu.AktifKullanici = null;
            AktifKullaniciGoster();
            KullaniciYetkileriniUygula();
            // The login prompt is only raised while this form is on screen.
            if (Visible)
                KullaniciGirisiniKilitle();
        }

        #endregion

        #region Yenileme

        /// <summary>
        /// Loads the product menu for the bill screens (once), then the tables, and starts the
        /// periodic refresh ("InposAdisyonMenuRefreshSaniye", default 30 s).
        /// </summary>
        private async Task MenuListeleAsync()
        {
            // Lets Load finish (it clears the cards and resets the change marker) before the first
            // refresh starts.
            await Task.Yield();
            var sw = Stopwatch.StartNew();
            try
            {
                // The product list is static, so it is loaded once per process and shared with
                // later instances; the load runs on a worker thread to keep the UI responsive.
                if (menulist == null)
                    await Task.Run(() => menulistyenile());
            }
            finally
            {
                // Logged in finally so the time is recorded even when the load throws; the
                // exception still propagates, and then the groups and timer below are not started.
                PerformanceLog("Menü listeleme", sw);
            }

            // The form may have been closed while the menu loaded.
            if (IsDisposed)
                return;
            GruplariListele();
            QueueMenuRefresh();
            // The interval has a 5 second floor: a configured 3 becomes 5 (5000 ms), and the
            // default 30 gives 30000 ms.
            int saniye = Math.Max(5, RuntimeConfigDefaults.GetInt("InposAdisyonMenuRefreshSaniye", 30));
            timerYenile.Interval = saniye * 1000;
            timerYenile.Start();
        }

        /// <summary>
        /// Refreshes the tables in the background. forceSettingsReload re-reads the restaurant
        /// parameters and card design; forceMasaStateReload reloads the tables even when the change
        /// marker has not moved.
        /// </summary>
        private void QueueMenuRefresh(bool forceSettingsReload = false, bool forceMasaStateReload = false)
        {
            if (forceSettingsReload)
            {
                // Clearing param first forces EnsureParamLoaded to read the database again instead
                // of returning the cached row.
                param = null;
                EnsureParamLoaded();
                LoadMasaTasarimPreference();
            }
            // Resetting the marker to 0 makes the next Listele treat the table data as changed.
            if (forceMasaStateReload)
                sondetayid = 0;

            // Only one refresh runs at a time: whoever swaps 0 to 1 starts the worker, and any
            // later caller only raises the repeat flag.
            if (Interlocked.CompareExchange(ref _yenilemeCalisiyor, 1, 0) != 0)
            {
                _yenilemeTekrarIstendi = true;
                return;
            }

            Task.Run(() =>
            {
                try
                {
                    do
                    {
                        // The flag is cleared before each pass, so a request that arrives during
                        // Listele causes exactly one more pass after it.
                        _yenilemeTekrarIstendi = false;
                        if (IsDisposed) return;
                        Listele();
                    }
                    while (_yenilemeTekrarIstendi);
                }
                finally
                {
                    // Released in finally, so an exception in Listele does not leave refreshes
                    // blocked for good.
                    Interlocked.Exchange(ref _yenilemeCalisiyor, 0);
                }
            });
        }

        private void timerYenile_Tick(object sender, EventArgs e)
        {
            // The elapsed minutes move without a data change, so the open cards are updated here.
            foreach (var k in tumMasaKartlari.Where(k => k.Acik && k.AcilisZamanValue.HasValue))
            {
                // The elapsed text is written to all three places it lives: the card data, the
                // visible card and the cached UI state, so the cached state keeps matching what
                // the card shows.
                k.GecenSure = (DateTime.Now - k.AcilisZamanValue.Value).TotalMinutes.ToString("N0") + " dk";
                if (masaKartKontrolleri.TryGetValue(k.Id, out UserControlTableItem kart))
                    kart.MasaSure = k.GecenSure;
                if (_masaKartUiStates.TryGetValue(k.Id, out MasaKartUiState durum))
                    durum.GecenSure = k.GecenSure;
            }
            // Each tick also queues a data refresh; if one is still running it is merged into a
            // single repeat pass.
            QueueMenuRefresh();
        }

        private void FormRestaurantAdisyonMenu_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopping the timer prevents new refreshes after closing; a pass already running
            // checks IsDisposed before each Listele.
            timerYenile.Stop();
        }

        /// <summary>Open bills (not closed, not cancelled) per table, newest first.</summary>
        private Dictionary<int, List<RestaurantAdisyonlar>> GetAdisyonlarByMasa()
        {
            using (Erp_EntitiyEntities ctx = new Erp_EntitiyEntities())
            {
                // Grouping happens in memory after ToList. The MasaId filter makes .Value safe.
                // Ties on opening time are broken by the higher Id, so callers can take the first
                // item as the newest bill.
                return ctx.RestaurantAdisyonlar.AsNoTracking()
                    .Where(a => a.Kapatildi != true && a.IptalEdildi != true && a.KapanisZaman == null && a.MasaId != null)
                    .ToList()
                    .GroupBy(a => a.MasaId.Value)
                    .ToDictionary(g => g.Key, g => g.OrderByDescending(a => a.AcilisZaman).ThenByDescending(a => a.Id).ToList());
            }
        }

        /// <summary>
        /// Totals of the open bills per table. Complimentary and returned lines are left out, as on
        /// the bill screen's bill cards.
        /// </summary>
        private Dictionary<int, MasaDetayToplam> GetDetayToplamlariByMasa()
        {
            using (Erp_EntitiyEntities ctx = new Erp_EntitiyEntities())
            {
                // The detail's AdisyonId is nullable, so the bill Id is cast to int? for the join;
                // detail rows without a bill never match.
                var satirlar = ctx.RestaurantAdisyonDetay.AsNoTracking()
                    .Join(ctx.RestaurantAdisyonlar.AsNoTracking(), d => d.AdisyonId, a => (int?)a.Id, (d, a) => new { d, a })
                    .Where(x => x.a.Kapatildi != true && x.a.IptalEdildi != true && x.a.KapanisZaman == null && x.a.MasaId != null)
                    .Select(x => new
                    {
                        MasaId = x.a.MasaId.Value,
                        AdisyonId = x.a.Id,
                        x.d.Genel,
                        Sayilmaz = x.d.IkramEdildi == true || x.d.IadeEdildi == true
                    })
                    .ToList();

                return satirlar
                    .GroupBy(x => x.MasaId)
                    .ToDictionary(g => g.Key, g => new MasaDetayToplam
                    {
                        MasaId = g.Key,
                        ToplamTutar = g.Where(x => !x.Sayilmaz).Sum(x => x.Genel ?? 0m),
                        KalemAdeti = g.Count(),
                        AdisyonSayisi = g.Select(x => x.AdisyonId).Distinct().Count()
                    });
            }
        }

        /// <summary>
        /// Inpos order states per table (dbo.InposOrderHookState). The table is written by the order
        /// hook service and may not exist; then no table has a terminal state.
        /// </summary>
        private Dictionary<int, HookMasaDurumu> GetHookMasaDurumlari()
        {
            var sonuc = new Dictionary<int, HookMasaDurumu>();
            // With both order features off, no table gets a terminal state and no query is made.
            if (!InposFeatureGate.IsInposGmp3PaymentServiceEnabled() && !InposFeatureGate.IsOpenAdisyonSyncEnabled())
                return sonuc;
            try
            {
                using (Erp_EntitiyEntities ctx = new Erp_EntitiyEntities())
                {
                    // Keeps states that are still open, plus closed states whose bill is still
                    // open locally, so a closed-like flag can override a table's terminal open
                    // flags.
                    var durumlar = ctx.InposOrderHookState.AsNoTracking()
                        .Join(ctx.RestaurantAdisyonlar.AsNoTracking(), s => s.AdisyonId, a => a.Id, (s, a) => new { s, a })
                        .Where(x => x.a.MasaId != null
                            && (x.s.IsClosed != true || (x.a.Kapatildi != true && x.a.KapanisZaman == null)))
                        .Select(x => new { MasaId = x.a.MasaId.Value, x.s.LastStatus, x.s.IsClosed })
                        .ToList();

                    foreach (var d in durumlar)
                    {
                        if (!sonuc.TryGetValue(d.MasaId, out HookMasaDurumu durum))
                            sonuc[d.MasaId] = durum = new HookMasaDurumu();
                        // The status is trimmed and upper-cased, so " locked " counts as LOCKED.
                        // An empty or unknown status counts as open, and a table with several
                        // orders can collect more than one flag.
                        string status = (d.LastStatus ?? "").Trim().ToUpperInvariant();
                        if (d.IsClosed == true || status == "CLOSED" || status == "CANCELLED")
                            durum.HasClosedLike = true;
                        else if (status == "LOCKED")
                            durum.HasLocked = true;
                        else
                            durum.HasOpen = true;
                    }
                }
            }
            catch
            {
            }
            return sonuc;
        }

        /// <summary>
        /// Change marker of the Inpos side: open order states and unconsumed order events. Also keeps
        /// the waiting events in _inposWaitingSummary for the POS label.
        /// </summary>
        private string GetInposDurumOzeti()
        {
            if (!InposFeatureGate.IsInposGmp3PaymentServiceEnabled() && !InposFeatureGate.IsOpenAdisyonSyncEnabled())
            {
                _inposWaitingSummary = string.Empty;
                return string.Empty;
            }
            try
            {
                using (Erp_EntitiyEntities ctx = new Erp_EntitiyEntities())
                {
                    // Both lists are sorted by Id so the same data always yields the same marker
                    // string.
                    var durumlar = ctx.InposOrderHookState.AsNoTracking()
                        .Where(s => s.IsClosed != true)
                        .OrderBy(s => s.AdisyonId)
                        .Select(s => new { s.AdisyonId, s.LastStatus })
                        .ToList();
                    List<InposHookEventRow> olaylar = ctx.InposOrderHookEvents.AsNoTracking()
                        .Where(ev => !ev.IsConsumed)
                        .OrderBy(ev => ev.Id)
                        .Select(ev => new InposHookEventRow { EventId = ev.Id, AdisyonId = ev.AdisyonId, EventType = ev.EventType, MessageText = ev.MessageText })
                        .ToList();

                    _inposWaitingSummary = string.Join(Environment.NewLine,
                        olaylar.Select(ev => ev.AdisyonId + " " + ev.EventType + " " + ev.MessageText));
                    // The marker has the form "12:OPEN;15:LOCKED|101;102": open order states, then
                    // the Ids of unconsumed events. Any added, removed or changed entry changes
                    // the string.
                    return string.Join(";", durumlar.Select(s => s.AdisyonId + ":" + s.LastStatus))
                        + "|" + string.Join(";", olaylar.Select(ev => ev.EventId));
                }
            }
            catch
            {
                // On a query error both the marker and the label text fall back to empty.
                _inposWaitingSummary = string.Empty;
                return string.Empty;
            }
        }

        /// <summary>
        /// Change marker of the open-elsewhere locks: the open bills flagged as open on a device
        /// (MasaAdisyonPcdeAcik; the bill screen clears it when it closes).
        /// </summary>
        private string GetMobilKilitOzeti(Erp_EntitiyEntities context)
        {
            try
            {
                // Sorted Ids joined with commas, for example "7,12", so the same set of flagged
                // bills gives the same marker.
                var kilitliler = context.RestaurantAdisyonlar.AsNoTracking()
                    .Where(a => a.MasaAdisyonPcdeAcik && a.Kapatildi != true && a.KapanisZaman == null)
                    .OrderBy(a => a.Id)
                    .Select(a => a.Id)
                    .ToList();
                return string.Join(",", kilitliler);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// One state per table: the local open bills merged with the Inpos terminal state and the
        /// coming reservation. A table counts as open when it has a local open bill, or when the
        /// terminal still holds an open or locked order for it.
        /// </summary>
        private List<MasaMergedState> BuildMergedMasaStates(MasaVerileri veri)
        {
            var sonuc = new List<MasaMergedState>();
            // This ordering, by group code and then by name, is the order in which the cards are
            // created in the flow panel.
            foreach (var masa in veri.TumMasalar.OrderBy(m => m.GrupKodu).ThenBy(m => m.Adi))
            {
                List<RestaurantAdisyonlar> adisyonlar;
                if (!veri.MasaAdisyonlari.TryGetValue(masa.Id, out adisyonlar))
                    adisyonlar = new List<RestaurantAdisyonlar>();
                veri.MasaDetayToplamlari.TryGetValue(masa.Id, out MasaDetayToplam toplam);
                veri.HookMasaDurumlari.TryGetValue(masa.Id, out HookMasaDurumu hook);
                veri.MasaRezervasyonlari.TryGetValue(masa.Id, out RestaurantRezervasyonMasaBilgisi rezervasyon);
                var sonAdisyon = adisyonlar.FirstOrDefault();

                var durum = new MasaMergedState
                {
                    MasaId = masa.Id,
                    MasaAdi = masa.Adi ?? "",
                    GrupKodu = masa.GrupKodu,
                    LocalOpen = sonAdisyon != null,
                    HookOpen = hook?.HasOpen == true,
                    HookLocked = hook?.HasLocked == true,
                    HookClosed = hook?.HasClosedLike == true,
                    Kullanici = sonAdisyon?.AdisyonAcanKullaniciAdi ?? "",
                    AdisyonSahibiKullaniciId = sonAdisyon?.AdisyonAcanKullaniciId ?? 0,
                    Tutar = toplam?.ToplamTutar ?? 0m,
                    AdisyonSayisi = toplam?.AdisyonSayisi ?? adisyonlar.Count,
                    KisiSayisi = sonAdisyon != null && sonAdisyon.KisiSayisi > 0 ? sonAdisyon.KisiSayisi + " Kişi" : "",
                    AcilisZamani = sonAdisyon?.AcilisZaman,
                    AdisyonYazildi = sonAdisyon?.AdisyonYazildi == true,
                    PaketServis = adisyonlar.Any(a => a.PaketMusterisi || a.PaketMusteriId > 0),
                    InposIslemde = hook?.HasLocked == true,
                    RezervasyonVar = rezervasyon != null,
                    RezervasyonBilgisi = rezervasyon != null
                        ? "Rez. " + rezervasyon.BaslangicZamani.ToString("HH:mm") + " " + rezervasyon.MusteriAdi + " (" + rezervasyon.KisiSayisi + ")"
                        : "",
                    RezervasyonId = rezervasyon?.Id ?? 0,
                    Aciklama = sonAdisyon?.Aciklama ?? "",
                    MobildeAcik = adisyonlar.Any(a => a.MasaAdisyonPcdeAcik)
                };
                // A local open bill always wins. Otherwise the terminal must report open or locked
                // with no closed-like state: locked plus closed gives an empty table, locked alone
                // gives an open one.
                durum.FinalOpen = durum.LocalOpen || ((durum.HookOpen || durum.HookLocked) && !durum.HookClosed);
                // Picture index: 0 empty, 1 open, 2 open with the bill printed; the colour below
                // follows the same three cases.
                durum.ResimSira = !durum.FinalOpen ? 0 : durum.AdisyonYazildi ? 2 : 1;
                Color renk = !durum.FinalOpen ? ModernDesignPalette.TableEmpty
                    : durum.AdisyonYazildi ? ModernDesignPalette.TablePrinted : ModernDesignPalette.TableOccupied;
                // Stored as an HTML colour string, for example "#RRGGBB" or a known colour name,
                // so the card data holds plain text.
                durum.AcikKapaliRenk = ColorTranslator.ToHtml(renk);
                sonuc.Add(durum);
            }
            return sonuc;
        }

        private static MasaKartiVerisi KartVerisiOlustur(MasaMergedState s, string masaKodu)
        {
            return new MasaKartiVerisi
            {
                Id = s.MasaId,
                ResimSira = s.ResimSira,
                Kodu = masaKodu ?? "",
                Adi = s.MasaAdi ?? "",
                Kullanici = s.Kullanici,
                Acik = s.FinalOpen,
                Tutar = s.FinalOpen ? s.Tutar.ToString("N2") : "",
                AcilisZamani = s.AcilisZamani?.ToShortTimeString() ?? "",
                AcilisZamanValue = s.AcilisZamani,
                GecenSure = s.AcilisZamani.HasValue ? (DateTime.Now - s.AcilisZamani.Value).TotalMinutes.ToString("N0") + " dk" : "",
                Renk = s.AcikKapaliRenk,
                AcikKapaliRenk = s.AcikKapaliRenk,
                Grup = s.GrupKodu ?? "",
                GrupKodu = s.GrupKodu,
                KalemAdeti = "",
                AdisyonSayisi = s.AdisyonSayisi > 1 ? s.AdisyonSayisi.ToString() : "",
                KisiSayisi = s.KisiSayisi,
                AcikAdisyonVar = s.LocalOpen,
                Aciklama = s.Aciklama,
                AdisyonYazildi = s.AdisyonYazildi,
                PaketServis = s.PaketServis,
                InposIslemde = s.InposIslemde,
                RezervasyonVar = s.RezervasyonVar,
                RezervasyonBilgisi = s.RezervasyonBilgisi,
                RezervasyonId = s.RezervasyonId,
                MobildeAcik = s.MobildeAcik,
                AdisyonSahibiKullaniciId = s.AdisyonSahibiKullaniciId
            };
        }

        private static MasaKartUiState UiStateOlustur(MasaKartiVerisi k)
        {
            // Visible starts true; the table name and colour are not part of this state.
            return new MasaKartUiState
            {
                Kullanici = k.Kullanici,
                AcilisZamanValue = k.AcilisZamanValue,
                GecenSure = k.GecenSure,
                Tutar = k.Tutar,
                AdisyonSayisi = k.AdisyonSayisi,
                KisiSayisi = k.KisiSayisi,
                Acik = k.Acik,
                AdisyonYazildi = k.AdisyonYazildi,
                PaketServis = k.PaketServis,
                InposIslemde = k.InposIslemde,
                RezervasyonVar = k.RezervasyonVar,
                RezervasyonBilgisi = k.RezervasyonBilgisi,
                Visible = true,
                MobildeAcik = k.MobildeAcik,
                AdisyonSahibiKullaniciId = k.AdisyonSahibiKullaniciId
            };
        }

        private static bool AyniDurum(MasaKartUiState a, MasaKartUiState b)
        {
            // A missing earlier state counts as different, so a card with no cached state is
            // always refilled.
            return a != null && b != null
                && a.Kullanici == b.Kullanici && a.AcilisZamanValue == b.AcilisZamanValue && a.GecenSure == b.GecenSure
                && a.Tutar == b.Tutar && a.AdisyonSayisi == b.AdisyonSayisi && a.KisiSayisi == b.KisiSayisi
                && a.Acik == b.Acik && a.AdisyonYazildi == b.AdisyonYazildi && a.PaketServis == b.PaketServis
                && a.InposIslemde == b.InposIslemde && a.RezervasyonVar == b.RezervasyonVar
                && a.RezervasyonBilgisi == b.RezervasyonBilgisi && a.MobildeAcik == b.MobildeAcik
                && a.AdisyonSahibiKullaniciId == b.AdisyonSahibiKullaniciId;
        }

        private static void KartiDoldur(UserControlTableItem ut, MasaKartiVerisi k)
        {
            ut.MasaAdi = k.Adi;
            ut.MasaAcikmi = k.Acik;
            ut.GarsonAdi = k.Kullanici ?? "";
            ut.Tutar = k.Tutar;
            ut.MasaSure = k.GecenSure;
            ut.KisiSayisi = k.KisiSayisi;
            ut.AdisyonSayisi = k.AdisyonSayisi;
            ut.AdisyonYazildi = k.AdisyonYazildi;
            var bilgi = new List<string>();
            // The badges join in fixed order: a locked, packaged table shows "Pos'ta · Paket".
            if (k.InposIslemde) bilgi.Add("Pos'ta");
            if (k.PaketServis) bilgi.Add("Paket");
            if (k.MobildeAcik) bilgi.Add("Açık");
            if (k.RezervasyonVar) bilgi.Add(k.RezervasyonBilgisi);
            ut.Bilgi = string.Join(" · ", bilgi);
        }

        /// <summary>
        /// Shows the merged states: the cards are rebuilt when the set of tables changed, otherwise
        /// only cards whose state changed are updated. Then the groups, totals and filters follow.
        /// </summary>
        private void ApplyMergedMasaStates(List<MasaMergedState> states)
        {
            // Listele calls this from the worker thread; the call is re-posted to the UI thread,
            // where the card controls may be touched.
            if (InvokeRequired)
            {
                SafeUiInvoke(() => ApplyMergedMasaStates(states));
                return;
            }
            if (IsDisposed || states == null)
                return;

            var sw = Stopwatch.StartNew();
            Dictionary<int, string> kodlar;
            using (Erp_EntitiyEntities ctx = new Erp_EntitiyEntities())
            {
                // Table numbers are read on every apply, limited to the default warehouse and
                // company; a table outside that set gets an empty code.
                kodlar = ctx.RestaurantMasalar.AsNoTracking()
                    .Where(m => m.AmbarKodu == FormMenu.OndegerAmbarKodu && m.SirketKodu == FormMenu.SirketNo)
                    .Select(m => new { m.Id, m.No })
                    .ToList()
                    .ToDictionary(m => m.Id, m => m.No.ToString());
            }
            var kartlar = states.Select(s => KartVerisiOlustur(s, kodlar.TryGetValue(s.MasaId, out string kod) ? kod : "")).ToList();

            // Same count and every Id already present means the same set of tables, since the
            // dictionary keys are unique.
            bool ayniMasalar = masaKartKontrolleri.Count == kartlar.Count && kartlar.All(k => masaKartKontrolleri.ContainsKey(k.Id));
            flowLayoutPanelMasalar.SuspendLayout();
            try
            {
                if (!ayniMasalar)
                {
                    InvalidateMenuCache();
                    Masalararadisyonlistesi.Clear();
                    secilimasa = null;
                    // Old cards are removed and disposed one by one, which frees their handles
                    // instead of only detaching them.
                    while (flowLayoutPanelMasalar.Controls.Count > 0)
                    {
                        Control eski = flowLayoutPanelMasalar.Controls[0];
                        flowLayoutPanelMasalar.Controls.Remove(eski);
                        eski.Dispose();
                    }
                    foreach (var k in kartlar)
                    {
                        var ut = new UserControlTableItem { Name = "TableItem" + k.Id, MasaId = k.Id };
                        KartiDoldur(ut, k);
                        ut.Click += MasaItem_Click;
                        masaKartKontrolleri[k.Id] = ut;
                        _masaKartUiStates[k.Id] = UiStateOlustur(k);
                        // Assumes one state per table Id; First throws if a card's Id has no
                        // state.
                        Masalararadisyonlistesi.Add(new MasaAdisyonPaneli(this, states.First(s => s.MasaId == k.Id), ut));
                        flowLayoutPanelMasalar.Controls.Add(ut);
                    }
                }
                else
                {
                    foreach (var k in kartlar)
                    {
                        var yeni = UiStateOlustur(k);
                        _masaKartUiStates.TryGetValue(k.Id, out MasaKartUiState eski);
                        if (!AyniDurum(eski, yeni))
                        {
                            // Only changed cards are refilled and their cached state replaced,
                            // which keeps repaint work small when few tables move.
                            KartiDoldur(masaKartKontrolleri[k.Id], k);
                            _masaKartUiStates[k.Id] = yeni;
                        }
                    }
                }
                tumMasaKartlari.Clear();
                tumMasaKartlari.AddRange(kartlar);
            }
            finally
            {
                // Layout resumes in finally, so the panel is not left suspended if a card fails to
                // build.
                flowLayoutPanelMasalar.ResumeLayout(true);
            }

            // Run after the cards are in place: the filters and template grid read
            // tumMasaKartlari, which was just replaced.
            ToplamlariGoster(states);
            GruplariListele();
            GrupSeciminiGoster();
            FiltreUygula();
            TemplateListesiniYenile();
            PerformanceLog("Masa kartları", sw);
        }

        /// <summary>Bottom totals: tables, open, empty, today's takings, open bills and open package bills.</summary>
        private void ToplamlariGoster(List<MasaMergedState> states)
        {
            // The totals panel is skipped entirely while hidden, including the day's takings
            // query.
            if (!textEditToplamMAsa.Visible)
                return;
            int acik = states.Count(s => s.FinalOpen);
            textEditToplamMAsa.Text = states.Count.ToString();
            textEditAcikMasa.Text = acik.ToString();
            // Empty tables are the rest: 20 tables with 7 open gives 13.
            textEditKalan.Text = (states.Count - acik).ToString();
            textEditAcikAdisyon.Text = states.Sum(s => s.Tutar).ToString("N2");
            textEditPaketToplam.Text = states.Where(s => s.PaketServis).Sum(s => s.Tutar).ToString("N2");
            try
            {
                DateTime bugun = DateTime.Today;
                DateTime yarin = bugun.AddDays(1);
                using (Erp_EntitiyEntities ctx = new Erp_EntitiyEntities())
                {
                    // Bills closed today between midnight and the next midnight that were not
                    // cancelled; the nullable sum yields null for no rows, which becomes 0.
                    decimal ciro = ctx.RestaurantAdisyonlar.AsNoTracking()
                        .Where(a => a.Kapatildi == true && a.IptalEdildi != true && a.KapanisZaman >= bugun && a.KapanisZaman < yarin)
                        .Sum(a => a.OdemeTutari) ?? 0m;
                    textEdittoplamGunCiro.Text = ciro.ToString("N2");
                }
            }
            catch
            {
            }
        }

        /// <summary>The template grid shows the same tables as the cards (status, group and search filters).</summary>
        private void TemplateListesiniYenile()
        {
            if (!gridControlMasaTemplate.Visible)
                return;
            // The cards sit in the hidden flow panel here, so their Visible reads false; the
            // filter of FiltreUygula is applied to the card data instead.
            string aranan = (masaAramaMetni ?? "").Trim().ToLowerInvariant();
            // AktifDurum 0 passes every table, 1 only open ones and 2 only empty ones. The search
            // matches a table's name or code, ignoring case, so "  A1 " finds "a1".
            gridControlMasaTemplate.DataSource = tumMasaKartlari
                .Where(k => AktifDurum == 0 || (AktifDurum == 1 ? k.Acik : !k.Acik))
                .Where(k => AktifGrup == TumMasalar || k.GrupKodu == AktifGrup)
                .Where(k => aranan.Length == 0 || k.Adi.ToLowerInvariant().Contains(aranan) || k.Kodu.ToLowerInvariant().Contains(aranan))
                .ToList();
        }

        private void GrupSeciminiGoster()
        {
            foreach (var grup in flowLayoutPanelMasaGruplari.Controls.OfType<UserControlTableGroupItem>())
                grup.Secili = grup.MasaGrubu == AktifGrup;
        }

        #endregion

        #region Olaylar

        private void Group_MouseClick(object sender, EventArgs e)
        {
            var grup = sender as UserControlTableGroupItem;
            // A click on the group that is already selected changes nothing, so the filters are
            // not re-run.
            if (grup == null || AktifGrup == grup.MasaGrubu)
                return;
            AktifGrup = grup.MasaGrubu;
            GrupSeciminiGoster();
            FiltreUygula();
            TemplateListesiniYenile();
        }

        /// <summary>A double click on a group shows all of its tables, whatever the status filter.</summary>
        private void GroupItem_DoubleClick(object sender, EventArgs e)
        {
            var grup = sender as UserControlTableGroupItem;
            if (grup == null)
                return;
            AktifGrup = grup.MasaGrubu;
            // Resetting the status to 0 is what makes the double click show every table of the
            // group.
            AktifDurum = 0;
            GrupSeciminiGoster();
            FiltreUygula();
            TemplateListesiniYenile();
        }

        private void textEditMasaAra_EditValueChanged(object sender, EventArgs e)
        {
            masaAramaMetni = textEditMasaAra.Text ?? string.Empty;
            FiltreUygula();
            TemplateListesiniYenile();
        }

        private void MasaItem_Click(object sender, EventArgs e)
        {
            var kart = sender as UserControlTableItem;
            if (kart != null)
                MasaAc(kart.MasaId);
        }

        private void winExplorerView1_ItemClick(object sender, WinExplorerViewItemClickEventArgs e)
        {
            // The row's Id column carries the table Id; a row without it opens nothing.
            object id = winExplorerView1.GetRowCellValue(e.ItemInfo.Row.RowHandle, "Id");
            if (id != null)
                MasaAc(Convert.ToInt32(id));
        }

        /// <summary>
        /// Opens the bill screen of the table. A waiter must be signed in; a table whose bill was
        /// opened by another waiter opens only for users with full restaurant rights, and a table
        /// flagged open on another device asks first.
        /// </summary>
        private void MasaAc(int masaId)
        {
            // A non-positive Id or a failed sign-in stops here, before any ownership check reads
            // the active user.
            if (masaId <= 0 || !EnsureAktifKullanici())
                return;

            var kart = tumMasaKartlari.FirstOrDefault(k => k.Id == masaId);
            // A table not found among the cards skips both the ownership and the device checks
            // below.
            if (kart != null && kart.Acik && kart.AdisyonSahibiKullaniciId > 0
                && kart.AdisyonSahibiKullaniciId != FormMenu.AktifKullanici.ID && !HasFullRestaurantPermissions())
            {
                FormMesaj.ShowBox(kart.Adi + " masasının adisyonu " + kart.Kullanici + " tarafından açılmış.", "Yetki", FormMesaj.MesajTuru.Hata);
                return;
            }

            // An existing bill screen for the table is brought forward before the device question,
            // so reopening one's own window never prompts.
            var acikForm = Application.OpenForms.OfType<FormRestaurantAdisyonYeni>().FirstOrDefault(f => f.GelenMasaId == masaId);
            if (acikForm != null)
            {
                acikForm.Show();
                acikForm.BringToFront();
                acikForm.Activate();
                return;
            }

            // Any answer other than "1" cancels the opening.
            if (kart != null && kart.MobildeAcik
                && FormMesaj.ShowBox(kart.Adi + " masası başka bir cihazda açık. Yine de açılsın mı?", "Dikkat!", 30, Color.Black, "Evet", "Hayır", FormMesaj.MesajTuru.Soru) != "1")
                return;

            secilimasa = Masalararadisyonlistesi.FirstOrDefault(p => p.Masa.MasaId == masaId);

            try
            {
                // The bill screen works on the newest open bill and clears this flag on it when it
                // closes.
                using (Erp_EntitiyEntities ctx = new Erp_EntitiyEntities())
                {
                    // Tracked query, because the flag is saved back on the newest open bill; a
                    // table with no open bill gets nothing flagged.
                    var adisyon = ctx.RestaurantAdisyonlar
                        .Where(a => a.MasaId == masaId && a.Kapatildi != true && a.IptalEdildi != true && a.KapanisZaman == null)
                        .OrderByDescending(a => a.AcilisZaman).ThenByDescending(a => a.Id)
                        .FirstOrDefault();
                    if (adisyon != null)
                    {
                        adisyon.MasaAdisyonPcdeAcik = true;
                        ctx.SaveChanges();
                    }
                }
            }
            catch
            {
            }

            var frm = new FormRestaurantAdisyonYeni();
            frm.GelenMasaId = masaId;
            frm.Show();
            frm.BringToFront();
        }

        private void simpleButtonAnaMenu_Click(object sender, EventArgs e)
        {
            try
            {
                // Looks the menu up by its form name; if it is not open, nothing happens.
                FormMenu menu = (FormMenu)Application.OpenForms["FormMenu"];
                if (menu != null)
                {
                    menu.Show();
                    menu.WindowState = FormWindowState.Normal;
                    menu.BringToFront();
                    menu.Activate();
                }
            }
            catch
            {
            }
        }

        private void simpleButtonBegleler_Click(object sender, EventArgs e)
        {
            FormRestaurantAdisyonlar frm = new FormRestaurantAdisyonlar();
            frm.Show();
        }

        private void simpleButtonGunSonuDetay_Click(object sender, EventArgs e)
        {
            // Shown modally and disposed on return by the using block.
            using (var frm = new FormRestaurantGunSonuDetay())
                frm.ShowDialog(this);
        }

        /// <summary>Applies the card design chosen in FormAyarMenu to the open cards.</summary>
        public void MasaTasarimYenile()
        {
            flowLayoutPanelMasalar.SuspendLayout();
            foreach (var kart in masaKartKontrolleri.Values)
            {
                // Each card resizes for the current design and repaints; ResumeLayout(true) then
                // reflows the panel with the new sizes.
                kart.BoyutuAyarla();
                kart.Invalidate();
            }
            flowLayoutPanelMasalar.ResumeLayout(true);
        }

        /// <summary>Re-reads the table colours saved in FormAyarMenu onto the cards and group tiles.</summary>
        public void RenkAyarlariniYenile()
        {
            foreach (var kart in masaKartKontrolleri.Values)
                kart.RenkleriAyarla();
            foreach (var grup in flowLayoutPanelMasaGruplari.Controls.OfType<UserControlTableGroupItem>())
                grup.RenkleriAyarla();
            // The header buttons are painted again too, since their colours come from the same
            // palette.
            ApplyModernHeaderButtons();
        }

        #endregion
    }
}
