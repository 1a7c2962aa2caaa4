/*
 * Two wrappers over document-description stored procedures, both run on the caller's open
 * connection and transaction. pDokOpis saves one description with its symbol, contractor and five
 * flags. It returns the id, status code and message through ref arguments. pDokOpis_lst returns
 * matching descriptions as a DataTable.
 */
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL.Dok
{
    class DokOpis
    {
        public static void pDokOpis(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, ref long opis_id, string symbol, string opis, long kontrahent_id, bool czy_dokspr, bool czy_dokzao, bool czy_zaowyc, bool czy_dokmag, bool czy_dokwyd, ref short blad, ref string info)
        {
            using (SqlCommand sqlCommand = connection.CreateCommand())
            {
                sqlCommand.CommandType = CommandType.StoredProcedure;
                sqlCommand.CommandText = "pDokOpis";
                sqlCommand.Transaction = transakcja;
                // Direction is set on the parameter AddWithValue returns, so the same @opis_id
                // carries the input and the result.
                sqlCommand.Parameters.AddWithValue("@opis_id", opis_id).Direction = ParameterDirection.InputOutput;
                sqlCommand.Parameters.AddWithValue("@symbol", symbol);
                sqlCommand.Parameters.AddWithValue("@opis", opis);
                sqlCommand.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                sqlCommand.Parameters.AddWithValue("@czy_dokspr", czy_dokspr);
                sqlCommand.Parameters.AddWithValue("@czy_dokzao", czy_dokzao);
                sqlCommand.Parameters.AddWithValue("@czy_zaowyc", czy_zaowyc);
                sqlCommand.Parameters.AddWithValue("@czy_dokmag", czy_dokmag);
                sqlCommand.Parameters.AddWithValue("@czy_dokwyd", czy_dokwyd);
                sqlCommand.Parameters.Add("@blad", SqlDbType.SmallInt);
                sqlCommand.Parameters["@blad"].Direction = ParameterDirection.Output;
                sqlCommand.Parameters.Add("@info", SqlDbType.VarChar, 250);
                sqlCommand.Parameters["@info"].Direction = ParameterDirection.Output;
                // The reader must be closed before the output values exist on the parameters,
                // hence the Close before the three assignments.
                using (SqlDataReader dr = sqlCommand.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
                opis_id = (long)sqlCommand.Parameters["@opis_id"].Value;
                blad = (short)sqlCommand.Parameters["@blad"].Value;
                info = (string)sqlCommand.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// Filters by description, object and contractor ids, all sent as bigint, and returns the
        /// first result set.
        /// </summary>
        public static DataTable pDokOpis_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long opis_id, long obiekt_id, long kontrahent_id)
        {
            DataTable dt = new DataTable();
            using (SqlCommand sqlCommand = connection.CreateCommand())
            {
                sqlCommand.CommandType = CommandType.StoredProcedure;
                sqlCommand.CommandText = "pDokOpis_lst";
                sqlCommand.Transaction = transakcja;
                sqlCommand.Parameters.AddWithValue("@opis_id", opis_id);
                sqlCommand.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                sqlCommand.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                using (SqlDataAdapter sda = new SqlDataAdapter(sqlCommand))
                {
                    sda.Fill(dt);
                }
            }

            return dt;
        }
    }
}
