/*
 * Maps each row of the Belgeler table to one object keyed by BelgeId, which is store-generated.
 * The class has no behaviour; its rules come from the property types and the context's model
 * settings. Nullable types give nullable columns. Every plain int, decimal, bool and DateTime
 * gives a NOT NULL column that receives the CLR default when the code leaves it unset. Strings
 * become nullable nvarchar(max).
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("Belgeler")]
    public partial class Belgeler
    {
        /// <summary>
        /// An int key with no DatabaseGenerated attribute is an identity column by EF convention.
        /// After SaveChanges, the new value is written back into this property.
        /// </summary>
        [Key]
        public int BelgeId { get; set; }
        public string Aciklama { get; set; }
        public int? AdisyonId { get; set; }
        public int? AmbarId { get; set; }
        public bool Banka { get; set; }
        /// <summary>
        /// BankaHareketId, BankaId and the other plain int ids below cannot hold NULL. An unset one
        /// is saved as 0, so a null check in a query never matches them.
        /// </summary>
        public int BankaHareketId { get; set; }
        public int BankaId { get; set; }
        public string BelgeNo { get; set; }
        public string BolumKodu { get; set; }
        public decimal BorsaTescilUcretTutari { get; set; }
        public decimal? Brut { get; set; }
        public int? CariId { get; set; }
        public int CariSubeId { get; set; }
        public bool DisTicaret { get; set; }
        public decimal? DovizGenelToplam { get; set; }
        public decimal? DovizKuru { get; set; }
        /// <summary>
        /// This is a short here, so its values run from -32768 to 32767. Cari.DovizTuru is an int,
        /// so comparisons between the two tables mix types.
        /// </summary>
        public short? DovizTuru { get; set; }
        public decimal DovizliNavlunTutari { get; set; }
        public decimal DovizliSigortaTutari { get; set; }
        public int Durumu { get; set; }
        public string DuzeltenKullaniciAdiSoyadi { get; set; }
        public int DuzeltenKullaniciId { get; set; }
        /// <summary>
        /// Unlike EklemeZamani, this time is required. A new row that leaves it unset stores
        /// DateTime.MinValue, which only the datetime2 mapping accepts.
        /// </summary>
        public DateTime DuzeltmeZamani { get; set; }
        public bool? EAdisyon { get; set; }
        public int? EFaturaTipi { get; set; }
        public bool Efatura { get; set; }
        public bool Eirsaliye { get; set; }
        public decimal EkKdv { get; set; }
        public DateTime? EklemeZamani { get; set; }
        public string EkleyenKullaniciAdiSoyadi { get; set; }
        public int? EkleyenKullaniciId { get; set; }
        public bool Emanet { get; set; }
        public int EmanetStokEtkisi { get; set; }
        public decimal GenelIsk1 { get; set; }
        public decimal GenelIskTutar1 { get; set; }
        /// <summary>
        /// GenelToplam, Net, Brut, Kdv and Isk are nullable and keep NULL apart from 0. GenelIsk1,
        /// GenelIskTutar1 and most other amounts are required and store 0 when unset. Every decimal
        /// keeps five fraction digits.
        /// </summary>
        public decimal? GenelToplam { get; set; }
        public bool GibeGonderildi { get; set; }
        public bool? GizliBelge { get; set; }
        public decimal GvStopajTutari { get; set; }
        public decimal IhracKayitliKdv { get; set; }
        public bool IrsaliyeYerineGecer { get; set; }
        public decimal? Isk { get; set; }
        public decimal KarZarar { get; set; }
        public decimal? Kdv { get; set; }
        public decimal KomisyonKdvOrani { get; set; }
        public decimal KomisyonKdvTutari { get; set; }
        public decimal KomisyonOrani { get; set; }
        public decimal KomisyonTutari { get; set; }
        public decimal Maliyet { get; set; }
        public decimal Masraf { get; set; }
        public decimal MeraFonuTutari { get; set; }
        public decimal MiktarBrutKg { get; set; }
        public decimal MiktarHacimDs { get; set; }
        public decimal MiktarNetKg { get; set; }
        public decimal NavlunTutari { get; set; }
        public decimal? Net { get; set; }
        public string No { get; set; }
        public bool OdemePlanlandi { get; set; }
        public int? OdemeTipi { get; set; }
        public string OdemeTipiYazi { get; set; }
        public string Ozelkod { get; set; }
        public string PerakendeCariAdi { get; set; }
        public string PerakendeCariVknoTck { get; set; }
        public int? PerakendeDurumu { get; set; }
        public string PerakendeSahisAdi { get; set; }
        public string PerakendeSahisSoyadi { get; set; }
        public bool Personel { get; set; }
        public int PersonelFisId { get; set; }
        public int PersonelHareketId { get; set; }
        public int PersonelId { get; set; }
        public bool Pesin { get; set; }
        public int PlasiyerId { get; set; }
        public decimal SgkPrimKesintisiTutari { get; set; }
        public decimal SigortaTutari { get; set; }
        public bool SirketAktarildi { get; set; }
        public string SirketKodu { get; set; }
        public string SoforAdi { get; set; }
        public DateTime? Tarih { get; set; }
        public string TasiyiciPlaka { get; set; }
        public string TasiyiciVkno { get; set; }
        public int TemsilciId { get; set; }
        public decimal TevfikatTutar { get; set; }
        public bool TuccarPlasiyerFaturasi { get; set; }
        public short? Turu { get; set; }
        /// <summary>
        /// Like DuzeltmeZamani, this is required, so an unset due date is saved as
        /// DateTime.MinValue rather than NULL.
        /// </summary>
        public DateTime Vade { get; set; }
        public decimal YuvarlamaTutari { get; set; }
    }
}
