/*
 * Calls a set of stored procedures, one per method and each named like its method, on the caller's
 * connection and transaction. Write calls send their arguments as parameters and read back an
 * error code in @blad and a message in @info. Some of them also get back an id through an
 * InputOutput parameter, and all these values return to the caller through ref arguments for the
 * caller to check. List calls fill a DataTable or a DataSet from the procedure's result sets. The
 * class keeps no state between calls.
 */
using ZenriBex;
using System;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    internal class DekInt
    {
        /// <summary>
        /// Sends each argument as a parameter of the same name. AddWithValue picks the SQL type
        /// from the .NET type, so Int64 goes as bigint, Int16 as smallint and DateTime as datetime.
        /// A null string argument is sent with no value rather than as DBNull, so either the
        /// procedure's default for that parameter applies or the call fails.
        /// </summary>
        public static void pDekInt(RalberiaSQLConnection connection, SqlTransaction transakcja, 
			ref Int64 dekint_id, Int64 rodzaj_id, DateTime data_od, DateTime data_do, DateTime data, string miasto, string fnazwa, string fkodpocz, string fmiejsce, string fadres, string fnip, string fregon, string pnazwa, string pkodpocz, string pmiejsce, string padres, string pnip, string pregon, Int16 numer, Int16 wersja, string rodzaj, string izbacelna, 
			string usr_wyp, string usr_email, string usr_tel, string usr_fax, 
			string usr_ins, ref Int16 blad, ref String info)
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "pDekInt";
				cmd.Transaction = transakcja;

				// Sent both ways: the procedure receives the current id, and whatever value it
				// leaves in this parameter is written back to dekint_id after the call.
				cmd.Parameters.AddWithValue("@dekint_id", dekint_id).Direction = ParameterDirection.InputOutput;
				cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
				cmd.Parameters.AddWithValue("@data_od", data_od);
				cmd.Parameters.AddWithValue("@data_do", data_do);
				cmd.Parameters.AddWithValue("@data", data);
				cmd.Parameters.AddWithValue("@miasto", miasto);
				cmd.Parameters.AddWithValue("@fnazwa", fnazwa);
				cmd.Parameters.AddWithValue("@fkodpocz", fkodpocz);
				cmd.Parameters.AddWithValue("@fmiejsce", fmiejsce);
				cmd.Parameters.AddWithValue("@fadres", fadres);
				cmd.Parameters.AddWithValue("@fnip", fnip);
				cmd.Parameters.AddWithValue("@fregon", fregon);
				cmd.Parameters.AddWithValue("@pnazwa", pnazwa);
				cmd.Parameters.AddWithValue("@pkodpocz", pkodpocz);
				cmd.Parameters.AddWithValue("@pmiejsce", pmiejsce);
				cmd.Parameters.AddWithValue("@padres", padres);
				cmd.Parameters.AddWithValue("@pnip", pnip);
				cmd.Parameters.AddWithValue("@pregon", pregon);
				cmd.Parameters.AddWithValue("@numer", numer);
				cmd.Parameters.AddWithValue("@wersja", wersja);
				cmd.Parameters.AddWithValue("@rodzaj", rodzaj);
				cmd.Parameters.AddWithValue("@izbacelna", izbacelna);

				cmd.Parameters.AddWithValue("@usr_wyp", usr_wyp);
				cmd.Parameters.AddWithValue("@usr_email", usr_email);
				cmd.Parameters.AddWithValue("@usr_tel", usr_tel);
				cmd.Parameters.AddWithValue("@usr_fax", usr_fax);
				cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
				// The outputs are declared with a type and no value; @info is sized at 250
				// characters, so a longer message comes back cut to that length.
				cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
				cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
				cmd.Parameters["@info"].Direction = ParameterDirection.Output;

				// Output parameter values are filled in only after the reader is closed, so Read
				// and Close must come before the values are read below.
				using (SqlDataReader rdr = cmd.ExecuteReader())
				{
					rdr.Read();
					rdr.Close();
				}
				// These casts throw if the procedure leaves a parameter NULL, because Value is
				// then DBNull; @dekint_id must come back as bigint and @blad as smallint.
				dekint_id = (long)cmd.Parameters["@dekint_id"].Value;
				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Same call pattern as pDekInt, with the id, the user id and the user name as the only
		/// inputs; the outcome comes back in blad and info.
		/// </summary>
		public static void pDekInt_del(RalberiaSQLConnection connection, SqlTransaction transakcja, 
			Int64 dekint_id, Int64 usr_id, string usr_del, 
			ref Int16 blad, ref String info)
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "pDekInt_del";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@dekint_id", dekint_id);
				cmd.Parameters.AddWithValue("@usr_id", usr_id);
				cmd.Parameters.AddWithValue("@usr_del", usr_del);
				cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
				cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
				cmd.Parameters["@info"].Direction = ParameterDirection.Output;

				using (SqlDataReader rdr = cmd.ExecuteReader())
				{
					rdr.Read();
					rdr.Close();
				}
				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
			}
		}

		public static void pDekIntDok(RalberiaSQLConnection connection, SqlTransaction sql_transakcja, Int64 obiekt_id, Int64 doknag_id, bool czy_intrastat, string transakcja, string transport, string dostawa)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pDekIntDok";
                cmd.Transaction = sql_transakcja;

                cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                cmd.Parameters.AddWithValue("@doknag_id", doknag_id);
                cmd.Parameters.AddWithValue("@czy_intrastat", czy_intrastat);

                cmd.Parameters.AddWithValue("@transakcja", transakcja);
                cmd.Parameters.AddWithValue("@transport", transport);
                cmd.Parameters.AddWithValue("@dostawa", dostawa);

                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
            }
        }


		/// <summary>
		/// Same pattern as pDekInt, for a single row: dekint_poz_id is sent both ways and written
		/// back after the call. nrpoz is an int, so it goes as int, while the ids go as bigint and
		/// the amounts as decimal.
		/// </summary>
		public static void pDekIntPoz(RalberiaSQLConnection connection, SqlTransaction trans, 
			ref Int64 dekint_poz_id, Int64 dekint_id, Int64 dekint_poz_id_nad, Int64 kontrahent_id, Int64 doknag_id,
			Int64 dokpoz_id, Int64 towar_id, int nrpoz, string towar, string kontrahent_idn, string kraj,
			string krajp, string kodcn, string transakcja, string transport, string dostawa, Int64 jm_id, decimal ilosc,
			Int64 jmu_id, decimal iloscju, decimal masa,
			decimal wartosc, decimal wartoscs, decimal wartosce, string usr_ins,
			ref Int16 blad, ref String info)
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "pDekIntPoz";
				cmd.Transaction = trans;

				cmd.Parameters.AddWithValue("@dekint_poz_id", dekint_poz_id).Direction = ParameterDirection.InputOutput;
				cmd.Parameters.AddWithValue("@dekint_id", dekint_id);
				cmd.Parameters.AddWithValue("@dekint_poz_id_nad", dekint_poz_id_nad);
				cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
				cmd.Parameters.AddWithValue("@doknag_id", doknag_id);
				cmd.Parameters.AddWithValue("@dokpoz_id", dokpoz_id);
				cmd.Parameters.AddWithValue("@towar_id", towar_id);
				cmd.Parameters.AddWithValue("@nrpoz", nrpoz);
				cmd.Parameters.AddWithValue("@towar", towar);
				cmd.Parameters.AddWithValue("@kontrahent_idn", kontrahent_idn);
				cmd.Parameters.AddWithValue("@kraj", kraj);
				cmd.Parameters.AddWithValue("@krajp", krajp);
				cmd.Parameters.AddWithValue("@kodcn", kodcn);
				cmd.Parameters.AddWithValue("@transakcja", transakcja);
				cmd.Parameters.AddWithValue("@transport", transport);
				cmd.Parameters.AddWithValue("@dostawa", dostawa);
				cmd.Parameters.AddWithValue("@jm_id", jm_id);
				cmd.Parameters.AddWithValue("@ilosc", ilosc);
				cmd.Parameters.AddWithValue("@jmu_id", jmu_id);
				cmd.Parameters.AddWithValue("@iloscju", iloscju);
				cmd.Parameters.AddWithValue("@masa", masa);
				cmd.Parameters.AddWithValue("@wartosc", wartosc);
				cmd.Parameters.AddWithValue("@wartoscs", wartoscs);
				cmd.Parameters.AddWithValue("@wartosce", wartosce);
				cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
				cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
				cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
				cmd.Parameters["@info"].Direction = ParameterDirection.Output;

				using (SqlDataReader rdr = cmd.ExecuteReader())
				{
					rdr.Read();
					rdr.Close();
				}
				// Read after the reader has closed, for the reason given at pDekInt; the cast
				// needs a non-NULL bigint.
				dekint_poz_id = (long)cmd.Parameters["@dekint_poz_id"].Value;
				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
			}
		}

        /// <summary>
        /// Takes only the id and the user name; nothing the procedure produces comes back except
        /// blad and info.
        /// </summary>
        public static void pDekIntPozGen(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 dekint_id, string usr_ins,
            ref Int16 blad, ref String info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pDekIntPozGen";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@dekint_id", dekint_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

		/// <summary>
		/// Same pattern as pDekInt_del, with a row id in place of the header id.
		/// </summary>
		public static void pDekIntPoz_del(RalberiaSQLConnection connection, SqlTransaction transakcja, 
			Int64 dekint_poz_id, Int64 usr_id, string usr_del,
			ref Int16 blad, ref String info)
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "pDekIntPoz_del";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@dekint_poz_id", dekint_poz_id);
				cmd.Parameters.AddWithValue("@usr_id", usr_id);
				cmd.Parameters.AddWithValue("@usr_del", usr_del);
				cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
				cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
				cmd.Parameters["@info"].Direction = ParameterDirection.Output;

				using (SqlDataReader rdr = cmd.ExecuteReader())
				{
					rdr.Read();
					rdr.Close();
				}
				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// pDekInt_close and pDekInt_close_undo send the same parameters and differ only in the
		/// procedure they call.
		/// </summary>
		public static void pDekInt_close(RalberiaSQLConnection connection, SqlTransaction transakcja, 
			Int64 dekint_id, Int64 usr_id, string usr_ins,
			ref Int16 blad, ref String info)
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "pDekInt_close";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@dekint_id", dekint_id);
				cmd.Parameters.AddWithValue("@usr_id", usr_id);
				cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
				cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
				cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
				cmd.Parameters["@info"].Direction = ParameterDirection.Output;

				using (SqlDataReader rdr = cmd.ExecuteReader())
				{
					rdr.Read();
					rdr.Close();
				}
				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
			}
		}

		public static void pDekInt_close_undo(RalberiaSQLConnection connection, SqlTransaction transakcja,
			Int64 dekint_id, Int64 usr_id, string usr_ins,
			ref Int16 blad, ref String info)
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "pDekInt_close_undo";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@dekint_id", dekint_id);
				cmd.Parameters.AddWithValue("@usr_id", usr_id);
				cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
				cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
				cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
				cmd.Parameters["@info"].Direction = ParameterDirection.Output;

				using (SqlDataReader rdr = cmd.ExecuteReader())
				{
					rdr.Read();
					rdr.Close();
				}
				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
			}
		}

		public static DataTable pDekInt_GetNumer(RalberiaSQLConnection connection, SqlTransaction transakcja,
			Int64 dekint_id_nad, Int64 rodzaj_id, DateTime data_od, DateTime data_do,
			ref Int16 blad, ref String info)
		{
			DataTable dt = new DataTable();

			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "pDekInt_GetNumer";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@dekint_id_nad", dekint_id_nad);
				cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
				cmd.Parameters.AddWithValue("@data_od", data_od);
				cmd.Parameters.AddWithValue("@data_do", data_do);
				cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
				cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
				cmd.Parameters["@info"].Direction = ParameterDirection.Output;
				
				using (SqlDataAdapter adp = new SqlDataAdapter(cmd))
				{
					adp.Fill(dt);
				}
				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
			}
			return dt;
		}

		/// <summary>
		/// Has no output parameters, so the table is the whole result; Fill builds the columns from
		/// the result set, so callers look them up by the procedure's column names.
		/// </summary>
		public static DataTable pDekInt_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, 
			Int64 dekint_id)
		{
			DataTable dt = new DataTable();

			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "pDekInt_lst";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@dekint_id", dekint_id);

				using (SqlDataAdapter adp = new SqlDataAdapter(cmd))
				{
					adp.Fill(dt);
				}
			}
			return dt;
		}

		/// <summary>
		/// Sends both ids and returns whatever single table the procedure's first result set fills.
		/// </summary>
		public static DataTable pDekInt_lst_poz(RalberiaSQLConnection connection, SqlTransaction transakcja,
			Int64 dekint_id, Int64 dekint_poz_id)
		{
			DataTable dt = new DataTable();

			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "pDekInt_lst_poz";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@dekint_id", dekint_id);
				cmd.Parameters.AddWithValue("@dekint_poz_id", dekint_poz_id);

				using (SqlDataAdapter adp = new SqlDataAdapter(cmd))
				{
					adp.Fill(dt);
				}
			}
			return dt;
		}

		/// <summary>
		/// Fills a DataSet, so each result set becomes its own table, named Table, Table1 and so on
		/// in the order they arrive.
		/// </summary>
		public static DataSet pDekInt_lst_xml(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 dekint_id)
		{
			DataSet ds = new DataSet();

			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "pDekInt_lst_xml";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@dekint_id", dekint_id);

				using (SqlDataAdapter adp = new SqlDataAdapter(cmd))
				{
					adp.Fill(ds);
				}
			}
			return ds;
		}

		/// <summary>
		/// Works like pDekInt_lst_xml, with the bool sent as bit; how many tables come back depends
		/// on the procedure.
		/// </summary>
		public static DataSet rDekInt(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 dekint_id, bool czy_uproszczony)
		{
			DataSet ds = new DataSet();

			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "rDekInt";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@dekint_id", dekint_id);
                cmd.Parameters.AddWithValue("@czy_uproszczony", czy_uproszczony);

				using (SqlDataAdapter adp = new SqlDataAdapter(cmd))
				{
					adp.Fill(ds);
				}
			}
			return ds;
		}
    }
}
