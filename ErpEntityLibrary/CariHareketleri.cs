/*
 * Maps each row of the CariHareketleri table. The amount columns are nullable decimals with five
 * fraction digits, while GirisCikisKodu and HareketModul are required shorts.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("CariHareketleri")]
    public partial class CariHareketleri
    {
        [Key]
        public int ID { get; set; }
        public decimal? AcikTutar { get; set; }
        public string Aciklama { get; set; }
        /// <summary>
        /// Alacak, Borc, Tutar and AcikTutar may be NULL. In a LINQ to Entities query, Sum over
        /// them returns null rather than 0 when no row matches or every value is NULL, so callers
        /// need ?? 0.
        /// </summary>
        public decimal? Alacak { get; set; }
        public string BelgeNo { get; set; }
        public string BolumKodu { get; set; }
        public decimal? Borc { get; set; }
        public int? CariId { get; set; }
        public decimal? DovizKuru { get; set; }
        public short? DovizTuru { get; set; }
        public decimal? DovizTutar { get; set; }
        public short GirisCikisKodu { get; set; }
        public bool GizliBelge { get; set; }
        public int HareketBelgeId { get; set; }
        public short HareketModul { get; set; }
        public DateTime KayitTarihi { get; set; }
        public string No { get; set; }
        public int? PerakendeFisId { get; set; }
        public int PlasiyerId { get; set; }
        public int PosId { get; set; }
        public string SirketKodu { get; set; }
        public DateTime? Tarih { get; set; }
        public int? Turu { get; set; }
        public decimal? Tutar { get; set; }
    }
}
