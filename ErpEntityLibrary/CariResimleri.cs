/*
 * Maps each row of the CariResimleri table. Its two varbinary(max) columns are read together
 * whenever a row is loaded.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("CariResimleri")]
    public partial class CariResimleri
    {
        [Key]
        public int Id { get; set; }
        public int CariId { get; set; }
        public byte[] img1 { get; set; }
        public byte[] img2 { get; set; }
    }
}
