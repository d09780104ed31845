/*
 * Maps each row of the KasaFisleri table. The class is KasaFisi and the context set is
 * KasaFisleri.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("KasaFisleri")]
    public partial class KasaFisi
    {
        [Key]
        public int ID { get; set; }
        public string Aciklama { get; set; }
        /// <summary>
        /// Alacak and Borc are required decimals here, unlike the nullable ones in CariHareketleri,
        /// so an unset side saves 0.
        /// </summary>
        public decimal Alacak { get; set; }
        public int BankaHesapId { get; set; }
        public string BelgeNo { get; set; }
        public string BolumKodu { get; set; }
        public decimal Borc { get; set; }
        public int CariFisId { get; set; }
        public int? CariId { get; set; }
        public int CekSenId { get; set; }
        /// <summary>
        /// This is required too, so an unset rate is saved as 0.
        /// </summary>
        public decimal DovizKuru { get; set; }
        public decimal DovizToplami { get; set; }
        public short DovizTuru { get; set; }
        public int Durumu { get; set; }
        public string EkAciklama { get; set; }
        public DateTime EklemeZamani { get; set; }
        public string EkleyenKullaniciAdiSoyadi { get; set; }
        public int EkleyenKullaniciId { get; set; }
        public int KasaId { get; set; }
        public string No { get; set; }
        public string Ozelkod { get; set; }
        /// <summary>
        /// This is required, whereas CariHareketleri.PerakendeFisId is nullable.
        /// </summary>
        public int PerakendeFisId { get; set; }
        public int PlasiyerId { get; set; }
        public string SirketKodu { get; set; }
        public DateTime? Tarih { get; set; }
        public decimal Toplam { get; set; }
        /// <summary>
        /// This is an int? here but a short? in CariHareketFisleri and Belgeler.
        /// </summary>
        public int? Turu { get; set; }
    }
}
