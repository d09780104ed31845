/*
 * Declares a private nested delegate type with no parameters and no return value for this partial
 * form class.
 */
using DevExpress.XtraEditors;
namespace ObdaRia
{
    public partial class FormCariler : XtraForm
    {
        private delegate void EmptyDelegate();
    }
}
