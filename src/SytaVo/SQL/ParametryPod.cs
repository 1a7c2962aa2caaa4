/*
 * Wraps two stored procedures for per-taxpayer parameters. One lists them for a taxpayer and
 * group; the other saves a whole set at once by sending dane as a table-valued parameter. Both run
 * in the caller's transaction, and the save reports its outcome through @blad and @info.
 */
using ZenriBex;
using System;
using System.Data;
using System.Data.SqlClient;

using SytaVo.SQL.Typy;

namespace SytaVo.SQL
{
    class ParametryPod
    {
        /// <summary>
        /// Returns only the first result set, with both ids sent as bigint.
        /// </summary>
        public static DataTable pParametryPod_lst(RalberiaSQLConnection connection, SqlTransaction transakcja,
                                                  Int64 podatnik_id, Int64 grupa_id)
        {
            DataTable dt = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pParametryPod_lst";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@podatnik_id", podatnik_id);
                cmd.Parameters.AddWithValue("@grupa_id", grupa_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
            }

            return dt;
        }

        public static void pParametryPod(RalberiaSQLConnection connection, SqlTransaction transakcja,
                                         Int64 rok, Int64 grupa_id, DateTime data_od, DateTime data_do,
                                         Int64 podatnik_id, dTabPod dane, 
                                         ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pParametryPod";
                cmd.Parameters.AddWithValue("@rok", rok);
                cmd.Parameters.AddWithValue("@grupa_id", grupa_id);
                cmd.Parameters.AddWithValue("@data_od", data_od);
                cmd.Parameters.AddWithValue("@data_do", data_do);
                cmd.Parameters.AddWithValue("@podatnik_id", podatnik_id);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                // The parameter is retyped after AddWithValue. TypeName must name a user-defined
                // table type in the database, and SqlClient accepts a structured value only as a
                // DataTable, a DbDataReader or an IEnumerable of SqlDataRecord, so dane has to be
                // one of these.
                SqlParameter paramDTab = cmd.Parameters.AddWithValue("@dTabPod", dane);
                paramDTab.TypeName = "dbo.dTabPod";
                paramDTab.SqlDbType = SqlDbType.Structured;

                // Closing the reader first is what makes @blad and @info readable below.
                using (SqlDataReader r = cmd.ExecuteReader())
                {
                    r.Read();
                    r.Close();
                }

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
    }
}
