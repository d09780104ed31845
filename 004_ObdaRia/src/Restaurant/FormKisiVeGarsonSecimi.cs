/*
 * Shows a modal dialog where the user picks a guest count for a restaurant bill, then returns the
 * choice to the caller. Each static entry point creates the form and its result object, sets the
 * starting count, previous waiter id, bill id or table name, and blocks in ShowDialog until the
 * form closes. Confirming (button or Enter) reads the editor, refuses a count below a starting
 * count above 1, sets the logged-in user as waiter and, for a positive bill id, logs the changes
 * before closing with OK. The Load handler seeds the editor and wires handlers that keep the count
 * at or above that floor.
 */
using DevExpress.XtraEditors;
using ErpEntityLibrary;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ObdaRia.Restaurant
{
    public partial class FormKisiVeGarsonSecimi : XtraForm
    {
        /// <summary>
        /// Result read by the caller after the dialog closes; the entry points create it first, and
        /// Escape leaves it unfilled (KisiSayisi 0, GarsonId 0, GarsonAdi null).
        /// </summary>
        public KisiSecimSonuc sonuc;
        /// <summary>
        /// Waiter id from before the dialog; only the change log reads it.
        /// </summary>
        private int? mevcutGarsonId;
        private int? adisyonId;
        /// <summary>
        /// Starting count; above 1 it is a floor the count cannot go under, while the default 1
        /// imposes no floor.
        /// </summary>
        private int mevcutKisiSayisi = 1;
        /// <summary>
        /// Only KisiSayisiSec sets this; when non-empty it replaces the header text in upper case.
        /// </summary>
        private string masaAdiText = "";
        public FormKisiVeGarsonSecimi()
        {
            InitializeComponent();
            // Topmost for every caller, whether or not an owner is passed.
            this.TopMost = true;

            // Klavye eventlerini yakalamak için
            this.KeyPreview = true;
            // KeyPreview lets this handler see Enter and Escape before the focused spin editor
            // does.
            this.KeyDown += FormKisiVeGarsonSecimi_KeyDown;
        }

        private void FormKisiVeGarsonSecimi_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter runs the full confirm path, so a count below the floor keeps the form open
                // just as the button does.
                simpleButtonTamam_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Closing a modal form this way leaves DialogResult as Cancel, so KisiSayisiSec
                // returns null.
                this.Close();
            }
        }

        /// <summary>
        /// Without starting values the floor stays at 1 and no log is written, because the bill id
        /// stays null; the result comes back even after Escape, where KisiSayisi 0 marks the cancel
        /// since a confirm sets at least 1.
        /// </summary>
        public static KisiSecimSonuc KisiSec(IWin32Window owner = null)
        {
            var form = new FormKisiVeGarsonSecimi();
            form.sonuc = new KisiSecimSonuc();

            // Eğer owner varsa ve Form ise, forma TopMost ver
            if (owner != null && owner is Form)
            {
                form.TopMost = true;
            }

            // ShowDialog ile owner doğru şekilde ilişkilendiriliyor
            if (owner != null)
            {
                form.ShowDialog(owner);
            }
            else
            {
                form.ShowDialog();
            }

            return form.sonuc;
        }

        /// <summary>
        /// Example: starting count 4 with bill id 12 opens the editor at 4, refuses 3, and
        /// confirming 6 logs "Kişi Sayısı: 4 → 6".
        /// </summary>
        public static KisiSecimSonuc KisiSec(int mevcutKisiSayisi, int? mevcutGarsonId = null, int? adisyonId = null, IWin32Window owner = null)
        {
            var form = new FormKisiVeGarsonSecimi();
            form.sonuc = new KisiSecimSonuc();
            form.mevcutKisiSayisi = mevcutKisiSayisi;
            form.mevcutGarsonId = mevcutGarsonId;
            form.adisyonId = adisyonId;

            // Eğer owner varsa ve Form ise, forma TopMost ver
            if (owner != null && owner is Form)
            {
                form.TopMost = true;
            }

            // ShowDialog ile owner doğru şekilde ilişkilendiriliyor
            if (owner != null)
            {
                form.ShowDialog(owner);
            }
            else
            {
                form.ShowDialog();
            }

            return form.sonuc;
        }

        /// <summary>
        /// Sadece kişi sayısı seçimi için static metot - Kat Çıkışı işlemi için
        /// </summary>
        public static int? KisiSayisiSec(int mevcutKisiSayisi = 1, string masaAdi = "", IWin32Window owner = null)
        {
            var form = new FormKisiVeGarsonSecimi();
            form.sonuc = new KisiSecimSonuc();
            form.masaAdiText = masaAdi;
            // This handler is attached after the designer's Load handler, so it runs later and
            // overrides the value set there; the floor field stays 1, so a passed 5 can still be
            // lowered to 1.
            form.Load += (s, e) => form.spinEditKisiSayisi.EditValue = mevcutKisiSayisi;
            form.Text = "Kişi Sayısı Seçimi";
            
            // Eğer owner varsa ve Form ise, forma TopMost ver
            if (owner != null && owner is Form)
            {
                form.TopMost = true;
            }

            // ShowDialog ile owner doğru şekilde ilişkilendiriliyor
            if (owner != null)
            {
                form.ShowDialog(owner);
            }
            else
            {
                form.ShowDialog();
            }

            // Only a confirm sets DialogResult to OK; any other close returns null.
            if (form.sonuc != null && form.DialogResult == DialogResult.OK)
            {
                return form.sonuc.KisiSayisi;
            }

            return null; // İptal
        }

        private void simpleButtonTamam_Click(object sender, EventArgs e)
        {
            // sonuc null kontrolü ve garanti
            if (sonuc == null)
                sonuc = new KisiSecimSonuc();
            
            try
            {
                // Starts at 1 so an empty editor or a failed conversion still gives a count of 1.
                sonuc.KisiSayisi = 1;
                if (spinEditKisiSayisi.EditValue != null)
                {
                    sonuc.KisiSayisi = Convert.ToInt32(spinEditKisiSayisi.EditValue);
                }
            }
            catch
            {
                sonuc.KisiSayisi = 1;
            }
            
            // YENİ SİPARİŞ MODU: Kişi sayısı azaltılamaz!
            if (mevcutKisiSayisi > 1 && sonuc.KisiSayisi < mevcutKisiSayisi)
            {
                // Example: starting count 3 and editor at 2 shows the error, resets the editor to
                // 3 and returns without closing.
                FormMesaj.ShowBox($"Kişi sayısı mevcut değerin ({mevcutKisiSayisi}) altına düşürülemez!", FormMesaj.MesajTuru.Hata);
                // Değeri mevcut değere geri döndür
                spinEditKisiSayisi.EditValue = mevcutKisiSayisi;
                return; // Kapatma
            }
            
            // Giriş yapmış kullanıcıyı garson olarak ata
            if (FormMenu.AktifKullanici != null)
            {
                // The waiter is always the logged-in user, not a choice made in this dialog.
                sonuc.GarsonId = FormMenu.AktifKullanici.ID;
                sonuc.GarsonAdi = FormMenu.AktifKullanici.AdiSoyadi;
            }
            else
            {
                // With no logged-in user the waiter id is 0, which the log treats as no waiter.
                sonuc.GarsonId = 0;
                sonuc.GarsonAdi = "";
            }
            
            // Eğer adisyonId varsa (mevcut adisyon güncelleme) değişiklikleri logla
            if (adisyonId.HasValue && adisyonId.Value > 0)
            {
                // Runs before the form closes so the log compares against the values held before
                // this dialog.
                LogDegisiklikleri();
            }
            
            // OK is set before Close so KisiSayisiSec can tell a confirm from a cancel.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        
        private void LogDegisiklikleri()
        {
            // Any exception here is swallowed, so a logging failure never stops the confirm from
            // closing with OK.
            try
            {
                // Kişi sayısı veya garson değiştiyse log at
                bool kisiDegisti = sonuc.KisiSayisi != mevcutKisiSayisi;
                // With a previous waiter id above 0 the ids are compared; without one, only a new
                // id above 0 counts. Example: previous null and new 7 is a change, previous null
                // and new 0 is not.
                bool garsonDegisti = false;
                if (mevcutGarsonId.HasValue && mevcutGarsonId.Value > 0)
                {
                    garsonDegisti = sonuc.GarsonId != mevcutGarsonId.Value;
                }
                else if (sonuc.GarsonId > 0)
                {
                    garsonDegisti = true; // Eski garson yok, yeni garson var
                }
                
                if (kisiDegisti || garsonDegisti)
                {
                    // A short-lived context used only for reads; it is disposed before the confirm
                    // handler continues.
                    using (Erp_EntitiyEntities entities = new Erp_EntitiyEntities())
                    {
                        // If the bill is not found, nothing is logged.
                        var adisyon = entities.RestaurantAdisyonlar.Where(x => x.Id == adisyonId.Value).FirstOrDefault();
                        if (adisyon != null)
                        {
                            // Masa adını al
                            string masaAdi = "";
                            if (adisyon.MasaId.HasValue)
                            {
                                var masa = entities.RestaurantMasalar.Where(m => m.Id == adisyon.MasaId.Value).FirstOrDefault();
                                if (masa != null)
                                    masaAdi = masa.Adi;
                            }
                            
                            string islemTuru = "Restaurant Adisyon Güncellendi";
                            string aciklama = "";
                            
                            if (kisiDegisti)
                            {
                                // Example of a full text: "Kişi Sayısı: 2 → 4 | Garson: A → B
                                // (Masa: M, Adisyon No: 15)".
                                aciklama += $"Kişi Sayısı: {mevcutKisiSayisi} → {sonuc.KisiSayisi}";
                            }
                            
                            if (garsonDegisti)
                            {
                                string eskiGarson = "";
                                if (mevcutGarsonId.HasValue && mevcutGarsonId.Value > 0)
                                {
                                    var eskiUser = entities.Kullanicilar.Where(k => k.ID == mevcutGarsonId.Value).FirstOrDefault();
                                    // If the previous waiter id matches no user, the old name
                                    // stays empty instead of "Seçilmemiş".
                                    if (eskiUser != null)
                                        eskiGarson = eskiUser.AdiSoyadi;
                                }
                                else
                                {
                                    eskiGarson = "Seçilmemiş";
                                }
                                
                                if (!string.IsNullOrEmpty(aciklama))
                                    aciklama += " | ";
                                    
                                aciklama += $"Garson: {eskiGarson} → {sonuc.GarsonAdi ?? "Seçilmemiş"}";
                            }
                            
                            // The table and bill number are appended as a bracketed suffix, or
                            // just the bill number when no table name was found.
                            if (!string.IsNullOrEmpty(masaAdi))
                            {
                                aciklama += $" (Masa: {masaAdi}";
                                if (adisyon.Id > 0)
                                    aciklama += $", Adisyon No: {adisyon.Id}";
                                aciklama += ")";
                            }
                            else if (adisyon.Id > 0)
                            {
                                aciklama += $" (Adisyon No: {adisyon.Id})";
                            }
                            
                            // The bill id is passed as the log's record id, alongside fixed
                            // numeric and flag arguments.
                            Erp.LogEkle(
                                islemTuru,
                                aciklama,
                                45,
                                1,
                                adisyonId.Value,
                                false,
                                true,
                                false
                            );
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Log hatası, sessiz geç
            }
        }

        private void FormKisiVeGarsonSecimi_Load(object sender, EventArgs e)
        {
            // Mevcut kişi sayısı varsa onu göster, yoksa 1 göster
            spinEditKisiSayisi.EditValue = mevcutKisiSayisi;
            // Raises the designer minimum of 1 to the starting count, so the editor itself rejects
            // lower values; the designer maximum stays 50.
            spinEditKisiSayisi.Properties.MinValue = mevcutKisiSayisi > 1 ? mevcutKisiSayisi : 1;
            
            spinEditKisiSayisi.Focus();
            // Selecting the text lets typed digits replace the current value.
            spinEditKisiSayisi.SelectAll();
            
            // Masa adını header'a yaz
            if (!string.IsNullOrEmpty(masaAdiText))
            {
                labelHeader.Text = masaAdiText.ToUpper();
            }
            
            // Kişi sayısı azaltılmasını mevcut değerden fazla olamaz şeklinde engelle
            spinEditKisiSayisi.EditValueChanging += (s, args) =>
            {
                // Cancels any edit that would drop below a starting count above 1; with a starting
                // count of 1 every value passes.
                if (mevcutKisiSayisi > 1 && Convert.ToDecimal(args.NewValue) < mevcutKisiSayisi)
                {
                    // Azaltma işlemini iptal et
                    args.Cancel = true;
                }
            };
            
            // Azalt butonunu kişi sayısı mevcut değerden büyükse aktif et
            spinEditKisiSayisi.EditValueChanged += (s, args) =>
            {
                try
                {
                    // These handlers are attached after EditValue is set above, so the first
                    // assignment does not reach them; the state is set by hand further down.
                    decimal degisken = Convert.ToDecimal(spinEditKisiSayisi.EditValue);
                    if (mevcutKisiSayisi > 1)
                    {
                        // The minus button is enabled only while the count is above the floor;
                        // with a starting count of 1 it is never disabled.
                        simpleButtonAzalt.Enabled = degisken > mevcutKisiSayisi;
                    }
                }
                catch { }
            };
            
            // İlk açılışta azalt butonunun durumunu ayarla
            if (mevcutKisiSayisi > 1)
            {
                decimal degisken = Convert.ToDecimal(spinEditKisiSayisi.EditValue);
                simpleButtonAzalt.Enabled = degisken > mevcutKisiSayisi;
            }
        }

        private void simpleButtonArtir_Click(object sender, EventArgs e)
        {
            try
            {
                decimal value = Convert.ToDecimal(spinEditKisiSayisi.EditValue);
                // Capped at the editor maximum, 50 from the designer, so a click at 50 does
                // nothing.
                decimal max = Convert.ToDecimal(spinEditKisiSayisi.Properties.MaxValue);
                if (value < max)
                {
                    spinEditKisiSayisi.EditValue = value + 1;
                }
            }
            catch { }
        }

        private void simpleButtonAzalt_Click(object sender, EventArgs e)
        {
            try
            {
                decimal value = Convert.ToDecimal(spinEditKisiSayisi.EditValue);
                // The floor is the larger of the starting count and the editor minimum. Example:
                // starting count 3 and value 4 steps to 3; at 3 nothing happens.
                decimal min = mevcutKisiSayisi > 1 ? mevcutKisiSayisi : 1; // Mevcut değerden az olamaz
                decimal absoluteMin = Convert.ToDecimal(spinEditKisiSayisi.Properties.MinValue);
                if (min < absoluteMin) min = absoluteMin;
                
                if (value > min)
                {
                    spinEditKisiSayisi.EditValue = value - 1;
                }
            }
            catch { }
        }

        /// <summary>
        /// Plain holder for the dialog result; its defaults (0, 0, null) are what a caller sees
        /// after a cancel.
        /// </summary>
        public class KisiSecimSonuc
        {
            public int KisiSayisi { get; set; }
            public int GarsonId { get; set; }
            public string GarsonAdi { get; set; }
        }
    }
}
