/*
 * Maps the MalzemeGruplari table with Id as primary key; Adi, GrupKodu and SirketKodu are strings
 * that stay null until set.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("MalzemeGruplari")]
    public partial class MalzemeGruplari
    {
        [Key]
        public int Id { get; set; }
        public string Adi { get; set; }
        public string GrupKodu { get; set; }
        public string SirketKodu { get; set; }
    }
}
