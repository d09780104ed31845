/*
 * Maps the RestaurantRezervasyonlari table keyed by Id: counts, time windows, customer fields,
 * status strings and per-step user names, ids and times, all as plain columns with no logic.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("RestaurantRezervasyonlari")]
    public partial class RestaurantRezervasyonlari
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// AdisyonId here is a non-nullable int that reads 0 when unset, whereas
        /// RestaurantRezervasyonCakismalari keeps its AdisyonId as int?.
        /// </summary>
        public int AdisyonId { get; set; }
        public bool Aktif { get; set; }
        public string AmbarKodu { get; set; }
        /// <summary>
        /// The start, end and Blokaj times are DateTime?, so a row may lack any of them; nothing
        /// here checks that BitisZamani follows BaslangicZamani.
        /// </summary>
        public DateTime? BaslangicZamani { get; set; }
        public DateTime? BitisZamani { get; set; }
        public DateTime? BlokajBaslangicZamani { get; set; }
        public DateTime? BlokajBitisZamani { get; set; }
        public string BolumKodu { get; set; }
        public int? CocukSayisi { get; set; }
        /// <summary>
        /// Durum is free text, so any comparison against it depends on exact spelling and case.
        /// </summary>
        public string Durum { get; set; }
        public bool GeldiMi { get; set; }
        /// <summary>
        /// GeldiZamani, IptalZamani, MasayaAlindiZamani, MusteriTeyitZamani, NoShowZamani and
        /// OnayZamani are non-nullable, so when never set they hold DateTime.MinValue; a flag such
        /// as GeldiMi is stored separately and not derived from its time.
        /// </summary>
        public DateTime GeldiZamani { get; set; }
        public DateTime GuncellemeZamani { get; set; }
        public string GuncelleyenKullaniciAdi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string IptalNedeni { get; set; }
        public DateTime IptalZamani { get; set; }
        public string Kaynak { get; set; }
        public int? KisiSayisi { get; set; }
        public string MasaAdi { get; set; }
        public int? MasaId { get; set; }
        public int? MasaKullanimUyariDakika { get; set; }
        public bool MasayaAlindiMi { get; set; }
        public DateTime MasayaAlindiZamani { get; set; }
        public string MusteriAdi { get; set; }
        public int? MusteriId { get; set; }
        public string MusteriNotu { get; set; }
        public string MusteriSoyadi { get; set; }
        public string MusteriTelefon { get; set; }
        public string MusteriTeyitAciklama { get; set; }
        public string MusteriTeyitDurumu { get; set; }
        public DateTime MusteriTeyitZamani { get; set; }
        public DateTime NoShowZamani { get; set; }
        public string OlusturanKullaniciAdi { get; set; }
        public int? OlusturanKullaniciId { get; set; }
        public DateTime OlusturmaZamani { get; set; }
        public bool OnayGerekiyorMu { get; set; }
        public DateTime OnayZamani { get; set; }
        public string OnaylayanKullaniciAdi { get; set; }
        public int? OnaylayanKullaniciId { get; set; }
        public string PersonelNotu { get; set; }
        public string RezervasyonNo { get; set; }
        public DateTime RezervasyonTarihi { get; set; }
        public string SirketKodu { get; set; }
        public int? TahminiSureDakika { get; set; }
        public int? YetiskinSayisi { get; set; }
    }
}
