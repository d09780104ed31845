/*
 * Entity for one row of the Sirketler table, keyed by Id; EAdisyonKullanicisi is nullable, so a
 * row may leave that flag unset.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("Sirketler")]
    public partial class Sirketler
    {
        [Key]
        public int Id { get; set; }
        public bool? EAdisyonKullanicisi { get; set; }
        public int SatisFiyatListesiTipi { get; set; }
        public string SirketKodu { get; set; }
        public int Yıl { get; set; }
    }
}
