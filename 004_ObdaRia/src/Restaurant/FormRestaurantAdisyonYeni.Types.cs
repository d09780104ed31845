/*
 * Declares the shared static state and nested data types of this partial restaurant form. The
 * static fields cache an access token under its own lock, hold a lock and a set of pending ticket
 * ids, and keep product-move state; being static, they are shared by every instance of the form in
 * the process. The nested classes are plain data carriers for external order calls: login, order
 * lists, order details, payments and order upserts. Other carriers hold sync state, table cards
 * and fiscal-device products.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using ErpEntityLibrary;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using ObdaRia.Financial;
using ObdaRia.Hugin;
using ObdaRia.Pos;
using ObdaRia.Ticari;
using ObdaRia.Ticari.Dtos;
using ObdaRia.Ticari.Interfaces;
using ObdaRia.Ticari.Services;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows.Forms;


namespace ObdaRia.Restaurant
{
    //Satış,Ödeme Alma,Fatura oluşturma 
    public partial class FormRestaurantAdisyonYeni : XtraForm
    {
        /// <summary>
        /// Static cache, so one token value serves every open instance of this form.
        /// </summary>
        private static string _cachedInposAccessToken;
        /// <summary>
        /// Starts at DateTime.MinValue, the earliest representable time, until a token time is
        /// stored.
        /// </summary>
        private static DateTime _cachedInposTokenTime = DateTime.MinValue;
        /// <summary>
        /// Private readonly object used only as a lock target, so no outside code can take the same
        /// lock.
        /// </summary>
        private static readonly object _inposTokenLock = new object();
        private static readonly object GlobalInposSyncQueueLock = new object();
        /// <summary>
        /// HashSet ignores duplicates: Add returns false for an id already present. The set is not
        /// thread-safe by itself, so any concurrent access needs a common lock.
        /// </summary>
        private static readonly HashSet<int> PendingImmediateInposSyncAdisyonIds = new HashSet<int>();

        // ===== Ürün taşıma durumu =====
        private static int? UrunTasiMalzemeId = null;
        /// <summary>
        /// Nullable: null means no quantity has been chosen, which is distinct from zero.
        /// </summary>
        private static decimal? UrunTasiMiktar = null;
        private static int? UrunTasiDetayId = null;
        /// <summary>
        /// Starts as an empty list, not null, so it can be enumerated before anything is added.
        /// </summary>
        private static List<UrunTasiKalemi> UrunTasiKalemleri = new List<UrunTasiKalemi>();
        private static bool UrunTasiTopluMesajlariBastir = false;
        /// <summary>
        /// Public and static, so any class can read or change it, and the value is shared across
        /// all form instances.
        /// </summary>
        public static bool UrunTasiAktif = false;
        /// <summary>
        /// Pairs a detail id with a decimal quantity, so fractional amounts such as 0.5 can be
        /// moved.
        /// </summary>
        private sealed class UrunTasiKalemi
        {
            public int DetayId { get; set; }
            public decimal Miktar { get; set; }
        }
        /// <summary>
        /// Mutable public fields; the fingerprint and last push time are stored together with the
        /// closed flag in each instance.
        /// </summary>
        private sealed class InposAdisyonSyncState
        {
            public bool IsClosed;
            public DateTime LastPushAt;
            public string Fingerprint;
        }
        private sealed class InposOrderHookStateSnapshot
        {
            public int OrderNo { get; set; }
            public string DeviceCsn { get; set; }
            public bool IsClosed { get; set; }
        }
        private sealed class AltKategoriMenuItem
        {
            public string Kodu { get; set; }
            public string Adi { get; set; }
        }
        /// <summary>
        /// Public carrier for one table card; amount, times and item count are held as
        /// already-formatted strings rather than numbers.
        /// </summary>
        public class MasaKartiVerisi
        {
            public int Id { get; set; }
            public string Adi { get; set; }
            public string Kullanici { get; set; }
            public bool Acik { get; set; }
            public string Tutar { get; set; }
            public string AcilisZamani { get; set; }
            public string GecenSure { get; set; }
            public string Renk { get; set; }
            public string Grup { get; set; }
            public string KalemAdeti { get; set; }
            public string Aciklama { get; set; }
        }
        /// <summary>
        /// Private setters mean instances can only be built through Ok or Fail.
        /// </summary>
        private sealed class InposSyncResult
        {
            public bool Success { get; private set; }
            public string Message { get; private set; }
            public string OrderId { get; private set; }

            /// <summary>
            /// A null order id becomes an empty string, so readers of OrderId never get null on
            /// success.
            /// </summary>
            public static InposSyncResult Ok(string orderId)
            {
                return new InposSyncResult
                {
                    Success = true,
                    Message = string.Empty,
                    OrderId = orderId ?? string.Empty
                };
            }

            /// <summary>
            /// A null message becomes an empty string, and OrderId is always empty on failure.
            /// </summary>
            public static InposSyncResult Fail(string message)
            {
                return new InposSyncResult
                {
                    Success = false,
                    Message = message ?? string.Empty,
                    OrderId = string.Empty
                };
            }
        }
        private sealed class LoginApiResponse { public string AccessToken { get; set; } }
        private sealed class PaginatedOrdersApiResponse { public List<OrderStatusApiItem> Items { get; set; } }

        private sealed class OrderStatusApiItem
        {
            public Guid Id { get; set; }
            public string Csn { get; set; }
            public string Status { get; set; }
            public int No { get; set; }
        }

        private sealed class OrderDetailsApiResponse
        {
            public Guid Id { get; set; }
            public string Status { get; set; }
            public int No { get; set; }
            public List<OrderPaymentApiResponse> Payments { get; set; }
        }

        private sealed class OrderPaymentApiResponse
        {
            public string Type { get; set; }
            public decimal Amount { get; set; }
            public int? AcquirerId { get; set; }
            public string AcquirerName { get; set; }
            public DateTime? CreatedAt { get; set; }
        }
        /// <summary>
        /// Id and MatchId are nullable Guids, so either can be left unset instead of sent as an
        /// all-zero Guid.
        /// </summary>
        private sealed class InternalUpsertOrderRequest
        {
            public Guid? Id { get; set; }
            public Guid? MatchId { get; set; }
            public string IntegratorAppId { get; set; }
            public string Csn { get; set; }
            public string Name { get; set; }
            public int No { get; set; }
            public string Status { get; set; }
            public decimal TotalAmount { get; set; }
            public decimal SubtotalAmount { get; set; }
            public DateTime CreatedAt { get; set; }
            public string Note { get; set; }
            public string WaiterName { get; set; }
            public string Section { get; set; }
            public decimal? DiscountRate { get; set; }
            public decimal? DiscountAmount { get; set; }
            public string TaxPayerNo { get; set; }
            public string TaxPayerTitle { get; set; }
            public string SourceType { get; set; }
            public int SourceBelgeId { get; set; }
            /// <summary>
            /// Unlike SourceBelgeId, these two source ids are nullable and may be absent.
            /// </summary>
            public int? SourceBelgeTuru { get; set; }
            public int? SourceAdisyonId { get; set; }
            public string SourceOkcSeriNo { get; set; }
            public string SourcePosKodu { get; set; }
            public InternalOrderDocumentRequest Document { get; set; }
            public List<InternalOrderItemRequest> Items { get; set; }
        }

        private sealed class InternalOrderDocumentRequest
        {
            public string Type { get; set; }
            public DateTime? Date { get; set; }
            public string TaxNo { get; set; }
            public string No { get; set; }
            public int? SlipCount { get; set; }
        }

        private sealed class InternalOrderItemRequest
        {
            public string Name { get; set; }
            public decimal UnitPrice { get; set; }
            /// <summary>
            /// An int, so VAT can only be a whole percentage.
            /// </summary>
            public int Vat { get; set; }
            public decimal Quantity { get; set; }
            /// <summary>
            /// Both discount forms are optional per item, matching the optional order-level
            /// discount fields.
            /// </summary>
            public decimal? DiscountRate { get; set; }
            public decimal? DiscountAmount { get; set; }
        }
        /// <summary>
        /// Uses public fields rather than properties; Fiyat is the price of one unit, not of the
        /// whole quantity.
        /// </summary>
        public class HuginUrun
        {
            public int DepartmanNo;
            public string Barkod;
            public string UrunAdi;
            public decimal Miktar;
            public decimal Fiyat;  // Birim fiyat
            public bool TartiliUrun;
            public int PluNo;
        }
    }
}
