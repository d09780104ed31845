/*
 * Decides whether a restaurant bill's order is sent to the INPOS order webhook API, and marks or
 * cancels that order when the bill holds an Odenmez line. The same Odenmez check also turns off
 * the form's E-Adisyon checkbox. A WinForms timer, once started by
 * InitializeInposOpenAdisyonSyncService, queues background runs. Each run pushes open bills as
 * OPEN and pending closed bills as CLOSED. Worker threads share three things: a pending-id set
 * guarded by GlobalInposSyncQueueLock, an interlocked running flag that allows one worker at a
 * time, and a per-bill sync-state dictionary guarded by its own lock. That dictionary holds a line
 * fingerprint, so unchanged open bills are not pushed again.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraBars.Alerter;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Configuration;
using System.Data.Entity;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Runtime.Serialization.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using System.ServiceModel;
using System.Xml.Serialization;
using DevExpress.XtraExport.Xls;
using Cell_Fast.APIServisleri.Base;
using Cell_Fast.Base;
using ErpEntityLibrary;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ObdaRia.Restaurant
{
    public partial class FormRestaurantAdisyonYeni : XtraForm
    {
        /// <summary>
        /// The checks run in a fixed order: complimentary table, Odenmez suppression, the global
        /// enforcement switch, then the payment-type row. Only when no payment-type row is given
        /// does the raw payment code decide.
        /// </summary>
        bool ShouldPushOrderToInpos(Erp_EntitiyEntities erp, RestaurantAdisyonlar adisyon, int odemeTuru, RestaurantOdemeTipleri restaurantOdemeTipi)
        {
            if (adisyon != null && IsComplimentaryTable(erp, adisyon.MasaId))
                return false;

            // This returns false only when the order-API config switch is off and the bill has an
            // Odenmez line. With the default config the check never blocks.
            if (adisyon != null && ShouldSuppressInposOrderApiForOdenmez(erp, adisyon.Id))
                return false;

            if (!IsInposPaymentEnforced())
                return false;

            // A supplied payment-type row overrides the payment code entirely. A row with neither
            // a serial number nor an INPOS POS code blocks the push even for codes 1, 3 or 4.
            if (restaurantOdemeTipi != null)
                return IsInposDevice(restaurantOdemeTipi.OkcSeriNo, restaurantOdemeTipi.PosKodu);

            // Code 2 is absent here but present in ShouldRequireInposDeviceSelection. So code 2
            // with no payment-type row asks for a device but is not pushed by this check.
            return odemeTuru == 1 || odemeTuru == 3 || odemeTuru == 4;
        }

        bool ShouldRequireInposDeviceSelection(int odemeTuru)
        {
            if (!IsInposPaymentEnforced())
                return false;

            return odemeTuru == 1 || odemeTuru == 2 || odemeTuru == 3 || odemeTuru == 4;
        }

        bool IsPackagePaymentEnabled()
        {
            return InposFeatureGate.IsPackageEnabled();
        }

        /// <summary>
        /// Paket INPOS akışında adisyon önce ödenmez kapatılıp belge sonradan oluşabildiği için;
        /// eski adisyon üzerine biriken bekleyen yazdırma kuyruğunu sustur.
        /// </summary>
        void PaketKapanisBekleyenAdisyonYazdirmalariniSustur(Erp_EntitiyEntities erp, RestaurantAdisyonlar adisyon)
        {
            // Without a table id there is nothing to match, because pending rows are keyed by
            // table id rather than by bill id.
            if (erp == null || adisyon == null || !adisyon.MasaId.HasValue)
                return;

            try
            {
                var now = DateTime.Now;
                // Only rows queued within the last ten minutes are silenced. A row queued eleven
                // minutes ago stays pending.
                var alt = now.AddMinutes(-10);
                var masaId = adisyon.MasaId.Value;

                // Rows of document type 1 whose document id equals the table id and that have not
                // yet succeeded. Marking them successful below takes them out of the pending set
                // without printing them.
                var bekleyen = erp.RestaurantYazdirmalari
                    .Where(y => y.Basarili != true
                                && y.YazdirilacakBelgeTuru == 1
                                && y.YazdirilacakBelgeId == masaId
                                && y.YazdirmaZamani >= alt)
                    .ToList();

                foreach (var item in bekleyen)
                {
                    item.Basarili = true;
                    item.BasariliZamani = DateTime.Now;
                }

                // SaveChanges is skipped when nothing matched, so an empty result makes no
                // database round trip.
                if (bekleyen.Count > 0)
                    erp.SaveChanges();
            }
            catch (Exception ex)
            {
                // The logging call is wrapped too, so a failure while logging cannot escape this
                // method either.
                try
                {
                    Erp.HataLoguEkle("Paket kapanış bekleyen adisyon yazdırma susturma", ex.ToString());
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// A non-blank fiscal serial number alone qualifies. Otherwise the POS code must contain
        /// "INPOS" in any letter case. For example "Inpos-2" qualifies, while "VERIFONE" with no
        /// serial does not.
        /// </summary>
        bool IsInposDevice(string okcSeriNo, string posKodu)
        {
            if (!string.IsNullOrWhiteSpace(okcSeriNo))
                return true;

            if (!string.IsNullOrWhiteSpace(posKodu) && posKodu.IndexOf("INPOS", StringComparison.OrdinalIgnoreCase) >= 0)
                return true;

            return false;
        }

        bool ShouldSendPaymentToSelectedDevice(RestaurantOdemeTipleri restaurantOdemeTipi)
        {
            if (!IsInposPaymentEnforced())
                return false;

            if (restaurantOdemeTipi == null)
                return false;

            // Unlike IsInposDevice, any non-blank POS code counts here, even one without "INPOS".
            return !string.IsNullOrWhiteSpace(restaurantOdemeTipi.OkcSeriNo) || !string.IsNullOrWhiteSpace(restaurantOdemeTipi.PosKodu);
        }

        /// <summary>
        /// A missing or blank setting gives the default. "1" or "true" in any case gives true. Any
        /// other value, such as "yes" or "0", gives false, even when the default is true.
        /// </summary>
        bool GetConfigBool(string key, bool defaultValue)
        {
            var raw = ConfigurationManager.AppSettings[key];
            if (string.IsNullOrWhiteSpace(raw))
                return defaultValue;

            return raw == "1" || raw.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        bool IsOdenmezEAdisyonEnabled()
        {
            // Defaults to true, so E-Adisyon stays allowed for Odenmez bills unless the setting is
            // explicitly turned off.
            return GetConfigBool("RestaurantOdenmezAdisyonlardaEAdisyonAktif", true);
        }

        bool IsOdenmezSiparisApiEnabled()
        {
            return GetConfigBool("RestaurantOdenmezAdisyonlardaSiparisApiAktif", true);
        }

        /// <summary>
        /// Matches non-returned complimentary lines of the bill whose IkramNotu or OzellikAciklama
        /// contains "Ödenmez" or "Odenmez". Lines with IadeEdildi null count as not returned.
        /// </summary>
        bool HasOdenmezLine(Erp_EntitiyEntities erp, int adisyonId)
        {
            if (erp == null || adisyonId <= 0)
                return false;

            try
            {
                return erp.RestaurantAdisyonDetay
                    .Where(d =>
                        d.AdisyonId == adisyonId &&
                        d.IkramEdildi == true &&
                        ((d.IadeEdildi == false) || (d.IadeEdildi == null)) &&
                        (
                            (d.IkramNotu != null &&
                             (d.IkramNotu.Contains("Ödenmez") || d.IkramNotu.Contains("Odenmez"))) ||
                            (d.OzellikAciklama != null &&
                             (d.OzellikAciklama.Contains("Ödenmez") || d.OzellikAciklama.Contains("Odenmez")))
                        ))
                    .Select(d => d.Id)
                    .Any();
            }
            catch
            {
                // A query failure reads as "no Odenmez line", which leaves both suppression checks
                // off.
                return false;
            }
        }

        /// <summary>
        /// Suppression happens only when the setting is off and an Odenmez line exists. With the
        /// setting on, the database is not queried.
        /// </summary>
        bool ShouldSuppressEAdisyonForOdenmez(Erp_EntitiyEntities erp, int adisyonId)
        {
            if (IsOdenmezEAdisyonEnabled())
                return false;

            return HasOdenmezLine(erp, adisyonId);
        }

        bool ShouldSuppressInposOrderApiForOdenmez(Erp_EntitiyEntities erp, int adisyonId)
        {
            if (IsOdenmezSiparisApiEnabled())
                return false;

            return HasOdenmezLine(erp, adisyonId);
        }

        /// <summary>
        /// Returns the newest hook row by LastPushAt. It returns null when there is no row, when
        /// the context is null, when the id is not positive, or when the query throws, for example
        /// because the table is absent.
        /// </summary>
        InposOrderHookStateSnapshot GetInposOrderHookStateSnapshot(Erp_EntitiyEntities erp, int adisyonId)
        {
            if (erp == null || adisyonId <= 0)
                return null;

            try
            {
                // ISNULL gives non-null defaults, so NULL columns map to 0, an empty string and
                // false instead of failing materialization.
                return erp.Database.SqlQuery<InposOrderHookStateSnapshot>(@"
SELECT TOP 1
    ISNULL(OrderNo,0) AS OrderNo,
    ISNULL(DeviceCsn,'') AS DeviceCsn,
    ISNULL(IsClosed,0) AS IsClosed
FROM dbo.InposOrderHookState
WHERE AdisyonId = @AdisyonId
ORDER BY LastPushAt DESC",
                    new SqlParameter("@AdisyonId", adisyonId)).FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Both statements check OBJECT_ID first, so each one does nothing on a database without
        /// that table. Any exception is swallowed.
        /// </summary>
        void MarkInposOrderHookStateCancelledForOdenmez(Erp_EntitiyEntities erp, int adisyonId, int orderNo, string deviceCsn, string messageText)
        {
            if (erp == null || adisyonId <= 0)
                return;

            try
            {
                // Updates every hook row of the bill, not just the newest. A null message is
                // stored as an empty string here, while the event insert below gets a default
                // sentence instead.
                erp.Database.ExecuteSqlCommand(@"
IF OBJECT_ID('dbo.InposOrderHookState','U') IS NOT NULL
BEGIN
    UPDATE dbo.InposOrderHookState
    SET
        IsClosed = 1,
        LastStatus = 'CANCELLED',
        LastPushAt = GETDATE(),
        LastResponse = @LastResponse
    WHERE AdisyonId = @AdisyonId
END",
                    new SqlParameter("@LastResponse", messageText ?? string.Empty),
                    new SqlParameter("@AdisyonId", adisyonId));

                // Appends an unconsumed CANCELLED event. The order number falls back to the bill
                // id when none is known, for example 0 becomes the bill id.
                erp.Database.ExecuteSqlCommand(@"
IF OBJECT_ID('dbo.InposOrderHookEvents','U') IS NOT NULL
BEGIN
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
    VALUES
    (
        @AdisyonId,
        'CANCELLED',
        @OrderNo,
        @DeviceCsn,
        @MessageText,
        GETDATE(),
        0
    )
END",
                    new SqlParameter("@AdisyonId", adisyonId),
                    new SqlParameter("@OrderNo", orderNo > 0 ? orderNo : adisyonId),
                    new SqlParameter("@DeviceCsn", deviceCsn ?? string.Empty),
                    new SqlParameter("@MessageText", messageText ?? "Odenmez satiri nedeniyle siparis webhook kaydi CANCELLED olarak kapatildi."));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns true when the order is cancelled, recorded as cancelled, or has nothing to
        /// cancel. It returns false on missing inputs, when no device serial can be found, when no
        /// API base URL is configured, when the API cancel fails, or on any exception.
        /// </summary>
        bool TryCancelInposOrderForOdenmez(Erp_EntitiyEntities erp, RestaurantAdisyonlar adisyon, RestaurantOdemeTipleri restaurantOdemeTipi, string messageText)
        {
            try
            {
                if (erp == null || adisyon == null || adisyon.Id <= 0)
                    return false;

                var hookState = GetInposOrderHookStateSnapshot(erp, adisyon.Id);
                // An open bill whose hook record is already closed needs no further status call or
                // event.
                if (hookState != null && hookState.IsClosed && adisyon.Kapatildi != true)
                    return true;
                // A bill counts as tracked when its hook row has an order number or device serial,
                // or when a sync-state entry exists for it. This decides what happens when the
                // status lookup fails.
                bool hasTrackedOrder =
                    (hookState != null && (hookState.OrderNo > 0 || !string.IsNullOrWhiteSpace(hookState.DeviceCsn)))
                    || HasInposAdisyonSyncState(adisyon.Id);

                // The device serial is taken from the hook row, then from the bill, then from the
                // payment-type row, in that order of preference.
                var deviceCsn = hookState != null && !string.IsNullOrWhiteSpace(hookState.DeviceCsn)
                    ? hookState.DeviceCsn
                    : adisyon.OkcSeriNo;

                if (string.IsNullOrWhiteSpace(deviceCsn) && restaurantOdemeTipi != null)
                    deviceCsn = restaurantOdemeTipi.OkcSeriNo;

                // The bill id stands in as the order number when the hook row has none. This
                // matches the fallback used in MarkInposOrderHookStateCancelledForOdenmez.
                var orderNo = hookState != null && hookState.OrderNo > 0 ? hookState.OrderNo : adisyon.Id;
                if (string.IsNullOrWhiteSpace(deviceCsn) || orderNo <= 0)
                    return false;

                var baseUrl = GetInposApiBaseUrl();
                if (string.IsNullOrWhiteSpace(baseUrl))
                    return false;

                string rawStatus;
                // If the status is readable and not open-like, the order is only recorded as
                // cancelled locally, and no cancel request is sent.
                if (TryGetInposOrderStatus(baseUrl, deviceCsn, orderNo, out rawStatus))
                {
                    if (!IsInposOpenLikeStatus(rawStatus))
                    {
                        MarkInposOrderHookStateCancelledForOdenmez(erp, adisyon.Id, orderNo, deviceCsn, messageText);
                        SetInposAdisyonSyncState(adisyon.Id, true, null);
                        return true;
                    }
                }
                else if (!hasTrackedOrder)
                {
                    return true;
                }

                // This is reached for an open-like status, or for an unreadable status on a
                // tracked order. On a failed cancel, local records stay unchanged, so a later sync
                // run tries again.
                if (!CancelInposOrderOnApi(baseUrl, deviceCsn, string.Empty, orderNo))
                    return false;

                MarkInposOrderHookStateCancelledForOdenmez(erp, adisyon.Id, orderNo, deviceCsn, messageText);
                SetInposAdisyonSyncState(adisyon.Id, true, null);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reuses the caller's context when given one. Otherwise it opens and disposes its own for
        /// a single query.
        /// </summary>
        void UpdateEAdisyonCheckboxState(Erp_EntitiyEntities erp = null)
        {
            try
            {
                if (checkEditEadisyon == null)
                    return;

                bool suppress = false;
                if (AktifAdisyon != null && AktifAdisyon.Id > 0)
                {
                    if (erp != null)
                    {
                        suppress = ShouldSuppressEAdisyonForOdenmez(erp, AktifAdisyon.Id);
                    }
                    else
                    {
                        using (var localErp = new Erp_EntitiyEntities())
                        {
                            suppress = ShouldSuppressEAdisyonForOdenmez(localErp, AktifAdisyon.Id);
                        }
                    }
                }

                if (suppress)
                {
                    // The flag is set only if the box was checked at the moment of suppression. A
                    // box that was already unchecked will not be re-checked automatically later.
                    if (checkEditEadisyon.Checked)
                        _eAdisyonAutoSuppressedByOdenmez = true;

                    checkEditEadisyon.Checked = false;
                    checkEditEadisyon.Enabled = false;
                    checkEditEadisyon.ToolTip = "Odenmez satiri oldugu icin E-Adisyon kapatildi. Normal satis fisi/adisyon akisi devam eder.";
                }
                else
                {
                    checkEditEadisyon.Enabled = true;
                    checkEditEadisyon.ToolTip = string.Empty;

                    // The box is restored only when it was auto-unchecked earlier and the active
                    // company is flagged as an E-Adisyon user.
                    if (_eAdisyonAutoSuppressedByOdenmez && FormMenu.AktifSirket != null)
                    {
                        bool shouldCheck = FormMenu.AktifSirket.EAdisyonKullanicisi == true;

                        if (shouldCheck)
                            checkEditEadisyon.Checked = true;
                    }

                    // The flag is cleared on every unsuppressed pass, so a restore happens at most
                    // once per suppression.
                    _eAdisyonAutoSuppressedByOdenmez = false;
                }
            }
            catch
            {
            }
        }

        string GetInposApiBaseUrl()
        {
            return InposFeatureGate.GetWebhookApiBaseUrl();
        }

        string GetInposApiUsername()
        {
            return InposFeatureGate.GetWebhookUsername();
        }

        string GetInposApiPassword()
        {
            return InposFeatureGate.GetWebhookPassword();
        }

        /// <summary>
        /// Both the screen setting and the feature gate must allow sync. The null check keeps
        /// repeated calls from creating a second timer.
        /// </summary>
        void InitializeInposOpenAdisyonSyncService()
        {
            try
            {
                if (!IsPosScreenOpenAdisyonSyncEnabled())
                    return;

                if (!InposFeatureGate.IsOpenAdisyonSyncEnabled())
                    return;

                if (_inposOpenAdisyonSyncTimer != null)
                    return;

                // A WinForms timer raises Tick on the UI thread. The actual work is moved to a
                // background task in QueueInposOpenAdisyonSyncService.
                _inposOpenAdisyonSyncTimer = new System.Windows.Forms.Timer();
                _inposOpenAdisyonSyncTimer.Interval = GetInposOpenAdisyonSyncIntervalMilliseconds();
                _inposOpenAdisyonSyncTimer.Tick += InposOpenAdisyonSyncTimer_Tick;
                _inposOpenAdisyonSyncTimer.Start();
            }
            catch
            {
            }
        }

        void StopInposOpenAdisyonSyncService()
        {
            try
            {
                if (_inposOpenAdisyonSyncTimer == null)
                    return;

                _inposOpenAdisyonSyncTimer.Stop();
                // The handler is detached before disposal, and the field is nulled, so a later
                // initialize can create a fresh timer.
                _inposOpenAdisyonSyncTimer.Tick -= InposOpenAdisyonSyncTimer_Tick;
                _inposOpenAdisyonSyncTimer.Dispose();
                _inposOpenAdisyonSyncTimer = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Timer ticks pass null, which asks for a full run over all open bills plus the pending
        /// closed ones.
        /// </summary>
        private void InposOpenAdisyonSyncTimer_Tick(object sender, EventArgs e)
        {
            QueueInposOpenAdisyonSyncService(null);
        }

        /// <summary>
        /// Adds ids to the shared pending set, then starts at most one background worker. If a
        /// worker is already running, the ids stay queued and that worker's loop picks them up.
        /// </summary>
        void QueueInposOpenAdisyonSyncService(IEnumerable<int> adisyonIds)
        {
            if (!IsPosScreenOpenAdisyonSyncEnabled())
                return;

            if (!InposFeatureGate.IsOpenAdisyonSyncEnabled())
                return;

            if (adisyonIds != null)
            {
                lock (GlobalInposSyncQueueLock)
                {
                    foreach (var id in adisyonIds)
                    {
                        if (id <= 0)
                            continue;

                        PendingImmediateInposSyncAdisyonIds.Add(id);
                    }
                }
            }

            // Atomically moves the shared flag from 0 to 1. Any concurrent caller that finds 1
            // returns at once.
            if (Interlocked.CompareExchange(ref _globalInposOpenAdisyonSyncRunning, 1, 0) != 0)
                return;

            _inposOpenAdisyonSyncRunning = true;
            Task.Run(() =>
            {
                try
                {
                    // The first pass may get null ids, for example from a timer tick with an empty
                    // queue, and so does a full run. Later passes drain and sync only the ids
                    // queued meanwhile.
                    while (true)
                    {
                        List<int> immediateIds = null;

                        lock (GlobalInposSyncQueueLock)
                        {
                            if (PendingImmediateInposSyncAdisyonIds.Count > 0)
                            {
                                immediateIds = PendingImmediateInposSyncAdisyonIds.ToList();
                                PendingImmediateInposSyncAdisyonIds.Clear();
                            }
                        }

                        RunInposOpenAdisyonSyncService(immediateIds);

                        // The loop exits only when the set is confirmed empty under the lock, so
                        // ids queued during a run get another pass.
                        lock (GlobalInposSyncQueueLock)
                        {
                            if (PendingImmediateInposSyncAdisyonIds.Count == 0)
                                break;
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    // Ids queued after the exit check but before the flag is reset are refused a
                    // new worker. The check below covers that window.
                    _inposOpenAdisyonSyncRunning = false;
                    Interlocked.Exchange(ref _globalInposOpenAdisyonSyncRunning, 0);

                    // If anything is still pending and the form is alive, a new queue call is
                    // posted to the UI thread. Exceptions from BeginInvoke are ignored.
                    lock (GlobalInposSyncQueueLock)
                    {
                        if (PendingImmediateInposSyncAdisyonIds.Count > 0 && !IsDisposed)
                        {
                            try
                            {
                                BeginInvoke((Action)(() => QueueInposOpenAdisyonSyncService(null)));
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// A null list means a full run: all open bills, then pending closed bills. A non-null list
        /// limits the open pass to those ids and skips the closed pass.
        /// </summary>
        void RunInposOpenAdisyonSyncService(IEnumerable<int> onlyAdisyonIds)
        {
            if (!InposFeatureGate.IsOpenAdisyonSyncEnabled())
                return;

            // An empty or all non-positive list gives an empty set. That still skips the closed
            // pass, but the count check below then leaves all open bills unfiltered.
            var targetAdisyonIds = onlyAdisyonIds == null
                ? null
                : new HashSet<int>(onlyAdisyonIds.Where(x => x > 0));

            using (var erp = new Erp_EntitiyEntities())
            {
                // The SQL filter first narrows the rows. IsInposDevice is then applied in memory,
                // because a C# method cannot be translated into the database query.
                var inposDevices = erp.RestaurantOdemeTipleri
                    .Where(x => !string.IsNullOrWhiteSpace(x.OkcSeriNo) || !string.IsNullOrWhiteSpace(x.PosKodu))
                    .ToList()
                    .Where(x => IsInposDevice(x.OkcSeriNo, x.PosKodu))
                    .ToList();

                // With no INPOS device configured, the run stops before any push, Odenmez
                // cancellation or closing.
                if (inposDevices.Count == 0)
                    return;

                var openAdisyonlar = erp.RestaurantAdisyonlar
                    .Where(x => x.Kapatildi != true)
                    .ToList();

                if (targetAdisyonIds != null && targetAdisyonIds.Count > 0)
                {
                    openAdisyonlar = openAdisyonlar
                        .Where(x => targetAdisyonIds.Contains(x.Id))
                        .ToList();
                }

                var openAdisyonIds = new HashSet<int>(openAdisyonlar.Select(x => x.Id));

                foreach (var adisyon in openAdisyonlar)
                {
                    var inposDevice = ResolveInposPaymentTypeForAdisyon(inposDevices, adisyon);

                    // The Odenmez check runs before the device check, so a cancel is tried even
                    // when no device resolves. TryCancelInposOrderForOdenmez falls back to the
                    // bill's own serial.
                    if (ShouldSuppressInposOrderApiForOdenmez(erp, adisyon.Id))
                    {
                        TryCancelInposOrderForOdenmez(erp, adisyon, inposDevice, "Adisyonda odenmez satiri oldugu icin siparis webhook API'de CANCELLED olarak isaretlendi.");
                        continue;
                    }

                    if (inposDevice == null)
                        continue;

                    // Uses the bill's newest document, the one with the highest BelgeId. Bills
                    // without a document are skipped.
                    var belgeId = erp.Belgeler
                        .Where(x => x.AdisyonId == adisyon.Id)
                        .OrderByDescending(x => x.BelgeId)
                        .Select(x => x.BelgeId)
                        .FirstOrDefault();

                    if (belgeId <= 0)
                        continue;

                    var lines = erp.BelgeDetaylari
                        .Where(x => x.BelgeId == belgeId)
                        .Select(x => new { x.MalzemeId, x.Miktar, x.GenelTutar })
                        .ToList();

                    // Lines are sorted by material and joined as material:quantity:total with "|".
                    // For example, lines (12, 2, 50) and (7, 1, 30) give "7:1:30|12:2:50".
                    var fingerprint = string.Join("|", lines
                        .OrderBy(x => x.MalzemeId)
                        .Select(x => string.Format("{0}:{1}:{2}", x.MalzemeId, x.Miktar, x.GenelTutar)));

                    InposAdisyonSyncState existing = null;

                    lock (_inposAdisyonSyncStatesLock)
                    {
                        _inposAdisyonSyncStates.TryGetValue(adisyon.Id, out existing);
                    }

                    // An open state with an identical fingerprint means nothing changed, so no
                    // push is made. A closed state, or any line change, causes a new push.
                    if (existing != null
                        && !existing.IsClosed
                        && string.Equals(existing.Fingerprint, fingerprint, StringComparison.Ordinal))
                    {
                        continue;
                    }

                    var syncResult = TrySyncInposOrder(erp, belgeId, adisyon, inposDevice, "OPEN");
                    if (syncResult.Success)
                    {
                        // State is written only on success, so a failed push is retried on the
                        // next run.
                        SetInposAdisyonSyncState(adisyon.Id, false, fingerprint);
                    }
                }

                // Closed bills are handled only in full runs. Targeted runs get an empty list
                // here.
                var pendingClosedAdisyonIds = targetAdisyonIds != null
                    ? new List<int>()
                    : GetPendingClosedInposAdisyonIds(openAdisyonIds);
                foreach (var adisyonId in pendingClosedAdisyonIds)
                {
                    var adisyon = erp.RestaurantAdisyonlar.FirstOrDefault(x => x.Id == adisyonId);
                    if (adisyon == null)
                        continue;

                    var inposDevice = ResolveInposPaymentTypeForAdisyon(inposDevices, adisyon);

                    if (ShouldSuppressInposOrderApiForOdenmez(erp, adisyon.Id))
                    {
                        TryCancelInposOrderForOdenmez(erp, adisyon, inposDevice, "Kapanan adisyonda odenmez satiri oldugu icin siparis CLOSED yerine CANCELLED olarak kapatildi.");
                        continue;
                    }

                    if (inposDevice == null)
                        continue;

                    // The closing document is preferred. When it is absent, the newest document of
                    // the bill is used, as in the open pass.
                    var belgeId = adisyon.KapanisBelgeId.GetValueOrDefault();
                    if (belgeId <= 0)
                    {
                        belgeId = erp.Belgeler
                            .Where(x => x.AdisyonId == adisyonId)
                            .OrderByDescending(x => x.BelgeId)
                            .Select(x => x.BelgeId)
                            .FirstOrDefault();
                    }

                    if (belgeId > 0)
                    {
                        // A successful CLOSED push stores a closed state with no fingerprint, so
                        // the open pass will push this bill again if it reopens.
                        var syncResult = TrySyncInposOrder(erp, belgeId, adisyon, inposDevice, "CLOSED");
                        if (syncResult.Success)
                        {
                            SetInposAdisyonSyncState(adisyonId, true, null);
                        }
                    }
                }
            }
        }
    }
}
