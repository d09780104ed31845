/*
 * Maps the ReportsLayout table keyed by ID; Report is a byte[] kept in the row and null until set,
 * and the string column here is named SirketNo rather than SirketKodu.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("ReportsLayout")]
    public partial class ReportsLayout
    {
        [Key]
        public int ID { get; set; }
        public string Adi { get; set; }
        public int KopyaSayisi { get; set; }
        public int Modul { get; set; }
        public byte[] Report { get; set; }
        public string SirketNo { get; set; }
        public int Tur { get; set; }
    }
}
