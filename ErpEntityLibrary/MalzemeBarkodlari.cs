/*
 * Maps the MalzemeBarkodlari table keyed by ID; MalzemeId and Fiyat are nullable, so a Barkod row
 * may carry neither, and BirimSira is a short.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("MalzemeBarkodlari")]
    public partial class MalzemeBarkodlari
    {
        [Key]
        public int ID { get; set; }
        public string Barkod { get; set; }
        public short BirimSira { get; set; }
        public decimal? Fiyat { get; set; }
        public int? MalzemeId { get; set; }
        public string SirketKodu { get; set; }
    }
}
