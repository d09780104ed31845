/*
 * Maps the RestaurantOdemeTipleri table keyed by Id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("RestaurantOdemeTipleri")]
    public partial class RestaurantOdemeTipleri
    {
        [Key]
        public int Id { get; set; }
        public string Aciklama { get; set; }
        public string AmbarKodu { get; set; }
        /// <summary>
        /// DovizTipi and OdemeTipi are plain ints that read 0 when unset, whereas
        /// PerakendeOdemeTipleri keeps the same two columns as int?.
        /// </summary>
        public int DovizTipi { get; set; }
        public string KasaKodu { get; set; }
        public int OdemeTipi { get; set; }
        public string OkcSeriNo { get; set; }
        public string PosKodu { get; set; }
        public string VirmanCariKodu { get; set; }
    }
}
