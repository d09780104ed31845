/*
 * Saves the current quick-sale screen as a type 7 document in one database transaction and returns
 * whether the save succeeded. First it checks payment amounts, may replace the sales
 * representative with one read from a card, settles on a document number that is not yet used, and
 * checks the customer and any payment shortfall. It then writes the header, one customer debit
 * movement, one detail row per item and one row per positive payment, and commits. On success it
 * clears the lists, closes the form and queues a new one; any exception rolls the transaction back
 * and shows the error. Because of the Obsolete attribute with error set to true, any call to this
 * method fails to compile.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ErpEntityLibrary;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Configuration;
using System.Data;
using System.Data.Entity;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Management;
using System.Media;
using System.Net.Http;
using System.Windows.Forms;

namespace ObdaRia
{
	public partial class FormHizliSatisBarkodYeni : XtraForm
	{
		[Obsolete("Yeni kayıt akışı KaydetYeniAsync() üzerinden çalışıyor. Bu eski senkron metodu çağırmak derleme hatasıdır.", true)]
		private bool KaydetYeni()
		{
			// Upper limit on a single payment line in its own currency; a line above it stops the
			// save and puts focus on the payment grid. Lines with no amount are skipped.
			decimal num = 900000m;
			int aktifTemsilciId = FormMenu.AktifTemsilciId;
			foreach (OdemeKalemi odemeKalemi in odemekalemleri)
			{
				decimal? dovTutar = odemeKalemi.DovTutar;
				if (!dovTutar.HasValue)
				{
					continue;
				}
				decimal? dovTutar2 = odemeKalemi.DovTutar;
				decimal num3 = num;
				if (dovTutar2.GetValueOrDefault() > num3 && dovTutar2.HasValue)
				{
					ShowFormMesaj(textEditFisNo.Text + " Ödeme Tutarı Hatalı Çok Büyük!!!!!", " Ödeme Tutarı Hatalı Çok Büyük!.", 5, Color.Red, FormMesaj.MesajTuru.Hata);
					base.ActiveControl = gridControlOdemeToplami;
					gridControlOdemeToplami.Focus();
					return false;
				}
			}
			if (!SupheliOdemeTutariOnayiAl())
			{
				return false;
			}
			// With card reading types 2 and 3, the id returned by the card prompt replaces the
			// active representative id and is later stored as PlasiyerId on the header and detail
			// rows.
			if (FormMenu.HerSatisdaKartOkumaTipi == 2 || FormMenu.HerSatisdaKartOkumaTipi == 3)
			{
				aktifTemsilciId = SaticiKartOkuDurumGostererek("Kasa Temsilcisi Kart Okutunuz.", "Kasa temsilci kartı bekleniyor…");
				ForceBarkodFocus();
			}
			using Erp_EntitiyEntities erp_EntitiyEntities = new Erp_EntitiyEntities();
			using DbContextTransaction dbContextTransaction = erp_EntitiyEntities.Database.BeginTransaction();
			try
			{
				Belgeler belgeler = new Belgeler();
				if (textEditFisNo.Text == "")
				{
					ShowFormMesaj("Lütfen Fiş No Giriniz!", FormMesaj.MesajTuru.Hata);
					base.ActiveControl = textEditFisNo;
					textEditFisNo.Focus();
					return false;
				}
				string text = textEditFisNo.Text;
				// Loops until the number is not yet used by a type 7 document. If the clash is the
				// counter's current value, the counter is advanced and re-read; otherwise the
				// counter's value is tried. Example: typed "A100" exists and the counter shows
				// "A100", so the counter moves on and "A101" is checked next.
				while (erp_EntitiyEntities.Belgeler.Any((Belgeler x) => x.No == text && x.Turu == 7))
				{
					string text2 = Erp.YeniKayitNumarasiGetir(Erp.Modul.FaturaIrsaliye, 7);
					if (text == text2)
					{
						Erp.YeniKayitNumaraArtir(Erp.Modul.FaturaIrsaliye, 7);
						text = Erp.YeniKayitNumarasiGetir(Erp.Modul.FaturaIrsaliye, 7);
					}
					else
					{
						text = text2;
					}
				}
				// When the chosen number is the counter's current value, the counter is advanced
				// so the next sale does not get the same number.
				if (text == Erp.YeniKayitNumarasiGetir(Erp.Modul.FaturaIrsaliye, 7))
				{
					Erp.YeniKayitNumaraArtir(Erp.Modul.FaturaIrsaliye, 7);
				}
				textEditFisNo.Text = text;
				belgeler.No = text;
				// A credit sale may not use the predefined retail customer. Failures in this
				// lookup are logged and do not block the save.
				if (checkEditVeresiye.Checked)
				{
					try
					{
						string text3 = FormMenu.OnTanimliCari;
						if (!string.IsNullOrWhiteSpace(text3))
						{
							text3 = text3.Trim();
							Cari cari = erp_EntitiyEntities.Cariler.Where((Cari c) => c.Kodu == text3 && c.SirketKodu == FormMenu.SirketNo).FirstOrDefault();
							if (cari != null && Convert.ToInt32(gridLookUpEditCariKodu.EditValue) == cari.CariId)
							{
								ShowFormMesaj("Veresiye Satışlar Perakende Satışlar Carisine Olamaz! Cari Hesap Seçiniz!", FormMesaj.MesajTuru.Hata);
								return false;
							}
						}
					}
					catch (Exception ex)
					{
						LogSessizHata("Hızlı Satış Eski Kayıt - Veresiye varsayılan cari kontrolü", ex);
					}
				}
				if (BelgeKalemiList.Count == 0)
				{
					ShowFormMesaj("Kayıt Edilecek Kalem Yok!", FormMesaj.MesajTuru.Hata);
					return false;
				}
				// Totals stay in the active currency here and are converted with AktifKur when the
				// header is filled. The gross total is net plus discount, summed over all items.
				decimal dovGenelToplam = BelgeKalemiList.Sum((BelgeKalemi s) => s.DovGenelTutar);
				decimal num4 = BelgeKalemiList.Sum((BelgeKalemi s) => s.DovNetTutar + s.DovIskTutari);
				decimal num5 = BelgeKalemiList.Sum((BelgeKalemi s) => s.DovIskTutari);
				decimal dovNetToplam = BelgeKalemiList.Sum((BelgeKalemi s) => s.DovNetTutar);
				decimal dovKdvToplam = BelgeKalemiList.Sum((BelgeKalemi s) => s.DovKdvTutar);
				// Loads all materials for the items in one query; items whose material is not
				// found get no detail row later.
				List<int> malzemeIdler = BelgeKalemiList.Select((BelgeKalemi k) => k.MalzemeId).Distinct().ToList();
				Dictionary<int, Malzeme> dictionary = (from p in erp_EntitiyEntities.Malzemeler
					where malzemeIdler.Contains(p.MalzemeId)
					select p).ToDictionary((Malzeme p) => p.MalzemeId, (Malzeme p) => p);
				// An unreadable or empty customer value leaves this at zero, which stops the save.
				int num6 = 0;
				try
				{
					num6 = Convert.ToInt32(gridLookUpEditCariKodu.EditValue);
				}
				catch (Exception ex2)
				{
					LogSessizHata("Hızlı Satış - Veresiye varsayılan cari kontrolü", ex2);
				}
				if (num6 == 0)
				{
					ShowFormMesaj("Cari Hesap Seçilmemiş!", FormMesaj.MesajTuru.Hata);
					return false;
				}
				if (aktifcari == null || aktifcari.CariId != num6)
				{
					EnsureAktifCariFromEditValue(num6);
				}
				decimal dovizFast = HesaplaOdemeToplamiAktifDoviz(odemekalemleri);
				// Shortfall is the amount to collect minus the payments after YukariTamBirim. The
				// tolerance is clamped to zero or more, and a non-credit sale fails only when the
				// shortfall exceeds tolerance plus 0.01; with tolerance 0, a shortfall of 0.50
				// fails and 0.005 passes.
				decimal num7 = SatisToplamiTahsilatIcin() - YukariTamBirim(dovizFast);
				decimal num8 = 0m;
				try
				{
					num8 = FormMenu.OdemeEksikDuyarliligi;
				}
				catch
				{
					num8 = 0m;
				}
				if (num8 < 0m)
				{
					num8 = 0m;
				}
				if (!checkEditVeresiye.Checked && num7 > num8 + 0.01m)
				{
					ShowFormMesaj("Ödeme eksik. Satış kapatılamaz!", FormMesaj.MesajTuru.Hata);
					return false;
				}
				belgeler.EklemeZamani = DateTime.Now;
				belgeler.EkleyenKullaniciAdiSoyadi = FormMenu.AktifKullanici.AdiSoyadi;
				belgeler.EkleyenKullaniciId = FormMenu.AktifKullanici.ID;
				belgeler.PlasiyerId = aktifTemsilciId;
				belgeler.TemsilciId = SatisTemsilciId;
				belgeler.No = textEditFisNo.Text;
				belgeler.Tarih = dateEditTarih.DateTime;
				belgeler.Turu = 7;
				belgeler.Vade = dateEditTarih.DateTime;
				belgeler.SirketKodu = FormMenu.SirketNo;
				belgeler.BolumKodu = FormMenu.BolumNo;
				belgeler.Masraf = 0m;
				string text4 = "";
				belgeler.CariId = num6;
				if (aktifcari != null)
				{
					text4 = aktifcari.Adi;
				}
				belgeler.Durumu = 0;
				belgeler.Ozelkod = "";
				if (checkEditVeresiye.Checked)
				{
					belgeler.BelgeNo = "Veresiye";
					belgeler.Ozelkod = "Veresiye";
					belgeler.Aciklama = "Veresiye Satış" + text4;
				}
				// Local amounts are currency amounts times AktifKur; DovizGenelToplam keeps the
				// currency total and DovizKuru the rate used.
				belgeler.GenelToplam = dovGenelToplam * AktifKur;
				belgeler.Brut = num4 * AktifKur;
				belgeler.Isk = num5 * AktifKur;
				belgeler.GenelIskTutar1 = 0m;
				belgeler.Net = dovNetToplam * AktifKur;
				belgeler.Kdv = dovKdvToplam * AktifKur;
				belgeler.Masraf = 0m;
				belgeler.AmbarId = GetAktifSatisAmbarId(erp_EntitiyEntities);
				belgeler.EkKdv = 0m;
				belgeler.MiktarBrutKg = 0m;
				belgeler.MiktarHacimDs = 0m;
				belgeler.MiktarNetKg = 0m;
				belgeler.DovizTuru = AktifDovizTuru;
				belgeler.DovizGenelToplam = dovGenelToplam;
				belgeler.DovizKuru = AktifKur;
				belgeler.SirketAktarildi = false;
				belgeler.PerakendeDurumu = 1;
				erp_EntitiyEntities.Belgeler.Add(belgeler);
				// Saved on its own first so BelgeId holds the saved value, which the movement,
				// detail and payment rows below all copy.
				erp_EntitiyEntities.SaveChanges();
				// Records the whole sale as a debit on the customer account, with the open amount
				// equal to the debit. Durumu was set to 0 above, so the row is always added here.
				if (belgeler.CariId.HasValue)
				{
					CariHareketleri cariHareketleri = new CariHareketleri();
					cariHareketleri.Aciklama = belgeler.Aciklama;
					cariHareketleri.BolumKodu = belgeler.BolumKodu;
					cariHareketleri.CariId = belgeler.CariId;
					cariHareketleri.PlasiyerId = belgeler.PlasiyerId;
					cariHareketleri.HareketBelgeId = belgeler.BelgeId;
					cariHareketleri.HareketModul = 3;
					cariHareketleri.SirketKodu = FormMenu.SirketNo;
					cariHareketleri.Turu = 27;
					cariHareketleri.Tutar = belgeler.GenelToplam;
					cariHareketleri.Tarih = belgeler.Tarih;
					cariHareketleri.KayitTarihi = DateTime.Now;
					cariHareketleri.No = belgeler.No;
					cariHareketleri.GirisCikisKodu = -1;
					cariHareketleri.Alacak = 0m;
					cariHareketleri.Borc = belgeler.GenelToplam;
					cariHareketleri.DovizTuru = AktifDovizTuru;
					cariHareketleri.DovizKuru = belgeler.DovizKuru;
					cariHareketleri.DovizTutar = belgeler.DovizGenelToplam;
					cariHareketleri.AcikTutar = cariHareketleri.Borc;
					cariHareketleri.GizliBelge = false;
					if (belgeler.Durumu == 0)
					{
						erp_EntitiyEntities.CariHareketleri.Add(cariHareketleri);
					}
				}
				// Change detection and validation are switched off while many rows are added and
				// restored before the final save, which then runs with the context's earlier
				// settings.
				bool autoDetectChangesEnabled = erp_EntitiyEntities.Configuration.AutoDetectChangesEnabled;
				bool validateOnSaveEnabled = erp_EntitiyEntities.Configuration.ValidateOnSaveEnabled;
				erp_EntitiyEntities.Configuration.AutoDetectChangesEnabled = false;
				erp_EntitiyEntities.Configuration.ValidateOnSaveEnabled = false;
				foreach (BelgeKalemi belgeKalemi in BelgeKalemiList)
				{
					BelgeDetaylari belgeDetaylari = new BelgeDetaylari();
					if (!dictionary.TryGetValue(belgeKalemi.MalzemeId, out var value) || value == null)
					{
						continue;
					}
					belgeDetaylari.MalzemeId = value.MalzemeId;
					belgeDetaylari.Isk1 = belgeKalemi.Isk1;
					belgeDetaylari.Isk2 = 0m;
					belgeDetaylari.Isk3 = 0m;
					belgeDetaylari.Isk4 = 0m;
					belgeDetaylari.Isk5 = 0m;
					belgeDetaylari.Isk6 = 0m;
					belgeDetaylari.Isk7 = 0m;
					belgeDetaylari.Isk8 = 0m;
					belgeDetaylari.Isk1Tutar = belgeKalemi.DovIskTutari * AktifKur;
					belgeDetaylari.Isk2Tutar = 0m;
					belgeDetaylari.Isk3Tutar = 0m;
					belgeDetaylari.Isk4Tutar = 0m;
					belgeDetaylari.Isk5Tutar = 0m;
					belgeDetaylari.Isk6Tutar = 0m;
					belgeDetaylari.Isk7Tutar = 0m;
					belgeDetaylari.Isk8Tutar = 0m;
					belgeDetaylari.PlasiyerId = belgeler.PlasiyerId;
					belgeDetaylari.AmbarFisAltSatiri = false;
					belgeDetaylari.AmbarKodu = "0";
					// The base quantity uses the item's multiplier, while the stored unit is
					// always the material's first unit with multiplier 1.
					belgeDetaylari.AnaMiktari = belgeKalemi.Miktar * belgeKalemi.Carpan;
					belgeDetaylari.Miktar = belgeKalemi.Miktar;
					belgeDetaylari.BelgeId = belgeler.BelgeId;
					belgeDetaylari.BolumKodu = belgeler.BolumKodu;
					belgeDetaylari.Brm = value.Brm1;
					belgeDetaylari.BrmCarpani = decimal.One;
					belgeDetaylari.BrmFiyati = belgeKalemi.DovBirimFiyat * AktifKur;
					belgeDetaylari.BrmSira = 1;
					// Gross is the local unit price times quantity; for example a currency price
					// of 2 at rate 30 is 60, and 3 units give 180.
					decimal? brmFiyati = belgeDetaylari.BrmFiyati;
					decimal value2 = brmFiyati.Value;
					decimal? miktar = belgeDetaylari.Miktar;
					belgeDetaylari.Brut = value2 * miktar.Value;
					belgeDetaylari.GenelTutar = belgeKalemi.DovGenelTutar * AktifKur;
					belgeDetaylari.GirisCikisKodu = -1;
					belgeDetaylari.IskTutari = belgeKalemi.DovIskTutari * AktifKur;
					belgeDetaylari.KayitTarihi = DateTime.Now;
					belgeDetaylari.Kdv = belgeKalemi.DovKdvTutar * AktifKur;
					belgeDetaylari.KdvOran = value.Kdv;
					belgeDetaylari.Net = belgeKalemi.DovNetTutar * AktifKur;
					belgeDetaylari.No = belgeler.No;
					belgeDetaylari.SirketKodu = belgeler.SirketKodu;
					belgeDetaylari.Tarih = belgeler.Tarih;
					belgeDetaylari.Turu = belgeler.Turu;
					belgeDetaylari.CariHesapId = 0;
					belgeDetaylari.CariHesapSubeId = 0;
					belgeDetaylari.DovizBirimFiyat = belgeKalemi.DovBirimFiyat;
					belgeDetaylari.DovizKuru = AktifKur;
					belgeDetaylari.DovizTuru = AktifDovizTuru;
					belgeDetaylari.DovizGenelTutar = belgeKalemi.DovGenelTutar;
					try
					{
						belgeDetaylari.CariHesapId = belgeler.CariId;
						belgeDetaylari.CariHesapSubeId = 0;
					}
					catch
					{
						belgeDetaylari.CariHesapId = 0;
						belgeDetaylari.CariHesapSubeId = 0;
					}
					belgeDetaylari.Masraf = 0m;
					belgeDetaylari.Aciklama = belgeKalemi.Aciklama;
					belgeDetaylari.DetayAciklama = BuildFastSellCurrencyDescription(belgeKalemi);
					erp_EntitiyEntities.BelgeDetaylari.Add(belgeDetaylari);
				}
				// Only payment lines with a positive amount are stored, each with its own
				// currency, rate and payment type.
				foreach (OdemeKalemi odemeKalemi2 in odemekalemleri)
				{
					decimal? dovTutar3 = odemeKalemi2.DovTutar;
					if (dovTutar3.GetValueOrDefault() > 0m && dovTutar3.HasValue)
					{
						erp_EntitiyEntities.BelgeParcaliTahsilatlari.Add(new BelgeParcaliTahsilatlari
						{
							OdemeTipi = odemeKalemi2.OdemeTipi,
							OdemeTipiYazi = odemeKalemi2.OdemeTipiAdi,
							SirketKodu = FormMenu.SirketNo,
							BelgeId = belgeler.BelgeId,
							DovizKuru = odemeKalemi2.DovKur,
							DovizTuru = odemeKalemi2.DovizTipi,
							DovizTuruYazi = odemeKalemi2.DovizTipiYazi,
							DovizTutar = odemeKalemi2.DovTutar
						});
					}
				}
				erp_EntitiyEntities.Configuration.AutoDetectChangesEnabled = autoDetectChangesEnabled;
				erp_EntitiyEntities.Configuration.ValidateOnSaveEnabled = validateOnSaveEnabled;
				// Writes the movement, detail and payment rows together; the commit follows only
				// if this save succeeds.
				erp_EntitiyEntities.SaveChanges();
				dbContextTransaction.Commit();
				// When the customer display is on, it is reset with an empty list and zero totals.
				if (FormMenu.Ekran2Aktif)
				{
					BelgeKalemiList = new List<BelgeKalemi>();
					FormPerakendeMusteriEkrani.ListeleYeni(BelgeKalemiList, 0m, 0m, 0m, 0m, 0m, labelControlDovizTipi.Text, 0);
				}
				ShowFormMesaj("Kayıt Başarılı.", "İşlem Tamam", 2, FormMesaj.MesajTuru.Ok);
				// These flags mark the close that follows as a post-save close before Close is
				// called.
				kayitSonrasiKapanis = true;
				_kayitKapatmaAkisi = true;
				try
				{
					BelgeKalemiList?.Clear();
				}
				catch (Exception ex3)
				{
					LogSessizHata("Hızlı Satış Eski Kayıt - Kayıt sonrası kalem listesi temizleme", ex3);
				}
				QueueOpenNewFastSellForm();
				Close();
				return true;
			}
			catch (Exception ex4)
			{
				// Rolls back everything in this transaction, including the header already saved,
				// and shows the error with the inner exception's message when there is one.
				dbContextTransaction.Rollback();
				string text5 = "Kayıt sırasında bir hata oluştu: " + ex4.Message;
				if (ex4.InnerException != null)
				{
					text5 = text5 + "\nDetay: " + ex4.InnerException.Message;
				}
				ShowFormMesaj(text5, FormMesaj.MesajTuru.Hata);
				return false;
			}
		}
    }
}
