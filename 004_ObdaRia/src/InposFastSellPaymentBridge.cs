using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ErpEntityLibrary;

namespace ObdaRia
{
	/// <summary>
	/// Card payments of the quick-sale screens on an Inpos GMP3 device. The device is driven by
	/// the payment helper (Quantum Fast Sell Odeme), which takes payment tasks from
	/// RestaurantOdemeGorevleri; this bridge picks the device, hands the sale document over as a
	/// task, starts the helper when needed and waits for the task's outcome.
	/// </summary>
	internal static class InposFastSellPaymentBridge
	{
		/// <summary>How long a payment may take on the device before the wait gives up.</summary>
		private const int OdemeBeklemeSaniye = 180;

		private const int KontrolAraligiMs = 700;

		internal class OdemeSonucu
		{
			public bool Basarili { get; set; }
			public string HataMesaji { get; set; }
		}

		/// <summary>The till's default device ("YazarKasaPosKoduOndeger").</summary>
		public static YazarKasaPoslar ResolveDefaultPos(Erp_EntitiyEntities erp)
		{
			int kasaKodu = FormMenu.YazarKasaPosKoduOndeger;
			return erp.YazarKasaPoslar.FirstOrDefault(p => p.KasaKodu == kasaKodu);
		}

		/// <summary>
		/// The device of a payment line: by POS code (device serial or device code), otherwise by
		/// cash-register code, otherwise by device serial. Null when none matches.
		/// </summary>
		public static YazarKasaPoslar ResolvePos(Erp_EntitiyEntities erp, string kasaKodu, string posKodu, string okcSeriNo = null)
		{
			var poslar = erp.YazarKasaPoslar.ToList();
			YazarKasaPoslar pos = null;
			string pk = (posKodu ?? string.Empty).Trim();
			if (pk.Length > 0)
			{
				pos = poslar.FirstOrDefault(p => string.Equals((p.OkcSeriNo ?? string.Empty).Trim(), pk, StringComparison.OrdinalIgnoreCase))
					?? poslar.FirstOrDefault(p => p.KasaKodu.ToString() == pk);
			}
			int kk;
			if (pos == null && int.TryParse((kasaKodu ?? string.Empty).Trim(), out kk))
			{
				pos = poslar.FirstOrDefault(p => p.KasaKodu == kk);
			}
			string seri = (okcSeriNo ?? string.Empty).Trim();
			if (pos == null && seri.Length > 0)
			{
				pos = poslar.FirstOrDefault(p => string.Equals((p.OkcSeriNo ?? string.Empty).Trim(), seri, StringComparison.OrdinalIgnoreCase));
			}
			return pos;
		}

		/// <summary>
		/// The device is an Inpos one: PosTuru 2 in the current codes, 1 in the codes before the
		/// settings form converted them (PaymentServicePosTypeSettings).
		/// </summary>
		public static bool ShouldUseInpos(YazarKasaPoslar pos)
		{
			if (pos == null || !pos.PosTuru.HasValue)
			{
				return false;
			}
			int inposKodu = PaymentServicePosTypeSettings.GetSchemaVersion() >= 2 ? 2 : 1;
			return pos.PosTuru.Value == inposKodu;
		}

		/// <summary>
		/// Takes the payment of the sale document on the device and waits for it; the screen keeps
		/// painting meanwhile. False with the reason when the device refused, failed or timed out.
		/// </summary>
		public static bool TrySendPayment(int belgeId, YazarKasaPoslar pos, out string hata)
		{
			int gorevId;
			if (!GorevOlustur(belgeId, pos, out gorevId, out hata))
			{
				return false;
			}
			DateTime son = DateTime.Now.AddSeconds(OdemeBeklemeSaniye);
			while (DateTime.Now < son)
			{
				bool? sonuc = GorevSonucu(gorevId, out hata);
				if (sonuc.HasValue)
				{
					return sonuc.Value;
				}
				Application.DoEvents();
				Thread.Sleep(KontrolAraligiMs);
			}
			return ZamanAsimi(gorevId, out hata);
		}

