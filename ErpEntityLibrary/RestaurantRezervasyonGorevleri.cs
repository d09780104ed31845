/*
 * Maps the RestaurantRezervasyonGorevleri table keyed by Id; RezervasyonId is int?, so a row need
 * not carry any RezervasyonId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("RestaurantRezervasyonGorevleri")]
    public partial class RestaurantRezervasyonGorevleri
    {
        [Key]
        public int Id { get; set; }
        public string Aciklama { get; set; }
        public bool Aktif { get; set; }
        public string Baslik { get; set; }
        public string Durum { get; set; }
        public string GorevTipi { get; set; }
        public string OlusturanKullaniciAdi { get; set; }
        public int? OlusturanKullaniciId { get; set; }
        public DateTime OlusturmaZamani { get; set; }
        public int? RezervasyonId { get; set; }
        /// <summary>
        /// SonTarih may be null, but TamamlanmaZamani is non-nullable and reads DateTime.MinValue
        /// until set, even while TamamlayanKullaniciId is still null.
        /// </summary>
        public DateTime? SonTarih { get; set; }
        public DateTime TamamlanmaZamani { get; set; }
        public string TamamlayanKullaniciAdi { get; set; }
        public int? TamamlayanKullaniciId { get; set; }
    }
}
