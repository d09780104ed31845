/*
 * Maps the PerakendeParametre table keyed by Id, with one HizliSatis kasa code string each for the
 * Eur, Gbp and Usd suffixes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("PerakendeParametre")]
    public partial class PerakendeParametre
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// Ekran2Aktif is bool?, so it can be true, false or null.
        /// </summary>
        public bool? Ekran2Aktif { get; set; }
        public string HizliSatisKasaKoduEur { get; set; }
        public string HizliSatisKasaKoduGbp { get; set; }
        public string HizliSatisKasaKoduUsd { get; set; }
        public string HizliSatisLogoKasaKodu { get; set; }
        public string HizliSatisLogoKrediKartiPos { get; set; }
        public int Turu { get; set; }
    }
}
