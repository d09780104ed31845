/*
 * Rings up an ERP sales document on an Inpos GMP3 fiscal device through the InposExt SDK and
 * writes the device's cash and card split back to the document. TestConnection and
 * ProcessPaymentTask hold the InposSdkSync lock. The test and report methods go through
 * ExecuteDeviceCommand, which does not take the lock. Each run checks the SDK files and a
 * 12-character device serial, calls InitializeDevice with retries, does its device work, and calls
 * InposExt.Close in a finally block. ProcessPaymentTask prepares the device, loads and rounds the
 * document, sends items mapped to VAT sections, sends or awaits payment, polls SaleState and
 * EcrState until done, then replaces the document's partial collections.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using ErpEntityLibrary;
using Inpos;

namespace Quantum_Fast_Sell_Odeme.OdemeServisi.InposGmp3
{
    internal static class InposOnlineEntegrasyonu
    {
        /// <summary>
        /// One line as sent to the device. UnitPriceTl is the gross unit price including VAT,
        /// Quantity may be fractional, and VatRate selects the device section. The class is mutable
        /// because ApplyReceiptRoundingUp raises the last line's UnitPriceTl.
        /// </summary>
        private sealed class ReceiptLine
        {
            public string Name { get; set; }
            public decimal UnitPriceTl { get; set; }
            public decimal Quantity { get; set; }
            public decimal VatRate { get; set; }
        }

        /// <summary>
        /// One bank acquirer's share of the card payment, read from the extended ReceiptData
        /// totals. BankHint is empty when the acquirer id has no mapping. Each entry becomes its
        /// own card collection row and helps pick the retail payment type.
        /// </summary>
        private sealed class CardPaymentDetail
        {
            public int AcquirerId { get; set; }
            public decimal AmountTl { get; set; }
            public string BankHint { get; set; }
        }

        /// <summary>
        /// The material fields that LoadReceiptData reads from Malzemeler. They are used to name
        /// receipt lines and to detect cigarette products by category or name.
        /// </summary>
        private sealed class MaterialReceiptInfo
        {
            public string Name { get; set; }
            public string CategoryCode { get; set; }
            public string SubCategoryCode { get; set; }
            public string GroupCode { get; set; }
        }

        /// <summary>
        /// Used when the POS record's Port is empty, not a valid ushort, or zero.
        /// </summary>
        private const ushort DefaultListenPort = 7000;
        /// <summary>
        /// Millisecond timeout passed to every SDK command except Initialize, which uses its own
        /// stepped timeouts.
        /// </summary>
        private const int CommandTimeoutMs = 5000;
        /// <summary>
        /// Upper bound in seconds for WaitPaymentCompletion, also used when a caller passes zero or
        /// a negative value.
        /// </summary>
        private const int PaymentTimeoutSeconds = 120;
        /// <summary>
        /// Held for the whole run of TestConnection and ProcessPaymentTask, so one run's
        /// Initialize, commands and Close cannot interleave with another's.
        /// </summary>
        private static readonly Object InposSdkSync = new Object();

        /// <summary>
        /// Inpos GMP3 entegrasyon yöneticisi üzerinden cihaz bağlantısını test eder.
        /// Çıktı/silip yazdırma olmadan Initialize ve EcrState çağıran ayrı test yolu.
        /// </summary>
        public static bool TestConnection(YazarKasaPoslar aktifpos, out string errorMessage)
        {
            // The precondition checks and all logging run inside the lock, so a second caller
            // waits even when this run fails early.
            lock (InposSdkSync)
            {
                errorMessage = String.Empty;
                Log("Baglanti testi basladi.");

                // Fails with a message listing the expected files before any InposExt call is
                // made.
                if (!ValidateSdkFiles(out errorMessage))
                {
                    Log("SDK dosya kontrolu basarisiz: " + errorMessage);
                    return false;
                }

                if (aktifpos == null)
                {
                    errorMessage = "Aktif POS bulunamadi.";
                    Log(errorMessage);
                    return false;
                }

                // The serial comes from OkcSeriNo, then CihazId, then KasaKodu, and the trimmed
                // value must be exactly 12 characters. For example, a POS with only KasaKodu 1234
                // yields "1234" and stops here.
                String csn = ResolveInposCsn(aktifpos);
                if (String.IsNullOrWhiteSpace(csn) || csn.Trim().Length != 12)
                {
                    errorMessage = "Inpos cihaz seri/CSN 12 karakter olmali. Mevcut: " + (csn ?? String.Empty);
                    Log(errorMessage);
                    return false;
                }

                string listenIp = ResolveListenIp(aktifpos);
                ushort listenPort = ResolveListenPort(aktifpos);
                // Read here only for the log line; InitializeDevice reads the setting again
                // itself.
                uint applicationNo = ResolveApplicationNo();
                try
                {
                    Log("Initialize deneniyor. PosId=" + aktifpos.Id + ", KasaKodu=" + aktifpos.KasaKodu +
                        ", UygulamaNo=" + applicationNo + ", CSN=" + csn +
                        ", UygulamaIP=" + listenIp + ", Port=" + listenPort);
                    var initializeError = InitializeDevice(csn, listenIp, listenPort);
                    Log("Initialize sonucu: " + initializeError);
                    if (initializeError != InposExtError.ok)
                    {
                        errorMessage = "Inpos initialize hatasi: " + initializeError;
                        return false;
                    }

                    InposEcrState ecrState;
                    // EcrState is the only device command after Initialize, so the test neither
                    // prints anything nor opens a sale.
                    var stateError = InposExt.EcrState(CommandTimeoutMs, out ecrState);
                    Log("EcrState sonucu: " + stateError + ", State=" + ecrState);
                    if (stateError != InposExtError.ok)
                    {
                        errorMessage = "Inpos cihaz durum sorgu hatasi: " + stateError;
                        return false;
                    }

                    errorMessage = "Inpos baglanti basarili. Cihaz durumu: " + ecrState;
                    Log(errorMessage);
                    return true;
                }
                catch (Exception ex)
                {
                    errorMessage = "Inpos baglanti testi hatasi: " + ex.Message;
                    Log(errorMessage + Environment.NewLine + ex);
                    return false;
                }
                finally
                {
                    // Runs on every path, including a failed Initialize. Exceptions from Close are
                    // swallowed so they cannot replace the result or errorMessage already set.
                    try { InposExt.Close(); } catch { }
                    Log("Baglanti testi bitti.");
                }
            }
        }

        /// <summary>
        /// Runs login and Z-report preparation, then opens a sale only when SaleState shows none
        /// open; an already open sale counts as success.
        /// </summary>
        public static bool StartTestSale(YazarKasaPoslar aktifpos, out string errorMessage)
        {
            return ExecuteDeviceCommand(aktifpos, "Test belge baslat", delegate
            {
                var readyError = EnsureReadyForSale();
                if (readyError != InposExtError.ok) return readyError;
                return EnsureSaleStarted();
            }, out errorMessage);
        }

        public static bool AddTestSaleItem(YazarKasaPoslar aktifpos, decimal amountTl, out string errorMessage)
        {
            // Non-positive test amounts become 0.01 TL, which ToKurus sends as 1 kuruş.
            if (amountTl <= 0) amountTl = 0.01M;
            return ExecuteDeviceCommand(aktifpos, "Test satis kalemi", delegate
            {
                var readyError = EnsureReadyForSale();
                if (readyError != InposExtError.ok) return readyError;

                var saleStartError = EnsureSaleStarted();
                if (saleStartError != InposExtError.ok) return saleStartError;

                UInt64 amountToPay;
                // A null list makes SendSaleItems send one "FastSell Satis" item at amountTl with
                // VAT 20. The device's remaining amount is read but not used by this test.
                return SendSaleItems(null, amountTl, out amountToPay);
            }, out errorMessage);
        }

        public static bool AddTestPayment(YazarKasaPoslar aktifpos, decimal amountTl, bool creditCard, out string errorMessage)
        {
            if (amountTl <= 0) amountTl = 0.01M;
            // Sends a single cash or card payment for amountTl, then waits for the device to
            // finish or return to the main menu.
            return ExecuteDeviceCommand(aktifpos, "Test odeme al", delegate
            {
                PaymentType paymentType = creditCard ? PaymentType.creditCard : PaymentType.cash;
                var error = InposExt.AddPayment(paymentType, ToKurus(amountTl));
                Log("Test odeme sonucu: " + error + ", Tip=" + paymentType + ", TutarKurus=" + ToKurus(amountTl));
                if (error != InposExtError.ok) return error;

                InposEcrSaleTotals totals;
                // Task id 0 turns off the database cancel check. A timeout or a cancellation on
                // the device is reported as connectionError so ExecuteDeviceCommand fails the
                // command.
                return WaitPaymentCompletion(PaymentTimeoutSeconds, 0, out totals)
                    ? InposExtError.ok
                    : InposExtError.connectionError;
            }, out errorMessage);
        }

        /// <summary>
        /// Unlike ProcessPaymentTask, this test path closes the receipt explicitly with EndSale
        /// using the chosen payment type.
        /// </summary>
        public static bool CompleteTestSale(YazarKasaPoslar aktifpos, bool creditCard, out string errorMessage)
        {
            return ExecuteDeviceCommand(aktifpos, "Test belge tamamla", delegate
            {
                PaymentType paymentType = creditCard ? PaymentType.creditCard : PaymentType.cash;
                var error = InposExt.EndSale(paymentType);
                Log("Test belge tamamlama sonucu: " + error + ", Tip=" + paymentType);
                return error;
            }, out errorMessage);
        }

        public static bool CancelTestSale(YazarKasaPoslar aktifpos, out string errorMessage)
        {
            return ExecuteDeviceCommand(aktifpos, "Test belge iptal", delegate
            {
                var error = InposExt.CancelSale(CommandTimeoutMs);
                // sequenceError is treated as success, so cancelling when no sale is open does not
                // fail the test.
                if (error == InposExtError.sequenceError)
                    return InposExtError.ok;
                return error;
            }, out errorMessage);
        }

        public static bool RunReport(YazarKasaPoslar aktifpos, string reportName, out string errorMessage)
        {
            return ExecuteDeviceCommand(aktifpos, "Rapor: " + reportName, delegate
            {
                // The report name is compared case-insensitively. Any name other than X or Z
                // returns functionFailed without a device command, though Initialize and Close
                // still run.
                if (String.Equals(reportName, "Z", StringComparison.OrdinalIgnoreCase))
                    return InposExt.ZReport();
                if (String.Equals(reportName, "X", StringComparison.OrdinalIgnoreCase))
                    return InposExt.XReport();
                return InposExtError.functionFailed;
            }, out errorMessage);
        }

        /// <summary>
        /// Restaurant odeme gorevini Inpos GMP3 cihazina ekler ve odeme sonucunu okur.
        /// PAYMENT_COMPLETED veya SaleState=15 alindiktan sonra uygulama tarafinda tekrar EndSale cagrilmaz.
        /// </summary>
        public static bool ProcessPaymentTask(RestaurantOdemeGorevleri task, YazarKasaPoslar aktifpos, out string errorMessage)
        {
            // The lock covers the whole task, including database reads and a payment wait of up to
            // PaymentTimeoutSeconds.
            lock (InposSdkSync)
            {
                errorMessage = String.Empty;
                Log("Odeme gorevi basladi. GorevId=" + (task == null ? "null" : task.Id.ToString()));
                // Used only to log the total duration at step 99.
                DateTime taskStartedAt = DateTime.Now;
                // This check comes before the try block, so the finally that reads task.Id never
                // runs with a null task.
                if (task == null)
                {
                    errorMessage = "Odeme gorevi bos.";
                    Log(errorMessage);
                    return false;
                }

                if (!ValidateSdkFiles(out errorMessage))
                {
                    Log("SDK dosya kontrolu basarisiz: " + errorMessage);
                    return false;
                }

                if (aktifpos == null)
                {
                    errorMessage = "Aktif POS bulunamadi.";
                    Log(errorMessage);
                    return false;
                }

                String csn = ResolveInposCsn(aktifpos);
                if (String.IsNullOrWhiteSpace(csn) || csn.Trim().Length != 12)
                {
                    errorMessage = "Inpos cihaz seri/CSN 12 karakter olmali. Mevcut: " + (csn ?? String.Empty);
                    Log(errorMessage);
                    return false;
                }

                string listenIp = ResolveListenIp(aktifpos);
                ushort listenPort = ResolveListenPort(aktifpos);
                Log("Odeme gorevi parametreleri. GorevId=" + task.Id +
                    ", PosId=" + aktifpos.Id +
                    ", UygulamaNo=" + ResolveApplicationNo() +
                    ", CSN=" + csn +
                    ", UygulamaIP=" + listenIp +
                    ", Port=" + listenPort);

                decimal totalAmountTl = 0m;
                List<ReceiptLine> details = new List<ReceiptLine>();

                try
                {
                    LogTaskStep(task, "01", "Initialize basliyor");
                    var initializeError = InitializeDevice(csn, listenIp, listenPort);
                    Log("Initialize sonucu: " + initializeError);
                    if (initializeError != InposExtError.ok)
                    {
                        errorMessage = "Inpos initialize hatasi: " + initializeError;
                        Log(errorMessage);
                        return false;
                    }
                    LogTaskStep(task, "01", "Initialize tamam");

                    // Satış öncesi cihaz hazırlığı: gerekirse login ve Z-rapor kapatma
                    LogTaskStep(task, "02", "Satis hazirlik kontrolu basliyor");
                    var readyError = EnsureReadyForSale();
                    Log("Satis hazirlik sonucu: " + readyError);
                    // A cancel-only task continues even when preparation failed, so a device that
                    // cannot be made ready for sale can still be asked to cancel.
                    if (readyError != InposExtError.ok && !task.SadeceIptal.GetValueOrDefault())
                    {
                        errorMessage = "Inpos cihaz durumu satisa uygun degil: " + readyError;
                        Log(errorMessage);
                        return false;
                    }
                    LogTaskStep(task, "02", "Satis hazirlik kontrolu tamam");

                    if (task.SadeceIptal.GetValueOrDefault())
                    {
                        // Cancel-only tasks end here. The result is whether the device settled to
                        // idle, finished or main menu after CancelSale, not the CancelSale code
                        // itself.
                        return CancelActiveSale(out errorMessage);
                    }

                    LogTaskStep(task, "03", "Aktif satis temizleme basliyor");
                    // Yeni belge baslamadan once cihazda kalmis aktif satis varsa iptal et.
                    readyError = EnsureNoActiveSaleBeforeNewTask();
                    if (readyError == InposExtError.invalidOperation)
                    {
                        // Bazi cihazlarda aktif satis yokken SaleState/CancelSale bu koda donuyor.
                        // Bu durum odeme akisini bloke etmesin; belge yukleme ve odeme adimi devam etsin.
                        Log("Aktif satis temizleme sonucu InposInvalidOperationError. Aktif satis yok kabul edilerek devam ediliyor.");
                        readyError = InposExtError.ok;
                    }
                    else if (readyError == InposExtError.connectionError)
                    {
                        // Cihaz baglantisi testte basariliyken temizlik SDK'da bu hatayi
                        // donuyorsa satis akisini bloke etmeyelim; initialize edilmis ve
                        // satisa uygun durumu korunuyor.
                        Log("Aktif satis temizleme sonucu InposConnectionError. Temizleme adimi atlanip satis akisina devam ediliyor.");
                        readyError = InposExtError.ok;
                    }
                    if (readyError != InposExtError.ok)
                    {
                        errorMessage = "Aktif satis temizleme hatasi: " + readyError;
                        Log(errorMessage);
                        return false;
                    }
                    LogTaskStep(task, "03", "Aktif satis temizleme tamam");

                    LogTaskStep(task, "04", "Belge yukleme basliyor");
                    // LoadReceiptData returns the total already rounded up to whole lira, with the
                    // lines adjusted toward that sum.
                    if (!LoadReceiptData(task, out totalAmountTl, out details, out errorMessage))
                    {
                        Log("Fis/veri yukleme basarisiz: " + errorMessage);
                        return false;
                    }
                    LogTaskStep(task, "04", "Belge yukleme tamam. ToplamTL=" + totalAmountTl.ToString("N2"));

                    // Reached when both GenelToplam and the sum of the lines are zero or negative.
                    if (totalAmountTl <= 0)
                    {
                        errorMessage = "Belge tutari sifir veya gecersiz.";
                        Log(errorMessage);
                        return false;
                    }
                    Log("Belge tutari: " + totalAmountTl.ToString("N2") + ", Kalem sayisi: " + (details == null ? 0 : details.Count));

                    // Satış başlat
                    LogTaskStep(task, "05", "Satis baslatma basliyor");
                    // Reuses a sale that SaleState still reports as open. This can happen when
                    // step 03 ended in a connectionError that was treated as ok.
                    readyError = EnsureSaleStarted();
                    Log("Satis baslatma sonucu: " + readyError);
                    if (readyError != InposExtError.ok)
                    {
                        errorMessage = "Inpos satis baslatma hatasi: " + readyError;
                        Log(errorMessage);
                        return false;
                    }
                    LogTaskStep(task, "05", "Satis baslatma tamam");

                    UInt64 amountToPayKurus;
                    LogTaskStep(task, "06", "Urun gonderimi basliyor");
                    // amountToPayKurus is the device's remaining amount after the last
                    // AddSaleItem. It takes precedence over the document total when the payment
                    // amount is chosen below.
                    var sendError = SendSaleItems(details, totalAmountTl, out amountToPayKurus);
                    Log("Urun gonderim sonucu: " + sendError + ", CihazOdemeKurus=" + amountToPayKurus + ", CihazOdemeTL=" + ToTl(amountToPayKurus).ToString("N2"));
                    if (sendError != InposExtError.ok)
                    {
                        errorMessage = "Inpos urun gonderim hatasi: " + sendError;
                        Log(errorMessage);
                        return false;
                    }
                    LogTaskStep(task, "06", "Urun gonderimi tamam. CihazKalanTL=" + ToTl(amountToPayKurus).ToString("N2"));

                    // task.Nakit null ise odeme kaynagi manueldir; cihaz kendi odeme ekranindan secim yapacak.
                    // Bu durumda SDK'ya sanal odeme tipi gonderilmez; SaleState/ReceiptData sonucundan
                    // gercek nakit/kart dagilimi okunup belge karsilistirilir.
                    InposEcrSaleTotals paymentTotals;
                    List<CardPaymentDetail> cardPayments;
                    decimal paidAmountTl;
                    if (task.Nakit.HasValue)
                    {
                        // Sadece AddPayment cagirilir; EndSale cagrilmaz.
                        // SDK PAYMENT_COMPLETED veya SaleState=15 geldiginde belgeyi kapatir.
                        PaymentType paymentType = task.Nakit.GetValueOrDefault() ? PaymentType.cash : PaymentType.creditCard;
                        // Falls back to the document total when the device reported zero
                        // remaining. For example, 70 TL is sent as 7000 kuruş.
                        UInt64 paymentAmount = amountToPayKurus > 0 ? amountToPayKurus : ToKurus(totalAmountTl);

                        var paymentError = InposExt.AddPayment(paymentType, paymentAmount);
                        Log("Odeme gonderim sonucu: " + paymentError + ", Tip=" + paymentType +
                            ", TutarKurus=" + paymentAmount + ", BelgeTL=" + totalAmountTl.ToString("N2"));
                        if (paymentError != InposExtError.ok)
                        {
                            errorMessage = "Inpos odeme hatasi: " + paymentError;
                            Log(errorMessage);
                            return false;
                        }
                        LogTaskStep(task, "07", "Odeme gonderildi. Tip=" + paymentType + ", TutarTL=" + ToTl(paymentAmount).ToString("N2"));
                    }
                    else
                    {
                        Log("Odeme tipi bos. Cihaz uzerinden manuel odeme secimi beklenecek. TutarKurus=" +
                            amountToPayKurus + ", BelgeTL=" + totalAmountTl.ToString("N2"));
                        LogTaskStep(task, "07", "Manuel odeme secimi bekleniyor");
                    }

                    LogTaskStep(task, "08", "Odeme sonucu bekleniyor");
                    // Passes the task id and BelgeId so that a cancel request stored during the
                    // wait is honoured. A null BelgeId becomes 0, which turns off the check for
                    // other cancel tasks on the same document.
                    if (!WaitPaymentCompletion(PaymentTimeoutSeconds, task.Id, task.BelgeId.GetValueOrDefault(), out paymentTotals, out cardPayments))
                    {
                        // Queries the database again to choose the message. When the wait saw a
                        // cancel request, it has already cancelled the device sale.
                        if (IsCancelRequested(task.Id, task.BelgeId.GetValueOrDefault()))
                        {
                            errorMessage = "Inpos odeme islemi iptal edildi.";
                            Log(errorMessage);
                        }
                        else
                        {
                            errorMessage = "Inpos odeme tamamlanmadi/zaman asimi.";
                            Log(errorMessage);
                        }
                        return false;
                    }
                    LogTaskStep(task, "08", "Odeme sonucu alindi");

                    // Writes the collections only when the device's cash plus card total matches
                    // the whole-lira document total within 0.01 TL.
                    if (!UpdateReceiptPaymentsFromDevice(task, paymentTotals, cardPayments, totalAmountTl, out paidAmountTl, out errorMessage))
                    {
                        Log(errorMessage);
                        return false;
                    }
                    // Set on the passed entity only; nothing here saves the task record.
                    task.BasariliTutar = paidAmountTl;
                    Log("Odeme gorevi basarili. GorevId=" + task.Id);
                    LogTaskStep(task, "99", "Gorev tamamlandi. ToplamSureMs=" + (int)(DateTime.Now - taskStartedAt).TotalMilliseconds);
                    return true;
                }
                catch (Exception ex)
                {
                    errorMessage = "Inpos GMP3 islem hatasi: " + ex.Message;
                    Log(errorMessage + Environment.NewLine + ex);
                    return false;
                }
                finally
                {
                    try { InposExt.Close(); } catch { }
                    Log("Odeme gorevi bitti. GorevId=" + task.Id);
                }
            }
        }

        /// <summary>
        /// Checks file presence only. The runtime folder must contain its executable. Each wrapper
        /// DLL is accepted beside the executable or under a "dll" subfolder, and the root copy is
        /// preferred when both exist. Nothing is loaded or version-checked.
        /// </summary>
        private static bool ValidateSdkFiles(out string errorMessage)
        {
            errorMessage = String.Empty;

            string sdkRoot = System.IO.Path.Combine(Application.StartupPath, "m530_gmp3_entegre");
            string runtimeExe = System.IO.Path.Combine(sdkRoot, "inposgmp3.exe");
            string netWrapperDll = File.Exists(System.IO.Path.Combine(Application.StartupPath, "InposExt.Net.dll"))
                ? System.IO.Path.Combine(Application.StartupPath, "InposExt.Net.dll")
                : System.IO.Path.Combine(Application.StartupPath, "dll", "InposExt.Net.dll");
            string nativeWrapperDll = File.Exists(System.IO.Path.Combine(Application.StartupPath, "inposext.dll"))
                ? System.IO.Path.Combine(Application.StartupPath, "inposext.dll")
                : System.IO.Path.Combine(Application.StartupPath, "dll", "inposext.dll");

            bool valid = Directory.Exists(sdkRoot) && File.Exists(runtimeExe)
                                           && File.Exists(netWrapperDll)
                                           && File.Exists(nativeWrapperDll);
            if (valid)
            {
                Log("SDK dosyalari bulundu. Runtime=" + sdkRoot);
                return true;
            }

            errorMessage = "Inpos GMP3 dosyalari eksik. Beklenen: m530_gmp3_entegre/inposgmp3.exe, InposExt.Net.dll, inposext.dll";
            return false;
        }

        /// <summary>
        /// Reads the document header and lines in one context and maps each line to zero, one or
        /// two ReceiptLine entries. The returned total is rounded up to whole lira, and the last
        /// line is raised so the items approach it.
        /// </summary>
        private static bool LoadReceiptData(RestaurantOdemeGorevleri task, out decimal totalAmountTl, out List<ReceiptLine> detaylar, out string errorMessage)
        {
            totalAmountTl = 0m;
            detaylar = new List<ReceiptLine>();
            errorMessage = String.Empty;

            // A null or non-positive BelgeId fails before any database context is opened.
            if (task.BelgeId == null || task.BelgeId <= 0)
            {
                errorMessage = "BelgeId gecersiz.";
                return false;
            }

            using (var erp = new Erp_EntitiyEntities())
            {
                var belge = erp.Belgeler.FirstOrDefault(b => b.BelgeId == task.BelgeId.Value);
                if (belge == null)
                {
                    errorMessage = "Belge bulunamadi.";
                    return false;
                }

                // Ordered by ID so items reach the device in entry order and
                // ApplyReceiptRoundingUp adjusts the last entered line.
                var detayList = erp.BelgeDetaylari.Where(d => d.BelgeId == task.BelgeId.Value).OrderBy(d => d.ID).ToList();

                // Distinct material ids let the Contains below fetch all the needed materials in
                // one query.
                List<int> malzemeIdleri = detayList
                    .Where(d => d.MalzemeId.HasValue)
                    .Select(d => d.MalzemeId.Value)
                    .Distinct()
                    .ToList();

                var materialQuery = erp.Malzemeler.Where(m => malzemeIdleri.Contains(m.MalzemeId));

                // Only the needed columns are projected, then keyed by MalzemeId for lookup per
                // line.
                var malzemeBilgileri = materialQuery
                    .Select(m => new
                    {
                        m.MalzemeId,
                        m.Adi,
                        Kategorikodu = m.Kategorikodu,
                        AltKategorikodu = m.AltKategorikodu,
                        GrupKodu = m.GrupKodu
                    })
                    .ToDictionary(
                        x => x.MalzemeId,
                        x => new MaterialReceiptInfo
                        {
                            Name = x.Adi,
                            CategoryCode = x.Kategorikodu,
                            SubCategoryCode = x.AltKategorikodu,
                            GroupCode = x.GrupKodu
                        });

                foreach (var d in detayList)
                {
                    MaterialReceiptInfo material = null;
                    // Lines without a material, or whose material is missing, get null. They are
                    // then named from Aciklama and never treated as cigarettes.
                    if (d.MalzemeId.HasValue) malzemeBilgileri.TryGetValue(d.MalzemeId.Value, out material);
                    detaylar.AddRange(BuildReceiptLinesForPos(d, material));
                }

                // Nihai tahsilat tutarı fiş başlığındaki genel toplamla hesaplanır.
                decimal roundedTotal = Math.Round(belge.GenelToplam ?? 0m, 2, MidpointRounding.AwayFromZero);
                totalAmountTl = roundedTotal;

                // Used when GenelToplam is null or not positive, for example 2 × 34.70 + 1 × 0.50
                // = 69.90.
                if (totalAmountTl <= 0)
                {
                    totalAmountTl = Math.Round(detaylar.Sum(x => x.UnitPriceTl * x.Quantity), 2, MidpointRounding.AwayFromZero);
                }

                // Inpos tarafi 69,40 gibi TL kuruslu tutarda AddPayment kabul etmiyor.
                // Bu nedenle POS icin odeme tutarini TL olarak tam sayiya yukari yuvarliyoruz.
                decimal posTotalAmountTl = RoundTlUpToWholeLira(totalAmountTl);
                // Example: GenelToplam 69.40 gives a POS total of 70. If the lines sum to 69.40,
                // the last line is raised by 0.60 spread over its quantity.
                ApplyReceiptRoundingUp(detaylar, posTotalAmountTl);
                // From here totalAmountTl is the whole-lira POS amount; the 2-decimal roundedTotal
                // appears only in the log as TLGenel.
                totalAmountTl = posTotalAmountTl;

                Log("Belge doviz bilgisi. BelgeId=" + task.BelgeId +
                    ", DovizTuru=" + (belge.DovizTuru.HasValue ? belge.DovizTuru.ToString() : "") +
                    ", DovizKuru=" + (belge.DovizKuru.HasValue ? belge.DovizKuru.Value.ToString("N4") : "") +
                    ", DovizGenel=" + (belge.DovizGenelToplam.HasValue ? belge.DovizGenelToplam.Value.ToString("N2") : "") +
                    ", TLGenel=" + roundedTotal.ToString("N2") +
                    ", PosTLGenel=" + totalAmountTl.ToString("N2"));
            }

            return true;
        }

        /// <summary>
        /// Prefers the line's gross total divided by quantity and falls back to unit price plus
        /// VAT. Both are rounded to 2 decimals, so price × quantity can differ from GenelTutar by a
        /// few kuruş, e.g. 10.00 / 3 = 3.33 and 3 × 3.33 = 9.99.
        /// </summary>
        private static decimal ResolveGrossUnitPriceTl(BelgeDetaylari detay)
        {
            if (detay == null) return 0m;

            decimal miktar = detay.Miktar ?? 0m;
            decimal genelTutar = detay.GenelTutar ?? 0m;
            if (miktar > 0 && genelTutar > 0)
            {
                // GenelTutar ekranda satırın brüt toplamıdır. SDK gönderimi için
                // (qty 2/5/0.4 gibi değerler) bunu miktara bölüp satır bazlı birim fiyata çevirir.
                // Ör: 13.830,00 / 5 = 2.766,00 TL.
                return Math.Round(genelTutar / miktar, 2, MidpointRounding.AwayFromZero);
            }

            // Fallback example: BrmFiyati 100 with KdvOran 20 gives 120.00.
            decimal brmFiyat = detay.BrmFiyati ?? 0m;
            // A missing or non-positive unit price returns 0, which makes BuildReceiptLinesForPos
            // drop the line.
            if (brmFiyat <= 0) return 0m;

            decimal kdv = detay.KdvOran ?? 0m;
            return Math.Round(brmFiyat * (1m + (kdv / 100m)), 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Sends CancelSale and then waits for the device to settle. The result depends on
        /// WaitCancelSettled, not on the CancelSale code, once that code is in the accepted set.
        /// </summary>
        private static bool CancelActiveSale(out string errorMessage)
        {
            errorMessage = string.Empty;
            InposExtError error = InposExt.CancelSale(CommandTimeoutMs);

            // Cihaz aktif satış yokken de "iptal edilebilir satış var mı?" kontrolü yapmayı sağlar.
            // sequenceError/invalidOperation bu hazırlık sorgusu için başarı sayılır.
            if (error == InposExtError.ok || error == InposExtError.sequenceError || error == InposExtError.invalidOperation)
            {
                bool settled = WaitCancelSettled();
                // errorMessage is filled on success too, carrying the cancel code and settle
                // state; ProcessPaymentTask hands it back to its caller for cancel-only tasks.
                errorMessage = "Inpos iptal sonucu: " + error + ", DurumOnay=" + (settled ? "OK" : "BEKLENIYOR");
                Log(errorMessage);
                return settled;
            }

            errorMessage = "Inpos iptal hatasi: " + error;
            return false;
        }

        /// <summary>
        /// İptal komutu sonrası cihaz durumu güvenli şekilde dengelenene kadar bekler.
        /// Bazı cihazlarda iptal kabul edildikten hemen sonra yeni satış başlatmak spec dışı hale gelebiliyor.
        /// </summary>
        private static bool WaitCancelSettled()
        {
            // Up to 15 rounds, each a 250 ms sleep plus up to two queries, so the wait is at least
            // 3.75 s and longer when queries wait on their timeouts.
            for (int i = 0; i < 15; i++)
            {
                Thread.Sleep(250);
                try
                {
                    InposEcrSaleState saleState;
                    InposEcrSaleTotals totals = new InposEcrSaleTotals();
                    InposSaleReceipt receipt = new InposSaleReceipt();
                    InposExtError saleStateError = InposExt.SaleState(CommandTimeoutMs, out saleState, ref totals, ref receipt);
                    // Idle or finished on SaleState means no sale is left open.
                    if (saleStateError == InposExtError.ok && (saleState == InposEcrSaleState.idle || saleState == InposEcrSaleState.finished))
                    {
                        Log("Iptal durum onayi: SaleState=" + saleState + ", deneme=" + (i + 1));
                        return true;
                    }
                    if (saleStateError == InposExtError.invalidOperation)
                    {
                        // Bu cihazda aktif satış yokken SaleState spec dışı dönebiliyor.
                        Log("Iptal durum onayi: SaleState InvalidOperation, deneme=" + (i + 1));
                        return true;
                    }
                }
                catch { }

                try
                {
                    InposEcrState ecrState;
                    InposExtError ecrStateError = InposExt.EcrState(CommandTimeoutMs, out ecrState);
                    // The main menu on EcrState also counts as settled, whatever SaleState
                    // returned in this round.
                    if (ecrStateError == InposExtError.ok && ecrState == InposEcrState.mainMenu)
                    {
                        Log("Iptal durum onayi: EcrState=MainMenu, deneme=" + (i + 1));
                        return true;
                    }
                }
                catch { }
            }

            Log("Iptal durum onayi zaman asimi.");
            return false;
        }

        /// <summary>
        /// Calls Initialize with stepped timeouts and retries only while the result is
        /// connectionError; any other code is returned at once.
        /// </summary>
        private static InposExtError InitializeDevice(string serialNo, string listenIp, ushort listenPort)
        {
            // InposExt.Net C# imzası: Initialize(UInt32 BLADE, String CSN, String iP, UInt16 LPort, UInt32 TimeOut)
            InposExtError lastError = InposExtError.connectionError;
            // Cihaz erken hazirlik sirasinda CSN gonderimine beklenenden daha fazla
            // zaman verebiliyor. Agresif yeniden deneme TCP tarafinda cihazi geçici bloke edebiliyor;
            // bu nedenle daha uzun araliklarla daha az istekle bağlanir.
            int[] timeouts = { 700, 1200, 1800 };
            // 6 tries at 700 ms, 4 at 1200 ms and 3 at 1800 ms make 13 attempts. Each attempt that
            // fails with connectionError is followed by a 500 ms pause.
            int[] attemptsPerTimeout = { 6, 4, 3 };
            int attempt = 0;
            // Used only for the "n/13" progress in the log.
            int totalAttempts = attemptsPerTimeout.Sum();
            uint applicationNo = ResolveApplicationNo();

            for (int timeoutIndex = 0; timeoutIndex < timeouts.Length; timeoutIndex++)
            {
                int timeout = timeouts[timeoutIndex];
                for (int localAttempt = 0; localAttempt < attemptsPerTimeout[timeoutIndex]; localAttempt++)
                {
                    attempt++;
                    Log("Initialize deneme " + attempt + "/" + totalAttempts + " (Timeout=" + timeout + "ms)");
                    // The serial is trimmed and upper-cased on each attempt. The application
                    // number comes from configuration and defaults to 1.
                    lastError = InposExt.Initialize(
                        applicationNo,
                        (serialNo ?? String.Empty).Trim().ToUpperInvariant(),
                        listenIp,
                        listenPort,
                        (UInt32)Math.Max(0, timeout));
                    if (lastError == InposExtError.ok)
                        return lastError;
                    if (lastError != InposExtError.connectionError)
                        return lastError; // Aynı Initialize içinde tekrar denemek yerine hata döner.

                    // The pause also follows the final attempt, before connectionError is
                    // returned.
                    Thread.Sleep(500);
                }
            }

            // Reached only when every attempt returned connectionError.
            return lastError;
        }

        /// <summary>
        /// Applies the same precondition chain as TestConnection, then runs the operation between
        /// Initialize and Close without taking InposSdkSync. Any non-ok code becomes "name hatasi:
        /// code", and a null operation counts as functionFailed.
        /// </summary>
        private static bool ExecuteDeviceCommand(YazarKasaPoslar aktifpos, string operationName, Func<InposExtError> operation, out string errorMessage)
        {
            errorMessage = String.Empty;
            Log(operationName + " basladi.");

            if (!ValidateSdkFiles(out errorMessage))
            {
                Log("SDK dosya kontrolu basarisiz: " + errorMessage);
                return false;
            }

            if (aktifpos == null)
            {
                errorMessage = "Aktif POS bulunamadi.";
                Log(errorMessage);
                return false;
            }

            String csn = ResolveInposCsn(aktifpos);
            if (String.IsNullOrWhiteSpace(csn) || csn.Trim().Length != 12)
            {
                errorMessage = "Inpos cihaz seri/CSN 12 karakter olmali. Mevcut: " + (csn ?? String.Empty);
                Log(errorMessage);
                return false;
            }

            try
            {
                var initializeError = InitializeDevice(csn, ResolveListenIp(aktifpos), ResolveListenPort(aktifpos));
                Log(operationName + " initialize sonucu: " + initializeError);
                if (initializeError != InposExtError.ok)
                {
                    errorMessage = operationName + " initialize hatasi: " + initializeError;
                    return false;
                }

                // The operation runs only after a successful Initialize, so its SDK calls use the
                // connection opened just above.
                var error = operation != null ? operation() : InposExtError.functionFailed;
                Log(operationName + " sonucu: " + error);
                if (error != InposExtError.ok)
                {
                    errorMessage = operationName + " hatasi: " + error;
                    return false;
                }
                errorMessage = operationName + " basarili.";
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = operationName + " istisna: " + ex.Message;
                Log(errorMessage + Environment.NewLine + ex);
                return false;
            }
            finally
            {
                try { InposExt.Close(); } catch { }
                Log(operationName + " bitti.");
            }
        }

        /// <summary>
        /// Appends one line with a millisecond timestamp to a file per calendar day in the startup
        /// folder. The month and day in the file name are not zero-padded.
        /// </summary>
        private static void Log(string message)
        {
            try
            {
                string logFile = Path.Combine(Application.StartupPath, "InposGmp3Log_" +
                    DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log");
                File.AppendAllText(
                    logFile,
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " | " + (message ?? String.Empty) + Environment.NewLine,
                    System.Text.Encoding.UTF8);
            }
            catch { /* log sebebiyle ödeme akışı bloke edilmesin */ }
        }

        /// <summary>
        /// Tags each message with the task id, the document id (0 when absent) and a step code. The
        /// codes 01 to 08 and 99 follow the order of ProcessPaymentTask.
        /// </summary>
        private static void LogTaskStep(RestaurantOdemeGorevleri task, string step, string message)
        {
            string taskId = task == null ? "null" : task.Id.ToString();
            string belgeId = task != null && task.BelgeId.HasValue ? task.BelgeId.Value.ToString() : "0";
            Log("[Gorev=" + taskId + " Belge=" + belgeId + " Adim=" + step + "] " + message);
        }

        /// <summary>
        /// Returns the first non-ok SDK code. States other than loginDone and mainMenuNo_Close pass
        /// through as ok without any device command.
        /// </summary>
        private static InposExtError EnsureReadyForSale()
        {
            InposEcrState state;
            var stateError = InposExt.EcrState(CommandTimeoutMs, out state);
            if (stateError != InposExtError.ok) return stateError;

            // Kullanıcı POS üzerinden çıkış/login yaptıysa cihaz loginDone olur.
            // Bu durumda satış açmadan önce cihaz login moduna alınır ve EcrState tekrar sorgulanır.
            if (state == InposEcrState.loginDone)
            {
                stateError = InposExt.Login(CommandTimeoutMs);
                if (stateError != InposExtError.ok) return stateError;

                // Queried again so the Z-report check below sees the state after login.
                stateError = InposExt.EcrState(CommandTimeoutMs, out state);
                if (stateError != InposExtError.ok) return stateError;
            }

            // Z raporu kesilmemiş durumda satış öncesi Z rapor al.
            if (state == InposEcrState.mainMenuNo_Close)
            {
                stateError = InposExt.ZReport();
                if (stateError != InposExtError.ok) return stateError;
                // A fixed 500 ms pause follows the Z report before the next command is sent.
                Thread.Sleep(500);
            }
            return InposExtError.ok;
        }

        /// <summary>
        /// Any sale state other than idle or finished counts as an open sale and is reused. A
        /// failed SaleState query falls through to StartSale instead of returning its error.
        /// </summary>
        private static InposExtError EnsureSaleStarted()
        {
            InposEcrSaleState saleState;
            InposEcrSaleTotals totals = new InposEcrSaleTotals();
            InposSaleReceipt receipt = new InposSaleReceipt();
            var error = InposExt.SaleState(CommandTimeoutMs, out saleState, ref totals, ref receipt);
            if (error == InposExtError.ok && saleState != InposEcrSaleState.idle && saleState != InposEcrSaleState.finished)
            {
                return InposExtError.ok;
            }
            return InposExt.StartSale(CommandTimeoutMs);
        }

        /// <summary>
        /// Cancels a sale left open on the device and polls until it is idle or finished.
        /// invalidOperation from SaleState counts as clean at every point.
        /// </summary>
        private static InposExtError EnsureNoActiveSaleBeforeNewTask()
        {
            InposEcrSaleState saleState;
            InposEcrSaleTotals totals = new InposEcrSaleTotals();
            InposSaleReceipt receipt = new InposSaleReceipt();
            var error = InposExt.SaleState(CommandTimeoutMs, out saleState, ref totals, ref receipt);

            // Bazı cihazlarda SaleState idle iken invalidOperation dönebiliyor; aktif satış yok kabul et.
            if (error == InposExtError.invalidOperation)
            {
                Log("Aktif satis temizleme: SaleState InposInvalidOperationError, aktif satis yok kabul edildi.");
                return InposExtError.ok;
            }

            if (error != InposExtError.ok) return error;

            bool activeSaleExists = saleState != InposEcrSaleState.idle && saleState != InposEcrSaleState.finished;
            if (!activeSaleExists) return InposExtError.ok;

            Log("Aktif satis durumu algilandi. Temizleme baslatiliyor. State=" + saleState);
            var cancelError = InposExt.CancelSale(CommandTimeoutMs);

            // Cihaz idle ise CancelSale bazen spec dışı dönebilir; ardından yine de durum sorgusu yapılır.
            if (cancelError != InposExtError.ok && cancelError != InposExtError.sequenceError && cancelError != InposExtError.invalidOperation)
                return cancelError;

            // Up to 8 polls 250 ms apart. Fresh totals and receipt objects are created for each
            // poll because they are passed by ref.
            for (int i = 0; i < 8; i++)
            {
                Thread.Sleep(250);
                totals = new InposEcrSaleTotals();
                receipt = new InposSaleReceipt();
                error = InposExt.SaleState(CommandTimeoutMs, out saleState, ref totals, ref receipt);
                if (error == InposExtError.invalidOperation)
                {
                    Log("Aktif satis temizleme: polling SaleState InposInvalidOperationError, temiz kabul edildi.");
                    return InposExtError.ok;
                }
                if (error == InposExtError.ok && (saleState == InposEcrSaleState.idle || saleState == InposEcrSaleState.finished))
                {
                    Log("Aktif satis temizleme tamamlandi. State=" + saleState);
                    return InposExtError.ok;
                }
            }

            Log("Aktif satis temizleme timeout. Son state=" + saleState);
            // Reported as connectionError, which ProcessPaymentTask treats as ok and continues
            // with; EnsureSaleStarted may then reuse the sale still open.
            return InposExtError.connectionError;
        }

        /// <summary>
        /// Sends each usable line as one AddSaleItem and reports the device's remaining amount in
        /// kuruş. A failing item returns its code at once, leaving the earlier items on the device.
        /// </summary>
        private static InposExtError SendSaleItems(List<ReceiptLine> details, decimal fallbackAmountTl, out UInt64 amountToPayKurus)
        {
            amountToPayKurus = 0;
            InposEcrSaleTotals totals = new InposEcrSaleTotals();

            List<ReceiptLine> safeDetails = details ?? new List<ReceiptLine>();
            // The section map is read from the device on every call, which costs 8 SectionData
            // queries before the first item.
            var sectionByVatRate = LoadSectionMapByVatRate();
            bool sendable = false;

            foreach (var detay in safeDetails)
            {
                decimal qty = detay.Quantity;
                decimal unitPrice = detay.UnitPriceTl;
                // Lines with zero quantity or zero price are skipped without a log entry.
                if (qty <= 0 || unitPrice <= 0) continue;

                InposEcrSaleItem item = CreateSaleItem(detay.Name, unitPrice, qty, detay.VatRate, sectionByVatRate);

                var itemError = InposExt.AddSaleItem(CommandTimeoutMs, ref item, ref totals);
                if (itemError != InposExtError.ok) return itemError;
                // Overwritten after each item, so the value after the last item is the remaining
                // amount for the whole sale.
                amountToPayKurus = totals.amountToPay;
                sendable = true;
            }

            // Runs when no line was sent, including the null list from AddTestSaleItem and
            // documents whose lines were all dropped.
            if (!sendable)
            {
                // Detay boşsa görev için tek kalem oluştur. Inpos tarafına TL tutarı kuruşa çevrilerek gönderilir.
                // 0,01 TL = 1 kuruş olduğu için kuruş hassasiyeti kaybolmaz.
                InposEcrSaleItem fallbackItem = CreateSaleItem("FastSell Satis", fallbackAmountTl, 1, 20, sectionByVatRate);
                var itemError = InposExt.AddSaleItem(CommandTimeoutMs, ref fallbackItem, ref totals);
                if (itemError != InposExtError.ok) return itemError;
                amountToPayKurus = totals.amountToPay;
            }

            return InposExtError.ok;
        }

        /// <summary>
        /// Builds a device item: unit price in kuruş, quantity in thousandths, no discount, default
        /// unit, and the section matched by VAT rate.
        /// </summary>
        private static InposEcrSaleItem CreateSaleItem(string name, decimal unitPriceTl, decimal quantity, decimal vatRate, Dictionary<decimal, byte> sectionByVatRate)
        {
            InposEcrSaleItem item = new InposEcrSaleItem();
            item.name = TrimSaleItemName(name);
            // Example: 2,766.00 TL becomes 276600 kuruş.
            item.unitPrice = ToKurus(unitPriceTl);
            // Urun Sayimiz/Miktarimiz modeli: miktarlar 2/5/0,4 gibi olabilir.
            // Cihazda qty:2, qty:5, qty:0.4 gibi gondeririz; multiplier 1000 olmalidir.
            item.multiplier = ToMultiplier(quantity);
            item.discountRate = 0;
            item.discountAmount = 0;
            item.section = ResolveSection(vatRate, sectionByVatRate);
            item.unit = Unit.defaultUnit;

            Log("Satis kalemi hazirlandi. Ad=" + item.name +
                ", BirimTL=" + unitPriceTl.ToString("N2") +
                ", Miktar=" + quantity.ToString("N3") +
                ", Kdv=" + vatRate.ToString("N2") +
                ", Section=" + item.section);

            return item;
        }

        /// <summary>
        /// 650_TEST cihazındaki satır bazlı KDV bölümlerini okur.
        /// Bu cihaz KDV oranını belge payload'ından değil, AddSaleItem.section alanından kullanıyor.
        /// SIGARA 20 KDV section=3, HIZMET 0 KDV section=8 olarak doğrulandı.
        /// </summary>
        private static Dictionary<decimal, byte> LoadSectionMapByVatRate()
        {
            Dictionary<decimal, byte> map = new Dictionary<decimal, byte>();
            // Queries sections 1 to 8. The device returns each section's VAT rate in the
            // multiplier field, which NormalizeSectionVatRate scales.
            for (byte section = 1; section <= 8; section++)
            {
                try
                {
                    InposEcrSaleItem sectionInfo = new InposEcrSaleItem();
                    sectionInfo.section = section;
                    InposExtError sectionError = InposExt.SectionData(CommandTimeoutMs, ref sectionInfo);
                    if (sectionError != InposExtError.ok)
                    {
                        Log("Kisim bilgisi okunamadi. Section=" + section + ", Hata=" + sectionError);
                        continue;
                    }

                    decimal vatRate = NormalizeSectionVatRate(sectionInfo.multiplier);
                    decimal key = Math.Round(vatRate, 2, MidpointRounding.AwayFromZero);
                    // The first section reporting a rate wins. If sections 2 and 3 both report 20,
                    // rate 20 maps to section 2.
                    if (!map.ContainsKey(key))
                        map.Add(key, section);
                    Log("Kisim bilgisi. Section=" + section + ", Ad=" + TrimSaleItemName(sectionInfo.name) + ", Kdv=" + vatRate.ToString("N2"));
                }
                catch (Exception ex)
                {
                    Log("Kisim bilgisi istisna. Section=" + section + ", Hata=" + ex.Message);
                }
            }
            return map;
        }

        /// <summary>
        /// Values above 100 are divided by 100, so 2000 becomes 20.00 while 18 stays 18.00; 100
        /// itself is kept.
        /// </summary>
        private static decimal NormalizeSectionVatRate(UInt32 rawVatRate)
        {
            decimal rate = rawVatRate;
            // Cihaz bazı firmware sürümlerinde 2000 gibi basamak kayması dönebilir.
            if (rate > 100) rate = rate / 100M;
            return Math.Round(rate, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Negative rates count as 0. The exact 2-decimal key is tried first, then its whole-number
        /// rounding, e.g. 19.60 falls back to 20. Section 1 is the default when the map is null or
        /// nothing matches.
        /// </summary>
        private static byte ResolveSection(decimal vatRate, Dictionary<decimal, byte> sectionByVatRate)
        {
            decimal key = Math.Round(vatRate < 0 ? 0 : vatRate, 2, MidpointRounding.AwayFromZero);
            if (sectionByVatRate != null)
            {
                byte found;
                if (sectionByVatRate.TryGetValue(key, out found))
                    return found;

                // Belgede 20,00 gibi değer gelirse ve cihaz 20 olarak döndürdüyse bire yuvarlayıp dene.
                decimal roundedKey = Math.Round(key, 0, MidpointRounding.AwayFromZero);
                if (sectionByVatRate.TryGetValue(roundedKey, out found))
                    return found;
            }

            // Eşleşen kısım bulunamazsa section=1 kullanılır.
            return 1;
        }

        /// <summary>
        /// Returns no line, one line, or two lines for a cigarette product whose gross price
        /// exceeds 115 TL.
        /// </summary>
        private static List<ReceiptLine> BuildReceiptLinesForPos(BelgeDetaylari detay, MaterialReceiptInfo material)
        {
            List<ReceiptLine> lines = new List<ReceiptLine>();
            if (detay == null) return lines;

            decimal miktar = detay.Miktar ?? 0m;
            decimal brutBirim = ResolveGrossUnitPriceTl(detay);
            // Lines with non-positive quantity or gross price produce nothing, so they are neither
            // sent nor counted in the rounding sum.
            if (miktar <= 0 || brutBirim <= 0) return lines;

            // Example: gross 140 TL with quantity 2 becomes a cigarette line of 115 × 2 at VAT 0
            // and a HIZMET line of 25 × 2 at VAT 20, keeping the total at 280.
            if (IsCigaretteProduct(material) && brutBirim > 115m)
            {
                // material cannot be null here, because IsCigaretteProduct returns false for null.
                string productName = !string.IsNullOrWhiteSpace(material.Name) ? material.Name : "SIGARA";

                // Sigara POS tabanında 115 TL üzeri fiyatlar spec/satış kısıtına takıldığı için
                // ürün 115 TL'ye indirilir; fark ayrı bir HIZMET satırı olarak KDV'li gönderilir.
                decimal serviceBirim = Math.Round(brutBirim - 115m, 2, MidpointRounding.AwayFromZero);

                // The cigarette line gets no currency suffix. VAT 0 maps to whichever section
                // reports 0, or to section 1 when none does.
                lines.Add(new ReceiptLine
                {
                    Name = ComposeSaleItemName(productName, string.Empty),
                    UnitPriceTl = 115m,
                    Quantity = miktar,
                    VatRate = 0m
                });

                // brutBirim is already rounded to 2 decimals and above 115, so the difference here
                // is at least 0.01.
                if (serviceBirim > 0)
                {
                    lines.Add(new ReceiptLine
                    {
                        Name = "HIZMET",
                        UnitPriceTl = serviceBirim,
                        Quantity = miktar,
                        VatRate = 20m
                    });
                }

                Log("Sigara POS split uygulandi. Malzeme=" + productName + ", OrjBirimTL=" + brutBirim.ToString("N2") +
                    ", SigaraTL=115,00, HizmetBirimTL=" + serviceBirim.ToString("N2") + ", Miktar=" + miktar.ToString("N3"));
                return lines;
            }

            // Ordinary lines take the line's own KdvOran, or 0 when it is null, as their section
            // key.
            lines.Add(new ReceiptLine
            {
                Name = BuildReceiptLineName(detay, material),
                UnitPriceTl = brutBirim,
                Quantity = miktar,
                VatRate = detay.KdvOran ?? 0m
            });
            return lines;
        }

        /// <summary>
        /// Uses the material name first, then the line's Aciklama. A currency suffix is added only
        /// to lines that are neither service nor cigarette lines.
        /// </summary>
        private static string BuildReceiptLineName(BelgeDetaylari detay, MaterialReceiptInfo material)
        {
            string productName = string.Empty;
            if (material != null)
            {
                productName = material.Name;
            }

            if (string.IsNullOrWhiteSpace(productName) && detay != null)
            {
                productName = detay.Aciklama;
            }

            bool serviceLine = IsServiceLine(detay, productName);
            bool cigaretteLine = IsCigaretteProduct(material);
            string currencySuffix = serviceLine || cigaretteLine ? string.Empty : BuildCurrencyDescription(detay);
            return ComposeSaleItemName(productName, currencySuffix);
        }

        /// <summary>
        /// Returns nothing when DovizTuru is null or at most 1. Otherwise it returns the foreign
        /// amount and code, e.g. DovizTuru 3 with DovizGenelTutar 12.50 gives "12.5EUR", or just
        /// the code when no foreign amount is set.
        /// </summary>
        private static string BuildCurrencyDescription(BelgeDetaylari detay)
        {
            if (detay == null || !detay.DovizTuru.HasValue || detay.DovizTuru <= 1) return string.Empty;

            string currency = ResolveReceiptCurrencyText(detay.DovizTuru.Value);
            decimal foreignPrice = detay.DovizGenelTutar ?? 0m;
            if (foreignPrice <= 0) return currency;

            return foreignPrice.ToString("0.##", CultureInfo.InvariantCulture) + currency;
        }

        /// <summary>
        /// Matches "HIZMET" trimmed and case-insensitively, either in the Aciklama of a line
        /// without a material or in the resolved name.
        /// </summary>
        private static bool IsServiceLine(BelgeDetaylari detay, string name)
        {
            if (detay != null && !detay.MalzemeId.HasValue)
            {
                string aciklama = (detay.Aciklama ?? string.Empty).Trim();
                if (string.Equals(aciklama, "HIZMET", StringComparison.OrdinalIgnoreCase))
                    return true;
            }

            return string.Equals((name ?? string.Empty).Trim(), "HIZMET", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Matches category code 030 with a sub-category or group code starting "030.01". The name
        /// check also runs when the codes are present but do not match.
        /// </summary>
        private static bool IsCigaretteProduct(MaterialReceiptInfo material)
        {
            if (material == null) return false;

            string mainCode = (material.CategoryCode ?? string.Empty).Trim();
            string subCode = (material.SubCategoryCode ?? string.Empty).Trim();
            string groupCode = (material.GroupCode ?? string.Empty).Trim();
            string normalizedName = NormalizeTurkishText(material.Name);

            // Ürün yapısında sigara ürünü: Kategori 030 Shop / Alt Kategori 030.01 Sigara.
            if (mainCode == "030" && (subCode.StartsWith("030.01") || groupCode.StartsWith("030.01")))
                return true;

            // Acil fallback: kategori/grup eksik gelirse ad bazlı koruma. Sigara kağıdı/böreği gibi ürünler hariç.
            return normalizedName.Contains("SIGARA") && !normalizedName.Contains("KAGIDI") && !normalizedName.Contains("BOREGI");
        }

        /// <summary>
        /// Upper-cases invariantly, then maps Turkish letters to ASCII, e.g. "Sigara Kağıdı"
        /// becomes "SIGARA KAGIDI". Null becomes an empty string.
        /// </summary>
        private static string NormalizeTurkishText(string value)
        {
            value = (value ?? string.Empty).Trim().ToUpperInvariant();
            return value
                .Replace('İ', 'I')
                .Replace('I', 'I')
                .Replace('Ş', 'S')
                .Replace('Ğ', 'G')
                .Replace('Ü', 'U')
                .Replace('Ö', 'O')
                .Replace('Ç', 'C');
        }

        /// <summary>
        /// Keeps the name plus suffix within 42 characters. For example, with suffix "12.5EUR" (7
        /// characters) the product name is cut to 34 characters before " 12.5EUR" is appended. An
        /// empty name becomes "Urun".
        /// </summary>
        private static string ComposeSaleItemName(string productName, string currencyDescription)
        {
            productName = (productName ?? string.Empty).Trim();
            currencyDescription = (currencyDescription ?? string.Empty).Trim();

            if (string.IsNullOrWhiteSpace(productName))
                productName = "Urun";

            if (string.IsNullOrWhiteSpace(currencyDescription))
                return productName;

            // Inpos ekranında 42 karakter görünülüyor:
            // ürün adı + boşluk + para birimi (EUR/USD).
            // Kısa ürün adı varsa ürün/para birimi arasında extra boşluk basmayız.
            int maxProductLength = 42 - currencyDescription.Length - 1;
            // A suffix of 41 characters or more leaves no room for the name, so only the suffix is
            // returned.
            if (maxProductLength < 1)
                return currencyDescription;

            if (productName.Length > maxProductLength)
                productName = productName.Substring(0, maxProductLength).Trim();

            return productName + " " + currencyDescription;
        }

        /// <summary>
        /// Collapses runs of whitespace to single spaces and caps the result at 42 characters. An
        /// empty name becomes "FastSell Satis".
        /// </summary>
        private static string TrimSaleItemName(string name)
        {
            name = (name ?? string.Empty).Trim();
            if (string.IsNullOrWhiteSpace(name)) name = "FastSell Satis";
            name = Regex.Replace(name, @"\s+", " ");
            return name.Length <= 42 ? name : name.Substring(0, 42).Trim();
        }

        /// <summary>
        /// Task id 0 here means no cancel check against the database.
        /// </summary>
        private static bool WaitPaymentCompletion(int timeoutSeconds, int taskId, out InposEcrSaleTotals completedTotals)
        {
            return WaitPaymentCompletion(timeoutSeconds, taskId, 0, out completedTotals);
        }

        /// <summary>
        /// Discards the card payment split for callers that need only the totals.
        /// </summary>
        private static bool WaitPaymentCompletion(int timeoutSeconds, int taskId, int belgeId, out InposEcrSaleTotals completedTotals)
        {
            List<CardPaymentDetail> cardPayments;
            return WaitPaymentCompletion(timeoutSeconds, taskId, belgeId, out completedTotals, out cardPayments);
        }

        /// <summary>
        /// Each round checks for a cancel request, reads SaleState, and remembers the last
        /// successful totals and the last receipt with numbers. Finished or idle, or the main menu
        /// on EcrState, ends the wait. Nothing paid means the wait fails. Rounds repeat every 700
        /// ms until the deadline, and each round can run longer when commands wait on their
        /// timeouts.
        /// </summary>
        private static bool WaitPaymentCompletion(int timeoutSeconds, int taskId, int belgeId, out InposEcrSaleTotals completedTotals, out List<CardPaymentDetail> cardPayments)
        {
            // SaleState ödeme tamamlanınca 15 döndürür.
            // Fiş numaraları dolu son SaleState okuması saklanır; ana menüye dönüşte toplamlar bundan okunur.
            completedTotals = new InposEcrSaleTotals();
            cardPayments = new List<CardPaymentDetail>();
            // A non-positive timeout falls back to PaymentTimeoutSeconds.
            DateTime timeoutAt = DateTime.Now.AddSeconds(timeoutSeconds <= 0 ? PaymentTimeoutSeconds : timeoutSeconds);
            InposEcrSaleTotals lastVisibleTotals = new InposEcrSaleTotals();
            InposSaleReceipt lastVisibleReceipt = new InposSaleReceipt();
            bool lastVisibleReceiptValid = false;
            while (DateTime.Now < timeoutAt)
            {
                // Checked only when a real task id is given. The device sale is cancelled before
                // false is returned, and CancelActiveSale's own result is only logged.
                if (taskId > 0 && IsCancelRequested(taskId, belgeId))
                {
                    string cancelError;
                    CancelActiveSale(out cancelError);
                    Log("Odeme beklerken iptal istendi. GorevId=" + taskId + ", " + cancelError);
                    return false;
                }

                InposEcrSaleState saleState;
                InposEcrSaleTotals saleTotals = new InposEcrSaleTotals();
                InposSaleReceipt saleReceipt = new InposSaleReceipt();
                InposExtError saleStateError = InposExt.SaleState(CommandTimeoutMs, out saleState, ref saleTotals, ref saleReceipt);
                if (saleStateError == InposExtError.ok)
                {
                    // Totals are kept even without receipt numbers, so the main-menu branch has
                    // the latest amounts.
                    lastVisibleTotals = saleTotals;
                    if (saleReceipt.receiptNo > 0 && saleReceipt.zNo != 0)
                    {
                        lastVisibleReceipt = saleReceipt;
                        lastVisibleReceiptValid = true;
                    }
                }

                if (saleStateError == InposExtError.ok && (saleState == InposEcrSaleState.finished || saleState == InposEcrSaleState.idle))
                {
                    // Uses this round's receipt, not lastVisibleReceipt. Without receipt numbers,
                    // ReadFinalReceiptTotals returns this round's totals and the card list stays
                    // empty.
                    completedTotals = ReadFinalReceiptTotals(saleReceipt, saleTotals, out cardPayments);
                    // A device back at idle with nothing paid had its sale cancelled there: nothing
                    // was collected.
                    if (saleState == InposEcrSaleState.idle && TotalPaidTl(completedTotals) <= 0m)
                    {
                        Log("Odeme cihazda iptal edildi. GorevId=" + taskId);
                        return false;
                    }
                    LogPaymentTotals("Odeme tamamlandi", completedTotals);
                    return true;
                }

                InposEcrState ecrState;
                InposExtError ecrStateError = InposExt.EcrState(CommandTimeoutMs, out ecrState);
                // Reaching the main menu also counts as completion. Without a valid receipt the
                // last SaleState totals are used. When the totals show nothing paid, the sale was
                // cancelled on the device and the wait fails.
                if (ecrStateError == InposExtError.ok && ecrState == InposEcrState.mainMenu)
                {
                    completedTotals = lastVisibleReceiptValid
                        ? ReadFinalReceiptTotals(lastVisibleReceipt, lastVisibleTotals, out cardPayments)
                        : lastVisibleTotals;
                    if (TotalPaidTl(completedTotals) <= 0m)
                    {
                        Log("Odeme cihazda iptal edildi. GorevId=" + taskId);
                        return false;
                    }
                    LogPaymentTotals("Odeme tamamlandi ana menu", completedTotals);
                    return true;
                }

                // The 700 ms pause applies only when neither completion branch was taken.
                Thread.Sleep(700);
            }
            // On timeout, completedTotals stays empty and no cancel is sent to the device.
            return false;
        }

        /// <summary>
        /// Tries ReceiptData up to 10 times 300 ms apart. Success also reads the per-bank card
        /// split; otherwise the given SaleState totals are returned with an empty card list.
        /// </summary>
        private static InposEcrSaleTotals ReadFinalReceiptTotals(InposSaleReceipt receipt, InposEcrSaleTotals fallbackTotals, out List<CardPaymentDetail> cardPayments)
        {
            cardPayments = new List<CardPaymentDetail>();

            // SaleState bazen kapanışta receiptNo=0/zNo=0 dönüyor. Bu durumda receipt geçerli değildir;
            // ReceiptData çağrılmaz ve SaleState toplamları kullanılır.
            if (receipt.receiptNo <= 0 || receipt.zNo == 0)
                return fallbackTotals;

            InposEcrSaleTotals totals = new InposEcrSaleTotals();
            InposSaleReceipt receiptCopy = receipt;
            for (int attempt = 0; attempt < 10; attempt++)
            {
                InposExtError error = InposExt.ReceiptData(CommandTimeoutMs, ref receiptCopy, ref totals);
                Log("ReceiptData deneme " + (attempt + 1) + "/10 sonucu: " + error +
                    ", FisNo=" + receipt.receiptNo + ", ZNo=" + receipt.zNo +
                    ", Nakit=" + ToTl(totals.cashPaymentAmount).ToString("N2") +
                    ", Kart=" + ToTl(totals.creditCardPaymentAmount).ToString("N2") +
                    ", Kalan=" + ToTl(totals.amountToPay).ToString("N2"));
                if (error == InposExtError.ok)
                {
                    // The card split comes from a separate extended ReceiptData call. If that call
                    // fails, the list is empty but the totals read here are still returned.
                    cardPayments = ReadReceiptCardPayments(receipt);
                    return totals;
                }
                Thread.Sleep(300);
            }

            Log("ReceiptData okunamadi, son SaleState toplamlarina donuldu. FisNo=" + receipt.receiptNo + ", ZNo=" + receipt.zNo);
            return fallbackTotals;
        }

        /// <summary>
        /// Reads up to 8 acquirer entries and skips those with a zero amount. An exception returns
        /// the entries collected so far.
        /// </summary>
        private static List<CardPaymentDetail> ReadReceiptCardPayments(InposSaleReceipt receipt)
        {
            List<CardPaymentDetail> payments = new List<CardPaymentDetail>();
            try
            {
                InposEcrSaleTotalsExt extTotals = new InposEcrSaleTotalsExt();
                InposSaleReceipt receiptCopy = receipt;
                InposExtError error = InposExt.ReceiptData(CommandTimeoutMs, ref receiptCopy, ref extTotals);
                Log("ReceiptDataExt banka sonucu: " + error + ", BankaAdet=" + extTotals.creditCardPayment.totalCount + ", BankaToplam=" + ToTl(extTotals.creditCardPayment.totalAmount).ToString("N2"));
                if (error != InposExtError.ok) return payments;

                uint count = extTotals.creditCardPayment.totalCount;
                for (uint i = 0; i < count && i < 8; i++)
                {
                    // Acquirer ids without a mapping get an empty hint, which later leaves the
                    // payment type choice to the non-bank rules.
                    int acquirerId = Convert.ToInt32(extTotals.creditCardPayment.acquires[i].id);
                    decimal paymentAmount = ToTl(extTotals.creditCardPayment.acquires[i].amount);
                    if (paymentAmount <= 0) continue;
                    string bankHint = ResolveBankHintFromAcquirerId(acquirerId);
                    payments.Add(new CardPaymentDetail { AcquirerId = acquirerId, AmountTl = paymentAmount, BankHint = bankHint });
                    Log("Banka odemesi okundu. AcquirerId=" + acquirerId + ", BankaHint=" + (bankHint ?? string.Empty) + ", TutarTL=" + paymentAmount.ToString("N2"));
                }
            }
            catch (Exception ex)
            {
                Log("Banka odemesi okuma istisna: " + ex.Message);
            }
            return payments;
        }

        /// <summary>
        /// Writes the total, remaining, cash, card and item count from the totals in TL for the
        /// given stage.
        /// </summary>
        private static void LogPaymentTotals(string prefix, InposEcrSaleTotals totals)
        {
            Log(prefix + ". Toplam=" + ToTl(totals.totalAmount).ToString("N2") + ", Kalan=" + ToTl(totals.amountToPay).ToString("N2") +
                ", Nakit=" + ToTl(totals.cashPaymentAmount).ToString("N2") + ", Kart=" + ToTl(totals.creditCardPaymentAmount).ToString("N2") +
                ", Kalem=" + totals.itemCount);
        }

        /// <summary>
        /// True when this task is marked SadeceIptal, or when another cancel-only task for the same
        /// document is neither Basarili nor Hatali. Each call opens a new context, and any database
        /// error counts as no request.
        /// </summary>
        private static bool IsCancelRequested(int taskId, int belgeId)
        {
            try
            {
                using (var erp = new Erp_EntitiyEntities())
                {
                    bool requestedByTask = erp.RestaurantOdemeGorevleri.Where(o => o.Id == taskId && o.SadeceIptal == true).Select(o => o.Id).Any();
                    if (requestedByTask) return true;

                    if (belgeId > 0)
                    {
                        return erp.RestaurantOdemeGorevleri.Where(o => o.BelgeId == belgeId && o.Id != taskId && o.SadeceIptal == true && o.Basarili != true && o.Hatali != true).Select(o => o.Id).Any();
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Checks the device's cash plus card against the document total, then replaces all partial
        /// collections of the document with device-based rows and saves once.
        /// </summary>
        private static bool UpdateReceiptPaymentsFromDevice(RestaurantOdemeGorevleri task, InposEcrSaleTotals totals, List<CardPaymentDetail> cardPayments, decimal fallbackAmountTl, out decimal paidAmountTl, out string errorMessage)
        {
            paidAmountTl = 0m;
            errorMessage = String.Empty;

            if (task == null || task.BelgeId == null || task.BelgeId <= 0)
            {
                errorMessage = "Cihaz odemesi belgeye islenemedi. Odeme gorevi veya BelgeId gecersiz.";
                return false;
            }

            decimal cashTl = ToTl(totals.cashPaymentAmount);
            decimal cardTlFromTotals = ToTl(totals.creditCardPaymentAmount);
            decimal cardTl = cardTlFromTotals;

            // When the device reports nothing paid, cash tasks assume the whole document total was
            // paid in cash, while card or manual tasks fail.
            if (cashTl <= 0m && cardTl <= 0m)
            {
                // Bazı eski akışlarda cihaz dönüşü ayrıntısı boş gelebilir; nakit tipli görevde fallback korunur.
                if (task.Nakit.GetValueOrDefault()) cashTl = fallbackAmountTl;
                else
                {
                    errorMessage = "Cihaz odeme dagilimi okunamadi. Manuel odemede nakit/kart ayrimi bilinmeden belge kapatilmayacak.";
                    return false;
                }
            }

            paidAmountTl = Math.Round(cashTl + cardTl, 2, MidpointRounding.AwayFromZero);
            decimal fallbackRounded = Math.Round(fallbackAmountTl, 2, MidpointRounding.AwayFromZero);
            // Tolerance example: for a 70.00 document, 69.99 passes and 69.98 fails.
            if (Math.Abs(paidAmountTl - fallbackRounded) > 0.01m)
            {
                errorMessage = "Cihaz odeme tutari belge tutari ile uyusmuyor. BelgeTL=" + fallbackRounded.ToString("N2") + ", CihazTL=" + paidAmountTl.ToString("N2") + ", NakitTL=" + cashTl.ToString("N2") + ", KartTL=" + cardTl.ToString("N2");
                return false;
            }

            using (var erp = new Erp_EntitiyEntities())
            {
                var belge = erp.Belgeler.FirstOrDefault(b => b.BelgeId == task.BelgeId.Value);
                if (belge == null)
                {
                    errorMessage = "Cihaz odemesi belgeye islenemedi. Belge bulunamadi. BelgeId=" + task.BelgeId;
                    Log(errorMessage);
                    return false;
                }

                // All existing collections for the document are removed first, so a rerun does not
                // duplicate rows.
                var existing = erp.BelgeParcaliTahsilatlari.Where(t => t.BelgeId == task.BelgeId.Value).ToList();
                foreach (var old in existing) erp.BelgeParcaliTahsilatlari.Remove(old);

                // A null currency type becomes 1 and a null rate becomes 1.
                int currencyType = belge.DovizTuru ?? 1;
                decimal exchangeRate = belge.DovizKuru ?? 1m;
                string currencyText = ResolveCurrencyText(currencyType);
                string warehouseCode = ResolveWarehouseCode(erp, belge);

                // Payment type 1 is cash; AddDevicePayment adds nothing when cashTl is zero.
                AddDevicePayment(erp, belge, cashTl, 1, currencyType, currencyText, exchangeRate, warehouseCode);

                decimal ayristirilanKart = 0m;
                if (cardPayments != null && cardPayments.Count > 0)
                {
                    // One card row per acquirer, with its bank hint used to pick the payment type.
                    foreach (var bankPayment in cardPayments)
                    {
                        AddDevicePayment(erp, belge, bankPayment.AmountTl, 2, currencyType, currencyText, exchangeRate, warehouseCode, bankPayment.BankHint, bankPayment.AcquirerId);
                        ayristirilanKart += bankPayment.AmountTl;
                    }
                }

                // Card amount not attributed to an acquirer becomes one extra card row without a
                // hint. For example, card 100 with acquirers totalling 60 adds a 40 row;
                // differences of 0.01 or less are dropped.
                decimal kartFarki = Math.Round(cardTl - ayristirilanKart, 2, MidpointRounding.AwayFromZero);
                if (kartFarki > 0.01m)
                {
                    AddDevicePayment(erp, belge, kartFarki, 2, currencyType, currencyText, exchangeRate, warehouseCode);
                }

                // Restaurant ödeme tamamlanınca belge ekleme zamanı şimdiden 3 dakika geriye alınır.
                belge.EklemeZamani = DateTime.Now.AddMinutes(-3);
                // The removals, new rows and EklemeZamani change are committed together in this
                // single SaveChanges.
                erp.SaveChanges();

                Log("Cihaz odemeleri belgeye islendi. BelgeId=" + task.BelgeId + ", NakitTL=" + cashTl.ToString("N2") + ", KartTL=" + cardTl.ToString("N2"));
                return true;
            }
        }

        /// <summary>
        /// Returns empty when the document has no warehouse id or no warehouse matches it.
        /// </summary>
        private static string ResolveWarehouseCode(Erp_EntitiyEntities erp, Belgeler belge)
        {
            if (erp == null || belge == null || !belge.AmbarId.HasValue) return string.Empty;
            int ambarId = belge.AmbarId.Value;
            return erp.MalzemeAmbarlari.Where(a => a.ID == ambarId).Select(a => a.AmbarKodu).FirstOrDefault() ?? string.Empty;
        }

        /// <summary>
        /// Skips non-positive amounts. For foreign-currency documents DovizTutar is TL divided by
        /// the rate, e.g. 3400 TL at 34.00 gives 100.00. Cash rows take KasaKodu and card rows take
        /// PosKodu from the matched payment type.
        /// </summary>
        private static void AddDevicePayment(Erp_EntitiyEntities erp, Belgeler belge, decimal amountTl, int odemeTipi, int dovizTuru, string dovizYazi, decimal dovizKuru, string ambarKodu, string bankHint = null, int? acquirerId = null)
        {
            if (amountTl <= 0) return;
            // A non-positive rate is treated as 1 so the division below cannot fail.
            if (dovizKuru <= 0) dovizKuru = 1m;
            decimal dovizTutar = dovizTuru > 1 ? Math.Round(amountTl / dovizKuru, 2, MidpointRounding.AwayFromZero) : Math.Round(amountTl, 2, MidpointRounding.AwayFromZero);

            var odemeTipi2 = ResolveRetailPaymentType(erp, odemeTipi, dovizTuru, ambarKodu, bankHint);
            // Description boş bırakılmıyor: eski QuantumPanelDesign/Quantum_Fast_Sell_Odeme kayıtlarıyla
            // aynı şekilde DB'de NAKIT / DOST KREDI vb. görünür.
            string aciklama = odemeTipi2 != null && !string.IsNullOrWhiteSpace(odemeTipi2.Aciklama)
                ? odemeTipi2.Aciklama
                : odemeTipi == 1 ? "NAKIT" : "BANKA/KART";

            erp.BelgeParcaliTahsilatlari.Add(new BelgeParcaliTahsilatlari
            {
                OdemeTipi = odemeTipi,
                OdemeTipiYazi = aciklama,
                SirketKodu = belge.SirketKodu,
                BelgeId = belge.BelgeId,
                DovizKuru = dovizKuru,
                DovizTuru = dovizTuru,
                DovizTuruYazi = dovizYazi,
                DovizTutar = dovizTutar,
                CariKasaKodu = odemeTipi == 1 ? odemeTipi2?.KasaKodu ?? string.Empty : string.Empty,
                CariPosKodu = odemeTipi == 2 ? odemeTipi2?.PosKodu ?? string.Empty : string.Empty
            });

            Log("Odeme tipi eslendi. OdemeTipi=" + odemeTipi + ", DovizTuru=" + dovizTuru +
                ", AmbarKodu=" + (ambarKodu ?? string.Empty) + ", AcquirerId=" + (acquirerId.HasValue ? acquirerId.Value.ToString() : string.Empty) + ", BankaHint=" + (bankHint ?? string.Empty) + ", Aciklama=" + aciklama +
                ", KasaKodu=" + (odemeTipi2?.KasaKodu ?? string.Empty) +
                ", PosKodu=" + (odemeTipi2?.PosKodu ?? string.Empty) +
                ", Tutar=" + dovizTutar.ToString("N2") + " " + dovizYazi);
        }

        /// <summary>
        /// Restaurant akışında ödeme tipi artık açıklama metninden değil, POS tanımındaki
        /// PerakendeOdemeTipleri seçiminden okunur: OdemeTipi + DovizTipi + AmbarKodu.
        /// </summary>
        private static PerakendeOdemeTipleri ResolveRetailPaymentType(Erp_EntitiyEntities erp, int odemeTipi, int dovizTuru, string ambarKodu, string bankHint = null)
        {
            if (erp == null) return null;

            string normalizedAmbar = (ambarKodu ?? string.Empty).Trim();
            // Candidates are filtered by payment type and currency, and ordered by Id so every
            // "first" below is stable.
            var adaylar = erp.PerakendeOdemeTipleri
                .Where(p => p.OdemeTipi == odemeTipi && p.DovizTipi == dovizTuru)
                .OrderBy(p => p.Id)
                .ToList();

            // Order of preference: a warehouse match with the bank hint, any warehouse match, a
            // bank-hint match in any warehouse, a candidate with no warehouse, then any candidate.
            if (!string.IsNullOrWhiteSpace(normalizedAmbar))
            {
                var ambarAdaylari = adaylar.Where(p => string.Equals((p.AmbarKodu ?? string.Empty).Trim(), normalizedAmbar, StringComparison.OrdinalIgnoreCase));
                var bankaEslesen = ResolvePaymentTypeByBankHint(ambarAdaylari, bankHint);
                if (bankaEslesen != null) return bankaEslesen;
                var ambarEslesen = ambarAdaylari.FirstOrDefault();
                if (ambarEslesen != null) return ambarEslesen;
            }

            var bankaEslesenGenel = ResolvePaymentTypeByBankHint(adaylar, bankHint);
            if (bankaEslesenGenel != null) return bankaEslesenGenel;

            // Ambar boş tanımlı eski POS kayıtları için fallback.
            return adaylar.FirstOrDefault(p => string.IsNullOrWhiteSpace(p.AmbarKodu)) ?? adaylar.FirstOrDefault();
        }


        /// <summary>
        /// Matches by substring in the normalized text of Aciklama, KasaKodu and PosKodu. Hints
        /// other than the three handled ones return null, and the first candidate in Id order wins.
        /// </summary>
        private static PerakendeOdemeTipleri ResolvePaymentTypeByBankHint(IEnumerable<PerakendeOdemeTipleri> adaylar, string bankHint)
        {
            if (adaylar == null || string.IsNullOrWhiteSpace(bankHint)) return null;
            string hint = NormalizeTurkishText(bankHint);
            foreach (var p in adaylar)
            {
                string metin = NormalizeTurkishText((p.Aciklama ?? string.Empty) + " " + (p.KasaKodu ?? string.Empty) + " " + (p.PosKodu ?? string.Empty));
                if (hint == "YKB" && (metin.Contains("YKB") || metin.Contains("YKP") || metin.Contains("YAPI") || metin.Contains("YAPIKREDI"))) return p;
                if (hint == "ZIRAAT" && (metin.Contains("ZIRAAT") || metin.Contains("ZIRRAT") || metin.Contains("ZIRAT"))) return p;
                if (hint == "VAKIF" && (metin.Contains("VAKIF") || metin.Contains("VAKIFBANK"))) return p;
            }
            return null;
        }

        /// <summary>
        /// Fixed mapping of three acquirer ids to the hint texts that ResolvePaymentTypeByBankHint
        /// recognizes; every other id gives an empty hint.
        /// </summary>
        private static string ResolveBankHintFromAcquirerId(int acquirerId)
        {
            if (acquirerId == 67) return "YKB";
            if (acquirerId == 10) return "ZIRAAT";
            if (acquirerId == 15) return "VAKIF";
            return string.Empty;
        }

        /// <summary>
        /// Cash plus card in TL. UpdateReceiptPaymentsFromDevice works from these same two totals,
        /// but WaitPaymentCompletion uses this sum to tell payment from cancellation.
        /// </summary>
        private static decimal TotalPaidTl(InposEcrSaleTotals totals)
        {
            return ToTl(totals.cashPaymentAmount) + ToTl(totals.creditCardPaymentAmount);
        }

        /// <summary>
        /// Example: 6940 kuruş becomes 69.40 TL.
        /// </summary>
        private static decimal ToTl(UInt64 amountKurus)
        {
            return Math.Round(Convert.ToDecimal(amountKurus) / 100m, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Text stored on collection rows; unknown types fall back to TRY.
        /// </summary>
        private static string ResolveCurrencyText(int dovizTuru)
        {
            if (dovizTuru == 2) return "USD";
            if (dovizTuru == 3) return "EUR";
            if (dovizTuru == 5) return "GBP";
            return "TRY";
        }

        /// <summary>
        /// Text shown on receipt lines, only called for DovizTuru above 1; unknown types show
        /// DOVIZ.
        /// </summary>
        private static string ResolveReceiptCurrencyText(int dovizTuru)
        {
            if (dovizTuru == 2) return "USD";
            if (dovizTuru == 3) return "EUR";
            if (dovizTuru == 5) return "GBP";
            return "DOVIZ";
        }

        /// <summary>
        /// Fallback order: OkcSeriNo, then CihazId, then a positive KasaKodu. Callers require the
        /// trimmed result to be 12 characters.
        /// </summary>
        private static string ResolveInposCsn(YazarKasaPoslar pos)
        {
            if (pos == null) return String.Empty;
            if (!String.IsNullOrWhiteSpace(pos.OkcSeriNo)) return pos.OkcSeriNo.Trim();
            if (!String.IsNullOrWhiteSpace(pos.CihazId)) return pos.CihazId.Trim();
            if (pos.KasaKodu > 0) return pos.KasaKodu.ToString();
            return string.Empty;
        }

        /// <summary>
        /// Falls back to the loopback address when the POS record has no IP.
        /// </summary>
        private static string ResolveListenIp(YazarKasaPoslar pos)
        {
            string value = pos == null ? String.Empty : (pos.Ip ?? String.Empty).Trim();
            return String.IsNullOrWhiteSpace(value) ? "127.0.0.1" : value;
        }

        /// <summary>
        /// Values such as "abc", "0" or "70000" fall back to DefaultListenPort.
        /// </summary>
        private static ushort ResolveListenPort(YazarKasaPoslar pos)
        {
            ushort port;
            string raw = pos == null ? String.Empty : (pos.Port ?? String.Empty).Trim();
            if (!ushort.TryParse(raw, out port) || port == 0)
                port = DefaultListenPort;
            return port;
        }

        /// <summary>
        /// A missing, non-numeric or zero setting gives application number 1.
        /// </summary>
        private static uint ResolveApplicationNo()
        {
            uint value;
            string raw = System.Configuration.ConfigurationManager.AppSettings["InposGmp3UygulamaNo"];
            if (!uint.TryParse((raw ?? String.Empty).Trim(), out value) || value == 0)
                value = 1;
            return value;
        }

        /// <summary>
        /// Negative amounts become 0. Rounding is away from zero, so 12.345 TL becomes 1235 kuruş.
        /// </summary>
        private static UInt64 ToKurus(decimal amountTl)
        {
            if (amountTl < 0) amountTl = 0;
            // TL -> Inpos kuruş dönüşümü tam sayıda yapılmalı.
            decimal kurus = Math.Round(amountTl * 100m, 0, MidpointRounding.AwayFromZero);
            return Convert.ToUInt64(kurus);
        }

        /// <summary>
        /// Rounds up, e.g. 69.40 becomes 70 while 70.00 stays 70; non-positive amounts give 0.
        /// </summary>
        private static decimal RoundTlUpToWholeLira(decimal amountTl)
        {
            if (amountTl <= 0) return 0m;
            return Math.Ceiling(amountTl);
        }

        /// <summary>
        /// Acts only when the rounded total exceeds the line sum by more than 0 and less than 1 TL.
        /// Example: a 0.60 gap on a line with quantity 3 adds 0.20 per unit. With quantity 7 it
        /// adds 0.09 per unit, so the items total 0.63 more.
        /// </summary>
        private static void ApplyReceiptRoundingUp(List<ReceiptLine> details, decimal roundedTotalAmountTl)
        {
            if (details == null || details.Count == 0 || roundedTotalAmountTl <= 0) return;

            decimal currentTotal = Math.Round(details.Sum(x => x.UnitPriceTl * x.Quantity), 2, MidpointRounding.AwayFromZero);
            decimal diff = Math.Round(roundedTotalAmountTl - currentTotal, 2, MidpointRounding.AwayFromZero);
            if (diff <= 0 || diff >= 1m) return;

            ReceiptLine last = details.LastOrDefault(x => x.Quantity > 0 && x.UnitPriceTl > 0);
            if (last == null) return;

            decimal unitDelta = Math.Round(diff / last.Quantity, 2, MidpointRounding.AwayFromZero);
            if (unitDelta <= 0) unitDelta = 0.01m;
            last.UnitPriceTl = Math.Round(last.UnitPriceTl + unitDelta, 2, MidpointRounding.AwayFromZero);

            Log("POS TL yukari yuvarlama uygulandi. EskiToplam=" + currentTotal.ToString("N2") +
                ", YeniToplam=" + roundedTotalAmountTl.ToString("N2") + ", Fark=" + diff.ToString("N2") +
                ", Kalem=" + (last.Name ?? string.Empty));
        }

        /// <summary>
        /// Quantity in thousandths: 0.4 becomes 400 and 2 becomes 2000. Zero, negative, or values
        /// that round to 0 become 1000.
        /// </summary>
        private static UInt32 ToMultiplier(decimal quantity)
        {
            if (quantity < 0) quantity = 0;
            decimal multiplier = Math.Round(quantity * 1000m, 0, MidpointRounding.AwayFromZero);
            if (multiplier <= 0) multiplier = 1000m;
            return Convert.ToUInt32(multiplier);
        }
    }
}
