/*
 * Keeps the note editor memoEditIkramNotu in step with a group of radio buttons: whichever button
 * becomes checked writes its own preset text into the note, replacing anything typed there.
 * Dispose releases the components container before handing off to the base form.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars;
using DevExpress.XtraGauges.Core.Model;
using System;
using System.Windows.Forms;

using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using DevExpress.XtraEditors.Mask;
using System.Net.Http;
using System.ServiceModel;
using System.ServiceModel.Channels;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraRichEdit.API.Native;
using QuantumFastApi;
using Microsoft.Win32;
using static System.Net.Mime.MediaTypeNames;
using FaturaTopluYukle;

namespace ObdaRia.Restaurant
{
    public partial class FormRestaurantAdisyonYeni : DevExpress.XtraEditors.XtraForm
    {

        private void radioButtonOdenmez_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires on the button being unchecked; testing Checked stops that
            // button from overwriting the text just written by the newly chosen one.
            if (radioButtonOdenmez != null && radioButtonOdenmez.Checked)
            {
                memoEditIkramNotu.Text = "Ödenmez";
            }
        }

        private void radioButtonIkram_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonIkram != null && radioButtonIkram.Checked)
            {
                memoEditIkramNotu.Text = "İkram";
            }
        }

        private void radioButtonIade_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonIade != null && radioButtonIade.Checked)
            {
                // Unlike the other three options, this one clears the note instead of writing a
                // preset.
                memoEditIkramNotu.Text = "";
            }
        }

        private void radioButtonZayi_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonZayi != null && radioButtonZayi.Checked)
            {
                memoEditIkramNotu.Text = "Zayi";
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components can be null, so it is checked first; base.Dispose runs either way.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
