/*
 * Builds the restaurant table screen: it places the form, shows buttons by user rights, fills
 * group tiles with table counts, and filters the cached table cards. On load it reads app settings
 * for full-screen mode and bottom totals, starts the async menu load, and picks the template grid
 * or the flow panel from the first restaurant parameter row. Listele refreshes the POS label and
 * reloads tables only when HasMenuDataChanged sees a new fingerprint; VeriCekAsync fetches the
 * table data in parallel. State shared across methods includes sondetayid and the two summary
 * strings, AktifDurum and AktifGrup, and the table card caches.
 */
using DevExpress.Utils;
using DevExpress.Utils.Extensions;
using DevExpress.Utils.Menu;
using DevExpress.Utils.MVVM;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.WinExplorer;
using ErpEntityLibrary;
using ErpEntityLibrary.Migrations;
using ErpServices;
using Microsoft.Win32;
using Newtonsoft.Json;
using QF_NG_SevkiyatYonetimi.Classes;
using QF_NG_SevkiyatYonetimi.Restaurant.Rapor;
using QF_NG_SevkiyatYonetimi.Restaurant.RestaurantSiparis;
using QF_NG_SevkiyatYonetimi.satis;
using QF_NG_SevkiyatYonetimi.yonetim.Blok;
using QF_NG_SevkiyatYonetimi.yonetim.Cariler;
using QF_NG_SevkiyatYonetimi.yonetim.Sistem.Yetki;
using QF_NG_SevkiyatYonetimi.yonetim.Sistem_Y_netimi.Yetki;
using QF_NG_SevkiyatYonetimi.yonetim.UserControl;
using QF_NG_SevkiyatYonetimi.yonetim.UserControl_Tabaldots;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Entity;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using Quantum_Fast_Sell;
using ObdaRia.Restaurant;
using ObdaRia.Restaurant.Donusum;

