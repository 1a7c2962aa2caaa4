/*
 * Keeps a static cache of StawkaVAT entries keyed by vat_id, filled by Load and read by Get and
 * the two default properties. An id that is not in the cache falls back to Default. Default is the
 * first entry the dictionary enumerates, or null when the cache is empty.
 */
using System;
using System.Collections.Generic;

using ZenriBex;

namespace SytaVo.SQL.Typy
{
	class StawkiVAT
	{
		static Dictionary<long, StawkaVAT> _lista = new Dictionary<long, StawkaVAT>();
		/// <summary>
		/// The key DefaultStawkaEksport looks up; if no loaded row has this vat_id, that property
		/// returns Default.
		/// </summary>
		private const int STAWKA_VAT_ID_EKSPORT = 4;

		public static StawkaVAT Default
		{
			get
			{
				foreach (StawkaVAT st in _lista.Values)
				{
					return st;
				}

				return null;
			}
		}

		public static StawkaVAT Get(long vat_id)
		{
			if (_lista != null)
			{
				if (_lista.ContainsKey(vat_id) == true)
				{
					return _lista[vat_id];
				}
				else
				{
					return Default;
				}
			}

			throw new InvalidOperationException("Stawki VAT nie zainicjowane");
		}

		public static StawkaVAT DefaultStawkaEksport
		{
			get
			{
				if (_lista != null)
				{
					if (_lista.ContainsKey(StawkiVAT.STAWKA_VAT_ID_EKSPORT) == true)
					{
						return _lista[StawkiVAT.STAWKA_VAT_ID_EKSPORT];
					}
					else
					{
						return Default;
					}
				}

				throw new InvalidOperationException("Stawki VAT nie zainicjowane");
			}
		}

		public static void Load(RalberiaSQLConnection connection)
		{
			System.Data.DataTable tablica = new System.Data.DataTable();
			using (System.Data.SqlClient.SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandText = "SELECT * FROM Vat";

				using (System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(cmd))
				{
					adapter.Fill(tablica);
				}
				using (System.Data.IDataReader reader = tablica.CreateDataReader())
				{
					// The cache is cleared only after the query has filled the table, so a failed
					// query leaves the old entries in place. A repeated vat_id makes Add throw
					// ArgumentException, leaving the cache only partly refilled.
					_lista.Clear();
					foreach (StawkaVAT st in StawkaVAT.Parse(reader))
					{
						_lista.Add(st.Vat_id, st);
					}
				}
			}
		}
	}
}
