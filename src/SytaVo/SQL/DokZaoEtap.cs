/*
 * Wraps three stored procedures for DokZaoEtap, each run on the caller's connection and
 * transaction. pDokZaoEtap sends symbol, nazwa, sort and czy_info and hands back the id the
 * procedure leaves in @etap_id. pDokZaoEtap_del passes an id together with usr_id and usr_nazwa.
 * pDokZaoEtap_lst returns a result table. The first two report their outcome only through @blad
 * and @info.
 */
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL
{
    class DokZaoEtap
    {
        public static void pDokZaoEtap(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long etap_id, string symbol, string nazwa, short sort, bool czy_info, ref short blad, ref string info)
        {
            using (SqlCommand com = connection.CreateCommand())
            {
                com.CommandType = CommandType.StoredProcedure;
                com.CommandText = "pDokZaoEtap";
                com.Transaction = transakcja;
                // AddWithValue with a long infers BigInt, which matches the (long) cast on
                // read-back. InputOutput must be set, or the returned value would not be copied
                // back into the parameter.
                com.Parameters.AddWithValue("@etap_id", etap_id).Direction = ParameterDirection.InputOutput;
                com.Parameters.AddWithValue("@symbol", symbol);
                com.Parameters.AddWithValue("@nazwa", nazwa);
                com.Parameters.AddWithValue("@sort", sort);
                com.Parameters.AddWithValue("@czy_info", czy_info);
                com.Parameters.Add("@blad", SqlDbType.SmallInt);
                com.Parameters["@blad"].Direction = ParameterDirection.Output;
                com.Parameters.Add("@info", SqlDbType.VarChar, 250);
                com.Parameters["@info"].Direction = ParameterDirection.Output;
                // Output parameters are filled only after the reader closes, so Close comes before
                // the three reads. A NULL in any of them makes its cast throw
                // InvalidCastException.
                using (SqlDataReader rdr = com.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
                etap_id = (long)com.Parameters["@etap_id"].Value;
                blad = (short)com.Parameters["@blad"].Value;
                info = (string)com.Parameters["@info"].Value;
            }
        }
        public static void pDokZaoEtap_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long etap_id, string nazwa, long usr_id, string usr_nazwa, ref short blad, ref string info)
        {
            using (SqlCommand com = connection.CreateCommand())
            {
                com.CommandType = CommandType.StoredProcedure;
                com.CommandText = "pDokZaoEtap_del";
                com.Transaction = transakcja;
                com.Parameters.AddWithValue("@etap_id", etap_id);
                com.Parameters.AddWithValue("@nazwa", nazwa);
                com.Parameters.AddWithValue("@usr_id", usr_id);
                com.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                com.Parameters.Add("@blad", SqlDbType.SmallInt);
                com.Parameters["@blad"].Direction = ParameterDirection.Output;
                com.Parameters.Add("@info", SqlDbType.VarChar, 250);
                com.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader rdr = com.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
                blad = (short)com.Parameters["@blad"].Value;
                info = (string)com.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// Loads the procedure's full result for one etap_id into a new DataTable; no rows gives an
        /// empty table.
        /// </summary>
        public static DataTable pDokZaoEtap_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long etap_id)
        {
            DataTable dt = new DataTable();
            using (SqlCommand com = connection.CreateCommand())
            {
                com.CommandType = CommandType.StoredProcedure;
                com.CommandText = "pDokZaoEtap_lst";
                com.Transaction = transakcja;
                com.Parameters.AddWithValue("@etap_id", etap_id);
                using (SqlDataAdapter da = new SqlDataAdapter(com))
                {
                    da.Fill(dt);
                }
            }
            return dt;
        }
    }
}
