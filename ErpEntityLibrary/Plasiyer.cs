/*
 * Maps the Plasiyer table with PlasiyerId as primary key and Aktif as a plain bool that reads
 * false when unset.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("Plasiyer")]
    public partial class Plasiyer
    {
        [Key]
        public int PlasiyerId { get; set; }
        public string Adi { get; set; }
        public bool Aktif { get; set; }
        public string Kodu { get; set; }
        public string SirketKodu { get; set; }
    }
}
