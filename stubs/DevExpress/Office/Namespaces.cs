// Stand-in for the DevExpress Office (rich-text engine) namespaces that 004 imports and uses nothing from:
// a type in each makes the namespace exist.
namespace DevExpress.Office.Drawing { public static class NamespaceStandIn { } }
namespace DevExpress.Office.Layout { public static class NamespaceStandIn { } }
