// Stand-in for the Inpos GMP3 SDK (InposExt.Net.dll with inposext.dll and the m530_gmp3_entegre runtime) and the
// payment terminal behind it. The vendor SDK is not served by any registry, so this is a plain in-process device
// holding only the members 002 (InposOnlineEntegrasyonu) calls. Its answers follow from the calls it got:
// Initialize/Close open and close the connection, commands without a connection fail with connectionError, a sale's
// totals are the items it was sent, payments close the receipt when they cover the total, receipts are numbered per
// Z report and can be read back with ReceiptData. It prints nothing and keeps its memory for the process lifetime.
using System;
using System.Collections.Generic;
using System.Net;

namespace Inpos
{
    public enum InposExtError
    {
        ok = 0,
        connectionError,
        invalidOperation,
        sequenceError,
        functionFailed
    }

    public enum InposEcrState
    {
        mainMenu = 0,
        loginDone,
        mainMenuNo_Close,
        inSale
    }

    public enum InposEcrSaleState
    {
        idle = 0,
        started = 1,
        payment = 2,
        finished = 15
    }

    public enum PaymentType
    {
        cash = 0,
        creditCard
    }

    public enum Unit
    {
        defaultUnit = 0
    }

    /// <summary>Amounts are in kuruş.</summary>
    public struct InposEcrSaleTotals
    {
        public UInt64 totalAmount;
        public UInt64 amountToPay;
        public UInt64 cashPaymentAmount;
        public UInt64 creditCardPaymentAmount;
        public UInt32 itemCount;
    }

    public struct InposAcquirerPayment
    {
        public UInt32 id;
        public UInt64 amount;
    }

    public struct InposCreditCardPayment
    {
        public UInt32 totalCount;
        public UInt64 totalAmount;
        public InposAcquirerPayment[] acquires;
    }

    public struct InposEcrSaleTotalsExt
    {
        public InposEcrSaleTotals totals;
        public InposCreditCardPayment creditCardPayment;
    }

    public struct InposSaleReceipt
    {
        public UInt32 receiptNo;
        public UInt32 zNo;
    }

    /// <summary>
    /// unitPrice is in kuruş and multiplier is the quantity in thousandths. SectionData answers with the section's
    /// name and its VAT rate in multiplier.
    /// </summary>
    public struct InposEcrSaleItem
    {
        public string name;
        public UInt64 unitPrice;
        public UInt32 multiplier;
        public byte discountRate;
        public UInt64 discountAmount;
        public byte section;
        public Unit unit;
    }

    public static class InposExt
    {
        private sealed class StoredReceipt
        {
            public InposEcrSaleTotals Totals;
            public List<UInt64> CardPayments;
        }

        // The device's department table: VAT rate per section 1..8.
        private static readonly UInt32[] SectionVatRates = { 20, 10, 1, 0, 20, 10, 1, 0 };
        private const int MaxAcquirers = 8;

        private static readonly object Sync = new object();
        private static bool _connected;
        private static InposEcrSaleState _saleState = InposEcrSaleState.idle;
        private static InposEcrSaleTotals _sale;
        private static List<UInt64> _saleCardPayments = new List<UInt64>();
        private static InposSaleReceipt _lastReceipt;
        private static UInt32 _zNo = 1;
        private static UInt32 _receiptNo;
        private static DateTime? _dayOpenedOn;
        // When the open sale last changed (opened, an item added): a sale left to the device waits for its cashier.
        private static DateTime _saleChangedAt;
        // The program that sent the sale's items is still connected: it waits for the device to take the payment.
        private static bool _waitingForCashier;
        private static readonly TimeSpan CashierDelay = TimeSpan.FromSeconds(2);
        private static readonly Dictionary<string, StoredReceipt> Receipts = new Dictionary<string, StoredReceipt>();

        public static InposExtError Initialize(UInt32 blade, String csn, String ip, UInt16 port, UInt32 timeOut)
        {
            lock (Sync)
            {
                IPAddress address;
                if (blade == 0 || csn == null || csn.Trim().Length != 12 || port == 0 || !IPAddress.TryParse(ip ?? String.Empty, out address))
                    return InposExtError.functionFailed;

                _connected = true;
                return InposExtError.ok;
            }
        }

        public static InposExtError Close()
        {
            lock (Sync)
            {
                _connected = false;
                _waitingForCashier = false;
                return InposExtError.ok;
            }
        }

        public static InposExtError Login(int timeOut)
        {
            lock (Sync)
            {
                if (!_connected) return InposExtError.connectionError;
                return IsSaleOpen() ? InposExtError.sequenceError : InposExtError.ok;
            }
        }

