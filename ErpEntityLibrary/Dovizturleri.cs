/*
 * Maps each row of the Dovizturleri table.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("Dovizturleri")]
    public partial class Dovizturleri
    {
        /// <summary>
        /// Because of DatabaseGeneratedOption.None, the caller supplies the key. Adding a second
        /// row with the same value fails on the primary key.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int DovizTuru { get; set; }
        public string Aciklama { get; set; }
        /// <summary>
        /// The name contains the dotless ı, so raw SQL must spell the column the same way.
        /// </summary>
        public string MerkezBankasıKodu { get; set; }
    }
}
