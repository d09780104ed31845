// Stand-in for DevExpress.Utils.Layout.StackPanel: a FlowLayoutPanel that stacks its children.
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

namespace DevExpress.Utils.Layout
{
    public class StackPanel : FlowLayoutPanel
    {
        public StackPanel() { WrapContents = false; }

        // Mono's flow layout gives a column whose children are all anchored left and right the width 0, which leaves them
        // unmapped (the bill's category buttons); a stack places its children one after another at the size they have.
        public override LayoutEngine LayoutEngine { get; } = new StackLayout();

        sealed class StackLayout : LayoutEngine
        {
            public override bool Layout(object container, LayoutEventArgs layoutEventArgs)
            {
                var panel = (StackPanel)container;
                Rectangle area = panel.DisplayRectangle;
                int x = area.Left, y = area.Top;
                foreach (Control c in panel.Controls)
                {
                    if (!c.Visible) continue;
                    c.Location = new Point(x + c.Margin.Left, y + c.Margin.Top);
                    if (panel.FlowDirection == FlowDirection.TopDown) y = c.Bottom + c.Margin.Bottom;
                    else x = c.Right + c.Margin.Right;
                }
                return false;
            }
        }
    }
}
