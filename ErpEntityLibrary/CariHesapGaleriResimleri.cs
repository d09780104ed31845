/*
 * Maps each row of the CariHesapGaleriResimleri table. img1 is a varbinary(max) column loaded with
 * every row, and AnaResim is a required flag that is false when unset.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("CariHesapGaleriResimleri")]
    public partial class CariHesapGaleriResimleri
    {
        [Key]
        public int ID { get; set; }
        public bool AnaResim { get; set; }
        public int CariId { get; set; }
        public string GrupAdi { get; set; }
        public string SirketKodu { get; set; }
        public byte[] img1 { get; set; }
    }
}
