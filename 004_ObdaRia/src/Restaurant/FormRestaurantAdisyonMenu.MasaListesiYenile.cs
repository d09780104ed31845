/*
 * Rebuilds two in-memory views from the ERP database: menulist, the active restaurant products
 * with prices and one image each, and the open bills shown on each table panel. Each method opens
 * its own context with a 180-second command timeout and reads without change tracking. Related
 * rows are fetched in one batched query per kind of data rather than one per product or table.
 * Exceptions are logged and shown as a message instead of being rethrown.
 */
using System;
using System.Collections.Generic;
using DevExpress.Utils;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ErpEntityLibrary;
using Erp;
using Kutuphanem;
using Kutuphanem.Extensions;
using System.Data.Entity;
using QaynakApp.Desktop;
using DevExpress.XtraEditors;
using System.Drawing.Printing;

namespace ObdaRia.Restaurant
{
    public partial class FormRestaurantAdisyonMenu : DevExpress.XtraEditors.XtraForm
    {
            /// <summary>
            /// Replaces menulist with one RestaurantMenu per active restaurant product, in
            /// product-code order.
            /// </summary>
            void menulistyenile()
            {
                try
                {
                    using (var db = new Erp_EntitiyEntities())
    {
        db.Database.CommandTimeout = 180;

        // Only rows flagged both as restaurant products and active are read. The tax-inclusive
        // price is computed inside the query as price times one plus Kdv over 100.
        var v183MenuData = db.Malzemeler.AsNoTracking()
            .Where(malz => malz.RestaurantUrunu == true && malz.Aktif == true)
            .OrderBy(malz => malz.Kodu)
            .Select(malz => new
            {
                malz.MalzemeId,
                malz.Adi,
                malz.Adi2,
                malz.Adi3,
                malz.Aciklama1,
                malz.Aciklama2,
                malz.Kdv,
                malz.Kodu,
                malz.Kategorikodu,
                malz.AltKategorikodu,
                malz.GrupKodu,
                SatisFiyati = malz.FiyatS1,
                KdvliSatisFiyati = malz.FiyatS1 * (1 + (malz.Kdv / 100)),
                malz.Brm1,
                malz.RestaurantSecenek1,
                malz.RestaurantSecenek2,
                malz.RestaurantSecenek3,
                malz.RestaurantSecenek4,
                malz.RestaurantSecenek5,
                malz.RestaurantKategorisi
            })
            .ToList();

        // ToList does not return null, so in practice this is the empty case: menulist becomes an
        // empty list and the image query is skipped.
        if (v183MenuData == null || v183MenuData.Count == 0)
        {
            menulist = new List<RestaurantMenu>();
            return;
        }

        // Resimleri her ürün için ayrı DB sorgusu ile çekmek yerine tek MalzemeResimleri toplu okuma yap.
        var malzemeIds = v183MenuData.Select(x => x.MalzemeId).ToList();
        // The id list becomes an IN filter. Grouping keeps the first img1 per product, so a
        // product with several image rows gets a single image, and products without images are
        // absent from the dictionary.
        var v183ResimSozlugu = db.MalzemeResimleri.AsNoTracking()
            .Where(x => malzemeIds.Contains(x.MalzemeId))
            .GroupBy(x => x.MalzemeId)
            .Select(g => new { MalzemeId = g.Key, Resim = g.Select(x => x.img1).FirstOrDefault() })
            .ToDictionary(x => x.MalzemeId, x => x.Resim);

        menulist = new List<RestaurantMenu>(v183MenuData.Count);
        foreach (var item in v183MenuData)
        {
            var yeni = new RestaurantMenu();
            yeni.MalzemeId = item.MalzemeId;
            // Null text fields are stored as empty strings and null numbers as 0, so consumers of
            // menulist need no null checks.
            yeni.Kodu = item.Kodu ?? "";
            yeni.Adi = UrunAdiProfesyonelYap(item.Adi);
            yeni.Kategorikodu = item.Kategorikodu ?? "";
            yeni.AltKategorikodu = item.AltKategorikodu ?? "";
            yeni.GrupKodu = item.GrupKodu ?? "";
            yeni.RestaurantKategorikodu = item.RestaurantKategorisi ?? "";
            yeni.Brm1 = item.Brm1 ?? "";
            yeni.Adi2 = item.Adi2 ?? "";
            yeni.Adi3 = item.Adi3 ?? "";
            yeni.Aciklama1 = item.Aciklama1 ?? "";
            yeni.Aciklama2 = item.Aciklama2 ?? "";
            yeni.RestaurantSecenek1 = item.RestaurantSecenek1 ?? "";
            yeni.RestaurantSecenek2 = item.RestaurantSecenek2 ?? "";
            yeni.RestaurantSecenek3 = item.RestaurantSecenek3 ?? "";
            yeni.RestaurantSecenek4 = item.RestaurantSecenek4 ?? "";
            yeni.Kdv = item.Kdv ?? 0;
            yeni.SatisFiyati = item.SatisFiyati ?? 0;
            yeni.KdvliSatisFiyati = item.KdvliSatisFiyati ?? 0;
            // Products with no image row get a null Resim.
            yeni.Resim = v183ResimSozlugu.TryGetValue(item.MalzemeId, out byte[] resimData) ? resimData : null;
            menulist.Add(yeni);
        }
    }
                    }
                catch (Exception Hata)
                {
                    // The full exception text, including the stack trace, goes to the log, while
                    // the user sees only a short message.
                    FormMessageBoxes.LogHata(Hata.ToString());
                    FormMessageBoxes.Mesaj("Kiosk ürün menüsü okunamadı.");
                }
            }

            /// <summary>
            /// Reassigns every table entry's open-bill list from one query and refreshes its panel
            /// text, then refreshes the selected table's bill grid.
            /// </summary>
            void MasaListesininPaneliniYenile()
            {
                try
                {
                    using (var db = new Erp_EntitiyEntities())
    {
        // A bill counts as open when it is not closed, not cancelled, has no closing time and
        // belongs to a table. Filtering runs in SQL, while grouping by table and sorting
        // newest-first happen in memory after AsEnumerable.
        db.Database.CommandTimeout = 180;

        // Her masa için ayrı ToList() yerine tek açık adisyon sorgusu.
        var acikAdisyonlar = db.RestaurantAdisyonlar.AsNoTracking()
            .Where(a => a.Kapatildi != true && a.IptalEdildi != true && a.KapanisZaman == null && a.MasaId.HasValue)
            .AsEnumerable()
            .GroupBy(a => a.MasaId.Value)
            .Select(g => new { MasaId = g.Key, Adisyonlar = g.OrderByDescending(x => x.AcilisZaman).ToList() })
            .ToDictionary(x => x.MasaId, x => x.Adisyonlar);

        foreach (var item in Masalararadisyonlistesi)
        {
            // Tables without an open bill get an empty list, so bills closed since the last
            // refresh disappear from the panel instead of lingering.
            item.ac = acikAdisyonlar.TryGetValue(item.Masa.MasaId, out var masaAdisyonlari) ? masaAdisyonlari : new List<RestaurantAdisyonlar>();
            item.MasaPanelcTextAktarMesaj();
                        }
                    }

                    // Runs after the context is disposed and only when a table is selected.
                    if (secilimasa != null)
                        secilimasa.Adisyonmenudetayfillgrid();
                }
                catch (Exception Hata)
                {
                    FormMessageBoxes.LogHata(Hata.ToString());
                    FormMessageBoxes.Mesaj("Masa listesi yenilenirken hata oluştu.");
                }
            }
    }
}
