/*
 * Maps the RestaurantRezervasyonCakismalari table keyed by Id; RezervasyonId, MasaId and AdisyonId
 * are all int?, so a row may name any subset of them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("RestaurantRezervasyonCakismalari")]
    public partial class RestaurantRezervasyonCakismalari
    {
        [Key]
        public int Id { get; set; }
        public string Aciklama { get; set; }
        public int? AdisyonId { get; set; }
        public bool Aktif { get; set; }
        /// <summary>
        /// CakismaTipi and RiskSeviyesi are strings, not enums, so no set of values is enforced
        /// here.
        /// </summary>
        public string CakismaTipi { get; set; }
        public int? MasaId { get; set; }
        public DateTime OlusturmaZamani { get; set; }
        public int? RezervasyonId { get; set; }
        public string RiskSeviyesi { get; set; }
        public string UyariGecenKullaniciAdi { get; set; }
        public int? UyariGecenKullaniciId { get; set; }
        /// <summary>
        /// UyariGecildi is a plain bool and UyariGecmeZamani is DateTime?, while UyariZamani and
        /// OlusturmaZamani are non-nullable and read DateTime.MinValue when unset.
        /// </summary>
        public bool UyariGecildi { get; set; }
        public DateTime? UyariGecmeZamani { get; set; }
        public string UyariGosterilenKullaniciAdi { get; set; }
        public int? UyariGosterilenKullaniciId { get; set; }
        public string UyariMesaji { get; set; }
        public DateTime UyariZamani { get; set; }
    }
}
