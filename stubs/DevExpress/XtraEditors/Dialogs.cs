// Stand-in for DevExpress.XtraEditors.XtraInputBox and XtraOpenFileDialog: a modal prompt returning the typed
// string (null when cancelled) and a wrapper over the WinForms OpenFileDialog.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public static class XtraInputBox
    {
        public static string Show(string prompt, string title, string defaultResponse)
        {
            using (var form = new XtraForm { Text = title, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false, ClientSize = new Size(420, 130), ShowInTaskbar = false })
            {
                var label = new LabelControl { Text = prompt, Location = new Point(12, 12), AutoSize = false, Size = new Size(396, 36) };
                var box = new TextEdit { Text = defaultResponse ?? "", Location = new Point(12, 52), Width = 396 };
                var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(252, 90), Width = 75 };
                var cancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(333, 90), Width = 75 };
                form.Controls.AddRange(new Control[] { label, box, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                return form.ShowDialog() == DialogResult.OK ? box.Text : null;
            }
        }
    }

    public class XtraOpenFileDialog : Component
    {
        public XtraOpenFileDialog() { }
        public XtraOpenFileDialog(IContainer container) { container.Add(this); }
        public string FileName { get; set; } = "";
        public string Filter { get; set; } = "";
        public string Title { get; set; } = "";
        /// <summary>Raised when the user confirms a file, before ShowDialog returns.</summary>
        public event CancelEventHandler FileOk;

        public DialogResult ShowDialog(IWin32Window owner = null)
        {
            using (var dlg = new OpenFileDialog { FileName = FileName, Filter = Filter, Title = Title })
            {
                if (FileOk != null) dlg.FileOk += (s, e) => { FileName = dlg.FileName; FileOk(this, e); };
                var result = dlg.ShowDialog(owner);
                if (result == DialogResult.OK) FileName = dlg.FileName;
                return result;
            }
        }
    }
}
