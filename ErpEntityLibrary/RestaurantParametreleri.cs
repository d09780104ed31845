/*
 * Maps the RestaurantParametreleri table keyed by Id, holding HTML and CSS text for Masa and Menu
 * as strings.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    [Table("RestaurantParametreleri")]
    public partial class RestaurantParametreleri
    {
        [Key]
        public int Id { get; set; }
        public string AdisyonYazicisi { get; set; }
        public string MasaCss { get; set; }
        public string MasaHtml { get; set; }
        public string MenuCss { get; set; }
        public string MenuHtml { get; set; }
        /// <summary>
        /// TemplateKullanMasa and TemplateKullanMenu are bool?, so each has three states: true,
        /// false and null.
        /// </summary>
        public bool? TemplateKullanMasa { get; set; }
        public bool? TemplateKullanMenu { get; set; }
    }
}
