/*
 * Maps the Siparisler table keyed by Id; GenelToplam is non-nullable, but DovizGenelToplam is
 * decimal? and can be null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("Siparisler")]
    public partial class Siparisler
    {
        [Key]
        public int Id { get; set; }
        public int CariId { get; set; }
        public decimal GenelToplam { get; set; }
        public decimal? DovizGenelToplam { get; set; }
        public int GerceklesmeDurumu { get; set; }
        public int Turu { get; set; }
    }
}