namespace ObdaRia.Restaurant
{
    public partial class FormRestaurantAdisyonMenu : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Rebuilds the group tiles from the tables of the current warehouse and company. Example:
        /// 10 tables with 3 open gives "Tüm Masalar 10", "Açık Masalar 3" and "Boş Masalar 7".
        /// Tables with a null GrupKodu still count in these totals but get no tile of their own.
        /// </summary>
        private void GruplariListele()
        {
            try
            {
                using (Erp_EntitiyEntities context = new Erp_EntitiyEntities())
                {
                    // Masaları ve gruplarıyla birlikte grupla
                    var masalar = context.RestaurantMasalar.AsNoTracking().Where(m => m.AmbarKodu == FormMenu.OndegerAmbarKodu && m.SirketKodu == FormMenu.SirketNo).ToList();

                    // Açık adisyonlu masa Id'leri tek sorguda (N+1 yerine)
                    var acikMasaIds = context.RestaurantAdisyonlar.AsNoTracking()
                        .Where(k => k.Kapatildi != true && k.IptalEdildi != true
                                 && k.KapanisZaman == null && k.MasaId != null)
                        .Select(k => k.MasaId.Value)
                        .Distinct()
                        .ToHashSet();

                    // Grupları masa bilgileriyle birlikte gruplandır
                    var gruplar = masalar
                        .Where(m => m.GrupKodu != null) // Grup null olmayanlar
                        .GroupBy(m => m.GrupKodu)
                        .Select(g => new
                        {
                            GrupKodu = g.Key,
                            ToplamMasa = g.Count(),
                            AcikMasa = g.Count(m => acikMasaIds.Contains(m.Id))
                        })
                        .OrderBy(g => g.GrupKodu)
                        .ToList();

                    // Tüm masalar bilgisi
                    int tumMasaSayisi = masalar.Count();
                    // A table counts as open when its Id is in the set of adisyons that are not
                    // closed, not cancelled and have no closing time; the set is not filtered by
                    // warehouse, but Contains only matches Ids of the loaded tables.
                    int topacikmasa = masalar.Count(m => acikMasaIds.Contains(m.Id));
                    // Open tables are a subset of the loaded tables, so this difference cannot go
                    // below zero.
                    int topkapalimasa = tumMasaSayisi - topacikmasa;

                    // UI thread kontrolü
                    if (this.InvokeRequired)
                    {
                        // When called off the UI thread, the queries above have already run once;
                        // the whole method then runs again on the UI thread and queries again
                        // before any control is touched.
                        this.SafeUiInvoke(() => GruplariListele());
                        return;
                    }

                    // The newline puts the count on a second line of each status button.
                    simpleButtonTumu.Text = string.Format("Tüm Masalar\n{0}", tumMasaSayisi);
                    simpleButtonAciklar.Text = string.Format("Açık Masalar\n{0}", topacikmasa);
                    simpleButtonKapaliMasalar.Text = string.Format("Boş Masalar\n{0}", topkapalimasa);

                    // Önceki control'leri temizle
                    flowLayoutPanelMasaGruplari.Controls.Clear();

                    // "Tüm Masalar" grubunu ekle
                    UserControlTableGroupItem tumMasalarGroup = new UserControlTableGroupItem
                    {
                        MasaGrubu = "Tüm Masalar",
                        Name = "TableGroupGenel"
                    };
                    // This tile's MasaGrubu equals the "Tüm Masalar" sentinel that FiltreUygula
                    // compares AktifGrup against, and unlike the group tiles it does not set
                    // AllowDrop.
                    tumMasalarGroup.Click += Group_MouseClick;
                    tumMasalarGroup.DoubleClick += GroupItem_DoubleClick;
                    // Both counts are assigned before RenkleriAyarla is called, in this tile and
                    // in each group tile.
                    tumMasalarGroup.MasaSayisiToplam = tumMasaSayisi.ToString();
                    tumMasalarGroup.MasaSayisiAcik = topacikmasa.ToString();
                    tumMasalarGroup.RenkleriAyarla();
                    flowLayoutPanelMasaGruplari.Controls.AddControl(tumMasalarGroup);

                    // Diğer grupları ekle
                    foreach (var grup in gruplar)
                    {
                        // One tile per distinct GrupKodu, in ascending code order, named
                        // "TableGroup" plus the code.
                        UserControlTableGroupItem tableGroupItem = new UserControlTableGroupItem
                        {
                            MasaGrubu = grup.GrupKodu,
                            AllowDrop = true,
                            Name = "TableGroup" + grup.GrupKodu
                        };
                        tableGroupItem.Click += Group_MouseClick;
                        tableGroupItem.DoubleClick += GroupItem_DoubleClick;
                        tableGroupItem.MasaSayisiToplam = grup.ToplamMasa.ToString();
                        tableGroupItem.MasaSayisiAcik = grup.AcikMasa.ToString();
                        tableGroupItem.RenkleriAyarla();
                        flowLayoutPanelMasaGruplari.Controls.AddControl(tableGroupItem);
                    }
                }
            }
            catch (Exception ex)
            {
                // An error after the panel is cleared can leave only some tiles added; only the
                // message is shown.
                FormMesaj.ShowBox("Masa grupları yüklenirken hata: " + ex.Message, FormMesaj.MesajTuru.Hata);
            }
        }