		public static async Task<OdemeSonucu> TrySendPaymentAsync(int belgeId, YazarKasaPoslar pos)
		{
			int gorevId;
			string hata;
			if (!GorevOlustur(belgeId, pos, out gorevId, out hata))
			{
				return new OdemeSonucu { Basarili = false, HataMesaji = hata };
			}
			DateTime son = DateTime.Now.AddSeconds(OdemeBeklemeSaniye);
			while (DateTime.Now < son)
			{
				int id = gorevId;
				string h = null;
				bool? sonuc = await Task.Run(() => GorevSonucu(id, out h));
				if (sonuc.HasValue)
				{
					return new OdemeSonucu { Basarili = sonuc.Value, HataMesaji = h };
				}
				await Task.Delay(KontrolAraligiMs);
			}
			bool basarili = ZamanAsimi(gorevId, out hata);
			return new OdemeSonucu { Basarili = basarili, HataMesaji = hata };
		}

		/// <summary>
		/// Writes the payment task of the document for the device and makes sure the payment helper
		/// runs. Cash/card is left to the device (Nakit null), as the GMP3 service expects.
		/// </summary>
		private static bool GorevOlustur(int belgeId, YazarKasaPoslar pos, out int gorevId, out string hata)
		{
			gorevId = 0;
			hata = string.Empty;
			if (pos == null)
			{
				hata = "Inpos için ön tanımlı POS seçili değil.";
				return false;
			}
			if (belgeId <= 0)
			{
				hata = "Ödemesi alınacak belge bulunamadı.";
				return false;
			}
			using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
			{
				Belgeler belge = erp.Belgeler.FirstOrDefault(b => b.BelgeId == belgeId);
				if (belge == null)
				{
					hata = "Belge bulunamadı: " + belgeId;
					return false;
				}
				RestaurantOdemeGorevleri gorev = new RestaurantOdemeGorevleri
				{
					AdisyonId = belgeId,
					BelgeId = belgeId,
					PosId = pos.Id,
					Nakit = null,
					Efatura = belge.Efatura,
					FaturaNo = belge.No,
					FaturaTipi = 0,
					TckVkno = belge.PerakendeCariVknoTck,
					BasariliTutar = 0,
					Basarili = false,
					Hatali = false,
					Islemde = false,
					Tarih = DateTime.Now
				};
				erp.RestaurantOdemeGorevleri.Add(gorev);
				erp.SaveChanges();
				gorevId = gorev.Id;
			}
			if (!FormMenu.TryStartHuginOdemeService("OndeAc", false))
			{
				hata = "Ödeme servisi başlatılamadı.";
				GorevKapat(gorevId);
				return false;
			}
			return true;
		}

		/// <summary>True/false once the helper has finished the task; null while it is pending.</summary>
		private static bool? GorevSonucu(int gorevId, out string hata)
		{
			hata = string.Empty;
			using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
			{
				RestaurantOdemeGorevleri gorev = erp.RestaurantOdemeGorevleri.AsNoTracking().FirstOrDefault(g => g.Id == gorevId);
				if (gorev == null)
				{
					hata = "Ödeme görevi silindi.";
					return false;
				}
				if (gorev.Basarili)
				{
					return true;
				}
				if (gorev.Hatali)
				{
					hata = "Inpos cihazı ödemeyi tamamlamadı.";
					return false;
				}
				return null;
			}
		}

		private static bool ZamanAsimi(int gorevId, out string hata)
		{
			string sonHata;
			bool? sonuc = GorevSonucu(gorevId, out sonHata);
			if (sonuc.HasValue)
			{
				hata = sonHata;
				return sonuc.Value;
			}
			GorevKapat(gorevId);
			hata = "Inpos ödemesi " + OdemeBeklemeSaniye + " saniyede tamamlanmadı.";
			return false;
		}

		/// <summary>A task that will not be waited for any more is marked failed, so the helper skips it.</summary>
		private static void GorevKapat(int gorevId)
		{
			try
			{
				using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
				{
					RestaurantOdemeGorevleri gorev = erp.RestaurantOdemeGorevleri.FirstOrDefault(g => g.Id == gorevId);
					if (gorev != null && !gorev.Basarili && !gorev.Islemde)
					{
						gorev.Hatali = true;
						erp.SaveChanges();
					}
				}
			}
			catch
			{
			}
		}
	}
}
