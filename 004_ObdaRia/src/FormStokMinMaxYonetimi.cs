using ErpEntityLibrary;

namespace ObdaRia
{
    /// <summary>
    /// The stock parameters of the products per warehouse (MalzemeAmbarParametreleri): which
    /// product is kept in which warehouse.
    /// </summary>
    public class FormStokMinMaxYonetimi : FormTabloEkrani<MalzemeAmbarParametreleri>
    {
        public FormStokMinMaxYonetimi()
            : base("FormStokMinMaxYonetimi", "Stok Min / Max Yönetimi", "#Id:Id", "MalzemeId:Malzeme Id", "AmbarId:Ambar Id")
        {
        }
    }
}
