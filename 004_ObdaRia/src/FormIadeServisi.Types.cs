/*
 * Declares two private, sealed nested classes that hold only auto-properties, one keyed by BelgeId
 * and one keyed by BelgeDetayId, with no logic, so any rule about their values lives in the form
 * code that fills and reads them.
 */
using DevExpress.XtraEditors;

namespace ObdaRia
{
    public partial class FormIadeServisi : DevExpress.XtraEditors.XtraForm
    {
        private sealed class IadeSatisItem
        {
            public int BelgeId { get; set; }
            public string FisNo { get; set; }
            /// <summary>
            /// Nullable, so a row can carry no Tarih value.
            /// </summary>
            public System.DateTime? Tarih { get; set; }
            public string Cari { get; set; }
            public decimal Toplam { get; set; }
            public string OdemeTipi { get; set; }
            public decimal KartTutar { get; set; }
            public decimal NakitTutar { get; set; }
            /// <summary>
            /// Nothing here ties KartTutar, NakitTutar and DigerTutar to Toplam.
            /// </summary>
            public decimal DigerTutar { get; set; }
            public string IadeDurumu { get; set; }
            public string Aciklama { get; set; }
            public string Kasiyer { get; set; }
        }

        private sealed class IadeKalemItem
        {
            public int BelgeDetayId { get; set; }
            public bool Sec { get; set; }
            public string Malzeme { get; set; }
            public decimal Miktar { get; set; }
            /// <summary>
            /// IadeMiktar is independent of Miktar, and neither class bounds one by the other.
            /// </summary>
            public decimal IadeMiktar { get; set; }
            public string Birim { get; set; }
            public decimal Tutar { get; set; }
            public decimal Kdv { get; set; }
        }
    }
}
