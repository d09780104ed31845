/*
 * Keeps static state shared by every FormMalzemeler instance in the process: two lock objects, a
 * string-keyed dictionary of four-amount price records and a timestamp that starts at
 * DateTime.MinValue.
 */
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils.DragDrop;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Blending;
using DevExpress.XtraSplashScreen;
using ErpEntityLibrary;
using Kutuphanem;
using ObdaRia.Classes;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ObdaRia
{
    public partial class FormMalzemeler : XtraForm
    {
        // --- Rehber fiyat cache'i için static alanlar ---
        private static readonly object _rehberFiyatCacheLock = new object();

        /// <summary>
        /// Being static, entries outlive any single form; Dictionary is not safe for concurrent
        /// writes, so multithreaded access needs a lock.
        /// </summary>
        private static readonly Dictionary<string, RehberFiyatInfo> _rehberFiyatCache
            = new Dictionary<string, RehberFiyatInfo>();

        private static readonly object _rehberCacheLock = new object();

        /// <summary>
        /// MinValue is earlier than any real time.
        /// </summary>
        private static DateTime _rehberHizliDataCacheZamani = DateTime.MinValue;

        // Basit POD Class
        private sealed class RehberFiyatInfo
        {
            /// <summary>
            /// Decimal keeps the amounts free of binary rounding; each property stays 0 until set.
            /// </summary>
            public decimal Tl { get; set; }
            public decimal Usd { get; set; }
            public decimal Euro { get; set; }
            public decimal Per { get; set; }
        }

        /// <summary>
        /// Matches any parameterless method returning void.
        /// </summary>
        private delegate void EmptyDelegate();
    }
}
