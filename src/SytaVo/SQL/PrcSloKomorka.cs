/*
 * Wraps list, save and delete stored procedures for records keyed by komorka_id. All three use the
 * caller's connection and transaction. The save call also sends komorka_id_tmp, a czy_podrzedny
 * flag, an account string and mpk_id, and gets the id back through an InputOutput parameter. Save
 * and delete report a SmallInt code and a message of up to 250 characters through output
 * parameters.
 */
using System;
using ZenriBex;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
	class PrcSloKomorka
	{
		//-------------------------------Wyswietlenie tabeli pPrcSloKomorka_lst -----------------------------//
		public static DataTable pPrcSloKomorka_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 komorka_id)
		{
			DataTable DT = new DataTable();
			using (SqlCommand NQCommand = connection.CreateCommand())
			{
				NQCommand.CommandType = CommandType.StoredProcedure;
				NQCommand.CommandText = "pPrcSloKomorka_lst";
				NQCommand.Transaction = transakcja;
				NQCommand.Parameters.AddWithValue("@komorka_id", komorka_id);
				using (SqlDataAdapter NQAdapter = new SqlDataAdapter(NQCommand))
				{
					NQAdapter.Fill(DT);
				}
			}
			return DT;
		}

		//-----------------------------------Procedura pPrcSloKomorka-------------------------------//
		public static void pPrcSloKomorka(RalberiaSQLConnection connection, SqlTransaction transakcja,
			ref Int64 komorka_id, Int64 komorka_id_tmp, Boolean czy_podrzedny, String symbol, String nazwa,
			String konto, Int64 mpk_id, Boolean aktywny,
			ref Int16 blad, ref String info)
		{
			using (SqlCommand nqcmd = connection.CreateCommand())
			{
				nqcmd.Transaction = transakcja;
				nqcmd.CommandType = CommandType.StoredProcedure;
				nqcmd.CommandText = "pPrcSloKomorka";
				// Setting Direction on the parameter returned by AddWithValue does the same as the
				// two-step form in the other calls. The Int64 value makes the parameter BigInt.
				nqcmd.Parameters.AddWithValue("@komorka_id", komorka_id).Direction = ParameterDirection.InputOutput;
				// komorka_id_tmp goes in as a separate input only, so it never changes the
				// komorka_id the caller gets back.
				nqcmd.Parameters.AddWithValue("@komorka_id_tmp", komorka_id_tmp);
				nqcmd.Parameters.AddWithValue("@czy_podrzedny", czy_podrzedny);
				nqcmd.Parameters.AddWithValue("@symbol", symbol);
				nqcmd.Parameters.AddWithValue("@nazwa", nazwa);
				// A null string passed to AddWithValue leaves the parameter unsent. The procedure
				// then uses its default, or fails if it has none.
				nqcmd.Parameters.AddWithValue("@konto", konto);
				nqcmd.Parameters.AddWithValue("@mpk_id", mpk_id);
				nqcmd.Parameters.AddWithValue("@aktywny", aktywny);
				nqcmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
				nqcmd.Parameters["@blad"].Direction = ParameterDirection.Output;
				nqcmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
				nqcmd.Parameters["@info"].Direction = ParameterDirection.Output;
				using (SqlDataReader NQReader = nqcmd.ExecuteReader())
				{
					// Read is called once and its result is ignored. The reader only runs the
					// procedure so the outputs can be collected after Close.
					NQReader.Read();
					NQReader.Close();
				}
				// All three outputs are copied only after the reader is closed. If the procedure
				// fails, the exception leaves every ref argument unchanged.
				komorka_id = (Int64)nqcmd.Parameters["@komorka_id"].Value;
				blad = (Int16)nqcmd.Parameters["@blad"].Value;
				info = (String)nqcmd.Parameters["@info"].Value;
			}
		}

		//-------------------------Procedura pPrcSloKomorka_del----------------------------//
		public static void pPrcSloKomorka_del(RalberiaSQLConnection connection, SqlTransaction transakcja,
			Int64 komorka_id, String nazwa, String usr_nazwa,
			ref Int16 blad, ref String info)
		{
			using (SqlCommand nQCommand = connection.CreateCommand())
			{
				nQCommand.CommandType = CommandType.StoredProcedure;
				nQCommand.CommandText = "pPrcSloKomorka_del";
				nQCommand.Transaction = transakcja;
				nQCommand.Parameters.AddWithValue("@komorka_id", komorka_id);
				nQCommand.Parameters.AddWithValue("@nazwa", nazwa);
				nQCommand.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
				// The delete call sends nazwa rather than a symbol, together with the user name.
				nQCommand.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
				nQCommand.Parameters["@blad"].Direction = ParameterDirection.Output;
				nQCommand.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
				nQCommand.Parameters["@info"].Direction = ParameterDirection.Output;
				using (SqlDataReader NQReader = nQCommand.ExecuteReader())
				{
					NQReader.Read();
					NQReader.Close();
				}
				// No id comes back from the delete, only the code and the message.
				blad = (Int16)nQCommand.Parameters["@blad"].Value;
				info = (String)nQCommand.Parameters["@info"].Value;
			}
		}

	}
}
