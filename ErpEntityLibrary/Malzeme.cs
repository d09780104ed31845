/*
 * Maps the Malzemeler table onto one partial class. [Table] names the table, [Key] marks MalzemeId
 * as the primary key, and each public get/set property is a column of the same name, since no
 * [Column] attribute renames any. Other partial declarations of Malzeme in the assembly add
 * members to this same type.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("Malzemeler")]
    public partial class Malzeme
    {
        /// <summary>
        /// MalzemeId is a plain int, so a new instance carries 0 until something assigns it.
        /// </summary>
        [Key]
        public int MalzemeId { get; set; }
        public string Aciklama1 { get; set; }
        public string Aciklama2 { get; set; }
        public string Adi { get; set; }
        public string Adi2 { get; set; }
        public string Adi3 { get; set; }
        public bool Aktif { get; set; }
        /// <summary>
        /// AlisKdv and Kdv are decimal?, so a row may hold no value; GetValueOrDefault turns a null
        /// into 0 where a number is needed.
        /// </summary>
        public decimal? AlisKdv { get; set; }
        public string AltKategorikodu { get; set; }
        public string BolumKodu { get; set; }
        public int Boy { get; set; }
        public string Brm1 { get; set; }
        public string Brm2 { get; set; }
        /// <summary>
        /// The multipliers differ in type: Brm2Carpan may be null, Brm3Carpan keeps fractions but
        /// reads 0 when unset, and Brm4Carpan is an int, so a value such as 2.5 cannot be stored in
        /// it.
        /// </summary>
        public decimal? Brm2Carpan { get; set; }
        public string Brm3 { get; set; }
        public decimal Brm3Carpan { get; set; }
        public string Brm4 { get; set; }
        public int Brm4Carpan { get; set; }
        public int DevirId { get; set; }
        public int DinamikNumaraSablonuId { get; set; }
        public string DisProgramFiziksel { get; set; }
        public string DuzeltenKullaniciAdiSoyadi { get; set; }
        public int DuzeltenKullaniciId { get; set; }
        /// <summary>
        /// Both timestamps are non-nullable, so an instance whose times were never set holds
        /// DateTime.MinValue in them.
        /// </summary>
        public DateTime DuzeltmeZamani { get; set; }
        public DateTime EklemeZamani { get; set; }
        public string EkleyenKullaniciAdiSoyadi { get; set; }
        public int EkleyenKullaniciId { get; set; }
        public int En { get; set; }
        public string EticaretBarkod1 { get; set; }
        public int EtiketBolen { get; set; }
        public int EtiketCarpan { get; set; }
        /// <summary>
        /// Only FiyatS1 among the five prices is nullable; FiyatS2 to FiyatS5 read 0 when unset, so
        /// there a missing price and a zero price look alike.
        /// </summary>
        public decimal? FiyatS1 { get; set; }
        public decimal FiyatS2 { get; set; }
        public decimal FiyatS3 { get; set; }
        public decimal FiyatS4 { get; set; }
        public decimal FiyatS5 { get; set; }
        public string GrupKodu { get; set; }
        public string GtipKodu { get; set; }
        public string HtmlData { get; set; }
        public string Kategorikodu { get; set; }
        public decimal? Kdv { get; set; }
        public string Kodu { get; set; }
        public bool LotTakibi { get; set; }
        public int MalzemeSinifId { get; set; }
        public string OdemeKodu { get; set; }
        public string OlcuBrm { get; set; }
        public string Ozelkod1 { get; set; }
        public string Ozelkod2 { get; set; }
        public string Ozelkod3 { get; set; }
        public string Ozelkod4 { get; set; }
        public string Ozelkod5 { get; set; }
        public int PosPluNo { get; set; }
        public string RestaurantKategorisi { get; set; }
        public bool RestaurantMutfakYazdirma { get; set; }
        public string RestaurantSecenek1 { get; set; }
        public string RestaurantSecenek2 { get; set; }
        public string RestaurantSecenek3 { get; set; }
        public string RestaurantSecenek4 { get; set; }
        public string RestaurantSecenek5 { get; set; }
        public string RestaurantSecenek6 { get; set; }
        public bool RestaurantUrunu { get; set; }
        public string RestaurantYazicisi { get; set; }
        public string SirketKodu { get; set; }
        public bool TaritiliUrun { get; set; }
        public bool TeknikServisTakipli { get; set; }
        public int TevfikatAlisPay { get; set; }
        public int TevfikatAlisPayda { get; set; }
        public int TevfikatSatisPay { get; set; }
        public int TevfikatSatisPayda { get; set; }
        public bool TevfikatVar { get; set; }
        public int Turu { get; set; }
        /// <summary>
        /// The property name contains the non-ASCII letter ı, and since no [Column] attribute
        /// renames it, the column name matches it letter for letter.
        /// </summary>
        public decimal UretimKgDaKullanıilanAmbalaj { get; set; }
        public decimal WebBasicFiyat { get; set; }
        public string WebResimYol { get; set; }
        public int WebStok { get; set; }
        public int Yukseklik { get; set; }
    }
}
