/*
 * Maps the OzelRehber table keyed by Id, with RehberAdi and SirketKodu as string columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("OzelRehber")]
    public partial class OzelRehber
    {
        [Key]
        public int Id { get; set; }
        public string RehberAdi { get; set; }
        public string SirketKodu { get; set; }
    }
}
