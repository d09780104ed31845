/*
 * Maps the MalzemeResimleri table keyed by Id; img1 and img2 are byte arrays kept in the row and
 * null until set.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("MalzemeResimleri")]
    public partial class MalzemeResimleri
    {
        [Key]
        public int Id { get; set; }
        public int MalzemeId { get; set; }
        public byte[] img1 { get; set; }
        public byte[] img2 { get; set; }
    }
}
