/*
 * Saves and lists records through two stored procedures on the caller's connection and
 * transaction. The save sends an id that the procedure overwrites, a parent id, text fields and
 * three flags, and returns an error code and message through ref arguments. The listing sends one
 * id and returns the first result set as a DataTable.
 */
using System.Data;
using System.Data.SqlClient;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL
{
	class TowarMaskaZmn
    {
		/// <summary>
		/// The bool flags go as SQL bit values. A null symbol, nazwa or maska leaves that
		/// parameter's Value null, which SqlClient does not send, so the procedure falls back to
		/// its default or reports the parameter missing.
		/// </summary>
		public static void pTowarMaskaZmn(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja
			, ref long mskzmn_id, long mskzmn_id_nad, string symbol, string nazwa, bool aktywny
			, bool czy_txt, bool czy_nazwa, string maska
			, ref short blad, ref string info)
		{
			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "pTowarMaskaZmn";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@mskzmn_id", mskzmn_id).Direction = System.Data.ParameterDirection.InputOutput;
				cmd.Parameters.AddWithValue("@mskzmn_id_nad", mskzmn_id_nad);
				cmd.Parameters.AddWithValue("@symbol", symbol);
				cmd.Parameters.AddWithValue("@nazwa", nazwa);
				cmd.Parameters.AddWithValue("@aktywny", aktywny);
				cmd.Parameters.AddWithValue("@czy_txt", czy_txt);
				cmd.Parameters.AddWithValue("@czy_nazwa", czy_nazwa);
				cmd.Parameters.AddWithValue("@maska", maska);

				cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;

				using (SqlDataReader dr = cmd.ExecuteReader())
				{
					dr.Read();
					dr.Close();
				}

				mskzmn_id = (long)cmd.Parameters["@mskzmn_id"].Value;
				blad = (short)cmd.Parameters["@blad"].Value;
				info = (string)cmd.Parameters["@info"].Value;
			}
		}

		public static DataTable pTowarMaskaZmn_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja
			, long mskzmn_id)
		{
			DataTable dtLista = new DataTable();

			using (SqlCommand cmd = connection.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "pTowarMaskaZmn_lst";
				cmd.Transaction = transakcja;

				cmd.Parameters.AddWithValue("@mskzmn_id", mskzmn_id);

				using (SqlDataAdapter da = new SqlDataAdapter(cmd))
				{
					da.Fill(dtLista);
				}
			}

			return dtLista;
		}

    }
}
