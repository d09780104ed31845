/*
 * Maps the RestaurantRezervasyonDurumGecmisi table keyed by Id, storing EskiDurum and YeniDurum as
 * strings next to a non-nullable RezervasyonId and IslemZamani.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("RestaurantRezervasyonDurumGecmisi")]
    public partial class RestaurantRezervasyonDurumGecmisi
    {
        [Key]
        public int Id { get; set; }
        public string Aciklama { get; set; }
        public string EskiDurum { get; set; }
        public string IslemKaynagi { get; set; }
        public DateTime IslemZamani { get; set; }
        public string KullaniciAdi { get; set; }
        /// <summary>
        /// KullaniciId is int?, so a row may carry a KullaniciAdi with no id.
        /// </summary>
        public int? KullaniciId { get; set; }
        public int RezervasyonId { get; set; }
        public string YeniDurum { get; set; }
    }
}
