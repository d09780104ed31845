/*
 * Maps the Sehirler table keyed by Id, with SehirAdi and UlkeKodu as string columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("Sehirler")]
    public partial class Sehirler
    {
        [Key]
        public int Id { get; set; }
        public string SehirAdi { get; set; }
        public string UlkeKodu { get; set; }
    }
}
