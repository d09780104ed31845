/*
 * Maps the MarketHizliSatisButonlari table keyed by Id; the string column is spelled SirlketNo,
 * and ResimGoster and YaziGoster are plain bools.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("MarketHizliSatisButonlari")]
    public partial class MarketHizliSatisButonlari
    {
        [Key]
        public int Id { get; set; }
        public int ButonNo { get; set; }
        public int MalzemeId { get; set; }
        public bool ResimGoster { get; set; }
        public string SirlketNo { get; set; }
        public bool YaziGoster { get; set; }
    }
}
