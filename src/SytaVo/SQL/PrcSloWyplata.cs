/*
 * Wraps list, save and delete stored procedures for records keyed by wyplata_id, all run on the
 * caller's connection and transaction. The save call sends the widest set of inputs: symbol, name,
 * rodzaj_id, six czy_ flags, the active flag, maska, numer_dl, numer_zn, an account, findoktyp_id
 * and folder_id. It returns the id through an InputOutput parameter. Save and delete both return a
 * SmallInt code and a message through output parameters.
 */
using System;
using ZenriBex;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
	class PrcSloWyplata	
	{
		//-------------------------------Wyswietlenie tabeli pPrcSloWyplata_lst -----------------------------//
		public static DataTable pPrcSloWyplata_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 wyplata_id)
		{
			DataTable DT = new DataTable();
			using (SqlCommand NQCommand = connection.CreateCommand())
			{
				NQCommand.CommandType = CommandType.StoredProcedure;
				NQCommand.CommandText = "pPrcSloWyplata_lst";
				NQCommand.Transaction = transakcja;
				NQCommand.Parameters.AddWithValue("@wyplata_id", wyplata_id);
				// The adapter runs the procedure once and adds one row to the table for each row
				// returned.
				using (SqlDataAdapter NQAdapter = new SqlDataAdapter(NQCommand))
				{
					NQAdapter.Fill(DT);
				}
			}
			return DT;
		}

		//-----------------------------------Procedura pPrcSloWyplata-------------------------------//
		public static void pPrcSloWyplata(RalberiaSQLConnection connection, SqlTransaction transakcja,
			ref Int64 wyplata_id, String symbol, String nazwa, Int64 rodzaj_id,
			Boolean czy_wypgnadl, Boolean czy_wypgnoc, Boolean czy_wypsam, Boolean czy_kzp,
			Boolean czy_egzekucje, Boolean czy_urlop_pmsc,
			Boolean aktywny, String maska,
			Int16 numer_dl, String numer_zn, String konto, Int64 findoktyp_id, Int64 folder_id,
			ref Int16 blad, ref String info)
		{
			using (SqlCommand nqcmd = connection.CreateCommand())
			{
				nqcmd.Transaction = transakcja;
				nqcmd.CommandType = CommandType.StoredProcedure;
				nqcmd.CommandText = "pPrcSloWyplata";
				// The Int64 value infers BigInt. InputOutput lets the procedure replace the id,
				// which is copied back below.
				nqcmd.Parameters.AddWithValue("@wyplata_id", wyplata_id).Direction = ParameterDirection.InputOutput;
				nqcmd.Parameters.AddWithValue("@symbol", symbol);
				nqcmd.Parameters.AddWithValue("@nazwa", nazwa);
				nqcmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
				// Each Boolean is inferred as a SQL bit parameter.
				nqcmd.Parameters.AddWithValue("@czy_wypgnadl", czy_wypgnadl);
				nqcmd.Parameters.AddWithValue("@czy_wypgnoc", czy_wypgnoc);
				nqcmd.Parameters.AddWithValue("@czy_wypsam", czy_wypsam);
				nqcmd.Parameters.AddWithValue("@czy_kzp", czy_kzp);
				nqcmd.Parameters.AddWithValue("@czy_egzekucje", czy_egzekucje);
				nqcmd.Parameters.AddWithValue("@czy_urlop_pmsc", czy_urlop_pmsc);
				nqcmd.Parameters.AddWithValue("@aktywny", aktywny);
				// Null strings here and in numer_zn or konto are not sent at all, so the
				// procedure's defaults decide those values.
				nqcmd.Parameters.AddWithValue("@maska", maska);
				// An Int16 argument infers SmallInt, so the .NET type already limits numer_dl to
				// the range -32768..32767.
				nqcmd.Parameters.AddWithValue("@numer_dl", numer_dl);
				nqcmd.Parameters.AddWithValue("@numer_zn", numer_zn);
				nqcmd.Parameters.AddWithValue("@konto", konto);
				nqcmd.Parameters.AddWithValue("@findoktyp_id", findoktyp_id);
				nqcmd.Parameters.AddWithValue("@folder_id", folder_id);
				nqcmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
				nqcmd.Parameters["@blad"].Direction = ParameterDirection.Output;
				nqcmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
				nqcmd.Parameters["@info"].Direction = ParameterDirection.Output;
				// Output values appear only after this reader is closed, which is why they are
				// read after the using block.
				using (SqlDataReader NQReader = nqcmd.ExecuteReader())
				{
					NQReader.Read();
					NQReader.Close();
				}
				// Each cast assumes a non-NULL value: BigInt comes back as Int64, SmallInt as
				// Int16 and VarChar as String. DBNull here throws InvalidCastException.
				wyplata_id = (Int64)nqcmd.Parameters["@wyplata_id"].Value;
				blad = (Int16)nqcmd.Parameters["@blad"].Value;
				info = (String)nqcmd.Parameters["@info"].Value;
			}
		}

		//-------------------------Procedura pPrcSloWyplata_del----------------------------//
		public static void pPrcSloWyplata_del(RalberiaSQLConnection connection, SqlTransaction transakcja,
			Int64 wyplata_id, String symbol, String usr_nazwa,
			ref Int16 blad, ref String info)
		{
			using (SqlCommand nQCommand = connection.CreateCommand())
			{
				nQCommand.CommandType = CommandType.StoredProcedure;
				nQCommand.CommandText = "pPrcSloWyplata_del";
				nQCommand.Transaction = transakcja;
				// For the delete call the id is input only, passed along with the symbol and the
				// user name.
				nQCommand.Parameters.AddWithValue("@wyplata_id", wyplata_id);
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
				// The delete call returns only the code and the message; no id is copied back.
				blad = (Int16)nQCommand.Parameters["@blad"].Value;
				info = (String)nQCommand.Parameters["@info"].Value;
			}
		}
	}
}
