/*
 * Maps each row of the KasaKartlari table, which the context exposes as the KasaKartlari set
 * although the class is KasaKarti.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("KasaKartlari")]
    public partial class KasaKarti
    {
        [Key]
        public int ID { get; set; }
        public string KasaKodu { get; set; }
        public string SirketKodu { get; set; }
    }
}
