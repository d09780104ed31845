/*
 * Maps each row of the KullaniciDizaynOndegerleri table. All five columns are required ints, so
 * unset ones are saved as 0.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("KullaniciDizaynOndegerleri")]
    public partial class KullaniciDizaynOndegerleri
    {
        [Key]
        public int Id { get; set; }
        public int DizaynId { get; set; }
        public int KullId { get; set; }
        public int Modul { get; set; }
        public int Tur { get; set; }
    }
}
