using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ErpEntityLibrary;
using Kutuphanem;

namespace ObdaRia
{
    public partial class FormMalzemeler : DevExpress.XtraEditors.XtraForm
    {
        // Unbound price column names of the guide grid (EnsureRehberFiyatKolonlari).
        private const string FieldFiyatTl = "RehberFiyatTl";
        private const string FieldFiyatUsd = "RehberFiyatUsd";
        private const string FieldFiyatEuro = "RehberFiyatEuro";
        private const string FieldFiyatPer = "RehberFiyatPer";

        /// <summary>
        /// The open picker and the product it returns. Static, like the other ShowBox forms, because
        /// ShowBox reads the choice after the modal dialog has closed.
        /// </summary>
        private static FormMalzemeler newMalzemeler;
        private static int RehberDonenMalzemeid;

        // Quick guide data shared by every instance, per company (RefreshRehberHizliCache).
        private static DataTable _rehberHizliDataCache;
        private static string _rehberHizliDataCacheSirket;
        /// <summary>After this age the quick guide data is read again from the database.</summary>
        private static readonly TimeSpan RehberHizliCacheOmru = TimeSpan.FromMinutes(10);

        /// <summary>True when opened as a picker (ShowBox with rehber); lists products and services.</summary>
        public bool gelenrehber;
        /// <summary>True when the list shows services instead of products.</summary>
        public bool gelenhizmet;
        /// <summary>Set while Load fills the combos, so their change handlers do not list or store.</summary>
        bool RehberAciliyor;
        /// <summary>Set when the layout was reset, so closing does not write it back.</summary>
        bool GridLayoutKaydedilmeyecek;
        bool _rehberFiyatKolonlariHazirlandi;
        int resimid;
        int seciliindexsatiri;
        DataTable tablo;
        List<int> malzemeler = new List<int>();
        /// <summary>Material types the list may show; the mode filter in ListeleHafifRehber narrows it.</summary>
        List<int> listelenecekturler = new List<int> { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };

        public FormMalzemeler()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the product guide as a modal picker and returns the chosen MalzemeId, or 0 when
        /// the picker was closed without a choice. A non-empty text is put into the find box.
        /// </summary>
        public static int ShowBox(string aranan, bool rehber)
        {
            RehberDonenMalzemeid = 0;
            try
            {
                newMalzemeler = new FormMalzemeler();
                newMalzemeler.gelenrehber = rehber;
                newMalzemeler.buttonSecveKapat.Visible = true;
                newMalzemeler.StartPosition = FormStartPosition.CenterScreen;
                if (!string.IsNullOrWhiteSpace(aranan))
                {
                    newMalzemeler.Shown += (s, e) =>
                    {
                        try { newMalzemeler.gridViewliste.FindFilterText = aranan.Trim(); } catch { }
                    };
                }
                newMalzemeler.ShowDialog();
            }
            catch (Exception hata)
            {
                FormMesaj.ShowBox(hata.ToString(), "Hata Oluştu", 30, Color.Red, FormMesaj.MesajTuru.Hata);
            }
            finally
            {
                try { newMalzemeler?.Dispose(); } catch { }
                newMalzemeler = null;
            }
            return RehberDonenMalzemeid;
        }

        /// <summary>
        /// Load of the product guide (the handler name comes from the customer guide it was made
        /// from). Combos are filled with RehberAciliyor set, so their handlers stay quiet, then the
        /// stored layout is applied and the list is filled once.
        /// </summary>
        private void FormCariler_Load(object sender, EventArgs e)
        {
            RehberAciliyor = true;
            try
            {
                if (gelenhizmet)
                    Text = "Hizmet Kartları";

                comboBoxEditDurumu.Properties.Items.Clear();
                comboBoxEditDurumu.Properties.Items.Add("Tümü");
                comboBoxEditDurumu.Properties.Items.Add("Aktif");
                comboBoxEditDurumu.Properties.Items.Add("Pasif");
                // A picker offers only active products first.
                comboBoxEditDurumu.SelectedIndex = gelenrehber ? 1 : 0;

                comboBoxEditOzelRehber.Properties.Items.Clear();
                comboBoxEditOzelRehber.Properties.Items.Add("Standart");
                comboBoxEditOzelRehber.Properties.Items.Add("Hızlı Rehber");
                try
                {
                    using (var erp = new Erp_EntitiyEntities())
                    {
                        foreach (string ad in erp.OzelRehber.Where(r => r.SirketKodu == FormMenu.SirketNo).Select(r => r.RehberAdi).ToList())
                            comboBoxEditOzelRehber.Properties.Items.Add(ad);
                    }
                }
                catch (Exception ex)
                {
                    LogSessizHata("Malzeme Rehberi - Özel rehber listesi", ex);
                }

                int secim = 0;
                try
                {
                    string kayitli = Kutuphanem.regeditislem.reg_oku(@"Software\EvroRel\ErpEntity\OzelRehber", this.Name);
                    if (!string.IsNullOrEmpty(kayitli)) secim = Convert.ToInt32(kayitli);
                }
                catch { secim = 0; }
                if (secim < 0 || secim >= comboBoxEditOzelRehber.Properties.Items.Count) secim = 0;
                comboBoxEditOzelRehber.SelectedIndex = secim;

                bool agacGoster = FormMenu.AktifKullanici != null && FormMenu.AktifKullanici.MalzemeSinifAgaciniGoster == true;
                if (agacGoster)
                {
                    SinifAgaciListele();
                    splitContainerControl1.PanelVisibility = SplitPanelVisibility.Both;
                }
                else
                {
                    splitContainerControl1.PanelVisibility = SplitPanelVisibility.Panel2;
                }

                EnsureRehberFiyatKolonlari();
                try { gridlayoutduzenle(false); }
                catch (Exception ex) { LogSessizHata("Malzeme Rehberi - Görünüm yükleme", ex); }
            }
            finally
            {
                RehberAciliyor = false;
            }

            listele();
            ActiveControl = gridControlListe;
        }

