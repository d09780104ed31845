/*
 * Maps the RestaurantAdisyonDetay table keyed by Id; most numeric and flag columns are nullable,
 * so readers must handle null as well as true, false and zero.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("RestaurantAdisyonDetay")]
    public partial class RestaurantAdisyonDetay
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// AdisyonId is int?, and no navigation property or foreign-key attribute here ties it to
        /// another table.
        /// </summary>
        public int? AdisyonId { get; set; }
        public string AdisyonYazdiran { get; set; }
        public bool? AdisyonYazildi { get; set; }
        public DateTime EklemeZamani { get; set; }
        public string EkleyenKullaniciAdi { get; set; }
        public decimal? Fiyat { get; set; }
        public decimal? Genel { get; set; }
        public bool? IadeEdildi { get; set; }
        public decimal? IadeMiktari { get; set; }
        public string IadeNotu { get; set; }
        public bool? IkramEdildi { get; set; }
        public string IkramIadeEdenKullaniciAdi { get; set; }
        public int IkramIadeEdenKullaniciId { get; set; }
        public string IkramNotu { get; set; }
        /// <summary>
        /// IndirimOran is a non-nullable decimal that reads 0 when unset, while IndirimTutar beside
        /// it may be null; the class does not derive one from the other.
        /// </summary>
        public decimal IndirimOran { get; set; }
        public decimal? IndirimTutar { get; set; }
        public decimal? KdvOran { get; set; }
        public decimal? KdvTutar { get; set; }
        public int? MalzemeId { get; set; }
        public decimal? Miktar { get; set; }
        public string MutfakYazdiran { get; set; }
        public bool? MutfakYazildi { get; set; }
        public decimal? Net { get; set; }
        public string OzellikAciklama { get; set; }
        public string OzellikAciklama2 { get; set; }
        public string OzellikAciklama3 { get; set; }
        public string OzellikAciklama4 { get; set; }
        public string Secenek { get; set; }
    }
}
