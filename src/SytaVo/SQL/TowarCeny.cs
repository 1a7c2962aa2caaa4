/*
 * Wraps a group of SQL Server stored procedures behind static methods and turns their result rows
 * into TowarCeny objects. Each wrapper builds a StoredProcedure command on the caller's connection
 * and transaction and runs it through a data reader. After the reader is closed, it copies output
 * parameters such as @blad and @info back into the caller's ref arguments. Rows become objects by
 * two routes: pTowar_lst_cennik reads fixed column names and casts them directly, while Parse
 * finds column positions once from the reader's schema and puts defaults in place of absent or
 * NULL columns. The class keeps no static state, and the caller owns the connection and
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL
{
    /// <summary>
    /// Plain data holder with no validation; the public constructor takes every value at once, and
    /// the private one lets Parse fill fields one at a time.
    /// </summary>
    internal class TowarCeny
    {
		private long _towar_ceny_id;
		private long _towar_id;
		private long _rodzaj_id;
		/// <summary>
		/// Holds whatever arrives as the constructor's symbol argument, which is the symbol column
		/// in both reading paths, so the Rodzaj property exposes that column.
		/// </summary>
		private string _rodzaj;
		/// <summary>
		/// pTowar_lst_cennik fills this from the column named rodzaj, whereas Parse fills it from
		/// the column named cennik.
		/// </summary>
		private string _cennik;
		private string _nazwa;
		private decimal _cenan;
		private decimal _cenab;
		private bool _czy_detal;
		private decimal _marza;
		private decimal _zysk;

		public long Towar_ceny_id
		{
			get { return _towar_ceny_id; }
			set { _towar_ceny_id = value; }
		}

		public long Towar_id
		{
			get { return _towar_id; }
			set { _towar_id = value; }
		}

		public long Rodzaj_id
		{
			get { return _rodzaj_id; }
			set { _rodzaj_id = value; }
		}

		public string Rodzaj
		{
			get { return _rodzaj; }
			set { _rodzaj = value; }
		}

		public string Cennik
		{
			get { return _cennik; }
			set { _cennik = value; }
		}

		public string Nazwa
		{
			get { return _nazwa; }
			set { _nazwa = value; }
		}

		public decimal Cenan
		{
			get { return _cenan; }
			set { _cenan = value; }
		}

		public decimal Cenab
		{
			get { return _cenab; }
			set { _cenab = value; }
		}

		public bool Czy_detal
		{
			get { return _czy_detal; }
			set { _czy_detal = value; }
		}

		/// <summary>
		/// Czy_promocja, Okres_od and Okres_do are auto-properties with no named backing field, so
		/// the constructor and Parse assign them through the property; a null date means the column
		/// was NULL or missing.
		/// </summary>
		public bool Czy_promocja
		{
			get; set;
		}

		public DateTime? Okres_od
		{
			get; set;
		}

		public DateTime? Okres_do
		{
			get; set;
		}

		public decimal Marza
		{
			get { return _marza; }
			set { _marza = value; }
		}

		public decimal Zysk
		{
			get { return _zysk; }
			set { _zysk = value; }
		}

		/// <summary>
		/// Used only by Parse, which writes the private fields directly after construction.
		/// </summary>
		private TowarCeny() { }

		/// <summary>
		/// Arguments are stored one-to-one except symbol, which lands in _rodzaj.
		/// </summary>
		public TowarCeny(long towar_ceny_id, long towar_id, long rodzaj_id, string symbol, string cennik, string nazwa, decimal cenan, decimal cenab, bool czy_detal, bool czy_promocja, DateTime? okres_od, DateTime? okres_do, decimal marza, decimal zysk)
		{
			_towar_ceny_id = towar_ceny_id;
			_towar_id      = towar_id;
			_rodzaj_id     = rodzaj_id;
			_rodzaj        = symbol;
			_cennik        = cennik;
			_nazwa         = nazwa;
			_cenan         = cenan;
			_cenab         = cenab;
			_czy_detal     = czy_detal;
			Czy_promocja   = czy_promocja;
			Okres_od       = okres_od;
			Okres_do       = okres_do;
			_marza         = marza;
			_zysk          = zysk;
		}
        
        /// <summary>
        /// Sends one price row to the pTowarCeny procedure; towar_ceny_id and tryb go in and come
        /// back possibly rewritten by the procedure, and blad and info carry its result code and
        /// message.
        /// </summary>
        public static void pTowarCeny(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long towar_ceny_id, ref short tryb, long towar_id, long rodzaj_id, string nazwa, decimal cenan, decimal cenab, bool czy_detal, bool czy_promocja, DateTime? okres_od, DateTime? okres_do, string usr_nazwa, ref short blad, ref string info)
        {
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "pTowarCeny";
				// When the connection has a pending local transaction, SqlCommand requires this to
				// be that transaction or ExecuteReader throws InvalidOperationException; null is
				// fine when there is none.
				cmd.Transaction = transakcja;

				// AddWithValue infers the SQL type from the C# type, so the long becomes bigint
				// and the short tryb becomes smallint; InputOutput lets the procedure return a new
				// value in the same parameter.
				cmd.Parameters.AddWithValue("@towar_ceny_id", towar_ceny_id);
				cmd.Parameters["@towar_ceny_id"].Direction = ParameterDirection.InputOutput;
				cmd.Parameters.AddWithValue("@tryb", tryb);
				cmd.Parameters["@tryb"].Direction = ParameterDirection.InputOutput;
				cmd.Parameters.AddWithValue("@towar_id", towar_id);
				cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
				cmd.Parameters.AddWithValue("@nazwa", nazwa);
				cmd.Parameters.AddWithValue("@cenan", cenan);
				cmd.Parameters.AddWithValue("@cenab", cenab);
				cmd.Parameters.AddWithValue("@czy_detal", czy_detal);
				cmd.Parameters.AddWithValue("@czy_promocja", czy_promocja);
				// A C# null in a parameter's Value is not sent as SQL NULL, so an empty date is
				// passed as DBNull.Value instead.
				if (okres_od != null)
				{
					cmd.Parameters.AddWithValue("@okres_od", okres_od);
				}
				else
				{
					cmd.Parameters.AddWithValue("@okres_od", DBNull.Value);
				}
				if (okres_do != null)
				{
					cmd.Parameters.AddWithValue("@okres_do", okres_do);
				}
				else
				{
					cmd.Parameters.AddWithValue("@okres_do", DBNull.Value);
				}
				cmd.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
				// Output-only parameters get an explicit type; the varchar needs a size, and 250
				// caps how much of the message comes back.
				cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
				cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
				cmd.Parameters["@info"].Direction = ParameterDirection.Output;

				// Output parameter values are only filled in once the reader is closed, so the row
				// (if any) is read and the reader closed before the values below are read.
				using (SqlDataReader reader = cmd.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}

				// The direct casts need the procedure to set every output to a non-NULL value of
				// the matching type; a DBNull here throws InvalidCastException.
				towar_ceny_id = (long)cmd.Parameters["@towar_ceny_id"].Value;
				tryb          = (short)cmd.Parameters["@tryb"].Value;
				blad          = (short)cmd.Parameters["@blad"].Value;
				info          = (string)cmd.Parameters["@info"].Value;
			}
		}     

		/// <summary>
		/// Same call pattern as pTowarCeny but sends only the id, nazwa and user name, and returns
		/// just the result code and message.
		/// </summary>
		public static void pTowarCeny_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long towar_ceny_id, string nazwa, string usr_nazwa, ref short blad, ref string info)
        {
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "pTowarCeny_del";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@towar_ceny_id", towar_ceny_id);
				cmd.Parameters.AddWithValue("@nazwa", nazwa);
				cmd.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
				cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
				cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
				cmd.Parameters["@info"].Direction = ParameterDirection.Output;

				using (SqlDataReader reader = cmd.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}

				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
			}
		}		

		/// <summary>
		/// Calls pTowarCeny_init with a symbol and user name; towar_id and tryb are InputOutput, so
		/// the caller's variables are replaced by whatever the procedure returns.
		/// </summary>
		public static void pTowarCeny_init(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long towar_id, ref short tryb, string symbol, string usr_nazwa, ref short blad, ref string info)
        {
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "pTowarCeny_init";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@towar_id", towar_id);
				cmd.Parameters["@towar_id"].Direction = ParameterDirection.InputOutput;
				cmd.Parameters.AddWithValue("@tryb", tryb);
				cmd.Parameters["@tryb"].Direction = ParameterDirection.InputOutput;
				cmd.Parameters.AddWithValue("@symbol", symbol);
				cmd.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
				cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
				cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
				cmd.Parameters["@info"].Direction = ParameterDirection.Output;

				using (SqlDataReader reader = cmd.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}

				towar_id = (long)cmd.Parameters["@towar_id"].Value;
				tryb     = (short)cmd.Parameters["@tryb"].Value;
				blad     = (short)cmd.Parameters["@blad"].Value;
				info     = (string)cmd.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Sends a set of price-row ids plus rodzaj, czy_brutto, wartosc, zaokr and a date range to
		/// pTowarCenyZmiana in one call, returning only blad and info.
		/// </summary>
		public static void pTowarCenyZmiana(RalberiaSQLConnection connection, SqlTransaction transakcja, Typy.DDane dTowarCenyId, short rodzaj, bool czy_brutto, decimal wartosc, decimal zaokr, DateTime data_od, DateTime? data_do, string usr_nazwa, ref short blad, ref string info)
        {
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "pTowarCenyZmiana";
				cmd.Transaction = transakcja;
				// The ids go as a table-valued parameter of the database type dbo.dDane; when the
				// set is null or empty no @dTowarCenyId parameter is added at all.
				if (dTowarCenyId != null && dTowarCenyId.Count > 0)
				{
					SqlParameter sqlParam = cmd.Parameters.AddWithValue("@dTowarCenyId", dTowarCenyId);
					sqlParam.TypeName = "dbo.dDane";
					sqlParam.SqlDbType = SqlDbType.Structured;
				}
				cmd.Parameters.AddWithValue("@rodzaj", rodzaj);
				cmd.Parameters.AddWithValue("@czy_brutto", czy_brutto);
				cmd.Parameters.AddWithValue("@wartosc", wartosc);
				cmd.Parameters.AddWithValue("@zaokr", zaokr);
				cmd.Parameters.AddWithValue("@data_od", data_od);
				// data_od is a non-nullable DateTime and is always sent, while data_do may become
				// SQL NULL.
				if (data_do != null)
					cmd.Parameters.AddWithValue("@data_do", data_do);
				else
					cmd.Parameters.AddWithValue("@data_do", DBNull.Value);
				cmd.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
				cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
				cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
				cmd.Parameters["@info"].Direction = ParameterDirection.Output;

				using (SqlDataReader reader = cmd.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}

				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Returns the procedure's first result set as an untyped DataTable, leaving column
		/// handling to the caller; with no rows it returns an empty table.
		/// </summary>
		public static DataTable pTowarCeny_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long towar_ceny_id, long towar_id)
        {
            DataTable result = new DataTable();
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "pTowarCeny_lst";
				cmd.Transaction = transakcja;
				cmd.Parameters.AddWithValue("@towar_ceny_id", towar_ceny_id);
				cmd.Parameters.AddWithValue("@towar_id", towar_id);

				// Fill runs the command through the same transaction, and it opens and closes the
				// connection itself if it was closed.
				using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
				{
					adapter.Fill(result);
				}
				return result;
			}
		}

		/// <summary>
		/// Reads pTowarCeny_lst_cennik-style rows straight into objects by column name; cenaz is
		/// only passed to the procedure and not stored.
		/// </summary>
		public static List<TowarCeny> pTowar_lst_cennik(RalberiaSQLConnection connection, SqlTransaction transakcja, long towar_ceny_id, long towar_id, decimal cenaz)
        {
            using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "pTowar_lst_cennik";
				cmd.Transaction = transakcja;
				cmd.Parameters.AddWithValue("@towar_ceny_id", towar_ceny_id);
				cmd.Parameters.AddWithValue("@towar_id", towar_id);
				cmd.Parameters.AddWithValue("@cenaz", cenaz);

				List<TowarCeny> ret = new List<TowarCeny>();
				using (SqlDataReader reader = cmd.ExecuteReader())
				{
					while (reader.Read())
					{
						// Every column except the two dates is cast without a NULL check, so a
						// NULL there throws; for okres_od a DBNull fails the is DateTime test and
						// gives null, while a real date passes through. Note the argument order:
						// column symbol goes to Rodzaj and column rodzaj goes to Cennik.
						ret.Add(new TowarCeny((long)reader["towar_ceny_id"], (long)reader["towar_id"], (long)reader["rodzaj_id"], (string)reader["symbol"], (string)reader["rodzaj"], (string)reader["nazwa"], (decimal)reader["cenan"], (decimal)reader["cenab"], (bool)reader["czy_detal"], (bool)reader["czy_promocja"], reader["okres_od"] is DateTime ? (DateTime?)reader["okres_od"] : null, reader["okres_do"] is DateTime ? (DateTime?)reader["okres_do"] : null, (decimal)reader["marza"], (decimal)reader["zysk"]));
					}
					reader.Close();
				}
				return ret;
			}
		}

		/// <summary>
		/// Builds objects from any reader, tolerating missing columns; the caller opens and later
		/// disposes the reader, which is left positioned after its last row.
		/// </summary>
		public static List<TowarCeny> Parse(IDataReader reader)
		{
			List<TowarCeny> kol = new List<TowarCeny>();

			// -1 marks a column not present in the result; each one is replaced by its ordinal if
			// the schema lists it.
			int c_towar_ceny_id = -1;
			int c_towar_id      = -1;
			int c_rodzaj_id     = -1;
			int c_rodzaj        = -1;
			int c_cennik        = -1;
			int c_nazwa         = -1;
			int c_cenan         = -1;
			int c_cenab         = -1;
			int c_czy_detal     = -1;
			int c_czy_promocja  = -1;
			int c_okres_od      = -1;
			int c_okres_do      = -1;
			int c_marza         = -1;
			int c_zysk          = -1;

			// In a SqlDataReader schema table, column 0 is ColumnName and column 1 is
			// ColumnOrdinal; names not in the switch are ignored, and if a name repeats, the later
			// ordinal wins.
			foreach (DataRow row in reader.GetSchemaTable().Rows)
			{
				switch (row[0].ToString())
				{
					case "towar_ceny_id": c_towar_ceny_id = (int)row[1]; break;
					case "towar_id":      c_towar_id      = (int)row[1]; break;
					case "rodzaj_id":     c_rodzaj_id     = (int)row[1]; break;
					case "symbol":        c_rodzaj        = (int)row[1]; break;
					case "cennik":        c_cennik        = (int)row[1]; break;
					case "nazwa":         c_nazwa         = (int)row[1]; break;
					case "cenan":         c_cenan         = (int)row[1]; break;
					case "cenab":         c_cenab         = (int)row[1]; break;
					case "czy_detal":     c_czy_detal     = (int)row[1]; break;
					case "czy_promocja":  c_czy_promocja  = (int)row[1]; break;
					case "okres_od":      c_okres_od      = (int)row[1]; break;
					case "okres_do":      c_okres_do      = (int)row[1]; break;
					case "marza":         c_marza         = (int)row[1]; break;
					case "zysk":          c_zysk          = (int)row[1]; break;
				}
			}
			// Each field falls back to 0, "", false or null when its column is absent or NULL. For
			// example, with only towar_id at ordinal 0 and cenan at ordinal 1, every row gets
			// Towar_id and Cenan from the data, Nazwa "" and Okres_od null.
			while (reader.Read())
			{
				TowarCeny towarCeny = new TowarCeny();
				// Present, non-NULL values are still cast exactly, so a column of a different SQL
				// type, such as int instead of bigint, throws InvalidCastException.
				towarCeny._towar_ceny_id = ((c_towar_ceny_id < 0) || reader.IsDBNull(c_towar_ceny_id)) ? 0 : (long)reader[c_towar_ceny_id];
				towarCeny._towar_id      = ((c_towar_id      < 0) || reader.IsDBNull(c_towar_id     )) ? 0 : (long)reader[c_towar_id     ];
				towarCeny._rodzaj_id     = ((c_rodzaj_id     < 0) || reader.IsDBNull(c_rodzaj_id    )) ? 0 : (long)reader[c_rodzaj_id    ];
				towarCeny._rodzaj        = ((c_rodzaj        < 0) || reader.IsDBNull(c_rodzaj       )) ? ""                        : (string)reader[c_rodzaj       ];
				towarCeny._cennik        = ((c_cennik        < 0) || reader.IsDBNull(c_cennik       )) ? ""                        : (string)reader[c_cennik       ];
				towarCeny._nazwa         = ((c_nazwa         < 0) || reader.IsDBNull(c_nazwa        )) ? ""                        : (string)reader[c_nazwa        ];
				towarCeny._cenan         = ((c_cenan         < 0) || reader.IsDBNull(c_cenan        )) ? 0                         : (decimal)reader[c_cenan       ];
				towarCeny._cenab         = ((c_cenab         < 0) || reader.IsDBNull(c_cenab        )) ? 0                         : (decimal)reader[c_cenab       ];
				towarCeny._czy_detal     = ((c_czy_detal     < 0) || reader.IsDBNull(c_czy_detal    )) ? false                     : (bool)reader[c_czy_detal    ];
				towarCeny.Czy_promocja   = ((c_czy_promocja  < 0) || reader.IsDBNull(c_czy_promocja )) ? false                     : (bool)reader[c_czy_promocja ];
				towarCeny.Okres_od       = ((c_okres_od      < 0) || reader.IsDBNull(c_okres_od     )) ? null as DateTime? : (DateTime?)reader[c_okres_od  ];
				towarCeny.Okres_do       = ((c_okres_do      < 0) || reader.IsDBNull(c_okres_do     )) ? null as DateTime? : (DateTime?)reader[c_okres_do  ];
				towarCeny._marza         = ((c_marza         < 0) || reader.IsDBNull(c_marza        )) ? 0                         : (decimal)reader[c_marza       ];
				towarCeny._zysk          = ((c_zysk          < 0) || reader.IsDBNull(c_zysk         )) ? 0                         : (decimal)reader[c_zysk        ];
				kol.Add(towarCeny);
			}
			return kol;
		}
    }
}
