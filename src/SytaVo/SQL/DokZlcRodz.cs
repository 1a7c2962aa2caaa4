/*
 * Runs the pDokZlcRodz_lst stored procedure for one rodzaj_id on the caller's connection and
 * transaction, and returns its whole result in a new DataTable filled by SqlDataAdapter; an empty
 * result yields an empty table.
 */
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL
{
    class DokZlcRodz
    {
        public static DataTable pDokZlcRodz_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long rodzaj_id)
        {
            DataTable dt = new DataTable();
            using (SqlCommand com = connection.CreateCommand())
            {
                com.CommandType = CommandType.StoredProcedure;
                com.CommandText = "pDokZlcRodz_lst";
                com.Transaction = transakcja;
                com.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                using (SqlDataAdapter da = new SqlDataAdapter(com))
                {
                    da.Fill(dt);
                }
            }
            return dt;
        }

    }
}
