/*
 * Maps each row of the EAdisyon table. TarihSaat is required, while IssueDate may be NULL.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("EAdisyon")]
    public partial class EAdisyon
    {
        [Key]
        public int Id { get; set; }
        public string AliciUnvani { get; set; }
        public string AliciVkno { get; set; }
        public string DurumYazi { get; set; }
        public DateTime? IssueDate { get; set; }
        public string No { get; set; }
        public string ProfileID { get; set; }
        public DateTime TarihSaat { get; set; }
        public string TypeCode { get; set; }
        public string UUID { get; set; }
        /// <summary>
        /// A required flag, false on a new row until the code sets it.
        /// </summary>
        public bool Yazdirildi { get; set; }
    }
}
