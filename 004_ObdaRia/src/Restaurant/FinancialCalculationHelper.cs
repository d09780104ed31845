using System;
using System.Collections.Generic;
using System.Linq;

namespace ObdaRia.Restaurant
{
    /// <summary>
    /// Finansal hesaplama motoru - Fatura, Sipariş ve diğer belgeler için.
    /// Tüm hesaplamalar yuvarlama ve KDV matrah kontrolü yapar.
    /// </summary>
    public static class FinancialCalculationHelper
    {
        /// <summary>
        /// KDV'li orijinal fiyattan indirim ve KDV'li nihai tutar ile KDV matrahını hesaplar.
        /// </summary>
        /// <param name="originalPriceWithVat">KDV'li orijinal fiyat (brüt)</param>
        /// <param name="discountAmount">KDV'li indirim tutarı</param>
        /// <param name="vatRate">KDV oranı (%)</param>
        /// <returns>LineItemResult: indirim oranı, nihai tutar, ayrıştırılmış KDV matrahı</returns>
        public static LineItemResult CalculateLineItem(decimal originalPriceWithVat, decimal discountAmount, decimal vatRate)
        {
            // Validasyon
            if (originalPriceWithVat < 0) originalPriceWithVat = 0;
            if (discountAmount < 0) discountAmount = 0;
            if (vatRate < 0) vatRate = 0;
            // This runs after the negative checks so the discount is capped at an already
            // non-negative price. The final price then never drops below zero and the discount
            // rate never exceeds 100.
            if (discountAmount > originalPriceWithVat) discountAmount = originalPriceWithVat;

            var result = new LineItemResult
            {
                OriginalPriceWithVat = originalPriceWithVat,
                DiscountAmount = discountAmount,
                VatRate = vatRate
            };

            // 1. İndirim Oranı Hesapla ((DiscountAmount / OriginalPriceWithVat) * 100)
            if (originalPriceWithVat > 0)
            {
                // For example, a discount of 25 on 200 gives 12.50. The rate is stored rounded, so
                // recomputing the discount from it may differ slightly.
                result.DiscountRate = Math.Round((discountAmount / originalPriceWithVat) * 100, 2, MidpointRounding.AwayFromZero);
            }
            else
            {
                // A zero price would divide by zero above, so the rate is fixed at 0.
                result.DiscountRate = 0;
            }

            // 2. Nihai Tutar (FinalPriceWithVat = OriginalPriceWithVat - DiscountAmount)
            result.FinalPriceWithVat = Math.Round(originalPriceWithVat - discountAmount, 2, MidpointRounding.AwayFromZero);

            // 3. KDV Matrahı ve Tutarı Hesapla
            if (vatRate > 0)
            {
                // Matrah = FinalPriceWithVat / (1 + (VatRate / 100))
                decimal vatMultiplier = 1 + (vatRate / 100);
                // The net is rounded first and VAT takes the remainder, so net plus VAT always
                // equals the final price. For example, 10.00 at 18% gives a net of 8.4745… → 8.47
                // and VAT of 1.53.
                result.Matrah = Math.Round(result.FinalPriceWithVat / vatMultiplier, 2, MidpointRounding.AwayFromZero);

                // KDV Tutarı = FinalPriceWithVat - Matrah
                result.VatAmount = Math.Round(result.FinalPriceWithVat - result.Matrah, 2, MidpointRounding.AwayFromZero);

                // KDV Ayrıştırma Kontrolü: Matrah + VatAmount = FinalPriceWithVat olmalı
                if (Math.Abs((result.Matrah + result.VatAmount) - result.FinalPriceWithVat) > 0.01m)
                {
                    // Yuvarlama farkını KDV'ye düzelt
                    result.VatAmount = result.FinalPriceWithVat - result.Matrah;
                    result.VatAmount = Math.Round(result.VatAmount, 2, MidpointRounding.AwayFromZero);
                }
            }
            else
            {
                // At a zero rate the whole final price is the net amount.
                result.Matrah = result.FinalPriceWithVat;
                result.VatAmount = 0;
            }

            return result;
        }

        /// <summary>
        /// Belge düzeyinde toplam: Tüm kalemleri topla, Matrah ve KDV'yi ayrıştır.
        /// </summary>
        public static LineItemResult CalculateTotalForDocument(List<LineItemResult> lineItems)
        {
            // A null or empty list yields a result with every figure at zero.
            if (lineItems == null || lineItems.Count == 0)
                return new LineItemResult();

            // Only the amounts are summed. The line rates are not averaged; both rates are derived
            // below from these sums.
            var totalResult = new LineItemResult
            {
                OriginalPriceWithVat = lineItems.Sum(x => x.OriginalPriceWithVat),
                DiscountAmount = lineItems.Sum(x => x.DiscountAmount),
                FinalPriceWithVat = lineItems.Sum(x => x.FinalPriceWithVat),
                Matrah = lineItems.Sum(x => x.Matrah),
                VatAmount = lineItems.Sum(x => x.VatAmount)
            };

            // İndirim oranı
            if (totalResult.OriginalPriceWithVat > 0)
            {
                // Both rates are derived from the unrounded sums, before the rounding below.
                totalResult.DiscountRate = Math.Round((totalResult.DiscountAmount / totalResult.OriginalPriceWithVat) * 100, 2, MidpointRounding.AwayFromZero);
            }

            // KDV oranı (Matrah'tan türetebiliriz)
            if (totalResult.Matrah > 0)
            {
                // This is an effective blended rate across lines that may have different rates.
                // For example, nets of 100 at 10% and 100 at 20% give 30/200 → 15.00. It is not
                // any single line's rate and stays 0 when the net total is 0 or less.
                totalResult.VatRate = Math.Round((totalResult.VatAmount / totalResult.Matrah) * 100, 2, MidpointRounding.AwayFromZero);
            }

            // Yuvarlama
            totalResult.OriginalPriceWithVat = Math.Round(totalResult.OriginalPriceWithVat, 2, MidpointRounding.AwayFromZero);
            // Line values from CalculateLineItem already have two decimals except the original
            // price, so this mainly guards against other inputs.
            totalResult.DiscountAmount = Math.Round(totalResult.DiscountAmount, 2, MidpointRounding.AwayFromZero);
            totalResult.FinalPriceWithVat = Math.Round(totalResult.FinalPriceWithVat, 2, MidpointRounding.AwayFromZero);
            totalResult.Matrah = Math.Round(totalResult.Matrah, 2, MidpointRounding.AwayFromZero);
            totalResult.VatAmount = Math.Round(totalResult.VatAmount, 2, MidpointRounding.AwayFromZero);

            return totalResult;
        }

        /// <summary>
        /// Hesaplama sonucu.
        /// </summary>
        public class LineItemResult
        {
            public decimal OriginalPriceWithVat { get; set; }      // KDV'li orijinal fiyat
            public decimal DiscountAmount { get; set; }             // KDV'li indirim tutarı
            public decimal DiscountRate { get; set; }               // İndirim oranı (%)
            public decimal FinalPriceWithVat { get; set; }          // KDV'li nihai tutar
            /// <summary>
            /// This is the net amount excluding VAT.
            /// </summary>
            public decimal Matrah { get; set; }                     // KDV matrahı
            public decimal VatAmount { get; set; }                  // KDV tutarı
            public decimal VatRate { get; set; }                    // KDV oranı (%)
        }
    }
}
