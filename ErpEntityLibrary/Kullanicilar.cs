/*
 * Maps each row of the Kullanicilar table. The flags mix bool? and bool, so some can be NULL while
 * others default to false.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("Kullanicilar")]
    public partial class Kullanicilar
    {
        [Key]
        public int ID { get; set; }
        public string AdiSoyadi { get; set; }
        /// <summary>
        /// AdminYetki is nullable, so a test such as AdminYetki == true treats NULL as not granted.
        /// </summary>
        public bool? AdminYetki { get; set; }
        public bool? FastSellRestaurantAdisyonKapat { get; set; }
        public bool FastSellRestaurantAdisyonSil { get; set; }
        public bool FastSellRestaurantFiyat { get; set; }
        public bool? FastSellRestaurantIkramIade { get; set; }
        public bool FormFiltreleriSakla { get; set; }
        public bool? GizliBelgeOndeger { get; set; }
        public string KullaniciAdi { get; set; }
        public bool MalzemeSinifAgaciniGoster { get; set; }
        public string ParolaKey { get; set; }
    }
}
