/*
 * Three stored-procedure calls run on the caller's connection and transaction. They are an edit of
 * one record by id, a batch call that sends a table-valued list with a delete flag, and a listing
 * for one id returned as a DataTable. The two write calls return no rows and report only a
 * smallint error code and message through ref arguments, read after the reader is closed.
 */
using System.Data;
using System.Data.SqlClient;
using SytaVo.SQL.Typy;


namespace SytaVo.SQL
{
    class TowarFastSkl
    {
		/// <summary>
		/// AddWithValue sends ilosc and cena as SQL decimal, taking precision and scale from the
		/// values passed.
		/// </summary>
		public static void pTowarFastSkl_edit(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja
			, long towar_id, string nazwa, decimal ilosc, decimal cena
			, ref short blad, ref string info)
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "pTowarFastSkl_edit";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@towar_id", towar_id);
				cmd.Parameters.AddWithValue("@nazwa", nazwa);
				cmd.Parameters.AddWithValue("@ilosc", ilosc);
				cmd.Parameters.AddWithValue("@cena", cena);

				cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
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

		public static void pTowarFastSkl(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja
			, DDane dTowary, bool czy_delete
			, ref short blad, ref string info)
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "pTowarFastSkl";
				cmd.Transaction = transakcja;

				// With a null or empty list, @dTowary is not sent at all, so the procedure sees an
				// empty table but still receives @czy_delete. What happens with an empty table is
				// decided by the procedure.
				if ((dTowary != null) && (dTowary.Count > 0))
				{
					SqlParameter param = cmd.Parameters.AddWithValue("@dTowary", dTowary);
					param.TypeName = "dbo.dDane";
					param.SqlDbType = SqlDbType.Structured;
				}

				cmd.Parameters.AddWithValue("@czy_delete", czy_delete);

				cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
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

		/// <summary>
		/// Only the first result set is returned, and no matching rows give an empty table.
		/// </summary>
		public static DataTable pTowarFastSkl_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja
			, long towar_id)
		{
			DataTable dtLista = new DataTable();

			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "pTowarFastSkl_lst";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@towar_id", towar_id);

				using (SqlDataAdapter da = new SqlDataAdapter(cmd))
				{
					da.Fill(dtLista);
				}
			}

			return dtLista;
		}


    }
}
