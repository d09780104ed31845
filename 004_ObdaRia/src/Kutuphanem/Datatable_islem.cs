using System;
using System.Data;
using System.Data.SqlClient;

namespace Kutuphanem
{
	public static class Datatable_islem
	{
		/// <summary>
		/// Sum of one column over all rows; empty cells and text that is not a number count as 0.
		/// </summary>
		public static double datatable_sutun_alttopla(DataTable tablo, int sutun)
		{
			double toplam = 0;
			if (tablo == null || sutun < 0 || sutun >= tablo.Columns.Count)
			{
				return toplam;
			}
			foreach (DataRow satir in tablo.Rows)
			{
				if (satir.RowState == DataRowState.Deleted)
				{
					continue;
				}
				object deger = satir[sutun];
				if (deger == null || deger == DBNull.Value)
				{
					continue;
				}
				double sayi;
				if (deger is IConvertible && !(deger is string))
				{
					toplam += Convert.ToDouble(deger);
				}
				else if (double.TryParse(deger.ToString(), out sayi))
				{
					toplam += sayi;
				}
			}
			return toplam;
		}

		/// <summary>
		/// Fills the table with the rows of the query, run on the program's database connection
		/// (see mytype.sqlbaglantiayarla).
		/// </summary>
		public static void data_tablo_doldur_sql_d_source_met(DataTable tablo, string sql)
		{
			using (SqlConnection baglanti = new SqlConnection(mytype.SqlBaglantiCumlesi()))
			using (SqlCommand komut = new SqlCommand(sql, baglanti))
			using (SqlDataAdapter adapter = new SqlDataAdapter(komut))
			{
				komut.CommandTimeout = 180;
				adapter.Fill(tablo);
			}
		}

		/// <summary>
		/// Fills the table from a prepared command. A command without a connection gets the
		/// program's database connection; with kapat the connection is closed afterwards.
		/// </summary>
		public static void data_tablo_doldur_sql_d_source_met_Command_Nesne(DataTable tablo, SqlCommand komut, bool kapat)
		{
			bool kendiBaglantisi = false;
			if (komut.Connection == null)
			{
				komut.Connection = new SqlConnection(mytype.SqlBaglantiCumlesi());
				kendiBaglantisi = true;
			}
			try
			{
				using (SqlDataAdapter adapter = new SqlDataAdapter(komut))
				{
					adapter.Fill(tablo);
				}
			}
			finally
			{
				if (kapat || kendiBaglantisi)
				{
					komut.Connection.Close();
				}
				if (kendiBaglantisi)
				{
					komut.Connection.Dispose();
					komut.Connection = null;
				}
			}
		}
	}
}
