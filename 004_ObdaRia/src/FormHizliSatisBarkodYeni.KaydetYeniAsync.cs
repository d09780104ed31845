/*
 * Saves a fast barcode sale and, when needed, collects its payment through a payment device.
 * KaydetYeniAsync checks the form, copies the items and payments into a KaydetYeniRequest, runs
 * KaydetYeniCore on a worker thread and then passes the saved document to the payment service. If
 * the device fails, the saved sale is rolled back. If the device collects the whole amount, it
 * writes that amount into one payment row and keeps the document id in _posOdemeAlindi and
 * _posSavedBelgeId. It then returns false, so the next call takes the early branch that updates
 * the payments and finalizes the document. A completed sale resets the form in place, or replaces
 * it with a new form if the reset throws.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ErpEntityLibrary;
using Microsoft.VisualBasic.Devices;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using ObdaRia;
using System.Threading.Tasks;
using System.Windows.Forms;



namespace ObdaRia
{
    public partial class FormHizliSatisBarkodYeni : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Returns true only after a completed sale has been handed to
        /// KaydetYeniAsyncSonrasiBasarili. Every validation failure, save error, device rollback,
        /// and the device-collected first phase return false.
        /// </summary>
        private async System.Threading.Tasks.Task<bool> KaydetYeniAsync()
        {
            // Guards against re-entry. SetKaydetmeDurumu(true) sets this flag and the finally
            // blocks clear it, so a second click during the awaited save returns false instead of
            // saving twice.
            if (_kaydetIslemiDevamEdiyor)
                return false;

			// POS (Ödeme Dağılımı) onayı: Ödemeler kaydedilmiş satışta her zaman güncellenir
			if (_posOdemeAlindi)
			{
				// Second phase: the sale is already saved and the device has been paid. Unlike the
				// first-phase check, the device flag is passed as false here, because the device
				// amount has by now been written into the payment rows.
				string eksikTahsilatMesaji;
				if (TryGetEksikTahsilatMesaji(checkEditVeresiye.Checked, false, out eksikTahsilatMesaji))
				{
					ShowFormMesaj(eksikTahsilatMesaji, FormMesaj.MesajTuru.Hata);
					FocusOdemeKalemleri();
					return false;
				}
				SetKaydetmeDurumu(true);
				try
				{
					string updError;
					// If the update fails, the POS state and the basket lock stay as they are, so
					// the user can correct the rows and press again. The finally block still
					// re-enables the form.
					if (!UpdateSavedSalePayments(_posSavedBelgeId, odemekalemleri, out updError))
					{
						ShowFormMesaj("Ödemeler güncellenemedi: " + updError, FormMesaj.MesajTuru.Hata);
						return false;
					}
					FinalizeBelgeAfterPayment(_posSavedBelgeId);
					// The POS state is cleared and the basket unlocked before completion, so the
					// reset that follows starts from a normal state.
					_posOdemeAlindi = false;
					_posSavedBelgeId = 0;
					SetSepetVeOdemeKilitDurumu(false);
					return KaydetYeniAsyncSonrasiBasarili(checkEditVeresiye.Checked);
				}
				finally
				{
					SetKaydetmeDurumu(false);
				}
			}

			// Defaults to the active representative. It is replaced by the cashier card read only
			// when HerSatisdaKartOkumaTipi is 2 or 3.
			int TemsilciId = FormMenu.AktifTemsilciId;

            // Ödeme tutarı çok büyük kontrolu
            foreach (var a in odemekalemleri)
            {
                // Rows with a null amount are skipped. Any row above 900000 in its own currency
                // stops the save and moves focus to the payment grid.
                if (a.DovTutar != null && a.DovTutar > 900000)
                {
                    ShowFormMesaj(textEditFisNo.Text + " Ödeme Tutarı Hatalı Çok Büyük!!!!!", " Ödeme Tutarı Hatalı Çok Büyük!.", 5, Color.Red, FormMesaj.MesajTuru.Hata);
                    this.ActiveControl = gridControlOdemeToplami;
                    gridControlOdemeToplami.Focus();
                    return false;
                }
            }

            // Further confirmation for the payment amounts. A false result aborts the save here
            // without any additional message.
            if (!SupheliOdemeTutariOnayiAl())
                return false;

            if (string.IsNullOrWhiteSpace(textEditFisNo.Text))
            {
                ShowFormMesaj("Lütfen Fiş No Giriniz!", FormMesaj.MesajTuru.Hata);
                this.ActiveControl = textEditFisNo;
                textEditFisNo.Focus();
                return false;
            }

            // A null or empty basket cannot be saved.
            if (BelgeKalemiList == null || BelgeKalemiList.Count == 0)
            {
                ShowFormMesaj("Kayıt Edilecek Kalem Yok!", FormMesaj.MesajTuru.Hata);
                return false;
            }

            int secilenCariId = 0;
            // A conversion exception is logged and leaves the id at 0. Convert.ToInt32 also
            // returns 0 for a null EditValue, so both cases end in the "no customer" message.
            try { secilenCariId = Convert.ToInt32(gridLookUpEditCariKodu.EditValue); } catch (Exception ex) { LogSessizHata("Hızlı Satış - CariId okuma", ex); }
            if (secilenCariId == 0)
            {
                ShowFormMesaj("Cari Hesap Seçilmemiş!", FormMesaj.MesajTuru.Hata);
                return false;
            }

            if (!SatisCariKontrolOnayiAl(secilenCariId))
                return false;

            // Runs only after every basic validation has passed, and before any card read.
            SatisaKapanistaTemsilciKartiVeMerkezGuncelle();

            // Types 2 and 3 require the cashier card at closing. Whatever id the read returns
            // replaces the default TemsilciId in the request.
            if (FormMenu.HerSatisdaKartOkumaTipi == 2 || FormMenu.HerSatisdaKartOkumaTipi == 3)
            {
                TemsilciId = SaticiKartOkuDurumGostererek(
                    "Kasa Temsilcisi Kart Okutunuz.",
                    "Kasa temsilci kartı bekleniyor…",
                    false, false, false, false
                );

                ForceBarkodFocus();
            }

            // Eksik tahsilat kontrolü (her yol için)
            bool odemeCihaziIleTahsilEdilecek = InposFeatureGate.IsPaymentServiceEnabled()
                                             && !checkEditVeresiye.Checked
                                             && (odemekalemleri == null
                                                 || !odemekalemleri.Any(o => o != null && o.DovTutar.GetValueOrDefault() > 0));

            // The device collects the payment only when the payment service is enabled, the sale
            // is not a credit sale, and no payment row holds a positive amount. Example: all rows
            // are null or 0 and Veresiye is unchecked, so the device takes the whole total.
            string eksikTahsilatMesajiFinal;
            if (TryGetEksikTahsilatMesaji(checkEditVeresiye.Checked, odemeCihaziIleTahsilEdilecek, out eksikTahsilatMesajiFinal))
            {
                ShowFormMesaj(eksikTahsilatMesajiFinal, FormMesaj.MesajTuru.Hata);
                FocusOdemeKalemleri();
                return false;
            }

            // Items and payments are cloned so the worker thread reads copies while the UI lists
            // stay editable. Progress<string> is created here on the UI thread, so KaydetDurumYaz
            // reports are posted back to that thread.
            var request = new KaydetYeniRequest
            {
                TemsilciId = TemsilciId,
                FisNo = textEditFisNo.Text,
                Veresiye = checkEditVeresiye.Checked,
                CariId = secilenCariId,
                Tarih = dateEditTarih.DateTime,
                AktifDovizTuru = AktifDovizTuru,
                AktifKur = AktifKur,
                SatisTemsilciId = SatisTemsilciId,
                OdemeServisiCihazdanTahsilEdecek = odemeCihaziIleTahsilEdilecek,
                Kalemler = CloneBelgeKalemleri(BelgeKalemiList),
                Odemeler = CloneOdemeKalemleri(odemekalemleri),
                YuksekIndirimOnayli = _yuksekIndirimOnayli,
                YuksekIndirimKodu = _yuksekIndirimOnayKodu,
                YuksekIndirimMaxOran = _yuksekIndirimMaxOran,
                YuksekIndirimOran = _yuksekIndirimOnayOrani,
                Progress = new Progress<string>(KaydetDurumYaz)
            };

			// The whole form is disabled before the await, so no input can change state during the
			// background save.
			SetKaydetmeDurumu(true);
			KaydetDurumYaz("Satış kaydediliyor...");

			try
			{
				// KaydetYeniCore runs off the UI thread. The await resumes on the WinForms
				// context, so the control access below stays on the UI thread.
				var result = await Task.Run(() => KaydetYeniCore(request));
				// If the form closed during the save, no control is touched and only the result
				// decides the return value.
				if (IsDisposed || Disposing)
					return result != null && result.Success;
				if (result == null)
				{
					ShowFormMesaj("Kayıt sonucu alınamadı.", FormMesaj.MesajTuru.Hata);
					return false;
				}
				if (!result.Success)
				{
					ShowFormMesaj(result.ErrorMessage, FormMesaj.MesajTuru.Hata);
					return false;
				}

				// Shows the number returned by the save result in the fiş number box.
				textEditFisNo.Text = result.FisNo;

				KaydetDurumYaz("Satış kaydedildi. Ödeme servisi hazırlanıyor...");
				// Receives the cloned payment snapshot from the request, not the live payment
				// rows.
				var pay = await TryProcessPaymentServiceForSavedSaleAsync(result.BelgeId, request.Odemeler);
				if (!pay.Success)
				{
					string rbErr;
					// The saved sale is undone when the device does not approve. If the rollback
					// fails too, the message includes the BelgeId so the document can be located
					// by hand.
					bool rbOk = RollbackSavedFastSale(result.BelgeId, out rbErr);
					string msg = "Ödeme cihazından onay alınamadı.\n" + (pay.ErrorMessage ?? "");
					msg += rbOk ? "\n\nSatış kaydı geri alındı." : "\n\nDİKKAT: Satış kaydı otomatik geri alınamadı. BelgeId=" + result.BelgeId + "\n" + (rbErr ?? "");
					ShowFormMesaj(msg, FormMesaj.MesajTuru.Hata);
					return false;
				}

				// Device path: the amount the device collected replaces every payment row.
				if (request.OdemeServisiCihazdanTahsilEdecek)
				{
					// Sums DovGenelTutar in the active document currency. The lines below multiply
					// it by that currency's rate and then divide by the target row's rate.
					// Example: AktifDovizTuru 2, total 10, UsdKur 30 gives 300; a DovizTipi 1 row
					// gets 300, a USD row gets 10.
					decimal odemesizVarsayilanGenelToplamTL =
						request.Kalemler.Sum(k => k.DovGenelTutar);

					if (odemekalemleri != null)
					{
						foreach (var ok in odemekalemleri)
							ok.DovTutar = null;

						// Nakit true selects the OdemeTipi 1 row; false or null selects OdemeTipi
						// 2. Only the first matching row receives the amount. If no row matches,
						// all amounts stay null.
						int targetOdemeTipi = pay.Nakit == true ? 1 : 2;
						var target = odemekalemleri.FirstOrDefault(o => o.OdemeTipi == targetOdemeTipi);

						if (target != null)
						{
							decimal convertedPOSTutari = odemesizVarsayilanGenelToplamTL;

							// An AktifDovizTuru of 1 or any value outside 2 to 5 leaves the total
							// unconverted.
							if (AktifDovizTuru == 2) convertedPOSTutari *= UsdKur;
							else if (AktifDovizTuru == 3) convertedPOSTutari *= EurKur;
							else if (AktifDovizTuru == 4) convertedPOSTutari *= SarKur;
							else if (AktifDovizTuru == 5) convertedPOSTutari *= GbpKur;

							decimal finalPOSTutarInPaymentCurrency = convertedPOSTutari;

							// The positive-rate checks guard the division. A DovizTipi of 1, an
							// unknown type, or a non-positive rate keeps the converted amount as
							// it is.
							if (target.DovizTipi == 2 && UsdKur > 0)
								finalPOSTutarInPaymentCurrency = convertedPOSTutari / UsdKur;
							else if (target.DovizTipi == 3 && EurKur > 0)
								finalPOSTutarInPaymentCurrency = convertedPOSTutari / EurKur;
							else if (target.DovizTipi == 4 && SarKur > 0)
								finalPOSTutarInPaymentCurrency = convertedPOSTutari / SarKur;
							else if (target.DovizTipi == 5 && GbpKur > 0)
								finalPOSTutarInPaymentCurrency = convertedPOSTutari / GbpKur;

							target.DovTutar = finalPOSTutarInPaymentCurrency;
						}

						// A refresh failure is only logged, because the sale has already been
						// saved and paid at this point.
						try
						{
							gridControlOdemeToplami.RefreshDataSource();
							ToplamlariHesapla();
						}
						catch (Exception ex2) { LogSessizHata("Hızlı Satış - POS sonrası grid yenileme", ex2); }
					}

					string updateErr;
					// Writes the recalculated payment rows to the saved document, then finalizes
					// it.
					UpdateSavedSalePayments(result.BelgeId, odemekalemleri, out updateErr);

					FinalizeBelgeAfterPayment(result.BelgeId);
					// These two fields are read at the top of KaydetYeniAsync and send the next
					// call through the second-phase branch.
					_posOdemeAlindi = true;
					_posSavedBelgeId = result.BelgeId;

					SetSepetVeOdemeKilitDurumu(true);

					ShowFormMesaj(
						"Ödeme cihazından tahsilat başarıyla alındı. Lütfen sağ paneldeki ödeme dağılımını kontrol edin ve satışı tamamlamak için 'Ödeme Tamamla' butonuna basın.",
						FormMesaj.MesajTuru.Ok);

					// Returns false even though the sale is saved and paid. Completion and the
					// form reset wait until the user presses the button again.
					return false;
				}

				return KaydetYeniAsyncSonrasiBasarili(request.Veresiye);
			}
			finally
			{
				// Skipped once the form is disposed, because SetKaydetmeDurumu touches controls
				// and the cursor.
				if (!IsDisposed && !Disposing)
				{
					SetKaydetmeDurumu(false);
				}
			}
		}

		/// <summary>
		/// Shared completion for both phases. Both the in-place reset and the fallback that
		/// replaces the form return true.
		/// </summary>
		private bool KaydetYeniAsyncSonrasiBasarili(bool veresiyeSatis)
		{
			// When the second screen is active, it is cleared by passing a new empty list with
			// zero totals.
			if (FormMenu.Ekran2Aktif)
			{
				BelgeKalemiList = new List<BelgeKalemi>();
				FormPerakendeMusteriEkrani.ListeleYeni(BelgeKalemiList, 0m, 0m, 0m, 0m, 0m, labelControlDovizTipi.Text, 0);
			}

			// Types 1 and 3 ask for the seller card after the sale, so type 3 asks for a card both
			// at closing and at the next opening.
			bool satisSonrasiTemsilciKartiGerekli = FormMenu.HerSatisdaKartOkumaTipi == 1 || FormMenu.HerSatisdaKartOkumaTipi == 3;
			// The inline success notice is shown only for sales that are not credit sales.
			if (!veresiyeSatis)
				GosterKayitBasariliSatirIciBilgi();

			try
			{
				// A failed card read is logged and swallowed, so the form reset below still runs.
				if (!IsDisposed && !Disposing && satisSonrasiTemsilciKartiGerekli)
				{
					try { TrySatisTemsilciKartiYeniSatisAcilisi(); }
					catch (Exception tex) { LogSessizHata("Hızlı Satış - Kayıt sonrası satış temsilci kartı", tex); }
				}

				SatisSonrasiFormuSifirla();
				return true;
			}
			catch (Exception focusEx)
			{
				// Fallback: Form reuse edilemezse eski davranışa dön (yeni form aç, bu formu kapat)
				LogSessizHata("Hızlı Satış - Form sıfırlama (fallback yeni form aç)", focusEx);
				// Fallback when the reset throws. Both flags are set before Close(), and the
				// replacement form is queued to open on the message loop.
				kayitSonrasiKapanis = true;
				_kayitKapatmaAkisi = true;
				try { BelgeKalemiList?.Clear(); } catch (Exception clEx) { LogSessizHata("Hızlı Satış - Kayıt sonrası kalem temizleme", clEx); }
				QueueOpenNewFastSellForm();
				Close();
				return true;
			}
		}

		/// <summary>
		/// Satış başarıyla kaydedildikten sonra formu açık kalacak şekilde temiz haline getirir.
		/// </summary>
		private void SatisSonrasiFormuSifirla()
		{
			// POS state
			_posOdemeAlindi = false;
			_posSavedBelgeId = 0;
			EkranAcikSureBaslat();

			// Each later step sits in its own try block, so one failing control or lookup does not
			// stop the rest of the reset.
			SetSepetVeOdemeKilitDurumu(false);
			TouchMerkezGuncellemeSatisAktivitesi();
			GizleKayitBasariliSatirIciBilgi();

			// Sepet ve ödeme kalemleri
			try { BelgeKalemiList = new List<BelgeKalemi>(); } catch (Exception listEx) { LogSessizHata("Hızlı Satış - Kalem listesi reset", listEx); }
			try
			{
				// The payment rows themselves are kept, with their types, rates and codes, and
				// only their amounts are cleared.
				if (odemekalemleri != null)
				{
					foreach (var ok in odemekalemleri)
						if (ok != null) ok.DovTutar = null;
				}
			}
			catch (Exception okEx) { LogSessizHata("Hızlı Satış - Ödeme kalemleri sıfırlama", okEx); }

			// Kurlar + ödeme grid yenile + app/admin varsayılanları (yeni satışta her zaman uygulanır)
			try
			{
				// Order matters: rates are refreshed first, then copied into the payment rows,
				// then the default currency and payment code are applied.
				KurlariGüncelle();
				OdemeKalemleriKurlariniYenile();
				ApplyOnTanimliDovizVeOdemeKoduFromMenu();
			}
			catch (Exception kurEx) { LogSessizHata("Hızlı Satış - Satış sonrası kur ve varsayılan döviz/ödeme", kurEx); }

			// Grid'ler
			try { gridControlListe.DataSource = BelgeKalemiList; gridControlListe.RefreshDataSource(); }
			catch (Exception gridEx) { LogSessizHata("Hızlı Satış - Liste grid yenileme", gridEx); }
			// The list grid above is rebound rather than just refreshed, because BelgeKalemiList
			// now points to a new list instance.
			try { gridControlOdemeToplami?.RefreshDataSource(); }
			catch (Exception odmGridEx) { LogSessizHata("Hızlı Satış - Ödeme grid yenileme", odmGridEx); }

			// Fiş No tekrar üret
			try
			{
				// Uses module FaturaIrsaliye with type 7, the same template that
				// TryFastSellNumaraSablonunuOnar looks up.
				textEditFisNo.Text = Erp.YeniKayitNumarasiGetir(Erp.Modul.FaturaIrsaliye, 7);
			}
			catch (Exception fisEx) { LogSessizHata("Hızlı Satış - Yeni fiş no üretme", fisEx); }

			// Satır bilgisi reset
			try { calcEditMiktar.EditValue = 1; } catch { }
			try { calcEditFiyatDovizli.EditValue = 0; } catch { }

			try { gridLookUpEditMalzemeAdi.EditValue = null; } catch { }
			try { textEditSatirAciklama.Text = string.Empty; } catch { }
			try { textEditGenelAciklama.Text = string.Empty; } catch { }
			// Clears the high-discount approval, whose fields are copied into the next
			// KaydetYeniRequest.
			try { IndirimYetkiOnayiniSifirla(); } catch { }
			try { buttonEditMalzemeBarkod.Text = string.Empty; } catch { }
			try { labelControlBilgi.Text = string.Empty; } catch { }
			try { labelControlBarkodKodBilgi.Text = string.Empty; } catch { }
			try { labelControlBirimi.Text = string.Empty; } catch { }
			try { aktifMalz = null; } catch { }
			try { checkEditVeresiye.Checked = false; } catch { }

			// Hesaplar + genel & odak
			try { ToplamlariHesapla(); } catch (Exception th) { LogSessizHata("Hızlı Satış - Reset sonrası ToplamlariHesapla", th); }
			try { KalemHesapla(); } catch (Exception kh) { LogSessizHata("Hızlı Satış - Reset sonrası KalemHesapla", kh); }
			try
			{
				// Reapplies the default customer from the cached customer list. Nothing is applied
				// when the cache returns null.
				var cariListReset = HizliSatisVeriOnbellek.CarilerGetir();
				if (cariListReset != null) TryApplyVarsayilanCari(cariListReset, true);
			}
			catch (Exception csEx) { LogSessizHata("Hızlı Satış - Reset sonrası varsayılan cari", csEx); }
			try { ForceBarkodFocus(); } catch { }

			// Bekleyen merkez güncellemesi
			try
			{
				// The pending center update is scheduled last, after the form is back in its clean
				// state.
				if (frmana != null && !frmana.IsDisposed)
					frmana.TryScheduleBekleyenMerkezGuncelleme(this);
			}
			catch (Exception touchEx) { LogSessizHata("Hızlı Satış - Satış sonrası bekleyen merkez güncelleme", touchEx); }
		}

		/// <summary>
		/// Only a positive id from the card read replaces SatisTemsilciId and refreshes the header;
		/// any other result keeps the previous seller. Focus returns to the barcode box in every
		/// case.
		/// </summary>
		private void TrySatisTemsilciKartiYeniSatisAcilisi()
		{
			// Yeni satış açılışında satış temsilci kartı okut.
			if (FormMenu.HerSatisdaKartOkumaTipi != 1 && FormMenu.HerSatisdaKartOkumaTipi != 3)
				return;
			try
			{
				int tempSatisTemsilciId = SaticiKartOkuDurumGostererek(
					"Satış Temsilci Kart Okutunuz",
					"Kart okutma bekleniyor...",
					true, false, false, false
				);
				if (tempSatisTemsilciId > 0)
				{
					SatisTemsilciId = tempSatisTemsilciId;
					SatisTemsilciBasliginiGuncelle();
				}
			}
			catch (Exception tempSellerEx)
			{
				LogSessizHata("Hızlı Satış - Yeni satış açılış temsilci kartı", tempSellerEx);
			}
			finally
			{
				try { ForceBarkodFocus(); } catch { }
			}
		}

		/// <summary>Kayıt sonrası yeni satış penceresini stabilize eder (bir sonraki UI döngüsünde açılır).</summary>
		private void QueueOpenNewFastSellForm()
		{
			// Builds a new maximized fast-sale form as an MDI child of frmana and brings it to the
			// front.
			Action open = () =>
			{
				var frm = new FormHizliSatisBarkodYeni();
				frm.MdiParent = frmana;
				frm.WindowState = FormWindowState.Maximized;
				frm.Show();
				try
				{
					if (frmana != null && !frmana.IsDisposed)
						frmana.Activate();
					frm.BringToFront();
					frm.Activate();
				}
				catch (Exception activateEx) { LogSessizHata("Hızlı Satış - Yeni form odaklama", activateEx); }
			};

			try
			{
				// Prefers the parent's BeginInvoke, because this form closes right after the call.
				// It falls back to this form's handle, then to a direct call. If queuing throws,
				// the form is opened directly.
				if (frmana != null && !frmana.IsDisposed && frmana.IsHandleCreated)
					frmana.BeginInvoke(open);
				else if (this.IsHandleCreated)
					this.BeginInvoke(open);
				else
					open();
			}
			catch (Exception queueEx)
			{
				LogSessizHata("Hızlı Satış - Yeni form BeginInvoke", queueEx);
				try { open(); } catch (Exception openEx) { LogSessizHata("Hızlı Satış - Yeni form açma", openEx); }
			}
		}

		/// <summary>
		/// Turning the flag on disables the form and the button and shows the wait cursor. Turning
		/// it off restores them, resets the button text and focuses the barcode box. Each true call
		/// is matched by a false call in a finally block.
		/// </summary>
		private void SetKaydetmeDurumu(bool aktif)
		{
			_kaydetIslemiDevamEdiyor = aktif;
			TouchMerkezGuncellemeSatisAktivitesi();
			this.UseWaitCursor = aktif;
			this.Cursor = aktif ? Cursors.WaitCursor : Cursors.Default;
			this.Enabled = !aktif;
			simpleButtonKaydetYeni.Enabled = !aktif;

			if (aktif)
				simpleButtonKaydetYeni.Text = "İşleniyor...";

			if (!aktif)
				ApplyPaymentServiceButtonText();

			if (!aktif)
				ForceBarkodFocus();
		}

		/// <summary>
		/// Checks for null or a disposed label because progress reports can arrive late. Errors are
		/// only logged.
		/// </summary>
		private void KaydetDurumYaz(string mesaj)
		{
			try
			{
				if (labelControlBilgi != null && !labelControlBilgi.IsDisposed)
				{
					labelControlBilgi.Text = mesaj ?? string.Empty;
				}
			}
			catch (Exception ex) { LogSessizHata("Hızlı Satış - kayıt durum yazısı", ex); }
		}

		/// <summary>
		/// Copies only the listed fields, so any other BelgeKalemi property is left at its default.
		/// A null source gives an empty list.
		/// </summary>
		private static List<BelgeKalemi> CloneBelgeKalemleri(IEnumerable<BelgeKalemi> kalemler)
		{
			if (kalemler == null) return new List<BelgeKalemi>();
			return kalemler.Select(k => new BelgeKalemi
			{
				Miktar = k.Miktar,
				MalzemeId = k.MalzemeId,
				Carpan = k.Carpan,
				Kur = k.Kur,
				Isk1 = k.Isk1,
				DovBirimFiyat = k.DovBirimFiyat,
				DovIskTutari = k.DovIskTutari,
				DovNetTutar = k.DovNetTutar,
				DovKdvTutar = k.DovKdvTutar,
				DovGenelTutar = k.DovGenelTutar,
				KdvOran = k.KdvOran,
				MalzemeKodu = k.MalzemeKodu,
				MalzemeAdi = k.MalzemeAdi,
				Barkodu = k.Barkodu,
				Brm = k.Brm,
				Aciklama = k.Aciklama
			}).ToList();
		}

		/// <summary>
		/// Splits cigarette lines priced above CigaretteBasePriceTl into a product line at the base
		/// price with 0 VAT and a HIZMET line carrying the rest with VAT included. Other lines are
		/// copied unchanged. Example: Miktar 2, DovGenelTutar 300, rate 1, base P below 150 gives a
		/// product net of 2P and a service gross of 2(150−P).
		/// </summary>
		private static List<BelgeKalemi> BuildCigaretteServiceSplitLines(
			IEnumerable<BelgeKalemi> kalemler,
			Dictionary<int, Malzeme> malzemeMap,
			decimal aktifKur)
		{
			var result = new List<BelgeKalemi>();
			if (kalemler == null) return result;
			// A non-positive rate is treated as 1, so the base-price division below cannot divide
			// by zero.
			if (aktifKur <= 0m) aktifKur = 1m;

			foreach (var src in kalemler)
			{
				if (src == null)
					continue;

				Malzeme malz = null;
				if (malzemeMap != null)
					malzemeMap.TryGetValue(src.MalzemeId, out malz);

				bool isCigarette = IsCigaretteProduct(malz);
				bool quantityOk = src.Miktar > 0m;
				bool priceOk = src.DovBirimFiyat > 0m;

				if (!isCigarette || !quantityOk || !priceOk)
				{
					result.Add(CloneBelgeKalemi(src));
					continue;
				}

				// Derives the unit price from DovGenelTutar, so discount and VAT are already
				// included. Miktar is known to be positive here.
				decimal discountedUnitPrice = src.DovGenelTutar / src.Miktar;
				decimal lineTlPrice = Math.Round(discountedUnitPrice * aktifKur, 2, MidpointRounding.AwayFromZero);
				// Lines whose rounded TL unit price does not exceed the base price stay as a
				// single line.
				if (lineTlPrice <= CigaretteBasePriceTl)
				{
					result.Add(CloneBelgeKalemi(src));
					continue;
				}

				// The base price is converted back to the document currency and rounded to 8
				// decimals, like the other amounts.
				decimal productUnitPrice = Math.Round(CigaretteBasePriceTl / aktifKur, 8, MidpointRounding.AwayFromZero);
				decimal remainingUnitPrice = Math.Round(discountedUnitPrice - productUnitPrice, 8, MidpointRounding.AwayFromZero);

				if (remainingUnitPrice <= 0m)
				{
					result.Add(CloneBelgeKalemi(src));
					continue;
				}

				var productLine = CloneBelgeKalemi(src);
				productLine.DovBirimFiyat = productUnitPrice;
				productLine.DovIskTutari = 0m;
				productLine.KdvOran = 0m;
				productLine.DovNetTutar = Math.Round(productUnitPrice * src.Miktar, 8, MidpointRounding.AwayFromZero);
				productLine.DovKdvTutar = 0m;
				productLine.DovGenelTutar = productLine.DovNetTutar;

				// The service line has MalzemeId 0 and the code HIZMET, and it falls back to a
				// Carpan of 1 when the source value is not positive.
				var remainingLine = new BelgeKalemi
				{
					Miktar = src.Miktar,
					MalzemeId = 0,
					Carpan = src.Carpan <= 0m ? 1m : src.Carpan,
					Kur = src.Kur,
					Isk1 = 0m,
					DovBirimFiyat = remainingUnitPrice,
					DovIskTutari = 0m,
					KdvOran = 20m,
					MalzemeKodu = "HIZMET",
					MalzemeAdi = "HIZMET",
					Barkodu = string.Empty,
					Brm = "ADET",
					Aciklama = "HIZMET"
				};

				remainingLine.DovGenelTutar = Math.Round(remainingUnitPrice * src.Miktar, 8, MidpointRounding.AwayFromZero);
				// The 20% VAT is inside the gross amount. Example: gross 60 gives net 50 and VAT
				// 10.
				remainingLine.DovNetTutar = Math.Round(remainingLine.DovGenelTutar / 1.20m, 8, MidpointRounding.AwayFromZero);
				remainingLine.DovKdvTutar = Math.Round(remainingLine.DovGenelTutar - remainingLine.DovNetTutar, 8, MidpointRounding.AwayFromZero);

				result.Add(productLine);
				result.Add(remainingLine);
			}

			return result;
		}

		private static BelgeKalemi CloneBelgeKalemi(BelgeKalemi k)
		{
			if (k == null) return null;

			return new BelgeKalemi
			{
				Miktar = k.Miktar,
				MalzemeId = k.MalzemeId,
				Carpan = k.Carpan,
				Kur = k.Kur,
				Isk1 = k.Isk1,
				DovBirimFiyat = k.DovBirimFiyat,
				DovIskTutari = k.DovIskTutari,
				DovNetTutar = k.DovNetTutar,
				DovKdvTutar = k.DovKdvTutar,
				DovGenelTutar = k.DovGenelTutar,
				KdvOran = k.KdvOran,
				MalzemeKodu = k.MalzemeKodu,
				MalzemeAdi = k.MalzemeAdi,
				Barkodu = k.Barkodu,
				Brm = k.Brm,
				Aciklama = k.Aciklama
			};
		}

		/// <summary>
		/// A non-zero Kdv rules a product out, and a null Kdv counts as 0. After that, category 003
		/// matches, category 030 matches with an 030.01 sub-category or group prefix, or the
		/// product name is matched on the listed words with two exclusions.
		/// </summary>
		private static bool IsCigaretteProduct(Malzeme malzeme)
		{
			if (malzeme == null) return false;

			if ((malzeme.Kdv ?? 0m) != 0m) return false;

			string kategoriKodu = (malzeme.Kategorikodu ?? string.Empty).Trim();
			string altKategoriKodu = (malzeme.AltKategorikodu ?? string.Empty).Trim();
			string grupKodu = (malzeme.GrupKodu ?? string.Empty).Trim();
			string mal = NormalizeTurkishText(malzeme.Adi);

			// Sigara ürünlerinin kategorisi 003.
			if (kategoriKodu == "003")
				return true;

			// Kategori 030 altında alt kategori veya grup kodu 030.01 ile başlayanlar.
			if (kategoriKodu == "030")
			{
				if (altKategoriKodu.StartsWith("030.01") || grupKodu.StartsWith("030.01"))
					return true;
			}

			// Ada göre eşleşme.
			return mal.Contains("TUTUN") || (mal.Contains("SIGARA") && !mal.Contains("KAGIDI") && !mal.Contains("BOREGI"));
		}

		/// <summary>
		/// ToUpperInvariant leaves 'İ' unchanged, so it is replaced separately. The result is that
		/// "sigara" and "SİGARA" both become SIGARA.
		/// </summary>
		private static string NormalizeTurkishText(string value)
		{
			return (value ?? string.Empty)
				.Trim()
				.ToUpperInvariant()
				.Replace('İ', 'I')
				.Replace('Ğ', 'G')
				.Replace('Ü', 'U')
				.Replace('Ş', 'S')
				.Replace('Ö', 'O')
				.Replace('Ç', 'C');
		}

		/// <summary>
		/// Copies only the eight listed payment fields. A null source gives an empty list.
		/// </summary>
		private static List<OdemeKalemi> CloneOdemeKalemleri(IEnumerable<OdemeKalemi> odemeler)
		{
			if (odemeler == null) return new List<OdemeKalemi>();
			return odemeler.Select(o => new OdemeKalemi
			{
				OdemeTipi = o.OdemeTipi,
				DovTutar = o.DovTutar,
				DovKur = o.DovKur,
				OdemeTipiAdi = o.OdemeTipiAdi,
				KasaKodu = o.KasaKodu,
				PosKodu = o.PosKodu,
				DovizTipiYazi = o.DovizTipiYazi,
				DovizTipi = o.DovizTipi
			}).ToList();
		}

		/// <summary>
		/// Returns 1 when there is no default warehouse code, when no warehouse matches, or when
		/// the query throws.
		/// </summary>
		private int GetAktifSatisAmbarId(Erp_EntitiyEntities erp)
		{
			try
			{
				string aktifAmbarKodu = (FormMenu.OndegerAmbarKodu ?? string.Empty).Trim();
				if (!string.IsNullOrWhiteSpace(aktifAmbarKodu))
				{
					var aktifAmbar = erp.MalzemeAmbarlari
						.Where(a => a.SirketKodu == FormMenu.SirketNo && a.AmbarKodu == aktifAmbarKodu)
						.FirstOrDefault();
					if (aktifAmbar != null)
						return aktifAmbar.ID;
				}
			}
			catch (Exception ex) { LogSessizHata("Hızlı Satış - Aktif satış ambarı bulma", ex); }
			return 1;
		}

		/// <summary>
		/// Looks up the type-7 template for the company and department. It finds the largest
		/// numeric suffix among type-7 documents with the template prefix and stores the larger of
		/// that and the template's No. Example: prefix "HS", Uzunluk 8, largest suffix 42 gives
		/// "HS000043".
		/// </summary>
		private static bool TryFastSellNumaraSablonunuOnar(Erp_EntitiyEntities erp, out string sonrakiNo, out string mesaj)
		{
			sonrakiNo = string.Empty;
			mesaj = string.Empty;
			try
			{
				// Casts the module to int, formats it as a string and parses it back, which yields
				// the same integer.
				int modulNo = Convert.ToInt32(((int)Erp.Modul.FaturaIrsaliye).ToString("D"));
				var sablon = erp.NumaraSablonu
					.Where(sab => sab.SirketKodu == FormMenu.SirketNo
						&& sab.ModulNo == modulNo
						&& sab.Islemtipi == 7
						&& (sab.BolumKodu == null || sab.BolumKodu == "-1" || sab.BolumKodu == "" || sab.BolumKodu == FormMenu.BolumNo))
					.FirstOrDefault();

				if (sablon == null)
				{
					mesaj = "Hızlı satış numara şablonu bulunamadı.";
					return false;
				}

				string prefix = sablon.Onek ?? string.Empty;
				int uzunluk = sablon.Uzunluk ?? 0;
				int padLen = uzunluk > prefix.Length ? uzunluk - prefix.Length : 0;
				string prefixLike = EscapeSqlLike(prefix) + "%";

				// TRY_CONVERT drops numbers whose text after the prefix is not an integer.
				// SUBSTRING starts one character after the prefix.
				var maxDocNo = erp.Database.SqlQuery<int?>(
					@"SELECT MAX(TRY_CONVERT(int, SUBSTRING([No], @prefixLen + 1, 50)))
                      FROM Belgeler
                      WHERE Turu = 7
                        AND [No] LIKE @prefixLike ESCAPE '\'
                        AND TRY_CONVERT(int, SUBSTRING([No], @prefixLen + 1, 50)) IS NOT NULL",
					new System.Data.SqlClient.SqlParameter("@prefixLen", prefix.Length),
					new System.Data.SqlClient.SqlParameter("@prefixLike", prefixLike)).FirstOrDefault();

				// Taking the larger value means the counter is never lowered, even when the
				// documents hold smaller numbers.
				int sonNo = Math.Max(sablon.No ?? 0, maxDocNo ?? 0);
				sablon.No = sonNo;
				erp.SaveChanges();

				int nextNo = sonNo + 1;
				string sonNoBolum = padLen > 0 ? nextNo.ToString().PadLeft(padLen, '0') : nextNo.ToString();
				sonrakiNo = prefix + sonNoBolum;
				mesaj = "Numara şablonu düzeltildi. Yeni fiş no: " + sonrakiNo;
				return true;
			}
			catch (Exception ex)
			{
				mesaj = "Numara şablonu düzeltme hatası: " + ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Escapes the backslash first so the escapes added afterwards are not doubled, matching
		/// ESCAPE '\' in the query. Example: "A_1" becomes "A\_1".
		/// </summary>
		private static string EscapeSqlLike(string value)
		{
			return (value ?? string.Empty)
				.Replace("\\", "\\\\")
				.Replace("%", "\\%")
				.Replace("_", "\\_")
				.Replace("[", "\\[");
		}
	}
}
