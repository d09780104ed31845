/*
 * Maps the MalzemeKategorileri table with Id as primary key; Adi, Kategorikodu and SirketKodu are
 * strings that stay null until set.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("MalzemeKategorileri")]
    public partial class MalzemeKategorileri
    {
        [Key]
        public int Id { get; set; }
        public string Adi { get; set; }
        public string Kategorikodu { get; set; }
        public string SirketKodu { get; set; }
    }
}
