using System;
using System.Security.Cryptography;
using System.Text;

namespace Kutuphanem
{
	/// <summary>
	/// Password encoding of the user table: TripleDES (ECB, PKCS7) keyed with the given key, the
	/// key hashed with MD5 when useHashing is set, result in Base64. Users are stored with
	/// ParolaKey = new _CryptoEngine(KullaniciAdi).Encrypt(parola, true), and a login compares
	/// the same encoding of the typed password.
	/// </summary>
	public class _CryptoEngine
	{
		private readonly string key;

		public _CryptoEngine(string key)
		{
			this.key = key ?? string.Empty;
		}

		public string Encrypt(string toEncrypt, bool useHashing)
		{
			byte[] toEncryptArray = Encoding.UTF8.GetBytes(toEncrypt ?? string.Empty);
			byte[] keyArray;
			if (useHashing)
			{
				using (MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider())
				{
					keyArray = hashmd5.ComputeHash(Encoding.UTF8.GetBytes(key));
				}
			}
			else
			{
				keyArray = new byte[24];
				byte[] ham = Encoding.UTF8.GetBytes(key);
				Array.Copy(ham, keyArray, Math.Min(ham.Length, keyArray.Length));
			}

			using (TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider())
			{
				tdes.Key = keyArray;
				tdes.Mode = CipherMode.ECB;
				tdes.Padding = PaddingMode.PKCS7;
				using (ICryptoTransform cTransform = tdes.CreateEncryptor())
				{
					byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
					return Convert.ToBase64String(resultArray, 0, resultArray.Length);
				}
			}
		}
	}
}
