/*
 * Maps the RestaurantOdemeGorevleri table keyed by Id, with Basarili, Hatali and Islemde stored as
 * three independent bools.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("RestaurantOdemeGorevleri")]
    public partial class RestaurantOdemeGorevleri
    {
        [Key]
        public int Id { get; set; }
        public int AdisyonId { get; set; }
        public bool Basarili { get; set; }
        public decimal? BasariliTutar { get; set; }
        public int? BelgeId { get; set; }
        public bool Efatura { get; set; }
        public string FaturaNo { get; set; }
        public int FaturaTipi { get; set; }
        public bool Hatali { get; set; }
        public bool Islemde { get; set; }
        /// <summary>
        /// Nakit and SadeceIptal are bool? and may be null, as are BelgeId and BasariliTutar;
        /// AdisyonId and PosId read 0 when unset.
        /// </summary>
        public bool? Nakit { get; set; }
        public int PosId { get; set; }
        public bool? SadeceIptal { get; set; }
        public DateTime Tarih { get; set; }
        public string TckVkno { get; set; }
    }
}
