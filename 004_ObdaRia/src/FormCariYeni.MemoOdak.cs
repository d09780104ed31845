/*
 * Tracks whether keyboard focus is inside one of the form's three memo editors by setting memoda
 * on Enter and clearing it on Leave. It also disposes the form's component container.
 */
using System;
using DevExpress.XtraEditors;

namespace ObdaRia
{
    public partial class FormCariYeni : XtraForm
    {
        private void buttonEditYetkiKodu_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
        }

        /// <summary>
        /// All three memos share one flag, so it shows only that some memo has focus, not which
        /// one.
        /// </summary>
        private void memoEditAdres_Enter(object sender, EventArgs e)
        {
            memoda = true;
        }
        private void memoEditAdres_Leave(object sender, EventArgs e)
        {
            memoda = false;
        }

        private void memoEditNot_Enter(object sender, EventArgs e)
        {
            memoda = true;
        }

        private void memoEditNot_Leave(object sender, EventArgs e)
        {
            memoda = false;
        }

        private void memoEditMobilYoneticiNotu_Enter(object sender, EventArgs e)
        {
            memoda = true;
        }

        private void memoEditMobilYoneticiNotu_Leave(object sender, EventArgs e)
        {
            memoda = false;
        }

        protected override void Dispose(bool disposing)
        {
            // Only a non-null container is disposed, and only on explicit disposal; base.Dispose
            // runs in every case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
