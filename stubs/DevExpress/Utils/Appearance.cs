// Stand-in for DevExpress.Utils appearance types (AppearanceObject, AppearanceOptions, TextOptions and the
// alignment enums), written from the calls in 004_ObdaRia. Controls apply Font/BackColor/ForeColor on Changed.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        readonly Action changed;
        HorzAlignment h; VertAlignment v; WordWrap wrap; Trimming trim;
        public TextOptions(Action changed = null) { this.changed = changed; }
        public HorzAlignment HAlignment { get => h; set { h = value; changed?.Invoke(); } }
        public VertAlignment VAlignment { get => v; set { v = value; changed?.Invoke(); } }
        public WordWrap WordWrap { get => wrap; set { wrap = value; changed?.Invoke(); } }
        public Trimming Trimming { get => trim; set { trim = value; changed?.Invoke(); } }

        public ContentAlignment ToContentAlignment(ContentAlignment fallback)
        {
            if (h == HorzAlignment.Default && v == VertAlignment.Default) return fallback;
            int col = h == HorzAlignment.Center ? 1 : h == HorzAlignment.Far ? 2 : 0;
            int row = v == VertAlignment.Top ? 0 : v == VertAlignment.Bottom ? 2 : 1;
            return (ContentAlignment)(1 << (row * 4 + col));
        }
    }

    public class AppearanceObject
    {
        Font font; Color back, fore, border, back2; LinearGradientMode gradient;
        public AppearanceObject() { TextOptions = new TextOptions(OnChanged); }
        public event EventHandler Changed;
        /// <summary>
        /// In this stub, the Font and color setters below leave these flags untouched, unlike
        /// DevExpress, which turns on UseFont, UseBackColor, UseForeColor or UseBorderColor when
        /// the matching property is assigned.
        /// </summary>
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; }
        public Font Font { get => font; set { font = value; OnChanged(); } }
        public Color BackColor { get => back; set { back = value; OnChanged(); } }
        public Color ForeColor { get => fore; set { fore = value; OnChanged(); } }
        public Color BorderColor { get => border; set { border = value; OnChanged(); } }
        public Color BackColor2 { get => back2; set { back2 = value; OnChanged(); } }
        public LinearGradientMode GradientMode { get => gradient; set { gradient = value; OnChanged(); } }
        void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        public void ApplyTo(System.Windows.Forms.Control c)
        {
            if (font != null) c.Font = font;
            if (!back.IsEmpty) c.BackColor = back;
            if (!fore.IsEmpty) c.ForeColor = fore;
        }
    }
}
