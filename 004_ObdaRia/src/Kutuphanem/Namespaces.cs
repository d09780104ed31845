// Namespaces of the helper library that the forms import but take no type from.
namespace Kutuphanem
{
	/// <summary>Named by an import alias only (FormRestaurantAdisyonYeni.AltKategoriler.cs).</summary>
	public static class JsonConverter
	{
	}
}

namespace Kutuphanem.Extensions { }
namespace Kutuphanem.Services { }
namespace Kutuphanem.Araclar { }
namespace Kutuphanem.Model { }
namespace Kutuphanem.WinApp { }
namespace Kutuphanem.Windows.WinForms { }
namespace Kütüphanem { }
namespace FirmaBilgileri.Kutuphanem { }
