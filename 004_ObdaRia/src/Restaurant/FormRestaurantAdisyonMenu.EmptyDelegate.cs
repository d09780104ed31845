/*
 * Declares a private delegate type, nested in the partial FormRestaurantAdisyonMenu form, that
 * matches methods taking no parameters and returning nothing.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ErpEntityLibrary;
using Kutuphanem;
using System.Data.Entity;
using System.Windows.Forms;

namespace ObdaRia.Restaurant
{
    public partial class FormRestaurantAdisyonMenu : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Being private and nested, this type can be used only by code in the parts of
        /// FormRestaurantAdisyonMenu.
        /// </summary>
        private delegate void EmptyDelegate();
    }
}