        /// <summary>
        /// Lists the given product ids (null: every product) from the quick guide data.
        /// </summary>
        private void listeleIc(int[] secilenler)
        {
            try { seciliindexsatiri = gridViewliste.FocusedRowHandle; } catch { seciliindexsatiri = 0; }
            if (seciliindexsatiri < 0) seciliindexsatiri = 0;

            ListeleHafifRehber(secilenler);
            tablo = gridControlListe.DataSource as DataTable;
            EnsureRehberFiyatKolonlari();
        }

        private static bool IsRehberHizliCacheValid(string sirketKodu)
        {
            lock (_rehberCacheLock)
            {
                return _rehberHizliDataCache != null
                    && string.Equals(_rehberHizliDataCacheSirket, sirketKodu, StringComparison.Ordinal)
                    && DateTime.Now - _rehberHizliDataCacheZamani < RehberHizliCacheOmru;
            }
        }

        /// <summary>
        /// Returns a copy, so the grid and its filters never change the shared rows.
        /// </summary>
        private static DataTable GetRehberHizliCacheCopy()
        {
            lock (_rehberCacheLock)
            {
                return _rehberHizliDataCache == null ? null : _rehberHizliDataCache.Copy();
            }
        }

        /// <summary>
        /// Saves (save true) or restores the grid layout, in SQL when layouts are kept there and in
        /// the registry otherwise. The record key matches the reset handler: services add "H" to
        /// the form name, custom views (index 2 on) add "Er" + view name, and a culture other than
        /// "tr" is added to the grid name.
        /// </summary>
        private void gridlayoutduzenle(bool save)
        {
            if (FormMenu.AktifKullanici != null && FormMenu.AktifKullanici.FormFiltreleriSakla == false)
            {
                gridViewliste.ActiveFilter.Clear();
            }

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

            string hizmetEki = gelenhizmet ? "H" : "";
            string ek = comboBoxEditOzelRehber.SelectedIndex > 1 ? "Er" + comboBoxEditOzelRehber.Text : "";
            if (FormMenu.Culture != "tr") ek = ek + FormMenu.Culture;
            string formAdi = this.Name + hizmetEki;
            string gridAdi = gridControlListe.Name + ek;
            string key = "HKEY_CURRENT_USER\\Software\\EvroRel\\ErpEntity\\GridReportLayout\\" + formAdi + gridAdi;

            using (var okurerp = new Erp_EntitiyEntities())
            {
                if (save)
                {
                    if (FormMenu.FormRehberGorunumleriniSqldeSakla && FormMenu.AktifKullanici != null)
                    {
                        try
                        {
                            System.IO.MemoryStream stream = new System.IO.MemoryStream();
                            gridViewliste.SaveLayoutToStream(stream, OptionsLayout);
                            var kayit = okurerp.KullaniciRehberGorunum.Where(x => x.FormName == formAdi && x.GridName == gridAdi && x.KullaniciId == FormMenu.AktifKullanici.ID).OrderByDescending(x => x.Id).FirstOrDefault();
                            if (kayit == null)
                            {
                                kayit = new KullaniciRehberGorunum();
                                kayit.KullaniciId = FormMenu.AktifKullanici.ID;
                                kayit.GridName = gridAdi;
                                kayit.FormName = formAdi;
                                okurerp.KullaniciRehberGorunum.Add(kayit);
                            }
                            kayit.LayoutStream = stream.ToArray();
                            kayit.Versiyon = FormMenu.ProgramVersiyonu;
                            okurerp.SaveChanges();
                        }
                        catch (Exception ex)
                        {
                            LogSessizHata("Malzeme Rehberi - Görünüm kaydetme", ex);
                        }
                    }
                    else
                    {
                        gridViewliste.SaveLayoutToRegistry(key, OptionsLayout);
                    }
                    return;
                }

                if (FormMenu.FormRehberGorunumleriniSqldeSakla && FormMenu.AktifKullanici != null)
                {
                    var kayit = okurerp.KullaniciRehberGorunum.Where(x => x.FormName == formAdi && x.GridName == gridAdi && x.KullaniciId == FormMenu.AktifKullanici.ID).OrderByDescending(x => x.Id).FirstOrDefault();
                    if (kayit != null && kayit.LayoutStream != null)
                    {
                        gridViewliste.RestoreLayoutFromStream(new System.IO.MemoryStream(kayit.LayoutStream), OptionsLayout);
                        return;
                    }
                }
                gridViewliste.RestoreLayoutFromRegistry(key, OptionsLayout);
            }
        }

        /// <summary>
        /// Logging must never throw from a catch block, so failures of the log itself are
        /// swallowed.
        /// </summary>
        private static void LogSessizHata(string kaynak, Exception ex)
        {
            try { Erp.HataLoguEkle(kaynak, ex == null ? "Bilinmeyen hata" : ex.ToString()); }
            catch { }
        }

        /// <summary>
        /// Row shape of the class tree query (SinifAgaciListele): a typed, settable record so the
        /// query can project into it.
        /// </summary>
        private class SinifAgaciSatiri<TId, TAdi, TAktif, TParent, TTuru>
        {
            public TId ID { get; set; }
            public TAdi Adi { get; set; }
            public TAktif Aktif { get; set; }
            public TParent ParentID { get; set; }
            public TTuru Turu { get; set; }
        }
    }
}
