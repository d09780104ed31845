using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("BankaHareketleri")]
    public partial class BankaHareketleri
    {
        [Key]
        public int ID { get; set; }
        public string Aciklama { get; set; }
        public decimal Alacak { get; set; }
        public int BankaId { get; set; }
        public string BolumKodu { get; set; }
        public decimal? Borc { get; set; }
        public string CariHesapNo { get; set; }
        public string CariIban { get; set; }
        public int? CariId { get; set; }
        public decimal? DovizKuru { get; set; }
        public short? DovizTuru { get; set; }
        public decimal DovizTutar { get; set; }
        public short GirisCikisKodu { get; set; }
        public int HareketBelgeId { get; set; }
        public int HareketModul { get; set; }
        public int KasaId { get; set; }
        public DateTime KayitTarihi { get; set; }
        public decimal? Komisyon { get; set; }
        public string No { get; set; }
        public int PlasiyerId { get; set; }
        public string SirketKodu { get; set; }
        public DateTime? Tarih { get; set; }
        public short Turu { get; set; }
        public decimal? Tutar { get; set; }
        public int VisaPosId { get; set; }
    }
}
