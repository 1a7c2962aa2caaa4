/*
 * Wraps database functions and procedures in static calls that run on the caller's connection and
 * transaction and turn results into .NET values. Most methods follow one of two patterns. A scalar
 * function is executed as a stored procedure and its result is read from a ReturnValue parameter
 * once the reader is closed. A table-valued function is queried with SELECT * and loaded into a
 * DataTable by a SqlDataAdapter. List arguments travel as table-valued parameters with a fixed SQL
 * type name, and no method commits or disposes the connection or the transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL{
	internal class Funkcje
	{   
		public static String get_wersja(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja) 
		{
			using(SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.Text;
				// TOP 1 with ORDER BY dane_id DESC picks the row with the highest dane_id; with no
				// rows ExecuteScalar returns null and ToString throws NullReferenceException,
				// while a NULL wersja gives an empty string through DBNull.ToString.
				cmd.CommandText = @"select TOP 1 wersja from dbo.version order by dane_id desc";
				cmd.Transaction = transakcja;
				return cmd.ExecuteScalar().ToString();
			}
		}

		public static String f_wdrprc(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, ref string nazwa) 
		{  
			using (SqlCommand cmd = connection.CreateCommand())
			{
				// A scalar function is called by name as a stored procedure, and its result lands
				// in the parameter whose Direction is ReturnValue, here declared as Text.
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = @"f_wdrprc";
				cmd.Transaction = transakcja;
				cmd.Parameters.AddWithValue("@nazwa", nazwa);
				cmd.Parameters.Add("@nazwa_new", SqlDbType.Text);
				cmd.Parameters["@nazwa_new"].Direction = ParameterDirection.ReturnValue; 

				// The return value is set only once the reader is closed, so Read and Close come
				// before the parameter is read; every scalar wrapper below keeps this order.
				using (SqlDataReader reader = cmd.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				// A NULL result arrives as DBNull.Value, and the string cast then throws
				// InvalidCastException; the other scalar wrappers cast the same way.
				return (string)cmd.Parameters["@nazwa_new"].Value;
			}
		}

		public static String f_adr_poczta(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, string kodpocz) 
		{  
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = @"f_adr_poczta";
				cmd.Transaction = transakcja;
				// kodpocz is the only input, and the function's result is returned as a string in
				// the same way as in f_wdrprc.
				cmd.Parameters.AddWithValue("@kodpocz", kodpocz);
				cmd.Parameters.Add("@return", SqlDbType.Text);
				cmd.Parameters["@return"].Direction = ParameterDirection.ReturnValue; 

				using (SqlDataReader reader = cmd.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				return (string)cmd.Parameters["@return"].Value;
			}
		}

		public static DataTable f_prc_rachunek(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long umowa_id, DateTime data) 
		{
			DataTable dane = new DataTable();
			using (SqlCommand cmd = connection.CreateCommand())
			{
				 
				// CommandType is left at its default, Text, because a table-valued function is
				// queried inside a SELECT rather than executed as a procedure, and the DataTable
				// takes its columns from the function.
				cmd.CommandText = @"SELECT * FROM dbo.f_prc_rachunek(@umowa_id, @data)";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@umowa_id", umowa_id);
				cmd.Parameters.AddWithValue("@data", data);

				using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
				{
					adapter.Fill(dane);


				}
				return dane;
			}
		}

		public static DataTable f_dDokVatSuma(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long obiekt_id, long rodzaj_id, long doknag_id, long dokskor_id, bool czy_brutto, Typy.DDokPoz dDokPoz)
		{
			DataTable dane = new DataTable();
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.Transaction = transakcja;
				cmd.CommandText = @"
SELECT * FROM f_dDokVatSuma(@obiekt_id, @rodzaj_id, @doknag_id, @dokskor_id, @czy_brutto, @DokPoz)";


				cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);
				cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
				cmd.Parameters.AddWithValue("@doknag_id", doknag_id);
				cmd.Parameters.AddWithValue("@dokskor_id", dokskor_id);
				cmd.Parameters.AddWithValue("@czy_brutto", czy_brutto);
				// Both branches declare @DokPoz as Structured with the same type name, so the
				// sixth argument in the SQL text always has a parameter; a null or empty list is
				// sent with a null value instead of the list.
				if (dDokPoz != null && dDokPoz.Count > 0)
				{
					System.Data.SqlClient.SqlParameter sp = cmd.Parameters.AddWithValue("@DokPoz", dDokPoz);
					// TypeName must name the table type in the database, and for a Structured
					// parameter SqlClient accepts a DataTable, a DbDataReader or an
					// IEnumerable<SqlDataRecord>, so DDokPoz has to be one of these.
					sp.TypeName = "dbo.dDokPoz";
					sp.SqlDbType = System.Data.SqlDbType.Structured;
				}
				else
				{
					System.Data.SqlClient.SqlParameter sp = cmd.Parameters.AddWithValue("@DokPoz", null);
					sp.TypeName = "dbo.dDokPoz";
					sp.SqlDbType = System.Data.SqlDbType.Structured;
				}
				using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
				{
					adapter.Fill(dane);
				}
				return dane;
			}
		}

		public static DataTable f_adr_gmina(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, String kodpocz, string ulica, string miejsce) 
		{
			DataTable dane = new DataTable();
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.Transaction = transakcja;
				cmd.CommandText = @"
SELECT * FROM f_adr_gmina(@kodpocz, @ulica, @miejsce)";

				// Null arguments are replaced by empty strings, so the function always receives
				// three non-null strings; for example, ulica = null is sent as "".
				cmd.Parameters.AddWithValue("@kodpocz", kodpocz ?? "");
				cmd.Parameters.AddWithValue("@ulica", ulica ?? "");
				cmd.Parameters.AddWithValue("@miejsce", miejsce ?? "");

				using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
				{
					adapter.Fill(dane);
				}
				return dane;
			}
		}

		public static DataTable f_partia_split(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, decimal ilosc, decimal netto)  
		{
			DataTable dane = new DataTable();
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.Transaction = transakcja;
				cmd.CommandText = @"
SELECT * FROM dbo.f_partia_split(@ilosc, @netto)";


				// AddWithValue infers SqlDbType.Decimal from each decimal argument, so ilosc and
				// netto go to the function with the precision and scale of the values passed.
				cmd.Parameters.AddWithValue("@ilosc", ilosc);
				cmd.Parameters.AddWithValue("@netto", netto);

				using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
				{
					adapter.Fill(dane);
				}
				return dane;
			}
		}

		public static decimal f_waluta_kurs(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long waluta_id, DateTime data) 
		{  
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = @"f_waluta_kurs";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@waluta_id", waluta_id);
				cmd.Parameters.AddWithValue("@data", data);
				// A money return value comes back from SqlClient as a decimal, which the final
				// cast expects.
				cmd.Parameters.Add("@return", SqlDbType.Money);
				cmd.Parameters["@return"].Direction = ParameterDirection.ReturnValue; 

				using (SqlDataReader reader = cmd.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				return (decimal)cmd.Parameters["@return"].Value;
			}
		}

        /// <summary>
        /// The procedure runs only for its effect inside the caller's transaction, and nothing is
        /// read back from it.
        /// </summary>
        public static void sDokNrPoz(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long doknag_id, short typ) 
		{  
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = @"sDokNrPoz";
				cmd.Transaction = transakcja;
				cmd.Parameters.AddWithValue("@doknag_id", doknag_id);
				cmd.Parameters.AddWithValue("@typ", typ);
				using (SqlDataReader reader = cmd.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
			}
		}

		public static String f_index_info(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long towar_id, short doktyp, long doknag_id) 
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = @"f_index_info";
				cmd.Transaction = transakcja;
				// @doknag_id is added before @doktyp, the reverse of the argument order; binding
				// is by name, so the order doesn't matter.
				cmd.Parameters.AddWithValue("@towar_id", towar_id);
				cmd.Parameters.AddWithValue("@doknag_id", doknag_id);
				cmd.Parameters.AddWithValue("@doktyp", doktyp);
				// Add returns the new parameter, so its Direction is set in the same statement;
				// the result is kept to 1000 characters.
				cmd.Parameters.Add("@wynik", SqlDbType.VarChar, 1000).Direction = ParameterDirection.ReturnValue; 

				using (SqlDataReader reader = cmd.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				return (string)cmd.Parameters["@wynik"].Value;
			}

		}

		public static decimal f_finfun(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long plan_id, byte funkcja, bool strona, bool czy_robocze, Typy.DFinKonto dFinKonto, DateTime data, bool czy_add_bo)  
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = @"f_finfun";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@plan_id", plan_id);
				// funkcja is a byte, which AddWithValue maps to TinyInt.
				cmd.Parameters.AddWithValue("@funkcja", funkcja);
				cmd.Parameters.AddWithValue("@strona", strona);
				cmd.Parameters.AddWithValue("@czy_robocze", czy_robocze);
				cmd.Parameters.AddWithValue("@data", data);
				cmd.Parameters.AddWithValue("@czy_add_bo", czy_add_bo);
				// The list is sent the same way as in f_dDokVatSuma: the same Structured type in
				// both branches, with a null value when the list is null or empty.
				if (dFinKonto != null && dFinKonto.Count > 0)
				{
					System.Data.SqlClient.SqlParameter sp = cmd.Parameters.AddWithValue("@dFinKonto", dFinKonto);
					sp.TypeName = "dbo.dFinKonto";
					sp.SqlDbType = System.Data.SqlDbType.Structured;
				}
				else
				{
					System.Data.SqlClient.SqlParameter sp = cmd.Parameters.AddWithValue("@dFinKonto", null);
					sp.TypeName = "dbo.dFinKonto";
					sp.SqlDbType = System.Data.SqlDbType.Structured;
				}
				cmd.Parameters.Add("@return", SqlDbType.Money);
				cmd.Parameters["@return"].Direction = ParameterDirection.ReturnValue; 

				using (SqlDataReader reader = cmd.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				return (decimal)cmd.Parameters["@return"].Value;
			}
		}

		public static long f_finplan(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, DateTime data) 
		{  
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = @"f_finplan";
				cmd.Transaction = transakcja;
				// The date is the only input, and the result is read from the return value after
				// the reader closes.
				cmd.Parameters.AddWithValue("@data", data);
				cmd.Parameters.Add("@return", SqlDbType.Money);
				cmd.Parameters["@return"].Direction = ParameterDirection.ReturnValue; 

				using (SqlDataReader reader = cmd.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				return (long)cmd.Parameters["@return"].Value;
			}
		}

		public static decimal f_plczmi_get(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, int numer, DateTime data)  
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = @"f_plczmi_get";
				cmd.Transaction = transakcja;
				// numer is an int, so it is sent as Int, and the money result is returned as a
				// decimal.
				cmd.Parameters.AddWithValue("@numer", numer);
				cmd.Parameters.AddWithValue("@data", data);
				cmd.Parameters.Add("@return", SqlDbType.Money);
				cmd.Parameters["@return"].Direction = ParameterDirection.ReturnValue; 

				using (SqlDataReader reader = cmd.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				return (decimal)cmd.Parameters["@return"].Value;

			}
		}

		public static decimal f_plc_brutto(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, decimal brutto, decimal netto, bool czy_ubE, bool czy_ubR, bool czy_ubC, bool czy_ubZ, decimal prcpod, decimal ulga, decimal koszty, int zaokr)  
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = @"f_plc_brutto";
				cmd.Transaction = transakcja;
				// The four bool flags go as Bit, the amounts as Decimal and zaokr as Int, each
				// bound by name.
				cmd.Parameters.AddWithValue("@brutto", brutto);
				cmd.Parameters.AddWithValue("@netto", netto);
				cmd.Parameters.AddWithValue("@czy_ubE", czy_ubE);
				cmd.Parameters.AddWithValue("@czy_ubR", czy_ubR);
				cmd.Parameters.AddWithValue("@czy_ubC", czy_ubC);
				cmd.Parameters.AddWithValue("@czy_ubZ", czy_ubZ);
				cmd.Parameters.AddWithValue("@prcpod", prcpod);
				cmd.Parameters.AddWithValue("@ulga", ulga);
				cmd.Parameters.AddWithValue("@koszty", koszty);
				cmd.Parameters.AddWithValue("@zaokr", zaokr);
				cmd.Parameters.Add("@return", SqlDbType.Money);
				cmd.Parameters["@return"].Direction = ParameterDirection.ReturnValue; 

				using (SqlDataReader reader = cmd.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				return (decimal)cmd.Parameters["@return"].Value;

			}
		}

		public static DataTable  f_prc_adres_get(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long pracownik_id, short rodzaj) 
		{
			DataTable dane = new DataTable();
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandText = @"
SELECT * FROM f_prc_adres_get(@pracownik_id, @rodzaj)";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@pracownik_id", pracownik_id);
				// rodzaj is a short, which AddWithValue sends as SmallInt.
				cmd.Parameters.AddWithValue("@rodzaj", rodzaj);

				using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
				{
					adapter.Fill(dane);
				}
				return dane;
			}
		}

		public static DataTable f_prc_rcp(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long pracownik_id, DateTime data, long nomkod_id, decimal nomilgr, long prckod_id, TimeSpan prcgod, TimeSpan prcgdo)  
		{
			DataTable dane = new DataTable();
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandText = @"
SELECT * FROM f_prc_rcp(@pracownik_id, @data, @nomkod_id, @nomilgr, @prckod_id, @prcgod, @prcgdo)";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@pracownik_id", pracownik_id);
				cmd.Parameters.AddWithValue("@data", data);
				cmd.Parameters.AddWithValue("@nomkod_id", nomkod_id);
				cmd.Parameters.AddWithValue("@nomilgr", nomilgr);
				cmd.Parameters.AddWithValue("@prckod_id", prckod_id);
				// AddWithValue maps a TimeSpan to SQL time, so prcgod and prcgdo must lie from
				// zero up to, but not including, 24 hours.
				cmd.Parameters.AddWithValue("@prcgod", prcgod);
				cmd.Parameters.AddWithValue("@prcgdo", prcgdo);

				using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
				{
					adapter.Fill(dane);
				}
				return dane;
			}
		}

		public static decimal f_prc_godz_noc(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, TimeSpan prcgod, TimeSpan prcgdo)  
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = @"f_prc_godz_noc";
				cmd.Transaction = transakcja;
				// The same two TimeSpan values go to a scalar function here instead of the
				// table-valued f_prc_rcp.
				cmd.Parameters.AddWithValue("@prcgod", prcgod);
				cmd.Parameters.AddWithValue("@prcgdo", prcgdo);
				cmd.Parameters.Add("@return", SqlDbType.Money);
				cmd.Parameters["@return"].Direction = ParameterDirection.ReturnValue; 

				using (SqlDataReader reader = cmd.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				// The result is type-checked instead of cast outright, so an unexpected value
				// fails with a message naming the type received; a NULL return arrives as DBNull,
				// and the message then names DBNull.
				object _result = (object)cmd.Parameters["@return"].Value;
				if (_result is decimal) 
				{
					return (decimal)_result;
				}
				else
				{
					throw new Exception("Funkcja 'f_prc_godz_noc' zwróciła nieprawidłowy typ danych '" + (_result == null ? "NULL" : _result.GetType().Name) + "'");
				}

			}
		}

		public static long? f_jpk_clc_gtu(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, SytaVo.SQL.Typy.DDane dTowar)  
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = @"f_jpk_clc_gtu";
				cmd.Transaction = transakcja;
				// When the list is null or empty, no @dTowar parameter is added at all, unlike
				// f_dDokVatSuma and f_finfun, which always send theirs.
				if (dTowar != null && dTowar.Count > 0)
				{
					System.Data.SqlClient.SqlParameter sp = cmd.Parameters.AddWithValue("@dTowar", dTowar);
					sp.TypeName = "dbo.dDane";
					sp.SqlDbType = System.Data.SqlDbType.Structured;
				}
				cmd.Parameters.Add("@return", SqlDbType.Money);
				cmd.Parameters["@return"].Direction = ParameterDirection.ReturnValue; 

				using (SqlDataReader reader = cmd.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}

				// A value is returned only when it is a boxed long; anything else, DBNull
				// included, gives null, and the three f_jpk_clc wrappers below decide the same
				// way.
				if (cmd.Parameters["@return"].Value is long) 
				{
					return (long)cmd.Parameters["@return"].Value;
				}
				else
				{
					return null;
				}

			}
		}

		public static long? f_jpk_clc_odn(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long kontrahent_id, long rodzaj_id)  
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = @"f_jpk_clc_odn";
				cmd.Transaction = transakcja;
				// This call sends two ids and no list, and returns null unless the result is a
				// long.
				cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
				cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
				cmd.Parameters.Add("@return", SqlDbType.Money);
				cmd.Parameters["@return"].Direction = ParameterDirection.ReturnValue; 

				using (SqlDataReader reader = cmd.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}

				if (cmd.Parameters["@return"].Value is long) 
				{
					return (long)cmd.Parameters["@return"].Value;
				}
				else
				{
					return null;
				}
			}
		}

		public static long? f_jpk_clc_odp(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long kontrahent_id, long rodzaj_id, bool czy_split_payment, SytaVo.SQL.Typy.DDane dTowar) 
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = @"f_jpk_clc_odp";
				cmd.Transaction = transakcja;
				cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
				cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
				cmd.Parameters.AddWithValue("@czy_split_payment", czy_split_payment);
				// As in f_jpk_clc_gtu, @dTowar is left out entirely when the list is null or
				// empty, and it is sent after the two ids and the split-payment flag.
				if (dTowar != null && dTowar.Count > 0)
				{
					System.Data.SqlClient.SqlParameter sp = cmd.Parameters.AddWithValue("@dTowar", dTowar);
					sp.TypeName = "dbo.dDane";
					sp.SqlDbType = System.Data.SqlDbType.Structured;
				}
				cmd.Parameters.Add("@return", SqlDbType.Money);
				cmd.Parameters["@return"].Direction = ParameterDirection.ReturnValue; 

				using (SqlDataReader reader = cmd.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
	
				if (cmd.Parameters["@return"].Value is long) 
				{
					return (long)cmd.Parameters["@return"].Value;
				}
				else
				{
					return null;
				}
			}
		}

		public static long? f_jpk_clc_ods(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long kontrahent_id, long rodzaj_id)  
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = @"f_jpk_clc_ods";
				cmd.Transaction = transakcja;
				// Like f_jpk_clc_odn, this call takes only the two ids, and a result that isn't a
				// long becomes null.
				cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
				cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
				cmd.Parameters.Add("@return", SqlDbType.Money);
				cmd.Parameters["@return"].Direction = ParameterDirection.ReturnValue; 

				using (SqlDataReader reader = cmd.ExecuteReader())
				{
					reader.Read();
					reader.Close();
				}
				
				if (cmd.Parameters["@return"].Value is long) 
				{
					return (long)cmd.Parameters["@return"].Value;
				}
				else
				{
					return null;
				}
			}
		}

	}
}
