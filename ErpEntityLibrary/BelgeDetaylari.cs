using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("BelgeDetaylari")]
    public partial class BelgeDetaylari
    {
        [Key]
        public int ID { get; set; }
        public string Aciklama { get; set; }
        public bool AmbarFisAltSatiri { get; set; }
        public string AmbarKodu { get; set; }
        public decimal? AnaMiktari { get; set; }
        public int? BelgeId { get; set; }
        public string BolumKodu { get; set; }
        public string Brm { get; set; }
        public decimal? BrmCarpani { get; set; }
        public decimal? BrmFiyati { get; set; }
        public int? BrmSira { get; set; }
        public decimal? Brut { get; set; }
        public int? CariHesapId { get; set; }
        public int CariHesapSubeId { get; set; }
        public string DetayAciklama { get; set; }
        public decimal? DovizBirimFiyat { get; set; }
        public decimal? DovizGenelTutar { get; set; }
        public decimal? DovizKuru { get; set; }
        public short? DovizTuru { get; set; }
        public decimal EkKdv { get; set; }
        public DateTime EklemeZamani { get; set; }
        public string EkleyenKullaniciAdiSoyadi { get; set; }
        public int EkleyenKullaniciId { get; set; }
        public decimal GenelIsk1 { get; set; }
        public decimal GenelIskTutar1 { get; set; }
        public decimal? GenelTutar { get; set; }
        public int GirisCikisKodu { get; set; }
        public bool GizliBelge { get; set; }
        public int IrsaliyeId { get; set; }
        public decimal? Isk1 { get; set; }
        public decimal Isk1Tutar { get; set; }
        public decimal? Isk2 { get; set; }
        public decimal Isk2Tutar { get; set; }
        public decimal? Isk3 { get; set; }
        public decimal Isk3Tutar { get; set; }
        public decimal? Isk4 { get; set; }
        public decimal Isk4Tutar { get; set; }
        public decimal? Isk5 { get; set; }
        public decimal Isk5Tutar { get; set; }
        public decimal? Isk6 { get; set; }
        public decimal Isk6Tutar { get; set; }
        public decimal Isk7 { get; set; }
        public decimal Isk7Tutar { get; set; }
        public decimal Isk8 { get; set; }
        public decimal Isk8Tutar { get; set; }
        public decimal IskTutari { get; set; }
        public DateTime KayitTarihi { get; set; }
        public decimal? Kdv { get; set; }
        public decimal? KdvOran { get; set; }
        public int? MalzemeId { get; set; }
        public decimal Masraf { get; set; }
        public decimal? Miktar { get; set; }
        public decimal? Net { get; set; }
        public string No { get; set; }
        public int PersonelId { get; set; }
        public int PlasiyerId { get; set; }
        public string SirketKodu { get; set; }
        public DateTime? Tarih { get; set; }
        public int TeknikServisMalzemeId { get; set; }
        public int TevfikatPay { get; set; }
        public int TevfikatPayda { get; set; }
        public decimal TevfikatTutar { get; set; }
        public short? Turu { get; set; }
    }
}
