/*
 * Maps each row of the DovizKurlari table, with a required Tarih on every row.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("DovizKurlari")]
    public partial class DovizKurlari
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// Rates keep five fraction digits, so 32.1234567 loses its last two on save.
        /// </summary>
        public decimal AlisKuru { get; set; }
        public short DovizTuru { get; set; }
        public DateTime GuncellemeZamani { get; set; }
        public string MerkezBankasiKodu { get; set; }
        public decimal SatisKuru { get; set; }
        public string SirketKodu { get; set; }
        public DateTime Tarih { get; set; }
    }
}
