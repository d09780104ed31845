// Stand-in for DevExpress.XtraNavBar: a side panel listing each group's caption and its item links;
// clicking a link raises the item's LinkClicked.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraNavBar
{
    public class NavBarImageOptions
    {
        public int SmallImageIndex { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
        public Image SmallImage { get; set; }
        public Image LargeImage { get; set; }
        public Utils.Svg.SvgImage SvgImage { get; set; }
    }

    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }
        public NavBarItemLink Link { get; }
    }
    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    public class NavBarItem : Component
    {
        public event NavBarLinkEventHandler LinkClicked;
        public string Name { get; set; }
        public string Caption { get; set; } = "";
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public NavBarImageOptions ImageOptions { get; } = new NavBarImageOptions();
        /// <summary>
        /// A disabled item's link still shows as an active link, and its click is silently dropped
        /// here. DevExpress draws a disabled item greyed out.
        /// </summary>
        internal void OnLinkClicked(NavBarItemLink link) { if (Enabled) LinkClicked?.Invoke(this, new NavBarLinkEventArgs(link)); }
    }

    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem item) { Item = item; }
        public NavBarItem Item { get; }
        public string Caption => Item.Caption;
    }

    public class NavBarItemLinkCollection : Collection<NavBarItemLink>
    {
        public void AddRange(NavBarItemLink[] links) { foreach (var l in links) Add(l); }
        public NavBarItemLink Add(NavBarItem item) { var link = new NavBarItemLink(item); Add(link); return link; }
    }

    public class NavBarGroup : Component
    {
        public string Name { get; set; }
        public string Caption { get; set; } = "";
        public bool Expanded { get; set; }
        public NavBarItemLinkCollection ItemLinks { get; } = new NavBarItemLinkCollection();
    }

    public class NavBarGroupCollection : Collection<NavBarGroup>
    {
        public void AddRange(NavBarGroup[] groups) { foreach (var g in groups) Add(g); }
    }

    public class NavItemCollection : Collection<NavBarItem>
    {
        public void AddRange(NavBarItem[] items) { foreach (var i in items) Add(i); }
    }

    public class NavPaneOptions
    {
        public int ExpandedWidth { get; set; }
    }

    public class NavBarControl : FlowLayoutPanel, ISupportInitialize
    {
        public NavBarControl() { FlowDirection = FlowDirection.TopDown; WrapContents = false; AutoScroll = true; BackColor = SystemColors.Window; BorderStyle = BorderStyle.FixedSingle; }
        public NavBarGroupCollection Groups { get; } = new NavBarGroupCollection();
        public NavItemCollection Items { get; } = new NavItemCollection();
        public NavBarGroup ActiveGroup { get; set; }
        public ImageList SmallImages { get; set; }
        public ImageList LargeImages { get; set; }
        public NavPaneOptions OptionsNavPane { get; } = new NavPaneOptions();
        public bool StoreDefaultPaintStyleName { get; set; }

        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); Rebuild(); }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            foreach (Control c in Controls) if (!(c is LinkLabel)) c.Width = ClientSize.Width - 8;
        }

        /// <summary>
        /// Every group is listed with all its visible links, whatever Expanded or ActiveGroup say,
        /// and no item images are drawn. In DevExpress, a collapsed group hides its links and items
        /// show their images.
        /// </summary>
        void Rebuild()
        {
            foreach (Control c in Controls.Cast<Control>().ToList()) c.Dispose();
            foreach (var group in Groups)
            {
                Controls.Add(new Label { Text = group.Caption, AutoSize = false, Width = ClientSize.Width - 8, Height = 24, TextAlign = ContentAlignment.MiddleLeft, Font = new Font(Font, FontStyle.Bold), BackColor = SystemColors.Control });
                foreach (var link in group.ItemLinks.Where(l => l.Item.Visible))
                {
                    var item = link.Item;
                    var label = new LinkLabel { Text = item.Caption, AutoSize = true, Margin = new Padding(20, 6, 3, 6) };
                    var l = link;
                    label.LinkClicked += (s, e) => l.Item.OnLinkClicked(l);
                    Controls.Add(label);
                }
            }
        }

        public void BeginInit() { }
        public void EndInit() { if (IsHandleCreated) Rebuild(); }
    }
}
