/*
 * Entity for one row of the Ulkeler table, keyed by Id, with string IkiliKod and UlkeAdi columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("Ulkeler")]
    public partial class Ulkeler
    {
        [Key]
        public int Id { get; set; }
        public string IkiliKod { get; set; }
        public string UlkeAdi { get; set; }
    }
}
