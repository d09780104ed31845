// Stand-in for DevExpress printing (XtraPrinting): no printer or preview window exists here, so whatever the code
// prints, previews or exports is written as plain text, one file per call, to
// <AppDomain.BaseDirectory>/Prints/<yyyyMMdd_HHmmss_fff>_<name>_<action>.txt.
// The other classes of this file only make the namespaces that 004 imports (and uses nothing from) exist.
using System;
using System.IO;
using System.Text;

namespace DevExpress.XtraPrinting
{
    public static class TextPrintOutput
    {
        public static string Folder => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Prints");

        /// <summary>Writes <paramref name="text"/> to a new file in <see cref="Folder"/> and returns its path.</summary>
        public static string Write(string name, string action, string text)
        {
            Directory.CreateDirectory(Folder);
            string safe = string.IsNullOrWhiteSpace(name) ? "Report" : name.Trim();
            foreach (char c in Path.GetInvalidFileNameChars()) safe = safe.Replace(c, '_');
            string stem = Path.Combine(Folder, DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + "_" + safe + "_" + action);
            string path = stem + ".txt";
            for (int i = 2; File.Exists(path); i++) path = stem + "_" + i + ".txt";
            File.WriteAllText(path, text ?? string.Empty, new UTF8Encoding(false));
            return path;
        }
    }
}

namespace DevExpress.XtraPrinting.Control { public static class NamespaceStandIn { } }
namespace DevExpress.XtraPrinting.Export.Text { public static class NamespaceStandIn { } }
namespace DevExpress.XtraPrinting.Shape { public static class NamespaceStandIn { } }
namespace DevExpress.XtraPrintingLinks { public static class NamespaceStandIn { } }
namespace DevExpress.XtraExport.Xls { public static class NamespaceStandIn { } }
