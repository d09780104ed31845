using ErpEntityLibrary;

namespace ObdaRia.Ayarlar
{
    /// <summary>
    /// The POS devices of the till (YazarKasaPoslar): cash-register code, device type, fiscal
    /// serial, device id and the address the payment helper reaches it at.
    /// </summary>
    public class FormPosTanimlari : FormTabloEkrani<YazarKasaPoslar>
    {
        public FormPosTanimlari()
            : base("FormPosTanimlari", "Pos Tanımları", "#Id:Id", "KasaKodu:Kasa Kodu", "PosTuru:Pos Türü", "OkcSeriNo:Okc Seri No",
                  "CihazId:Cihaz Id", "Ip:Ip", "Port:Port", "#BaglantiDurumu:Bağlantı Durumu", "SirketNo:Şirket No")
        {
        }

        protected override void YeniKayit(YazarKasaPoslar kayit)
        {
            kayit.SirketNo = FormMenu.SirketNo;
            kayit.Ip = "127.0.0.1";
        }

        protected override string SilmeSorusu(YazarKasaPoslar kayit)
        {
            return kayit.KasaKodu + " Kasa Kodlu " + kayit.OkcSeriNo + " Seri Numaralı Pos Silinsin mi?";
        }
    }
}
