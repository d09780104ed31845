// Stand-in for DevExpress.XtraLayout: a panel that places each LayoutControlItem's control at the item's
// location, with the item's caption as a label in front of it (TextSize wide).
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraLayout
{
    public class BaseLayoutItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public string Text { get; set; } = "";
        public bool TextVisible { get; set; } = true;
        public Size TextSize { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public bool AllowHotTrack { get; set; } = true;
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
    }

    public class EmptySpaceItem : BaseLayoutItem { }

    public class LayoutGroupItemCollection : Collection<BaseLayoutItem>
    {
        public void AddRange(BaseLayoutItem[] items) { foreach (var i in items) Add(i); }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public LayoutGroupItemCollection Items { get; } = new LayoutGroupItemCollection();
        /// <summary>
        /// These two settings are only stored here. No group border is drawn and the indent stays
        /// fixed, unlike the real group.
        /// </summary>
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool GroupBordersVisible { get; set; } = true;
    }

    public class LayoutControl : Panel, ISupportInitialize
    {
        const int Indent = 10;
        public LayoutControlGroup Root { get; set; } = new LayoutControlGroup();

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (Root == null) return;
            // Only the root's own items are placed. Items inside a nested LayoutControlGroup get
            // no bounds here, unlike the real control, which lays out nested groups as well.
            foreach (var item in Root.Items)
            {
                if (!(item is LayoutControlItem li) || li.Control == null) continue;
                bool caption = li.TextVisible && !string.IsNullOrEmpty(li.Text);
                int textWidth = caption ? li.TextSize.Width + 5 : 0;
                var origin = new Point(item.Location.X + Indent, item.Location.Y + Indent);
                li.Control.Bounds = new Rectangle(origin.X + textWidth + 2, origin.Y + 2, item.Size.Width - textWidth - 4, item.Size.Height - 4);
                if (caption) CaptionLabel(li).Bounds = new Rectangle(origin.X + 2, origin.Y + 4, textWidth, li.TextSize.Height + 4);
            }
        }

        Label CaptionLabel(LayoutControlItem item)
        {
            string name = "caption_" + item.Name;
            if (Controls[name] is Label existing) { existing.Text = item.Text; return existing; }
            var label = new Label { Name = name, Text = item.Text, AutoSize = false };
            Controls.Add(label);
            return label;
        }

        public void BeginInit() { }
        public void EndInit() => PerformLayout();
    }
}
