using ErpEntityLibrary;

namespace ObdaRia.Restaurant
{
    /// <summary>
    /// The restaurant's printers (RestaurantYazicilar): the names of the Windows printers the
    /// kitchen and bar orders are sent to.
    /// </summary>
    public class FormRestaurantYazicilar : FormTabloEkrani<RestaurantYazicilar>
    {
        public FormRestaurantYazicilar()
            : base("FormRestaurantYazicilar", "Restaurant Yazıcıları", "#Id:Id", "YaziciAdi:Yazıcı Adı")
        {
        }

        protected override string SilmeSorusu(RestaurantYazicilar kayit)
        {
            return kayit.YaziciAdi + " İsimli Yazıcı Silinsin mi?";
        }

        protected override string Dogrula(RestaurantYazicilar kayit)
        {
            return string.IsNullOrWhiteSpace(kayit.YaziciAdi) ? "Yazıcı adı boş olamaz." : "";
        }
    }
}
