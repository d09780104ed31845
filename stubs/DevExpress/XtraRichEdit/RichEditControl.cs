// Stand-in for DevExpress.XtraRichEdit.RichEditControl, written from Ayarlar/FormTemplateEditor: a multi-line text box
// that holds the HTML/CSS text the code sets and reads (Text) and shows it as plain text.
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraRichEdit
{
    public enum RichEditViewType { PrintLayout, Draft, Simple }
    public enum DocumentLayoutUnit { Document, Twip, Pixel, Point }

    public class RichEditAppearance
    {
        public AppearanceObject Text { get; } = new AppearanceObject();
    }

    public class RichEditControl : TextBox
    {
        public RichEditControl()
        {
            Multiline = true;
            AcceptsTab = true;
            AcceptsReturn = true;
            WordWrap = false;
            ScrollBars = ScrollBars.Both;
            Appearance.Text.Changed += (s, e) => Appearance.Text.ApplyTo(this);
        }

        public RichEditAppearance Appearance { get; } = new RichEditAppearance();
        public RichEditViewType ActiveViewType { get; set; }
        public DocumentLayoutUnit LayoutUnit { get; set; }
    }
}

namespace DevExpress.XtraRichEdit.API.Native { public static class NamespaceStandIn { } }
namespace DevExpress.XtraRichEdit.Import.Html { public static class NamespaceStandIn { } }
namespace DevExpress.XtraRichEdit.Layout { public static class NamespaceStandIn { } }
