/*
 * Entity for one row of the YazarKasaPoslar table, keyed by Id; Ip and Port are both held as
 * strings, and PosTuru is nullable while KasaKodu is not.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("YazarKasaPoslar")]
    public partial class YazarKasaPoslar
    {
        [Key]
        public int Id { get; set; }
        public bool BaglantiDurumu { get; set; }
        public string CihazId { get; set; }
        public string Ip { get; set; }
        public int KasaKodu { get; set; }
        public string OkcSeriNo { get; set; }
        public string Port { get; set; }
        public int? PosTuru { get; set; }
        public string SirketNo { get; set; }
    }
}
