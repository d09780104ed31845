// The till's files import these namespaces of the library (FormMalzemeler.Layout.cs,
// FormHizliSatisBarkodv3.Designer.cs, FormRestaurantAdisyonMenu.cs) but take no type from
// them; each holds its namespace description so the imports resolve.

namespace ErpEntityLibrary.DTOs
{
    /// <summary>Data transfer objects of the ERP model.</summary>
    internal static class NamespaceDoc
    {
    }
}

namespace ErpEntityLibrary.Entity.UI
{
    /// <summary>Entity views shaped for the screens.</summary>
    internal static class NamespaceDoc
    {
    }
}

namespace ErpEntityLibrary.Entity.Combo
{
    /// <summary>Entity lists shaped for combo boxes.</summary>
    internal static class NamespaceDoc
    {
    }
}

namespace ErpEntityLibrary.Migrations
{
    /// <summary>Schema changes of the ERP model. The database is created from the model.</summary>
    internal static class NamespaceDoc
    {
    }
}
