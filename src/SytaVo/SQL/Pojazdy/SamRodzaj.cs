/*
 * Saves and lists vehicle kinds through two stored procedures on the caller's connection and
 * transaction. pSamPojazdRodz sends a kind with its parent id, symbol, name, trailer flag and user
 * name, and returns the id, a status code and a message. pSamPojazdRodz_lst returns the rows for a
 * given rodzaj_id as a DataTable.
 */
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace SytaVo.SQL.Pojazdy
{
    class SamRodzaj
    {
        /// <summary>
        /// procedura SQL: pSamPojazdRodz
        /// </summary>
        public static void pSamPojazdRodz(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja,
            ref long rodzaj_id, long rodzaj_id_nad, string symbol, string nazwa, bool czy_przyczepa, string usr_nazwa,
            ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pSamPojazdRodz";
                cmd.Transaction = transakcja;

                // The id sent in may be replaced by the procedure, and the ref argument receives
                // that value after the call.
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@rodzaj_id_nad", rodzaj_id_nad);
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                // AddWithValue sends the bool as a bit parameter.
                cmd.Parameters.AddWithValue("@czy_przyczepa", czy_przyczepa);
                cmd.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;

                using (SqlDataReader oReader = cmd.ExecuteReader())
                {
                    // Outputs are filled in only once the reader is closed, so this block must
                    // finish before they are read.
                    oReader.Read();
                    oReader.Close();
                }

                // These casts throw on a DBNull output, and the id must come back as bigint to
                // unbox to long.
                rodzaj_id = (long)cmd.Parameters["@rodzaj_id"].Value;
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;

            }
        }

        /// <summary>
        /// procedura SQL: pSamPojazdRodz_lst
        /// </summary>
        public static System.Data.DataTable pSamPojazdRodz_lst(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja,
            long rodzaj_id)
        {
            System.Data.DataTable tDataTable = new System.Data.DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pSamPojazdRodz_lst";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    // Only the first result set is loaded into the returned table.
                    adapter.Fill(tDataTable);
                }
            }

            return (tDataTable);
        }

    }
}
