// Stand-in for DevExpress.XtraTreeList.TreeList: a TreeView built from a flat DataSource, each row a node
// under the row whose KeyFieldName ("ID") equals its ParentFieldName ("ParentID"); rows whose parent is
// RootValue (0), themselves or missing are roots. A node shows its first visible column's value;
// FocusedNode/FocusedNodeChanged follow the selection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public enum LineStyle { None, Percent50, Dark, Solid, Light, Wide, Large }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class FocusedNodeChangedEventArgs : EventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) { OldNode = oldNode; Node = node; }
        public TreeListNode OldNode { get; }
        public TreeListNode Node { get; }
    }

    public class TreeListAppearanceCollection
    {
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
    }

    public class TreeListOptionsBehavior
    {
        /// <summary>
        /// Neither option is read by this stub, so nodes can never be edited, unlike DevExpress,
        /// where Editable lets the user edit cells.
        /// </summary>
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class TreeListOptionsView
    {
        readonly TreeList owner;
        internal TreeListOptionsView(TreeList owner) { this.owner = owner; }
        public bool ShowAutoFilterRow { get; set; }
        /// <summary>
        /// The getter answers Percent50 for every style but None, so the style set is not kept,
        /// unlike DevExpress, which returns the value it was given.
        /// </summary>
        public LineStyle TreeLineStyle { get => owner.ShowLines ? LineStyle.Percent50 : LineStyle.None; set => owner.ShowLines = owner.ShowRootLines = value != LineStyle.None; }
    }

    public class TreeList : TreeView, ISupportInitialize
    {
        object dataSource;
        TreeListNode focused;
        bool loading;

        public TreeList()
        {
            HideSelection = false;
            FullRowSelect = true;
            OptionsView = new TreeListOptionsView(this);
            Columns = new TreeListColumnCollection();
        }

        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsView OptionsView { get; }
        public TreeListColumnCollection Columns { get; }
        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";
        /// <summary>
        /// This is a fixed constant here, whereas DevExpress TreeList has RootValue as a property
        /// that can be set.
        /// </summary>
        const int RootValue = 0;

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;

        public object DataSource
        {
            get => dataSource;
            set { dataSource = value; Reload(); }
        }

        public TreeListNode FocusedNode
        {
            get => focused;
            set { SelectedNode = value; if (value == null) SetFocused(null); }
        }

        public TreeListNode GetNodeByVisibleIndex(int index)
        {
            TreeNode n = Nodes.Count > 0 ? Nodes[0] : null;
            for (int i = 0; n != null && i < index; i++) n = n.NextVisibleNode;
            return n as TreeListNode;
        }

        public void BeginInit() { }
        public void EndInit() => Reload();

        internal void Reload()
        {
            loading = true;
            BeginUpdate();
            try
            {
                Nodes.Clear();
                focused = null;
                var list = dataSource == null ? null : ListBindingHelper.GetList(dataSource) as IList;
                if (list == null) return;
                var props = ListBindingHelper.GetListItemProperties(list);
                PropertyDescriptor key = props.Find(KeyFieldName, true), parent = props.Find(ParentFieldName, true);
                // Only the first visible column's value becomes the node text, and Width and
                // Caption go unused, unlike DevExpress, which shows each visible column as a cell.
                string textField = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).Select(c => c.FieldName).FirstOrDefault();
                PropertyDescriptor text = textField == null ? null : props.Find(textField, true);
                var nodes = new List<TreeListNode>();
                var byKey = new Dictionary<object, TreeListNode>();
                foreach (object row in list)
                {
                    var n = new TreeListNode(row, props) { Text = Convert.ToString(text?.GetValue(row) ?? row) };
                    nodes.Add(n);
                    object k = key?.GetValue(row);
                    if (k != null && !(k is DBNull) && !byKey.ContainsKey(k)) byKey[k] = n;
                }
                foreach (var n in nodes)
                {
                    object p = parent?.GetValue(n.Row);
                    bool root = p == null || p is DBNull || Equals(p, RootValue) || !byKey.TryGetValue(p, out var pn) || pn == n || IsBelow(pn, n);
                    if (root) Nodes.Add(n); else byKey[p].Nodes.Add(n);
                }
            }
            finally { EndUpdate(); loading = false; }
            SetFocused(SelectedNode as TreeListNode);
        }

        static bool IsBelow(TreeNode node, TreeNode ancestor)
        {
            for (var n = node; n != null; n = n.Parent) if (n == ancestor) return true;
            return false;
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (!loading) SetFocused(e.Node as TreeListNode);
        }

        void SetFocused(TreeListNode node)
        {
            if (node == focused) return;
            var old = focused;
            focused = node;
            // Only the FocusedRow colours are applied. FocusedCell and SelectedRow are kept but
            // never used here, unlike DevExpress, which paints with them.
            var app = Appearance.FocusedRow;
            if (old != null) { old.ForeColor = ForeColor; old.BackColor = BackColor; }
            if (node != null)
            {
                if (app.Options.UseForeColor) node.ForeColor = app.ForeColor;
                if (app.Options.UseBackColor) node.BackColor = app.BackColor;
            }
            FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, node));
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode : TreeNode
    {
        readonly PropertyDescriptorCollection props;
        internal TreeListNode(object row, PropertyDescriptorCollection props) { Row = row; this.props = props; }
        internal object Row { get; }
        public object GetValue(string fieldName) => props.Find(fieldName, true)?.GetValue(Row);
        public object GetValue(Columns.TreeListColumn column) => GetValue(column.FieldName);
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        int visibleIndex = -1;
        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; } = "";
        public int Width { get; set; } = 75;
        public bool Visible { get => visibleIndex >= 0; set => visibleIndex = value ? Math.Max(visibleIndex, 0) : -1; }
        public int VisibleIndex { get => visibleIndex; set => visibleIndex = value < 0 ? -1 : value; }
    }

    public class TreeListColumnCollection : System.Collections.ObjectModel.Collection<TreeListColumn>
    {
        public void AddRange(TreeListColumn[] columns) { foreach (var c in columns) Add(c); }
    }
}

namespace DevExpress.XtraTreeList.Data
{
    // Namespace named by a `using` in the callers; this is the one tree-list type placed in it.
    public class TreeListData { }
}

namespace DevExpress.XtraTreeList.StyleFormatConditions
{
    // Namespace named by a `using` in the callers; this is the one tree-list type placed in it.
    public class StyleFormatCondition { }
}
