using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Kutuphanem
{
	/// <summary>
	/// Window placement of a form kept in the registry, per form name, under
	/// HKEY_CURRENT_USER\Software\{yol}\FormAyarlari\{form.Name}.
	/// </summary>
	public static class Utilty
	{
		/// <summary>
		/// Saves the window state and its normal bounds; with altKontroller also the splitter
		/// distance of every SplitContainer on the form, by control name.
		/// </summary>
		public static void FormAyarlariniRegeditteSakla(string yol, Form form, bool altKontroller)
		{
			if (form == null || string.IsNullOrEmpty(form.Name))
			{
				return;
			}
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AnahtarYolu(yol, form)))
			{
				Rectangle sinir = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
				key.SetValue("WindowState", ((int)form.WindowState).ToString());
				key.SetValue("Left", sinir.Left.ToString());
				key.SetValue("Top", sinir.Top.ToString());
				key.SetValue("Width", sinir.Width.ToString());
				key.SetValue("Height", sinir.Height.ToString());
				if (altKontroller)
				{
					foreach (SplitContainer split in SplitContainerlar(form))
					{
						key.SetValue("Splitter_" + split.Name, split.SplitterDistance.ToString());
					}
				}
			}
		}

		/// <summary>
		/// Restores what FormAyarlariniRegeditteSakla saved. Nothing changes when nothing was
		/// saved, and a window that would fall outside every screen keeps its current place.
		/// </summary>
		public static void FormAyarlariniRegedittenGetir(string yol, Form form, bool altKontroller)
		{
			if (form == null || string.IsNullOrEmpty(form.Name))
			{
				return;
			}
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(AnahtarYolu(yol, form), false))
			{
				if (key == null)
				{
					return;
				}
				int left, top, width, height, state;
				if (Oku(key, "Left", out left) && Oku(key, "Top", out top) && Oku(key, "Width", out width) && Oku(key, "Height", out height)
					&& width > 0 && height > 0)
				{
					Rectangle sinir = new Rectangle(left, top, width, height);
					foreach (Screen ekran in Screen.AllScreens)
					{
						if (ekran.WorkingArea.IntersectsWith(sinir))
						{
							form.StartPosition = FormStartPosition.Manual;
							form.Bounds = sinir;
							break;
						}
					}
				}
				if (Oku(key, "WindowState", out state) && state != (int)FormWindowState.Minimized && Enum.IsDefined(typeof(FormWindowState), state))
				{
					form.WindowState = (FormWindowState)state;
				}
				if (altKontroller)
				{
					foreach (SplitContainer split in SplitContainerlar(form))
					{
						int mesafe;
						if (Oku(key, "Splitter_" + split.Name, out mesafe) && mesafe > 0)
						{
							try { split.SplitterDistance = mesafe; } catch (ArgumentException) { }
						}
					}
				}
			}
		}

		private static string AnahtarYolu(string yol, Form form)
		{
			return "Software\\" + (yol ?? string.Empty).Trim('\\') + "\\FormAyarlari\\" + form.Name;
		}

		private static bool Oku(RegistryKey key, string ad, out int deger)
		{
			deger = 0;
			object o = key.GetValue(ad);
			return o != null && int.TryParse(o.ToString(), out deger);
		}

		private static System.Collections.Generic.IEnumerable<SplitContainer> SplitContainerlar(Control ust)
		{
			foreach (Control c in ust.Controls)
			{
				SplitContainer split = c as SplitContainer;
				if (split != null && !string.IsNullOrEmpty(split.Name))
				{
					yield return split;
				}
				foreach (SplitContainer alt in SplitContainerlar(c))
				{
					yield return alt;
				}
			}
		}
	}
}
