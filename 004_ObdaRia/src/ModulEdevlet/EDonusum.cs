/*
 * Builds and outputs a printed e-receipt for a restaurant bill. MakbuzBasMatbu loads the bill by
 * id and checks that it has open and close times. It then finds the bill's closing document and
 * that document's customer, and creates or reuses an EAdisyon row matched by document number and
 * the "EARSIVBELGE" profile. It fills a MatbuBelge with header fields, totals, the amount in words
 * and one BelgeDetay per document line, and binds it to an XtraReport loaded from a layout file.
 * The report is then previewed, opened in the designer or printed, and only the print path marks
 * the EAdisyon row and the bill as printed and saves them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using DevExpress.XtraReports.UI;
using ErpEntityLibrary;

using Newtonsoft.Json;

namespace ObdaRia.ModulEdevlet
{
    /// <summary>
    /// Holds the report data shapes, MatbuBelge with its BelgeDetay lines plus KdvMatrah, and the
    /// method that fills and prints them.
    /// </summary>
    public class EDonusum
    {
        /// <summary>
        /// Flat object used as the report DataSource: the layout reads header values from its
        /// properties, and BelgeDetaylari is the DataMember for the detail rows. Properties the
        /// print method never assigns keep their defaults: null strings, 0 decimals and
        /// DateTime.MinValue.
        /// </summary>
        public class MatbuBelge
        {
            public System.Collections.Generic.List<BelgeDetay> BelgeDetaylari { get; set; }

            // Adisyon alanları
            public DateTime AdisyonAcilisTarih { get; set; }
            public DateTime AdisyonKapanisTarih { get; set; }
            /// <summary>
            /// Taken from the bill when it is non-empty, otherwise from the first POS record of the
            /// current company; it stays null if neither has one.
            /// </summary>
            public string OkcSeriNo { get; set; }

            // Belge bilgisi
            public DateTime Tarih { get; set; }
            public string MasaAdi { get; set; } // Restaurant masa adı

            public string No { get; set; }
            public string CariAdi { get; set; }
            public string CariKodu { get; set; }
            public string Il { get; set; }
            public string Ilce { get; set; }
            public string Adres { get; set; }
            public string Email { get; set; }

            public string Ulke { get; set; }
            /// <summary>
            /// Not assigned by the print method, so it stays 0.
            /// </summary>
            public int Turu { get; set; }
            /// <summary>
            /// Copied from the customer; a null customer value becomes 0.
            /// </summary>
            public int SirketTuru { get; set; }
            public string Tel1 { get; set; }
            public string Tel2 { get; set; }
            public string WebSite { get; set; }
            public string VergiDaire { get; set; }
            public string SahisAdi { get; set; }
            public string SahisSoyadi { get; set; }
            public string SubeAdi { get; set; }
            public string VergiNo { get; set; }
            public string TckNo { get; set; }
            public string EfaturaPkEtiketi { get; set; }
            public string EfaturaSenaryoText { get; set; }
            /// <summary>
            /// Document grand total; used for the amount in words and to derive CariOnceliBakiye.
            /// </summary>
            public decimal GenelToplam { get; set; }
            public decimal ToplamBrut { get; set; }
            public decimal ToplamNet { get; set; }
            public decimal ToplamIsk { get; set; }
            /// <summary>
            /// Set to "ISTISNA" only when ToplamKdv is 0; otherwise it stays null.
            /// </summary>
            public string EfaturaTipiText { get; set; }
            public int Id { get; set; }
            public string IrsaliyeNo { get; set; }
            /// <summary>
            /// IrsaliTarih and Vade are both filled with the document date, like Tarih.
            /// </summary>
            public DateTime IrsaliTarih { get; set; }
            public DateTime Vade { get; set; }
            public string Aciklama { get; set; }
            public string MuafiyetKodu { get; set; }
            public string MuafiyetAciklama { get; set; }
            public decimal ToplamKdv { get; set; }
            /// <summary>
            /// Copied from the document; 1 when the document has none. A value above 1 together
            /// with a positive DovizKuru selects the foreign-currency amount in words.
            /// </summary>
            public int DovizTuru { get; set; }
            /// <summary>
            /// The print method always sets this to "TRY".
            /// </summary>
            public string DovizTuruYazi { get; set; }
            /// <summary>
            /// 0 when the document has no rate; a rate of 0 makes the amount in words use
            /// GenelToplam undivided.
            /// </summary>
            public decimal DovizKuru { get; set; }
            public bool GibeGonderildi { get; set; }
            /// <summary>
            /// Receives the UUID of the EAdisyon row, so every print of the same document number
            /// shows the same identifier.
            /// </summary>
            public string EfaturaYazdirmaAlaniEttn { get; set; }

            /// <summary>
            /// Tax base and tax amount pairs for the rates 0, 1, 8 and 18; the print method does
            /// not assign them, so the report receives 0 for each.
            /// </summary>
            public decimal KdvMatrah0 { get; set; }
            public decimal KdvTutar0 { get; set; }

            public decimal KdvMatrah1 { get; set; }
            public decimal KdvTutar1 { get; set; }

            public decimal KdvMatrah8 { get; set; }
            public decimal KdvTutar8 { get; set; }

            public decimal KdvMatrah18 { get; set; }
            public decimal KdvTutar18 { get; set; }

            /// <summary>
            /// Amount in words, produced by Kutuphanem.stringislem.YaziyaCevirYeni; it stays empty
            /// if that call throws.
            /// </summary>
            public string TutarYaziIle { get; set; }

            public string SaticiKodu { get; set; }
            public string SaticiAdi { get; set; }
            /// <summary>
            /// Always 0 here. CariOnceliBakiye is computed as CariSonBakiye minus GenelToplam, so a
            /// total of 250 yields -250.
            /// </summary>
            public decimal CariSonBakiye { get; set; }
            public decimal CariOnceliBakiye { get; set; }

            /// <summary>
            /// The five customer special codes, copied from the customer's Ozelkod1 to Ozelkod5.
            /// </summary>
            public string CariOzelKod1 { get; set; }
            public string CariOzelKod2 { get; set; }
            public string CariOzelKod3 { get; set; }
            public string CariOzelKod4 { get; set; }
            public string CariOzelKod5 { get; set; }

            /// <summary>
            /// Driver and carrier values are copied from the document; the type text and label are
            /// not assigned here.
            /// </summary>
            public string EirsaliyeTipiText { get; set; }
            public string SoforAdi { get; set; }
            public string TasiyiciVkno { get; set; }
            public string TasiyiciPlaka { get; set; }
            public string EIrsaliyePkEtiketi { get; set; }
            public bool UrunBagilAktif { get; set; }


        }
        /// <summary>
        /// One printed line per document line whose material exists; the loop in MakbuzBasMatbu
        /// builds these in document-line ID order.
        /// </summary>
        public class BelgeDetay
        {
            public decimal Net { get; set; }
            public decimal Kdv { get; set; }
            /// <summary>
            /// Rate copied as stored on the line; 0 when the line has none.
            /// </summary>
            public decimal KdvOran { get; set; }
            public string MuafiyetAciklama { get; set; }
            public string Muafiyetkod { get; set; }
            public decimal Brut { get; set; }
            public string MalzemeKod { get; set; }
            public string MalzemeAd { get; set; }
            public string Barkod { get; set; }
            /// <summary>
            /// Isk1 to Isk6 come from the line with null read as 0, Isk7 and Isk8 are always set to
            /// 0, and the IskNTutar amounts are never assigned.
            /// </summary>
            public decimal Isk1 { get; set; }
            public decimal Isk2 { get; set; }
            public decimal Isk3 { get; set; }
            public decimal Isk4 { get; set; }
            public decimal Isk5 { get; set; }
            public decimal Isk6 { get; set; }
            public decimal Isk7 { get; set; }
            public decimal Isk8 { get; set; }
            public decimal Isk1Tutar { get; set; }
            public decimal Isk2Tutar { get; set; }
            public decimal Isk3Tutar { get; set; }
            public decimal Isk4Tutar { get; set; }
            public decimal Isk5Tutar { get; set; }
            public decimal Isk6Tutar { get; set; }
            public decimal Isk7Tutar { get; set; }
            public decimal Isk8Tutar { get; set; }
            /// <summary>
            /// Miktar is the line's raw quantity, while AnaMiktari falls back from the line's
            /// AnaMiktari to Miktar and then to 0.
            /// </summary>
            public decimal Miktar { get; set; }
            public decimal AnaMiktari { get; set; }
            /// <summary>
            /// AnaMiktari divided by the material's Brm2Carpan when that is positive, otherwise by
            /// 1. For example, 24 with a factor of 12 gives 2.
            /// </summary>
            public decimal MiktarBrm2 { get; set; }
            public string GtipKodu { get; set; }
            public string Brm { get; set; }
            public decimal BrmFiyati { get; set; }
            public decimal Brm1BrutKg { get; set; }
            public decimal Brm1NetKg { get; set; }
            /// <summary>
            /// Receives the same value as Net; no exchange rate is applied.
            /// </summary>
            public decimal NetDovizli { get; set; }
        }
        /// <summary>
        /// Groups a tax rate with its base and tax amount; each property reads and writes its
        /// private field without any checks.
        /// </summary>
        public class KdvMatrah
        {
            private decimal _KdvOran;
            private decimal _KdvMatrah;
            private decimal _KdvTutar;

            public decimal KdvOran
            {
                get
                {
                    return _KdvOran;
                }
                set
                {
                    _KdvOran = value;
                }
            }
            public decimal KdvTutar
            {
                get
                {
                    return _KdvTutar;
                }
                set
                {
                    _KdvTutar = value;
                }
            }
            public decimal KdvMatrahi
            {
                get
                {
                    return _KdvMatrah;
                }
                set
                {
                    _KdvMatrah = value;
                }
            }
        }

        /// <summary>
        /// Prints the bill with the given RestaurantAdisyonlar Id. When baskionizleme is true the
        /// report is previewed, otherwise dizayn opens the designer, otherwise it is printed; if
        /// both flags are true, preview wins. A missing bill or a null open or close time throws an
        /// Exception. A missing closing document ends the method with nothing written or shown.
        /// </summary>
        public void MakbuzBasMatbu(int id, bool baskionizleme, bool dizayn)
        {
            // Registers MatbuBelge as a type DevExpress may deserialize for report data; any
            // exception is swallowed so registration failure does not stop printing.
            try
            {
                DevExpress.Utils.DeserializationSettings.RegisterTrustedClass(typeof(EDonusum.MatbuBelge));
            }
            catch
            {
            }

            // One context serves the whole method, so the bill and the EAdisyon row stay tracked
            // and the final SaveChanges writes the print flags set on them.
            using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
            {
                // Adisyon bilgisini al
                var adisyon = erp.RestaurantAdisyonlar
                    .Where(ad => ad.Id == id)
                    .FirstOrDefault();
                
                // All three checks run before anything is written, so a failing bill leaves the
                // database unchanged.
                if (adisyon == null)
                {
                    throw new Exception("Adisyon bulunamadı! ID: " + id);
                }
                
                if (adisyon.AcilisZaman == null)
                {
                    throw new Exception("Adisyon açılış zamanı kaydedilmemiş! Lütfen adisyonu kapatıp tekrar deneyin.");
                }
                
                if (adisyon.KapanisZaman == null)
                {
                    throw new Exception("Adisyon kapanış zamanı kaydedilmemiş! Lütfen adisyonu kapatıp tekrar deneyin.");
                }
                
                // Belge bilgisini al
                var belge = erp.Belgeler
               .Where(f => f.BelgeId == adisyon.KapanisBelgeId)
               .FirstOrDefault();

                if (belge != null)
                {
                    // A document with no stored customer (a retail sale) prints with empty
                    // customer fields.
                    var cari = erp.Cariler
                   .Where(c => c.CariId == belge.CariId)
                   .FirstOrDefault() ?? new Cari();

                    #region E-Adisyon Yazıyorum

                    // A new GUID is generated on every call but is only kept when no EAdisyon row
                    // with this number and profile exists yet.
                    Guid myuuid = Guid.NewGuid();
                    string myuuidAsString = myuuid.ToString();
                    string senaryo = "EARSIVBELGE";
                    // Matching on number plus profile lets repeated prints of the same document
                    // reuse one row and its UUID instead of adding another.
                    var eilir = erp.EAdisyon.Where(f => f.No == belge.No 
                    && f.ProfileID == senaryo).FirstOrDefault();//Bir önceki kaydına geri dön
                    if (eilir != null)
                    {//Önceden oluşturulmuş kaydına geri dön

                        myuuidAsString = eilir.UUID;
                    }
                    else
                    {
                        // A first print adds a new row carrying the freshly generated UUID.
                        eilir = new EAdisyon();
                        eilir.UUID = myuuidAsString;
                        erp.EAdisyon.Add(eilir);

                    }
                    // The buyer name, number, tax id, profile, dates and type are rewritten on
                    // every call, including reprints.
                    eilir.AliciUnvani = cari.Adi;
                    eilir.UUID = myuuidAsString;

                    // E Adisyonunuzun Ettn Unique Değeri (Benzersiz Değeri 36 Char)
                    eilir.No = belge.No;
                    var vergino = "";
                    // A SirketTuru of 0 uses the personal id number; any other value, including
                    // null, uses VergiNo.
                    if (cari.SirketTuru == 0) // Gerçek Kişi ise TCKNO bakýyor
                        vergino = cari.TckNo;
                    else//Tüzel Kişi Ise
                        vergino = cari.VergiNo;

                    eilir.AliciVkno = vergino;
                    eilir.ProfileID = senaryo;

                    eilir.IssueDate = belge.Tarih;

                    // Set to the current time on each call, so every reprint updates it.
                    eilir.TarihSaat = DateTime.Now; //Fatura Tarihi

                    var tipcode = "ADISYON";
                    eilir.TypeCode = tipcode;
                    // The row is saved before the report is built, so an early return further down
                    // still leaves the EAdisyon row stored.
                    erp.SaveChanges();

                    erp.SaveChanges();

                    #endregion

                    #region E-Adisyon Belgesi
                    // The report data object; eird below refers to this same instance.
                    EDonusum.MatbuBelge eirsaliye = new EDonusum.MatbuBelge();

                    // Adisyon zamanları
                    try { eirsaliye.AdisyonAcilisTarih = adisyon.AcilisZaman.Value; } catch { }
                    try { eirsaliye.AdisyonKapanisTarih = adisyon.KapanisZaman.Value; } catch { }

                    // Masa adı
                    try 
                    { 
                        // If the table is not found, masa.Adi throws, the catch swallows it, and
                        // MasaAdi stays null.
                        var masa = erp.RestaurantMasalar
                            .Where(m => m.Id == adisyon.MasaId)
                            .FirstOrDefault();
                        eirsaliye.MasaAdi = masa.Adi;
                    } 
                    catch { }

                    // Yazar kaasa poz seri no
                    try
                    {
                        // The POS record is the first one whose SirketNo equals FormMenu.SirketNo.
                        // A non-empty serial on the bill takes priority, and a null or empty one
                        // falls back to the POS record.
                        var poz = erp.YazarKasaPoslar
                        .Where(p => p.SirketNo == FormMenu.SirketNo)
                        .FirstOrDefault();

                        // Adisyon'dan OKC seri no al
                        if (adisyon.OkcSeriNo == null)
                        {
                            // null ise, poz'dan al
                            if (poz != null)
                            {
                                eirsaliye.OkcSeriNo = poz.OkcSeriNo;
                            }
                        }
                        else if (adisyon.OkcSeriNo == "")
                        {
                            // boş string ise, poz'dan al
                            if (poz != null)
                            {
                                eirsaliye.OkcSeriNo = poz.OkcSeriNo;
                            }
                        }
                        else
                        {
                            // dolu ise, adisyon'daki değeri kullan
                            eirsaliye.OkcSeriNo = adisyon.OkcSeriNo;
                        }
                    }
                    catch { }
                    eirsaliye.Aciklama = belge.Aciklama;
                    eirsaliye.Adres = cari.Adres;
                    // Brut, GenelToplam and Tarih are read with .Value without a catch, so a
                    // null in any of them throws out of the method.
                    eirsaliye.ToplamBrut = belge.Brut.Value;
                    eirsaliye.CariAdi = cari.Adi;
                    eirsaliye.CariKodu = cari.Kodu;
                    eirsaliye.Email = cari.Email;
                    eirsaliye.GenelToplam = belge.GenelToplam.Value;
                    eirsaliye.GibeGonderildi = false;
                    eirsaliye.Id = belge.BelgeId;
                    eirsaliye.Il = cari.Il;
                    eirsaliye.Ilce = cari.Ilce;
                    eirsaliye.Tarih = belge.Tarih.Value;

                    try
                    {
                        // IrsaliTarih holds the document date, the same value as Tarih.
                        eirsaliye.IrsaliTarih = belge.Tarih.Value;
                    }
                    catch
                    {
                        eirsaliye.IrsaliTarih = belge.Tarih.Value;
                    }

                    try
                    {
                        // IrsaliyeNo holds the document number.
                        eirsaliye.IrsaliyeNo = belge.No;
                    }
                    catch
                    {
                        eirsaliye.IrsaliyeNo = "";
                    }
                    try
                    {
                        // Isk, Kdv and Net each fall back to 0 when null, because the
                        // InvalidOperationException from .Value is caught.
                        eirsaliye.ToplamIsk = belge.Isk.Value;
                    }
                    catch
                    {
                        eirsaliye.ToplamIsk = 0;
                    }
                    try
                    {
                        eirsaliye.ToplamKdv = belge.Kdv.Value;
                    }
                    catch
                    {
                        eirsaliye.ToplamKdv = 0;
                    }
                    eirsaliye.MuafiyetAciklama = "";
                    eirsaliye.MuafiyetKodu = "";
                    //Toplam Kdv Sıfır İse
                    if (eirsaliye.ToplamKdv == 0)
                    {
                        eirsaliye.MuafiyetAciklama = "Tam İstisna Diğerleri";
                        eirsaliye.MuafiyetKodu = "350";
                        eirsaliye.EfaturaTipiText = "ISTISNA";
                    }
                    else
                    {
                        eirsaliye.MuafiyetAciklama = "";
                        eirsaliye.MuafiyetKodu = "";
                    }

                    try
                    {
                        eirsaliye.ToplamNet = belge.Net.Value;
                    }
                    catch
                    {
                        eirsaliye.ToplamNet = 0;
                    }
                    eirsaliye.No = belge.No;
                    // The number must be at least 16 characters; a 15-character number shows an
                    // error and returns without printing, after the EAdisyon row was already
                    // saved. A null number throws here.
                    if (eirsaliye.No.Length < 16)
                    {
                        FormMesaj.ShowBox(eirsaliye.No + " Numarası Geçersiz 16 Karakter Olmalıdır. ", FormMesaj.MesajTuru.Hata);
                        return;
                    }
                    eirsaliye.SahisAdi = cari.SahisAdi;
                    eirsaliye.SahisSoyadi = cari.SahisSoyadi;
                    eirsaliye.SubeAdi = "";
                    eirsaliye.TckNo = cari.TckNo;
                    eirsaliye.Tel1 = cari.Tel1;
                    eirsaliye.Tel2 = cari.Tel2;
                    // A null customer SirketTuru is stored as 0.
                    eirsaliye.SirketTuru = cari.SirketTuru ?? 0;
                    eirsaliye.Ulke = cari.Ulke;
                    eirsaliye.Vade = belge.Tarih.Value;
                    eirsaliye.VergiDaire = cari.VergiDaire;

                    try
                    {
                        eirsaliye.VergiNo = cari.VergiNo;
                    }
                    catch
                    {
                    }
                    try
                    {
                        // A null currency type becomes 1, and a null rate becomes 0.
                        eirsaliye.DovizTuru = belge.DovizTuru.Value;
                    }
                    catch
                    {
                        eirsaliye.DovizTuru = 1;
                    }
                    try
                    {
                        eirsaliye.DovizKuru = belge.DovizKuru.Value;
                    }
                    catch
                    {
                        eirsaliye.DovizKuru = 0;
                    }

                    #region Döviz Türü yazı
                    try
                    {
                        // The currency text is fixed to "TRY" for every document.
                        eirsaliye.DovizTuruYazi = "TRY";
                    }
                    catch
                    {
                    }

                    #endregion

                    #region TUTAR YAZI İLE
                    var turkMusteriFatYazi = "";
                    try
                    {
                        // With a positive rate the words describe GenelToplam divided by the rate,
                        // for example 1000 / 20 gives 50; without a rate they describe
                        // GenelToplam. A conversion error leaves an empty string.
                        if (eirsaliye.DovizKuru > 0)
                            turkMusteriFatYazi = Kutuphanem.stringislem.YaziyaCevirYeni(belge.GenelToplam.Value / belge.DovizKuru.Value);
                        else
                            turkMusteriFatYazi = Kutuphanem.stringislem.YaziyaCevirYeni(belge.GenelToplam.Value);
                    }
                    catch
                    {
                    }
                    // Currency types above 1 with a rate are treated as foreign, and the words come
                    // from GenelToplam / DovizKuru. Example: 500 / 20 gives 25. USD uses " Cent" as
                    // the fractional unit name and other currencies use a blank. Without a rate the
                    // amount is written as above.
                    if (eirsaliye.DovizTuru > 1 && eirsaliye.DovizKuru > 0)
                    {
                        string myval = "";
                        if (eirsaliye.DovizTuruYazi == "USD")
                        {
                            myval = Kutuphanem.stringislem.YaziyaCevirYeni((eirsaliye.GenelToplam / eirsaliye.DovizKuru), eirsaliye.DovizTuruYazi, " Cent");
                        }
                        else
                        {
                            myval = Kutuphanem.stringislem.YaziyaCevirYeni((eirsaliye.GenelToplam / eirsaliye.DovizKuru), eirsaliye.DovizTuruYazi, " ");
                        }

                        eirsaliye.TutarYaziIle = myval;
                    }
                    else
                    {
                        eirsaliye.TutarYaziIle = turkMusteriFatYazi;
                    }

                    #endregion

                    eirsaliye.WebSite = "";
                    try
                    {
                        // Driver and carrier details are copied from the document as stored.
                        eirsaliye.SoforAdi = belge.SoforAdi;
                        eirsaliye.TasiyiciPlaka = belge.TasiyiciPlaka;
                        eirsaliye.TasiyiciVkno = belge.TasiyiciVkno;
                    }
                    catch { }

                    #region Satıcı Kodları
                    //// ****************SATICI KODU***************
                    try
                    {
                        // Seller code and name are always empty strings.
                        eirsaliye.SaticiKodu = "";
                    }
                    catch
                    {
                        eirsaliye.SaticiKodu = "";
                    }

                    #region Satıcı Adı
                    try
                    {
                        eirsaliye.SaticiAdi = "";
                    }
                    catch
                    {
                        eirsaliye.SaticiAdi = "";
                    }

                    #endregion
                    #endregion

                    //**********CARİ BAKİYE*****************

                    try
                    {
                        // The balance is not read from the customer's account; it is fixed at 0.
                        eirsaliye.CariSonBakiye = 0;
                    }
                    catch
                    {
                        eirsaliye.CariSonBakiye = 0;
                    }
                    try
                    {

                        // Previous balance = current balance − grand total; with the balance fixed
                        // at 0, a total of 300 gives -300.
                        eirsaliye.CariOnceliBakiye = eirsaliye.CariSonBakiye - eirsaliye.GenelToplam;

                    }
                    catch
                    {
                        eirsaliye.CariOnceliBakiye = 0;
                    }
                    //********************************

                    //***********EDonusum Özel Kodların Fatura Alanlarına Basılması


                    try
                    {
                        // Each special code is copied in its own try; when the document has no
                        // stored customer these values come from an empty Cari.
                        eirsaliye.CariOzelKod1 = cari.Ozelkod1;
                    }
                    catch
                    { }
                    try
                    {
                        eirsaliye.CariOzelKod2 = cari.Ozelkod2;
                    }
                    catch
                    { }
                    try
                    {
                        eirsaliye.CariOzelKod3 = cari.Ozelkod3;
                    }
                    catch
                    { }
                    try
                    {
                        eirsaliye.CariOzelKod4 = cari.Ozelkod4;
                    }
                    catch
                    { }
                    try
                    {
                        eirsaliye.CariOzelKod5 = cari.Ozelkod5;
                    }
                    catch
                    { }
                    //*************************************************

                    EDonusum.MatbuBelge eird = eirsaliye;
                    // The inner join with Malzemeler drops lines whose material no longer exists.
                    // Lines are matched on both BelgeId and the document's Turu, and ordering by
                    // ID keeps the printed order stable.
                    var belgedetaylist = erp.BelgeDetaylari
                        .Join(erp.Malzemeler, har => har.MalzemeId, m => m.MalzemeId, (har, m) => new { har, m })
                        .Where(h => h.har.BelgeId == belge.BelgeId && h.har.Turu == belge.Turu && h.har.MalzemeId == h.m.MalzemeId)
                        .OrderBy(h => h.har.ID)
                        .Select(h => h.har)
                        .ToList();

                    List<BelgeDetay> bdetlist = new List<BelgeDetay>();

                    foreach (var hareket in belgedetaylist)
                    {
                        BelgeDetay bd = new BelgeDetay();

                        // The material is loaded again for each line, and the null checks below
                        // keep missing names and codes as empty strings.
                        var malzeme = erp.Malzemeler
                            .Where(c => c.MalzemeId == hareket.MalzemeId)
                    .FirstOrDefault();

                        // Quantity prefers AnaMiktari, then Miktar, then 0.
                        var miktar = hareket.AnaMiktari ?? hareket.Miktar ?? 0;
                        decimal katsayi = 1;
                        // Only a positive Brm2Carpan replaces the factor of 1, so the division
                        // below never divides by zero.
                        if (malzeme != null && malzeme.Brm2Carpan != null && malzeme.Brm2Carpan > 0)
                        {
                            katsayi = malzeme.Brm2Carpan.Value;
                        }

                        bd.AnaMiktari = miktar;
                        bd.Brm = hareket.Brm ?? string.Empty;
                        bd.BrmFiyati = hareket.BrmFiyati ?? 0;
                        bd.Brut = hareket.Brut ?? 0;
                        bd.GtipKodu = "";
                        bd.Isk1 = hareket.Isk1 ?? 0;
                        bd.Isk2 = hareket.Isk2 ?? 0;
                        bd.Isk3 = hareket.Isk3 ?? 0;
                        bd.Isk4 = hareket.Isk4 ?? 0;
                        bd.Isk5 = hareket.Isk5 ?? 0;
                        bd.Isk6 = hareket.Isk6 ?? 0;
                        // The line has no values for the seventh and eighth discounts, so they
                        // print as 0.
                        bd.Isk7 = 0;
                        bd.Isk8 = 0;
                        bd.Kdv = hareket.Kdv ?? 0;
                        bd.KdvOran = hareket.KdvOran ?? 0;
                        bd.MalzemeAd = malzeme != null ? malzeme.Adi : string.Empty;
                        bd.MalzemeKod = malzeme != null ? malzeme.Kodu : string.Empty;
                        bd.Miktar = hareket.Miktar ?? 0;
                        bd.MiktarBrm2 = (miktar) / (katsayi);
                        bd.Net = hareket.Net ?? 0;
                        // The foreign-currency net copies Net unchanged, even when DovizKuru is
                        // set.
                        bd.NetDovizli = hareket.Net ?? 0;
                        bdetlist.Add(bd);
                    }

                    // Attaching the list gives the report's DataMember its rows.
                    eird.BelgeDetaylari = bdetlist;

                    // The UUID is assigned as the ETTN before the layout loads, so the header
                    // shows the identifier of the EAdisyon row.
                    eird.EfaturaYazdirmaAlaniEttn = eilir.UUID;

                    #region PrintDialog - E-Adisyon - Eadisyon
                    // The DataSource is the single MatbuBelge, and DataMember "BelgeDetaylari"
                    // makes the detail band repeat per line while the header fields bind to the
                    // object itself.
                    XtraReportBosSerbestRapor rpr = new XtraReportBosSerbestRapor();
                    rpr.DataSource = eird;
                    rpr.DataMember = "BelgeDetaylari";

                    try
                    {
                        // The layout is read from Dizaynlar\Eadisyon.repx under the startup
                        // folder; if it fails, a message is shown and the method continues with
                        // the blank report.
                        rpr.LoadLayout(System.Windows.Forms.Application.StartupPath + @"\Dizaynlar\Eadisyon.repx");

                    }
                    catch (Exception exc)
                    {
                        FormMesaj.ShowBox("Dizayn Dosyası Bulunamadı!. " + exc.Message, "Dizayn Hatası!", FormMesaj.MesajTuru.Hata);
                    }

                    eird.EfaturaYazdirmaAlaniEttn = eilir.UUID;

                    // Preview and designer change no database state; only the final branch records
                    // the print.
                    if (baskionizleme == true)
                    {
                        rpr.ShowRibbonPreview();
                    }
                    else
                        if (dizayn == true)
                    {
                        rpr.ShowRibbonDesigner();
                    }
                    else
                    {

                        // The report is sent straight to the printer without a preview.
                        rpr.Print("");


                        // Yazdirildi is set on every print. The status text, the bill's printed
                        // flag, the printer name and the print time are filled only when empty, so
                        // the details of the first print are kept.
                        eilir.Yazdirildi = true;
                        if (string.IsNullOrWhiteSpace(eilir.DurumYazi))
                        {
                            eilir.DurumYazi = "Matbu yazdırıldı";
                        }
                        if (!adisyon.AdisyonYazildi.GetValueOrDefault())
                        {
                            adisyon.AdisyonYazildi = true;
                        }
                        if (string.IsNullOrWhiteSpace(adisyon.AdisyonYazdiran))
                        {
                            adisyon.AdisyonYazdiran = "E-Adisyon";
                        }
                        if (adisyon.AdisyonYazmaZamani == null)
                        {
                            adisyon.AdisyonYazmaZamani = DateTime.Now;
                        }
                        // A single save stores both the EAdisyon row and the bill changes.
                        erp.SaveChanges();

                    }


                    #endregion

                    #endregion
                }

            }
        }
    }
}
