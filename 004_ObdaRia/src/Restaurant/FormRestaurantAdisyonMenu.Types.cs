/*
 * Nested data holders for the partial form, with no behaviour except two image properties on the
 * menu item. RestaurantMenu carries a menu item and can expose its picture as a data URI.
 * MasaKartiVerisi and MasaKartUiState hold card values mostly as display strings. HookMasaDurumu,
 * InposHookEventRow and MasaMergedState keep hook-derived flags and event rows next to local
 * values. MasaVerileri bundles lists and int-keyed dictionaries of these and of entity types into
 * one object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ErpEntityLibrary;
using Kutuphanem;

namespace ObdaRia.Restaurant
{
    public partial class FormRestaurantAdisyonMenu : DevExpress.XtraEditors.XtraForm
    {
        public class RestaurantMenu
        {
            public int MalzemeId { get; set; }
            public string Adi { get; set; }
            public string Adi2 { get; set; }
            public string Adi3 { get; set; }
            public string Aciklama1 { get; set; }
            public string Aciklama2 { get; set; }
            public decimal Kdv { get; set; }
            public string Kodu { get; set; }
            public byte[] Resim { get; set; }
            /// <summary>
            /// Builds a data URI by prefixing the Base64 text of Resim with a media type fixed as
            /// image/jpeg, whatever the bytes hold. For example, a 3-byte array gives the prefix
            /// followed by 4 Base64 characters.
            /// </summary>
            public string ResimBase64
            {
                get
                {
                    // Null and zero-length arrays both return null instead of a bare prefix, so
                    // callers test for null only.
                    if (Resim != null && Resim.Length > 0)
                    {
                        try
                        {
                            return "data:image/jpeg;base64," + Convert.ToBase64String(this.Resim);
                        }
                        catch
                        {
                            return null;
                        }
                    }
                    return null;
                }
            }
            /// <summary>
            /// Uses the same test as the ResimBase64 guard, so ResimVar is true exactly when
            /// ResimBase64 has a chance to return a value.
            /// </summary>
            public bool ResimVar
            {
                get
                {
                    return Resim != null && Resim.Length > 0;
                }
            }
            public string Kategorikodu { get; set; }
            public string AltKategorikodu { get; set; }
            public string GrupKodu { get; set; }
            public string RestaurantKategorikodu { get; set; }
            /// <summary>
            /// SatisFiyati and KdvliSatisFiyati are stored independently. Nothing here derives one
            /// from the other using Kdv, so the caller must keep them consistent.
            /// </summary>
            public decimal SatisFiyati { get; set; }
            public decimal KdvliSatisFiyati { get; set; }
            public string Brm1 { get; set; }
            public string RestaurantSecenek1 { get; set; }
            public string RestaurantSecenek2 { get; set; }
            public string RestaurantSecenek3 { get; set; }
            public string RestaurantSecenek4 { get; set; }
            public string RestaurantSecenek5 { get; set; }
        }

        /// <summary>
        /// Mostly display-ready values. Tutar, KalemAdeti, AdisyonSayisi and KisiSayisi are
        /// strings, and the opening time exists both as the AcilisZamani string and the nullable
        /// AcilisZamanValue.
        /// </summary>
        public class MasaKartiVerisi
        {
            public int Id { get; set; }
            public int ResimSira { get; set; }
            public string Kodu { get; set; }
            public string Adi { get; set; }
            public string Kullanici { get; set; }
            public bool Acik { get; set; }
            public string Tutar { get; set; }
            public string AcilisZamani { get; set; }
            public DateTime? AcilisZamanValue { get; set; }
            public string GecenSure { get; set; }
            public string Renk { get; set; }
            public string AcikKapaliRenk { get; set; }
            public string Grup { get; set; }
            public string GrupKodu { get; set; }
            public string KalemAdeti { get; set; }
            public string AdisyonSayisi { get; set; }
            public string KisiSayisi { get; set; }
            public bool AcikAdisyonVar { get; set; }
            public string Aciklama { get; set; }
            public bool AdisyonYazildi { get; set; }
            public bool PaketServis { get; set; }
            public bool InposIslemde { get; set; }
            public bool RezervasyonVar { get; set; }
            public string RezervasyonBilgisi { get; set; }
            public int RezervasyonId { get; set; }
            public bool MobildeAcik { get; set; }
            public int AdisyonSahibiKullaniciId { get; set; }
        }

        /// <summary>
        /// Holds a subset of the card fields plus Visible. Its property names match
        /// MasaKartiVerisi, so values can be compared or copied field by field.
        /// </summary>
        private sealed class MasaKartUiState
        {
            public string Kullanici { get; set; }
            public DateTime? AcilisZamanValue { get; set; }
            public string GecenSure { get; set; }
            public string Tutar { get; set; }
            public string AdisyonSayisi { get; set; }
            public string KisiSayisi { get; set; }
            public bool Acik { get; set; }
            public bool AdisyonYazildi { get; set; }
            public bool PaketServis { get; set; }
            public bool InposIslemde { get; set; }
            public bool RezervasyonVar { get; set; }
            public string RezervasyonBilgisi { get; set; }
            public bool Visible { get; set; }
            public bool MobildeAcik { get; set; }
            public int AdisyonSahibiKullaniciId { get; set; }
        }

        /// <summary>
        /// Three independent flags. Nothing here prevents more than one from being true at once, so
        /// readers must decide their own precedence.
        /// </summary>
        public sealed class HookMasaDurumu
        {
            public bool HasOpen { get; set; }
            public bool HasLocked { get; set; }
            public bool HasClosedLike { get; set; }
        }

        /// <summary>
        /// Keeps LocalOpen and the three hook flags side by side with FinalOpen. FinalOpen is a
        /// separate stored value and is not computed from the others in this class.
        /// </summary>
        private sealed class MasaMergedState
        {
            public int MasaId { get; set; }
            public string MasaAdi { get; set; }
            public string GrupKodu { get; set; }
            public bool LocalOpen { get; set; }
            public bool HookOpen { get; set; }
            public bool HookLocked { get; set; }
            public bool HookClosed { get; set; }
            public bool FinalOpen { get; set; }
            public string Kullanici { get; set; }
            /// <summary>
            /// Here Tutar is decimal and AdisyonSayisi is int, while the card classes store them as
            /// strings. Moving values between the two therefore needs formatting or parsing.
            /// </summary>
            public decimal Tutar { get; set; }
            public int AdisyonSayisi { get; set; }
            public string KisiSayisi { get; set; }
            public DateTime? AcilisZamani { get; set; }
            public bool AdisyonYazildi { get; set; }
            public bool PaketServis { get; set; }
            public bool InposIslemde { get; set; }
            public bool RezervasyonVar { get; set; }
            public string RezervasyonBilgisi { get; set; }
            public int RezervasyonId { get; set; }
            public string Aciklama { get; set; }
            public string AcikKapaliRenk { get; set; }
            public int ResimSira { get; set; }
            public bool MobildeAcik { get; set; }
            public int AdisyonSahibiKullaniciId { get; set; }
        }

        /// <summary>
        /// EventId and AdisyonId are plain ints, so a missing value reads as zero rather than null.
        /// </summary>
        private sealed class InposHookEventRow
        {
            public int EventId { get; set; }
            public int AdisyonId { get; set; }
            public string EventType { get; set; }
            public string MessageText { get; set; }
        }

        /// <summary>
        /// No property has an initializer, so each list and dictionary is null until assigned.
        /// Consumers must check for null or rely on whoever builds the instance.
        /// </summary>
        public class MasaVerileri
        {
            public List<RestaurantMasalar> TumMasalar { get; set; }
            public Dictionary<int, List<RestaurantAdisyonlar>> MasaAdisyonlari { get; set; }
            public Dictionary<int, MasaDetayToplam> MasaDetayToplamlari { get; set; }
            public Dictionary<int, HookMasaDurumu> HookMasaDurumlari { get; set; }
            public Dictionary<int, RestaurantRezervasyonMasaBilgisi> MasaRezervasyonlari { get; set; }
            public List<string> Gruplar { get; set; }
        }

        /// <summary>
        /// MasaId is stored inside the record as well as being usable as a dictionary key. Keep
        /// both equal when filling MasaDetayToplamlari.
        /// </summary>
        public class MasaDetayToplam
        {
            public int MasaId { get; set; }
            public decimal ToplamTutar { get; set; }
            public int KalemAdeti { get; set; }
            public int AdisyonSayisi { get; set; }
        }
    }
}