        /// <summary>
        /// Load order: the design preference, the registry cleanup and the parameters come first,
        /// then window placement, button visibility, the async menu load, the view choice and the
        /// totals row.
        /// </summary>
        private void FormRestaurantAdisyonMenu_Load(object sender, EventArgs e)
        {
            LoadMasaTasarimPreference();
            ClearObsoleteMasaPlaniRegistry();
            EnsureParamLoaded();
            bool tamEkranIstegi = false;
            try
            {
                string tamEkranAyarValue = ConfigurationManager.AppSettings["AdisyonMenuTamEkran"];
                // The border is removed in both branches before the window is maximized.
                this.FormBorderStyle = FormBorderStyle.None;

                // Only the exact string "1" enables full screen; a missing key gives null and
                // takes the else branch.
                if (tamEkranAyarValue == "1")
                {
                    tamEkranIstegi = true;
                    // The form is placed on the screen first, then maximized, then made topmost.
                    EnsurePrimaryScreenPlacement(true);
                    this.WindowState = FormWindowState.Maximized;
                    this.TopMost = true;
                }
                else
                {
                    tamEkranIstegi = false;
                    this.TopMost = false;
                    EnsurePrimaryScreenPlacement(false);
                    this.WindowState = FormWindowState.Maximized;
                }
            }
            catch
            {

            }
            ApplyModernHeaderButtons();
            // A null AdminYetki counts as not admin, and so does a missing active user.
            bool isAdmin = FormMenu.AktifKullanici != null && (FormMenu.AktifKullanici.AdminYetki ?? false);
            bool tamYetki = HasFullRestaurantPermissions();
            simpleButtonBegleler.Visible = isAdmin;
            simpleButtonAnaMenu.Visible = isAdmin;
            simpleButtonPosMenu.Visible = tamYetki;
            simpleButtonGunSonuDetay.Visible = isAdmin;
            // The package service button needs admin rights and an available Inpos control center.
            simpleButtonPAketServis.Visible = isAdmin && IsInposControlCenterAvailable();

            // The load runs without being awaited; reading IsFaulted in the continuation observes
            // any exception, so it is not raised later as unobserved.
            MenuListeleAsync().ContinueWith(task => { _ = task.IsFaulted; }, TaskScheduler.Default);
            if (tamEkranIstegi)
            {
                // Placement is applied a second time after the menu load has been started.
                EnsurePrimaryScreenPlacement(true);
            }
            // Setting this flag makes OnShown skip its own placement step.
            _primaryScreenApplied = true;
            flowLayoutPanelMasalar.Controls.Clear();
            // Resetting the marker to 0 and the summaries to empty makes the next
            // HasMenuDataChanged report a change, because it skips a reload only when sondetayid
            // is above zero.
            sondetayid = 0;
            sonInposDurumOzeti = string.Empty;
            sonMobilKilitOzeti = string.Empty;
            #region Template Control Seçimi (ilk seçimde bir kez)
            using (Erp_EntitiyEntities context = new Erp_EntitiyEntities())
            {
                try
                {
                    // Only the first parameter row is read, and it is kept in the param field.
                    param = context.RestaurantParametreleri.Select(p => p).FirstOrDefault();

                    // The HTML and CSS are replaced only when they are non-empty, so empty values
                    // keep the designer templates; gridControlMasa is hidden in both branches.
                    if (param != null && param.TemplateKullanMasa == true)
                    {
                        if (!string.IsNullOrEmpty(param.MasaHtml))
                            winExplorerView1.OptionsViewStyles.Medium.HtmlTemplate.Template = param.MasaHtml;
                        if (!string.IsNullOrEmpty(param.MasaCss))
                            winExplorerView1.OptionsViewStyles.Medium.HtmlTemplate.Styles = param.MasaCss;

                        this.gridControlMasa.Visible = false;
                        this.gridControlMasaTemplate.Visible = true;
                        flowLayoutPanelMasalar.Visible = false;
                    }
                    else
                    {
                        this.gridControlMasa.Visible = false;
                        this.gridControlMasaTemplate.Visible = false;
                        flowLayoutPanelMasalar.Visible = true;
                    }
                }
                catch (Exception ex)
                {
                    FormMesaj.ShowBox(ex.ToString(), "Template Hatalı!", FormMesaj.MesajTuru.Hata);
                }
            }
            #endregion

            // Mode 0 shows all tables; "Tüm Masalar" is the group value that disables group
            // filtering.
            AktifDurum = 0;
            AktifGrup = "Tüm Masalar";
            #region Masa Bilgileri Toplam Status
            try
            {
                // The totals labels and text boxes are shown only when this setting is exactly
                // "1".
                bool toplamlarGoster = ConfigurationManager.AppSettings["RestaurantAltToplamlarGoster"] == "1";
                labelControl1.Visible = toplamlarGoster;
                labelControl2.Visible = toplamlarGoster;
                labelControl3.Visible = toplamlarGoster;
                labelControl4.Visible = toplamlarGoster;
                textEditToplamMAsa.Visible = toplamlarGoster;
                textEditAcikMasa.Visible = toplamlarGoster;
                textEditKalan.Visible = toplamlarGoster;
                textEdittoplamGunCiro.Visible = toplamlarGoster;
                textEditAcikAdisyon.Visible = toplamlarGoster;
                textEditPaketToplam.Visible = toplamlarGoster;
            }
            catch
            {
            }
            #endregion
        }

