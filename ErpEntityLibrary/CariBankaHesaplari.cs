/*
 * Maps each row of the CariBankaHesaplari table, with every id a required int.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("CariBankaHesaplari")]
    public partial class CariBankaHesaplari
    {
        [Key]
        public int Id { get; set; }
        public string BankaAdi { get; set; }
        /// <summary>
        /// This is an int, so leading zeros are lost (00123 becomes 123) and numbers above
        /// 2147483647 cannot be stored.
        /// </summary>
        public int BankaHesapNo { get; set; }
        public string BankaIban { get; set; }
        public int BankaId { get; set; }
        public string BankaSube { get; set; }
        public int CariId { get; set; }
    }
}
