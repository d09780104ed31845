/*
 * Maps the MalzemeAltKategoriler table with Id as primary key; Adi, AltKategorikodu and SirketKodu
 * are strings that stay null until set.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("MalzemeAltKategoriler")]
    public partial class MalzemeAltKategoriler
    {
        [Key]
        public int Id { get; set; }
        public string Adi { get; set; }
        public string AltKategorikodu { get; set; }
        public string SirketKodu { get; set; }
    }
}
