/*
 * Maps the MalzemeFisleri table, keyed by Id, with amounts held as decimal and flags as bool;
 * among the value-type columns only FaturaId and Turu are nullable.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("MalzemeFisleri")]
    public partial class MalzemeFisleri
    {
        [Key]
        public int Id { get; set; }
        public string Aciklama { get; set; }
        public int AmbarId { get; set; }
        public string BolumKodu { get; set; }
        public decimal Brut { get; set; }
        public int CariId { get; set; }
        public decimal DovizGenelToplam { get; set; }
        /// <summary>
        /// DovizKuru is an int while the amounts are decimal, so a rate with fractional digits, for
        /// example 32.75, cannot be held here; an explicit int cast drops the .75.
        /// </summary>
        public int DovizKuru { get; set; }
        public int DovizTuru { get; set; }
        public int Durumu { get; set; }
        public bool Eirsaliye { get; set; }
        public decimal EkKdv { get; set; }
        public DateTime EklemeZamani { get; set; }
        public string EkleyenKullaniciAdiSoyadi { get; set; }
        public int EkleyenKullaniciId { get; set; }
        /// <summary>
        /// FaturaId is int?, so a row can exist with no FaturaId; check HasValue before using it.
        /// </summary>
        public int? FaturaId { get; set; }
        public decimal GenelIsk1 { get; set; }
        public decimal GenelIskTutar1 { get; set; }
        public decimal GenelToplam { get; set; }
        public bool GizliBelge { get; set; }
        public decimal Masraf { get; set; }
        public decimal MiktarBrutKg { get; set; }
        public decimal MiktarHacimDs { get; set; }
        public decimal MiktarNetKg { get; set; }
        public bool Muhasebelesti { get; set; }
        public decimal Net { get; set; }
        public string No { get; set; }
        public string Ozelkod { get; set; }
        public string SirketKodu { get; set; }
        /// <summary>
        /// Tarih, Vade and EklemeZamani are non-nullable and hold DateTime.MinValue if never set.
        /// </summary>
        public DateTime Tarih { get; set; }
        public decimal TevfikatTutar { get; set; }
        public short? Turu { get; set; }
        public DateTime Vade { get; set; }
    }
}
