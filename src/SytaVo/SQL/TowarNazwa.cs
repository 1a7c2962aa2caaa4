/*
 * Saves, deletes and lists names per product and language through three stored procedures run in
 * the caller's transaction. The save sends both a previous and a new language id in one call, and
 * the delete sends the key fields with a user name. Both write calls report through a ref smallint
 * error code and message read after the reader closes, and the listing returns the first result
 * set as a DataTable.
 */
using System.Data;
using System.Data.SqlClient;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL
{
    class TowarNazwa
    {
		/// <summary>
		/// jezyk_id_old and jezyk_id are sent as separate inputs. The wrapper never compares them,
		/// so passing the same value twice is left to the procedure.
		/// </summary>
		public static void pTowarNazwa(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja
			, long towar_id, long jezyk_id_old, long jezyk_id, string symbol, string nazwa, string opis
			, ref short blad, ref string info)
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "pTowarNazwa";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@towar_id", towar_id);
				cmd.Parameters.AddWithValue("@jezyk_id_old", jezyk_id_old);
				cmd.Parameters.AddWithValue("@jezyk_id", jezyk_id);
				cmd.Parameters.AddWithValue("@symbol", symbol);
				cmd.Parameters.AddWithValue("@nazwa", nazwa);
				cmd.Parameters.AddWithValue("@opis", opis);

				cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;

				// The reader must be closed before @blad and @info hold their values.
				using (SqlDataReader dr = cmd.ExecuteReader())
				{
					dr.Read();
					dr.Close();
				}

				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
			}
		}

		public static void pTowarNazwa_del(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja
			, long towar_id, long jezyk_id, string symbol, string usr_nazwa
			, ref short blad, ref string info)
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "pTowarNazwa_del";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@towar_id", towar_id);
				cmd.Parameters.AddWithValue("@jezyk_id", jezyk_id);
				cmd.Parameters.AddWithValue("@symbol", symbol);
				cmd.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);

				cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;

				using (SqlDataReader dr = cmd.ExecuteReader())
				{
					dr.Read();
					dr.Close();
				}

				// These casts throw InvalidCastException if the procedure returns NULL for @blad
				// or @info.
				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
			}
		}

		/// <summary>
		/// Only the first result set is loaded, and no rows give an empty table.
		/// </summary>
		public static DataTable pTowar_lst_nazwa(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja
			, long towar_id, long jezyk_id)
		{
			DataTable dtLista = new DataTable();

			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "pTowar_lst_nazwa";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@towar_id", towar_id);
				cmd.Parameters.AddWithValue("@jezyk_id", jezyk_id);

				using (SqlDataAdapter da = new SqlDataAdapter(cmd))
				{
					da.Fill(dtLista);
				}
			}

			return dtLista;
		}

	}
}
