// Stand-in for DevExpress.XtraTab.XtraTabControl / XtraTabPage: WinForms TabControl/TabPage.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
        public XtraTabPage() { UseVisualStyleBackColor = true; }
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        /// <summary>
        /// Never applied here, unlike DevExpress skinning.
        /// </summary>
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public XtraTabPage SelectedTabPage { get => SelectedTab as XtraTabPage; set => SelectedTab = value; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
