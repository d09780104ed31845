// Stand-in for DevExpress.Utils.Extensions.ControlExtensions: AddControl, called on a control's
// Controls collection (Restaurant/FormRestaurantAdisyonMenu) and on a container control
// (Restaurant/FormRestaurantAdisyonYeni); both add the child to the container.
using System.Windows.Forms;

namespace DevExpress.Utils.Extensions
{
    public static class ControlExtensions
    {
        public static void AddControl(this Control.ControlCollection controls, Control control)
        {
            controls.Add(control);
        }

        public static void AddControl(this Control container, Control control)
        {
            container.Controls.Add(control);
        }
    }
}
