/*
 * Entity for one row of the VisaPoslar table; its key is PosId rather than Id, and KomisyonOrani
 * is held as a decimal.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("VisaPoslar")]
    public partial class VisaPoslar
    {
        [Key]
        public int PosId { get; set; }
        public int BankaHesapId { get; set; }
        public string Kodu { get; set; }
        public decimal KomisyonOrani { get; set; }
        public string SirketKodu { get; set; }
    }
}
