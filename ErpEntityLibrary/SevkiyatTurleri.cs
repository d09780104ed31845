/*
 * Maps the SevkiyatTurleri table; the class holds only its Id primary key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("SevkiyatTurleri")]
    public partial class SevkiyatTurleri
    {
        [Key]
        public int Id { get; set; }
    }
}
