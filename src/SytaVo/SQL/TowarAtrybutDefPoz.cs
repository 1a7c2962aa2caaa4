/*
 * Saves one item of an attribute definition through a single stored procedure in the caller's
 * transaction. The item id goes in and comes back through the same ref argument. The error code
 * and message come back through the other two ref arguments once the reader is closed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL
{
    class TowarAtrybutDefPoz
    {
		public static void pTowarAtrybutDefPoz(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja
			, ref long atrybut_poz_id, long atrybut_id, string nazwa, bool aktywny, Int16 sort
			, ref short blad, ref string info)
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "pTowarAtrybutDefPoz";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@atrybut_poz_id", atrybut_poz_id).Direction = System.Data.ParameterDirection.InputOutput;
				cmd.Parameters.AddWithValue("@atrybut_id", atrybut_id);
				cmd.Parameters.AddWithValue("@nazwa", nazwa);
				cmd.Parameters.AddWithValue("@aktywny", aktywny);
				cmd.Parameters.AddWithValue("@sort", sort);

				cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;

				using (SqlDataReader dr = cmd.ExecuteReader())
				{
					dr.Read();
					dr.Close();
				}

				// Each of these casts throws InvalidCastException if the procedure leaves the
				// output NULL.
				atrybut_poz_id = (long)cmd.Parameters["@atrybut_poz_id"].Value;
				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
			}
		}

    }
}