        /// <summary>
        /// Placement runs here only when _primaryScreenApplied is still false, and it reads the
        /// same full-screen setting as Load. The login check and the user label then run on every
        /// show.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (!_primaryScreenApplied)
            {
                bool tamEkranIstegi = false;
                try
                {
                    tamEkranIstegi = ConfigurationManager.AppSettings["AdisyonMenuTamEkran"] == "1";
                }
                catch
                {
                }

                EnsurePrimaryScreenPlacement(tamEkranIstegi);
                this.WindowState = FormWindowState.Maximized;
                _primaryScreenApplied = true;
            }
            KullaniciGirisiniKilitle();
            AktifKullaniciGoster();
        }

        private void AktifKullaniciGoster()
        {
            // Shows "-" when no user is active or the user has no name.
            string kullaniciAdi = FormMenu.AktifKullanici?.AdiSoyadi ?? "-";
            labelControlAktifGarson.Text = "Aktif Garson: " + kullaniciAdi;
        }

        /// <summary>
        /// When no user is active, the login dialog opens. Whether it returns OK or not, the label
        /// and the user rights are applied, and the form stays open either way.
        /// </summary>
        private void KullaniciGirisiniKilitle()
        {
            if (FormMenu.AktifKullanici != null)
            {
                AktifKullaniciGoster();
                return;
            }

            using (FormLoginNew frm = new FormLoginNew())
            {
                DialogResult sonuc = frm.ShowDialog(this);
                if (sonuc == DialogResult.OK)
                {
                    AktifKullaniciGoster();
                    KullaniciYetkileriniUygula();
                    return;
                }
            }

            AktifKullaniciGoster();
            KullaniciYetkileriniUygula();
        }

        /// <summary>
        /// Returns true when a user is already active and false when the login dialog is not
        /// confirmed. After OK it returns whether FormMenu.AktifKullanici is now set.
        /// </summary>
        private bool EnsureAktifKullanici()
        {
            if (FormMenu.AktifKullanici != null)
            {
                AktifKullaniciGoster();
                return true;
            }

            using (FormLoginNew frm = new FormLoginNew())
            {
                if (frm.ShowDialog(this) != DialogResult.OK)
                {
                    AktifKullaniciGoster();
                    KullaniciYetkileriniUygula();
                    return false;
                }
            }

            AktifKullaniciGoster();
            KullaniciYetkileriniUygula();
            return FormMenu.AktifKullanici != null;
        }

        /// <summary>
        /// The three status buttons set AktifDurum to 0 for all, 1 for open and 2 for empty tables;
        /// clicking the active mode again does not re-filter.
        /// </summary>
        private void simpleButtonTumu_Click(object sender, EventArgs e)
        {
            if (AktifDurum != 0)
            {
                AktifDurum = 0;
                FiltreUygula();
            }
        }

        private void simpleButtonAciklar_Click(object sender, EventArgs e)
        {
            if (AktifDurum != 1)
            {
                AktifDurum = 1;
                FiltreUygula();
            }
        }

        private void simpleButtonKapaliMasalar_Click(object sender, EventArgs e)
        {
            if (AktifDurum != 2)
            {
                AktifDurum = 2;
                FiltreUygula();
            }
        }

        /// <summary>
        /// Hides or shows the cached cards in three stages: status, group, then search text.
        /// Example: mode 1, group "Bahçe" and search " ma " show the open tables of Bahçe whose Adi
        /// or Kodu contains "ma". Suspend and Resume batch the visibility changes into one layout
        /// pass.
        /// </summary>
        private void FiltreUygula()
        {
            flowLayoutPanelMasalar.SuspendLayout();
            foreach (var masa in tumMasaKartlari)
            {
                bool gorunsun = false;

                // Duruma göre
                if (AktifDurum == 0) gorunsun = true;
                else if (AktifDurum == 1) gorunsun = masa.Acik;
                else if (AktifDurum == 2) gorunsun = !masa.Acik;

                // Gruba göre
                if (gorunsun && AktifGrup != "Tüm Masalar")
                    gorunsun = masa.GrupKodu == AktifGrup;

                if (gorunsun && !string.IsNullOrWhiteSpace(masaAramaMetni))
                {
                    // The search text is trimmed, and both sides are lower-cased with the
                    // invariant culture, so matching ignores case.
                    string searchText = masaAramaMetni.Trim().ToLowerInvariant();
                    gorunsun = masa.Adi.ToLowerInvariant().Contains(searchText)
                        || masa.Kodu.ToLowerInvariant().Contains(searchText);
                }

                // Cards that have no entry in masaKartKontrolleri are skipped.
                if (masaKartKontrolleri.ContainsKey(masa.Id))
                    masaKartKontrolleri[masa.Id].Visible = gorunsun;
            }

            flowLayoutPanelMasalar.ResumeLayout();
        }

        /// <summary>
        /// Queues a refresh that forces both the settings and the table states to reload.
        /// </summary>
        public void RequestExternalRefresh()
        {
            QueueMenuRefresh(forceSettingsReload: true, forceMasaStateReload: true);
        }

        /// <summary>
        /// Clears the card list, the control map and the UI state cache together so that they stay
        /// in step.
        /// </summary>
        private void InvalidateMenuCache()
        {
            tumMasaKartlari.Clear();
            masaKartKontrolleri.Clear();
            _masaKartUiStates.Clear();
        }

        /// <summary>
        /// All the queries run inside one Task.Run; that worker starts five parallel tasks and
        /// blocks on WaitAll. An exception in any task except the reservation task reaches the
        /// caller as an AggregateException.
        /// </summary>
        private async Task<MasaVerileri> VeriCekAsync()
        {
            var sw = System.Diagnostics.Stopwatch.StartNew();
            try
            {
                return await Task.Run(() =>
                {
                    // Ana sorgular paralel çekilir; her görev kendi DbContext'ini yaratır,
                    // böylece Task.Run sınırları arasında thread-safety garantili.
                    var masalarTask = Task.Run(() =>
                    {
                        using (Erp_EntitiyEntities ctx = new Erp_EntitiyEntities())
                        {
                            return ctx.RestaurantMasalar
                                      .AsNoTracking()
                                      .Where(m => m.AmbarKodu == FormMenu.OndegerAmbarKodu && m.SirketKodu == FormMenu.SirketNo)
                                      .ToList();
                        }
                    });

                    // Adisyons, detail totals and hook states are each loaded by their own helper
                    // on separate tasks.
                    var adisyonlarTask = Task.Run(GetAdisyonlarByMasa);
                    var detayToplamlariTask = Task.Run(GetDetayToplamlariByMasa);
                    var hookDurumlariTask = Task.Run(() => GetHookMasaDurumlari());
                    var rezervasyonlarTask = Task.Run(() =>
                    {
                        try
                        {
                            // Reservations are taken from 30 minutes before now to 8 hours after.
                            // For each MasaId only the earliest start is kept; for example,
                            // reservations at 19:00 and 21:00 keep 19:00.
                            var bas = DateTime.Now.AddMinutes(-30);
                            var bit = DateTime.Now.AddHours(8);
                            return RestaurantRezervasyonServisi.AktifMasaRezervasyonlariGetir(bas, bit)
                                .GroupBy(r => r.MasaId)
                                .ToDictionary(g => g.Key, g => g.OrderBy(x => x.BaslangicZamani).First());
                        }
                        catch
                        {
                            // A reservation failure gives an empty map, so the tables still load
                            // without reservation data.
                            return new Dictionary<int, RestaurantRezervasyonMasaBilgisi>();
                        }
                    });

                    Task.WaitAll(masalarTask, adisyonlarTask, detayToplamlariTask, hookDurumlariTask, rezervasyonlarTask);

                    var tumMasalar = masalarTask.Result;
                    // The group list is distinct and sorted; a null GrupKodu, if present, sorts
                    // first.
                    var gruplar = tumMasalar.Select(m => m.GrupKodu).Distinct().OrderBy(g => g).ToList();

                    return new MasaVerileri
                    {
                        TumMasalar = tumMasalar,
                        MasaAdisyonlari = adisyonlarTask.Result,
                        MasaDetayToplamlari = detayToplamlariTask.Result,
                        HookMasaDurumlari = hookDurumlariTask.Result,
                        MasaRezervasyonlari = rezervasyonlarTask.Result,
                        Gruplar = gruplar
                    };
                });
            }
            finally
            {
                // The elapsed time is logged in finally, so it is recorded on success and on
                // failure.
                PerformanceLog("Masa veri çekme", sw);
            }
        }

        /// <summary>
        /// Synchronous entry point: it blocks the caller until VeriCekAsync completes, then merges
        /// the data and applies the merged table states.
        /// </summary>
        public void Listele()
        {
            try
            {
                UpdatePosConnectionStatus();
                // The data is not fetched at all when the fingerprint is unchanged.
                if (!HasMenuDataChanged()) return;

                var veri = VeriCekAsync().GetAwaiter().GetResult();
                var mergedMasaStates = BuildMergedMasaStates(veri);

                ApplyMergedMasaStates(mergedMasaStates);
            }
            catch (Exception)
            {
                // A failed load clears the stored marker so the next refresh reloads the tables.
                this.sondetayid = 0;
            }
        }

        /// <summary>
        /// Does nothing when the cash register POS is inactive. Otherwise it shows one of three
        /// states: grey "Pos Pasif." when the payment service is disabled, orange when no register
        /// matches the default code, and green or red from BaglantiDurumu, where null counts as
        /// red.
        /// </summary>
        private void UpdatePosConnectionStatus()
        {
            try
            {
                if (!FormMenu.YazarKasaPosAktif)
                {
                    return;
                }

                if (!InposFeatureGate.IsPaymentServiceEnabled())
                {
                    var setPasifStatus = new Action(() =>
                    {
                        labelControlPosBaglantiDurumu.Text = "Pos Pasif.";
                        labelControlPosBaglantiDurumu.BackColor = Color.DimGray;
                        // The text turns lime green whenever an Inpos waiting summary is present,
                        // in all three states.
                        labelControlPosBaglantiDurumu.Appearance.ForeColor = string.IsNullOrWhiteSpace(_inposWaitingSummary)
                            ? Color.White
                            : Color.LimeGreen;
                        labelControlPosBaglantiDurumu.Appearance.Options.UseForeColor = true;
                    });
                    // Each label update is marshalled to the UI thread when the method runs on a
                    // worker.
                    if (this.InvokeRequired)
                    {
                        this.SafeUiInvoke(setPasifStatus);
                    }
                    else
                    {
                        setPasifStatus();
                    }
                    return;
                }

                using (Erp_EntitiyEntities context = new Erp_EntitiyEntities())
                {
                    // The register row is matched by the default POS code.
                    var adisyon = context.YazarKasaPoslar.FirstOrDefault(x => x.KasaKodu == FormMenu.YazarKasaPosKoduOndeger);
                    if (adisyon == null)
                    {
                        var fallbackAction = new Action(() =>
                        {
                            labelControlPosBaglantiDurumu.Text = "Pos Tanimi Yok.";
                            labelControlPosBaglantiDurumu.BackColor = Color.DarkOrange;
                            labelControlPosBaglantiDurumu.Appearance.ForeColor = string.IsNullOrWhiteSpace(_inposWaitingSummary)
                                ? Color.White
                                : Color.LimeGreen;
                            labelControlPosBaglantiDurumu.Appearance.Options.UseForeColor = true;
                        });
                        if (this.InvokeRequired) this.SafeUiInvoke(fallbackAction); else fallbackAction();
                        return;
                    }

                    var posStatusAction = new Action(() =>
                    {
                        labelControlPosBaglantiDurumu.Text = adisyon.BaglantiDurumu == true ? "Pos Açık." : "Pos Bağlantı Yok!.";
                        labelControlPosBaglantiDurumu.BackColor = adisyon.BaglantiDurumu == true ? Color.Green : Color.Red;
                        labelControlPosBaglantiDurumu.Appearance.ForeColor = string.IsNullOrWhiteSpace(_inposWaitingSummary)
                            ? Color.White
                            : Color.LimeGreen;
                        labelControlPosBaglantiDurumu.Appearance.Options.UseForeColor = true;
                    });
                    if (this.InvokeRequired)
                    {
                        this.SafeUiInvoke(posStatusAction);
                    }
                    else
                    {
                        posStatusAction();
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// The fingerprint is the highest adisyon detail Id plus the Inpos and mobile lock
        /// summaries. Example: stored 120, current max 120 and equal summaries return false; a new
        /// detail row 121 returns true and stores 121.
        /// </summary>
        private bool HasMenuDataChanged()
        {
            try
            {
                using (Erp_EntitiyEntities context = new Erp_EntitiyEntities())
                {
                    int maksThread;
                    // Max on an empty table throws, so -1 is used; because a skip requires
                    // sondetayid above zero, a -1 marker reports a change on every call.
                    try { maksThread = context.RestaurantAdisyonDetay.AsNoTracking().Select(m => m.Id).Max(); }
                    catch { maksThread = -1; }

                    string inposDurumOzeti = GetInposDurumOzeti();
                    string kilitOzeti = GetMobilKilitOzeti(context);

                    // The summaries are compared ordinally, so any change in character or case
                    // counts as a change.
                    if (this.sondetayid > 0
                        && this.sondetayid == maksThread
                        && string.Equals(this.sonInposDurumOzeti, inposDurumOzeti, StringComparison.Ordinal)
                        && string.Equals(this.sonMobilKilitOzeti, kilitOzeti, StringComparison.Ordinal))
                    {
                        return false;
                    }

                    // The new fingerprint is stored before the reload runs; Listele resets
                    // sondetayid to 0 on failure, so the next call reloads again.
                    this.sondetayid = maksThread;
                    // Null summaries are stored as empty strings.
                    this.sonInposDurumOzeti = inposDurumOzeti ?? string.Empty;
                    this.sonMobilKilitOzeti = kilitOzeti ?? string.Empty;
                    return true;
                }
            }
            catch
            {
                // Any failure while building the fingerprint reports a change, so a refresh is
                // still attempted.
                return true;
            }
        }
    }
}
