/*
 * Maps each row of the Cariler table. The context exposes it as the Cariler set although the class
 * is named Cari. Plain value properties are required columns, so a new object saved without
 * setting them stores 0, false or DateTime.MinValue. Strings and nullable values store NULL.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("Cariler")]
    public partial class Cari
    {
        /// <summary>
        /// Identity key by EF convention, filled in by SaveChanges.
        /// </summary>
        [Key]
        public int CariId { get; set; }
        public string Adi { get; set; }
        public string Adres { get; set; }
        public bool Aktif { get; set; }
        public string AltGrupKodu { get; set; }
        public int? BildirimGunu { get; set; }
        public string CepTel { get; set; }
        public int DinamikNumaraSablonuId { get; set; }
        /// <summary>
        /// This is an int here, while Belgeler and CariHareketleri keep DovizTuru as a short. A
        /// value above 32767 set here would not fit those columns.
        /// </summary>
        public int DovizTuru { get; set; }
        /// <summary>
        /// A bool? has three states. A filter written as DovizTuruKilitli == true leaves out rows
        /// holding NULL, and the same holds for the other nullable flags such as Efatura and
        /// EIrsaliye.
        /// </summary>
        public bool? DovizTuruKilitli { get; set; }
        public string DuzeltenKullaniciAdiSoyadi { get; set; }
        public int DuzeltenKullaniciId { get; set; }
        /// <summary>
        /// DuzeltmeZamani and EklemeZamani are both required, so an unset one is saved as
        /// DateTime.MinValue. That value fits only because of the datetime2 mapping.
        /// </summary>
        public DateTime DuzeltmeZamani { get; set; }
        public bool? EIrsaliye { get; set; }
        public string EIrsaliyeGbEtiketi { get; set; }
        public string EIrsaliyePkEtiketi { get; set; }
        public int? EIrsaliyeSenaryo { get; set; }
        public bool? Efatura { get; set; }
        public string EfaturaGbEtiketi { get; set; }
        public string EfaturaPkEtiketi { get; set; }
        /// <summary>
        /// The scenario is an int? here but text (EfaturaSenaryoText) in CariSube, so values copied
        /// between the two need converting.
        /// </summary>
        public int? EfaturaSenaryo { get; set; }
        public DateTime EklemeZamani { get; set; }
        public string EkleyenKullaniciAdiSoyadi { get; set; }
        public int EkleyenKullaniciId { get; set; }
        public string Email { get; set; }
        public string EmailBform { get; set; }
        public string Facebook { get; set; }
        public string Fax { get; set; }
        public bool? GizliBelgeOndeger { get; set; }
        public string GrupKodu { get; set; }
        public int? HesapKapatmaTipi { get; set; }
        public string Il { get; set; }
        public string Ilce { get; set; }
        public string Ilgili { get; set; }
        public string Kodu { get; set; }
        /// <summary>
        /// Each coordinate keeps five fraction digits, so a value such as 41.0123456 loses its last
        /// two digits on save.
        /// </summary>
        public decimal KonumLatitude { get; set; }
        public decimal KonumLongitude { get; set; }
        public string MahalleAdi { get; set; }
        public bool? MobilSatisRiskInsiyatifli { get; set; }
        public bool? MobilSatisdaGunuGecInsiyatifi { get; set; }
        public string MobilYoneticiNotu { get; set; }
        public string MuhasebeKodu { get; set; }
        public string Not1 { get; set; }
        public string OdemeKodu { get; set; }
        public DateTime? OzelAlanDate1 { get; set; }
        public DateTime? OzelAlanDate2 { get; set; }
        public DateTime? OzelAlanDate3 { get; set; }
        public DateTime? OzelAlanDate4 { get; set; }
        public DateTime? OzelAlanDate5 { get; set; }
        /// <summary>
        /// The five decimal slots are required and hold 0 when unused, while the date slots above
        /// are nullable. An unused decimal slot cannot be told apart from a stored zero.
        /// </summary>
        public decimal OzelAlanDecimal1 { get; set; }
        public decimal OzelAlanDecimal2 { get; set; }
        public decimal OzelAlanDecimal3 { get; set; }
        public decimal OzelAlanDecimal4 { get; set; }
        public decimal OzelAlanDecimal5 { get; set; }
        public string OzelAlanStr1 { get; set; }
        public string OzelAlanStr10 { get; set; }
        public string OzelAlanStr2 { get; set; }
        public string OzelAlanStr3 { get; set; }
        public string OzelAlanStr4 { get; set; }
        public string OzelAlanStr5 { get; set; }
        public string OzelAlanStr6 { get; set; }
        public string OzelAlanStr7 { get; set; }
        public string OzelAlanStr8 { get; set; }
        public string OzelAlanStr9 { get; set; }
        public string Ozelkod1 { get; set; }
        public string Ozelkod2 { get; set; }
        public string Ozelkod3 { get; set; }
        public string Ozelkod4 { get; set; }
        public string Ozelkod5 { get; set; }
        public int PlasiyerId { get; set; }
        public string PostaKodu { get; set; }
        public short? RiskDavranim { get; set; }
        /// <summary>
        /// This is an int, so the limit holds whole values only and a fractional limit cannot be
        /// stored.
        /// </summary>
        public int Risklimit { get; set; }
        public int? RutGunu { get; set; }
        public string SahisAdi { get; set; }
        public string SahisSoyadi { get; set; }
        public int? SevkGunu { get; set; }
        public string SirketKodu { get; set; }
        public int? SirketTuru { get; set; }
        public string TckNo { get; set; }
        public string Tel1 { get; set; }
        public string Tel2 { get; set; }
        public string Tel3 { get; set; }
        public string TicariTuru { get; set; }
        public int Turu { get; set; }
        public string Twitter { get; set; }
        public string Ulke { get; set; }
        public string VergiDaire { get; set; }
        public string VergiNo { get; set; }
        public string WebSite { get; set; }
        public string YetkiKodu { get; set; }
    }
}
