/*
 * Polls an Inpos order-listing HTTP API until a fiscal-device order reaches a final status, and
 * queues a payment job for a cash-register POS that a wait form then tracks.
 * WaitForInposPaymentResult gets an access token once, then repeatedly queries getOrders by device
 * serial and order number. It checks first without a status filter, then filtered by CLOSED,
 * LOCKED, ERROR and CANCELLED, mapping CLOSED to true and ERROR or CANCELLED to false within a
 * two-minute window. GetInposOrderPollDelayMilliseconds supplies the pause between rounds from app
 * settings, clamped to a fixed range. YazarkasasGonder resolves a YazarKasaPoslar row, saves a
 * RestaurantOdemeGorevleri row for the current adisyon, and passes its Id to
 * FormOdemeBekleme.Showbox.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.Devices;
using System;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using ErpEntityLibrary;
using ObdaRia.HuginEntegrasyon;
using Microsoft.Win32;


namespace ObdaRia.Restaurant
{
    public partial class FormRestaurantAdisyonYeni : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// Returns true only when the order is seen as CLOSED, and false on ERROR, CANCELLED or
        /// when the two-minute window runs out; every HTTP call blocks on .Result, so the calling
        /// thread is held for the whole wait.
        /// </summary>
        private bool WaitForInposPaymentResult(string apiBaseUrl, string okcSeriNo, int orderNo)
        {
            var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            using (var http = new System.Net.Http.HttpClient())
            {
                // The 15-second limit applies to every request sent through this client, including
                // the token request made just below.
                http.Timeout = TimeSpan.FromSeconds(15);
                // Trimming keeps a base URL that ends in "/" from producing a double slash before
                // "api/getOrders".
                var baseUrl = apiBaseUrl.TrimEnd('/');
                var username = GetInposApiUsername();
                var password = GetInposApiPassword();
                var accessToken = GetInposAccessToken(http, baseUrl, username, password);

                // With no token, the polling requests are still sent, just without an
                // Authorization header.
                if (!string.IsNullOrEmpty(accessToken))
                {
                    http.DefaultRequestHeaders.Authorization =
                        new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", accessToken);
                }

                // The deadline is checked only at the top of each round, so a round that starts
                // just before it can still issue up to five requests of up to 15 s each, about 75
                // s more.
                var deadline = DateTime.Now.AddMinutes(2);
                while (DateTime.Now < deadline)
                {
                    try
                    {
                        // pageSize=1 means at most one order comes back; when its own Status is
                        // final, the answer is decided here without the filtered queries.
                        var anyStatusResponse = http.GetAsync(
                            baseUrl + "/api/getOrders?csn=" + Uri.EscapeDataString(okcSeriNo) +
                            "&no=" + orderNo +
                            "&pageNumber=1&pageSize=1").Result;

                        if (anyStatusResponse.IsSuccessStatusCode)
                        {
                            var anyStatusContent = anyStatusResponse.Content.ReadAsStringAsync().Result;
                            var anyOrders = serializer.Deserialize<PaginatedOrdersApiResponse>(anyStatusContent);
                            var anyOrder = anyOrders != null && anyOrders.Items != null
                                ? anyOrders.Items.FirstOrDefault()
                                : null;

                            // No order, or a status other than the three final ones (for example
                            // LOCKED), falls through to the status-filtered queries below.
                            if (anyOrder != null)
                            {
                                if (string.Equals(anyOrder.Status, "CLOSED",
                                    StringComparison.OrdinalIgnoreCase))
                                {
                                    return true;
                                }

                                if (string.Equals(anyOrder.Status, "ERROR",
                                        StringComparison.OrdinalIgnoreCase) ||
                                    string.Equals(anyOrder.Status, "CANCELLED",
                                        StringComparison.OrdinalIgnoreCase))
                                {
                                    return false;
                                }
                            }
                        }

                        // The filtered queries are a second check; any non-empty page counts as a
                        // match, whatever the returned item holds.
                        var closedResponse = http.GetAsync(
                            baseUrl + "/api/getOrders?csn=" + Uri.EscapeDataString(okcSeriNo) +
                            "&no=" + orderNo + "&status=CLOSED" +
                            "&pageNumber=1&pageSize=1").Result;

                        if (closedResponse.IsSuccessStatusCode)
                        {
                            var closedContent = closedResponse.Content.ReadAsStringAsync().Result;
                            var closedOrders = serializer.Deserialize<PaginatedOrdersApiResponse>(
                                closedContent);
                            if (closedOrders != null && closedOrders.Items != null &&
                                closedOrders.Items.Count > 0)
                            {
                                return true;
                            }
                        }

                        // A LOCKED match means the payment is still in progress on the device.
                        var lockedResponse = http.GetAsync(
                            baseUrl + "/api/getOrders?csn=" + Uri.EscapeDataString(okcSeriNo) +
                            "&no=" + orderNo + "&status=LOCKED" +
                            "&pageNumber=1&pageSize=1").Result;

                        if (lockedResponse.IsSuccessStatusCode)
                        {
                            var lockedContent = lockedResponse.Content.ReadAsStringAsync().Result;
                            var lockedOrders = serializer.Deserialize<PaginatedOrdersApiResponse>(
                                lockedContent);

                            if (lockedOrders != null && lockedOrders.Items != null &&
                                lockedOrders.Items.Count > 0)
                            {
                                // Sleeping here and then continue skips the ERROR and CANCELLED
                                // queries and the sleep at the bottom, so each round still pauses
                                // only once.
                                System.Threading.Thread.Sleep(GetInposOrderPollDelayMilliseconds());
                                continue;
                            }
                        }

                        // Reached only when the LOCKED query failed, returned a non-success code,
                        // or found nothing.
                        var errorResponse = http.GetAsync(
                            baseUrl + "/api/getOrders?csn=" + Uri.EscapeDataString(okcSeriNo) +
                            "&no=" + orderNo + "&status=ERROR" +
                            "&pageNumber=1&pageSize=1").Result;

                        if (errorResponse.IsSuccessStatusCode)
                        {
                            var errorContent = errorResponse.Content.ReadAsStringAsync().Result;
                            var errorOrders = serializer.Deserialize<PaginatedOrdersApiResponse>(
                                errorContent);
                            if (errorOrders != null && errorOrders.Items != null &&
                                errorOrders.Items.Count > 0)
                            {
                                return false;
                            }
                        }

                        var cancelledResponse = http.GetAsync(
                            baseUrl + "/api/getOrders?csn=" + Uri.EscapeDataString(okcSeriNo) +
                            "&no=" + orderNo + "&status=CANCELLED" +
                            "&pageNumber=1&pageSize=1").Result;

                        if (cancelledResponse.IsSuccessStatusCode)
                        {
                            var cancelledContent =
                                cancelledResponse.Content.ReadAsStringAsync().Result;
                            var cancelledOrders =
                                serializer.Deserialize<PaginatedOrdersApiResponse>(cancelledContent);
                            if (cancelledOrders != null && cancelledOrders.Items != null &&
                                cancelledOrders.Items.Count > 0)
                            {
                                return false;
                            }
                        }
                    }
                    catch
                    {
                        // Geçici ağ hatası olursa kısa aralıkla tekrar denenir.
                    }

                    // Non-success HTTP codes are not errors; they only skip that one check, and
                    // the round ends here with a pause before the next.
                    System.Threading.Thread.Sleep(GetInposOrderPollDelayMilliseconds());
                }
            }

            // Reached only when the deadline passes without a final status; the message says the
            // adisyon stays open, and this method itself changes nothing in it.
            FormMesaj.ShowBox(
                "Inpos ödeme sonucu beklenirken zaman aşımı oluştu. Adisyon açık bırakıldı.",
                FormMesaj.MesajTuru.Hata);
            return false;
        }

        /// <summary>
        /// Reads InposOrderPollBeklemeMs and clamps it: "100" gives 250, "5000" gives 3000, and a
        /// missing or non-numeric value keeps the 700 ms default.
        /// </summary>
        private int GetInposOrderPollDelayMilliseconds()
        {
            var delay = 700;
            try
            {
                // Poll gecikmesi (ms): Inpos poll süresi. Form aralığı ~250-3000 ms.
                int parsedDelay;
                // The empty catch below keeps a configuration read failure from escaping; the
                // default then stands.
                if (int.TryParse(System.Configuration.ConfigurationManager.AppSettings["InposOrderPollBeklemeMs"], out parsedDelay))
                {
                    delay = parsedDelay;
                }
            }
            catch
            {
            }

            if (delay < 250)
            {
                delay = 250;
            }

            if (delay > 3000)
            {
                delay = 3000;
            }

            return delay;
        }
        /// <summary>
        /// Passes a null payment type, so only the default POS from
        /// FormMenu.YazarKasaPosKoduOndeger is used.
        /// </summary>
        private bool YazarkasasGonder(int BelgeId,bool nakit,bool Efatura,string TckVkno,string FaturaNo,int FaturaTipi)
        {
            return YazarkasasGonder(BelgeId, nakit, Efatura, TckVkno, FaturaNo, FaturaTipi, null);
        }

        /// <summary>
        /// Returns false without saving anything when no POS can be resolved; otherwise it stores
        /// the job and returns whatever the wait form reports for it.
        /// </summary>
        private bool YazarkasasGonder(int BelgeId, bool nakit, bool Efatura, string TckVkno, string FaturaNo, int FaturaTipi, RestaurantOdemeTipleri restaurantOdemeTipi)
        {
            using (Erp_EntitiyEntities dc = new Erp_EntitiyEntities())
            {
                RestaurantOdemeGorevleri RestaurantOdemeGorev = new RestaurantOdemeGorevleri();
                // The adisyon id comes from the form field gelenfisid, not from a parameter, so it
                // must be set before this is called.
                RestaurantOdemeGorev.AdisyonId = gelenfisid;
                RestaurantOdemeGorev.FaturaTipi = FaturaTipi;
                RestaurantOdemeGorev.Efatura = Efatura;
                RestaurantOdemeGorev.Nakit = nakit;

                YazarKasaPoslar pos = null;
                if (restaurantOdemeTipi != null)
                {
                    // The codes are turned into strings because the queries below compare them
                    // with KasaKodu.ToString().
                    string seciliKasaKodu = restaurantOdemeTipi.KasaKodu == null ? null : restaurantOdemeTipi.KasaKodu.ToString();
                    string seciliPosKodu = restaurantOdemeTipi.PosKodu == null ? null : restaurantOdemeTipi.PosKodu.ToString();
                    string seciliOkcSeriNo = restaurantOdemeTipi.OkcSeriNo;

                    // Lookups run in order KasaKodu, PosKodu, OkcSeriNo; each is tried only when
                    // the earlier ones found nothing and its own value is not blank, and the first
                    // matching row wins when several match.
                    if (!string.IsNullOrWhiteSpace(seciliKasaKodu))
                    {
                        pos = dc.YazarKasaPoslar.Where(p => p.KasaKodu.ToString() == seciliKasaKodu).FirstOrDefault();
                    }

                    if (pos == null && !string.IsNullOrWhiteSpace(seciliPosKodu))
                    {
                        pos = dc.YazarKasaPoslar.Where(p => p.KasaKodu.ToString() == seciliPosKodu).FirstOrDefault();
                    }

                    if (pos == null && !string.IsNullOrWhiteSpace(seciliOkcSeriNo))
                    {
                        pos = dc.YazarKasaPoslar.Where(p => p.OkcSeriNo == seciliOkcSeriNo).FirstOrDefault();
                    }

                    // When a payment type is given but nothing matched, the method stops here
                    // instead of falling back to the default POS.
                    if (pos == null)
                    {
                        string odemeTipiAciklamasi = restaurantOdemeTipi.Aciklama ?? "Seçilen POS/ÖKC";
                        // Blank search values count as 0 without querying; the message shows null
                        // values as "(boş)".
                        int kasaAdediBulundu = string.IsNullOrWhiteSpace(seciliKasaKodu) ? 0 : dc.YazarKasaPoslar.Where(p => p.KasaKodu.ToString() == seciliKasaKodu).Select(p => p.Id).Count();
                        int posAdediBulundu = string.IsNullOrWhiteSpace(seciliPosKodu) ? 0 : dc.YazarKasaPoslar.Where(p => p.KasaKodu.ToString() == seciliPosKodu).Select(p => p.Id).Count();
                        int okcAdediBulundu = string.IsNullOrWhiteSpace(seciliOkcSeriNo) ? 0 : dc.YazarKasaPoslar.Where(p => p.OkcSeriNo == seciliOkcSeriNo).Select(p => p.Id).Count();

                        FormMesaj.ShowBox(
                            odemeTipiAciklamasi + " için YazarKasaPos tanımı bulunamadı!\n"
                            + "Aranan KasaKodu: " + (seciliKasaKodu ?? "(boş)") + "\n"
                            + "Aranan PosKodu: " + (seciliPosKodu ?? "(boş)") + "\n"
                            + "Aranan OkcSeriNo: " + (seciliOkcSeriNo ?? "(boş)") + "\n"
                            + "KasaKodu ile eşleşen kayıt: " + kasaAdediBulundu + "\n"
                            + "PosKodu ile eşleşen kayıt: " + posAdediBulundu + "\n"
                            + "OkcSeriNo ile eşleşen kayıt: " + okcAdediBulundu,
                            FormMesaj.MesajTuru.Hata);
                        return false;
                    }
                }

                // Reached only when no payment type was passed, since a failed match above has
                // already returned.
                if (pos == null)
                {
                    pos = dc.YazarKasaPoslar.Where(p => p.KasaKodu == FormMenu.YazarKasaPosKoduOndeger).FirstOrDefault();
                }
                if (pos == null)
                {
                    FormMesaj.ShowBox("Ön Tanımlı Pos Seçili Değil!\n YazarKasaPosKoduOndeger Parametresini Ayarlayınız!", FormMesaj.MesajTuru.Hata);
                    return false;
                }

                // A new job starts as not successful, not failed and not in progress, with a zero
                // successful amount; the wait form works from this row.
                RestaurantOdemeGorev.PosId = pos.Id;
                RestaurantOdemeGorev.BasariliTutar = 0;
                RestaurantOdemeGorev.Tarih = DateTime.Now;
                RestaurantOdemeGorev.FaturaTipi = FaturaTipi;
                RestaurantOdemeGorev.Basarili = false;
                RestaurantOdemeGorev.BelgeId = BelgeId;
                RestaurantOdemeGorev.FaturaNo = FaturaNo;
                RestaurantOdemeGorev.Hatali = false;
                RestaurantOdemeGorev.Islemde = false;
                RestaurantOdemeGorev.TckVkno = TckVkno;

                dc.RestaurantOdemeGorevleri.Add(RestaurantOdemeGorev);
                // SaveChanges must run first so the entity's Id holds the key the database
                // assigned before it is handed to the wait form.
                dc.SaveChanges();

                return FormOdemeBekleme.Showbox(RestaurantOdemeGorev.Id);
            }
        }

        /// <summary>
        /// Forwards to the two-argument overload with 0 as the second argument.
        /// </summary>
        private int BelgeKaydet(bool adreseteslim)
        {
            return BelgeKaydet(adreseteslim, 0);
        }
    }
}
