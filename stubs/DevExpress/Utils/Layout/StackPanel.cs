// Stand-in for DevExpress.Utils.Layout.StackPanel: a FlowLayoutPanel that stacks its children.
using System.Windows.Forms;

namespace DevExpress.Utils.Layout
{
    public class StackPanel : FlowLayoutPanel
    {
        public StackPanel() { WrapContents = false; }
    }
}
