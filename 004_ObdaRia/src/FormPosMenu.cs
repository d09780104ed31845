using System.Linq;
using ErpEntityLibrary;

namespace ObdaRia
{
    /// <summary>
    /// The POS menu of the active company: the quick sale buttons of the sale screen
    /// (MarketHizliSatisButonlari), each a button number, the product it sells and whether its
    /// text and picture are shown.
    /// </summary>
    public class FormPosMenu : FormTabloEkrani<MarketHizliSatisButonlari>
    {
        public FormPosMenu()
            : base("FormPosMenu", "Pos Menü", "#Id:Id", "ButonNo:Buton No", "MalzemeId:Malzeme Id", "YaziGoster:Yazı Göster", "ResimGoster:Resim Göster")
        {
        }

        protected override IQueryable<MarketHizliSatisButonlari> Sorgu(Erp_EntitiyEntities db)
        {
            return db.MarketHizliSatisButonlari.Where(b => b.SirlketNo == FormMenu.SirketNo).OrderBy(b => b.ButonNo);
        }

        protected override void YeniKayit(MarketHizliSatisButonlari kayit)
        {
            kayit.SirlketNo = FormMenu.SirketNo;
            kayit.ButonNo = liste.Max(b => b.ButonNo) + 1;
            kayit.YaziGoster = true;
        }

        protected override string Dogrula(MarketHizliSatisButonlari kayit)
        {
            if (kayit.MalzemeId <= 0)
                return kayit.ButonNo + " numaralı butonun malzemesi seçilmemiş.";
            if (erp.Malzemeler.All(m => m.MalzemeId != kayit.MalzemeId))
                return kayit.ButonNo + " numaralı butonun malzemesi (" + kayit.MalzemeId + ") bulunamadı.";
            return "";
        }
    }
}
