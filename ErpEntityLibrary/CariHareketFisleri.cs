/*
 * Maps each row of the CariHareketFisleri table, keyed by the identity column ID.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("CariHareketFisleri")]
    public partial class CariHareketFisleri
    {
        [Key]
        public int ID { get; set; }
        public string Aciklama { get; set; }
        public string BelgeNo { get; set; }
        public string BolumKodu { get; set; }
        /// <summary>
        /// CariId is nullable here, unlike the required CariId of CariSube.
        /// </summary>
        public int? CariId { get; set; }
        /// <summary>
        /// Durumu is a short and Turu a short?, so a code must fit in -32768..32767. Tutar below is
        /// required and saves 0 when unset.
        /// </summary>
        public short Durumu { get; set; }
        public DateTime EklemeZamani { get; set; }
        public string EkleyenKullaniciAdiSoyadi { get; set; }
        public int EkleyenKullaniciId { get; set; }
        public string No { get; set; }
        public int PlasiyerId { get; set; }
        public string SirketKodu { get; set; }
        public DateTime? Tarih { get; set; }
        public short? Turu { get; set; }
        public decimal Tutar { get; set; }
    }
}
