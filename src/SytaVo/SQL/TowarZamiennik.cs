/*
 * Holds product-substitute rows and moves them to and from the database. pTowarZamiennik sends one
 * product id plus a table-valued set of substitutes to a stored procedure, and reads back a status
 * code and a message through ref parameters. pTowarZamiennik_lst builds objects straight from a
 * procedure's result rows. Parse builds the same objects from any IDataReader by matching column
 * names. Each database method creates its own command from the caller's connection and attaches
 * the caller's transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL
{
	class TowarZamiennik
	{
		private Int64 _towar_id;
		private Int64 _towar_id_zam;
		private String _symbol;
		private String _nazwa;
		private Decimal _cena;
		private String _opis;

		public Int64 Towar_id
		{
			get { return _towar_id; }
			set { _towar_id = value; }
		}
		public Int64 Towar_id_zam
		{
			get { return _towar_id_zam; }
			set { _towar_id_zam = value; }
		}

		public String Symbol
		{
			get { return _symbol; }
			set { _symbol = value; }
		}

		public String Nazwa
		{
			get { return _nazwa; }
			set { _nazwa = value; }
		}

		public Decimal Cena
		{
			get { return _cena; }
			set { _cena = value; }
		}
		
		public String Opis
		{
			get { return _opis; }
			set { _opis = value; }
		}

		/// <summary>
		/// Used only by Parse, which sets the fields one at a time and leaves absent columns at
		/// their defaults.
		/// </summary>
		private TowarZamiennik()
		{
		}

		public TowarZamiennik(Int64 towar_id,
								Int64 towar_id_zam,
								String symbol,
								String nazwa,
								Decimal cena,
								String opis)
		{
			_towar_id = towar_id;
			_towar_id_zam = towar_id_zam;
			_symbol = symbol;
			_nazwa = nazwa;
			_cena = cena;
			_opis = opis;
		}

		public static void pTowarZamiennik(
											ZenriBex.RalberiaSQLConnection connection,
											SqlTransaction transakcja,
											Int64 towar_id,
											DDane dZamiennik,
											ref Int16 blad,
											ref String info)
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "pTowarZamiennik";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@towar_id", towar_id);

				// The structured parameter is added only for a non-null, non-empty set; otherwise
				// the procedure is called with no @dZamiennik at all. TypeName must name the table
				// type as it is defined in the database.
				if (dZamiennik != null && dZamiennik.Count > 0)
				{
					SqlParameter parameter = cmd.Parameters.AddWithValue("@dZamiennik", dZamiennik);
					parameter.TypeName = "dbo.dDane";
					parameter.SqlDbType = System.Data.SqlDbType.Structured;
				}

				cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
				cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
				cmd.Parameters["@info"].Direction = ParameterDirection.Output;

				// A SqlCommand fills its output parameters only after its reader is closed, so the
				// read and close must come before the values are taken below.
				using (SqlDataReader reader = cmd.ExecuteReader()) {
					reader.Read();
					reader.Close();
				}

				// These unboxing casts expect the procedure to set both outputs; a DBNull in
				// either makes the cast throw InvalidCastException.
				blad = (Int16)cmd.Parameters["@blad"].Value;
				info = (String)cmd.Parameters["@info"].Value;
			}
		}

		public static List<TowarZamiennik> pTowarZamiennik_lst(
														ZenriBex.RalberiaSQLConnection connection,
														SqlTransaction transakcja,
														Int64 towar_id)
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "pTowarZamiennik_lst";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@towar_id", towar_id);
				
				List<TowarZamiennik> lista_zamienników = new List<TowarZamiennik>();

				using (SqlDataReader reader = cmd.ExecuteReader())
				{
					while (reader.Read())
					{
						// Each column is read by name with a direct unboxing cast, so every column
						// must exist with the exact type (towar_id as bigint, cena as decimal). A
						// NULL in any column throws instead of falling back to a default as Parse
						// does.
						lista_zamienników.Add(new TowarZamiennik((Int64)reader["towar_id"],
																(Int64)reader["towar_id_zam"],
																(String)reader["symbol"],
																(String)reader["nazwa"],
																(Decimal)reader["cena"],
																(String)reader["opis"]));
					}
					reader.Close();
				}

				return lista_zamienników;
			}
		}

		public static List<TowarZamiennik> Parse(IDataReader reader)
		{
			List<TowarZamiennik> lista_zamienników = new List<TowarZamiennik>();
			int i_towar_id = -1;
			int i_towar_id_zam = -1;
			int i_symbol = -1;
			int i_nazwa = -1;
			int i_cena = -1;
			int i_opis = -1;

			// Maps column names to ordinals once, from the schema table, whose first two columns
			// hold the column name and its ordinal; a schema row for "cena" at ordinal 4 sets
			// i_cena to 4. Matching is case-sensitive, names not listed are ignored, and a
			// repeated name keeps the last ordinal seen.
			foreach (DataRow wtr_kolumna in reader.GetSchemaTable().Rows)
			{
				switch (wtr_kolumna[0].ToString())
				{
					case "towar_id":
						i_towar_id = (int)wtr_kolumna[1];
						break;
					case "towar_id_zam":
						i_towar_id_zam = (int)wtr_kolumna[1];
						break;
					case "symbol":
						i_symbol = (int)wtr_kolumna[1];
						break;
					case "nazwa":
						i_nazwa = (int)wtr_kolumna[1];
						break;
					case "cena":
						i_cena = (int)wtr_kolumna[1];
						break;
					case "opis":
						i_opis = (int)wtr_kolumna[1];
						break;
				}
			}

			while (reader.Read())
			{
				TowarZamiennik zamiennik = new TowarZamiennik();
				// A column missing from the result (its index still -1) or NULL in this row gives
				// 0 or an empty string instead of throwing; a present value must still match the
				// cast type exactly.
				zamiennik._towar_id = i_towar_id >= 0 && !reader.IsDBNull(i_towar_id) ? (Int64)reader[i_towar_id] : 0;
				zamiennik._towar_id_zam = i_towar_id_zam >= 0 && !reader.IsDBNull(i_towar_id_zam) ? (Int64)reader[i_towar_id_zam] : 0;
				zamiennik._symbol = i_symbol >= 0 && !reader.IsDBNull(i_symbol) ? (String)reader[i_symbol] : "";
				zamiennik._nazwa = i_nazwa >= 0 && !reader.IsDBNull(i_nazwa) ? (String)reader[i_nazwa] : "";
				zamiennik._cena = i_cena >= 0 && !reader.IsDBNull(i_cena) ? (Decimal)reader[i_cena] : 0;
				zamiennik._opis = i_opis >= 0 && !reader.IsDBNull(i_opis) ? (String)reader[i_opis] : "";
				lista_zamienników.Add(zamiennik);
			}

			return lista_zamienników;
		}
	}
}
