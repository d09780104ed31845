// Stand-in for DevExpress.XtraBars bar items: BarItem/BarButtonItem with caption, images, appearance and
// visibility; ItemClick is raised when the item's on-screen button (ribbon or status bar) is clicked.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public class BarItemImageOptions
    {
        public Image Image { get; set; }
        public Image LargeImage { get; set; }
        public Utils.Svg.SvgImage SvgImage { get; set; }
    }

    /// <summary>
    /// Only the Normal state is kept in this stub; DevExpress's BarItemAppearances also has
    /// Hovered, Pressed and Disabled appearances.
    /// </summary>
    public class BarItemAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItem : Component
    {
        string caption = "";
        BarItemVisibility visibility;
        bool enabled = true;

        public BarItem() { ItemAppearance.Normal.Changed += (s, e) => OnChanged(); }
        public event ItemClickEventHandler ItemClick;
        internal event EventHandler Changed;
        void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        public string Name { get; set; }
        public int Id { get; set; }
        public object Tag { get; set; }
        public string Caption { get => caption; set { caption = value ?? ""; OnChanged(); } }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; OnChanged(); } }
        public bool Enabled { get => enabled; set { enabled = value; OnChanged(); } }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public BarItemAppearances ItemAppearance { get; } = new BarItemAppearances();
        public bool Visible => visibility != BarItemVisibility.Never && visibility != BarItemVisibility.OnlyInCustomizing;

        public void PerformClick() => PerformClick(null);
        internal void PerformClick(BarItemLink link) { if (enabled) ItemClick?.Invoke(this, new ItemClickEventArgs(this, link)); }
    }

    public class BarButtonItem : BarItem { }

    public class BarItemLink
    {
        internal BarItemLink(BarItem item) { Item = item; }
        public BarItem Item { get; }
        public string Caption => Item.Caption;
    }

    public class BarItemLinkCollection : Collection<BarItemLink>
    {
        internal event EventHandler Changed;
        public BarItemLink Add(BarItem item) { var link = new BarItemLink(item); Add(link); return link; }
        protected override void InsertItem(int index, BarItemLink item) { base.InsertItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(this, EventArgs.Empty); }
    }

    // The on-screen button of one item link; follows the item's caption, visibility and appearance.
    internal class BarItemButton : Button
    {
        readonly BarItemLink link;
        readonly bool large;

        public BarItemButton(BarItemLink link, bool large)
        {
            this.link = link;
            this.large = large;
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Margin = new Padding(2);
            if (large) { TextImageRelation = TextImageRelation.ImageAboveText; MinimumSize = new Size(64, 78); }
            link.Item.Changed += ItemChanged;
            ItemChanged(null, EventArgs.Empty);
        }

        void ItemChanged(object sender, EventArgs e)
        {
            if (IsDisposed) return;
            if (InvokeRequired) { BeginInvoke(new EventHandler(ItemChanged), sender, e); return; }
            var item = link.Item;
            Text = item.Caption;
            Visible = item.Visible;
            Enabled = item.Enabled;
            Image = large ? item.ImageOptions.LargeImage ?? item.ImageOptions.Image : item.ImageOptions.Image;
            var a = item.ItemAppearance.Normal;
            ForeColor = a.ForeColor.IsEmpty ? SystemColors.ControlText : a.ForeColor;
            BackColor = a.BackColor.IsEmpty ? Color.Transparent : a.BackColor;
            if (a.Font != null) Font = a.Font;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            link.Item.PerformClick(link);
        }

        protected override void Dispose(bool disposing)
        {
            link.Item.Changed -= ItemChanged;
            base.Dispose(disposing);
        }
    }
}
