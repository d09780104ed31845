/*
 * Maps the NumaraSablonu table keyed by Id; the No and Uzunluk columns are int? and may be null,
 * while Islemtipi and ModulNo read 0 when unset.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("NumaraSablonu")]
    public partial class NumaraSablonu
    {
        [Key]
        public int Id { get; set; }
        public string BolumKodu { get; set; }
        public int Islemtipi { get; set; }
        public int ModulNo { get; set; }
        public int? No { get; set; }
        public string Onek { get; set; }
        public string SirketKodu { get; set; }
        public int? Uzunluk { get; set; }
    }
}
