/*
 * Reservation data is carried by five plain property classes with no behaviour: list rows, a
 * summary of counts, notification queue entries, a table's reservation record and a conflict
 * result. Four are internal to the assembly; only the table record is public.
 */
using System;
using System.Data.Entity;

namespace ObdaRia.Restaurant
{
    internal sealed class RestaurantRezervasyonListeItem
    {
        public int Id { get; set; }
        public string Durum { get; set; }
        public string Kaynak { get; set; }
        public string Musteri { get; set; }
        public string Telefon { get; set; }
        public string Masa { get; set; }
        /// <summary>
        /// Both times are nullable, so a list row can lack a start or an end, unlike the table
        /// record's start time, which is not nullable.
        /// </summary>
        public DateTime? Baslangic { get; set; }
        public DateTime? Bitis { get; set; }
        /// <summary>
        /// Total, adult and child counts are set separately; nothing here keeps the total equal to
        /// adults plus children.
        /// </summary>
        public int Kisi { get; set; }
        public int Yetiskin { get; set; }
        public int Cocuk { get; set; }
        public string Teyit { get; set; }
        public string Not { get; set; }
    }

    internal sealed class RestaurantRezervasyonOperasyonOzeti
    {
        public int Toplam { get; set; }
        public int OnayBekleyen { get; set; }
        public int Yaklasan { get; set; }
        public int GecikenTeyit { get; set; }
        public int AktifCakisma { get; set; }
        public int BekleyenGorev { get; set; }
        public int BekleyenBildirim { get; set; }
        public int KapasiteUyarisi { get; set; }
        /// <summary>
        /// Not nullable, so a summary whose check time is never set reports DateTime.MinValue.
        /// </summary>
        public DateTime SonKontrolZamani { get; set; }
    }

    internal sealed class RestaurantRezervasyonBildirimKuyrukItem
    {
        public int Id { get; set; }
        public int? RezervasyonId { get; set; }
        public string Kanal { get; set; }
        public string BildirimTipi { get; set; }
        public string AliciTelefon { get; set; }
        public string Baslik { get; set; }
        public string Mesaj { get; set; }
        public DateTime? PlanlananZaman { get; set; }
        public bool CevapBekleniyorMu { get; set; }
    }

    public sealed class RestaurantRezervasyonMasaBilgisi
    {
        public int Id { get; set; }
        public int MasaId { get; set; }
        public string MasaAdi { get; set; }
        public string MusteriAdi { get; set; }
        public string MusteriTelefon { get; set; }
        public DateTime BaslangicZamani { get; set; }
        public int KisiSayisi { get; set; }
        public int YetiskinSayisi { get; set; }
        public int CocukSayisi { get; set; }
        public string Durum { get; set; }
    }

    internal sealed class RestaurantRezervasyonCakismaSonucu
    {
        /// <summary>
        /// Starts as false, and the nullable ids stay null unless they are set, so a plain instance
        /// means no conflict with nothing linked.
        /// </summary>
        public bool Var { get; set; }
        public string Tip { get; set; }
        public string RiskSeviyesi { get; set; }
        public string Mesaj { get; set; }
        public int? DigerRezervasyonId { get; set; }
        public int? AdisyonId { get; set; }
        public int? MasaId { get; set; }
    }
}