        public static InposExtError EcrState(int timeOut, out InposEcrState state)
        {
            lock (Sync)
            {
                state = InposEcrState.mainMenu;
                if (!_connected) return InposExtError.connectionError;

                if (IsSaleOpen())
                    state = InposEcrState.inSale;
                else if (IsZReportDue())
                    state = InposEcrState.mainMenuNo_Close;
                return InposExtError.ok;
            }
        }

        public static InposExtError StartSale(int timeOut)
        {
            lock (Sync)
            {
                if (!_connected) return InposExtError.connectionError;
                // A sale cannot be opened over an open one, nor on a day that still waits for its Z report.
                if (IsSaleOpen() || IsZReportDue()) return InposExtError.sequenceError;

                _sale = new InposEcrSaleTotals();
                _saleCardPayments = new List<UInt64>();
                _lastReceipt = new InposSaleReceipt();
                _saleState = InposEcrSaleState.started;
                _saleChangedAt = DateTime.Now;
                return InposExtError.ok;
            }
        }

        public static InposExtError SaleState(int timeOut, out InposEcrSaleState state, ref InposEcrSaleTotals totals, ref InposSaleReceipt receipt)
        {
            lock (Sync)
            {
                state = InposEcrSaleState.idle;
                if (!_connected) return InposExtError.connectionError;

                // Nobody stands at this terminal: a sale whose items were sent on this connection and that got no payment
                // from the program for two seconds is taken in cash, as the cashier's cash key would.
                if (_waitingForCashier && _saleState == InposEcrSaleState.started && _sale.totalAmount > 0 && DateTime.Now - _saleChangedAt >= CashierDelay)
                    AddPayment(PaymentType.cash, _sale.amountToPay);

                state = _saleState;
                totals = _saleState == InposEcrSaleState.idle ? new InposEcrSaleTotals() : _sale;
                receipt = _saleState == InposEcrSaleState.finished ? _lastReceipt : new InposSaleReceipt();
                return InposExtError.ok;
            }
        }

        public static InposExtError SectionData(int timeOut, ref InposEcrSaleItem item)
        {
            lock (Sync)
            {
                if (!_connected) return InposExtError.connectionError;
                if (item.section < 1 || item.section > SectionVatRates.Length) return InposExtError.functionFailed;

                item.multiplier = SectionVatRates[item.section - 1];
                item.name = "KISIM " + item.section + " %" + item.multiplier;
                return InposExtError.ok;
            }
        }

        public static InposExtError AddSaleItem(int timeOut, ref InposEcrSaleItem item, ref InposEcrSaleTotals totals)
        {
            lock (Sync)
            {
                if (!_connected) return InposExtError.connectionError;
                // Items are taken only before the first payment.
                if (_saleState != InposEcrSaleState.started) return InposExtError.sequenceError;
                if (String.IsNullOrWhiteSpace(item.name) || item.unitPrice == 0 || item.multiplier == 0 ||
                    item.section < 1 || item.section > SectionVatRates.Length || item.discountRate > 100)
                    return InposExtError.functionFailed;

                // Line amount in kuruş: unit price × quantity (thousandths), rounded half up, less the discounts.
                UInt64 line = (item.unitPrice * item.multiplier + 500) / 1000;
                line -= line * item.discountRate / 100;
                line -= Math.Min(item.discountAmount, line);

                _sale.totalAmount += line;
                _sale.itemCount++;
                _saleChangedAt = DateTime.Now;
                _waitingForCashier = true;
                UpdateAmountToPay();
                totals = _sale;
                return InposExtError.ok;
            }
        }

        public static InposExtError AddPayment(PaymentType paymentType, UInt64 amount)
        {
            lock (Sync)
            {
                if (!_connected) return InposExtError.connectionError;
                if (!IsSaleOpen() || _sale.totalAmount == 0) return InposExtError.sequenceError;
                if (amount == 0) return InposExtError.functionFailed;

                if (paymentType == PaymentType.creditCard)
                {
                    // A card is charged no more than what is still due.
                    if (amount > _sale.amountToPay || _saleCardPayments.Count >= MaxAcquirers) return InposExtError.functionFailed;
                    _sale.creditCardPaymentAmount += amount;
                    _saleCardPayments.Add(amount);
                }
                else
                {
                    // Cash above the amount due is change; only the amount due is booked.
                    _sale.cashPaymentAmount += Math.Min(amount, _sale.amountToPay);
                }

                _saleState = InposEcrSaleState.payment;
                UpdateAmountToPay();
                if (_sale.amountToPay == 0)
                    FinishSale();
                return InposExtError.ok;
            }
        }

