// Stand-in for DevExpress.XtraEditors.SplitContainerControl: a WinForms SplitContainer whose Panel1/Panel2 are
// SplitGroupPanels, with SplitterPosition (size of the fixed panel), Horizontal, PanelVisibility and Collapsed.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public enum SplitFixedPanel { None, Panel1, Panel2 }
    public enum SplitPanelVisibility { Both, Panel1, Panel2 }
    public enum SplitCollapsePanel { None, Panel1, Panel2 }

    public class SplitGroupPanel : Panel, ISupportInitialize
    {
        readonly SplitContainerControl owner;
        readonly bool first;
        internal SplitGroupPanel(SplitContainerControl owner, bool first) { this.owner = owner; this.first = first; Dock = DockStyle.Fill; }
        public void BeginInit() { }
        public void EndInit() { }
        public int MinSize
        {
            get => first ? owner.Panel1MinSize : owner.Panel2MinSize;
            set { try { if (first) owner.Panel1MinSize = value; else owner.Panel2MinSize = value; } catch (InvalidOperationException) { } }
        }
    }

    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
        int position = -1;
        SplitFixedPanel fixedPanel = SplitFixedPanel.Panel1;
        SplitPanelVisibility visibility;
        SplitCollapsePanel collapsePanel;
        bool collapsed, applying;

        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel(this, true);
            Panel2 = new SplitGroupPanel(this, false);
            base.Panel1.Controls.Add(Panel1);
            base.Panel2.Controls.Add(Panel2);
            base.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            SplitterMoved += OnSplitterMovedByUser;
        }

        public new SplitGroupPanel Panel1 { get; }
        public new SplitGroupPanel Panel2 { get; }

        public bool Horizontal
        {
            get => Orientation == Orientation.Vertical;
            set => Orientation = value ? Orientation.Vertical : Orientation.Horizontal;
        }

        public new SplitFixedPanel FixedPanel
        {
            get => fixedPanel;
            set { fixedPanel = value; base.FixedPanel = (FixedPanel)(int)value; ApplyPosition(); }
        }

        public int SplitterPosition
        {
            // Until a position has been set, this returns SplitterDistance, which is Panel1's size
            // even when Panel2 is the fixed panel. In DevExpress, SplitterPosition measures the
            // fixed panel.
            get => position >= 0 ? position : SplitterDistance;
            set { position = value; ApplyPosition(); }
        }

        public SplitPanelVisibility PanelVisibility
        {
            get => visibility;
            set { visibility = value; ApplyVisibility(); }
        }

        public SplitCollapsePanel CollapsePanel { get => collapsePanel; set { collapsePanel = value; ApplyVisibility(); } }
        public bool Collapsed { get => collapsed; set { collapsed = value; ApplyVisibility(); } }

        void ApplyVisibility()
        {
            bool hide1 = visibility == SplitPanelVisibility.Panel2 || (collapsed && collapsePanel == SplitCollapsePanel.Panel1);
            bool hide2 = visibility == SplitPanelVisibility.Panel1 || (collapsed && collapsePanel == SplitCollapsePanel.Panel2);
            Panel1Collapsed = hide1;
            Panel2Collapsed = hide2 && !hide1;
        }

        void ApplyPosition()
        {
            if (position < 0 || applying) return;
            int total = Orientation == Orientation.Vertical ? Width : Height;
            int distance = fixedPanel == SplitFixedPanel.Panel2 ? total - position - SplitterWidth : position;
            distance = Math.Max(Panel1MinSize, Math.Min(distance, total - Panel2MinSize - SplitterWidth));
            if (distance <= 0) return;
            applying = true;
            try { SplitterDistance = distance; } catch (Exception) { } finally { applying = false; }
        }

        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); if (!IsHandleCreated) ApplyPosition(); }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); ApplyPosition(); }

        void OnSplitterMovedByUser(object sender, SplitterEventArgs e)
        {
            if (applying || position < 0) return;
            int total = Orientation == Orientation.Vertical ? Width : Height;
            position = fixedPanel == SplitFixedPanel.Panel2 ? total - SplitterDistance - SplitterWidth : SplitterDistance;
        }

        public void BeginInit() { }
        public void EndInit() => ApplyPosition();
    }
}
