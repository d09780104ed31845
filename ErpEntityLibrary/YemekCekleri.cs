/*
 * Entity for one row of the YemekCekleri table, keyed by Id, holding Borc, Alacak and Tutar as
 * decimals and KayitTarihi as a required date beside an optional Tarih.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("YemekCekleri")]
    public partial class YemekCekleri
    {
        [Key]
        public int Id { get; set; }
        public string Aciklama { get; set; }
        public decimal Alacak { get; set; }
        public string BolumKodu { get; set; }
        public decimal Borc { get; set; }
        public int? CariId { get; set; }
        public int GirisCikisKodu { get; set; }
        public DateTime KayitTarihi { get; set; }
        public string No { get; set; }
        public int PerakendeFisId { get; set; }
        public int PlasiyerId { get; set; }
        public string SirketKodu { get; set; }
        public DateTime? Tarih { get; set; }
        public int Turu { get; set; }
        public decimal Tutar { get; set; }
        /// <summary>
        /// Nullable, so a row may carry no YemekCekTurId; it has the same name and type as the key
        /// of YemekCekTurleri.
        /// </summary>
        public int? YemekCekTurId { get; set; }
    }
}
