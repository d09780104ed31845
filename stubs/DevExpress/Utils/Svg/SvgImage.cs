// Stand-in for DevExpress.Utils.Svg.SvgImage: holds the SVG text; the stand-in controls do not render vector images.
using System;
using System.IO;

namespace DevExpress.Utils.Svg
{
    [Serializable]
    public class SvgImage
    {
        public SvgImage() { }
        public SvgImage(Stream stream) { using (var r = new StreamReader(stream)) Source = r.ReadToEnd(); }
        public string Source { get; }
    }
}
