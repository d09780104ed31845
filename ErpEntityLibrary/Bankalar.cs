using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("Bankalar")]
    public partial class Bankalar
    {
        [Key]
        public int ID { get; set; }
        public string Adi { get; set; }
        public string SirketKodu { get; set; }
    }
}
