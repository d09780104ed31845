/*
 * Maps the RestaurantRezervasyonMusterileri table keyed by Id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("RestaurantRezervasyonMusterileri")]
    public partial class RestaurantRezervasyonMusterileri
    {
        [Key]
        public int Id { get; set; }
        public string Adi { get; set; }
        public bool Aktif { get; set; }
        public DateTime GuncellemeZamani { get; set; }
        public DateTime OlusturmaZamani { get; set; }
        public DateTime? SonRezervasyonZamani { get; set; }
        public string Soyadi { get; set; }
        public string Telefon { get; set; }
        /// <summary>
        /// ToplamRezervasyonSayisi is decimal? rather than an integer type, so it can be null or
        /// hold fractions; this class does not recount it from any other table.
        /// </summary>
        public decimal? ToplamRezervasyonSayisi { get; set; }
    }
}
