// Stand-in for DevExpress.XtraBars.Navigation.TileNavPane / NavButton: a strip of buttons; clicking one raises
// ElementClick with that button as the element.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Navigation
{
    public class NavElement : Component
    {
        public string Name { get; set; }
        public string Caption { get; set; } = "";
        public object Tag { get; set; }
    }

    /// <summary>
    /// NavButton adds no members in this stub, unlike DevExpress's NavButton, which has its own
    /// members such as Alignment and IsMain.
    /// </summary>
    public class NavButton : NavElement { }

    public class NavElementEventArgs : EventArgs
    {
        public NavElementEventArgs(NavElement element) { Element = element; }
        public NavElement Element { get; }
    }
    public delegate void NavElementClickEventHandler(object sender, NavElementEventArgs e);

    public class NavButtonCollection : Collection<NavButton>
    {
        internal event EventHandler Changed;
        public void AddRange(NavButton[] buttons) { foreach (var b in buttons) Add(b); }
        protected override void InsertItem(int index, NavButton item) { base.InsertItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class TileNavPane : FlowLayoutPanel, ISupportInitialize
    {
        public TileNavPane()
        {
            Dock = DockStyle.Top;
            Height = 40;
            WrapContents = false;
            AutoScroll = true;
            Buttons.Changed += (s, e) => Rebuild();
        }
        public NavButtonCollection Buttons { get; } = new NavButtonCollection();
        public event NavElementClickEventHandler ElementClick;

        void Rebuild()
        {
            SuspendLayout();
            while (Controls.Count > 0) Controls[0].Dispose();
            foreach (var nav in Buttons)
            {
                var b = new Button { Text = nav.Caption, AutoSize = true, Height = Height - 8, FlatStyle = FlatStyle.Flat };
                var element = nav;
                b.Click += (s, e) => ElementClick?.Invoke(this, new NavElementEventArgs(element));
                Controls.Add(b);
            }
            ResumeLayout();
        }

        public void BeginInit() { }
        public void EndInit() => Rebuild();
    }
}
