// Stand-in for DevExpress.XtraEditors.Camera.TakePictureDialog: no camera device is reachable from the stand-in,
// so the dialog says so and returns Cancel with no image.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Camera
{
    public enum ResolutionMode { Default, LowResolution, HighResolution }

    public class TakePictureDialog
    {
        public ResolutionMode ResolutionMode { get; set; }
        public Image Image { get; private set; }

        public DialogResult ShowDialog(IWin32Window owner = null)
        {
            MessageBox.Show(owner, "No camera is available.", "Camera", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return DialogResult.Cancel;
        }
    }
}
