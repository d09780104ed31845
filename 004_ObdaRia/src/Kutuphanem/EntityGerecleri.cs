using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace Kutuphanem
{
	public static class EntityGerecleri
	{
		/// <summary>
		/// Copies a query result into a DataTable, one column per public property of the element
		/// type (nullable types become their underlying type, null becomes DBNull). The columns
		/// are taken from the first element, so an empty result gives a table with no columns.
		/// </summary>
		public static DataTable LINQToDataTable<T>(this IEnumerable<T> varlist)
		{
			DataTable dtReturn = new DataTable();
			PropertyInfo[] oProps = null;
			if (varlist == null)
			{
				return dtReturn;
			}
			foreach (T rec in varlist)
			{
				if (oProps == null)
				{
					oProps = rec.GetType().GetProperties();
					foreach (PropertyInfo pi in oProps)
					{
						Type colType = pi.PropertyType;
						if (colType.IsGenericType && colType.GetGenericTypeDefinition() == typeof(Nullable<>))
						{
							colType = colType.GetGenericArguments()[0];
						}
						dtReturn.Columns.Add(new DataColumn(pi.Name, colType));
					}
				}
				DataRow dr = dtReturn.NewRow();
				foreach (PropertyInfo pi in oProps)
				{
					dr[pi.Name] = pi.GetValue(rec, null) ?? DBNull.Value;
				}
				dtReturn.Rows.Add(dr);
			}
			return dtReturn;
		}

		/// <summary>
		/// Image stored as bytes in the database; null or empty gives null.
		/// </summary>
		public static Image ByteToImage(byte[] bytes)
		{
			if (bytes == null || bytes.Length == 0)
			{
				return null;
			}
			using (MemoryStream ms = new MemoryStream(bytes))
			using (Image resim = Image.FromStream(ms))
			{
				// A bitmap copy does not keep the stream, so the stream can be closed here.
				return new Bitmap(resim);
			}
		}
	}
}
