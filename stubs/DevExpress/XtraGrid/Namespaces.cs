// Stand-in for grid namespaces that 004_ObdaRia names in `using` lines only. A namespace reaches other
// assemblies only through a type in it, so each holds the one grid type that lives there.
namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class BandedGridView : Grid.GridView { }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    public class LayoutView : Grid.GridView { }
}

namespace DevExpress.XtraGrid.Views.Layout.ViewInfo
{
    public class LayoutViewHitInfo : Base.ViewInfo.BaseHitInfo { }
}

namespace DevExpress.XtraGrid.Menu
{
    public class GridViewMenu { }
}

namespace DevExpress.XtraGrid.Selection
{
    public class GridSelectionInfo { }
}

namespace DevExpress.XtraGrid.Blending
{
    public class XtraGridBlending { }
}
