using Microsoft.Win32;

namespace Kutuphanem
{
	/// <summary>
	/// Per-user settings kept in the registry under HKEY_CURRENT_USER (Mono keeps the same keys in
	/// its own registry store under the user's home folder, so they survive a restart there too).
	/// </summary>
	public static class regeditislem
	{
		/// <summary>
		/// Returns the stored text, or an empty string when the key or the value does not exist (so that
		/// Convert.ToInt32 on a missing value throws and its caller keeps the designer's value).
		/// </summary>
		public static string reg_oku(string anahtar, string deger_adi)
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(anahtar, false))
			{
				if (key == null)
				{
					return string.Empty;
				}
				object deger = key.GetValue(deger_adi);
				return deger == null ? string.Empty : deger.ToString();
			}
		}

		/// <summary>
		/// Creates the key when missing and stores the value as a string.
		/// </summary>
		public static void reg_yaz(string anahtar, string deger_adi, string deger)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(anahtar))
			{
				key.SetValue(deger_adi, deger ?? string.Empty, RegistryValueKind.String);
			}
		}
	}
}
