/*
 * Maps the RestaurantAdisyonlar table keyed by Id, holding open and close times, user names and
 * ids, payment amounts and status flags as plain columns with no logic.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("RestaurantAdisyonlar")]
    public partial class RestaurantAdisyonlar
    {
        [Key]
        public int Id { get; set; }
        public string Aciklama { get; set; }
        public DateTime? AcilisZaman { get; set; }
        public string AdisyonAcanKullaniciAdi { get; set; }
        public int? AdisyonAcanKullaniciId { get; set; }
        public string AdisyonKapatanKullaniciAdi { get; set; }
        /// <summary>
        /// AdisyonKapatanKullaniciIId and EAdsiyonNo keep these spellings in the column names too,
        /// since no [Column] attribute renames them.
        /// </summary>
        public int? AdisyonKapatanKullaniciIId { get; set; }
        public string AdisyonYazdiran { get; set; }
        public bool? AdisyonYazildi { get; set; }
        public DateTime? AdisyonYazmaZamani { get; set; }
        public string EAdisyonSession { get; set; }
        public string EAdsiyonNo { get; set; }
        public bool GibeGonderildi { get; set; }
        public bool? GizliBelge { get; set; }
        public decimal? Indirim { get; set; }
        public bool IptalEdildi { get; set; }
        public int? KapanisBelgeId { get; set; }
        public int KapanisOdemeTipi { get; set; }
        public string KapanisOdemeTipiAdi { get; set; }
        public DateTime? KapanisZaman { get; set; }
        /// <summary>
        /// Kapatildi and GizliBelge are bool?, but IptalEdildi, GibeGonderildi, MasaAdisyonPcdeAcik
        /// and PaketMusterisi are plain bool, so only the former two can be null.
        /// </summary>
        public bool? Kapatildi { get; set; }
        public int? KisiSayisi { get; set; }
        public bool MasaAdisyonPcdeAcik { get; set; }
        public int? MasaId { get; set; }
        /// <summary>
        /// The four payment amounts are decimal? and the class does not sum them; OdemeTutari is
        /// stored independently of OdemeTutariNakit, OdemeTutariKart and OdemeTutariDiger.
        /// </summary>
        public decimal? OdemeTutari { get; set; }
        public decimal? OdemeTutariDiger { get; set; }
        public decimal? OdemeTutariKart { get; set; }
        public decimal? OdemeTutariNakit { get; set; }
        public string OkcSeriNo { get; set; }
        public int? PaketMusteriId { get; set; }
        public bool PaketMusterisi { get; set; }
        public int? RestOdemeTipId { get; set; }
    }
}
