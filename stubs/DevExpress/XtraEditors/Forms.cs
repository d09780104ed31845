// Stand-in for DevExpress.XtraEditors.XtraForm / XtraUserControl: WinForms Form/UserControl with the
// DevExpress icon and look-and-feel options.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraEditors
{
    public class FormIconOptions
    {
        readonly Form form;
        public FormIconOptions(Form form) { this.form = form; }
        public Icon Icon { get => form.Icon; set => form.Icon = value; }
        /// <summary>
        /// Image and SvgImage are only stored in this stub, while in DevExpress they set the icon
        /// that the form shows.
        /// </summary>
        public Image Image { get; set; }
        public Utils.Svg.SvgImage SvgImage { get; set; }
    }

    public class XtraForm : Form
    {
        public XtraForm() { IconOptions = new FormIconOptions(this); }
        public FormIconOptions IconOptions { get; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class XtraUserControl : UserControl
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }
}

namespace DevExpress.XtraBars
{
    public class FormAssistant : System.ComponentModel.Component
    {
        public FormAssistant() { }
        public FormAssistant(System.ComponentModel.IContainer container) { container.Add(this); }
        public Form ParentForm { get; set; }
    }
}

namespace DevExpress.XtraEditors
{
    // A tile of a tile control; 004 only declares one.
    public class TileItem : System.ComponentModel.Component { }
}
