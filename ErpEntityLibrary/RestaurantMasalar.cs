/*
 * Maps the RestaurantMasalar table keyed by Id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("RestaurantMasalar")]
    public partial class RestaurantMasalar
    {
        [Key]
        public int Id { get; set; }
        public string Adi { get; set; }
        public string AmbarKodu { get; set; }
        /// <summary>
        /// BoyutTuru is int? and may be null; Renk and GrupKodu are plain strings.
        /// </summary>
        public int? BoyutTuru { get; set; }
        public string GrupKodu { get; set; }
        public int No { get; set; }
        public string Renk { get; set; }
        public string SirketKodu { get; set; }
    }
}
