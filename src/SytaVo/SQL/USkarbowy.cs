/*
 * Reads and writes USkarbowy records, each with an id, a symbol, a name, an address and two
 * account strings. pUSkarbowy saves one record and returns its id, pUSkarbowy_del calls the delete
 * procedure, and pUSkarbowyImp passes a table-valued batch. Each of these three reports a status
 * code and a message through ref parameters. pUSkarbowy_lst returns raw rows in a DataTable. Get
 * runs a SELECT by symbol, turns the rows into objects through Parse and accepts exactly one
 * match. Every database method creates its command from the caller's connection and attaches the
 * given transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL
{
	class USkarbowy
	{
		private Int64 _uskarbowy_id;
		private String _symbol;
		private String _nazwa;
		private String _adres;
		private String _konto_vat;
		private String _konto_pod;
		
		public Int64 Uskarbowy_id
		{
			get { return _uskarbowy_id; }
			set { _uskarbowy_id = value; }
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

		public String Adres
		{
			get { return _adres; }
			set { _adres = value; }
		}

		public String Konto_vat
		{
			get { return _konto_vat; }
			set { _konto_vat = value; }
		}

		public String Konto_pod
		{
			get { return _konto_pod; }
			set { _konto_pod = value; }
		}

		/// <summary>
		/// Used only by Parse, which fills the fields directly from reader columns.
		/// </summary>
		private USkarbowy()
		{
		}

		/// <summary>
		/// Copy constructor: each value is read through u's properties and passed to the full
		/// constructor, so later changes to either object leave the other untouched. A null u
		/// throws before anything is copied.
		/// </summary>
		public USkarbowy(USkarbowy u)
			: this(u.Uskarbowy_id, u.Symbol, u.Nazwa, u.Adres, u.Konto_vat, u.Konto_pod)
		{
		}

		public USkarbowy(Int64 uskarbowy_id,
					   String symbol,
					   String nazwa,
					   String adres,
					   String konto_vat,
					   String konto_pod)
		{
			_uskarbowy_id = uskarbowy_id;
			_symbol = symbol;
			_nazwa = nazwa;
			_adres = adres;
			_konto_vat = konto_vat;
			_konto_pod = konto_pod;
		}

		public static void pUSkarbowy(ZenriBex.RalberiaSQLConnection connection,
										SqlTransaction transakcja,
										ref Int64 uskarbowy_id,
										String symbol,
										String nazwa,
										String adres,
										String konto_vat,
										String konto_pod,
										ref Int16 blad,
										ref String info)
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "pUSkarbowy";
				cmd.Transaction = transakcja;

				// InputOutput sends the caller's id in and lets the procedure replace it; the
				// returned value is copied back into uskarbowy_id after the reader is closed.
				cmd.Parameters.AddWithValue("@uskarbowy_id", uskarbowy_id).Direction = ParameterDirection.InputOutput;
				cmd.Parameters.AddWithValue("@symbol", symbol);
				cmd.Parameters.AddWithValue("@nazwa", nazwa);
				cmd.Parameters.AddWithValue("@adres", adres);
				cmd.Parameters.AddWithValue("@konto_vat", konto_vat);
				cmd.Parameters.AddWithValue("@konto_pod", konto_pod);

				cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
				cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
				cmd.Parameters["@info"].Direction = ParameterDirection.Output;

				// Output and InputOutput values are available only once the reader is closed, so
				// this block must finish before the reads below.
				using (SqlDataReader reader = cmd.ExecuteReader()) {
					reader.Read();
					reader.Close();
				}

				// The unboxing casts expect all three outputs to be set; a DBNull id, code or
				// message throws InvalidCastException.
				uskarbowy_id = (Int64)cmd.Parameters["@uskarbowy_id"].Value;
				blad = (Int16)cmd.Parameters["@blad"].Value;
				info = (String)cmd.Parameters["@info"].Value;
			}
		}

		public static void pUSkarbowy_del(ZenriBex.RalberiaSQLConnection connection,
										   SqlTransaction transakcja,
										   Int64 uskarbowy_id,
										   String nazwa,
										   String usr_nazwa,
										   ref Int16 blad,
										   ref String info)
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "pUSkarbowy_del";
				cmd.Transaction = transakcja;

				// The name and user strings are passed through unchanged; how they are used is
				// decided by the procedure.
				cmd.Parameters.AddWithValue("@uskarbowy_id", uskarbowy_id);
				cmd.Parameters.AddWithValue("@nazwa", nazwa);
				cmd.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);

				cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
				cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
				cmd.Parameters["@info"].Direction = ParameterDirection.Output;

				using (SqlDataReader reader = cmd.ExecuteReader()) {
					reader.Read();
					reader.Close();
				}

				blad = (Int16)cmd.Parameters["@blad"].Value;
				info = (String)cmd.Parameters["@info"].Value;
			}
		}

		public static void pUSkarbowyImp(ZenriBex.RalberiaSQLConnection connection,
										   SqlTransaction transakcja,
										   DDaneDod dDane,
										   ref Int16 blad,
										   ref String info)
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "pUSkarbowyImp";
				cmd.Transaction = transakcja;

				// The batch is bound only when non-null and non-empty, as a structured parameter
				// whose TypeName must match the database table type; an empty or null batch calls
				// the procedure without @dDane.
				if (dDane != null && dDane.Count > 0)
				{
					SqlParameter parameter = cmd.Parameters.AddWithValue("@dDane", dDane);
					parameter.TypeName = "dbo.dDaneDod";
					parameter.SqlDbType = System.Data.SqlDbType.Structured;
				}

				cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
				cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
				cmd.Parameters["@info"].Direction = ParameterDirection.Output;

				using (SqlDataReader reader = cmd.ExecuteReader()) {
					reader.Read();
					reader.Close();
				}

				blad = (Int16)cmd.Parameters["@blad"].Value;
				info = (String)cmd.Parameters["@info"].Value;
			}
		}

		public static System.Data.DataTable pUSkarbowy_lst(ZenriBex.RalberiaSQLConnection connection,
															 SqlTransaction transakcja,
															 Int64 uskarbowy_id)
		{
			System.Data.DataTable table = new System.Data.DataTable();

			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "pUSkarbowy_lst";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@uskarbowy_id", uskarbowy_id);

				// Fill opens the connection if it is closed, restores its earlier state
				// afterwards, and loads the first result set into table; if there are no rows, the
				// table is left empty.
				using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
				{
					adapter.Fill(table);
				}
			}

			return table;
		}

		public static USkarbowy Get(ZenriBex.RalberiaSQLConnection connection,
									  SqlTransaction transakcja,
									  String symbol)
		{
			System.Data.DataTable table = new System.Data.DataTable();

			using (SqlCommand cmd = connection.CreateCommand())
			{
				// A plain text query (the default CommandType), with the symbol bound as a
				// parameter rather than joined into the SQL string.
				cmd.CommandText = "SELECT * FROM USkarbowy where symbol = @symbol";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@symbol", symbol);

				using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
				{
					adapter.Fill(table);
				}
			}

			// CreateDataReader gives a DataTableReader with its own schema table, so Parse can map
			// columns exactly as it does for a live SqlDataReader.
			List<USkarbowy> urzad = USkarbowy.Parse(table.CreateDataReader());

			// Exactly one row returns that object; no rows throws a not-found message, and more
			// rows throw with the count, so two matches give a message that begins "Znaleziono 2".
			if (urzad.Count == 1)
			{
				return urzad[0];
			}
			else if (urzad.Count == 0)
			{
				throw new Exception("Nie znaleziono urzędu o symbolu " + symbol + ".");
			}
			else throw new Exception("Znaleziono " + urzad.Count + " urzędy o symbolu " + symbol + ".");
		}

		public static List<USkarbowy> Parse(IDataReader reader)
		{
			List<USkarbowy> lista_us = new List<USkarbowy>();
			int i_uskarbowy_id = -1;
			int i_symbol = -1;
			int i_nazwa = -1;
			int i_adres = -1;
			int i_konto_vat = -1;
			int i_konto_pod = -1;

			// Column ordinals are looked up once by case-sensitive name from the schema table
			// (first column name, second ordinal); unlisted columns are ignored and a missing one
			// keeps -1.
			foreach (DataRow wtr_kolumna in reader.GetSchemaTable().Rows)
			{
				switch (wtr_kolumna[0].ToString())
				{
					case "uskarbowy_id":
						i_uskarbowy_id = (int)wtr_kolumna[1];
						break;
					case "symbol":
						i_symbol = (int)wtr_kolumna[1];
						break;
					case "nazwa":
						i_nazwa = (int)wtr_kolumna[1];
						break;
					case "adres":
						i_adres = (int)wtr_kolumna[1];
						break;
					case "konto_vat":
						i_konto_vat = (int)wtr_kolumna[1];
						break;
					case "konto_pod":
						i_konto_pod = (int)wtr_kolumna[1];
						break;
				}
			}

			while (reader.Read())
			{
				USkarbowy us = new USkarbowy();
				// A missing or NULL column gives 0 or an empty string; a present id must be
				// bigint, because the unboxing cast accepts no other type.
				us._uskarbowy_id = i_uskarbowy_id >= 0 && !reader.IsDBNull(i_uskarbowy_id) ? (Int64)reader[i_uskarbowy_id] : 0;
				us._symbol = i_symbol >= 0 && !reader.IsDBNull(i_symbol) ? (String)reader[i_symbol] : "";
				us._nazwa = i_nazwa >= 0 && !reader.IsDBNull(i_nazwa) ? (String)reader[i_nazwa] : "";
				us._adres = i_adres >= 0 && !reader.IsDBNull(i_adres) ? (String)reader[i_adres] : "";
				us._konto_vat = i_konto_vat >= 0 && !reader.IsDBNull(i_konto_vat) ? (String)reader[i_konto_vat] : "";
				us._konto_pod = i_konto_pod >= 0 && !reader.IsDBNull(i_konto_pod) ? (String)reader[i_konto_pod] : "";
				lista_us.Add(us);
			}

			return lista_us;
		}
	}
}
