/*
 * Wraps two stored procedures in static methods, and each method builds a SqlCommand on the
 * caller's connection and transaction. pDekVatStatus sends a status id, a symbol and a colour, and
 * hands the procedure's outcome back through the blad and info ref arguments. pDekVatStatus_lst
 * returns what the listing procedure yields for a status id. Neither method opens, commits or
 * closes anything, so the caller keeps control of the connection and the transaction.
 */
using System.Data.SqlClient;
using System.Data;

namespace SytaVo.SQL
{
    class DekVATStatus
    {
        /// <summary>
        /// Procedura zmienia (dodaje) status deklaracji VAT
        /// </summary>
        /// <param name="connection">RalberiaSQLConnection</param>
        /// <param name="transakcja">transakcja</param>
        /// <param name="status_id">status_id</param>
        /// <param name="symbol">symbol</param>
        /// <param name="kolor">kolor</param>
        /// <param name="blad">blad</param>
        /// <param name="info">informacja</param>
        public static void pDekVatStatus(ZenriBex.RalberiaSQLConnection connection,
                                            SqlTransaction transakcja,
                                            long status_id, string symbol, string kolor,
                                            ref short blad, ref string info)
        {
            using (SqlCommand com = connection.CreateCommand())
            {
                com.CommandType = CommandType.StoredProcedure;
                com.CommandText = "pDekVatStatus";
                // If the connection has a pending local transaction, SqlClient refuses to execute
                // a command unless that transaction is assigned to it.
                com.Transaction = transakcja;
                com.Parameters.AddWithValue("@status_id", status_id);
                com.Parameters.AddWithValue("@symbol", symbol);
                com.Parameters.AddWithValue("@kolor", kolor);

                com.Parameters.Add("@blad", SqlDbType.SmallInt);
                com.Parameters["@blad"].Direction = ParameterDirection.Output;
                com.Parameters.Add("@info", SqlDbType.VarChar, 250);
                com.Parameters["@info"].Direction = ParameterDirection.Output;

                // SqlClient fills output parameters only after the reader is closed, so the single
                // row is read and the reader closed before @blad and @info are taken.
                using (SqlDataReader oDataReader = com.ExecuteReader())
                {
                    oDataReader.Read();
                    oDataReader.Close();
                }

                // If the procedure leaves either output NULL, Value is DBNull.Value and these
                // casts throw InvalidCastException. The declared size limits @info to 250
                // characters.
                blad = (short)com.Parameters["@blad"].Value;
                info = (string)com.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// funkcja zwraca statusy deklaracji VAT
        /// </summary>
        /// <param name="connection">RalberiaSQLConnection</param>
        /// <param name="transakcja">transakcja</param>
        /// <param name="status_id">status_id</param>
        /// <returns>DataTable</returns>
        public static DataTable pDekVatStatus_lst(ZenriBex.RalberiaSQLConnection connection,
                                            SqlTransaction transakcja, long status_id)
        {
            DataTable dt = new DataTable();

            using (SqlCommand com = connection.CreateCommand())
            {
                com.CommandType = System.Data.CommandType.StoredProcedure;
                com.CommandText = "pDekVatStatus_lst";
                com.Transaction = transakcja;
                com.Parameters.AddWithValue("@status_id", status_id);

                using (SqlDataAdapter da = new SqlDataAdapter(com))
                {
                    // Fill loads only the first result set into dt, builds its columns from that
                    // result's schema, and opens and then closes the connection itself if it was
                    // closed.
                    da.Fill(dt);
                }

                return dt;
            }
        }
    }
}
