/*
 * Gathers, on a background worker, what the order form needs for table GelenMasaId: the restaurant
 * parameters, the table's last open adisyon, the table row, the package customer if there is one,
 * today's USD and EUR selling rates, and a map from category code to sorted subcategory items. All
 * queries share one Erp_EntitiyEntities context, which is disposed when loading ends. The results
 * travel together as one anonymous object in e.Result. If a step outside the inner try blocks
 * throws, the outer catch swallows the error and e.Result stays unset.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Grid;
using ErpEntityLibrary;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010.Customization;
using Notification;
using DevExpress.XtraReports.UI;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid;


namespace ObdaRia.Restaurant
{
    public partial class FormRestaurantAdisyonYeni : DevExpress.XtraEditors.XtraForm
    {
        void backgroundWorkerAdisyonYukle_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                {
                    // FirstOrDefault without ordering takes whichever parameter row the query
                    // returns first, or null if the table is empty.
                    RestaurantParametreleri restaurant = erp.RestaurantParametreleri.Select(p => p).FirstOrDefault();
                   
                    // This gets the same context, so the adisyon comes from the same unit of work
                    // as the other queries; a null result means the table has no open adisyon.
                    RestaurantAdisyonlar aktifAdisyonResult = SonAcikAdisyonGetir(erp, GelenMasaId);
                    RestaurantMasalar masa = erp.RestaurantMasalar.Where(a => a.Id == GelenMasaId).FirstOrDefault();

                    RestaurantPaketMusterileri paketMusteri = null;

                    // The package customer is loaded only when an open adisyon exists and its
                    // PaketMusteriId is set and greater than zero; otherwise paketMusteri stays
                    // null.
                    if (aktifAdisyonResult != null)
                    {
                        if (aktifAdisyonResult.PaketMusteriId.HasValue)
                        {
                            if (aktifAdisyonResult.PaketMusteriId.Value > 0)
                            {
                                paketMusteri = erp.RestaurantPaketMusterileri.Where(p => p.Id == aktifAdisyonResult.PaketMusteriId.Value).FirstOrDefault();
                            }
                        }
                    }

                    // Each rate starts at zero and stays zero if its lookup throws. The two
                    // lookups are wrapped separately so that a failed USD lookup does not block
                    // the EUR one.
                    decimal ABD_Dolar_Satis = 0;
                    decimal Avro_Satis = 0;

                    try
                    {
                        ABD_Dolar_Satis = Erp.KurSatisGetir(DateTime.Today, 2, 10);
                    }
                    catch
                    {
                    }

                    try
                    {
                        Avro_Satis = Erp.KurSatisGetir(DateTime.Today, 3, 10);
                    }
                    catch
                    {
                    }

                    Dictionary<string, List<AltKategoriMenuItem>> dicAltKategoriler = new Dictionary<string, List<AltKategoriMenuItem>>();

                    try
                    {
                        // Reduces active restaurant products with non-empty category and
                        // subcategory codes to distinct category/subcategory pairs. The
                        // subcategory name is read from MalzemeAltKategoriler for the current
                        // company and is null when no row matches.
                        var kategoriGruplari = erp.Malzemeler
                                                  .Where(malz => malz.Aktif == true
                                                              && malz.RestaurantUrunu == true
                                                              && malz.Kategorikodu != null && malz.Kategorikodu != ""
                                                              && malz.AltKategorikodu != null && malz.AltKategorikodu != "")
                                                  .GroupBy(malz => new { malz.Kategorikodu, malz.AltKategorikodu })
                                                  .Select(y => new
                                                  {
                                                      Kategorikodu = y.Key.Kategorikodu,
                                                      AltKategorikodu = y.Key.AltKategorikodu,
                                                      AltKategoriAdi = erp.MalzemeAltKategoriler
                                                                          .Where(k => k.AltKategorikodu == y.Key.AltKategorikodu
                                                                                   && k.SirketKodu == FormMenu.SirketNo)
                                                                          .Select(k => k.Adi)
                                                                          .FirstOrDefault()
                                                  })
                                                  .ToList();

                        // Regroups the pairs in memory by category. When a subcategory has no
                        // name, its code is used as the name, and items are sorted by that name.
                        // For example, subcategories "S2" (unnamed) and "S1" named "Soups" give
                        // [S2 "S2", S1 "Soups"].
                        dicAltKategoriler = kategoriGruplari
                            .GroupBy(x => x.Kategorikodu)
                            .ToDictionary(
                                g => g.Key,
                                g => g.Select(x => new AltKategoriMenuItem
                                {
                                    Kodu = x.AltKategorikodu,
                                    Adi = string.IsNullOrEmpty(x.AltKategoriAdi) ? x.AltKategorikodu : x.AltKategoriAdi
                                })
                                .OrderBy(x => x.Adi)
                                .ToList()
                            );
                    }
                    catch
                    {
                        // After any failure the map is replaced with an empty one, never a partly
                        // built one.
                        dicAltKategoriler = new Dictionary<string, List<AltKategoriMenuItem>>();
                    }
                    e.Result = new { Param = restaurant, AktifAdisyon = aktifAdisyonResult, Masa = masa, Paket = paketMusteri, UsdKur = ABD_Dolar_Satis, EurKur = Avro_Satis, AltKategoriCache = dicAltKategoriler };
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
