/*
 * Settles the active restaurant ticket for one payment kind, passed as an integer, and on success
 * closes it and links it to a sales document. Kaydet reloads the ticket in its own context and
 * creates the document through BelgeKaydet. It then marks the ticket as being paid and does one of
 * three things: sends the payment to a cash register or payment device, opens the payment
 * correction dialog, or accepts the payment directly. A true result writes collection and ledger
 * records, close fields, e-ticket numbering and Inpos order state. A false result rolls the
 * document back and reopens the ticket. Form fields such as AktifAdisyon, aktifcari, geneltutar
 * and the manual TSM close fields carry state in and out.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ErpEntityLibrary;
using Kutuphanem;
using Newtonsoft.Json;
using System.Runtime.InteropServices;
using ObdaRia.Helpers;
using ObdaRia.ModulEdevlet;

namespace ObdaRia.Restaurant
{
    public partial class FormRestaurantAdisyonYeni : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// OdemeTuru selects the flow: 1 cash, 2 card, 3 split, 4 free payment through the
        /// correction dialog, 5 package transfer to another account. The final close type can also
        /// become 6 when an Inpos device reports a money transfer. When preSelectedOkc is given,
        /// its device and transfer account are used without showing a picker. Callers can read
        /// _kaydetIptalEdildi afterwards; it is raised only when the user backs out of a picker or
        /// a chosen package type cannot be loaded.
        /// </summary>
        private void Kaydet(int OdemeTuru, ErpEntityLibrary.RestaurantOdemeTipleri preSelectedOkc = null)
        {
            // KDV is fixed at 1 and is passed as the last argument to every register and device
            // send call. The package transfer ledger rows also use it as the exchange rate, so
            // amounts there are multiplied and divided by 1 and stay unchanged: 250 stays 250.
            Int16 KDV = 1;
            // This is reset on every call so a cancel from an earlier attempt does not carry into
            // this one. The failure path reads it to choose a quiet rollback instead of the
            // printer error message.
            _kaydetIptalEdildi = false;
            // An empty order grid stops the method before any database work, so no document,
            // drawer signal or ticket marker is produced.
            if (gridViewliste.DataRowCount == 0)
            {
                FormMesaj.ShowBox("Hiç Ürün Yok!", FormMesaj.MesajTuru.Hata);
                return;
            }
            // These two carry the e-ticket receipt work out of the using block. They are set only
            // when the e-ticket box is checked and e-tickets are not suppressed, and the receipt
            // call runs after the database context has been disposed.
            int acikAdisyonId = 0;
            bool Yazdir = false;



            // One context serves the whole flow, so the ticket row loaded below is the same
            // tracked instance that is later edited, reloaded and saved. Several SaveChanges calls
            // along the way commit partial progress; there is no single final transaction.
            using (ErpEntityLibrary.Erp_EntitiyEntities db = new Erp_EntitiyEntities())
            {
                // The drawer signal goes to the printer named in FormMenu.ParaCekmeceYaziciAdi
                // before the ticket is loaded. It is therefore sent even when the method later
                // stops with an error. A null or empty printer name skips it.
                if (FormMenu.ParaCekmeceYaziciAdi != null && FormMenu.ParaCekmeceYaziciAdi != "")
                {
                    //Para çekmecesini aç (ESC p)
                    try
                    {
                        // A fixed control string is sent raw to that printer. Any exception is
                        // shown to the user but does not stop the payment flow.
                        RawPrinterHelper.SendStringToPrinter(FormMenu.ParaCekmeceYaziciAdi, $"{"\x1b"}p\0%ɐ");
                    }
                    catch (Exception ex)
                    {
                        FormMesaj.ShowBox("Para Çekmece Açması!\n" + ex.ToString(), FormMesaj.MesajTuru.Hata);
                    }
                }
                // This ends up holding the payment type row used for the payment: the pre-selected
                // one or the one chosen in a picker. It stays null when neither applies. It later
                // decides the collection records, the device serial, RestOdemeTipId and the Inpos
                // order calls.
                RestaurantOdemeTipleri restaurantOdemeTipi = null;
                // This records whether the pre-selected type points at an Inpos device, judged
                // from its ÖKC serial and POS code. It is recomputed after the package picker but
                // is never set for a type chosen in the later card picker.
                bool isInposDevice = preSelectedOkc != null && IsInposDevice(preSelectedOkc.OkcSeriNo, preSelectedOkc.PosKodu);
                // The ticket is loaded again by the id of the form's AktifAdisyon so that every
                // edit goes through this context. A missing row ends the method before any
                // document is created.
                RestaurantAdisyonlar Adisyon = db.RestaurantAdisyonlar.Where(a => a.Id == AktifAdisyon.Id).FirstOrDefault();
                // The manual TSM close flag is read once so the whole call sees one value. That
                // mode suppresses device sends, changes the free payment label, and adds a device
                // note to the document description.
                bool manualTsmCloseActive = _manualInposTsmCloseActive;
                if (Adisyon == null)
                {
                    FormMesaj.ShowBox("Aktif adisyon bulunamadı!", FormMesaj.MesajTuru.Hata);
                    return;
                }
                // In manual TSM close mode, the device serial recorded for that close replaces the
                // ticket's own serial. A blank value leaves the ticket unchanged.
                if (manualTsmCloseActive && !string.IsNullOrWhiteSpace(_manualInposTsmCloseOkcSeriNo))
                {
                    Adisyon.OkcSeriNo = _manualInposTsmCloseOkcSeriNo;
                }

                // A package payment with the package setting on and no pre-selected type asks the
                // user for a kind 5 payment type up front. The transfer account on that type
                // decides whether the ticket can be closed at all.
                if (OdemeTuru == 5 && IsPackagePaymentEnabled() && preSelectedOkc == null)
                {
                    // The picker returns the chosen row id. Zero or less means the user backed
                    // out; this is reported to the caller only through _kaydetIptalEdildi, with no
                    // message.
                    int Restodemetipi = FormRestOdemeKapat.ShowOdemeTipiSec(5);
                    if (Restodemetipi <= 0)
                    {
                        _kaydetIptalEdildi = true;
                        return;
                    }
                    preSelectedOkc = db.RestaurantOdemeTipleri.Where(o => o.Id == Restodemetipi).FirstOrDefault();
                    if (preSelectedOkc == null)
                    {
                        FormMesaj.ShowBox("Seçilen paket ödeme tipi bulunamadı. Adisyon kapatılamaz.", FormMesaj.MesajTuru.Hata);
                        _kaydetIptalEdildi = true;
                        return;
                    }
                    isInposDevice = IsInposDevice(preSelectedOkc.OkcSeriNo, preSelectedOkc.PosKodu);
                }

                // A complimentary table turns the ticket into a hidden document. It also replaces
                // the form's aktifcari with the account from EnsureComplimentaryTableCari when
                // that result is not null. Any exception here is swallowed, so the close continues
                // with the original account and flags.
                try
                {
                    if (IsComplimentaryTable(db, Adisyon.MasaId))
                    {
                        Adisyon.GizliBelge = true;
                        RestaurantMasalar compTable = db.RestaurantMasalar.Where(m => m.Id == Adisyon.MasaId).FirstOrDefault();
                        Cari compCari = EnsureComplimentaryTableCari(db, compTable);
                        if (compCari != null)
                        {
                            aktifcari = compCari;
                        }
                    }
                }
                catch
                {
                }

                // Package payments are checked before a document is created. The payable amount is
                // the sum of Genel over rows that are neither complimentary nor returned, less any
                // positive ticket discount, floored at zero. For example, rows of 100 and 50 with
                // a discount of 30 give 120. A query failure counts as zero.
                if (OdemeTuru == 5)
                {
                    decimal paketOdenebilir = 0;
                    try
                    {
                        paketOdenebilir = db.RestaurantAdisyonDetay.Where(d =>
                            d.AdisyonId == AktifAdisyon.Id &&
                            (d.IkramEdildi != true || d.IkramEdildi == null) &&
                            (d.IadeEdildi != true || d.IadeEdildi == null)
                        ).Sum(d => (decimal?)d.Genel) ?? 0m;

                        if (Adisyon.Indirim.HasValue && Adisyon.Indirim.Value > 0)
                        {
                            paketOdenebilir = paketOdenebilir - Adisyon.Indirim.Value;
                        }
                        if (paketOdenebilir < 0)
                        {
                            paketOdenebilir = 0;
                        }
                    }
                    catch
                    {
                        paketOdenebilir = 0;
                    }

                    // With nothing payable, a package close is allowed only as a transfer of the
                    // complimentary rows. It also needs the chosen type to have a transfer account
                    // code, or no type to be chosen yet.
                    if (paketOdenebilir <= 0)
                    {
                        bool virmanHesabiUygun = preSelectedOkc == null || !string.IsNullOrWhiteSpace(preSelectedOkc.VirmanCariKodu);
                        bool ikramSatiriVar = false;
                        try
                        {
                            // This only checks that at least one complimentary, non-returned row
                            // exists. A query error leaves the flag false, which leads to the
                            // nothing-to-transfer error below.
                            ikramSatiriVar = db.RestaurantAdisyonDetay.Where(d =>
                                d.AdisyonId == AktifAdisyon.Id &&
                                d.IkramEdildi == true &&
                                (d.IadeEdildi != true || d.IadeEdildi == null)
                            ).Select(d => d.Id).Any();
                        }
                        catch
                        {
                            // Sorgu hatasıyla mevcut davranışı bozma.
                        }

                        if (ikramSatiriVar && virmanHesabiUygun)
                        {
                            decimal paketTutar = 0;
                            try
                            {
                                // The transfer amount is the sum of IndirimTutar over
                                // complimentary, non-returned rows, floored at zero. It is stored
                                // in the form field geneltutar before BelgeKaydet runs. A zero
                                // result stops the method with an error.
                                paketTutar = db.RestaurantAdisyonDetay.Where(d =>
                                    d.AdisyonId == AktifAdisyon.Id &&
                                    d.IkramEdildi == true &&
                                    (d.IadeEdildi != true || d.IadeEdildi == null)
                                ).Sum(d => (decimal?)d.IndirimTutar) ?? 0m;
                                if (paketTutar < 0)
                                {
                                    paketTutar = 0;
                                }
                            }
                            catch
                            {
                                paketTutar = 0;
                            }

                            if (paketTutar > 0)
                            {
                                geneltutar = paketTutar;
                            }
                            else
                            {
                                FormMesaj.ShowBox("Paket virmani icin ikram satirlarindan tutar uretilemedi.", FormMesaj.MesajTuru.Hata);
                                return;
                            }
                        }
                        else
                        {
                            // There are two separate errors: complimentary rows exist but the type
                            // has no transfer account, or there is nothing at all to transfer.
                            // Both end the method before a document is created.
                            if (ikramSatiriVar)
                            {
                                FormMesaj.ShowBox("Bu adisyonda ikram/odenmez satir var ancak secili odeme tipinde VirmanCariKodu tanimli degil.", FormMesaj.MesajTuru.Hata);
                            }
                            else
                            {
                                FormMesaj.ShowBox("Paket virmani icin odenebilir tutar 0 olamaz.", FormMesaj.MesajTuru.Hata);
                            }
                            return;
                        }
                    }
                }

                // BelgeId has three meanings. -1 is used for free payment, where no document is
                // created until the dialog is confirmed. A positive value is an id from
                // BelgeKaydet. 0 means BelgeKaydet failed; everything below is then skipped and
                // the method ends without a message from this code.
                int BelgeId = 0;
                if (OdemeTuru == 4)
                {
                    BelgeId = -1;
                }
                else
                {
                    BelgeId = BelgeKaydet(false);
                }
                if (BelgeId != 0)

                {
                    // durum chooses between the success path and the rollback path. odenenTutar
                    // holds this call's split installment; it is added to the ticket's paid total
                    // now and subtracted again if durum ends false.
                    bool durum = false;
                    decimal odenenTutar = 0;
                    // A split payment takes part of the total. The ticket total is the same sum of
                    // unpaid, non-returned rows less the discount, floored at zero. A query
                    // failure leaves it at 0, and then any entered amount is rejected as too
                    // large.
                    if (OdemeTuru == 3) // Parçalı ödeme
                    {
                        // Adisyon tutarını hesapla (indirim dahil)
                        decimal adisyonTutari = 0;
                        try
                        {
                            decimal raw = db.RestaurantAdisyonDetay.Where(d =>
                                d.AdisyonId == AktifAdisyon.Id &&
                                (d.IkramEdildi != true || d.IkramEdildi == null) &&
                                (d.IadeEdildi != true || d.IadeEdildi == null)
                            ).Sum(d => (decimal?)d.Genel) ?? 0m;
                            adisyonTutari = raw;
                            // Adisyon düzeyinde iskonto varsa hesaptan düş
                            if (Adisyon.Indirim.HasValue && Adisyon.Indirim.Value > 0)
                            {
                                adisyonTutari = adisyonTutari - Adisyon.Indirim.Value;
                            }
                            if (adisyonTutari < 0)
                            {
                                adisyonTutari = 0;
                            }
                        }
                        catch { }

                        decimal odemeTutari = 0;
                        // With a pre-selected type, the installment is the cash amount already
                        // stored on the ticket. Otherwise the user types it in, with the total
                        // shown. An amount of zero or less, or one above the total, stops the
                        // method.
                        if (preSelectedOkc != null)
                        {
                            // Ödeme tipi seçiliyse adisyondaki nakit tutarı kullan
                            odemeTutari = Adisyon.OdemeTutariNakit ?? 0m;
                        }
                        else
                        {
                            // Serbest tutar sor
                            odemeTutari = FormMiktarDegistir.ShowBoxDecimal($"Toplam Tutar: {adisyonTutari:N2} TL\n\nÖdeme Tutarını Giriniz:", true);
                        }

                        // İptal edilmişse çık
                        if (odemeTutari <= 0)
                        {
                            FormMesaj.ShowBox("Geçersiz tutar!", FormMesaj.MesajTuru.Hata);
                            return;
                        }

                        // Girilen tutar toplamdan fazla olamaz
                        if (odemeTutari > adisyonTutari)
                        {
                            FormMesaj.ShowBox("Ödeme tutarı toplam tutardan fazla olamaz!", FormMesaj.MesajTuru.Hata);
                            return;
                        }

                        // Ödeme tutarını geçici olarak kaydet
                        odenenTutar = odemeTutari;

                        // Parçalı ödeme için belgeyi açık bırak, adisyonu kapatma
                        Adisyon.Kapatildi = false;
                        // The installment is added to the paid total, which is saved below while
                        // the ticket stays open. For example, an earlier 40 plus 30 now gives 70.
                        // The failure path subtracts it again.
                        Adisyon.OdemeTutari = (Adisyon.OdemeTutari ?? 0) + odenenTutar;
                    }
                    else if (OdemeTuru != 4)
                    {
                        // Every kind other than split and free payment starts with a paid total of
                        // 0 and an open ticket. The close step later writes the document total
                        // into it.
                        Adisyon.Kapatildi = false;
                        Adisyon.OdemeTutari = 0;
                    }

                    // Adisyonu bekleme durumuna al
                    if (OdemeTuru != 4)
                    {
                        // This exact text marks the ticket as being paid. The cancel path releases
                        // the ticket only when the stored name still equals it, so the two strings
                        // must stay identical. Free payment skips the marker.
                        Adisyon.AdisyonKapatanKullaniciAdi = "Ödeme Alınıyor..";
                        db.SaveChanges();
                    }

                    // Free payment works out what is still owed: the total of unpaid rows less the
                    // discount, minus what the ticket has already been paid. With a total of 120
                    // and 120 already paid, the ticket counts as fully paid and durum becomes true
                    // without opening the dialog.
                    if (OdemeTuru == 4)
                    {
                        decimal odenmezTutar = 0;
                        try
                        {
                            odenmezTutar = db.RestaurantAdisyonDetay.Where(d =>
                                d.AdisyonId == AktifAdisyon.Id &&
                                (d.IkramEdildi != true || d.IkramEdildi == null) &&
                                (d.IadeEdildi != true || d.IadeEdildi == null)
                            ).Sum(d => (decimal?)d.Genel) ?? 0m;
                            if (Adisyon.Indirim.HasValue && Adisyon.Indirim.Value > 0)
                            {
                                odenmezTutar = odenmezTutar - Adisyon.Indirim.Value;
                            }
                            if (odenmezTutar < 0)
                            {
                                odenmezTutar = 0;
                            }
                        }
                        catch { }

                        decimal odunenSoFar = Adisyon.OdemeTutari ?? 0;
                        decimal kalanOdenmezTutar = odenmezTutar - odunenSoFar;
                        if (kalanOdenmezTutar <= 0)
                        {
                            FormMesaj.ShowBox("Adisyon zaten tamamen ödenmiş!", FormMesaj.MesajTuru.Ok);
                            durum = true;
                        }
                        else
                        {
                            try
                            {
                                // The dialog starts as a new payment with no document, for this
                                // ticket and the full total. Its device fields are filled only in
                                // manual TSM close mode with a pre-selected type.
                                FormOdemeDuzeltme formOdemeDuzeltme = new FormOdemeDuzeltme();
                                formOdemeDuzeltme.GelenBelgeId = -1; // Yeni ödeme
                                formOdemeDuzeltme.GelenAdisyonId = AktifAdisyon.Id;
                                formOdemeDuzeltme.GelenToplamTutar = odenmezTutar;
                                if (manualTsmCloseActive && preSelectedOkc != null)
                                {
                                    formOdemeDuzeltme.PreselectedPosKodu = preSelectedOkc.PosKodu;
                                    formOdemeDuzeltme.PreselectedOkcSeriNo = preSelectedOkc.OkcSeriNo;
                                }

                                // Closing the dialog without OK leaves durum false. Because the
                                // kind is 4, the failure path then treats it as a quiet cancel.
                                if (formOdemeDuzeltme.ShowDialog() == DialogResult.OK)
                                {
                                    int selectedCariId = formOdemeDuzeltme.SecilenCariId;
                                    // On OK the document is created now, for the account chosen in
                                    // the dialog. A non-positive id shows an error and leaves
                                    // durum false.
                                    BelgeId = BelgeKaydet(false, selectedCariId);
                                    if (BelgeId > 0)
                                    {
                                        Belgeler currentBelge = db.Belgeler.Where(fis => fis.BelgeId == BelgeId).FirstOrDefault();
                                        if (currentBelge != null)
                                        {
                                            currentBelge.AdisyonId = Adisyon.Id;
                                            // Ödemeler oluşturulan belgeye kaydedilir.
                                            formOdemeDuzeltme.GelenBelgeId = BelgeId;
                                            // The dialog's payments are written against the new
                                            // document once that document has been linked to this
                                            // ticket.
                                            formOdemeDuzeltme.OdemeleriKaydet();

                                            // Adisyonu final durumuna getir ama ödemeleri düzenlenmiş haliyle kabul et
                                            RestaurantAdisyonlar finalAdisyon = db.RestaurantAdisyonlar.Where(a => a.Id == AktifAdisyon.Id).FirstOrDefault();
                                            // Within one context the query returns the same
                                            // tracked instance as Adisyon. Reload replaces its
                                            // values with the database row, so the sum below reads
                                            // the stored payment amounts rather than values held
                                            // in memory.
                                            if (finalAdisyon != null) db.Entry(finalAdisyon).Reload();
                                            decimal finalTutar = 0;
                                            if (finalAdisyon != null)
                                            {
                                                // The stored cash, card and other amounts are added
                                                // together; 50 cash and 70 card give 120. A sum of
                                                // zero means no payment line was stored. The
                                                // document is then rolled back, BelgeId goes back to
                                                // 0 and the ticket stays open.
                                                finalTutar = (finalAdisyon.OdemeTutariNakit ?? 0) + (finalAdisyon.OdemeTutariKart ?? 0) + (finalAdisyon.OdemeTutariDiger ?? 0);
                                            }
                                            if (finalTutar <= 0)
                                            {
                                                RollbackBelgeOnIptal(BelgeId);
                                                BelgeId = 0;
                                                FormMesaj.ShowBox("Serbest odeme kaydi olusmadi. En az bir odeme satiri olmadan adisyon kapatilamaz.", FormMesaj.MesajTuru.Hata);
                                                durum = false;
                                            }
                                            else if (finalAdisyon != null)
                                            {
                                                durum = true;
                                                finalAdisyon.Kapatildi = true;
                                                finalAdisyon.KapanisZaman = DateTime.Now;
                                                finalAdisyon.AdisyonKapatanKullaniciAdi = FormMenu.AktifKullanici.AdiSoyadi;
                                                finalAdisyon.AdisyonKapatanKullaniciIId = FormMenu.AktifKullanici.ID;
                                                // A confirmed free payment closes the ticket here
                                                // with close type 4. In manual TSM close mode the
                                                // label reads as mixed payment and the TSM device
                                                // serial is written.
                                                finalAdisyon.KapanisOdemeTipi = 4; // Serbest Ödeme
                                                finalAdisyon.KapanisOdemeTipiAdi = manualTsmCloseActive ? "Karma Ödeme" : "Serbest Ödeme";
                                                if (manualTsmCloseActive && !string.IsNullOrWhiteSpace(_manualInposTsmCloseOkcSeriNo))
                                                {
                                                    finalAdisyon.OkcSeriNo = _manualInposTsmCloseOkcSeriNo;
                                                }

                                                db.SaveChanges();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        FormMesaj.ShowBox("Belge kaydedilemedi!", FormMesaj.MesajTuru.Hata);
                                        durum = false;
                                    }
                                }
                                else
                                {
                                    durum = false;
                                }
                            }
                            catch (Exception exOdeme)
                            {
                                FormMesaj.ShowBox("Ödeme düzeltme ekranı açılırken hata: " + exOdeme.Message, FormMesaj.MesajTuru.Hata);
                                durum = false;
                            }
                        }
                    }
                    else if (FormMenu.YazarKasaPosAktif == true)
                    {
                        // With the cash register integration on, the document is sent to the
                        // register only when its total is above zero. A zero or null total skips
                        // the register with a message but sets durum true, so the ticket still
                        // closes.
                        Belgeler belge2 = db.Belgeler.Where(fis => fis.BelgeId == BelgeId).FirstOrDefault();
                        var toplamTutar2 = belge2.GenelToplam;
                        if (toplamTutar2 > 0 && toplamTutar2 != null)
                        {
                            string Efat = null;
                            // When the invoice box is checked, a new e-invoice number is made and
                            // the tax number from the form is sent along. Cash passes true as the
                            // second argument, while card and split pass false. Kinds other than
                            // 1, 2 and 3 make no call here and leave durum false.
                            if (checkEditFatura.Checked == true)
                            {
                                Efat = EfaturaNoOlustur();
                                if (OdemeTuru == 1)
                                {
                                    durum = YazarkasasGonder(BelgeId, true, true, textEditVkNoTck.Text, Efat,KDV);
                                }
                                else if (OdemeTuru == 2)
                                {
                                    durum = YazarkasasGonder(BelgeId, false, true, textEditVkNoTck.Text, Efat,KDV);
                                }
                                else if (OdemeTuru == 3)  // Parçalı Ödeme
                                {
                                    durum = YazarkasasGonder(BelgeId, false, true, textEditVkNoTck.Text, Efat,KDV);
                                }
                            }
                            else
                            {
                                if (OdemeTuru == 1)
                                {
                                    durum = YazarkasasGonder(BelgeId, true, false, "", "",KDV);
                                }
                                else if (OdemeTuru == 2)
                                {
                                    durum = YazarkasasGonder(BelgeId, false, false, "", "",KDV);
                                }
                                else if (OdemeTuru == 3)  // Parçalı Ödeme
                                {
                                    durum = YazarkasasGonder(BelgeId, false, false, "", "",KDV);
                                }
                            }


                        }
                        else
                        {
                            FormMesaj.ShowBox("Yazar Kasa Gönderilemez Hesap Sıfır!", FormMesaj.MesajTuru.Bilinmeyen);
                            durum = true;
                        }
                    }
                    else
                    {
                        // Without the register, a device is demanded when no type is pre-selected
                        // and ShouldRequireInposDeviceSelection requires one for this kind.
                        bool requiredDevice = preSelectedOkc == null && ShouldRequireInposDeviceSelection(OdemeTuru);

                        // A pre-selected type is used as it is. The payment goes to its device
                        // only when manual TSM close mode is off and
                        // ShouldSendPaymentToSelectedDevice agrees. Otherwise durum is true and
                        // the ticket closes without a device call.
                        if (preSelectedOkc != null)
                        {
                            // ODME Tipi üzerinden gelen OKC/POS cihazı - doğrudan gönder
                            restaurantOdemeTipi = preSelectedOkc;
                            requiredDevice = false;
                            if (!manualTsmCloseActive && ShouldSendPaymentToSelectedDevice(restaurantOdemeTipi))
                            {
                                if (checkEditFatura.Checked)
                                {
                                    string eq = EfaturaNoOlustur();
                                    durum = SendSelectedDevicePayment(
                                        BelgeId,
                                        OdemeTuru,
                                        restaurantOdemeTipi,
                                        true,
                                        textEditVkNoTck.Text,
                                        eq,
                                        KDV);
                                }
                                else
                                {
                                    durum = SendSelectedDevicePayment(BelgeId, OdemeTuru, restaurantOdemeTipi, false, string.Empty, string.Empty, KDV);
                                }
                            }
                            else
                            {
                                // Cihaza gönderim gerekmiyorsa veya TSM manuel kapatma aktifse
                                // belge doğrudan kapatılır
                                durum = true;
                            }
                        }
                        else if ((OdemeTuru == 2) || (OdemeTuru == 5 && IsPackagePaymentEnabled()) || (requiredDevice))
                        {
                            // A picker opens for card, for package with the setting on, or when a
                            // device is required. Package lists kind 5 types; every other case
                            // lists kind 2 types. If none are configured, a required device is an
                            // error and any other case closes without a device.
                            int selectorOdemeTipi = OdemeTuru == 5 ? 5 : 2;
                            if (db.RestaurantOdemeTipleri.Where(k => k.OdemeTipi == selectorOdemeTipi).Count() > 0)
                            {
                                int Restodemetipi = FormRestOdemeKapat.ShowOdemeTipiSec(selectorOdemeTipi);
                                // A chosen row is sent to its device under the same conditions as
                                // a pre-selected one. Cancelling the picker raises
                                // _kaydetIptalEdildi, so the failure path rolls back quietly.
                                if (Restodemetipi > 0)
                                {
                                    restaurantOdemeTipi = db.RestaurantOdemeTipleri.Where(o => o.Id == Restodemetipi).FirstOrDefault();
                                    if (restaurantOdemeTipi != null && !manualTsmCloseActive && ShouldSendPaymentToSelectedDevice(restaurantOdemeTipi))
                                    {
                                        if (checkEditFatura.Checked)
                                        {
                                            string eq = EfaturaNoOlustur();
                                            durum = SendSelectedDevicePayment(
                                                BelgeId,
                                                OdemeTuru,
                                                restaurantOdemeTipi,
                                                true,
                                                textEditVkNoTck.Text,
                                                eq,
                                                KDV);
                                        }
                                        else
                                        {
                                            durum = SendSelectedDevicePayment(BelgeId, OdemeTuru, restaurantOdemeTipi, false, string.Empty, string.Empty, KDV);
                                        }
                                    }
                                    else
                                    {
                                        durum = true;
                                    }
                                }
                                else
                                {
                                    _kaydetIptalEdildi = true;
                                    durum = false;
                                }
                            }
                            else if (requiredDevice)
                            {
                                FormMesaj.ShowBox("Inpos aktifken ÖKC/Pos cihaz seçimi zorunludur.", FormMesaj.MesajTuru.Hata);
                                durum = false;
                            }
                            else
                            {
                                durum = true;
                            }
                        }
                        else
                        {
                            // Cash and split payments without a register or a device need no
                            // outside confirmation.
                            durum = true;
                        }
                    }

                    // From here the payment is confirmed. The ticket is closed and linked to the
                    // document, and for some kinds the payment is recorded in cash, card or
                    // account ledgers. Any exception shows the full error and ends the method, and
                    // changes already saved stay in place.
                    if (durum == true)
                    {
                        try
                        {
                            // POS cihazı işlemleri tamamlandı - şimdi adisyonu kapat
                            Belgeler belge = null;
                            // The document row is loaded only for a positive id. Free payment with
                            // nothing left to pay keeps BelgeId at -1, so belge stays null there.
                            if (BelgeId > 0)
                            {
                                belge = db.Belgeler.Where(fis => fis.BelgeId == BelgeId).FirstOrDefault();
                            }

                            // This path applies when ShouldFinalizeInposCloseViaOrderHook holds
                            // and manual mode is off. The ticket only gets the device serial and
                            // the document link, the menu form is asked to refresh, and this form
                            // closes. No collection records or close fields are written on this
                            // path.
                            if (!manualTsmCloseActive && ShouldFinalizeInposCloseViaOrderHook(restaurantOdemeTipi)
                                && Adisyon != null)
                            {
                                if (restaurantOdemeTipi != null && !String.IsNullOrWhiteSpace(restaurantOdemeTipi.OkcSeriNo))
                                {
                                    Adisyon.OkcSeriNo = restaurantOdemeTipi.OkcSeriNo;
                                }

                                if (belge != null && belge.AdisyonId != Adisyon.Id)
                                {
                                    belge.AdisyonId = Adisyon.Id;
                                }

                                db.SaveChanges();
                                ((FormRestaurantAdisyonMenu)Application.OpenForms["FormRestaurantAdisyonMenu"])?.RequestExternalRefresh();
                                this.Close();
                                return;
                            }

                            // These are the amounts paid per bucket, filled only for Inpos
                            // devices. finalCloseType starts as the requested kind and is replaced
                            // by whichever buckets actually received money.
                            decimal cashPaidAmount = 0;
                            decimal cardPaidAmount = 0;
                            decimal moneyTransferPaidAmount = 0;
                            int finalCloseType = OdemeTuru;
                            List<OrderPaymentApiResponse> inposPayments = null;

                            if (isInposDevice && OdemeTuru != 5 && OdemeTuru != 4 && belge != null)
                            {
                                decimal totalToClose = belge.GenelToplam ?? 0m;
                                // The three buckets are filled from the payments that
                                // GetEffectiveInposPayments returns for the last Inpos response,
                                // summed by the cash, card and transfer type checks.
                                inposPayments = GetEffectiveInposPayments(_lastInposPayments);
                                cashPaidAmount = inposPayments
                                    .Where(p => IsInposCashPaymentType(p.Type))
                                    .Sum(p => p.Amount);
                                cardPaidAmount = inposPayments
                                    .Where(p => IsInposCardPaymentType(p.Type))
                                    .Sum(p => p.Amount);
                                moneyTransferPaidAmount = inposPayments
                                    .Where(p => IsInposMoneyTransferPaymentType(p.Type))
                                    .Sum(p => p.Amount);

                                // If all three buckets are zero, the full document total goes into
                                // one of them. In manual TSM mode the requested kind picks cash or
                                // card. Otherwise it goes to cash only when the chosen type's kind
                                // is 1, and to card in every other case, including a null type.
                                if (cashPaidAmount <= 0 && cardPaidAmount <= 0 && moneyTransferPaidAmount <= 0)
                                {
                                    if (manualTsmCloseActive && OdemeTuru == 1)
                                    {
                                        cashPaidAmount = totalToClose;
                                    }
                                    else if (manualTsmCloseActive && OdemeTuru == 2)
                                    {
                                        cardPaidAmount = totalToClose;
                                    }
                                    else
                                    {
                                        if (restaurantOdemeTipi != null && restaurantOdemeTipi.OdemeTipi == 1)
                                        {
                                            cashPaidAmount = totalToClose;
                                        }
                                        else
                                        {
                                            cardPaidAmount = totalToClose;
                                        }
                                    }
                                }

                                // More than one non-zero bucket gives a split close (3). A single
                                // bucket maps to cash 1, card 2 or transfer 6, and no bucket falls
                                // back to card. For example, 50 cash and 70 card give 3, while 100
                                // by transfer alone gives 6.
                                int paidBucketCount =
                                    (cashPaidAmount > 0 ? 1 : 0) +
                                    (cardPaidAmount > 0 ? 1 : 0) +
                                    (moneyTransferPaidAmount > 0 ? 1 : 0);
                                if (paidBucketCount > 1) finalCloseType = 3;
                                else if (cashPaidAmount > 0) finalCloseType = 1;
                                else if (cardPaidAmount > 0) finalCloseType = 2;
                                else if (moneyTransferPaidAmount > 0) finalCloseType = 6; // Havale/EFT
                                else finalCloseType = 2;

                                // When the device returned payment lines, their breakdown text is
                                // shown once, before the records are written.
                                if (inposPayments != null && inposPayments.Count > 0)
                                {
                                    string paymentSummary = BuildInposPaymentBreakdownText(
                                        inposPayments,
                                        cashPaidAmount,
                                        cardPaidAmount,
                                        moneyTransferPaidAmount);

                                    if (!string.IsNullOrWhiteSpace(paymentSummary))
                                    {
                                        FormMesaj.ShowBox(paymentSummary, FormMesaj.MesajTuru.Bilinmeyen);
                                    }
                                }
                            }

                            // Inpos closes write a cash record for the cash bucket and card
                            // records built from the device lines. Plain card and plain cash each
                            // write one record for the full document total. Package payment goes
                            // to the transfer posting below, and free payment writes nothing here.
                            if (isInposDevice && OdemeTuru != 5 && OdemeTuru != 4)
                            {
                                CreateRestaurantCashCollection(db, belge, Adisyon, cashPaidAmount);
                                CreateRestaurantInposCardCollections(db, belge, Adisyon, inposPayments, cardPaidAmount, restaurantOdemeTipi);
                            }
                            else if (OdemeTuru == 2)
                            {
                                // The card record uses the type chosen in the picker, which is
                                // null when no picker ran and nothing was pre-selected.
                                CreateRestaurantCardCollection(db, belge, Adisyon, belge.GenelToplam ?? 0m, restaurantOdemeTipi);
                            }
                            else if (OdemeTuru == 1)
                            {
                                CreateRestaurantCashCollection(db, belge, Adisyon, belge.GenelToplam ?? 0m);
                            }
                            else if (OdemeTuru == 5)
                            {
                                // This check repeats the one before payment because the picker can
                                // return a payment type without a transfer account code. In that
                                // case the document is rolled back, the "Ödeme Alınıyor.." marker
                                // is cleared, and the method returns.
                                if (restaurantOdemeTipi == null || String.IsNullOrWhiteSpace(restaurantOdemeTipi.VirmanCariKodu))
                                {
                                    FormMesaj.ShowBox("Paket virmani icin odeme tipinde Virman Cari Kodu tanimli olmali.", FormMesaj.MesajTuru.Hata);
                                    RollbackBelgeOnIptal(BelgeId);
                                    Adisyon.AdisyonKapatanKullaniciAdi = null;
                                    db.SaveChanges();
                                    return;
                                }

                                // The package transfer posts one voucher and two account
                                // movements: the document's account is credited and the transfer
                                // account is debited by the document total. A zero total writes
                                // nothing, and the close still goes on.
                                if (restaurantOdemeTipi != null && restaurantOdemeTipi.OdemeTipi == 5
                                    && restaurantOdemeTipi.VirmanCariKodu != null)
                                {
                                    // The transfer account is looked up by the type's code within
                                    // the active company. If nothing matches, no voucher is
                                    // written.
                                    Cari virmanCari = db.Cariler.Where(vcari => vcari.Kodu == restaurantOdemeTipi.VirmanCariKodu && vcari.SirketKodu == FormMenu.SirketNo).FirstOrDefault();
                                    if (virmanCari != null)
                                    {
                                        // The next voucher number is read now, but the counter is
                                        // advanced only after the voucher has been saved, so a
                                        // failed save does not use up a number.
                                        string cariFisNo = Erp.YeniKayitNumarasiGetir(Erp.Modul.Cari, (Int32)91);

                                        CariHareketFisleri cariFis = new CariHareketFisleri();
                                        cariFis.Aciklama = "Restaurant Paket Virman " + belge.No + " Nolu Restaurant Fişi";
                                        cariFis.Durumu = 0;
                                        cariFis.No = cariFisNo;
                                        cariFis.SirketKodu = FormMenu.SirketNo;

                                        if (belge != null)
                                        {
                                            cariFis.Tarih = belge.Tarih;
                                        }
                                        else
                                        {
                                            cariFis.Tarih = DateTime.Now;
                                        }

                                        cariFis.Turu = Convert.ToInt16(91); // Tahsilat
                                        decimal tutar = (belge == null ? 0 : (belge.GenelToplam ?? 0));
                                        if (tutar > 0)
                                        {
                                            cariFis.Tutar = tutar;
                                            cariFis.BelgeNo = "Restaurant";
                                            cariFis.BolumKodu = FormMenu.BolumNo;
                                            cariFis.EklemeZamani = DateTime.Now;
                                            cariFis.EkleyenKullaniciAdiSoyadi = FormMenu.AktifKullanici.AdiSoyadi;
                                            cariFis.EkleyenKullaniciId = FormMenu.AktifKullanici.ID;

                                            db.CariHareketFisleri.Add(cariFis);
                                            // Saving first gives the voucher its database id. Both
                                            // movements use that id as HareketBelgeId, and the
                                            // rollback path finds them again by that id and module
                                            // 2.
                                            db.SaveChanges();
                                            Erp.YeniKayitNumaraArtir(Erp.Modul.Cari, (Int32)91);

                                            if (belge != null)
                                            {
                                                // The document's account is set on the tracked
                                                // voucher after its first save. It reaches the
                                                // database with the next SaveChanges.
                                                cariFis.CariId = belge.CariId;
                                                // This is the credit side for the document's
                                                // account. With a total of 250 and a rate of 1:
                                                // Alacak 250, Borc 0, Tutar 250, DovizTutar 250 and
                                                // AcikTutar 250.
                                                CariHareketleri hareket = new CariHareketleri();
                                                hareket.Aciklama = Erp.CariFisi_Turu_SozelGetir(cariFis.Turu.Value);
                                                hareket.BolumKodu = cariFis.BolumKodu;
                                                hareket.CariId = cariFis.CariId;
                                                hareket.HareketBelgeId = cariFis.ID;
                                                hareket.HareketModul = 2;
                                                hareket.SirketKodu = FormMenu.SirketNo;
                                                hareket.BelgeNo = "Adisyon-" + Adisyon.Id.ToString();
                                                hareket.No = cariFis.No;
                                                hareket.KayitTarihi = DateTime.Now;
                                                hareket.Tarih = cariFis.Tarih;
                                                hareket.PlasiyerId = cariFis.PlasiyerId;
                                                hareket.DovizKuru = KDV;
                                                hareket.Turu = Convert.ToInt16(91); // Tahsilat
                                                hareket.GirisCikisKodu = 1; // Alacak
                                                hareket.Borc = 0;
                                                hareket.Alacak = tutar * hareket.DovizKuru;
                                                hareket.Tutar = tutar * hareket.DovizKuru;
                                                hareket.DovizTuru = 1; // Yerel
                                                hareket.DovizTutar = tutar / hareket.DovizKuru;
                                                hareket.AcikTutar = hareket.Alacak;
                                                db.CariHareketleri.Add(hareket);

                                                //Virmane gidecek cari için
                                                CariHareketleri hareket2 = new CariHareketleri();
                                                // This is the debit side for the transfer account
                                                // and mirrors the row above. With 250 it gets Borc
                                                // 250, Alacak 0 and AcikTutar 250, with the same
                                                // voucher number and ticket reference.
                                                hareket2.Aciklama = Erp.CariFisi_Turu_SozelGetir(cariFis.Turu.Value);
                                                hareket2.BolumKodu = cariFis.BolumKodu;
                                                hareket2.CariId = virmanCari.CariId;
                                                hareket2.HareketBelgeId = cariFis.ID;
                                                hareket2.HareketModul = 2;
                                                hareket2.SirketKodu = FormMenu.SirketNo;
                                                hareket2.BelgeNo = "Adisyon-" + Adisyon.Id.ToString();
                                                hareket2.No = cariFis.No;
                                                hareket2.KayitTarihi = DateTime.Now;
                                                hareket2.Tarih = cariFis.Tarih;
                                                hareket2.PlasiyerId = cariFis.PlasiyerId;
                                                hareket2.DovizKuru = KDV;
                                                hareket2.Turu = Convert.ToInt16(91); // Tahsilat
                                                hareket2.GirisCikisKodu = -1; // Borç
                                                hareket2.Borc = tutar * hareket2.DovizKuru;
                                                hareket2.Alacak = 0;
                                                hareket2.Tutar = tutar * hareket2.DovizKuru;
                                                hareket2.DovizTuru = 1; // Yerel
                                                hareket2.DovizTutar = tutar / hareket.DovizKuru;
                                                hareket2.AcikTutar = hareket2.Borc;
                                                db.CariHareketleri.Add(hareket2);

                                                // Both movements and the voucher's account are
                                                // committed together here.
                                                db.SaveChanges();
                                            }
                                        }


                                    }
                                }
                            }

                            // Adisyon kapatma işlemi
                            if (Adisyon != null)
                            {
                                try
                                {
                                    // The close is logged with the table name, ticket id, document
                                    // total and, when set, the guest count. A failure while
                                    // logging is ignored.
                                    string odenenMasa = "";
                                    if (Adisyon.MasaId.HasValue)
                                    {
                                        RestaurantMasalar masa = db.RestaurantMasalar.Where(m => m.Id == Adisyon.MasaId.Value).FirstOrDefault();
                                        if (masa != null)
                                        {
                                            odenenMasa = masa.Adi;
                                        }
                                    }

                                    string logTitle = "Restaurant Adisyon Kapatıldı";
                                    string logMesaj = $"Masa: {odenenMasa}, Adisyon No: {Adisyon.Id}, Ödeme Tutarı: {belge.GenelToplam:N2}";
                                    if (Adisyon.KisiSayisi.HasValue)
                                    {
                                        logMesaj = logMesaj + $", Kişi Sayısı: {Adisyon.KisiSayisi.Value}";
                                    }

                                    Erp.LogEkle(logTitle, logMesaj, (int)Erp.LogEkeyen.RestaurantAdisyon, (int)Erp.LogKayitTipi.Ekle, Adisyon.Id, false, true, false);
                                }
                                catch
                                {
                                    // Loglama hatası ödeme/kapatma akışını bozmamalı
                                }

                                if (OdemeTuru == 3) // Parçalı ödeme
                                {
                                    // Kalan tutarı kontrol et
                                    decimal toplamTutar = belge.GenelToplam.Value;
                                    // For split payments the ticket closes only when the
                                    // accumulated paid total reaches the document total. A total
                                    // of 120 with 70 paid leaves 50 and the ticket stays open.
                                    // With 120 paid it closes, and the document total is written
                                    // as the paid amount.
                                    decimal kalanTutar = toplamTutar - (Adisyon.OdemeTutari ?? 0);

                                    // Eğer kalan tutar sıfır veya negatifse (full ödeme yapıldı), adisyonu kapat
                                    if (kalanTutar <= 0)
                                    {
                                        Adisyon.Kapatildi = true;
                                        Adisyon.KapanisZaman = DateTime.Now;
                                        Adisyon.AdisyonKapatanKullaniciAdi = FormMenu.AktifKullanici.AdiSoyadi;
                                        Adisyon.AdisyonKapatanKullaniciIId = FormMenu.AktifKullanici.ID;
                                        Adisyon.OdemeTutari = belge.GenelToplam; // Toplam ödenen tutar

                                        FormMesaj.ShowBox($"Ödeme alındı!\nÖdenen: {odenenTutar:N2} TL\nAdisyon kapatıldı.", FormMesaj.MesajTuru.Ok);
                                    }
                                    else
                                    {
                                        // Henüz tam ödenmedi, adisyon açık kalacak
                                        Adisyon.Kapatildi = false;

                                        FormMesaj.ShowBox($"Ödeme alındı!\nÖdenen: {odenenTutar:N2} TL\nKalan Tutar: {kalanTutar:N2} TL", FormMesaj.MesajTuru.Ok);
                                    }
                                }
                                else if (OdemeTuru != 4)
                                {
                                    // Every kind other than split and free payment closes here at
                                    // once, with the document total as the paid amount. Free
                                    // payment keeps what the dialog stored.
                                    Adisyon.Kapatildi = true;
                                    Adisyon.KapanisZaman = DateTime.Now;
                                    Adisyon.AdisyonKapatanKullaniciAdi = FormMenu.AktifKullanici.AdiSoyadi;
                                    Adisyon.AdisyonKapatanKullaniciIId = FormMenu.AktifKullanici.ID;
                                    Adisyon.OdemeTutari = belge.GenelToplam;
                                }
                                //Belgelere adisyon no yaz
                                Belgeler belgeuptade = db.Belgeler.Where(fis => fis.BelgeId == BelgeId).FirstOrDefault();
                                // The document is read again and stamped with ticket data: a new
                                // upper-case e-ticket session id, the ticket link, and the ticket
                                // id as document number. A fixed set of zero or false values is
                                // written for fields that do not apply to a restaurant sale.
                                Adisyon.EAdisyonSession = Guid.NewGuid().ToString().ToUpperInvariant();
                                belgeuptade.AdisyonId = Adisyon.Id;
                                belgeuptade.BorsaTescilUcretTutari = 0;
                                belgeuptade.MeraFonuTutari = 0;
                                // In manual TSM close mode the description records the device
                                // serial and status. Otherwise any existing description is
                                // cleared.
                                belgeuptade.Aciklama = manualTsmCloseActive
                                    ? "TSM manuel çift taraflı kapatma. Cihaz: " + _manualInposTsmCloseOkcSeriNo + " Durum: " + _manualInposTsmCloseStatus
                                    : "";
                                belgeuptade.CariSubeId = 0;
                                belgeuptade.Pesin = true;
                                belgeuptade.GenelIsk1 = 0;
                                belgeuptade.TevfikatTutar = 0;
                                belgeuptade.BankaId = 0;
                                belgeuptade.BankaHareketId = 0;
                                belgeuptade.PersonelId = 0;
                                belgeuptade.Banka = false;
                                belgeuptade.Personel = false;
                                belgeuptade.PersonelFisId = 0;
                                belgeuptade.PersonelHareketId = 0;
                                belgeuptade.Efatura = false;
                                belgeuptade.Eirsaliye = false;
                                belgeuptade.EFaturaTipi = 0;
                                belgeuptade.IrsaliyeYerineGecer = true;
                                belgeuptade.DisTicaret = false;
                                belgeuptade.EkKdv = 0;
                                belgeuptade.IhracKayitliKdv = 0;
                                belgeuptade.GvStopajTutari = 0;
                                belgeuptade.SgkPrimKesintisiTutari = 0;
                                belgeuptade.TuccarPlasiyerFaturasi = false;
                                belgeuptade.DovizliNavlunTutari = 0;
                                belgeuptade.DovizliSigortaTutari = 0;
                                belgeuptade.NavlunTutari = 0;
                                belgeuptade.SigortaTutari = 0;
                                belgeuptade.OdemePlanlandi = false;
                                belgeuptade.Emanet = false;
                                belgeuptade.EmanetStokEtkisi = -1;
                                belgeuptade.Maliyet = 0;
                                belgeuptade.KarZarar = 0;
                                belgeuptade.YuvarlamaTutari = 0;
                                belgeuptade.KomisyonKdvOrani = 0;
                                belgeuptade.KomisyonKdvTutari = 0;
                                belgeuptade.KomisyonOrani = 0;
                                belgeuptade.KomisyonTutari = 0;
                                belgeuptade.BelgeNo = Adisyon.Id.ToString();
                                // The hidden flag is copied from the ticket inside a try, so a
                                // failure here does not stop the rest of the document update.
                                try
                                {
                                    belgeuptade.GizliBelge = false;
                                    belgeuptade.GizliBelge = Adisyon.GizliBelge;
                                }
                                catch
                                {
                                    // Eski şemalarda bozmadan geç
                                }
                                Adisyon.KapanisBelgeId = belgeuptade.BelgeId;
                                Adisyon.GibeGonderildi = false;
                                // Hidden tickets get no e-ticket handling. For the others, when
                                // ShouldSuppressEAdisyonForOdenmez holds, the e-ticket number and
                                // session are cleared and the document is marked as not an
                                // e-ticket. Otherwise, for companies that use e-tickets, an
                                // e-ticket number is settled on.
                                bool suppressEAdisyon = ShouldSuppressEAdisyonForOdenmez(db, Adisyon.Id);
                                if (Adisyon.GizliBelge != true)
                                {
                                    Adisyon.GizliBelge = false;
                                    if (suppressEAdisyon)
                                    {
                                        Adisyon.EAdsiyonNo = null;
                                        Adisyon.EAdisyonSession = null;
                                        belgeuptade.EAdisyon = false;
                                        belgeuptade.GibeGonderildi = false;
                                    }
                                    else if (FormMenu.AktifSirket.EAdisyonKullanicisi == true)
                                    {
                                        // An empty e-ticket number takes the document's own number
                                        // when that number exists and differs from the ticket id.
                                        // Otherwise the next number of series 15 is drawn, the
                                        // counter is advanced and the document is renamed. An
                                        // existing number is copied onto the document, so a
                                        // repeated close keeps the same number.
                                        if (String.IsNullOrEmpty(Adisyon.EAdsiyonNo))
                                        {
                                            if (!string.IsNullOrEmpty(belgeuptade.No) && belgeuptade.No != Adisyon.Id.ToString())
                                            {
                                                Adisyon.EAdsiyonNo = belgeuptade.No;
                                            }
                                            else
                                            {
                                                Adisyon.EAdsiyonNo = Erp.YeniKayitNumarasiGetir(Erp.Modul.Efatura, 15);
                                                Erp.YeniKayitNumaraArtir(Erp.Modul.Efatura, 15);
                                                belgeuptade.No = Adisyon.EAdsiyonNo;
                                            }
                                        }
                                        else
                                        {
                                            belgeuptade.No = Adisyon.EAdsiyonNo;
                                        }
                                        belgeuptade.EAdisyon = true;
                                        belgeuptade.GibeGonderildi = false;
                                    }
                                }
                                // The close type decides how the paid total is split into cash,
                                // card and other amounts, and which device serial is kept.
                                Adisyon.KapanisOdemeTipi = finalCloseType;
                                if (restaurantOdemeTipi != null)
                                {
                                    Adisyon.RestOdemeTipId = restaurantOdemeTipi.Id;
                                }
                                if (finalCloseType == 1) // Nakit
                                {
                                    Adisyon.KapanisOdemeTipiAdi = "Nakit";
                                    // A cash close puts the whole paid total into the cash amount.
                                    // The device serial is written only for Inpos types.
                                    Adisyon.OdemeTutariNakit = Adisyon.OdemeTutari;
                                    Adisyon.OdemeTutariKart = 0;
                                    Adisyon.OdemeTutariDiger = 0;
                                    if (isInposDevice && restaurantOdemeTipi != null)
                                    {
                                        Adisyon.OkcSeriNo = restaurantOdemeTipi.OkcSeriNo;
                                    }
                                }
                                else if (finalCloseType == 2) // Kart
                                {
                                    Adisyon.KapanisOdemeTipiAdi = "Kart";
                                    Adisyon.OdemeTutariKart = Adisyon.OdemeTutari;
                                    Adisyon.OdemeTutariNakit = 0;
                                    Adisyon.OdemeTutariDiger = 0;
                                    if (restaurantOdemeTipi != null)
                                    {
                                        Adisyon.OkcSeriNo = restaurantOdemeTipi.OkcSeriNo;
                                    }
                                }
                                else if (finalCloseType == 3) // Parçalı Ödeme
                                {
                                    Adisyon.KapanisOdemeTipiAdi = "Parçalı Ödeme";
                                    // A split close fills the three amounts only from Inpos
                                    // buckets, for example 50 cash, 70 card and 0 transfer. A
                                    // split without Inpos keeps the amounts already on the ticket.
                                    if (isInposDevice)
                                    {
                                        Adisyon.OdemeTutariNakit = cashPaidAmount;
                                        Adisyon.OdemeTutariKart = cardPaidAmount;
                                        Adisyon.OdemeTutariDiger = moneyTransferPaidAmount;

                                        if (restaurantOdemeTipi != null)
                                        {
                                            Adisyon.OkcSeriNo = restaurantOdemeTipi.OkcSeriNo;
                                        }
                                    }
                                }
                                else if (finalCloseType == 4) // Odenmez
                                {
                                    // Free payment only changes the label, and only while the
                                    // ticket is still open.
                                    if (Adisyon.Kapatildi != true)
                                    {
                                        Adisyon.KapanisOdemeTipiAdi = "Kısmi Ödeme (Serbest)";
                                    }
                                }
                                else if (finalCloseType == 5) // Paket - Aktarma
                                {
                                    // A package transfer books the whole paid total as other, with
                                    // cash and card at zero.
                                    Adisyon.KapanisOdemeTipiAdi = "Paket Virmanı";
                                    Adisyon.OdemeTutariKart = 0;
                                    Adisyon.OdemeTutariNakit = 0;
                                    Adisyon.OdemeTutariDiger = Adisyon.OdemeTutari;
                                }
                                else if (finalCloseType == 6) // Havale/EFT (Para Transferi)
                                {
                                    Adisyon.KapanisOdemeTipiAdi = "Havale/EFT";
                                    Adisyon.OdemeTutariKart = 0;
                                    Adisyon.OdemeTutariNakit = 0;
                                    // A transfer close uses the Inpos transfer bucket when it
                                    // holds money, and the paid total otherwise.
                                    Adisyon.OdemeTutariDiger = moneyTransferPaidAmount > 0 ? moneyTransferPaidAmount : Adisyon.OdemeTutari;

                                    if (restaurantOdemeTipi != null)
                                    {
                                        Adisyon.OkcSeriNo = restaurantOdemeTipi.OkcSeriNo;
                                    }
                                }
                                // The document takes the final close type and label so that the
                                // document and ticket rows agree.
                                belgeuptade.OdemeTipi = Adisyon.KapanisOdemeTipi;
                                belgeuptade.OdemeTipiYazi = Adisyon.KapanisOdemeTipiAdi;

                                db.SaveChanges();

                                // The Inpos order is pushed in two cases: when manual TSM close
                                // has closed the ticket and nothing suppresses the push, or when
                                // ShouldPushOrderToInpos says so. The status sent follows the
                                // ticket's closed flag. Otherwise, a suppressed ticket cancels its
                                // order with a note, and any other closed ticket only closes the
                                // waiting hook state.
                                bool suppressInposApi = ShouldSuppressInposOrderApiForOdenmez(db, Adisyon.Id);
                                bool forceManualInposOrder = manualTsmCloseActive && Adisyon.Kapatildi == true && !suppressInposApi;
                                if (forceManualInposOrder || ShouldPushOrderToInpos(db, Adisyon, OdemeTuru, restaurantOdemeTipi))
                                {
                                    if (!manualTsmCloseActive)
                                    {
                                        ShowInposTsmCloseInfoIfNeeded(restaurantOdemeTipi);
                                    }
                                    string statusToSend = Adisyon.Kapatildi == true ? "CLOSED" : "OPEN";
                                    TrySyncInposOrder(db, BelgeId, Adisyon, restaurantOdemeTipi, statusToSend);
                                }
                                else if (suppressInposApi)
                                {
                                    TryCancelInposOrderForOdenmez(
                                        db,
                                        Adisyon,
                                        restaurantOdemeTipi,
                                        "Adisyonda odenmez satiri oldugu icin siparis webhook API'ye gonderilmedi.");
                                }
                                else if (Adisyon.Kapatildi == true)
                                {
                                    string clearControllerMessage = manualTsmCloseActive
                                        ? "TSM/Inpos manuel çift taraflı kapatma yapıldı; cihazda ödeme kapandığı kabul edilerek Inpos izleme kaydı kapatıldı."
                                        : "Adisyon paket/manual olarak kapatıldı, Inpos ödeme bekleyen kaydı kapatıldı.";
                                    CloseInposOrderHookStateIfNeeded(db, Adisyon, clearControllerMessage);
                                }
                                // A package close silences any prints still waiting for this
                                // ticket.
                                if (finalCloseType == 5)
                                {
                                    PaketKapanisBekleyenAdisyonYazdirmalariniSustur(db, Adisyon);
                                }

                                try
                                {
                                    // The receipt is printed here only for a closed ticket that is
                                    // not yet marked as printed and carries no e-ticket content.
                                    // E-ticket content comes from the checkbox or the document
                                    // flag and is dropped when e-tickets are suppressed. Errors in
                                    // this block do not stop the close.
                                    bool includeEAdisyonInPrint = false;
                                    try
                                    {
                                        includeEAdisyonInPrint = checkEditEadisyon != null && checkEditEadisyon.Checked;
                                    }
                                    catch
                                    {
                                    }

                                    try
                                    {
                                        if (belgeuptade != null && belgeuptade.EAdisyon == true)
                                        {
                                            includeEAdisyonInPrint = true;
                                        }
                                    }
                                    catch
                                    {
                                    }

                                    if (suppressEAdisyon)
                                    {
                                        includeEAdisyonInPrint = false;
                                    }

                                    if (Adisyon != null && Adisyon.Kapatildi == true)
                                    {
                                        if (Adisyon.AdisyonYazildi != true && !includeEAdisyonInPrint)
                                        {
                                            // The printed marks are saved before the print call.
                                            // They are also copied to the form's AktifAdisyon when
                                            // it is the same ticket, so the form's copy matches
                                            // the database.
                                            Adisyon.AdisyonYazildi = true;
                                            Adisyon.AdisyonYazdiran = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.AdiSoyadi : "";
                                            Adisyon.AdisyonYazmaZamani = DateTime.Now;
                                            db.SaveChanges();
                                            try
                                            {
                                                if (AktifAdisyon != null && AktifAdisyon.Id == Adisyon.Id)
                                                {
                                                    AktifAdisyon.AdisyonYazildi = true;
                                                    AktifAdisyon.AdisyonYazdiran = Adisyon.AdisyonYazdiran;
                                                    AktifAdisyon.AdisyonYazmaZamani = Adisyon.AdisyonYazmaZamani;
                                                }
                                            }
                                            catch { }
                                            FormRestaurantYazidrmaGorevleri.AdisyonYazdir(0, GelenMasaId, Adisyon.Id, false, false);
                                        }
                                    }
                                }
                                catch
                                {
                                    // Yazma hatasına rağmen ödeme akışı bozulmamalı
                                }
                                if (Adisyon.Kapatildi == true)
                                {
                                    ((FormRestaurantAdisyonMenu)Application.OpenForms["FormRestaurantAdisyonMenu"])?.RequestExternalRefresh();
                                }

                                // EAdisyon gönder — kapatıldıktan sonra yapılmalı!
                                if (checkEditEadisyon.Checked && !suppressEAdisyon)
                                {
                                    // Before the e-ticket is sent, a missing opening time is set
                                    // to one hour before the close time; a close at 21:30 gives
                                    // 20:30. The ticket id and Yazdir then hand the receipt to the
                                    // code after the using block.
                                    if (!(Adisyon.AcilisZaman.HasValue))
                                    {
                                        // Adisyon açılış zamanı null ise onu kapanış zamanından 1 saat önce olarak ayarla
                                        Adisyon.AcilisZaman = Adisyon.KapanisZaman.Value.AddHours(-1);
                                    }
                                    db.SaveChanges();
                                    acikAdisyonId = Adisyon.Id; // Kaydet metodu dışında gönder
                                    Yazdir = true;
                                }
                            }
                            // Parçalı veya serbest ödemede form yalnızca adisyon kapandıysa kapanır
                            if ((OdemeTuru == 3) || (OdemeTuru == 4))
                            {
                                // Split and free payments refresh the order and ticket lists, and
                                // close the form only when the ticket ended up closed. A partly
                                // paid ticket therefore stays on screen for the next installment.
                                this.siparislistele();
                                MevcutAdisyonlariListele();
                                ((FormRestaurantAdisyonMenu)Application.OpenForms["FormRestaurantAdisyonMenu"])?.RequestExternalRefresh();
                                if (Adisyon.Kapatildi == true)
                                {
                                    this.Close();
                                }
                            }
                            else
                            {
                                // Für alle anderen Zahlungsarten  das Fenster schließen (Nakit, Kart, Diger)
                                ((FormRestaurantAdisyonMenu)Application.OpenForms["FormRestaurantAdisyonMenu"])?.RequestExternalRefresh();
                                this.Close();
                            }

                            // A last SaveChanges commits whatever the steps above left pending,
                            // even when the form has already been closed.
                            db.SaveChanges();
                            if (Adisyon.Kapatildi == true)
                            {
                                ((FormRestaurantAdisyonMenu)Application.OpenForms["FormRestaurantAdisyonMenu"])?.RequestExternalRefresh();
                            }
                        }
                        catch (Exception ex)
                        {
                            FormMesaj.ShowBox($" Tahsilatta Hata Oluştu! Hata Detayı :" + ex.ToString(), "Hata.", 3, Color.Red, FormMesaj.MesajTuru.Hata);
                            return;
                        }
                    }
                    else
                    {
                        // This is the failure path. A split installment is subtracted again so the
                        // paid total returns to its earlier value: 70 less 30 gives 40.
                        if (OdemeTuru == 3)
                        {
                            Adisyon.OdemeTutari = (Adisyon.OdemeTutari ?? 0) - odenenTutar;
                            db.SaveChanges();
                        }
                        // A cancel is quiet in three cases: a picker was cancelled, the kind is
                        // free payment, or an Inpos device was used and the user cancelled on it.
                        // The document is rolled back if one exists, the ticket is released in a
                        // separate context, the lists are refreshed, and no error text is shown.
                        bool deviceWasUsedAndCancelled = restaurantOdemeTipi != null && IsInposDevice(restaurantOdemeTipi.OkcSeriNo, restaurantOdemeTipi.PosKodu);
                        if (_kaydetIptalEdildi || OdemeTuru == 4 || (deviceWasUsedAndCancelled && _inposPaymentCancelledByUser))
                        {
                            if (BelgeId > 0)
                            {
                                RollbackBelgeOnIptal(BelgeId);
                            }

                            try
                            {
                                // The fresh context reads the current database row. The marker is
                                // removed only if this call's text is still there, so a ticket
                                // whose closer name has changed since then is left alone.
                                using (Erp_EntitiyEntities releaseDb = new Erp_EntitiyEntities())
                                {
                                    RestaurantAdisyonlar releaseAdisyon = releaseDb.RestaurantAdisyonlar.Where(a => a.Id == AktifAdisyon.Id).FirstOrDefault();
                                    if (releaseAdisyon != null && releaseAdisyon.AdisyonKapatanKullaniciAdi == "Ödeme Alınıyor..")
                                    {
                                        releaseAdisyon.AdisyonKapatanKullaniciAdi = null;
                                        releaseAdisyon.Kapatildi = false;
                                        releaseDb.SaveChanges();
                                    }
                                }
                            }
                            catch { }

                            this.siparislistele();
                            MevcutAdisyonlariListele();
                            return;
                        }

                        // Any other false result is treated as a printer or device failure. The
                        // user sees the warning, and the document with its details and related
                        // records is then deleted by hand in this context.
                        FormMesaj.ShowBox(
                            "⚠️ YAZDIRMA HATASI ⚠️\n\n" +
                            "Yazıcı veya POS cihazında sorun tespit edildi.\n" +
                            "Ödeme işlemi iptal edildi ve adisyon açık bırakıldı.\n\n" +
                            "Lütfen şunları kontrol edin:\n" +
                            "• Yazıcı açık ve bağlı mı?\n" +
                            "• Yazıcıda kağıt var mı?\n" +
                            "• POS cihazı çalışıyor mu?\n" +
                            "• Ağ bağlantısı aktif mi?\n\n" +
                            "Sorunu giderdikten sonra tekrar deneyiniz.",
                            "Yazdırma Hatası",
                            999999,
                            Color.Orange,
                            FormMesaj.MesajTuru.Hata);

                        // Rollback: Kaydedilen belgeyi ve tüm detaylarını sil
                        try
                        {
                            // This groups the document id and the tracked ticket so the rollback
                            // steps read them from one place.
                            var fah = new
                            {
                                BelgeId = BelgeId,
                                adisyon = Adisyon
                            };

                            var belge = db.Belgeler.Where(p => p.BelgeId == fah.BelgeId).FirstOrDefault();
                            if (belge != null)
                            {
                                // Belge detaylarını sil
                                var belgeDetaylari = db.BelgeDetaylari.Where(det => det.BelgeId == fah.BelgeId && det.Turu == belge.Turu).ToList();
                                // Details are matched by document id and the document's type.
                                // Account movements are matched by module 3 and a type 20 above
                                // the document's; a document of type 5 matches movements of type
                                // 25.
                                foreach (var detay in belgeDetaylari)
                                {
                                    db.Entry(detay).State = System.Data.Entity.EntityState.Deleted;
                                }

                                // Cari hareketlerini sil
                                var belgeCariHareketleri = db.CariHareketleri.Where(p => p.HareketBelgeId == fah.BelgeId && p.HareketModul == 3 && p.Turu == belge.Turu + 20).ToList();
                                foreach (var cariHareket in belgeCariHareketleri)
                                {
                                    db.Entry(cariHareket).State = System.Data.Entity.EntityState.Deleted;
                                }

                                // Ödeme tipi özel rollback
                                if (OdemeTuru == 1) // Nakit - Kasa fişlerini sil
                                {
                                    // For cash, the cash vouchers linked through PerakendeFisId
                                    // are deleted together with their module 4 movements.
                                    var kasaFisleri = db.KasaFisleri.Where(k => k.PerakendeFisId == fah.BelgeId).ToList();
                                    foreach (var kasaFis in kasaFisleri)
                                    {
                                        // Kasa hareketlerini sil
                                        var kasaHareketleri = db.CariHareketleri.Where(ch => ch.HareketBelgeId == kasaFis.ID && ch.HareketModul == 4).ToList();
                                        foreach (var kasaHareket in kasaHareketleri)
                                        {
                                            db.Entry(kasaHareket).State = System.Data.Entity.EntityState.Deleted;
                                        }
                                        db.Entry(kasaFis).State = System.Data.Entity.EntityState.Deleted;
                                    }
                                }
                                else if (OdemeTuru == 2) // Kart - Banka fişlerini ve cari fişlerini sil
                                {
                                    // Card and delivery vouchers are found by the description
                                    // text they were written with, which starts with the document
                                    // number in full, so a short number matches no other
                                    // document's vouchers.
                                    var cariFisleri = db.CariHareketFisleri.Where(cf => cf.Aciklama.StartsWith("Restaurant Kredi Kartı Pos " + belge.No + " Nolu ") && cf.Turu == 2).ToList();
                                    // For card, each matched voucher has its module 2 account and
                                    // bank movements deleted before the voucher itself is deleted.
                                    foreach (var cariFis in cariFisleri)
                                    {
                                        // Cari hareketlerini sil
                                        var cariHareketleri = db.CariHareketleri.Where(ch => ch.HareketBelgeId == cariFis.ID && ch.HareketModul == 2).ToList();
                                        foreach (var cariHareket in cariHareketleri)
                                        {
                                            db.Entry(cariHareket).State = System.Data.Entity.EntityState.Deleted;
                                        }
                                        // Banka hareketlerini sil
                                        var bankaHareketleri = db.BankaHareketleri.Where(bh => bh.HareketBelgeId == cariFis.ID && bh.HareketModul == 2).ToList();
                                        foreach (var bankaHareket in bankaHareketleri)
                                        {
                                            db.Entry(bankaHareket).State = System.Data.Entity.EntityState.Deleted;
                                        }
                                        db.Entry(cariFis).State = System.Data.Entity.EntityState.Deleted;
                                    }
                                }
                                else if (OdemeTuru == 5) // Paket - Cari fişlerini sil
                                {
                                    // For package, the type 91 vouchers are found by the
                                    // description text the transfer step wrote, which is the
                                    // document number followed by " Nolu ". They are deleted along
                                    // with their module 2 movements.
                                    var cariFisleri = db.CariHareketFisleri.Where(cf => cf.Aciklama.StartsWith("Restaurant Paket Virman " + belge.No + " Nolu ") && cf.Turu == 91).ToList();
                                    foreach (var cariFis in cariFisleri)
                                    {
                                        // Cari hareketlerini sil
                                        var cariHareketleri = db.CariHareketleri.Where(ch => ch.HareketBelgeId == cariFis.ID && ch.HareketModul == 2).ToList();
                                        foreach (var cariHareket in cariHareketleri)
                                        {
                                            db.Entry(cariHareket).State = System.Data.Entity.EntityState.Deleted;
                                        }
                                        db.Entry(cariFis).State = System.Data.Entity.EntityState.Deleted;
                                    }
                                }

                                // All deletions are only marked in the context and are committed
                                // together by the SaveChanges that follows. A missing document
                                // skips them and goes straight to reopening the ticket.
                                db.Belgeler.Remove(belge);
                            }

                            db.SaveChanges();

                            // gelenfisid değişkenini sıfırla
                            gelenfisid = 0;

                            // Adisyonu aktif duruma geri getir
                            fah.adisyon.Kapatildi = false;
                            // gelenfisid is cleared and the ticket is reopened with its close time
                            // and closer cleared, which also removes the payment-in-progress
                            // marker.
                            fah.adisyon.KapanisZaman = null;
                            fah.adisyon.AdisyonKapatanKullaniciAdi = null;
                            fah.adisyon.AdisyonKapatanKullaniciIId = null;
                            db.SaveChanges();
                            try
                            {
                                string masaAdi2 = "";
                                if (fah.adisyon.MasaId.HasValue)
                                {
                                    RestaurantMasalar masaObj = db.RestaurantMasalar.Where(m => m.Id == fah.adisyon.MasaId.Value).FirstOrDefault();
                                    if (masaObj != null)
                                    {
                                        masaAdi2 = masaObj.Adi;
                                    }
                                }

                                string LogBaslik = "Restaurant Ödeme İşlemi İptal Edildi (Yazdırma Hatası)";
                                string LogDetay = $"Masa: {masaAdi2}, Adisyon No: {fah.adisyon.Id}, Ödeme Tipi: {(OdemeTuru == 5 ? "Paket" : OdemeTuru == 2 ? "Kart" : OdemeTuru == 1 ? "Nakit" : "Diğer")}, Belge ID: {fah.BelgeId}";
                                // The cancel is logged with the table name, ticket id, a payment
                                // label derived from the kind, and the document id. Logging errors
                                // are ignored.
                                Erp.LogEkle(LogBaslik, LogDetay, (int)Erp.LogEkeyen.RestaurantAdisyon, (int)Erp.LogKayitTipi.Ekle, fah.adisyon.Id, false, true, false);
                            }
                            catch
                            {
                                // Loglama hatası iptal akışını bozmasın
                            }
                        }
                        catch (Exception exRollback)
                        {
                            // An exception anywhere in the rollback shows its message and ends the
                            // method.
                            FormMesaj.ShowBox("Rollback hatası: " + exRollback.Message, FormMesaj.MesajTuru.Hata);
                        }
                    }
                }
            }

            // e-Adisyon — adisyon başarıyla kapatıldı, kullanıcı görsün diye
            // try/catch ile sarıyoruz; hata form akışını bozmamalı.
            if (Yazdir == true && acikAdisyonId > 0)
            {
                try
                {
                    // The e-ticket receipt for the closed ticket is produced only after the
                    // context above has been disposed. An error is shown as a warning and does not
                    // undo the close.
                    new EDonusum().MakbuzBasMatbu(acikAdisyonId, false, false);
                }
                catch (Exception exEAdisyon)
                {
                    FormMesaj.ShowBox(
                        "E-Adisyon gönderilirken hata oluştu:\n" + exEAdisyon.Message,
                        "E-Adisyon Hatası",
                        5000,
                        Color.Orange,
                        FormMesaj.MesajTuru.Hata);
                }
            }
        }

    }
}
