/*
 * Maps the PerakendeOdemeTipleri table keyed by Id; DovizTipi and OdemeTipi are int? here, so
 * either may be null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("PerakendeOdemeTipleri")]
    public partial class PerakendeOdemeTipleri
    {
        [Key]
        public int Id { get; set; }
        public string Aciklama { get; set; }
        public string AmbarKodu { get; set; }
        public int? DovizTipi { get; set; }
        public string KasaKodu { get; set; }
        public int? OdemeTipi { get; set; }
        public string PosKodu { get; set; }
    }
}
