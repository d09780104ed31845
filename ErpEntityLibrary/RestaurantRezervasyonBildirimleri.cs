/*
 * Maps the RestaurantRezervasyonBildirimleri table keyed by Id, with RezervasyonId as a plain int
 * column.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("RestaurantRezervasyonBildirimleri")]
    public partial class RestaurantRezervasyonBildirimleri
    {
        [Key]
        public int Id { get; set; }
        public bool Aktif { get; set; }
        public string AliciTelefon { get; set; }
        public string Baslik { get; set; }
        public string BildirimTipi { get; set; }
        public bool CevapBekleniyorMu { get; set; }
        /// <summary>
        /// CevapZamani, GonderimZamani, OlusturmaZamani and PlanlananZaman are all non-nullable, so
        /// a time that has not occurred yet reads DateTime.MinValue rather than null.
        /// </summary>
        public DateTime CevapZamani { get; set; }
        public string DisServisMesajId { get; set; }
        /// <summary>
        /// Durum, Kanal and BildirimTipi are free-text strings, so matching them depends on exact
        /// spelling.
        /// </summary>
        public string Durum { get; set; }
        public DateTime GonderimZamani { get; set; }
        public string HataMesaji { get; set; }
        public string Kanal { get; set; }
        public string Mesaj { get; set; }
        public string MusteriCevabi { get; set; }
        public DateTime OlusturmaZamani { get; set; }
        public DateTime PlanlananZaman { get; set; }
        public int RezervasyonId { get; set; }
    }
}
