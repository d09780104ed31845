using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;

namespace ObdaRia
{
	/// <summary>
	/// Sends text to a printer unchanged (no driver formatting), e.g. the ESC p drawer kick.
	/// Characters are sent as single ANSI bytes; one outside 0..255 goes as '?'. On Windows the
	/// bytes go through the spooler (winspool, RAW data type); elsewhere into a file (see
	/// SendBytesToPrintsFolder). A failure throws, and the callers report it.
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
				SendBytesToPrintsFolder(szPrinterName, bytes);
			}
		}

		/// <summary>
		/// Stand-in for the printer and its cash drawer off Windows (the till runs on Windows): the bytes go to
		/// Prints/&lt;yyyyMMdd_HHmmss_fff&gt;_&lt;printer&gt;_Raw.bin beside the program, the folder the report stand-in
		/// prints into.
		/// </summary>
		private static void SendBytesToPrintsFolder(string yazici, byte[] bytes)
		{
			string klasor = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Prints");
			Directory.CreateDirectory(klasor);
			string ad = string.Join("_", (yazici ?? string.Empty).Split(Path.GetInvalidFileNameChars()));
			File.WriteAllBytes(Path.Combine(klasor, DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + "_" + ad + "_Raw.bin"), bytes);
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
