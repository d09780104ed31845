/*
 * Entity for one row of the YemekCekTurleri table, keyed by YemekCekTurId, with a string Kodu.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("YemekCekTurleri")]
    public partial class YemekCekTurleri
    {
        [Key]
        public int YemekCekTurId { get; set; }
        public string Kodu { get; set; }
    }
}
