using System.Linq;
using ErpEntityLibrary;

namespace ObdaRia.Restaurant
{
    /// <summary>
    /// Chooses which products of the active company are on the restaurant menu
    /// (Malzeme.RestaurantUrunu) and under which menu category and options they show. Products
    /// are not added or deleted here.
    /// </summary>
    public class FormRestaurantUrunSecimi : FormTabloEkrani<Malzeme>
    {
        public FormRestaurantUrunSecimi()
            : base("FormRestaurantUrunSecimi", "Restaurant Menü Ürün Seçimi", "#Kodu:Kodu", "#Adi:Adı", "RestaurantUrunu:Menüde",
                  "RestaurantKategorisi:Menü Kategorisi", "RestaurantSecenek1:Seçenek 1", "RestaurantSecenek2:Seçenek 2",
                  "RestaurantSecenek3:Seçenek 3", "#Aktif:Aktif")
        {
            simpleButtonYeni.Visible = false;
            simpleButtonSil.Visible = false;
            simpleButtonKaydet.Left = simpleButtonYeni.Left;
        }

        protected override IQueryable<Malzeme> Sorgu(Erp_EntitiyEntities db)
        {
            return db.Malzemeler.Where(m => m.SirketKodu == FormMenu.SirketNo).OrderBy(m => m.Adi);
        }
    }
}
