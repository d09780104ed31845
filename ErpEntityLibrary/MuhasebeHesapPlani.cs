/*
 * Maps the MuhasebeHesapPlani table keyed by Id, with Kod as its only other column.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("MuhasebeHesapPlani")]
    public partial class MuhasebeHesapPlani
    {
        [Key]
        public int Id { get; set; }
        public string Kod { get; set; }
    }
}
