/*
 * Runs the quick-sale form's own logic, apart from the designer layout. Once construction is over
 * outside the designer, handlers keep the form maximised, keep focus on the barcode box and record
 * the time of every key press, click or mouse move. Settings such as the default customer code,
 * the new-button switch and the automatic card logout are read first from static FormMenu values,
 * then from appSettings, and fall back to fixed defaults when neither gives a usable value. The
 * default customer is found by code, placed in both customer lookups and loaded into aktifcari.
 * Line totals come from quantity, price and the item's VAT rate, and F5 forces the cached lists to
 * reload.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ErpEntityLibrary;

namespace ObdaRia
{
    public partial class FormHizliSatisBarkodYeni : DevExpress.XtraEditors.XtraForm
    {
        private const string MerkezGuncellemeBekleBilgiMetni = "Merkez güncellemesi sırada. Satışı tamamlayınız; 5 dk işlem olmazsa otomatik uygulanır.";
        private const string KayitBasariliEtiketMetni = "✓  Kayıt başarılı";
        List<DovizliToplam> dovizliToplamlar;
        List<OdemeKalemi> odemekalemleri;
        bool kayitSonrasiKapanis;
        bool _kayitKapatmaAkisi;
        bool _kullaniciKapatmadaYeniFisAc;
        bool _kaydetIslemiDevamEdiyor;
        bool _odemeTutariUyarisiGosteriliyor;
        bool _bekleyenMerkezGuncellemeBilgiGosteriliyor;
        bool _hizliSatisOtoKartLogoutCalisiyor;
        bool _ilkAcilisAnyDeskBakimiYapildi;
        /// <summary>
        /// When set, gridViewliste_ShowingEditor cancels every cell editor, so basket rows can no
        /// longer be changed from the grid.
        /// </summary>
        bool _posOdemeAlindi;
        int _posSavedBelgeId;
        /// <summary>
        /// Starts at construction time, so any idle period is measured from when the form was
        /// created until the first activity.
        /// </summary>
        DateTime _merkezGuncellemeSonSatisAktivitesiUtc = DateTime.UtcNow;
        /// <summary>
        /// Updated by HizliSatisKullaniciAktivitesiKaydet whenever a tracked control sees a key
        /// press, click or mouse movement.
        /// </summary>
        DateTime _hizliSatisSonKullaniciAktivitesiUtc = DateTime.UtcNow;
        /// <summary>
        /// Each control that already has activity handlers, so a control reached twice through
        /// recursion or ControlAdded is not subscribed again.
        /// </summary>
        readonly HashSet<Control> _hizliSatisAktiviteIzlenenKontroller = new HashSet<Control>();
        string _sonSupheliOdemeUyariKey = "";
        string _kartBeklemeAnimDurumTemeli = "";
        DateTime _ekranAcilisZamani = DateTime.MinValue;
        string _satisBilgileriSaticiYazi = "Seçilmedi";
        System.Windows.Forms.Panel _kartBeklemeOverlayPanel;
        System.Windows.Forms.Timer _kartBeklemeAnimZamanlayici;
        System.Windows.Forms.Label _kartBeklemeAnimLabel;
        System.Windows.Forms.Panel _kapanisOverlayPanel;
        System.Windows.Forms.Timer _kapanisAnimZamanlayici;
        System.Windows.Forms.Label _kapanisAnimLabel;
        /// <summary>
        /// The exchange rates start at 0 until something assigns them, so any amount multiplied by
        /// them stays 0 until then.
        /// </summary>
        decimal UsdKur = 0;
        decimal EurKur = 0;
        decimal GbpKur = 0;
        decimal SarKur = 0;
        Int16 AktifDovizTuru;
        decimal AktifKur;
        /// <summary>
        /// Set by EnsureAktifCariFromEditValue, and null whenever the lookup holds no positive id
        /// or the database read fails.
        /// </summary>
        Cari aktifcari = null;
        Malzeme aktifMalz = null;
        int SatisTemsilciId;
        DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo downHitInfoOdeme;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.FormAssistant formAssistant1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControlUrunBilgisi;
        private DevExpress.XtraEditors.ButtonEdit buttonEditMalzemeBarkod;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.GridLookUpEdit gridLookUpEditMalzemeAdi;
        private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEdit1View;
        private DevExpress.XtraEditors.CalcEdit calcEditMiktar;
        private DevExpress.XtraEditors.TextEdit textEditSatirAciklama;
        private DevExpress.XtraEditors.LabelControl labelControlKalemToplam;
        private DevExpress.XtraEditors.LabelControl labelControlFiyat;
        private DevExpress.XtraEditors.LabelControl labelControlBirimi;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControlBarkodKodBilgi;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.GroupControl groupControlSataisBilgileri;
        private DevExpress.XtraEditors.GridLookUpEdit gridLookUpEditCariKodu;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.GridLookUpEdit gridLookUpEditCariAdi;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraEditors.TextEdit textEditGenelAciklama;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.DateEdit dateEditTarih;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.TextEdit textEditKalan;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.TextEdit textEditOdeme;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.TextEdit textEditGenelToplam;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.TextEdit textEditKdvToplam;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.TextEdit textEditIndirimToplam;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.TextEdit textEditBrutToplam;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControlDovizTipi;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        private DevExpress.XtraEditors.GroupControl groupControl5;
        private DevExpress.XtraEditors.GroupControl groupControl6;
        private DevExpress.XtraGrid.GridControl gridControlListe;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewliste;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn19;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraEditors.SimpleButton simpleButtonKalemSil;
        private DevExpress.XtraEditors.SimpleButton simpleButtonIndirim;
        private DevExpress.XtraEditors.SimpleButton simpleButtonIndirimKaldir;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOdemesil;
        private DevExpress.XtraEditors.SimpleButton simpleButtonYeni;
        private DevExpress.XtraEditors.SimpleButton simpleButtonKaydetYeni;
        private DevExpress.XtraEditors.LabelControl labelControlKayitDurum;
        private DevExpress.XtraEditors.TextEdit textEditFisNo;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDovizTuru;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraGrid.GridControl gridControlDovizTuruneGoreToplamlar;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewDovizTuruneGoreToplamlar;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn13;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn15;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn16;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;
        private DevExpress.XtraGrid.GridControl gridControlOdemeToplami;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewOdemeToplemlari;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn14;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn18;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn17;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit5;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit6;
        private DevExpress.XtraEditors.SimpleButton simpleButtonMalzemeEkle;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCariler;
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraEditors.CalcEdit calcEditFiyatDovizli;
        private DevExpress.XtraEditors.LabelControl labelControlBilgi;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn20;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
        private DevExpress.XtraEditors.CheckEdit checkEditGenelIndKdvDahil;
        private DevExpress.XtraEditors.TextEdit textEditGenelIndOrani;
        private DevExpress.XtraEditors.TextEdit textEditGenelIndtutari;
        private DevExpress.XtraEditors.LabelControl labelControl70;
        private DevExpress.XtraEditors.LabelControl labelControlGenelIndYardim;
        private DevExpress.XtraEditors.LabelControl labelControlGenelIndMaxOran;
        private DevExpress.XtraEditors.SimpleButton simpleButtonGenelIndOk;
        private DevExpress.XtraEditors.SimpleButton simpleButtonGenelIndKapat;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl71;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOdemekodu;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn21;
        private DevExpress.XtraEditors.CheckEdit checkEditVeresiye;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn22;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn23;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn24;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn25;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;


        /// <summary>
        /// Looks up the open menu form by name when the field is initialised; the cast of null
        /// gives null if no form of that name is open.
        /// </summary>
        private FormMenu frmana = (FormMenu)Application.OpenForms["FormMenu"];

        /// <summary>
        /// InitializeComponent always runs so the designer can draw the layout, but the runtime
        /// wiring is skipped there, so designer sessions never subscribe handlers or touch the
        /// database.
        /// </summary>
        public FormHizliSatisBarkodYeni()
        {
            InitializeComponent();
            if (IsDesignTime)
                return;

            InitializeRuntimeBehavior();
        }

        /// <summary>
        /// True if any of three checks sees the designer; LicenseManager.UsageMode is the one that
        /// works inside a constructor, where Site is still null and DesignMode therefore still
        /// false.
        /// </summary>
        private bool IsDesignTime
        {
            get
            {
                return LicenseManager.UsageMode == LicenseUsageMode.Designtime ||
                       DesignMode ||
                       (Site != null && Site.DesignMode);
            }
        }

        /// <summary>
        /// Runs once from the constructor, and only at run time.
        /// </summary>
        private void InitializeRuntimeBehavior()
        {
            // Lets the form's own KeyDown handler, added by HizliSatisAktiviteIzlemeyiBagla(this),
            // see keys before the focused control does, so typing in any field counts as activity.
            KeyPreview = true;

            // Refreshes the payment-service button text each time the Veresiye box is toggled.
            checkEditVeresiye.CheckedChanged += (s, e) => ApplyPaymentServiceButtonText();

            // Kart okutma / personel işlemleri / klavye — ekranda hareket sayılması için panoya da bağla
            HizliSatisAktiviteIzlemeyiBagla(this);
            // Controls added to the form later are hooked as well, so activity tracking also
            // covers panels created at run time.
            ControlAdded += (s, e) => HizliSatisAktiviteIzlemeyiBagla(e.Control);

            // The order matters: maximise first, then focus the barcode box, then start the
            // AnyDesk upkeep in the background, and only then queue the layout fix.
            Shown += (_, __) =>
            {
                EnsureMdiMaximized();
                ForceBarkodFocus();
                AnyDeskBakiminiArkaPlandaBaslat();
                // BeginInvoke defers the MDI layout fix until the Shown handler has returned; the
                // form may be closed by then, so the disposed and handle checks come first and any
                // error is ignored.
                BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (IsDisposed || !IsHandleCreated)
                            return;
                        FormPerakendeSaticiKartOkut.ApplyMdiClientLayoutFix(this);
                        PerformLayout();
                        TryFocusBarkodIfSepetBos();
                    }
                    catch { }
                }));
            };

            // Each time the MDI child is activated again it is maximised, not only on first show.
            Activated += (_, __) => EnsureMdiMaximized();

            gridViewliste.ShowingEditor += gridViewliste_ShowingEditor;
        }

        /// <summary>
        /// Blocks grid editing after a POS payment so the paid basket cannot change; while
        /// _posOdemeAlindi is false the editor opens as normal.
        /// </summary>
        private void gridViewliste_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (_posOdemeAlindi)
                e.Cancel = true;
        }

        /// <summary>
        /// Passing true makes the quantity, price, note, barcode, customer and item editors
        /// read-only and disables the discount, line-delete and simpleButton1 buttons; false
        /// reverses every change. Errors are logged, not shown.
        /// </summary>
        private void SetSepetVeOdemeKilitDurumu(bool kilitli)
        {
            try
            {
                calcEditMiktar.Properties.ReadOnly = kilitli;
                calcEditFiyatDovizli.Properties.ReadOnly = kilitli;
                textEditSatirAciklama.Properties.ReadOnly = kilitli;
                textEditGenelAciklama.Properties.ReadOnly = kilitli;
                buttonEditMalzemeBarkod.Properties.ReadOnly = kilitli;
                gridLookUpEditCariKodu.Properties.ReadOnly = kilitli;
                gridLookUpEditMalzemeAdi.Properties.ReadOnly = kilitli;

                simpleButtonIndirim.Enabled = !kilitli;
                simpleButtonIndirimKaldir.Enabled = !kilitli;
                simpleButtonKalemSil.Enabled = !kilitli;
                simpleButton1.Enabled = !kilitli;
            }
            catch (Exception ex) { LogSessizHata("Hızlı Satış - SetSepetVeOdemeKilitDurumu", ex); }
        }

        /// <summary>
        /// Turns a lookup edit value into aktifcari. A null, non-numeric or non-positive value
        /// clears it. Otherwise a fresh context loads the customer whose CariId matches, with no
        /// company filter; no match or a database error also leaves null.
        /// </summary>
        private void EnsureAktifCariFromEditValue(object editValue)
        {
            int cariId = 0;
            try { cariId = Convert.ToInt32(editValue); }
            catch { cariId = 0; }

            if (cariId <= 0)
            {
                aktifcari = null;
                return;
            }

            try
            {
                using (Erp_EntitiyEntities context = new Erp_EntitiyEntities())
                {
                    aktifcari = context.Cariler.Where(c => c.CariId == cariId).FirstOrDefault();
                }
            }
            catch
            {
                aktifcari = null;
            }
        }

        /// <summary>
        /// Order of lookup: a non-blank FormMenu.OnTanimliCari wins, then the OnTanimliCari
        /// appSetting; the result is trimmed, so " X1 " gives "X1". When both are blank or reading
        /// fails, the result is an empty string.
        /// </summary>
        static string GetVarsayilanCariKoduFromConfig()
        {
            try
            {
                string fromMenu = FormMenu.OnTanimliCari;
                if (!string.IsNullOrWhiteSpace(fromMenu))
                    return fromMenu.Trim();

                string fromConfig = System.Configuration.ConfigurationManager.AppSettings["OnTanimliCari"];
                return string.IsNullOrWhiteSpace(fromConfig) ? string.Empty : fromConfig.Trim();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Only "1" or "true" in any casing, after trimming, turns the button on; a missing key,
        /// "yes" or "0" gives false.
        /// </summary>
        static bool IsHizliSatisYeniButonuAktif()
        {
            try
            {
                string raw = System.Configuration.ConfigurationManager.AppSettings["HizliSatisYeniButonAktif"];
                if (string.IsNullOrWhiteSpace(raw))
                    return false;
                raw = raw.Trim();
                return raw == "1" || raw.Equals("true", StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// A true FormMenu.HizliSatisOtoKartLogoutAktif overrides the config; otherwise the
        /// appSetting is read with the same "1"/"true" rule.
        /// </summary>
        static bool IsHizliSatisOtoKartLogoutAktif()
        {
            try
            {
                if (FormMenu.HizliSatisOtoKartLogoutAktif)
                    return true;
                string raw = System.Configuration.ConfigurationManager.AppSettings["HizliSatisOtoKartLogoutAktif"];
                if (string.IsNullOrWhiteSpace(raw))
                    return false;
                raw = raw.Trim();
                return raw == "1" || raw.Equals("true", StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// A positive FormMenu value wins, then a positive integer appSetting; "0", "-5", "abc" or
        /// a missing key all end at the default of 60.
        /// </summary>
        static int GetHizliSatisOtoKartLogoutSuresi()
        {
            try
            {
                if (FormMenu.HizliSatisOtoKartLogoutSuresi > 0)
                    return FormMenu.HizliSatisOtoKartLogoutSuresi;
                string raw = System.Configuration.ConfigurationManager.AppSettings["HizliSatisOtoKartLogoutSuresi"];
                if (!string.IsNullOrWhiteSpace(raw)
                    && int.TryParse(raw, out int n)
                    && n > 0)
                {
                    return n;
                }
            }
            catch { }
            return 60;
        }

        /// <summary>
        /// Called by HizliSatisAktiviteHandler for every tracked input event.
        /// </summary>
        private void HizliSatisKullaniciAktivitesiKaydet()
        {
            _hizliSatisSonKullaniciAktivitesiUtc = DateTime.UtcNow;
        }

        /// <summary>
        /// Walks the control tree depth-first and subscribes each control once to KeyDown,
        /// MouseDown, MouseMove and Click. It also watches ControlAdded, so children created later
        /// are covered; a null control or one already in the set stops the walk at that point.
        /// </summary>
        private void HizliSatisAktiviteIzlemeyiBagla(Control control)
        {
            if (control == null || _hizliSatisAktiviteIzlenenKontroller.Contains(control))
                return;
            _hizliSatisAktiviteIzlenenKontroller.Add(control);

            control.KeyDown += HizliSatisAktiviteHandler;
            control.MouseDown += HizliSatisAktiviteHandler;
            control.MouseMove += HizliSatisAktiviteHandler;
            control.Click += HizliSatisAktiviteHandler;

            control.ControlAdded += (s, e) => HizliSatisAktiviteIzlemeyiBagla(e.Control);
            foreach (Control child in control.Controls)
                HizliSatisAktiviteIzlemeyiBagla(child);
        }

        /// <summary>
        /// Shared by all four event types; the event data is not used, only the time of the event
        /// matters.
        /// </summary>
        private void HizliSatisAktiviteHandler(object sender, EventArgs e)
        {
            HizliSatisKullaniciAktivitesiKaydet();
        }

        /// <summary>
        /// Looks within the current company only. A barcode with BirimSira 1 is tried first; if it
        /// is missing or blank, any barcode of the item is used. The result is trimmed, and a null
        /// context, an id of 0 or less, or a query error gives an empty string.
        /// </summary>
        static string ResolveMalzemeBarkodu(Erp_EntitiyEntities erp, int malzemeId)
        {
            if (erp == null || malzemeId <= 0)
                return string.Empty;
            try
            {
                string debis = erp.MalzemeBarkodlari
                    .Where(bar => bar.SirketKodu == FormMenu.SirketNo && bar.MalzemeId == malzemeId && bar.BirimSira == 1)
                    .Select(bar => bar.Barkod)
                    .FirstOrDefault();
                if (!string.IsNullOrWhiteSpace(debis))
                    return debis.Trim();

                string diger = erp.MalzemeBarkodlari
                    .Where(bar => bar.SirketKodu == FormMenu.SirketNo && bar.MalzemeId == malzemeId)
                    .Select(bar => bar.Barkod)
                    .FirstOrDefault();
                return string.IsNullOrWhiteSpace(diger) ? string.Empty : diger.Trim();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Opens and disposes its own context around the overload above, for callers that have no
        /// context at hand.
        /// </summary>
        static string ResolveMalzemeBarkodu(int malzemeId)
        {
            if (malzemeId <= 0)
                return string.Empty;
            try
            {
                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                    return ResolveMalzemeBarkodu(erp, malzemeId);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Fills in the default customer only while the code lookup is empty or holds 0, unless
        /// zorla is true. Rows are matched on trimmed Kodu, ignoring case, and the first match
        /// wins. For example, config code "M1" and a row with Kodu "m1 " and CariId 5 set both
        /// lookups to 5.
        /// </summary>
        private void TryApplyVarsayilanCari(DataTable tablocari, bool zorla = false)
        {
            try
            {
                // SafeInt turns an unconvertible or DBNull value into 0, so such a value also
                // counts as empty.
                bool edit = gridLookUpEditCariKodu.EditValue == null || SafeInt(gridLookUpEditCariKodu.EditValue, 0) == 0;
                if (!zorla && !edit)
                    return;

                string varsayilanCariKodu = GetVarsayilanCariKoduFromConfig();
                if (string.IsNullOrWhiteSpace(varsayilanCariKodu))
                    return;
                if (tablocari == null || tablocari.Rows.Count == 0)
                    return;

                int cariId = 0;
                foreach (DataRow r in tablocari.Rows)
                {
                    string kod = r.Table.Columns.Contains("Kodu") ? Convert.ToString(r["Kodu"])?.Trim() : null;
                    if (!string.IsNullOrWhiteSpace(kod) && string.Equals(kod, varsayilanCariKodu, StringComparison.OrdinalIgnoreCase))
                    {
                        cariId = r.Table.Columns.Contains("CariId") ? SafeInt(r["CariId"], 0) : 0;
                        break;
                    }
                }

                // No matching row, or a matching row without a CariId column, leaves both lookups
                // as they were.
                if (cariId <= 0)
                    return;

                // The name lookup is set before the code lookup, and aktifcari is then loaded from
                // the database rather than taken from the DataTable row.
                gridLookUpEditCariAdi.EditValue = cariId;
                gridLookUpEditCariKodu.EditValue = cariId;
                EnsureAktifCariFromEditValue(cariId);
            }
            catch (Exception ex) { LogSessizHata("Hızlı Satış - Varsayılan cari seçimi", ex); }
        }

        /// <summary>
        /// Returns true with no prompt when the warning setting is off (it is on by default), when
        /// no default customer can be found, or when cariId equals the default. Otherwise the user
        /// must choose "Devam Et", and if the card setting is on (off by default), a card must then
        /// be read that yields a positive id.
        /// </summary>
        private bool SatisCariKontrolOnayiAl(int cariId)
        {
            if (!RuntimeConfigDefaults.GetBool("FarkliCariSatisUyariAktif", true))
                return true;

            int varsayilanCariId = VarsayilanCariIdBul();
            if (varsayilanCariId <= 0 || cariId == varsayilanCariId)
                return true;

            // The wording depends on Veresiye: on credit it warns about a credit sale to another
            // customer, otherwise about a cash sale to another customer.
            string veresiyeMetni = checkEditVeresiye.Checked
                ? "Seçilen cari, marketin varsayılan/perakende carisi değildir.\n\nFarklı bir cariye veresiye satış yapıyorsunuz. Devam etmek istiyor musunuz?"
                : "Farklı cari üzerinden peşin satış yapıyorsunuz.\n\nLütfen müşteri kartını/cari bilgisini kontrol ediniz. Devam etmek istiyor musunuz?";

            // Any answer other than "1", including closing the dialog, cancels.
            if (ShowFormMesaj(veresiyeMetni, "Cari Kontrolü", Color.Red, "Devam Et", "Vazgeç", FormMesaj.MesajTuru.Soru) != "1")
                return false;

            if (!RuntimeConfigDefaults.GetBool("FarkliCariSatisKartZorunlu", false))
                return true;

            // The card wait leaves the status label, basket lock and panel alone and refuses staff
            // cards, so only an authorised card can approve.
            int sokulenKartCariId = SaticiKartOkuDurumGostererek(
                "Farklı cari işlem onayı için yetkili kartı okutunuz.",
                "Yetkili kartı bekleniyor...",
                durumEtiketiniGuncelle: false,
                sepetiKilitle: false,
                onPanelKapat: false,
                personelKartOlabilir: false);
            // Focus returns to the barcode box whether or not a card was read.
            ForceBarkodFocus();
            return sokulenKartCariId > 0;
        }

        /// <summary>
        /// Finds the default customer's id in two steps: first the cached customer table, matched
        /// on trimmed Kodu ignoring case with no company filter, then the database filtered by
        /// exact code and company. A blank config code gives 0; a cached match without a CariId
        /// column returns 0 with no database lookup.
        /// </summary>
        int VarsayilanCariIdBul()
        {
            string varsayilanCariKodu = GetVarsayilanCariKoduFromConfig();
            if (string.IsNullOrWhiteSpace(varsayilanCariKodu))
                return 0;

            try
            {
                DataTable tablocari = HizliSatisVeriOnbellek.CarilerGetir();
                if (tablocari != null)
                {
                    foreach (DataRow r in tablocari.Rows)
                    {
                        string kod = r.Table.Columns.Contains("Kodu") ? Convert.ToString(r["Kodu"])?.Trim() : null;
                        if (string.Equals(kod, varsayilanCariKodu, StringComparison.OrdinalIgnoreCase))
                            return r.Table.Columns.Contains("CariId") ? SafeInt(r["CariId"], 0) : 0;
                    }
                }
            }
            catch (Exception ex) { LogSessizHata("Hızlı Satış - Varsayılan cari id önbellek", ex); }

            // Reached only when the cache has no matching row or reading it failed; a database
            // error is logged and gives 0.
            try
            {
                using (Erp_EntitiyEntities context = new Erp_EntitiyEntities())
                {
                    Cari varsayilanCari = context.Cariler
                        .Where(c => c.Kodu == varsayilanCariKodu && c.SirketKodu == FormMenu.SirketNo)
                        .FirstOrDefault();
                    return varsayilanCari == null ? 0 : varsayilanCari.CariId;
                }
            }
            catch (Exception ex)
            {
                LogSessizHata("Hızlı Satış - Varsayılan cari id DB", ex);
                return 0;
            }
        }

        /// <summary>
        /// Keeps only characters that char.IsDigit accepts, which includes other Unicode decimal
        /// digits; "12-34 a" gives "1234" and null or blank input gives an empty string.
        /// </summary>
        static string SadeceRakam(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return string.Empty;

            return new string(value.Where(char.IsDigit).ToArray());
        }

        /// <summary>
        /// Clears all four high-discount approval values together, so a later discount needs a new
        /// approval.
        /// </summary>
        void IndirimYetkiOnayiniSifirla()
        {
            _yuksekIndirimOnayli = false;
            _yuksekIndirimOnayKodu = string.Empty;
            _yuksekIndirimOnayOrani = 0;
            _yuksekIndirimMaxOran = 0;
        }

        /// <summary>
        /// Writes the full exception text to the error log, or "Bilinmeyen hata" when ex is null;
        /// any failure in logging itself is swallowed, so this never throws.
        /// </summary>
        private static void LogSessizHata(string kaynak, Exception ex)
        {
            try { Erp.HataLoguEkle(kaynak, ex == null ? "Bilinmeyen hata" : ex.ToString()); }
            catch { }
        }

        /// <summary>
        /// Null, DBNull or an unconvertible value gives fallback; for example "abc" gives 0.
        /// </summary>
        private static decimal SafeDecimal(object value, decimal fallback = 0)
        {
            if (value == null || value == DBNull.Value)
                return fallback;
            try { return Convert.ToDecimal(value); }
            catch { return fallback; }
        }

        /// <summary>
        /// Same as SafeDecimal but for int; Convert.ToInt32 rounds half to even, so 2.5 becomes 2
        /// and 3.5 becomes 4.
        /// </summary>
        private static int SafeInt(object value, int fallback = 0)
        {
            if (value == null || value == DBNull.Value)
                return fallback;
            try { return Convert.ToInt32(value); }
            catch { return fallback; }
        }

        /// <summary>
        /// Shows the current line's gross total on the label. Quantity times price gives the
        /// subtotal, and the VAT percentage of the selected item is added. For example, 3 × 10 =
        /// 30, and with a rate of 20 the total is 30 + 30 / 100 × 20 = 36 before YukariTamBirim is
        /// applied.
        /// </summary>
        void KalemHesapla()
        {
            decimal miktar = SafeDecimal(calcEditMiktar.EditValue);
            decimal fiyatDovizli = SafeDecimal(calcEditFiyatDovizli.EditValue);

            decimal kalemAraToplam = miktar * fiyatDovizli;
            decimal kdvOranTutar = GetSeciliMalzemeKdvOrani();

            decimal kalemGenelTutar = kalemAraToplam;
            // A rate of zero or below leaves the subtotal unchanged.
            if (kdvOranTutar > 0)
                kalemGenelTutar = kalemAraToplam + ((kalemAraToplam / 100) * kdvOranTutar);

            try
            {
                // A blank currency combo is shown as "TRY"; the label is the symbol, two spaces,
                // then the amount in N2 format for the current culture.
                string dovizSembol = (comboBoxEditDovizTuru?.Text ?? "").Trim();
                if (string.IsNullOrEmpty(dovizSembol))
                    dovizSembol = "TRY";
                decimal gosterilen = YukariTamBirim(kalemGenelTutar);
                labelControlKalemToplam.Text = dovizSembol + "  " + gosterilen.ToString("N2");
            }
            catch
            {
                // Any failure while building the text leaves a fixed zero label instead of a stale
                // total.
                labelControlKalemToplam.Text = "TRY  0,00";
            }
        }
        /// <summary>
        /// F5 is caught here before any focused control sees it, and returns true even when the
        /// refresh fails, so the key never reaches the focused control.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F5)
            {
                try { CariMalzemeListeleriniZorlaYenile(); }
                catch (Exception ex) { LogSessizHata("Hızlı Satış - F5 ile cache yenileme", ex); }
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
