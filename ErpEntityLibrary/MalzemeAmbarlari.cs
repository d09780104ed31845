/*
 * Maps the MalzemeAmbarlari table keyed by ID in upper case; RehberSira is int? and may be null,
 * and Ozelkod1 and Ozelkod5 are its only Ozelkod columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("MalzemeAmbarlari")]
    public partial class MalzemeAmbarlari
    {
        [Key]
        public int ID { get; set; }
        public string Adi { get; set; }
        public string AmbarKodu { get; set; }
        public int? RehberSira { get; set; }
        public string SirketKodu { get; set; }
        public string Ozelkod1 { get; set; }
        public string Ozelkod5 { get; set; }
    }
}
