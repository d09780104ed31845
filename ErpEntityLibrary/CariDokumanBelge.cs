/*
 * Maps each row of the CariDokumanBelge table: a byte array plus text columns that describe it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("CariDokumanBelge")]
    public partial class CariDokumanBelge
    {
        [Key]
        public int Id { get; set; }
        public string Aciklama { get; set; }
        /// <summary>
        /// Mapped to varbinary(max). Loading a row loads all its bytes, so a list query can project
        /// the other columns to skip them.
        /// </summary>
        public byte[] Belge { get; set; }
        public int BelgeTuru { get; set; }
        public string BelgeTuruYazi { get; set; }
        public int CariId { get; set; }
        public string DosyaAdi { get; set; }
        public string DosyaTuru { get; set; }
        public int KullaniciId { get; set; }
        public string Uzanti { get; set; }
        public string YuklemeKonumu { get; set; }
    }
}
