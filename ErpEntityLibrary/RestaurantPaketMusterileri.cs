/*
 * Maps the RestaurantPaketMusterileri table keyed by Id, with OnlineMusteri as a plain bool that
 * reads false when unset.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("RestaurantPaketMusterileri")]
    public partial class RestaurantPaketMusterileri
    {
        [Key]
        public int Id { get; set; }
        public string Adi { get; set; }
        public string Adres { get; set; }
        public string Tel { get; set; }
        public bool OnlineMusteri { get; set; }
    }
}
