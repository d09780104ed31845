// Stand-in for DevExpress.XtraBars.Ribbon: RibbonForm, RibbonControl (pages as tabs, groups as captioned
// panels of item buttons), RibbonPage/RibbonPageGroup and RibbonStatusBar.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, Office2019, TabletOffice, OfficeUniversal, MacOffice }

    public class RibbonForm : XtraForm
    {
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
    }

    public class RibbonPageGroup : Component
    {
        string text = "";
        bool visible = true;
        public RibbonPageGroup() { ItemLinks.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty); }
        internal event EventHandler Changed;
        public string Name { get; set; }
        public string Text { get => text; set { text = value ?? ""; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool Visible { get => visible; set { visible = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    /// <summary>
    /// Only inserts raise Changed in this stub, so a group or page removed from its collection
    /// stays on screen until some other change rebuilds the tabs; DevExpress's ribbon drops a
    /// removed group or page from view.
    /// </summary>
    public class RibbonPageGroupCollection : Collection<RibbonPageGroup>
    {
        internal event EventHandler Changed;
        public void AddRange(RibbonPageGroup[] groups) { foreach (var g in groups) Add(g); }
        protected override void InsertItem(int index, RibbonPageGroup item)
        {
            base.InsertItem(index, item);
            item.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty);
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RibbonPage : Component
    {
        string text = "";
        bool visible = true;
        public RibbonPage() { Groups.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty); }
        internal event EventHandler Changed;
        public string Name { get; set; }
        public string Text { get => text; set { text = value ?? ""; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool Visible { get => visible; set { visible = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public RibbonPageGroupCollection Groups { get; } = new RibbonPageGroupCollection();
    }

    public class RibbonPageCollection : Collection<RibbonPage>
    {
        internal event EventHandler Changed;
        public void AddRange(RibbonPage[] pages) { foreach (var p in pages) Add(p); }
        protected override void InsertItem(int index, RibbonPage item)
        {
            base.InsertItem(index, item);
            item.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty);
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RibbonBarItems : Collection<BarItem>
    {
        public void AddRange(BarItem[] items) { foreach (var i in items) if (!Contains(i)) Add(i); }
    }

    public class RibbonImageOptions
    {
        public Image Image { get; set; }
        public Padding ImagePadding { get; set; }
    }

    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; }
    }

    public class RibbonControl : Control, ISupportInitialize
    {
        const int ExpandedHeight = 150, TabHeight = 28;
        readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        bool minimized, popupOpen, rebuildPending, initializing;

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Height = ExpandedHeight;
            Controls.Add(tabs);
            Pages.Changed += (s, e) => ScheduleRebuild();
            Items.Add(ExpandCollapseItem);
            tabs.MouseClick += (s, e) => { if (minimized) { popupOpen = !popupOpen; UpdateHeight(); } };
        }

        public RibbonBarItems Items { get; } = new RibbonBarItems();
        public RibbonPageCollection Pages { get; } = new RibbonPageCollection();
        public BarButtonItem ExpandCollapseItem { get; } = new BarButtonItem { Visibility = BarItemVisibility.Never };
        public RibbonImageOptions EmptyAreaImageOptions { get; } = new RibbonImageOptions();
        public RibbonImageOptions ApplicationButtonImageOptions { get; } = new RibbonImageOptions();
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
        public string LayoutVersion { get; set; }
        public int MaxItemId { get; set; }
        public int OptionsMenuMinWidth { get; set; }
        /// <summary>
        /// RibbonStyle, ShowApplicationButton and the two image options are only stored in this
        /// stub, which draws no application button and no styled ribbon; in DevExpress they set the
        /// ribbon's look and whether the application button shows.
        /// </summary>
        public RibbonControlStyle RibbonStyle { get; set; }
        public DefaultBoolean ShowApplicationButton { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        /// <summary>
        /// Private in this stub, where it serves only to reselect the same page's tab after Rebuild
        /// replaces all tabs; DevExpress's RibbonControl exposes SelectedPage publicly.
        /// </summary>
        RibbonPage SelectedPage
        {
            get => tabs.SelectedTab?.Tag as RibbonPage;
            set { var t = tabs.TabPages.Cast<TabPage>().FirstOrDefault(p => p.Tag == value); if (t != null) tabs.SelectedTab = t; }
        }

        public bool Minimized
        {
            get => minimized;
            set { minimized = value; popupOpen = false; UpdateHeight(); }
        }

        void UpdateHeight() => Height = minimized && !popupOpen ? TabHeight : ExpandedHeight;

        void ScheduleRebuild()
        {
            if (initializing) return;
            if (!IsHandleCreated) { rebuildPending = true; return; }
            if (rebuildPending) return;
            rebuildPending = true;
            BeginInvoke(new Action(Rebuild));
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Rebuild();
        }

        void Rebuild()
        {
            rebuildPending = false;
            var selected = SelectedPage;
            tabs.SuspendLayout();
            foreach (TabPage old in tabs.TabPages.Cast<TabPage>().ToList()) { tabs.TabPages.Remove(old); old.Dispose(); }
            foreach (var page in Pages.Where(p => p.Visible))
            {
                var tab = new TabPage(page.Text) { Tag = page, UseVisualStyleBackColor = true };
                var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
                foreach (var group in page.Groups.Where(g => g.Visible))
                    flow.Controls.Add(GroupPanel(group));
                tab.Controls.Add(flow);
                tabs.TabPages.Add(tab);
            }
            tabs.ResumeLayout();
            if (selected != null) SelectedPage = selected;
        }

        Control GroupPanel(RibbonPageGroup group)
        {
            var panel = new Panel { Height = ExpandedHeight - TabHeight - 12, Margin = new Padding(2, 2, 6, 2) };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, Margin = Padding.Empty };
            foreach (var link in group.ItemLinks)
            {
                var b = new BarItemButton(link, true);
                b.Click += (s, e) => { if (minimized && popupOpen) { popupOpen = false; UpdateHeight(); } };
                buttons.Controls.Add(b);
            }
            var caption = new Label { Text = group.Text, Dock = DockStyle.Bottom, Height = 18, TextAlign = ContentAlignment.MiddleCenter, ForeColor = SystemColors.GrayText };
            panel.Controls.Add(buttons);
            panel.Controls.Add(caption);
            buttons.Layout += (s, e) => panel.Width = Math.Max(caption.PreferredWidth + 8, buttons.Controls.Cast<Control>().Where(c => c.Visible).Sum(c => c.Width + c.Margin.Horizontal) + 8);
            panel.Paint += (s, e) => e.Graphics.DrawLine(SystemPens.ControlDark, panel.Width - 1, 4, panel.Width - 1, panel.Height - 4);
            return panel;
        }

        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; ScheduleRebuild(); }
    }

    public class RibbonStatusBar : FlowLayoutPanel
    {
        public RibbonStatusBar()
        {
            Dock = DockStyle.Bottom;
            Height = 32;
            WrapContents = false;
            BackColor = SystemColors.ControlLight;
            ItemLinks.Changed += (s, e) => Rebuild();
        }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public RibbonControl Ribbon { get; set; }

        void Rebuild()
        {
            foreach (Control c in Controls.Cast<Control>().ToList()) c.Dispose();
            foreach (var link in ItemLinks) Controls.Add(new BarItemButton(link, false));
        }
    }
}
