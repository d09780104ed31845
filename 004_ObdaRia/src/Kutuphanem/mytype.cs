using System;
using System.Configuration;
using System.Data.Common;
using System.Data.SqlClient;
using System.Reflection;

namespace Kutuphanem
{
	public static class mytype
	{
		private const string BaglantiAdi = "Erp_EntitiyEntities";

		private static string sqlBaglanti;

		/// <summary>
		/// Points the program's database connections at the given server and database: the
		/// Erp_EntitiyEntities entry of the loaded configuration (the one every new
		/// Erp_EntitiyEntities reads) and the plain SqlClient connection that the DataTable
		/// helpers use. A blank user means Windows authentication. Only the running process is
		/// changed; the config file on disk is written by the settings form.
		/// </summary>
		public static void sqlbaglantiayarla(string sunucu, string kullanici, string parola, string veritabani)
		{
			SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder();
			sb.DataSource = sunucu ?? string.Empty;
			sb.InitialCatalog = veritabani ?? string.Empty;
			if (string.IsNullOrWhiteSpace(kullanici))
			{
				sb.IntegratedSecurity = true;
			}
			else
			{
				sb.UserID = kullanici;
				sb.Password = parola ?? string.Empty;
			}
			sb.PersistSecurityInfo = true;
			sb.MultipleActiveResultSets = true;
			sb.ApplicationName = "EntityFramework";
			sqlBaglanti = sb.ConnectionString;

			ConnectionStringSettings ayar = ConfigurationManager.ConnectionStrings[BaglantiAdi];
			if (ayar == null)
			{
				ayar = new ConnectionStringSettings(BaglantiAdi, sqlBaglanti, "System.Data.SqlClient");
				YazilabilirYap(ConfigurationManager.ConnectionStrings);
				ConfigurationManager.ConnectionStrings.Add(ayar);
				return;
			}

			YazilabilirYap(ayar);
			string mevcut = ayar.ConnectionString ?? string.Empty;
			if (mevcut.IndexOf("metadata=", StringComparison.OrdinalIgnoreCase) >= 0)
			{
				// An entity connection string keeps its model metadata; only the inner SQL part
				// changes.
				DbConnectionStringBuilder efBuilder = new DbConnectionStringBuilder();
				efBuilder.ConnectionString = mevcut;
				efBuilder["provider connection string"] = sqlBaglanti;
				ayar.ConnectionString = efBuilder.ConnectionString;
			}
			else
			{
				ayar.ConnectionString = sqlBaglanti;
			}
		}

		/// <summary>
		/// The plain SqlClient connection string: the one set by sqlbaglantiayarla, otherwise the
		/// SQL part of the configured Erp_EntitiyEntities entry.
		/// </summary>
		internal static string SqlBaglantiCumlesi()
		{
			if (!string.IsNullOrEmpty(sqlBaglanti))
			{
				return sqlBaglanti;
			}
			ConnectionStringSettings ayar = ConfigurationManager.ConnectionStrings[BaglantiAdi];
			if (ayar == null || string.IsNullOrWhiteSpace(ayar.ConnectionString))
			{
				throw new InvalidOperationException("'" + BaglantiAdi + "' bağlantı ayarı bulunamadı.");
			}
			if (ayar.ConnectionString.IndexOf("metadata=", StringComparison.OrdinalIgnoreCase) < 0)
			{
				return ayar.ConnectionString;
			}
			DbConnectionStringBuilder efBuilder = new DbConnectionStringBuilder();
			efBuilder.ConnectionString = ayar.ConnectionString;
			return Convert.ToString(efBuilder["provider connection string"]);
		}

		/// <summary>
		/// Configuration loaded from the exe config is read-only; the flag is cleared on the
		/// element (its field is _bReadOnly on .NET Framework, readOnly on Mono).
		/// </summary>
		private static void YazilabilirYap(object eleman)
		{
			for (Type t = eleman.GetType(); t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (string alan in new[] { "_bReadOnly", "bReadOnly", "readOnly", "_readOnly" })
				{
					FieldInfo fi = t.GetField(alan, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
					if (fi != null && fi.FieldType == typeof(bool))
					{
						fi.SetValue(eleman, false);
					}
				}
			}
		}
	}
}
