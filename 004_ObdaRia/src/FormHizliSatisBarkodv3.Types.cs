/*
 * Declares two nested value holders for the form: one describes a row in a list of pending sales
 * documents, the other describes a single item record. Neither type has behavior; both only carry
 * values that other code fills and reads.
 */
using ErpEntityLibrary;
using Kutuphanem;
using System;
using System.Collections.Concurrent;
using System.Data.SqlTypes;
using System.IO.Ports;
using System.Linq.Expressions;
using System.Media;
using System.Net.Http;
using System.Windows.Forms;

namespace ObdaRia
{
    public partial class FormHizliSatisBarkodv3 : DevExpress.XtraEditors.XtraForm
    {
       /// <summary>
       /// Tarih and GenelToplam are nullable, so a row can be built without a date or a total.
       /// </summary>
       private class BekleyenSatisListItem
        {
            public int BelgeId { get; set; }
            public string No { get; set; }
            public DateTime? Tarih { get; set; }
            public string BelgeTuru { get; set; }
            public string Cari { get; set; }
            public int UrunAdedi { get; set; }
            public decimal? GenelToplam { get; set; }
            public string Aciklama { get; set; }
            public string Ekleyen { get; set; }
        }
        #region Fields
        /// <summary>
        /// Exposes public fields rather than properties.
        /// </summary>
        public class HuginUrun
        {
            public int DepartmanNo;
            public string Barkod;
            public string UrunAdi;
            public decimal Miktar;
            public decimal Fiyat;
            public bool TartiliUrun;
            public int PluNo;
        }
        #endregion
    }
}
