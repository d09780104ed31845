namespace Kutuphanem
{
	/// <summary>
	/// The settings file the settings form works on (FormMenu.inifile_path, "settings.cfg" beside
	/// the program).
	/// </summary>
	public class IniFile
	{
		public string path;

		public IniFile()
		{
		}
	}
}
