/*
 * Maps each row of the CariSube table, keyed by the identity column CariSubeId, and carrying a
 * required CariId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("CariSube")]
    public partial class CariSube
    {
        [Key]
        public int CariSubeId { get; set; }
        public string Adi { get; set; }
        public string Adres { get; set; }
        public int CariId { get; set; }
        public string CepTel { get; set; }
        public string EIrsaliyeGbEtiketi { get; set; }
        public string EIrsaliyePkEtiketi { get; set; }
        /// <summary>
        /// The scenario fields are text here, while Cari stores them as int?.
        /// </summary>
        public string EIrsaliyeSenaryoText { get; set; }
        public string EfaturaGbEtiketi { get; set; }
        public string EfaturaPkEtiketi { get; set; }
        public string EfaturaSenaryoText { get; set; }
        public string Email { get; set; }
        public string Facebook { get; set; }
        public string Fax { get; set; }
        public string GrupKodu { get; set; }
        public string Il { get; set; }
        /// <summary>
        /// IlKodu and IlceKodu are strings, so codes keep leading zeros such as 06, which an int
        /// column would drop.
        /// </summary>
        public string IlKodu { get; set; }
        public string Ilce { get; set; }
        public string IlceKodu { get; set; }
        public string Ilgili { get; set; }
        public string Kodu { get; set; }
        /// <summary>
        /// Each coordinate keeps five fraction digits, as in Cari, and further digits are lost on
        /// save.
        /// </summary>
        public decimal KonumLatitude { get; set; }
        public decimal KonumLongitude { get; set; }
        public string Not1 { get; set; }
        public string Not2 { get; set; }
        public string SirketKodu { get; set; }
    }
}
