/*
 * Maps each row of the Fiyatlar table. Apart from ID, Turu and MalzemeId, every column is
 * nullable.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("Fiyatlar")]
    public partial class Fiyatlar
    {
        [Key]
        public int ID { get; set; }
        public string SirketKodu { get; set; }
        public string BolumKodu { get; set; }
        public short Turu { get; set; }
        public string No { get; set; }
        public int MalzemeId { get; set; }
        public string MalzemeKodu { get; set; }
        public string MalzemeBarkodu { get; set; }
        public int? VaryantTablosuId { get; set; }
        public string AmbarKodu { get; set; }
        public string CariKodu { get; set; }
        public string CariGrupKodu { get; set; }
        public string CariAltGrupKodu { get; set; }
        public string CariOzelKod1 { get; set; }
        public string CariOzelKod2 { get; set; }
        public string CariOzelKod3 { get; set; }
        public string CariOzelKod4 { get; set; }
        public string CariOzelKod5 { get; set; }
        public string OdemeKodu { get; set; }
        public short? DovizTuru { get; set; }
        /// <summary>
        /// Fiyat may be NULL, which a query does not treat as a price of 0.
        /// </summary>
        public decimal? Fiyat { get; set; }
        public bool? KdvDahil { get; set; }
        /// <summary>
        /// Both bounds are nullable. A filter such as BaslangicTarihi &lt;= today leaves out rows
        /// with a NULL bound unless it tests for null too.
        /// </summary>
        public DateTime? BaslangicTarihi { get; set; }
        public DateTime? BitisTarihi { get; set; }
        /// <summary>
        /// In LINQ to Entities, Aktif == true matches only stored true values, so rows with NULL
        /// Aktif are left out.
        /// </summary>
        public bool? Aktif { get; set; }
        public string Aciklama { get; set; }
        /// <summary>
        /// The name uses the dotless ı, and the column name follows it.
        /// </summary>
        public DateTime? KayıtTarihi { get; set; }
        public DateTime? DuzenlemeTarihi { get; set; }
    }
}
