/*
 * Maps the OdemeTipleri table keyed by Id, with OdemeKodu and SirketKodu as string columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("OdemeTipleri")]
    public partial class OdemeTipleri
    {
        [Key]
        public int Id { get; set; }
        public string OdemeKodu { get; set; }
        public string SirketKodu { get; set; }
    }
}
