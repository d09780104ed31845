using ErpEntityLibrary;

namespace ObdaRia
{
    /// <summary>
    /// The retail payment types (PerakendeOdemeTipleri): which cash box, card terminal and
    /// warehouse each payment type and currency of the quick sale screen posts to.
    /// </summary>
    public class FormPerakendeOdemeTipiYonetimi : FormTabloEkrani<PerakendeOdemeTipleri>
    {
        public FormPerakendeOdemeTipiYonetimi()
            : base("FormPerakendeOdemeTipiYonetimi", "Perakende Ödeme Tipleri", "#Id:Id", "OdemeTipi:Ödeme Tipi", "DovizTipi:Döviz Tipi",
                  "Aciklama:Açıklama", "KasaKodu:Kasa Kodu", "PosKodu:Pos Kodu", "AmbarKodu:Ambar Kodu")
        {
        }

        protected override void YeniKayit(PerakendeOdemeTipleri kayit)
        {
            kayit.DovizTipi = 1;
            kayit.AmbarKodu = FormMenu.OndegerAmbarKodu;
        }

        protected override string SilmeSorusu(PerakendeOdemeTipleri kayit)
        {
            return kayit.OdemeTipi + " Kodlu " + kayit.Aciklama + " İsimli Ödeme Tipi Silinsin mi?";
        }
    }
}