        /// <summary>Closes the open sale, paying whatever is still due with the given payment type.</summary>
        public static InposExtError EndSale(PaymentType paymentType)
        {
            lock (Sync)
            {
                if (!_connected) return InposExtError.connectionError;
                if (!IsSaleOpen() || _sale.totalAmount == 0) return InposExtError.sequenceError;

                if (_sale.amountToPay > 0)
                {
                    var error = AddPayment(paymentType, _sale.amountToPay);
                    if (error != InposExtError.ok) return error;
                }
                if (_saleState != InposEcrSaleState.finished)
                    FinishSale();
                return InposExtError.ok;
            }
        }

        public static InposExtError CancelSale(int timeOut)
        {
            lock (Sync)
            {
                if (!_connected) return InposExtError.connectionError;
                if (!IsSaleOpen()) return InposExtError.sequenceError;

                _sale = new InposEcrSaleTotals();
                _saleCardPayments = new List<UInt64>();
                _saleState = InposEcrSaleState.idle;
                return InposExtError.ok;
            }
        }

        public static InposExtError ReceiptData(int timeOut, ref InposSaleReceipt receipt, ref InposEcrSaleTotals totals)
        {
            lock (Sync)
            {
                if (!_connected) return InposExtError.connectionError;
                StoredReceipt stored;
                if (!Receipts.TryGetValue(ReceiptKey(receipt), out stored)) return InposExtError.functionFailed;

                totals = stored.Totals;
                return InposExtError.ok;
            }
        }

        public static InposExtError ReceiptData(int timeOut, ref InposSaleReceipt receipt, ref InposEcrSaleTotalsExt totals)
        {
            lock (Sync)
            {
                if (!_connected) return InposExtError.connectionError;
                StoredReceipt stored;
                if (!Receipts.TryGetValue(ReceiptKey(receipt), out stored)) return InposExtError.functionFailed;

                // Card payments are listed one per entry; the stand-in reads no bank from the card, so the acquirer id is 0.
                var acquires = new InposAcquirerPayment[MaxAcquirers];
                for (int i = 0; i < stored.CardPayments.Count; i++)
                    acquires[i] = new InposAcquirerPayment { id = 0, amount = stored.CardPayments[i] };

                totals.totals = stored.Totals;
                totals.creditCardPayment = new InposCreditCardPayment
                {
                    totalCount = (UInt32)stored.CardPayments.Count,
                    totalAmount = stored.Totals.creditCardPaymentAmount,
                    acquires = acquires
                };
                return InposExtError.ok;
            }
        }

        public static InposExtError XReport()
        {
            lock (Sync)
            {
                if (!_connected) return InposExtError.connectionError;
                return IsSaleOpen() ? InposExtError.sequenceError : InposExtError.ok;
            }
        }

        /// <summary>Closes the fiscal day: the next receipt starts again at 1 under the next Z number.</summary>
        public static InposExtError ZReport()
        {
            lock (Sync)
            {
                if (!_connected) return InposExtError.connectionError;
                if (IsSaleOpen()) return InposExtError.sequenceError;

                _zNo++;
                _receiptNo = 0;
                _dayOpenedOn = null;
                return InposExtError.ok;
            }
        }

        private static bool IsSaleOpen()
        {
            return _saleState == InposEcrSaleState.started || _saleState == InposEcrSaleState.payment;
        }

        // A day with receipts must be closed with a Z report before sales on a later day.
        private static bool IsZReportDue()
        {
            return _dayOpenedOn.HasValue && _dayOpenedOn.Value < DateTime.Today;
        }

        private static void UpdateAmountToPay()
        {
            UInt64 paid = _sale.cashPaymentAmount + _sale.creditCardPaymentAmount;
            _sale.amountToPay = paid >= _sale.totalAmount ? 0 : _sale.totalAmount - paid;
        }

        private static void FinishSale()
        {
            if (!_dayOpenedOn.HasValue)
                _dayOpenedOn = DateTime.Today;
            _receiptNo++;
            _lastReceipt = new InposSaleReceipt { receiptNo = _receiptNo, zNo = _zNo };
            Receipts[ReceiptKey(_lastReceipt)] = new StoredReceipt { Totals = _sale, CardPayments = new List<UInt64>(_saleCardPayments) };
            _saleState = InposEcrSaleState.finished;
        }

        private static string ReceiptKey(InposSaleReceipt receipt)
        {
            return receipt.zNo + "/" + receipt.receiptNo;
        }
    }
}
