/*
 * Maps the RestaurantYazdirmalari table keyed by Id, with YazdirilacakBelgeId and
 * YazdirilacakBelgeTuru as plain ints.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("RestaurantYazdirmalari")]
    public partial class RestaurantYazdirmalari
    {
        [Key]
        public int Id { get; set; }
        public bool Basarili { get; set; }
        /// <summary>
        /// BasariliZamani is DateTime? while Basarili is a plain bool; the class does not keep them
        /// in step.
        /// </summary>
        public DateTime? BasariliZamani { get; set; }
        public string Yazdiran { get; set; }
        public int YazdirilacakBelgeId { get; set; }
        public int YazdirilacakBelgeTuru { get; set; }
        public DateTime YazdirmaZamani { get; set; }
        public string YaziciAdi { get; set; }
    }
}
