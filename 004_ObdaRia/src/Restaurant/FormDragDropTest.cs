/*
 * Lets the user drag an image onto simpleButton1: the Al and Sat buttons each start a drag
 * carrying a fixed integer tag, 1 for Al and 0 for Sat. simpleButton1's DragOver accepts only
 * integer data, and its DragDrop reads the tag to pick which source button's Image to copy.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ObdaRia.Restaurant
{
    public partial class FormDragDropTest : System.Windows.Forms.Form
    {
        public FormDragDropTest()
        {
            InitializeComponent();
        }

        private void simpleButton1_MouseDown(object sender, MouseEventArgs e)
        {
           
        }

        private void simpleButton1_DragOver(object sender, DragEventArgs e)
        {
            // KeyState 1 means only the left mouse button is held with no modifier keys; in any
            // other case Effect stays None and the drop is refused.
            if (e.KeyState == 1 && e.Data.GetDataPresent(typeof(int)))
            { 
                e.Effect=DragDropEffects.Copy;
            }
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {

        }

        private void simpleButton1_DragDrop(object sender, DragEventArgs e)
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObdaRia.Restaurant.FormDragDropTest));
            // A tag of 0 copies Sat's image and 1 copies Al's; any other integer changes nothing.
            if ((int)e.Data.GetData(System.Type.GetType("System.Int32")) == 0)
            {
                this.simpleButton1.Image = this.simpleButtonSat.Image;
            }
            else if((int)e.Data.GetData(System.Type.GetType("System.Int32"))==1)
            {
                this.simpleButton1.Image = this.simpleButtonAl.Image;
            }
        }

        private void simpleButtonAl_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a left-button press starts a drag, and DoDragDrop blocks until the drop
            // completes or is cancelled.
            if (e.Button == MouseButtons.Left) 
            { 
                ((Control)sender).DoDragDrop(1, DragDropEffects.All);
            }
        }

        private void simpleButtonSat_Click(object sender, EventArgs e)
        {

        }

        private void simpleButtonSat_MouseDown(object sender, MouseEventArgs e)
        {
            // Tag 0 tells the drop handler the drag came from Sat.
            if (e.Button == MouseButtons.Left)
            {
                ((Control)sender).DoDragDrop(0, System.Windows.Forms.DragDropEffects.All);
            }
        }
    }
}
