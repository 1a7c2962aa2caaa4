/*
 * Saves and deletes an attribute value for a product id through two stored procedures, run in the
 * caller's transaction. Both pass their arguments as inputs and hand back the procedure's smallint
 * error code and message through ref arguments, read after the reader is closed. Neither returns
 * an id or rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL
{
	class TowarAtrybut
    {
		/// <summary>
		/// The text, number and date are always all sent. DateTime maps to SQL datetime, so a
		/// DateTime.MinValue here is outside its range and makes execution fail.
		/// </summary>
		public static void pTowarAtrybut(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja
			, long towar_id, long atrybut_id, long atrybut_poz_id, string tekst, decimal wartosc, DateTime data
			, ref short blad, ref string info)
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "pTowarAtrybut";
				// When the connection has an open local transaction, SqlClient refuses to run a
				// command that does not carry it.
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@towar_id", towar_id);
				cmd.Parameters.AddWithValue("@atrybut_id", atrybut_id);
				cmd.Parameters.AddWithValue("@atrybut_poz_id", atrybut_poz_id);
				cmd.Parameters.AddWithValue("@tekst", tekst);
				cmd.Parameters.AddWithValue("@wartosc", wartosc);
				cmd.Parameters.AddWithValue("@data", data);

				cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;

				// Closing the reader is what makes @blad and @info readable below.
				using (SqlDataReader dr = cmd.ExecuteReader())
				{
					dr.Read();
					dr.Close();
				}

				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
			}
		}

		public static void pTowarAtrybut_del(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja
			, long towar_id, long atrybut_id, string usr_nazwa
			, ref short blad, ref string info)
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "pTowarAtrybut_del";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@towar_id", towar_id);
				cmd.Parameters.AddWithValue("@atrybut_id", atrybut_id);
				cmd.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);

				cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
				// Size 250 caps the returned message, so a longer one from the procedure arrives
				// cut to 250 characters.
				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;

				using (SqlDataReader dr = cmd.ExecuteReader())
				{
					dr.Read();
					dr.Close();
				}

				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
			}
		}

    }
}
