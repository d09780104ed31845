/*
 * Maps the Senetler table keyed by Id; Tutar is a non-nullable decimal, while DovizTutari is
 * decimal? and may be null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("Senetler")]
    public partial class Senetler
    {
        [Key]
        public int Id { get; set; }
        public int Durumu { get; set; }
        public int Tur { get; set; }
        public decimal Tutar { get; set; }
        public decimal? DovizTutari { get; set; }
        public int VerenCariId { get; set; }
    }
}
