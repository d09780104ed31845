/*
 * Maps the RestaurantYazicilar table keyed by Id, with YaziciAdi as its only other column.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("RestaurantYazicilar")]
    public partial class RestaurantYazicilar
    {
        [Key]
        public int Id { get; set; }
        public string YaziciAdi { get; set; }
    }
}
