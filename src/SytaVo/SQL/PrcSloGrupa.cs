/*
 * Wraps three stored procedures for records keyed by grupa_id. The list call fills a DataTable.
 * The save call sends a symbol, a name and an active flag, and returns the id. The delete call
 * sends the id, the symbol and a user name. Save and delete both report back through a SmallInt
 * code and a message of up to 250 characters in output parameters, which are copied into the
 * caller's ref arguments.
 */
using System;
using ZenriBex;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
	class PrcSloGrupa
	{
		//-------------------------------Wyswietlenie tabeli pPrcSloGrupa_lst -----------------------------//
		public static DataTable pPrcSloGrupa_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 grupa_id)
		{
			DataTable DT = new DataTable();
			using (SqlCommand NQCommand = connection.CreateCommand())
			{
				NQCommand.CommandType = CommandType.StoredProcedure;
				NQCommand.CommandText = "pPrcSloGrupa_lst";
				NQCommand.Transaction = transakcja;
				NQCommand.Parameters.AddWithValue("@grupa_id", grupa_id);
				// Fill opens the connection if it is closed and restores that state afterwards.
				using (SqlDataAdapter NQAdapter = new SqlDataAdapter(NQCommand))
				{
					NQAdapter.Fill(DT);
				}
			}
			return DT;
		}

		//-----------------------------------Procedura pPrcSloGrupa-------------------------------//
		public static void pPrcSloGrupa(RalberiaSQLConnection connection, SqlTransaction transakcja,
			ref Int64 grupa_id, String symbol, String nazwa, Boolean aktywny,
			ref Int16 blad, ref String info)
		{
			using (SqlCommand nqcmd = connection.CreateCommand())
			{
				nqcmd.Transaction = transakcja;
				nqcmd.CommandType = CommandType.StoredProcedure;
				nqcmd.CommandText = "pPrcSloGrupa";
				nqcmd.Parameters.AddWithValue("@grupa_id", grupa_id);
				// The id is sent in and read back, so the caller's grupa_id ends up holding the
				// value the procedure sets.
				nqcmd.Parameters["@grupa_id"].Direction = ParameterDirection.InputOutput;
				nqcmd.Parameters.AddWithValue("@symbol", symbol);
				nqcmd.Parameters.AddWithValue("@nazwa", nazwa);
				nqcmd.Parameters.AddWithValue("@aktywny", aktywny);
				// The blad and info arguments are only written: their parameters are Output, so
				// whatever values the caller passes in are never sent.
				nqcmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
				nqcmd.Parameters["@blad"].Direction = ParameterDirection.Output;
				// A variable-length output parameter needs a nonzero Size, or SqlClient throws
				// when the command runs. The 250 here bounds the returned message.
				nqcmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
				nqcmd.Parameters["@info"].Direction = ParameterDirection.Output;
				using (SqlDataReader NQReader = nqcmd.ExecuteReader())
				{
					NQReader.Read();
					NQReader.Close();
				}
				// If the procedure leaves an output parameter NULL, Value is DBNull and this cast
				// throws InvalidCastException, so the ref argument stays unchanged.
				grupa_id = (Int64)nqcmd.Parameters["@grupa_id"].Value;
				blad = (Int16)nqcmd.Parameters["@blad"].Value;
				info = (String)nqcmd.Parameters["@info"].Value;
			}
		}

		//-------------------------Procedura pPrcSloGrupa_del----------------------------//
		public static void pPrcSloGrupa_del(RalberiaSQLConnection connection, SqlTransaction transakcja,
			Int64 grupa_id, String symbol, String usr_nazwa,
			ref Int16 blad, ref String info)
		{
			using (SqlCommand nQCommand = connection.CreateCommand())
			{
				nQCommand.CommandType = CommandType.StoredProcedure;
				nQCommand.CommandText = "pPrcSloGrupa_del";
				nQCommand.Transaction = transakcja;
				nQCommand.Parameters.AddWithValue("@grupa_id", grupa_id);
				nQCommand.Parameters.AddWithValue("@symbol", symbol);
				nQCommand.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
				nQCommand.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
				nQCommand.Parameters["@blad"].Direction = ParameterDirection.Output;
				nQCommand.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
				nQCommand.Parameters["@info"].Direction = ParameterDirection.Output;
				using (SqlDataReader NQReader = nQCommand.ExecuteReader())
				{
					NQReader.Read();
					NQReader.Close();
				}
				// Here the id is input only, so the delete call returns just the code and the
				// message.
				blad = (Int16)nQCommand.Parameters["@blad"].Value;
				info = (String)nQCommand.Parameters["@info"].Value;
			}
		}

	}
}
