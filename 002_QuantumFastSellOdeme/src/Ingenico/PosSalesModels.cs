/*
 * Plain data classes describing one point-of-sale sale: a header with user, customer or company,
 * invoice number, serial, type and an invoice flag, plus lists of payments, sold items, notes and
 * discounts. They hold no logic and do no validation. Most amounts and quantities are strings, so
 * parsing and number format are left to whoever fills or reads them.
 */
using System.Collections.Generic;

namespace Quantum_Fast_Sell_Odeme.Ingenico
{
    public class PosSalesModel
    {
        public string userId { get; set; }
        public string companyOrPersonID { get; set; }
        public string invoiceNo { get; set; }
        public string invoiceSerialNo { get; set; }
        public int invoiceType { get; set; }
        public bool isInvoice { get; set; }
        /// <summary>
        /// None of the lists is initialized here, so a new model has null lists until the caller
        /// assigns them.
        /// </summary>
        public List<PosPaymentItem> paymentItems { get; set; }
        public List<PosSalesItem> salesItems { get; set; }
        public List<string> salesNotes { get; set; }
        public List<PosSalesDiscount> discountItems { get; set; }
    }

    public class PosPaymentItem
    {
        public string amount { get; set; }
        public string currencyId { get; set; }
        public string description { get; set; }
        public string installment { get; set; }
        public string paymentId { get; set; }
        public string paymentType { get; set; }
    }

    public class PosSalesItem
    {
        /// <summary>
        /// Only deptID and scalable are ints on an item; prices, quantities, discounts and VAT are
        /// all strings.
        /// </summary>
        public int deptID { get; set; }
        public string discountPercant { get; set; }
        public string discountPrice { get; set; }
        public string price { get; set; }
        public string productAmount { get; set; }
        public string productBarcode { get; set; }
        public string productCode { get; set; }
        public string productDescription1 { get; set; }
        public string productDescription2 { get; set; }
        public string productName { get; set; }
        public string productUnitName { get; set; }
        public string quantity { get; set; }
        public int scalable { get; set; }
        public string vat { get; set; }
    }

    public class PosSalesDiscount
    {
        /// <summary>
        /// Carries a single string value and no link to a particular sales item.
        /// </summary>
        public string discountValue { get; set; }
    }
}
