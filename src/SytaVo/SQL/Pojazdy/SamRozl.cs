/*
 * Creates and lists settlements for a vehicle through two stored procedures on the caller's
 * connection and transaction. pSamEwdRozlicz sends a settlement id, vehicle id and user, and
 * returns the settlement id, a status code and a message. pSamEwdRozlicz_lst returns rows filtered
 * by settlement and vehicle as a DataTable.
 */
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace SytaVo.SQL.Pojazdy
{
    class SamRozl
    {
        /// <summary>
        /// procedura SQL: pSamEwdRozlicz
        /// </summary>
        public static void pSamEwdRozlicz(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja,
            ref long rozliczenie_id, long pojazd_id, string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pSamEwdRozlicz";
                cmd.Transaction = transakcja;

                // rozliczenie_id is both sent and returned, so the caller reads the settlement id
                // from the same argument after the call.
                cmd.Parameters.AddWithValue("@rozliczenie_id", rozliczenie_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@pojazd_id", pojazd_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;

                // The reader is closed before the outputs are read because their values are set
                // only at that point.
                using (SqlDataReader oReader = cmd.ExecuteReader())
                {
                    oReader.Read();
                    oReader.Close();
                }

                // A DBNull in any output makes its cast throw, and the ref arguments assigned
                // after it stay unchanged.
                rozliczenie_id = (long)cmd.Parameters["@rozliczenie_id"].Value;
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;

            }
        }
        /// <summary>
        /// procedura SQL: pSamEwdRozlicz_lst
        /// </summary>
        public static System.Data.DataTable pSamEwdRozlicz_lst(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja,
            long rozliczenie_id, long pojazd_id)
        {
            System.Data.DataTable tDataTable = new System.Data.DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pSamEwdRozlicz_lst";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@rozliczenie_id", rozliczenie_id);
                cmd.Parameters.AddWithValue("@pojazd_id", pojazd_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    // Fill loads the first result set. With no rows, the table is still returned,
                    // just empty.
                    adapter.Fill(tDataTable);
                }
            }

            return (tDataTable);
        }
    }
}
