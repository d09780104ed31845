/*
 * Fills the order screen's two menu grids with products for a chosen category, and builds the
 * table cards for the floor view. Category handlers call UrunleriFiltredenGetir, which filters
 * FormRestaurantAdisyonMenu.menulist and stores each result in urunFiltreCache.
 * ResimleriDoldurDevam then binds that list to both grids inside a BeginUpdate/EndUpdate pair. A
 * cached list is returned as is, so later changes to menulist are not seen under a key already
 * stored unless the cache is cleared. Listele reads tables and open checks from the database and
 * binds cards to the template grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraNavBar;
using DevExpress.XtraPrinting.Export.Text;
using ErpEntityLibrary;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Diagnostics;

namespace ObdaRia.Restaurant
{
    public partial class FormRestaurantAdisyonYeni : DevExpress.XtraEditors.XtraForm
    {
        private void simpleButtonTumu_Click(object sender, EventArgs e)
        {
            // Mode 0 puts every table of the current warehouse and company on the floor view.
            Listele(0);
        }

        private void simpleButtonKapaliMasalar_Click(object sender, EventArgs e)
        {
            // Mode 2 keeps only tables with no open check; mode 1, for occupied tables, is handled
            // by Listele but not called here.
            Listele(2);
        }

        void ResimleriDoldur(string Kategori)
        {
            // The category type comes from the form-wide FormMenu setting, so the same code
            // filters different columns depending on that setting.
            var detay = UrunleriFiltredenGetir("Ana", FormMenu.RestaurantKategoriTuru, Kategori);
            ResimleriDoldurDevam(detay);
        }

        void ResimleriDoldurAltKategori(string AltKategoriKodu)
        {
            // Sub-categories always use type 2, which matches on AltKategorikodu.
            var detay = UrunleriFiltredenGetir("Alt", 2, AltKategoriKodu);
            ResimleriDoldurDevam(detay);
        }

        private List<FormRestaurantAdisyonMenu.RestaurantMenu> UrunleriFiltredenGetir(string filtreTipi, int kategoriTuru, string kategoriKodu)
        {
            // Key example: filter "Alt", type 2 and code "K01" give "Alt|2|K01". "Ana" and "Alt"
            // calls with the same type and code still get separate entries.
            string cacheKey = filtreTipi + "|" + kategoriTuru.ToString() + "|" + kategoriKodu;
            List<FormRestaurantAdisyonMenu.RestaurantMenu> cached;
            if (urunFiltreCache.TryGetValue(cacheKey, out cached))
                return cached;

            // A null menulist yields an empty list, and that empty result is cached too.
            IEnumerable<FormRestaurantAdisyonMenu.RestaurantMenu> detay = FormRestaurantAdisyonMenu.menulist ?? new List<FormRestaurantAdisyonMenu.RestaurantMenu>();
            // "Tümü" in any letter case skips filtering. A kategoriTuru outside 1 to 4 also
            // returns every item.
            if (!string.Equals(kategoriKodu, "Tümü", StringComparison.OrdinalIgnoreCase))
            {
                if (kategoriTuru == 1)
                    detay = detay.Where(de => de.Kategorikodu == kategoriKodu);
                else if (kategoriTuru == 2)
                    detay = detay.Where(de => de.AltKategorikodu == kategoriKodu);
                else if (kategoriTuru == 3)
                    detay = detay.Where(de => de.GrupKodu == kategoriKodu);
                else if (kategoriTuru == 4)
                    detay = detay.Where(de => de.RestaurantKategorikodu == kategoriKodu);
            }

            // ToList fixes the result as a snapshot rather than a deferred query. Every caller
            // with the same key gets this same list instance.
            var sonuc = detay.ToList();
            urunFiltreCache[cacheKey] = sonuc;
            return sonuc;
        }

        private void ResimleriDoldurDevam(IEnumerable<FormRestaurantAdisyonMenu.RestaurantMenu> detay)
        {
            Stopwatch sw = Stopwatch.StartNew();

            // A null sequence binds as an empty list instead of failing.
            var liste = (detay ?? Enumerable.Empty<FormRestaurantAdisyonMenu.RestaurantMenu>()).ToList();

            // Each BeginUpdate is matched in the finally block, so the grids are unlocked even if
            // binding or view setup throws.
            gridControlMenuler.BeginUpdate();
            gridControlMenulerTemplate.BeginUpdate();
            try
            {
                gridControlMenuler.DataSource = liste;
                // The template grid gets its own list sorted by MalzemeId, highest first, so
                // sorting never reorders the main grid's list.
                gridControlMenulerTemplate.DataSource = liste.OrderByDescending(x => x.MalzemeId).ToList();
                // GetValueOrDefault turns a null TemplateKullanMenu into false. When param is
                // null, the view layout is left as it is.
                if (param != null)
                    UrunMenuGorunumunuAyarla(param.TemplateKullanMenu.GetValueOrDefault());
            }
            finally
            {
                gridControlMenulerTemplate.EndUpdate();
                gridControlMenuler.EndUpdate();
                // Timing is logged on both success and failure.
                PerformanceLog("Kategori ürün doldurma", sw);
            }
        }

        void Listele(int durumu)
        {
            // Cards are collected in group-name order, then table-name order, across all groups.
            List<MasaKartiVerisi> grupdetay = new List<MasaKartiVerisi>();

            using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
            {
                // Groups are limited by warehouse and company, and the per-group table query below
                // filters by warehouse, company and group code.
                var liste = from v in db.RestaurantMasalar
                            where v.AmbarKodu == FormMenu.OndegerAmbarKodu
                            && v.SirketKodu == FormMenu.SirketNo
                            group v by v.GrupKodu into g
                            select new
                            {
                                name = g.Key
                            };

                // Each group runs its own table query. Each listed table can then run up to four
                // more queries: a count, the open check, a sum and a line count.
                foreach (var grup in liste.OrderBy(a => a.name).ToList())
                {
                    var liste2 = from v in db.RestaurantMasalar
                                 where v.GrupKodu == grup.name
                                 && v.AmbarKodu == FormMenu.OndegerAmbarKodu
                                 && v.SirketKodu == FormMenu.SirketNo
                                 select v;

                    foreach (var masa in liste2.OrderBy(a => a.Adi).ToList())
                    {
                        bool odemesitables = false;

                        // Kapatildi != true treats null as open. Mode 1 needs at least one open
                        // check, mode 2 needs none, and any other mode adds no cards.
                        if (durumu == 0)
                        {
                            odemesitables = true;
                        }
                        else if (durumu == 1)
                        {
                            var kontrol3 = db.RestaurantAdisyonlar.Where(k => k.Kapatildi != true && k.MasaId == masa.Id).Count();
                            if (kontrol3 > 0)
                            {
                                odemesitables = true;
                            }
                        }
                        else if (durumu == 2)
                        {
                            var kontrol3 = db.RestaurantAdisyonlar.Where(k => k.Kapatildi != true && k.MasaId == masa.Id).Count();
                            if (kontrol3 <= 0)
                            {
                                odemesitables = true;
                            }
                        }

                        if (odemesitables)
                        {
                            // If several checks are open for a table, the query has no ordering,
                            // so which one fills the card is not fixed.
                            var kontrol = db.RestaurantAdisyonlar.Where(k => k.Kapatildi != true && k.MasaId == masa.Id).FirstOrDefault();

                            // Every text field starts empty and Acik starts false, so a table
                            // without an open check shows a blank card.
                            MasaKartiVerisi masa2 = new MasaKartiVerisi();
                            masa2.Id = masa.Id;
                            masa2.Adi = masa.Adi;
                            masa2.Tutar = "";
                            masa2.GecenSure = "";
                            masa2.Grup = "";
                            masa2.Kullanici = "";
                            masa2.Acik = false;
                            masa2.Aciklama = "";
                            masa2.KalemAdeti = "";
                            masa2.AcilisZamani = "";
                            masa2.Renk = "";
                            if (kontrol != null)
                            {
                                masa2.Kullanici = kontrol.AdisyonAcanKullaniciAdi;
                                masa2.AcilisZamani = kontrol.AcilisZaman.Value.ToShortTimeString();

                                TimeSpan ts = DateTime.Now - kontrol.AcilisZaman.Value;
                                // Elapsed whole minutes: a check opened at 12:00 and viewed at
                                // 13:30 shows "90".
                                masa2.GecenSure = ts.TotalMinutes.ToString("N0");

                                masa2.Acik = true;

                                try
                                {
                                    // Sum over nullable Genel gives null when there are no lines;
                                    // it is coalesced to 0 and shown as "0.00" in the current
                                    // culture. If the query fails, Tutar stays empty.
                                    masa2.Tutar = (db.RestaurantAdisyonDetay.Where(s => s.AdisyonId == kontrol.Id).Sum(s => s.Genel) ?? 0m).ToString("N2");
                                }
                                catch
                                {
                                }

                                try
                                {
                                    // This counts detail rows, not quantities, so two lines of
                                    // three items each show "2".
                                    masa2.KalemAdeti = db.RestaurantAdisyonDetay.Where(s => s.AdisyonId == kontrol.Id).Select(s => s.Genel).Count().ToString("N0");
                                }
                                catch
                                {
                                }
                            }

                            try
                            {
                                if (masa.Renk != null)
                                {
                                    masa2.Renk = masa.Renk;
                                }
                            }
                            catch
                            {
                            }

                            try
                            {
                                masa2.Grup = grup.name;
                            }
                            catch
                            {
                            }

                            grupdetay.Add(masa2);
                        }
                    }
                }

                try
                {
                    // Only the template grid is rebound before winExplorerView1 is refreshed. Any
                    // error is shown in full in a message box rather than rethrown.
                    gridControlMenulerTemplate.DataSource = grupdetay.ToList();
                    winExplorerView1.RefreshData();
                }
                catch (Exception ex)
                {
                    FormMesaj.ShowBox(ex.ToString(), FormMesaj.MesajTuru.Hata);
                }
            }
        }
    }
}
