// Stand-in for DevExpress.XtraEditors.SimpleButton, LabelControl, PanelControl, GroupControl and
// PopupContainerControl: Button/Label/Panel/GroupBox with DevExpress appearance applied. A LabelControl with
// AllowHtmlString draws its text without the tags, each <color=...> run in its colour.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class SimpleButtonImageOptions
    {
        readonly Button owner;
        public SimpleButtonImageOptions(Button owner) { this.owner = owner; }
        public Image Image { get => owner.Image; set { owner.Image = value; if (value != null && owner.Text.Length > 0) owner.TextImageRelation = TextImageRelation.ImageBeforeText; } }
        public int ImageIndex { get => owner.ImageIndex; set => owner.ImageIndex = value; }
        public ImageList ImageList { get => owner.ImageList; set => owner.ImageList = value; }
        /// <summary>
        /// The SVG image is only stored in this stub and is never drawn on the button, unlike
        /// DevExpress, which shows it on the button.
        /// </summary>
        public Utils.Svg.SvgImage SvgImage { get; set; }
    }

    public class SimpleButton : Button
    {
        BorderStyles buttonStyle;
        public SimpleButton()
        {
            ImageOptions = new SimpleButtonImageOptions(this);
            Appearance.Changed += (s, e) => ApplyAppearance();
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public SimpleButtonImageOptions ImageOptions { get; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        /// <summary>
        /// StyleController and ToolTip are only stored in this stub. In DevExpress, the
        /// controller's appearance is applied to the button and the tooltip shows as a hint when
        /// the pointer hovers.
        /// </summary>
        public object StyleController { get; set; }
        public string ToolTip { get; set; }

        public BorderStyles ButtonStyle
        {
            get => buttonStyle;
            set { buttonStyle = value; FlatStyle = value == BorderStyles.NoBorder || value == BorderStyles.Flat || value == BorderStyles.HotFlat || value == BorderStyles.UltraFlat ? FlatStyle.Flat : FlatStyle.Standard; if (value == BorderStyles.NoBorder) FlatAppearance.BorderSize = 0; }
        }

        void ApplyAppearance()
        {
            Appearance.ApplyTo(this);
            TextAlign = Appearance.TextOptions.ToContentAlignment(ContentAlignment.MiddleCenter);
        }
    }

    public class LabelControl : Label
    {
        LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;
        BorderStyles borderStyle;
        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed += (s, e) => ApplyAppearance();
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public object StyleController { get; set; }
        public bool AllowHtmlString { get; set; }

        public LabelAutoSizeMode AutoSizeMode
        {
            get => autoSizeMode;
            set { autoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; }
        }

        public new BorderStyles BorderStyle
        {
            get => borderStyle;
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder || value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        void ApplyAppearance()
        {
            Appearance.ApplyTo(this);
            TextAlign = Appearance.TextOptions.ToContentAlignment(ContentAlignment.TopLeft);
            if (Appearance.TextOptions.WordWrap == WordWrap.Wrap && autoSizeMode == LabelAutoSizeMode.Default) AutoSize = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!AllowHtmlString) { base.OnPaint(e); return; }
            const TextFormatFlags flags = TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix;
            Color color = ForeColor;
            int x = Padding.Left;
            // Only color tags take effect in this stub. Other tags, such as b, i or size, are
            // dropped and their text is drawn plain, whereas DevExpress renders them.
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(Text, "<(/?)(\\w+)(?:=([^>]*))?>|[^<]+|<"))
            {
                if (m.Groups[2].Success)
                {
                    if (m.Groups[2].Value == "color")
                        try { color = m.Groups[1].Length > 0 ? ForeColor : ColorTranslator.FromHtml(m.Groups[3].Value); } catch (Exception) { color = ForeColor; }
                    continue;
                }
                TextRenderer.DrawText(e.Graphics, m.Value, Font, new Point(x, Padding.Top), color, flags);
                x += TextRenderer.MeasureText(e.Graphics, m.Value, Font, Size.Empty, flags).Width;
            }
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        BorderStyles borderStyle;
        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public new BorderStyles BorderStyle
        {
            get => borderStyle;
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class GroupCaptionImageOptions
    {
        public Image Image { get; set; }
        public Utils.Svg.SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public GroupControl()
        {
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            AppearanceCaption.Changed += (s, e) => { if (AppearanceCaption.Font != null) Font = AppearanceCaption.Font; if (!AppearanceCaption.ForeColor.IsEmpty) ForeColor = AppearanceCaption.ForeColor; };
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        /// <summary>
        /// Caption images are stored but never drawn in this stub, unlike DevExpress, which shows
        /// them in the group caption.
        /// </summary>
        public GroupCaptionImageOptions CaptionImageOptions { get; } = new GroupCaptionImageOptions();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PopupContainerControl : Panel
    {
        public PopupContainerControl() { BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; Visible = false; }
        public new void Show() { Visible = true; BringToFront(); }
    }
}
