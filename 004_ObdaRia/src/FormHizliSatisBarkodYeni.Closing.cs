/*
 * Decides whether the quick-sale form may close and, after a user closes it with items still
 * listed, opens a fresh instance in the same MDI parent. The closing handler sets
 * _kullaniciKapatmadaYeniFisAc, and the closed handler reads it. Both handlers skip their prompts
 * and logic when kayitSonrasiKapanis or _kayitKapatmaAkisi is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using Kutuphanem;

namespace ObdaRia
{
    public partial class FormHizliSatisBarkodYeni : DevExpress.XtraEditors.XtraForm 
    {
        private void FormHizliSatisBarkodYeni_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (IsDesignTime) return;
            // Reset on every attempt so a flag from an earlier attempt never triggers a new
            // receipt.
            _kullaniciKapatmadaYeniFisAc = false;

            // POS üzerinden ödeme alındıysa (ödendi: Evet) siparecek HİÇBİR koşulda çıkılmamalı.
            if (_posOdemeAlindi)
            {
                ShowFormMesaj("Ödeme cihazından tahsilat alınmış durumdadır. Satışı kaydetmeden ekranı kapatamazsınız! Lütfen 'Kaydet' butonuna basarak işlemi tamamlayın.", FormMesaj.MesajTuru.Hata);
                e.Cancel = true;
                return;
            }

            // A close that comes from saving skips every confirmation and only shows the wait
            // indicator.
            if (kayitSonrasiKapanis || _kayitKapatmaAkisi)
            {
                KapanisBeklemeGoster();
                return;
            }

            if (BelgeKalemiList != null && BelgeKalemiList.Count > 0)
            {
                // Any answer other than "1" cancels the close and returns focus to the barcode
                // input.
                if (ShowFormMesaj("Ödeme işlemi tamamlanmamış (listede) ürünleriniz var.\nÇıkmak isterseniz mevcut satış işleminiz iptal edilecektir. Onaylıyor musunuz?", "Satış İptali Uyarısı", 9999, Color.Red, "Evet", "Hayır", FormMesaj.MesajTuru.Soru) != "1")
                {
                    e.Cancel = true;
                    FocusBarkodInput(true);
                    return;
                }

                // The card check runs only when this setting is on, and a failed read cancels the
                // close.
                if (FormMenu.SatisSilmeKartIzniAktif)
                {
                    if (!SatisIptalKartOnayiAl("Satışı kapatmak için Satış Temsilci Kartı Okutunuz"))
                    {
                        e.Cancel = true;
                        FocusBarkodInput(true);
                        return;
                    }
                }

                // Only a user-initiated close reopens a fresh receipt, so an MDI parent closing or
                // an application shutdown does not.
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    _kullaniciKapatmadaYeniFisAc = true;
                }

                KapanisBeklemeGoster();
                return;
            }

            // With an empty list, only user or MDI-parent closes ask for confirmation, and other
            // close reasons pass without a prompt.
            if (e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.MdiFormClosing)
            {
                if (ShowFormMesaj("Hızlı satış ekranı kapatılacak.\nOnaylıyor musunuz?", "Kapanış Onayı", 9999, Color.Red, "Evet", "Hayır", FormMesaj.MesajTuru.Soru) != "1")
                {
                    e.Cancel = true;
                    FocusBarkodInput(true);
                    return;
                }

                KapanisBeklemeGoster();
            }
        }

        private void FormHizliSatisBarkodYeni_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (IsDesignTime) return;
            try
            {
                if (!_kullaniciKapatmadaYeniFisAc) return;
                if (kayitSonrasiKapanis || _kayitKapatmaAkisi) return;
                // The new form needs a live, visible parent, otherwise setting MdiParent or
                // calling Show would fail or have no effect.
                if (frmana == null || frmana.IsDisposed || frmana.Disposing) return;
                if (!frmana.Visible) return;

                FormHizliSatisBarkodYeni yeni = new FormHizliSatisBarkodYeni();
                yeni.MdiParent = frmana;
                yeni.WindowState = FormWindowState.Maximized;
                yeni.Show();
            }
            catch (Exception ex)
            {
                LogSessizHata("Hızlı Satış - Form kapanışında yeni fiş açma", ex);
            }
            finally
            {
                // Runs even when opening the new form fails, so the wait indicator never stays on
                // screen.
                KapanisBeklemeGizle();
                _kullaniciKapatmadaYeniFisAc = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
