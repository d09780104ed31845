/*
 * Entity for one row of the YazarKasaPos table, keyed by Id; TeraziTuru is nullable and may be
 * unset.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("YazarKasaPos")]
    public partial class YazarKasaPos
    {
        [Key]
        public int Id { get; set; }
        public string SirketNo { get; set; }
        public int? TeraziTuru { get; set; }
        public string TeraziYolu { get; set; }
    }
}
