/*
 * Maps each row of the KullaniciRehberGorunum table. LayoutStream is a varbinary(max) column, and
 * Versiyon is free text stored beside it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("KullaniciRehberGorunum")]
    public partial class KullaniciRehberGorunum
    {
        [Key]
        public int Id { get; set; }
        public string FormName { get; set; }
        public string GridName { get; set; }
        public int KullaniciId { get; set; }
        public byte[] LayoutStream { get; set; }
        public string Versiyon { get; set; }
    }
}
