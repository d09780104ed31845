/*
 * Routes an adisyon payment either to a direct YazarkasasGonder call or to an order flow that
 * pushes the order to a webhook API, waits in FormInposOdemeBekleme for approval and then reads
 * back the order's payment lines. A lock-guarded in-memory map keeps per-adisyon sync state, and
 * the InposOrderHookState and InposOrderHookEvents tables are updated when an adisyon is closed.
 * Approved payment lines are sorted into cash, card and transfer buckets by normalised type text,
 * de-duplicated and summarised as text. Card amounts are split by bank key so each card collection
 * gets a matching payment type. Most remote and database failures are swallowed or shown as a
 * message, so the normal close flow goes on.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.EntityClient;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ErpEntityLibrary;
using ObdaRia.Restaurant;

namespace ObdaRia.Restaurant
{
    public partial class FormRestaurantAdisyonYeni : XtraForm
    {
        /// <summary>
        /// Picks the payment type whose OkcSeriNo matches the adisyon's, compared
        /// case-insensitively; without a match or a serial it falls back to the first list entry,
        /// and it returns null for a null or empty list.
        /// </summary>
        private RestaurantOdemeTipleri ResolveInposPaymentTypeForAdisyon(
            List<RestaurantOdemeTipleri> inposPaymentTypes,
            RestaurantAdisyonlar adisyon)
        {
            if (inposPaymentTypes == null || inposPaymentTypes.Count == 0)
                return null;

            if (adisyon != null && !string.IsNullOrWhiteSpace(adisyon.OkcSeriNo))
            {
                var matchedBySerial = inposPaymentTypes.FirstOrDefault(x =>
                    string.Equals(x.OkcSeriNo, adisyon.OkcSeriNo, StringComparison.OrdinalIgnoreCase));

                if (matchedBySerial != null)
                    return matchedBySerial;
            }

            return inposPaymentTypes.FirstOrDefault();
        }

        /// <summary>
        /// All access to _inposAdisyonSyncStates goes through _inposAdisyonSyncStatesLock, because
        /// the map is shared between callers that may run on different threads.
        /// </summary>
        private bool HasInposAdisyonSyncState(int adisyonId)
        {
            lock (_inposAdisyonSyncStatesLock)
            {
                return _inposAdisyonSyncStates.ContainsKey(adisyonId);
            }
        }

        private void SetInposAdisyonSyncState(int adisyonId, bool isClosed, string fingerprint = null)
        {
            lock (_inposAdisyonSyncStatesLock)
            {
                // Replaces the whole entry, so LastPushAt is reset to now and a fingerprint that
                // is not passed becomes null.
                _inposAdisyonSyncStates[adisyonId] = new InposAdisyonSyncState
                {
                    IsClosed = isClosed,
                    LastPushAt = DateTime.Now,
                    Fingerprint = fingerprint
                };
            }
        }

        /// <summary>
        /// Returns tracked ids that are missing from the current open set and not yet marked
        /// closed, meaning adisyons that were open at the last push but have since left the open
        /// list.
        /// </summary>
        private List<int> GetPendingClosedInposAdisyonIds(HashSet<int> openAdisyonIds)
        {
            lock (_inposAdisyonSyncStatesLock)
            {
                return _inposAdisyonSyncStates
                    .Where(x => !openAdisyonIds.Contains(x.Key) && !x.Value.IsClosed)
                    .Select(x => x.Key)
                    .ToList();
            }
        }

        /// <summary>
        /// Forwards the params array unchanged to the queueing method, so a call with no arguments
        /// passes an empty array.
        /// </summary>
        public void QueueImmediateInposSyncForAdisyonIds(params int[] adisyonIds)
        {
            QueueInposOpenAdisyonSyncService(adisyonIds);
        }

        private bool IsPosScreenOpenAdisyonSyncEnabled()
        {
            // Reads the runtime flag InposPosScreenOpenSyncAktif and treats a missing value as
            // off.
            return RuntimeConfigDefaults.GetBool("InposPosScreenOpenSyncAktif", false);
        }

        private bool IsInposOpenAdisyonSyncServiceEnabled()
        {
            return InposFeatureGate.IsOpenAdisyonSyncEnabled();
        }

        /// <summary>
        /// True only when the open-adisyon sync gate is on and the payment type belongs to a device
        /// recognised by IsInposDevice; a null payment type gives false.
        /// </summary>
        private bool ShouldFinalizeInposCloseViaOrderHook(RestaurantOdemeTipleri restaurantOdemeTipi)
        {
            if (!IsInposOpenAdisyonSyncServiceEnabled())
                return false;

            if (restaurantOdemeTipi == null)
                return false;

            return IsInposDevice(restaurantOdemeTipi.OkcSeriNo, restaurantOdemeTipi.PosKodu);
        }

        private void CloseInposOrderHookStateIfNeeded(
            Erp_EntitiyEntities erp,
            RestaurantAdisyonlar adisyon,
            string messageText)
        {
            try
            {
                // Does nothing for missing input, unsaved adisyons (Id of zero or less) and
                // adisyons not flagged Kapatildi, where a null flag counts as not closed.
                if (erp == null || adisyon == null || adisyon.Id <= 0)
                    return;

                if (!(adisyon.Kapatildi ?? false))
                    return;

                // Only rows still open (IsClosed null or 0) are updated, so calling this a second
                // time for the same adisyon affects zero rows.
                int updatedRows = erp.Database.ExecuteSqlCommand(@"
UPDATE dbo.InposOrderHookState
SET
    IsClosed = 1,
    LastStatus = 'CLOSED',
    LastPushAt = GETDATE(),
    LastResponse = @LastResponse
WHERE AdisyonId = @AdisyonId
  AND ISNULL(IsClosed,0) = 0",
                    new SqlParameter("@LastResponse", "{\"note\":\"Manual/package close from restaurant screen\"}"),
                    new SqlParameter("@AdisyonId", adisyon.Id));

                // The affected-row count guards the insert below, so exactly one CLOSED event is
                // written per open-to-closed change, and none when no state row exists.
                if (updatedRows <= 0)
                    return;

                // The event copies OrderNo and DeviceCsn from the state row just closed, and is
                // stored with IsConsumed 0 so it is left for whatever reads unconsumed events.
                erp.Database.ExecuteSqlCommand(@"
INSERT INTO dbo.InposOrderHookEvents
(
    AdisyonId,
    EventType,
    OrderNo,
    DeviceCsn,
    MessageText,
    CreatedAt,
    IsConsumed
)
SELECT
    @AdisyonId,
    'CLOSED',
    s.OrderNo,
    s.DeviceCsn,
    @MessageText,
    GETDATE(),
    0
FROM dbo.InposOrderHookState s
WHERE s.AdisyonId = @AdisyonId",
                    new SqlParameter("@AdisyonId", adisyon.Id),
                    new SqlParameter("@MessageText", string.IsNullOrWhiteSpace(messageText)
                        ? "Adisyon merkezde manuel olarak kapatıldı, Inpos izlemesi durduruldu."
                        : messageText));
            }
            catch
            {
                // Inpos hook state kapanis kaydi basarisiz olursa normal kapatma akisi devam etsin.
            }
        }

        /// <summary>
        /// Fixed interval of 5000 ms, that is five seconds.
        /// </summary>
        private int GetInposOpenAdisyonSyncIntervalMilliseconds()
        {
            return 5000;
        }

        private void ShowInposTsmCloseInfoIfNeeded(RestaurantOdemeTipleri restaurantOdemeTipi)
        {
            // _inposTsmInfoShown makes the notice appear at most once per form instance; it is set
            // before the message box opens.
            if (_inposTsmInfoShown)
                return;

            if (!InposFeatureGate.IsOpenAdisyonSyncEnabled())
                return;

            // A null payment type does not stop the notice; only a known payment type that is not
            // a recognised device does.
            if (restaurantOdemeTipi != null
                && !IsInposDevice(restaurantOdemeTipi.OkcSeriNo, restaurantOdemeTipi.PosKodu))
                return;

            _inposTsmInfoShown = true;
            FormMesaj.ShowBox(
                "Inpos ödeme servisi açık. Adisyon, yeni ÖKC ile TSM üzerinden kapatılacaktır; sipariş webhook API'ye gönderiliyor.",
                FormMesaj.MesajTuru.Bilinmeyen);
        }private InposSyncResult TrySyncInposOrder(Erp_EntitiyEntities erp, int belgeId, RestaurantAdisyonlar adisyon, RestaurantOdemeTipleri restaurantOdemeTipi)
        {
            // Two-step overload that always pushes the order with status OPEN.
            return TrySyncInposOrder(erp, belgeId, adisyon, restaurantOdemeTipi, "OPEN");
        }

        /// <summary>
        /// Chooses the payment route: a recognised device under enforced mode goes to the order
        /// flow unless the adisyon has an odenmez line, and every other case goes straight to
        /// YazarkasasGonder with the cash flag derived from odemeTuru.
        /// </summary>
        private bool SendSelectedDevicePayment(
            int belgeId,
            int odemeTuru,
            RestaurantOdemeTipleri restaurantOdemeTipi,
            bool efatura,
            string tckVkNo,
            string faturaNo,
            int faturaTipi)
        {
            if (IsInposPaymentEnforced()
                && restaurantOdemeTipi != null
                && IsInposDevice(restaurantOdemeTipi.OkcSeriNo, restaurantOdemeTipi.PosKodu))
            {
                // Records whether the direct YazarkasasGonder branch has begun, so the catch block
                // can tell a failed check, which falls back to the order flow, from a failed
                // direct payment, which must not start a second flow.
                bool odenmezYazarkasaAkisi = false;
                try
                {
                    using (var erp = new Erp_EntitiyEntities())
                    {
                        // Uses the Id of the in-memory AktifAdisyon, then reloads the row in this
                        // context so the odenmez check reads current database data.
                        int aktifAdisyonId = AktifAdisyon != null ? AktifAdisyon.Id : 0;
                        if (aktifAdisyonId > 0)
                        {
                            var aktifAdisyon = erp.RestaurantAdisyonlar.Where(a => a.Id == aktifAdisyonId).FirstOrDefault();
                            if (aktifAdisyon != null && ShouldSuppressInposOrderApiForOdenmez(erp, aktifAdisyon.Id))
                            {
                                // The pushed order is cancelled before the direct route is taken;
                                // an exception here happens before the flag is set, so control
                                // still goes on to SendSelectedInposPayment.
                                TryCancelInposOrderForOdenmez(
                                    erp,
                                    aktifAdisyon,
                                    restaurantOdemeTipi,
                                    "Adisyonda odenmez satiri oldugu icin siparis webhook API yerine dogrudan yazarkasa akisi kullanildi.");
                                odenmezYazarkasaAkisi = true;

                                // Only odemeTuru 1 is sent as cash; any other value, for example
                                // 2, is sent as non-cash.
                                bool nakit = odemeTuru == 1;
                                return YazarkasasGonder(
                                    belgeId,
                                    nakit,
                                    efatura,
                                    tckVkNo,
                                    faturaNo,
                                    faturaTipi,
                                    restaurantOdemeTipi);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Odenmez bastirma kontrolu yalnizca davranis secicisidir.
                    // Kontrol hata verirse normal Inpos siparis akisi devam eder; dogrudan yazarkasa
                    // akisi baslamissa hata gosterilir ve Inpos akisi yeniden baslatilmaz.
                    if (odenmezYazarkasaAkisi)
                    {
                        FormMesaj.ShowBox("Yazarkasa ödeme akışı tamamlanamadı: " + ex.Message, FormMesaj.MesajTuru.Hata);
                        return false;
                    }
                }

                // Reached when the odenmez check finds nothing or throws before the direct route
                // starts.
                return SendSelectedInposPayment(belgeId, restaurantOdemeTipi);
            }

            bool nakitOdeme = odemeTuru == 1;
            return YazarkasasGonder(
                belgeId,
                nakitOdeme,
                efatura,
                tckVkNo,
                faturaNo,
                faturaTipi,
                restaurantOdemeTipi);
        }
        /// <summary>
        /// Pushes the order, confirms the API lists it, waits for approval in a modal dialog and on
        /// approval stores the payments and writes the order reference into the Belgeler row; it
        /// returns true only when the dialog reports approval.
        /// </summary>
        private bool SendSelectedInposPayment(int belgeId, RestaurantOdemeTipleri restaurantOdemeTipi)
        {
            if (!IsInposPaymentEnforced())
                return false;

            try
            {
                // Cleared at the start of every attempt so a cancel from an earlier payment does
                // not end this wait at once.
                _inposPaymentCancelledByUser = false;

                using (var erp = new Erp_EntitiyEntities())
                {
                    // A null AktifAdisyon raises an exception here, which the catch block below
                    // turns into an error message and a false result.
                    var adisyon = erp.RestaurantAdisyonlar.Where(a => a.Id == AktifAdisyon.Id).FirstOrDefault();
                    if (adisyon == null)
                        return false;

                    ShowInposTsmCloseInfoIfNeeded(restaurantOdemeTipi);
                    // The order is pushed before the Belgeler row is checked, so a missing row
                    // still leaves an order on the API side.
                    InposSyncResult syncResult = TrySyncInposOrder(erp, belgeId, adisyon, restaurantOdemeTipi);

                    var belge = erp.Belgeler.Where(b => b.BelgeId == belgeId).FirstOrDefault();
                    if (belge == null)
                        return false;

                    // The adisyon's own serial takes priority over the payment type's, matching
                    // the choice made in ResolveInposPaymentTypeForAdisyon.
                    var okcSeriNo = !string.IsNullOrWhiteSpace(adisyon.OkcSeriNo) ? adisyon.OkcSeriNo : restaurantOdemeTipi.OkcSeriNo;
                    if (string.IsNullOrWhiteSpace(okcSeriNo))
                    {
                        FormMesaj.ShowBox("Inpos cihaz seri numarası bulunamadı.", FormMesaj.MesajTuru.Hata);
                        return false;
                    }

                    // The order number is the adisyon Id when positive, else the BelgeId; for
                    // example, adisyon 57 gives order 57 whatever the belge number is.
                    int orderNo = adisyon.Id > 0 ? adisyon.Id : belge.BelgeId;
                    string apiBaseUrl = GetInposApiBaseUrl();
                    // Manuel ödeme ekranı açıkken ÖKC bunu direkt OPEN sipariş olarak görebilsin diye
                    // ödeme dairesi açılmadan önce siparişin webhook API listesine yazıldığından emin ol.
                    if (!syncResult.Success || !IsInposOrderAvailable(apiBaseUrl, okcSeriNo, orderNo))
                    {
                        // A push that worked but is not yet listed by the API gets its own
                        // message; otherwise the push's error text is shown.
                        string syncError = syncResult.Success
                            ? "Sipariş API'de görünmüyor."
                            : syncResult.Message;

                        FormMesaj.ShowBox(
                            "Inpos siparişi webhook API'ye düşmedi.\n" + SafeShortText(syncError),
                            FormMesaj.MesajTuru.Hata);
                        return false;
                    }

                    if (string.IsNullOrWhiteSpace(syncResult.OrderId))
                    {
                        FormMesaj.ShowBox(
                            "Inpos sipariş ID'si alınamadı.",
                            FormMesaj.MesajTuru.Hata);
                        return false;
                    }
                    // Cleared before waiting so a declined or cancelled payment never leaves the
                    // previous payment's lines in place.
                    _lastInposPayments.Clear();
                    // The dialog polls two callbacks: the user cancel flag and a fresh odenmez
                    // check that runs on the outer erp context, which stays open until the dialog
                    // returns.
                    bool paymentApproved = FormInposOdemeBekleme.ShowBox(
                        apiBaseUrl,
                        okcSeriNo,
                        orderNo,
                        syncResult.OrderId,
                        () => _inposPaymentCancelledByUser,
                        () => AktifAdisyon != null && ShouldSuppressInposOrderApiForOdenmez(erp, AktifAdisyon.Id));

                    if (paymentApproved)
                    {
                        // Read only after approval; a failed read gives an empty list rather than
                        // blocking the approval.
                        _lastInposPayments = GetInposOrderPayments(apiBaseUrl, syncResult.OrderId);

                        // A separate context loads the row anew, so this SaveChanges saves only
                        // the Aciklama change.
                        using (var saveErp = new Erp_EntitiyEntities())
                        {
                            var savedBelge = saveErp.Belgeler.Where(b => b.BelgeId == belgeId).FirstOrDefault();
                            if (savedBelge != null)
                            {
                                string paymentReference = "InposOrderId: " + syncResult.OrderId;

                                // The reference is added once: an empty Aciklama becomes
                                // "InposOrderId: 123", a value "abc" becomes "abc | InposOrderId:
                                // 123", and text that already holds "InposOrderId:" in any case is
                                // left unchanged.
                                if (string.IsNullOrWhiteSpace(savedBelge.Aciklama))
                                {
                                    savedBelge.Aciklama = paymentReference;
                                }
                                else if (savedBelge.Aciklama.IndexOf("InposOrderId:", StringComparison.OrdinalIgnoreCase) < 0)
                                {
                                    savedBelge.Aciklama = savedBelge.Aciklama + " | " + paymentReference;
                                }

                                saveErp.SaveChanges();
                            }
                        }
                    }

                    return paymentApproved;
                }
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox("Inpos ödeme akışı başlatılamadı: " + ex.Message, FormMesaj.MesajTuru.Hata);
                return false;
            }
        }

        /// <summary>
        /// Fetches the order by id and returns its payment lines; missing URL or credentials, a
        /// failed request or any exception give an empty list, never null.
        /// </summary>
        private List<OrderPaymentApiResponse> GetInposOrderPayments(string apiBaseUrl, string orderId)
        {
            try
            {
                var serializer = new JavaScriptSerializer();

                using (var client = new HttpClient())
                {
                    client.Timeout = TimeSpan.FromSeconds(15);

                    string baseUrl = (apiBaseUrl ?? string.Empty).TrimEnd('/');
                    string username = GetInposApiUsername();
                    string password = GetInposApiPassword();

                    if (string.IsNullOrWhiteSpace(baseUrl) || string.IsNullOrWhiteSpace(username) || string.IsNullOrWhiteSpace(password))
                        return new List<OrderPaymentApiResponse>();

                    string accessToken = GetInposAccessToken(client, baseUrl, username, password);
                    if (!string.IsNullOrEmpty(accessToken))
                    {
                        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
                    }

                    // The order id is URL-escaped; the call blocks on Result and is bounded by the
                    // 15 second client timeout.
                    var response = client.GetAsync(baseUrl + "/api/getOrderById?id=" + Uri.EscapeDataString(orderId)).Result;
                    // On 401 the cached token is dropped and a new one fetched, then the request
                    // is retried exactly once; if no new token comes back, the 401 response is
                    // kept and yields an empty list.
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        ClearInposAccessToken();
                        accessToken = GetInposAccessToken(client, baseUrl, username, password);
                        if (!string.IsNullOrEmpty(accessToken))
                        {
                            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
                            response = client.GetAsync(baseUrl + "/api/getOrderById?id=" + Uri.EscapeDataString(orderId)).Result;
                        }
                    }

                    if (response.IsSuccessStatusCode)
                    {
                        var responseText = response.Content.ReadAsStringAsync().Result;
                        var item = serializer.Deserialize<OrderDetailsApiResponse>(responseText);

                        if (item != null && item.Payments != null)
                            return item.Payments;
                    }
                }
            }
            catch
            {
                // Ödeme detayı okunamasa da ana ödeme işlemi kapanmasın.
            }

            return new List<OrderPaymentApiResponse>();
        }

        /// <summary>
        /// Type checks compare the normalised text with fixed keys; for example "cash payment"
        /// normalises to "CASHPAYMENT" and counts as cash.
        /// </summary>
        private bool IsInposCashPaymentType(string paymentType)
        {
            string key = NormalizeInposPaymentType(paymentType);
            return key == "CASH" || key == "CASHPAYMENT" || key == "NAKIT" || key == "NAKITODEME";
        }

        private bool IsInposCardPaymentType(string paymentType)
        {
            string key = NormalizeInposPaymentType(paymentType);
            return key == "CREDITCARD" || key == "CREDITCARDPAYMENT" || key == "CREDIT_CARD" ||
                   key == "CARD" || key == "CARDPAYMENT" || key == "KART" || key == "KARTODEME";
        }

        private bool IsInposMoneyTransferPaymentType(string paymentType)
        {
            string key = NormalizeInposPaymentType(paymentType);
            return key == "MONEYTRANSFER" || key == "BANKTRANSFER" || key == "WIRETRANSFER" ||
                   key == "HAVAL" || key == "HAVALE" || key == "EFT" || key == "HAVALEEFT" ||
                   key == "ONLINEPAYMENT";
        }

        /// <summary>
        /// Trims, drops spaces, hyphens and underscores and upper-cases with the invariant culture,
        /// so "credit-card " and "Credit Card" both become "CREDITCARD"; null or blank input gives
        /// an empty string, which matches no bucket.
        /// </summary>
        private string NormalizeInposPaymentType(string paymentType)
        {
            if (string.IsNullOrWhiteSpace(paymentType))
                return string.Empty;

            return paymentType.Trim()
                .Replace(" ", string.Empty)
                .Replace("-", string.Empty)
                .Replace("_", string.Empty)
                .ToUpperInvariant();
        }

        /// <summary>
        /// Lists each payment line with its bucket label, amount and optional acquirer name, then
        /// the three totals passed in; the totals are not recomputed from the lines, so callers
        /// must supply sums that agree.
        /// </summary>
        private string BuildInposPaymentBreakdownText(List<OrderPaymentApiResponse> payments, decimal nakitToplam, decimal kartToplam, decimal moneyTransferToplam)
        {
            if (payments == null || payments.Count == 0)
                return string.Empty;

            var lines = new List<string>();
            lines.Add("Inpos odeme dagilimi:");

            foreach (var payment in payments)
            {
                string typeText;
                if (IsInposCashPaymentType(payment.Type))
                    typeText = "Nakit";
                else if (IsInposCardPaymentType(payment.Type))
                    typeText = "Kart";
                else if (IsInposMoneyTransferPaymentType(payment.Type))
                    typeText = "Havale/EFT";
                else
                    typeText = payment.Type ?? "Bilinmeyen";

                string acquirerText = string.IsNullOrWhiteSpace(payment.AcquirerName) ? string.Empty : " - " + payment.AcquirerName;
                // N2 follows the current culture, so 1234.5 may be shown as "1,234.50" or
                // "1.234,50".
                lines.Add(string.Format("{0}: {1:N2} TL{2}", typeText, payment.Amount, acquirerText));
            }

            lines.Add(string.Format("Toplam Nakit: {0:N2} TL", nakitToplam));
            lines.Add(string.Format("Toplam Kart: {0:N2} TL", kartToplam));
            lines.Add(string.Format("Toplam Havale/EFT: {0:N2} TL", moneyTransferToplam));

            return string.Join("\n", lines);
        }

        /// <summary>
        /// Removes duplicate payment lines: lines with zero or negative amounts or null entries are
        /// dropped, and lines with the same bucket, amount, acquirer id (null counted as 0) and
        /// creation time to the second collapse to the first one seen.
        /// </summary>
        private List<OrderPaymentApiResponse> GetEffectiveInposPayments(IEnumerable<OrderPaymentApiResponse> payments)
        {
            if (payments == null)
                return new List<OrderPaymentApiResponse>();

            return payments
                .Where(p => p != null && p.Amount > 0)
                .GroupBy(p => new
                {
                    Bucket = GetInposPaymentBucket(p.Type),
                    Amount = p.Amount,
                    AcquirerId = p.AcquirerId ?? 0,
                    Date = p.CreatedAt.HasValue ? p.CreatedAt.Value.ToString("yyyyMMddHHmmss") : string.Empty
                })
                .Select(g => g.First())
                .ToList();
        }

        /// <summary>
        /// Returns a shared bucket name for known cash, card and transfer spellings, and the
        /// normalised text for any other type, so unknown types are grouped only with identical
        /// spellings.
        /// </summary>
        private string GetInposPaymentBucket(string paymentType)
        {
            if (IsInposCashPaymentType(paymentType))
                return "CASH";

            if (IsInposCardPaymentType(paymentType))
                return "CARD";

            if (IsInposMoneyTransferPaymentType(paymentType))
                return "MONEYTRANSFER";

            return NormalizeInposPaymentType(paymentType);
        }

        /// <summary>
        /// Creates one card collection per bank key found in the card payment lines; with no card
        /// lines it creates a single collection for kartToplam on the fallback payment type.
        /// </summary>
        private void CreateRestaurantInposCardCollections(
            Erp_EntitiyEntities erp,
            Belgeler belge,
            RestaurantAdisyonlar adisyon,
            IEnumerable<OrderPaymentApiResponse> payments,
            decimal kartToplam,
            RestaurantOdemeTipleri fallbackOdemeTipi)
        {
            if (erp == null || belge == null || adisyon == null || kartToplam <= 0)
                return;

            var cardPayments = payments == null
                ? new List<OrderPaymentApiResponse>()
                : payments.Where(p => p != null && p.Amount > 0 && IsInposCardPaymentType(p.Type)).ToList();

            if (cardPayments.Count == 0)
            {
                CreateRestaurantCardCollection(erp, belge, adisyon, kartToplam, fallbackOdemeTipi);
                return;
            }

            // Lines whose acquirer name gives no known key share the empty key and resolve to the
            // fallback type; for example 60 from one known bank and 40 unknown give two
            // collections, 60 and 40.
            foreach (var group in cardPayments.GroupBy(p => GetKnownBankKey(p.AcquirerName)))
            {
                // Each collection uses its group's own sum, not kartToplam, so the created amounts
                // follow the API lines even if they differ from the total passed in.
                decimal bankToplam = group.Sum(p => p.Amount);
                if (bankToplam <= 0)
                    continue;

                string bankKey = group.Key;
                RestaurantOdemeTipleri bankOdemeTipi = ResolveInposCardOdemeTipiForBank(erp, fallbackOdemeTipi, bankKey);
                CreateRestaurantCardCollection(erp, belge, adisyon, bankToplam, bankOdemeTipi);
            }
        }

        /// <summary>
        /// Finds a card payment type (OdemeTipi 2) on the same device as the fallback whose
        /// Aciklama, PosKodu or KasaKodu maps to the requested bank key; a blank key, no match or
        /// any error returns the fallback.
        /// </summary>
        private RestaurantOdemeTipleri ResolveInposCardOdemeTipiForBank(
            Erp_EntitiyEntities erp,
            RestaurantOdemeTipleri fallbackOdemeTipi,
            string bankKey)
        {
            if (erp == null || string.IsNullOrWhiteSpace(bankKey))
                return fallbackOdemeTipi;

            try
            {
                string selectedOkcSeriNo = fallbackOdemeTipi != null ? (fallbackOdemeTipi.OkcSeriNo ?? string.Empty).Trim() : string.Empty;
                string selectedPosKodu = fallbackOdemeTipi != null ? (fallbackOdemeTipi.PosKodu ?? string.Empty).Trim() : string.Empty;

                // Rows are loaded first so that IsInposDevice and the trimmed, case-insensitive
                // comparisons run in memory; a candidate must match the fallback's serial or its
                // POS code.
                var candidates = erp.RestaurantOdemeTipleri
                    .Where(x => x.OdemeTipi == 2)
                    .ToList()
                    .Where(x => IsInposDevice(x.OkcSeriNo, x.PosKodu))
                    .Where(x =>
                        (!string.IsNullOrWhiteSpace(selectedOkcSeriNo)
                            && string.Equals((x.OkcSeriNo ?? string.Empty).Trim(), selectedOkcSeriNo, StringComparison.OrdinalIgnoreCase))
                        || (!string.IsNullOrWhiteSpace(selectedPosKodu)
                            && string.Equals((x.PosKodu ?? string.Empty).Trim(), selectedPosKodu, StringComparison.OrdinalIgnoreCase)))
                    .ToList();

                // Second pass drops the device check and the POS code match and keeps any card
                // type with the same serial.
                if (candidates.Count == 0 && !string.IsNullOrWhiteSpace(selectedOkcSeriNo))
                {
                    candidates = erp.RestaurantOdemeTipleri
                        .Where(x => x.OdemeTipi == 2)
                        .ToList()
                        .Where(x => string.Equals((x.OkcSeriNo ?? string.Empty).Trim(), selectedOkcSeriNo, StringComparison.OrdinalIgnoreCase))
                        .ToList();
                }

                // The first candidate in load order whose text fields map to the key wins.
                return candidates.FirstOrDefault(x =>
                           string.Equals(GetKnownBankKey(x.Aciklama), bankKey, StringComparison.OrdinalIgnoreCase)
                           || string.Equals(GetKnownBankKey(x.PosKodu), bankKey, StringComparison.OrdinalIgnoreCase)
                           || string.Equals(GetKnownBankKey(x.KasaKodu), bankKey, StringComparison.OrdinalIgnoreCase))
                       ?? fallbackOdemeTipi;
            }
            catch (Exception ex)
            {
                try
                {
                    // Logging is wrapped in its own try so a logging failure cannot replace the
                    // fallback result.
                    Erp.HataLoguEkle("Restaurant Inpos banka POS eşleştirme", ex.ToString());
                }
                catch { }

                return fallbackOdemeTipi;
            }
        }

        /// <summary>
        /// Maps free text to a fixed bank key by substring after NormalizeBankMatcherText; checks
        /// run in order, so text holding two known substrings gets the key of the earlier check,
        /// and text with none gives an empty string.
        /// </summary>
        private string GetKnownBankKey(string text)
        {
            string normalized = NormalizeBankMatcherText(text);
            if (string.IsNullOrWhiteSpace(normalized))
                return string.Empty;

            if (normalized.Contains("ZIRAAT")) return "ZIRAAT";
            if (normalized.Contains("YAPIKREDI")) return "YAPIKREDI";
            if (normalized.Contains("HALK")) return "HALK";
            if (normalized.Contains("VAKIF")) return "VAKIF";
            if (normalized.Contains("ISBANK") || normalized.Contains("ISBANKASI")) return "ISBANK";
            if (normalized.Contains("AKBANK")) return "AKBANK";
            if (normalized.Contains("GARANTI")) return "GARANTI";
            if (normalized.Contains("FINANSBANK") || normalized.Contains("QNB")) return "QNB";
            if (normalized.Contains("DENIZ")) return "DENIZ";
            if (normalized.Contains("TEB")) return "TEB";
            if (normalized.Contains("KUVEYT")) return "KUVEYT";

            return string.Empty;
        }

    }
}
