/*
 * Maps the RestaurantRezervasyonTeyitleri table keyed by Id, with a non-nullable RezervasyonId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("RestaurantRezervasyonTeyitleri")]
    public partial class RestaurantRezervasyonTeyitleri
    {
        [Key]
        public int Id { get; set; }
        public string Aciklama { get; set; }
        public bool Aktif { get; set; }
        /// <summary>
        /// AramaZamani and OlusturmaZamani are non-nullable, while SonrakiTakipZamani is DateTime?
        /// and stays null when no further time is set.
        /// </summary>
        public DateTime AramaZamani { get; set; }
        public string ArayanKullaniciAdi { get; set; }
        public int? ArayanKullaniciId { get; set; }
        public string MusteriCevabi { get; set; }
        public DateTime OlusturmaZamani { get; set; }
        public int RezervasyonId { get; set; }
        public DateTime? SonrakiTakipZamani { get; set; }
        /// <summary>
        /// TeyitDurumu and TeyitTipi are free-text strings with no enforced values.
        /// </summary>
        public string TeyitDurumu { get; set; }
        public string TeyitTipi { get; set; }
    }
}
