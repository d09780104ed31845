using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    /// <summary>
    /// Materials assigned to a warehouse; the price screen reads it by SQL
    /// (dbo.MalzemeAmbarParametreleri).
    /// </summary>
    [Table("MalzemeAmbarParametreleri")]
    public partial class MalzemeAmbarParametreleri
    {
        [Key]
        public int Id { get; set; }
        public int MalzemeId { get; set; }
        public int AmbarId { get; set; }
    }
}
