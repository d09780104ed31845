/*
 * Closes a restaurant adisyon as invoiced credit (FaturaliVeresiye), runs a manual close for
 * orders whose payment finished on the TSM/Inpos side, and holds the Inpos HTTP API helpers and
 * the order-line discount math. The HTTP helpers share one static bearer token, cached for ten
 * minutes under _inposTokenLock. Every API request other than login that gets a 401 clears that
 * cache, logs in again and retries once. All HTTP calls block on .Result with a 10-second client
 * timeout, and every HTTP helper except PushOrderToWebhookApi catches exceptions and reports
 * failure as false or an empty value. The invoice-credit close saves the adisyon and belge first,
 * then syncs CLOSED to Inpos and prints, and prints the e-adisyon receipt only after its database
 * context is disposed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ErpEntityLibrary;
using Microsoft.VisualBasic;
using System.Web.Script.Serialization;
using System.Net.Http;
using System.Net;

namespace ObdaRia.Restaurant
{
    public partial class FormRestaurantAdisyonYeni : XtraForm
    {
        /// <summary>
        /// Records the sale with BelgeKaydet, then in one context marks the adisyon closed as
        /// FaturaliVeresiye with zero paid amounts and tags the belge as a credit e-invoice.
        /// tsmStatus is only appended to the belge description. Any exception after BelgeKaydet
        /// ends in an error box and leaves the form open.
        /// </summary>
        private void CloseAdisyonAsInvoiceCredit(RestaurantOdemeTipleri inposDevice, string tsmStatus)
        {
            int belgeId = BelgeKaydet(false);

            // A zero or negative belge id stops the close silently, before any record is loaded or
            // changed.
            if (belgeId <= 0)
            {
                return;
            }

            bool bekleme = false;
            int id = 0;

            try
            {
                using (var db = new Erp_EntitiyEntities())
                {
                    RestaurantAdisyonlar a = db.RestaurantAdisyonlar
                        .Where(x => x.Id == AktifAdisyon.Id)
                        .FirstOrDefault();

                    Belgeler b = db.Belgeler
                        .Where(x => x.BelgeId == belgeId)
                        .FirstOrDefault();

                    // A missing adisyon or belge shows an error and returns without closing the
                    // form.
                    if (a == null || b == null)
                    {
                        FormMesaj.ShowBox("Adisyon veya belge kaydı bulunamadı.", FormMesaj.MesajTuru.Hata);
                        return;
                    }

                    // Evaluated once, up front, and reused by the numbering, printing and receipt
                    // steps below.
                    bool eAdisyonBastanKapali = ShouldSuppressEAdisyonForOdenmez(db, a.Id);

                    // Non-digits are stripped, so "123 456-78" becomes "12345678", and an empty or
                    // missing text box gives an empty VKN in the description.
                    string vkn = OnlyDigits(textEditVkNoTck?.Text);
                    // An empty belge number falls back to EfaturaNoOlustur. This value is used
                    // only in the description text.
                    string faturaNo = string.IsNullOrWhiteSpace(b.No) ? EfaturaNoOlustur() : b.No;

                    a.Kapatildi = true;
                    a.KapanisZaman = DateTime.Now;
                    a.AdisyonKapatanKullaniciAdi = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.AdiSoyadi : "";
                    a.AdisyonKapatanKullaniciIId = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.ID : 0;

                    a.KapanisBelgeId = b.BelgeId;
                    a.KapanisOdemeTipi = (int)RestOdemeSecenek.FaturaliVeresiye;
                    a.KapanisOdemeTipiAdi = RestaurantKapanisOdemeTipiFaturaliVeresiyeAdi;

                    // All collected amounts are zeroed because this close takes no payment.
                    a.OdemeTutari = 0;
                    a.OdemeTutariNakit = 0;
                    a.OdemeTutariKart = 0;
                    a.OdemeTutariDiger = 0;

                    a.GibeGonderildi = false;
                    // A fresh uppercase GUID session is set on every close. The suppressed branch
                    // below clears it again.
                    a.EAdisyonSession = Guid.NewGuid().ToString().ToUpperInvariant();

                    // Without a device, the adisyon keeps its previous RestOdemeTipId and
                    // OkcSeriNo.
                    if (inposDevice != null)
                    {
                        a.RestOdemeTipId = inposDevice.Id;
                        a.OkcSeriNo = inposDevice.OkcSeriNo;
                    }

                    b.AdisyonId = a.Id;
                    b.BelgeNo = a.Id.ToString();
                    b.Pesin = false;
                    b.OdemeTipi = (int)RestOdemeSecenek.FaturaliVeresiye;
                    b.OdemeTipiYazi = RestaurantKapanisOdemeTipiFaturaliVeresiyeAdi;

                    b.Efatura = true;
                    b.EFaturaTipi = 1;
                    b.IrsaliyeYerineGecer = true;
                    b.Banka = false;
                    b.Personel = false;
                    b.GizliBelge = a.GizliBelge.GetValueOrDefault();
                    b.Aciklama = "Faturalı/veresiye adisyon kapanışı. VKN/TCKN: " + vkn + (string.IsNullOrWhiteSpace(faturaNo) ? "" : " Fatura No: " + faturaNo) + (string.IsNullOrWhiteSpace(tsmStatus) ? "" : " TSM Durum: " + tsmStatus);

                    // There are three outcomes. Suppression clears the e-adisyon number and
                    // session. E-adisyon companies get a number. Any other company keeps whatever
                    // e-adisyon fields it already had.
                    if (eAdisyonBastanKapali)
                    {
                        a.EAdsiyonNo = null;
                        a.EAdisyonSession = null;
                        b.EAdisyon = false;
                        b.GibeGonderildi = false;
                    }
                    else if (FormMenu.AktifSirket.EAdisyonKullanicisi.GetValueOrDefault())
                    {
                        // Numbering order: reuse an existing adisyon number; otherwise reuse b.No
                        // when it is set and is not just the adisyon id; otherwise draw the next
                        // Efatura SatisFaturasi number. For adisyon 512, a b.No of "512" draws a
                        // new number, while a b.No of "FS1" is copied.
                        if (string.IsNullOrEmpty(a.EAdsiyonNo))
                        {
                            if (!string.IsNullOrEmpty(b.No) && b.No != a.Id.ToString())
                            {
                                a.EAdsiyonNo = b.No;
                            }
                            else
                            {
                                // The counter is advanced right after the read, so these two calls
                                // must stay together.
                                a.EAdsiyonNo = Erp.YeniKayitNumarasiGetir(Erp.Modul.Efatura, (int)Erp.EfaturaTurleri.SatisFaturasi);
                                Erp.YeniKayitNumaraArtir(Erp.Modul.Efatura, (int)Erp.EfaturaTurleri.SatisFaturasi);
                                b.No = a.EAdsiyonNo;
                            }
                        }
                        else
                        {
                            // An already numbered adisyon pushes its number onto the belge, so
                            // both records carry the same number.
                            b.No = a.EAdsiyonNo;
                        }

                        b.EAdisyon = true;
                        b.GibeGonderildi = false;
                    }

                    // Saved before the Inpos sync, so the closed state persists even if the sync
                    // fails or throws.
                    db.SaveChanges();

                    // When there is no device, or ShouldSuppressInposOrderApiForOdenmez is true,
                    // the API is skipped and only the local hook state is closed.
                    if (inposDevice != null && !ShouldSuppressInposOrderApiForOdenmez(db, a.Id))
                    {
                        InposSyncResult syncResult = TrySyncInposOrder(db, belgeId, a, inposDevice, "CLOSED");
                        // A failed CLOSED sync does not undo the close. The hook state is closed
                        // with the failure text, and a warning shows the message shortened by
                        // SafeShortText.
                        if (!syncResult.Success)
                        {
                            CloseInposOrderHookStateIfNeeded(db, a, "Faturalı/veresiye kapatma yapıldı; webhook CLOSED gönderimi başarısız: " + syncResult.Message);
                            FormMesaj.ShowBox(
                                "Adisyon faturalı/veresiye kapandı ancak TSM CLOSED gönderimi uyarı verdi:\n" + SafeShortText(syncResult.Message),
                                FormMesaj.MesajTuru.Hata);
                        }
                    }
                    else
                    {
                        CloseInposOrderHookStateIfNeeded(db, a, "Faturalı/veresiye adisyon kapanışı yapıldı.");
                    }

                    // Printing is best effort: any failure here is swallowed so the close still
                    // finishes.
                    try
                    {
                        // E-adisyon counts as selected if the checkbox is ticked or the belge was
                        // flagged EAdisyon above. Suppression overrides both.
                        bool eAdisyonSecili = false;
                        try
                        {
                            eAdisyonSecili = checkEditEadisyon != null && checkEditEadisyon.Checked;
                        }
                        catch
                        {
                        }

                        try
                        {
                            if (b.EAdisyon.GetValueOrDefault())
                            {
                                eAdisyonSecili = true;
                            }
                        }
                        catch
                        {
                        }

                        if (eAdisyonBastanKapali)
                        {
                            eAdisyonSecili = false;
                        }

                        // The plain adisyon prints only when it has not been printed before and no
                        // e-adisyon is selected. The printed flag and its user and time are saved
                        // before the print call.
                        if (!a.AdisyonYazildi.GetValueOrDefault() && !eAdisyonSecili)
                        {
                            a.AdisyonYazildi = true;
                            a.AdisyonYazdiran = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.AdiSoyadi : "";
                            a.AdisyonYazmaZamani = DateTime.Now;
                            db.SaveChanges();

                            FormRestaurantYazidrmaGorevleri.AdisyonYazdir(0, GelenMasaId, a.Id, false, false);
                        }
                    }
                    catch
                    {
                    }

                    // Here only the checkbox decides whether the e-adisyon receipt is printed, not
                    // b.EAdisyon.
                    if (checkEditEadisyon != null && checkEditEadisyon.Checked && !eAdisyonBastanKapali)
                    {
                        // A missing opening time is backfilled to one hour before closing, so a
                        // close at 14:30 gives an opening time of 13:30.
                        if (!a.AcilisZaman.HasValue)
                        {
                            if (a.KapanisZaman.HasValue)
                            {
                                a.AcilisZaman = a.KapanisZaman.Value.AddHours(-1);
                                db.SaveChanges();
                            }
                        }

                        // The receipt is printed after the using block ends, once this context has
                        // been disposed.
                        id = a.Id;
                        bekleme = true;
                    }

                    try
                    {
                        // Copies the closing fields into the in-memory AktifAdisyon, so the open
                        // form matches the saved record without reloading.
                        if (AktifAdisyon != null && AktifAdisyon.Id == a.Id)
                        {
                            AktifAdisyon.Kapatildi = true;
                            AktifAdisyon.KapanisZaman = a.KapanisZaman;
                            AktifAdisyon.KapanisBelgeId = a.KapanisBelgeId;
                            AktifAdisyon.KapanisOdemeTipi = a.KapanisOdemeTipi;
                            AktifAdisyon.KapanisOdemeTipiAdi = a.KapanisOdemeTipiAdi;
                        }
                    }
                    catch
                    {
                    }
                }

                // Receipt printing errors are swallowed. The success message and the form close
                // still follow.
                if (bekleme && id > 0)
                {
                    try
                    {
                        ModulEdevlet.EDonusum e = new ModulEdevlet.EDonusum();
                        e.MakbuzBasMatbu(id, false, false);
                    }
                    catch
                    {
                    }
                }

                // Refreshes an open FormRestaurantAdisyonMenu, if there is one; otherwise this
                // step is skipped.
                if (System.Windows.Forms.Application.OpenForms["FormRestaurantAdisyonMenu"] is FormRestaurantAdisyonMenu frm)
                    frm.RequestExternalRefresh();
                FormMesaj.ShowBox("Adisyon faturalı/veresiye olarak kapatıldı. TSM ödeme bekletilmedi, cari borç açık kaldı.", FormMesaj.MesajTuru.Ok);
                // The form closes only on this success path. Every earlier return or caught
                // exception keeps it open.
                Close();
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox("Faturalı/veresiye kapatma hatası: " + ex.Message, FormMesaj.MesajTuru.Hata);
            }
        }

        /// <summary>
        /// Keeps only characters that char.IsDigit accepts, which include non-ASCII decimal digits.
        /// Null or blank input gives "", and "12 34-5" gives "12345".
        /// </summary>
        private string OnlyDigits(string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return "";
            return new string(value.Where(char.IsDigit).ToArray());
        }

        /// <summary>
        /// Walks the user through three steps: confirm, pick a payment type, pick an ÖKC device.
        /// Each step can cancel. It then sets the _manualInposTsmClose fields, runs Kaydet, and
        /// afterwards always resets those fields and the _pendingManualInposClose fields.
        /// </summary>
        private void HandleManualInposFallbackClose(string mevcutCsn, string mevcutDurum)
        {
            if (AktifAdisyon == null)
            {
                return;
            }

            // A non-blank passed serial wins. A blank one falls back to the pending serial, or to
            // "" when none is pending.
            string csn = string.IsNullOrWhiteSpace(mevcutCsn)
                ? (_pendingManualInposCloseCsn ?? "")
                : mevcutCsn;

            string cfm = FormMesaj.ShowBox(
                "Bu işlem sadece TSM/Inpos tarafında ödeme kapanmış ama Fast Sell'e bilgi gelmemiş durumlar içindir.\n\n" +
                "Adisyon No: " + AktifAdisyon.Id + "\n" +
                "Cihaz: " + csn + "\n" +
                "TSM Durumu: " + mevcutDurum + "\n\n" +
                "Devam ederseniz ödeme tipini seçeceksiniz; Fast Sell satış/tahsilat kaydını oluşturup masayı kapatacak ve Inpos izleme kaydını kapalı sayacak.\n\n" +
                "Emin misiniz?",
                "TSM Manuel Kapatma",
                999999,
                Color.Orange,
                "Evet, manuel kapat",
                "Vazgeç",
                FormMesaj.MesajTuru.Soru);

            // Only the answer "1" continues. Any other return value cancels.
            if (cfm != "1")
            {
                return;
            }

            int odemeTipiId = FormRestaurantOdemeSecimi.ShowManualInposCloseBox();
            // Only Pesin, KrediKarti and VeresiyeIseAktar proceed; any other id returns.
            if (odemeTipiId != (int)RestOdemeSecenek.Pesin &&
                odemeTipiId != (int)RestOdemeSecenek.KrediKarti &&
                odemeTipiId != (int)RestOdemeSecenek.VeresiyeIseAktar)
            {
                return;
            }

            int okcOdemeTipiId = FormRestOdemeKapat.ShowOkcSec();

            // A non-positive device id stops the flow before the database is opened.
            if (okcOdemeTipiId <= 0)
            {
                return;
            }

            using (var db = new Erp_EntitiyEntities())
            {
                RestaurantOdemeTipleri inposDevice = db.RestaurantOdemeTipleri
                    .Where(x => x.Id == okcOdemeTipiId)
                    .FirstOrDefault();

                if (inposDevice == null)
                {
                    FormMesaj.ShowBox("Seçilen ÖKC bulunamadı.", FormMesaj.MesajTuru.Hata);
                    return;
                }

                try
                {
                    // The flags are set just before Kaydet and cleared in finally, so they hold
                    // only for that call, even if it throws.
                    _manualInposTsmCloseActive = true;
                    _manualInposTsmCloseOkcSeriNo = inposDevice.OkcSeriNo;
                    _manualInposTsmCloseStatus = mevcutDurum;
                    // Earlier Inpos payment entries are cleared so none carry into this close.
                    _lastInposPayments.Clear();

                    Kaydet(odemeTipiId, inposDevice);
                }
                finally
                {
                    _manualInposTsmCloseActive = false;
                    _manualInposTsmCloseOkcSeriNo = null;
                    _manualInposTsmCloseStatus = null;
                    // Pending values are cleared only when the flow reaches Kaydet. An earlier
                    // cancel leaves them in place.
                    _pendingManualInposCloseAdisyonId = 0;
                    _pendingManualInposCloseOdemeTipiId = 0;
                    _pendingManualInposCloseCsn = null;
                    _pendingManualInposCloseStatus = null;
                }
            }
        }

        /// <summary>
        /// Returns a bearer token for the Inpos API. It comes from the shared static cache when
        /// that token is under ten minutes old; otherwise the credentials are POSTed to /api/login.
        /// A blank user or password returns null without touching the cache. A failed login, a
        /// missing AccessToken or any exception also gives null.
        /// </summary>
        private static string GetInposAccessToken(HttpClient client, string baseUrl, string apiUser, string apiPassword)
        {
            if (string.IsNullOrWhiteSpace(apiUser) || string.IsNullOrWhiteSpace(apiPassword))
            {
                return null;
            }

            string cachedToken = null;
            // The lock guards only the cache read. The login runs outside it, so two callers that
            // miss at once can both log in, and the later write wins.
            lock (_inposTokenLock)
            {
                // Age is measured from when the token was stored, not from any expiry the server
                // reports: a token stored at 10:00 is reused until 10:10.
                if (!string.IsNullOrEmpty(_cachedInposAccessToken) && DateTime.Now < _cachedInposTokenTime.AddMinutes(10))
                {
                    cachedToken = _cachedInposAccessToken;
                }
            }

            if (!string.IsNullOrEmpty(cachedToken))
            {
                return cachedToken;
            }

            try
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                string loginJson = serializer.Serialize(new
                {
                    username = apiUser,
                    password = apiPassword
                });

                // .Result blocks the calling thread for up to the client's 10-second timeout.
                HttpResponseMessage loginResponse = client.PostAsync(baseUrl + "/api/login", new StringContent(loginJson, Encoding.UTF8, "application/json")).Result;
                if (loginResponse.IsSuccessStatusCode)
                {
                    string loginResponseString = loginResponse.Content.ReadAsStringAsync().Result;
                    LoginApiResponse loginData = serializer.Deserialize<LoginApiResponse>(loginResponseString);
                    if (loginData != null && !string.IsNullOrWhiteSpace(loginData.AccessToken))
                    {
                        string token = loginData.AccessToken;
                        // Token and time are written together under the lock, so a reader never
                        // pairs a new token with an old time.
                        lock (_inposTokenLock)
                        {
                            _cachedInposAccessToken = token;
                            _cachedInposTokenTime = DateTime.Now;
                        }
                        return token;
                    }
                }
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Only the token is nulled. The next GetInposAccessToken then misses the cache because the
        /// token is empty, whatever time is stored.
        /// </summary>
        private static void ClearInposAccessToken()
        {
            lock (_inposTokenLock)
            {
                _cachedInposAccessToken = null;
            }
        }

        /// <summary>
        /// Posts status CANCELLED for the order to /api/updateOrderStatus and returns whether the
        /// final response succeeded. Any exception, including a timeout, gives false.
        /// </summary>
        private bool CancelInposOrderOnApi(string apiBaseUrl, string okcSeriNo, string orderId, int orderNo)
        {
            try
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();

                using (HttpClient client = new HttpClient())
                {
                    client.Timeout = TimeSpan.FromSeconds(10);
                    // A null base URL becomes "" instead of throwing.
                    string baseUrl = (apiBaseUrl ?? string.Empty).TrimEnd('/');

                    string apiUser = GetInposApiUsername();
                    string apiPassword = GetInposApiPassword();

                    string token = GetInposAccessToken(client, baseUrl, apiUser, apiPassword);
                    // Without a token the request still goes out, unauthenticated.
                    if (!string.IsNullOrEmpty(token))
                    {
                        client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
                    }

                    var statusPayload = new
                    {
                        csn = okcSeriNo,
                        id = Guid.TryParse(orderId, out Guid parsedId) ? (Guid?)parsedId : null,
                        no = orderNo,
                        status = "CANCELLED"
                    };
                    string json = serializer.Serialize(statusPayload);

                    HttpResponseMessage response = client.PostAsync(baseUrl + "/api/updateOrderStatus", new StringContent(json, Encoding.UTF8, "application/json")).Result;
                    
                    // On a 401 the cached token is dropped, a fresh login is tried, and the
                    // request is retried once. If that login fails, the original 401 response is
                    // what gets judged.
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        ClearInposAccessToken();
                        token = GetInposAccessToken(client, baseUrl, apiUser, apiPassword);
                        if (!string.IsNullOrEmpty(token))
                        {
                            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
                            response = client.PostAsync(baseUrl + "/api/updateOrderStatus", new StringContent(json, Encoding.UTF8, "application/json")).Result;
                        }
                    }

                    return response.IsSuccessStatusCode;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Upserts an order through /api/internal/upsertOrder and returns the raw response body. On
        /// failure it returns a JSON object with an "error" key, a shape
        /// IsInposSyncResponseSuccessful rejects. Unlike the other helpers it needs a token, and
        /// apiBaseUrl must be non-null because TrimEnd on null throws.
        /// </summary>
        private string PushOrderToWebhookApi(string apiBaseUrl, string username, string password, InternalUpsertOrderRequest payload)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            
            using (HttpClient client = new HttpClient())
            {
                client.Timeout = TimeSpan.FromSeconds(10);
                string baseUrl = apiBaseUrl.TrimEnd('/');

                string token = GetInposAccessToken(client, baseUrl, username, password);
                if (string.IsNullOrEmpty(token))
                {
                    // Without a token no request is sent, and the caller gets this fixed error
                    // JSON.
                    return "{\"error\":\"Token alinamadi\"}";
                }

                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
                string json = serializer.Serialize(payload);

                HttpResponseMessage response = client.PostAsync(baseUrl + "/api/internal/upsertOrder", new StringContent(json, Encoding.UTF8, "application/json")).Result;

                // Same single 401 retry as the other API helpers.
                if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    ClearInposAccessToken();
                    token = GetInposAccessToken(client, baseUrl, username, password);
                    if (!string.IsNullOrEmpty(token))
                    {
                        client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
                        response = client.PostAsync(baseUrl + "/api/internal/upsertOrder", new StringContent(json, Encoding.UTF8, "application/json")).Result;
                    }
                }

                // A non-success status code is returned as a JSON error body. Network errors and
                // timeouts are not caught here and reach the caller.
                string responseBody = response.Content.ReadAsStringAsync().Result;
                if (!response.IsSuccessStatusCode)
                {
                    // A 500 response with the body "x" becomes {"error":"HTTP 500: x"}.
                    return serializer.Serialize(new { error = "HTTP " + (int)response.StatusCode + ": " + responseBody });
                }

                return responseBody;
            }
        }

        /// <summary>
        /// Judges an upsert response. Blank input fails. A JSON object passes only when it has no
        /// "error" key and has an "id" or "sourceBelgeId" key: {"id":"a1"} passes, {"status":"ok"}
        /// fails, and {"id":1,"error":null} fails because the error key exists.
        /// </summary>
        private bool IsInposSyncResponseSuccessful(string response)
        {
            if (string.IsNullOrWhiteSpace(response))
            {
                return false;
            }

            try
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                Dictionary<string, object> json = serializer.Deserialize<Dictionary<string, object>>(response);
                // The JSON literal null deserializes to null and is a failure.
                if (json == null)
                {
                    return false;
                }

                if (json.ContainsKey("error"))
                {
                    return false;
                }

                return json.ContainsKey("id") || json.ContainsKey("sourceBelgeId");
            }
            catch
            {
                // Text that does not parse as JSON falls back to a substring test: "error" in any
                // case fails it. So "OK" passes and "Errors: 0" fails.
                return response.IndexOf("\"error\"", StringComparison.OrdinalIgnoreCase) < 0
                    && response.IndexOf("error", StringComparison.OrdinalIgnoreCase) < 0;
            }
        }
        /// <summary>
        /// Checks whether /api/getOrders returns at least one order for the device serial and order
        /// number, asking for a single item. A non-success status, an empty list, a null apiBaseUrl
        /// or serial, and any other exception all give false. False therefore does not tell an
        /// absent order from an unreachable API.
        /// </summary>
        private bool IsInposOrderAvailable(string apiBaseUrl, string okcSeriNo, int orderNo)
        {
            try
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();

                using (HttpClient client = new HttpClient())
                {
                    client.Timeout = TimeSpan.FromSeconds(10);
                    string baseUrl = apiBaseUrl.TrimEnd('/');
                    
                    string apiUser = GetInposApiUsername();
                    string apiPassword = GetInposApiPassword();

                    string token = GetInposAccessToken(client, baseUrl, apiUser, apiPassword);
                    if (!string.IsNullOrEmpty(token))
                    {
                        client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
                    }

                    HttpResponseMessage response = client.GetAsync(baseUrl + "/api/getOrders?csn=" + Uri.EscapeDataString(okcSeriNo) + "&no=" + orderNo + "&pageNumber=1&pageSize=1").Result;

                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        ClearInposAccessToken();
                        token = GetInposAccessToken(client, baseUrl, apiUser, apiPassword);
                        if (!string.IsNullOrEmpty(token))
                        {
                            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
                            response = client.GetAsync(baseUrl + "/api/getOrders?csn=" + Uri.EscapeDataString(okcSeriNo) + "&no=" + orderNo + "&pageNumber=1&pageSize=1").Result;
                        }
                    }

                    if (!response.IsSuccessStatusCode)
                    {
                        return false;
                    }

                    string json = response.Content.ReadAsStringAsync().Result;
                    PaginatedOrdersApiResponse paginated = serializer.Deserialize<PaginatedOrdersApiResponse>(json);
                    return paginated != null && paginated.Items != null && paginated.Items.Count > 0;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The InposWebhookIntegratorAppId setting wins, trimmed. Otherwise the webhook username is
        /// trimmed and lowercased, so " Shop1 " becomes "shop1". With neither, the result is empty.
        /// </summary>
        private string GetIntegratorAppId()
        {
            string configuredAppId = System.Configuration.ConfigurationManager.AppSettings["InposWebhookIntegratorAppId"] ?? string.Empty;
            if (!string.IsNullOrWhiteSpace(configuredAppId))
            {
                return configuredAppId.Trim();
            }

            string username = InposFeatureGate.GetWebhookUsername();
            if (!string.IsNullOrWhiteSpace(username))
            {
                return username.Trim().ToLowerInvariant();
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads the status of the first order matching the serial and number. True means an order
        /// was found, even if its status is empty. False covers a non-success status, no items and
        /// any exception, and status is then empty.
        /// </summary>
        private bool TryGetInposOrderStatus(string apiBaseUrl, string okcSeriNo, int orderNo, out string status)
        {
            status = string.Empty;
            try
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();

                using (HttpClient client = new HttpClient())
                {
                    client.Timeout = TimeSpan.FromSeconds(10);
                    string baseUrl = (apiBaseUrl ?? string.Empty).TrimEnd('/');

                    string apiUser = GetInposApiUsername();
                    string apiPassword = GetInposApiPassword();

                    string token = GetInposAccessToken(client, baseUrl, apiUser, apiPassword);
                    if (!string.IsNullOrEmpty(token))
                    {
                        client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
                    }

                    HttpResponseMessage response = client.GetAsync(baseUrl + "/api/getOrders?csn=" + Uri.EscapeDataString(okcSeriNo) + "&no=" + orderNo + "&pageNumber=1&pageSize=1").Result;

                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        ClearInposAccessToken();
                        token = GetInposAccessToken(client, baseUrl, apiUser, apiPassword);
                        if (!string.IsNullOrEmpty(token))
                        {
                            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
                            response = client.GetAsync(baseUrl + "/api/getOrders?csn=" + Uri.EscapeDataString(okcSeriNo) + "&no=" + orderNo + "&pageNumber=1&pageSize=1").Result;
                        }
                    }

                    if (!response.IsSuccessStatusCode)
                    {
                        return false;
                    }

                    string json = response.Content.ReadAsStringAsync().Result;
                    PaginatedOrdersApiResponse paginated = serializer.Deserialize<PaginatedOrdersApiResponse>(json);
                    OrderStatusApiItem firstItem = paginated != null && paginated.Items != null ? paginated.Items.FirstOrDefault() : null;
                    if (firstItem == null)
                    {
                        return false;
                    }

                    // A null status from the API comes back as empty text, with true.
                    status = firstItem.Status ?? string.Empty;
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Looks up an order by number alone, with no serial, to find which device holds it open.
        /// It asks for OPEN and then LOCKED, up to five each, and returns the first item whose
        /// status is still open-like, with that item's status and csn. Order numbers of zero or
        /// below return false without a request.
        /// </summary>
        private bool TryFindInposOpenOrderStatus(string apiBaseUrl, int orderNo, out string status, out string csn)
        {
            status = string.Empty;
            csn = string.Empty;
            if (orderNo <= 0)
            {
                return false;
            }

            try
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                using (HttpClient client = new HttpClient())
                {
                    client.Timeout = TimeSpan.FromSeconds(10);
                    string baseUrl = (apiBaseUrl ?? string.Empty).TrimEnd('/');
                    string apiUser = GetInposApiUsername();
                    string apiPassword = GetInposApiPassword();

                    string token = GetInposAccessToken(client, baseUrl, apiUser, apiPassword);
                    if (!string.IsNullOrEmpty(token))
                    {
                        client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
                    }

                    // An empty integrator app id leaves the filter off, so orders from any
                    // integrator can match.
                    string configuredIntegratorAppId = GetIntegratorAppId();
                    string integratorAppIdParam = string.IsNullOrWhiteSpace(configuredIntegratorAppId)
                        ? string.Empty
                        : "&integratorAppId=" + Uri.EscapeDataString(configuredIntegratorAppId);

                    string[] statuses = new string[] { "OPEN", "LOCKED" };
                    // The search stops at the first status that yields a match, so an OPEN order
                    // wins over a LOCKED one.
                    foreach (string checkStatus in statuses)
                    {
                        string requestUrl = baseUrl + "/api/getOrders?no=" + orderNo.ToString() + "&status=" + Uri.EscapeDataString(checkStatus) + "&pageNumber=1&pageSize=5" + integratorAppIdParam;
                        HttpResponseMessage response = client.GetAsync(requestUrl).Result;

                        if (response.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            ClearInposAccessToken();
                            token = GetInposAccessToken(client, baseUrl, apiUser, apiPassword);
                            if (!string.IsNullOrEmpty(token))
                            {
                                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
                                response = client.GetAsync(requestUrl).Result;
                            }
                        }

                        // A failed request for one status moves on to the next instead of ending
                        // the search.
                        if (!response.IsSuccessStatusCode)
                        {
                            continue;
                        }

                        string json = response.Content.ReadAsStringAsync().Result;
                        PaginatedOrdersApiResponse paginated = serializer.Deserialize<PaginatedOrdersApiResponse>(json);
                        // The returned list is filtered again by IsInposOpenLikeStatus, so an item
                        // reporting CLOSED is skipped even though OPEN was requested.
                        OrderStatusApiItem firstItem = paginated != null && paginated.Items != null
                            ? paginated.Items.FirstOrDefault(x => IsInposOpenLikeStatus(x.Status))
                            : null;
                        if (firstItem == null)
                        {
                            continue;
                        }

                        // A null item status falls back to the status that was queried.
                        status = firstItem.Status ?? checkStatus;
                        csn = firstItem.Csn ?? string.Empty;
                        return true;
                    }
                }
            }
            catch
            {
                // OKC/CSN bul fallback'i ana akışı bloklamayacak.
            }

            return false;
        }

        /// <summary>
        /// Treats any status except CLOSED, CANCELLED and ERROR, compared without case, as open,
        /// and a blank status counts as open too. So "locked" gives true and "Closed" gives false.
        /// </summary>
        private bool IsInposOpenLikeStatus(string status)
        {
            if (string.IsNullOrWhiteSpace(status))
            {
                return true;
            }

            return !string.Equals(status, "CLOSED", StringComparison.OrdinalIgnoreCase)
                && !string.Equals(status, "CANCELLED", StringComparison.OrdinalIgnoreCase)
                && !string.Equals(status, "ERROR", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns the "id" value of a JSON object response as text, so {"id":42} gives "42". Blank
        /// input, unparsable text, and a missing or null id all give "".
        /// </summary>
        private string ParseInposOrderIdFromSyncResponse(string response)
        {
            if (string.IsNullOrWhiteSpace(response))
            {
                return string.Empty;
            }

            try
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                Dictionary<string, object> json = serializer.Deserialize<Dictionary<string, object>>(response);
                if (json != null && json.ContainsKey("id") && json["id"] != null)
                {
                    return json["id"].ToString();
                }
            }
            catch { }

            return string.Empty;
        }

        /// <summary>
        /// Returns the discount for a whole line, rounded to 2 places away from zero, or null when
        /// it comes to zero. Example with price 100, VAT 10 and quantity 2: the gross is 110.00 × 2
        /// = 220.00. Rate 15 gives 33.00. Amount 50 gives 50 whatever the rate. Rate 120 is clamped
        /// to 100 and gives 220.00.
        /// </summary>
        private decimal? CalculateInposDiscountAmount(decimal unitPriceKdvHaric, decimal vat, decimal quantity, decimal? discountRate, decimal? discountAmount)
        {
            // A zero or negative quantity counts as 1, so quantity never drives the gross to zero.
            decimal safeQuantity = quantity <= 0 ? 1 : quantity;

            // The VAT-inclusive unit price is rounded to cents before it is multiplied, and the
            // product is rounded again.
            decimal unitGross = Math.Round(Math.Round(unitPriceKdvHaric * (1 + (vat / 100m)), 2, MidpointRounding.AwayFromZero) * safeQuantity, 2, MidpointRounding.AwayFromZero);

            decimal? normalizedRate = NormalizeInposDiscountRate(discountRate);

            decimal calculatedDiscountAmount = 0;

            // An explicit positive amount takes precedence over the rate and is used as given, not
            // multiplied by quantity.
            if (discountAmount.HasValue && discountAmount.Value > 0)
            {
                calculatedDiscountAmount = Math.Round(discountAmount.Value, 2, MidpointRounding.AwayFromZero);
            }
            else if (normalizedRate.HasValue && normalizedRate.Value > 0)
            {
                calculatedDiscountAmount = Math.Round(unitGross * (normalizedRate.Value / 100m), 2, MidpointRounding.AwayFromZero);
            }

            // A rate of 100 or more forces a full discount, overriding any explicit amount.
            if (normalizedRate.HasValue && normalizedRate.Value >= 100)
            {
                calculatedDiscountAmount = unitGross;
            }

            if (calculatedDiscountAmount < 0)
            {
                calculatedDiscountAmount = 0;
            }

            // The result is kept between 0 and the gross, so an amount of 300 on a 220.00 gross is
            // capped at 220.00.
            if (calculatedDiscountAmount > unitGross)
            {
                calculatedDiscountAmount = unitGross;
            }

            return calculatedDiscountAmount > 0 ? (decimal?)calculatedDiscountAmount : null;
        }

        /// <summary>
        /// Rounds the rate to four places and clamps it to 0–100, while null stays null. So
        /// 12.34567 gives 12.3457, -5 gives 0 and 150 gives 100.
        /// </summary>
        private decimal? NormalizeInposDiscountRate(decimal? discountRate)
        {
            if (!discountRate.HasValue)
            {
                return null;
            }

            decimal normalized = Math.Round(discountRate.Value, 4, MidpointRounding.AwayFromZero);
            if (normalized < 0)
            {
                return 0;
            }

            if (normalized > 100)
            {
                return 100;
            }

            return normalized;
        }

        /// <summary>
        /// Turns line breaks into spaces, trims, and cuts text longer than 260 characters to its
        /// first 260 plus "...", so the result is at most 263 characters. Blank input gives "".
        /// </summary>
        private string SafeShortText(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return string.Empty;
            }

            string cleaned = text.Replace("\r", " ").Replace("\n", " ").Trim();
            if (cleaned.Length <= 260)
            {
                return cleaned;
            }

            return cleaned.Substring(0, 260) + "...";
        }
    }
}
