/*
 * Loads the active restaurant bill into the order grid with its totals, and sends a saved bill's
 * document to a remote order API. siparislistele picks an open bill for the table when none is
 * set, which writes AktifAdisyon and AktifAdisyonID. It reads that bill's lines into AdisyonSatiri
 * rows, sums the bill and every open bill of the table, rebinds the grid, restores focus and
 * updates the total labels. TrySyncInposOrder turns a document's lines into an upsert-order
 * payload and posts it. Its outcome comes back as an InposSyncResult, and its own failures and
 * exceptions become Fail results.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using DevExpress.XtraEditors;
using ErpEntityLibrary;

namespace ObdaRia.Restaurant
{
    public partial class FormRestaurantAdisyonYeni : XtraForm
    {
        /// <summary>
        /// Closing payment codes as Kaydet takes them (OdemeTuru / KapanisOdemeTipi): 1 cash, 2 card,
        /// 4 free/mixed (the third button of the manual TSM close box), 7 invoiced on account
        /// (RestaurantKapanisOdemeTipiFaturaliVeresiye).
        /// </summary>
        private enum RestOdemeSecenek
        {
            Pesin = 1,
            KrediKarti = 2,
            VeresiyeIseAktar = 4,
            /// <summary>
            /// The value is taken from the RestaurantKapanisOdemeTipiFaturaliVeresiye constant, so
            /// this member always carries whatever code that constant holds.
            /// </summary>
            FaturaliVeresiye = RestaurantKapanisOdemeTipiFaturaliVeresiye
        }

        /// <summary>
        /// One line of the bill grid. The field names are the ones the grid handlers read
        /// (Id, MalzemeAdi, IkramEdildi, IkramNotu, IadeEdildi, MutfakYazildi, OzellikSecenek).
        /// </summary>
        private sealed class AdisyonSatiri
        {
            /// <summary>
            /// The detail record's Id; siparislistele uses it to find the focused line again after
            /// the grid is rebound.
            /// </summary>
            public int Id { get; set; }
            public int? AdisyonId { get; set; }
            public int? MalzemeId { get; set; }
            public string MalzemeAdi { get; set; }
            public decimal? Miktar { get; set; }
            public decimal? Fiyat { get; set; }
            public decimal IndirimOran { get; set; }
            public decimal? IndirimTutar { get; set; }
            public decimal? KdvOran { get; set; }
            public decimal? KdvTutar { get; set; }
            public decimal? Net { get; set; }
            public decimal? Genel { get; set; }
            /// <summary>
            /// Plain bool, unlike the other flags: a null kitchen-printed value from the database
            /// is stored as false.
            /// </summary>
            public bool MutfakYazildi { get; set; }
            public bool? AdisyonYazildi { get; set; }
            public bool? IkramEdildi { get; set; }
            public string IkramNotu { get; set; }
            public bool? IadeEdildi { get; set; }
            public decimal? IadeMiktari { get; set; }
            public string Secenek { get; set; }
            public string OzellikAciklama { get; set; }
            public string OzellikSecenek { get; set; }
            public string EkleyenKullaniciAdi { get; set; }
            public DateTime EklemeZamani { get; set; }
        }

        /// <summary>
        /// Fills the bill grid with the lines of the active bill and refreshes the totals. When no
        /// bill is active, the table's newest open bill becomes the active one, the same pick as
        /// SonAcikAdisyonGetir. The bill total and the table total leave out treat and returned
        /// lines, as the bill cards do. The focused line is kept by its Id across the refresh.
        /// </summary>
        public void siparislistele()
        {
            // Times the whole listing, including the grid rebind, and the elapsed time goes to
            // PerformanceLog at the end.
            Stopwatch sw = Stopwatch.StartNew();
            object odakId = null;
            try
            {
                // The focused Id is read before the data source is replaced so that line can be
                // focused again. If reading it fails, odakId stays null and the last line is
                // focused instead.
                if (gridViewliste.FocusedRowHandle >= 0)
                    odakId = gridViewliste.GetRowCellValue(gridViewliste.FocusedRowHandle, "Id");
            }
            catch { }

            List<AdisyonSatiri> satirlar = new List<AdisyonSatiri>();
            // All four totals are reset first, so after a database error the labels show 0.00
            // rather than the previous bill's sums.
            geneltutar = 0;
            kdvTutar = 0;
            genelgeneltutar = 0;
            genelkdvTutar = 0;

            try
            {
                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                {
                    // A bill that is already set is kept. The lookup runs only when none is set
                    // and a table id is known. If the table has no open bill, AktifAdisyonID
                    // becomes 0 and the grid ends up empty.
                    if (AktifAdisyon == null && GelenMasaId > 0)
                    {
                        AktifAdisyon = SonAcikAdisyonGetir(erp, GelenMasaId);
                    }
                    AktifAdisyonID = AktifAdisyon != null ? AktifAdisyon.Id : 0;

                    if (AktifAdisyonID > 0)
                    {
                        int adisyonId = AktifAdisyonID;
                        // A left join, so a line whose material row is missing still appears with
                        // an empty name. Ordering by Id gives the grid a stable line order.
                        var kayitlar = (from d in erp.RestaurantAdisyonDetay.AsNoTracking()
                                        where d.AdisyonId == adisyonId
                                        join m in erp.Malzemeler.AsNoTracking() on d.MalzemeId equals (int?)m.MalzemeId into mj
                                        from m in mj.DefaultIfEmpty()
                                        orderby d.Id
                                        select new { d, Adi = m != null ? m.Adi : "" }).ToList();

                        foreach (var k in kayitlar)
                        {
                            RestaurantAdisyonDetay d = k.d;
                            // The preview line under a row shows the chosen option and the notes,
                            // e.g. "Acılı / Soğansız".
                            string[] parcalar = { d.Secenek, d.OzellikAciklama, d.OzellikAciklama2, d.OzellikAciklama3, d.OzellikAciklama4 };
                            // Blank parts are dropped and the rest trimmed before joining. When
                            // all five are blank, the preview text is an empty string.
                            satirlar.Add(new AdisyonSatiri
                            {
                                Id = d.Id,
                                AdisyonId = d.AdisyonId,
                                MalzemeId = d.MalzemeId,
                                MalzemeAdi = k.Adi,
                                Miktar = d.Miktar,
                                Fiyat = d.Fiyat,
                                IndirimOran = d.IndirimOran,
                                IndirimTutar = d.IndirimTutar,
                                KdvOran = d.KdvOran,
                                KdvTutar = d.KdvTutar,
                                Net = d.Net,
                                Genel = d.Genel,
                                MutfakYazildi = d.MutfakYazildi == true,
                                AdisyonYazildi = d.AdisyonYazildi,
                                IkramEdildi = d.IkramEdildi,
                                IkramNotu = d.IkramNotu,
                                IadeEdildi = d.IadeEdildi,
                                IadeMiktari = d.IadeMiktari,
                                Secenek = d.Secenek,
                                OzellikAciklama = d.OzellikAciklama,
                                OzellikSecenek = string.Join(" / ", parcalar.Where(p => !string.IsNullOrWhiteSpace(p)).Select(p => p.Trim())),
                                EkleyenKullaniciAdi = d.EkleyenKullaniciAdi,
                                EklemeZamani = d.EklemeZamani
                            });
                        }

                        foreach (AdisyonSatiri satir in satirlar)
                        {
                            // Treat and returned lines are skipped whole, whatever IadeMiktari
                            // holds. Example: lines with Genel 100 (KDV 10), 50 marked as a treat
                            // and 30 returned give geneltutar 100 and kdvTutar 10.
                            if (satir.IkramEdildi != true && satir.IadeEdildi != true)
                            {
                                geneltutar += satir.Genel ?? 0m;
                                kdvTutar += satir.KdvTutar ?? 0m;
                            }
                        }
                    }

                    // The table total is queried again from the database rather than taken from
                    // satirlar. It covers every bill of the table that is not closed, not
                    // cancelled and has no closing time, the active one included. Example: two
                    // open bills of 100 and 40 give 140.
                    if (GelenMasaId > 0)
                    {
                        int masaId = GelenMasaId;
                        var masaToplam = (from d in erp.RestaurantAdisyonDetay.AsNoTracking()
                                          join a in erp.RestaurantAdisyonlar.AsNoTracking() on d.AdisyonId equals (int?)a.Id
                                          where a.MasaId == masaId && a.Kapatildi != true && a.IptalEdildi != true && !a.KapanisZaman.HasValue
                                                && d.IkramEdildi != true && d.IadeEdildi != true
                                          select new { d.Genel, d.KdvTutar }).ToList();
                        genelgeneltutar = masaToplam.Sum(x => x.Genel ?? 0m);
                        genelkdvTutar = masaToplam.Sum(x => x.KdvTutar ?? 0m);
                    }
                    else
                    {
                        // Without a table id, the table total is just the active bill's total.
                        genelgeneltutar = geneltutar;
                        genelkdvTutar = kdvTutar;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is only shown. Whatever lines were collected before it are still bound
                // below, and the totals may be partial.
                FormMesaj.ShowBox("Adisyon satırları listelenemedi: " + ex.Message, FormMesaj.MesajTuru.Hata);
            }

            // The batch update keeps the grid from redrawing between the rebind and the preview
            // setup. The finally block makes sure EndUpdate runs even if the preview setup throws.
            gridControlListe.BeginUpdate();
            try
            {
                gridControlListe.DataSource = satirlar;
                SiparisCustomDrawRowPreview(gridControlListe, gridViewliste);
            }
            finally
            {
                gridControlListe.EndUpdate();
            }

            if (odakId != null)
            {
                // Compared as text because the stored cell value is an object. If that line no
                // longer exists, focus stays where the grid put it.
                int odak = satirlar.FindIndex(s => s.Id.ToString() == odakId.ToString());
                if (odak >= 0)
                    gridViewliste.FocusedRowHandle = odak;
            }
            else if (satirlar.Count > 0)
            {
                // A new bill or a first load focuses the last line, the one added most recently.
                gridViewliste.FocusedRowHandle = satirlar.Count - 1;
            }

            labelTotalTl.Text = geneltutar.ToString("N2");
            labelTotalTlMasa.Text = genelgeneltutar.ToString("N2");
            // The label is left empty when there is no active bill.
            labelAktifAdisyon.Text = AktifAdisyonID > 0 ? AktifAdisyonID.ToString() : "";
            UpdateMasaSureVeKisiSayisi();
            PerformanceLog("Sipariş listeleme", sw);
        }

        /// <summary>
        /// Writes the bill as an order to the Inpos webhook API with the given status ("OPEN" while
        /// the table is in use, "CLOSED" when it is paid). The lines come from the bill's document
        /// (BelgeDetaylari of belgeId); the order number is the bill id, or the document id when the
        /// bill has none, as in SendSelectedInposPayment. The device serial is the bill's own one,
        /// else the payment type's.
        /// </summary>
        private InposSyncResult TrySyncInposOrder(Erp_EntitiyEntities erp, int belgeId, RestaurantAdisyonlar adisyon, RestaurantOdemeTipleri restaurantOdemeTipi, string status)
        {
            try
            {
                // Each missing precondition returns a Fail result with a message, so callers only
                // ever get a result back.
                if (erp == null || adisyon == null)
                    return InposSyncResult.Fail("Adisyon bulunamadı.");

                Belgeler belge = erp.Belgeler.FirstOrDefault(b => b.BelgeId == belgeId);
                if (belge == null)
                    return InposSyncResult.Fail("Belge bulunamadı: " + belgeId);

                // The bill's own device serial wins over the payment type's. Example: a bill with
                // a blank serial and a payment type holding one sends the payment type's serial.
                string csn = !string.IsNullOrWhiteSpace(adisyon.OkcSeriNo)
                    ? adisyon.OkcSeriNo
                    : (restaurantOdemeTipi != null ? restaurantOdemeTipi.OkcSeriNo : null);
                if (string.IsNullOrWhiteSpace(csn))
                    return InposSyncResult.Fail("Inpos cihaz seri numarası bulunamadı.");

                string apiBaseUrl = GetInposApiBaseUrl();
                if (string.IsNullOrWhiteSpace(apiBaseUrl))
                    return InposSyncResult.Fail("Inpos API adresi tanımlı değil.");

                // The table is optional. Without it, the order name falls back to "Adisyon " plus
                // the bill id, and Section is sent as null.
                RestaurantMasalar masa = adisyon.MasaId.HasValue
                    ? erp.RestaurantMasalar.FirstOrDefault(m => m.Id == adisyon.MasaId.Value)
                    : null;

                // Read from the document's lines, not from the bill lines. The left join keeps
                // lines with no material, and ordering by ID fixes the item order.
                var detaylar = (from d in erp.BelgeDetaylari
                                where d.BelgeId == belgeId
                                join m in erp.Malzemeler on d.MalzemeId equals (int?)m.MalzemeId into mj
                                from m in mj.DefaultIfEmpty()
                                orderby d.ID
                                select new { Detay = d, Adi = m != null ? m.Adi : null }).ToList();

                List<InternalOrderItemRequest> items = new List<InternalOrderItemRequest>();
                foreach (var x in detaylar)
                {
                    decimal miktar = x.Detay.Miktar ?? 0m;
                    // Lines with a zero, negative or missing quantity are left out, which also
                    // keeps the division in the no-price branch from dividing by zero.
                    if (miktar <= 0)
                        continue;

                    decimal kdv = x.Detay.KdvOran ?? 0m;
                    decimal netBirim = x.Detay.BrmFiyati ?? 0m;
                    decimal? iskontoOrani = NormalizeInposDiscountRate(x.Detay.Isk1);
                    decimal birimBrut;
                    decimal? iskontoTutari = null;
                    if (netBirim > 0)
                    {
                        // The gross unit price is the net price plus KDV, rounded to 2 places away
                        // from zero. Example: net 10 at 8% gives 10.80. The discount amount comes
                        // from CalculateInposDiscountAmount with the net price, KDV rate, quantity
                        // and normalized rate.
                        birimBrut = Math.Round(netBirim * (1m + kdv / 100m), 2, MidpointRounding.AwayFromZero);
                        iskontoTutari = CalculateInposDiscountAmount(netBirim, kdv, miktar, iskontoOrani, null);
                    }
                    else
                    {
                        // No unit price on the line: the line total divided by the quantity.
                        birimBrut = Math.Round((x.Detay.GenelTutar ?? 0m) / miktar, 2, MidpointRounding.AwayFromZero);
                        // A price derived from the line total carries no discount rate, and
                        // iskontoTutari stays null. Such lines therefore send neither DiscountRate
                        // nor DiscountAmount.
                        iskontoOrani = null;
                    }

                    // The name falls back from the material name to the line description, then to
                    // "Ürün". Vat is sent as a whole number, so 8.5 becomes 9. DiscountRate is
                    // sent only when a discount amount was computed.
                    items.Add(new InternalOrderItemRequest
                    {
                        Name = string.IsNullOrWhiteSpace(x.Adi) ? (x.Detay.DetayAciklama ?? "Ürün") : x.Adi,
                        UnitPrice = birimBrut,
                        Vat = (int)Math.Round(kdv, MidpointRounding.AwayFromZero),
                        Quantity = miktar,
                        DiscountRate = iskontoTutari.HasValue ? iskontoOrani : null,
                        DiscountAmount = iskontoTutari
                    });
                }

                // Only the digits of the tax number are kept. An empty result is sent as a null
                // TaxPayerNo.
                string taxNo = OnlyDigits(belge.PerakendeCariVknoTck ?? "");
                // A blank status becomes "OPEN", and any other is trimmed and upper-cased, so "
                // closed" becomes "CLOSED". TotalAmount uses the document's grand total when it
                // has one, else sums price times quantity minus discount per item. Example: 2 ×
                // 10.80 with a 1.08 discount gives 20.52. No is the bill id when positive, else
                // the document id.
                InternalUpsertOrderRequest payload = new InternalUpsertOrderRequest
                {
                    IntegratorAppId = GetIntegratorAppId(),
                    Csn = csn,
                    Name = masa != null ? masa.Adi : ("Adisyon " + adisyon.Id),
                    No = adisyon.Id > 0 ? adisyon.Id : belge.BelgeId,
                    Status = string.IsNullOrWhiteSpace(status) ? "OPEN" : status.Trim().ToUpperInvariant(),
                    TotalAmount = Math.Round(belge.GenelToplam ?? items.Sum(i => i.UnitPrice * i.Quantity - (i.DiscountAmount ?? 0m)), 2, MidpointRounding.AwayFromZero),
                    SubtotalAmount = Math.Round(items.Sum(i => i.UnitPrice * i.Quantity), 2, MidpointRounding.AwayFromZero),
                    CreatedAt = adisyon.AcilisZaman ?? belge.Tarih ?? DateTime.Now,
                    Note = adisyon.Aciklama,
                    WaiterName = adisyon.AdisyonAcanKullaniciAdi,
                    Section = masa != null ? masa.GrupKodu : null,
                    TaxPayerNo = string.IsNullOrWhiteSpace(taxNo) ? null : taxNo,
                    TaxPayerTitle = string.IsNullOrWhiteSpace(belge.PerakendeCariAdi) ? null : belge.PerakendeCariAdi,
                    SourceType = "RestaurantAdisyon",
                    SourceBelgeId = belge.BelgeId,
                    SourceBelgeTuru = belge.Turu,
                    SourceAdisyonId = adisyon.Id,
                    SourceOkcSeriNo = csn,
                    SourcePosKodu = restaurantOdemeTipi != null ? restaurantOdemeTipi.PosKodu : null,
                    Document = BuildInposOrderDocumentPayload(belge, adisyon, taxNo),
                    Items = items
                };

                // The raw response text is judged by IsInposSyncResponseSuccessful. On failure, a
                // shortened copy of the response becomes the message. On success, the remote order
                // id parsed from the response goes into the Ok result.
                string response = PushOrderToWebhookApi(apiBaseUrl, GetInposApiUsername(), GetInposApiPassword(), payload);
                if (!IsInposSyncResponseSuccessful(response))
                    return InposSyncResult.Fail(SafeShortText(response));

                return InposSyncResult.Ok(ParseInposOrderIdFromSyncResponse(response));
            }
            catch (Exception ex)
            {
                // Any exception, including one from the HTTP call, comes back as a Fail with its
                // shortened message instead of propagating.
                return InposSyncResult.Fail(SafeShortText(ex.Message));
            }
        }
    }
}
