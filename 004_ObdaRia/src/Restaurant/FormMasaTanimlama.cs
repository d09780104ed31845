/*
 * Lists and edits the active company's restaurant tables through the FormTabloEkrani base: this
 * class supplies the column captions, the query, the defaults for a new row and the delete prompt.
 */
using System.Linq;
using ErpEntityLibrary;

namespace ObdaRia.Restaurant
{
    /// <summary>
    /// The restaurant's tables (RestaurantMasalar) of the active company: number, name, group
    /// (salon), warehouse, size and colour.
    /// </summary>
    public class FormMasaTanimlama : FormTabloEkrani<RestaurantMasalar>
    {
        public FormMasaTanimlama()
            : base("FormMasaTanimlama", "Masa Tanımlama", "#Id:Id", "No:Masa No", "Adi:Masa Adı", "GrupKodu:Grup Kodu",
                  "AmbarKodu:Ambar Kodu", "BoyutTuru:Boyut Türü", "Renk:Renk")
        {
        }

        protected override IQueryable<RestaurantMasalar> Sorgu(Erp_EntitiyEntities db)
        {
            return db.RestaurantMasalar.Where(m => m.SirketKodu == FormMenu.SirketNo).OrderBy(m => m.No);
        }

        protected override void YeniKayit(RestaurantMasalar kayit)
        {
            kayit.SirketKodu = FormMenu.SirketNo;
            kayit.AmbarKodu = FormMenu.OndegerAmbarKodu;
            // The next number is one past the highest in liste, not a count, so gaps stay: numbers
            // 1, 2 and 5 give 6; an empty list gives 1.
            kayit.No = liste.Count == 0 ? 1 : liste.Max(m => m.No) + 1;
            kayit.Adi = "Masa " + kayit.No;
        }

        protected override string SilmeSorusu(RestaurantMasalar kayit)
        {
            return kayit.No + " Numaralı " + kayit.Adi + " İsimli Masa Silinsin mi?";
        }
    }
}
