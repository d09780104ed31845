/*
 * Maps each row of the BelgeParcaliTahsilatlari table to one object whose Id key is an identity
 * column by EF convention.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("BelgeParcaliTahsilatlari")]
    public partial class BelgeParcaliTahsilatlari
    {
        [Key]
        public int Id { get; set; }
        public int? BelgeId { get; set; }
        public string CariKasaKodu { get; set; }
        public string CariPosKodu { get; set; }
        public decimal? DovizKuru { get; set; }
        public int? DovizTuru { get; set; }
        public string DovizTuruYazi { get; set; }
        public decimal? DovizTutar { get; set; }
        /// <summary>
        /// FisId is the only required id, so an unset one is saved as 0. BelgeId and the type codes
        /// are nullable and can stay NULL.
        /// </summary>
        public int FisId { get; set; }
        public int? OdemeTipi { get; set; }
        public string OdemeTipiYazi { get; set; }
        public string SirketKodu { get; set; }
    }
}
