/*
 * Wrappers over the pFinSkor stored procedures. They save one record and return its id, delete
 * one, copy a set of rows given as a dbo.dDaneDod table-valued parameter, and list records. The
 * status calls all bind their parameters, run through a reader, close it, and only then copy the
 * @blad and @info outputs into the ref arguments. The list calls fill a new DataTable from the
 * first result set. pFinSkor_lst, unlike the rest, takes no transaction.
 */
using System.Data;
using System.Data.SqlClient;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL.Finanse
{
    /// <summary>
    /// Stateless static class; each method builds and disposes its own command on the given
    /// connection.
    /// </summary>
    class FinSkor
    {
        public static void pFinSkor(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, ref long skor_id, long plan_id, string symbol, string nazwa, string format, string sqlexe, bool czy_sql, bool czy_kontrahent, bool czy_pracownik, string usr_ins, ref short blad, ref string info)
        {
            using (System.Data.SqlClient.SqlCommand sqlCmd = connection.CreateCommand())
            {
                sqlCmd.Transaction = transakcja;
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.CommandText = "pFinSkor";

                // InputOutput with a long value makes the parameter BigInt, which matches the
                // (long) cast when it is read back.
                sqlCmd.Parameters.AddWithValue("@skor_id", skor_id).Direction = ParameterDirection.InputOutput;
                sqlCmd.Parameters.AddWithValue("@plan_id", plan_id);
                sqlCmd.Parameters.AddWithValue("@symbol", symbol);
                sqlCmd.Parameters.AddWithValue("@nazwa", nazwa);
                sqlCmd.Parameters.AddWithValue("@format", format);
                sqlCmd.Parameters.AddWithValue("@sqlexe", sqlexe);
                sqlCmd.Parameters.AddWithValue("@czy_sql", czy_sql);
                sqlCmd.Parameters.AddWithValue("@czy_kontrahent", czy_kontrahent);
                sqlCmd.Parameters.AddWithValue("@czy_pracownik", czy_pracownik);
                sqlCmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                sqlCmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                sqlCmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                sqlCmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                sqlCmd.Parameters["@info"].Direction = ParameterDirection.Output;


                // Output values become available only after the reader closes, so the close must
                // come before the assignments below.
                using (System.Data.SqlClient.SqlDataReader sqlDta = sqlCmd.ExecuteReader())
                {
                    sqlDta.Read();
                    sqlDta.Close();
                }

                // All three casts need non-NULL outputs; a DBNull.Value would throw
                // InvalidCastException.
                skor_id = (long)sqlCmd.Parameters["@skor_id"].Value;
                blad = (short)sqlCmd.Parameters["@blad"].Value;
                info = (string)sqlCmd.Parameters["@info"].Value;

            }

        }

        /// <summary>
        /// Passes tryb, skor_id, nazwa and the two user fields to pFinSkor_del; tryb is a short, so
        /// it is sent as SmallInt. Only blad and info come back.
        /// </summary>
        public static void pFinSkor_del(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, short tryb, long skor_id, string nazwa, long usr_id, string usr_del, ref short blad, ref string info)
        {
            using (System.Data.SqlClient.SqlCommand sqlCmd = connection.CreateCommand())
            {
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.CommandText = "pFinSkor_del";
                sqlCmd.Transaction = transakcja;

                sqlCmd.Parameters.AddWithValue("@tryb", tryb);
                sqlCmd.Parameters.AddWithValue("@skor_id", skor_id);
                sqlCmd.Parameters.AddWithValue("@nazwa", nazwa);
                sqlCmd.Parameters.AddWithValue("@usr_id", usr_id);
                sqlCmd.Parameters.AddWithValue("@usr_del", usr_del);

                sqlCmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                sqlCmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                sqlCmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                sqlCmd.Parameters["@info"].Direction = ParameterDirection.Output;



                using (System.Data.SqlClient.SqlDataReader sqlDta = sqlCmd.ExecuteReader())
                {
                    sqlDta.Read();
                    sqlDta.Close();
                }

                blad = (short)sqlCmd.Parameters["@blad"].Value;
                info = (string)sqlCmd.Parameters["@info"].Value;
            }

        }

        public static void pFinSkorCopy(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long plan_id, DDaneDod dFinSkor, string usr_ins, ref short blad, ref string info)
        {
            using (System.Data.SqlClient.SqlCommand sqlCmd = connection.CreateCommand())
            {
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.CommandText = "pFinSkorCopy";
                sqlCmd.Transaction = transakcja;

                sqlCmd.Parameters.AddWithValue("@plan_id", plan_id);

                // Left out when null or empty, so the procedure gets no @dFinSkor rows; otherwise
                // the rows are streamed as table type dbo.dDaneDod.
                if (dFinSkor != null && dFinSkor.Count > 0)
                {
                    SqlParameter prm = sqlCmd.Parameters.AddWithValue("@dFinSkor", dFinSkor);
                    prm.TypeName = "dbo.dDaneDod";
                    prm.SqlDbType = SqlDbType.Structured;
                }
                sqlCmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                sqlCmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                sqlCmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                sqlCmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                sqlCmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (System.Data.SqlClient.SqlDataReader sqlDta = sqlCmd.ExecuteReader())
                {
                    sqlDta.Read();
                    sqlDta.Close();
                }

                blad = (short)sqlCmd.Parameters["@blad"].Value;
                info = (string)sqlCmd.Parameters["@info"].Value;
            }

        }


        /// <summary>
        /// Sets no Transaction, so it can run only on a connection with no pending local
        /// transaction; otherwise SqlClient throws InvalidOperationException.
        /// </summary>
        public static DataTable pFinSkor_lst(ZenriBex.RalberiaSQLConnection connection, long plan_id, long skor_id)
        {
            using (System.Data.SqlClient.SqlCommand sqlCmd = connection.CreateCommand())
            {
                DataTable dtbl = new DataTable();

                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.CommandText = "pFinSkor_lst";
                sqlCmd.Parameters.AddWithValue("@plan_id", plan_id);
                sqlCmd.Parameters.AddWithValue("@skor_id", skor_id);


                using (SqlDataAdapter da = new SqlDataAdapter(sqlCmd))
                {
                    da.Fill(dtbl);
                }

                // Returning from inside the using still disposes the command; the filled table
                // does not depend on it.
                return dtbl;
            }
        }

        /// <summary>
        /// Unlike pFinSkor_lst, this one is bound to the caller's transaction, so it also sees rows
        /// written earlier in that transaction.
        /// </summary>
        public static DataTable pFinSkorCopy_lst(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long plan_id)
        {
            DataTable dataTable = new DataTable();

            using (System.Data.SqlClient.SqlCommand sqlCmd = connection.CreateCommand())
            {
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.CommandText = "pFinSkorCopy_lst";
                sqlCmd.Transaction = transakcja;
                sqlCmd.Parameters.AddWithValue("@plan_id", plan_id);

                using (SqlDataAdapter da = new SqlDataAdapter(sqlCmd))
                {
                    da.Fill(dataTable);
                }
            }
            return dataTable;
        }


    }


}
