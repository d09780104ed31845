using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace ObdaRia
{
	/// <summary>
	/// Sends text to a printer unchanged (no driver formatting), e.g. the ESC p drawer kick.
	/// Characters are sent as single ANSI bytes; one outside 0..255 goes as '?'. On Windows the
	/// bytes go through the spooler (winspool, RAW data type); elsewhere to the CUPS queue of that
	/// name with "lp -o raw". A failure throws, and the callers report it.
	/// </summary>
	internal static class RawPrinterHelper
	{
		public static void SendStringToPrinter(string szPrinterName, string szString)
		{
			string metin = szString ?? string.Empty;
			byte[] bytes = new byte[metin.Length];
			for (int i = 0; i < metin.Length; i++)
			{
				bytes[i] = metin[i] <= 0xFF ? (byte)metin[i] : (byte)'?';
			}

			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				SendBytesWindows(szPrinterName, bytes);
			}
			else
			{
				SendBytesLp(szPrinterName, bytes);
			}
		}

		private static void SendBytesLp(string yazici, byte[] bytes)
		{
			ProcessStartInfo psi = new ProcessStartInfo("lp", "-d \"" + (yazici ?? string.Empty).Replace("\"", "") + "\" -o raw");
			psi.UseShellExecute = false;
			psi.RedirectStandardInput = true;
			psi.RedirectStandardError = true;
			psi.RedirectStandardOutput = true;
			psi.CreateNoWindow = true;
			Process p;
			try
			{
				p = Process.Start(psi);
			}
			catch (Exception ex)
			{
				throw new IOException("Yazıcı kuyruğuna gönderilemedi (lp bulunamadı): " + yazici, ex);
			}
			using (p)
			{
				using (Stream s = p.StandardInput.BaseStream)
				{
					s.Write(bytes, 0, bytes.Length);
				}
				string hata = p.StandardError.ReadToEnd();
				p.WaitForExit(10000);
				if (!p.HasExited || p.ExitCode != 0)
				{
					throw new IOException("Yazıcı kuyruğuna gönderilemedi: " + yazici + " " + hata.Trim());
				}
			}
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		private class DOCINFOA
		{
			[MarshalAs(UnmanagedType.LPStr)]
			public string pDocName;
			[MarshalAs(UnmanagedType.LPStr)]
			public string pOutputFile;
			[MarshalAs(UnmanagedType.LPStr)]
			public string pDataType;
		}

		[DllImport("winspool.Drv", EntryPoint = "OpenPrinterA", SetLastError = true, CharSet = CharSet.Ansi)]
		private static extern bool OpenPrinter([MarshalAs(UnmanagedType.LPStr)] string szPrinter, out IntPtr hPrinter, IntPtr pd);

		[DllImport("winspool.Drv", EntryPoint = "ClosePrinter", SetLastError = true)]
		private static extern bool ClosePrinter(IntPtr hPrinter);

		[DllImport("winspool.Drv", EntryPoint = "StartDocPrinterA", SetLastError = true, CharSet = CharSet.Ansi)]
		private static extern bool StartDocPrinter(IntPtr hPrinter, int level, [In, MarshalAs(UnmanagedType.LPStruct)] DOCINFOA di);

		[DllImport("winspool.Drv", EntryPoint = "EndDocPrinter", SetLastError = true)]
		private static extern bool EndDocPrinter(IntPtr hPrinter);

		[DllImport("winspool.Drv", EntryPoint = "StartPagePrinter", SetLastError = true)]
		private static extern bool StartPagePrinter(IntPtr hPrinter);

		[DllImport("winspool.Drv", EntryPoint = "EndPagePrinter", SetLastError = true)]
		private static extern bool EndPagePrinter(IntPtr hPrinter);

		[DllImport("winspool.Drv", EntryPoint = "WritePrinter", SetLastError = true)]
		private static extern bool WritePrinter(IntPtr hPrinter, byte[] pBytes, int dwCount, out int dwWritten);

		private static void SendBytesWindows(string yazici, byte[] bytes)
		{
			IntPtr hPrinter;
			if (!OpenPrinter(yazici, out hPrinter, IntPtr.Zero))
			{
				throw new Win32Exception(Marshal.GetLastWin32Error(), "Yazıcı açılamadı: " + yazici);
			}
			try
			{
				DOCINFOA di = new DOCINFOA { pDocName = "Quantum Fast Sell", pDataType = "RAW" };
				if (!StartDocPrinter(hPrinter, 1, di))
				{
					throw new Win32Exception(Marshal.GetLastWin32Error(), "Yazıcı belgesi başlatılamadı: " + yazici);
				}
				try
				{
					StartPagePrinter(hPrinter);
					int yazilan;
					bool tamam = WritePrinter(hPrinter, bytes, bytes.Length, out yazilan);
					EndPagePrinter(hPrinter);
					if (!tamam || yazilan != bytes.Length)
					{
						throw new Win32Exception(Marshal.GetLastWin32Error(), "Yazıcıya yazılamadı: " + yazici);
					}
				}
				finally
				{
					EndDocPrinter(hPrinter);
				}
			}
			finally
			{
				ClosePrinter(hPrinter);
			}
		}
	}
}
