/*
 * Saves and lists vehicle makes through two stored procedures on the caller's connection and
 * transaction. pSamPojazdMarka sends a make with its parent make id, name and kind id, and returns
 * the id, a status code and a message. pSamPojazdMarka_lst returns the rows for one marka_id as a
 * DataTable.
 */
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace SytaVo.SQL.Pojazdy
{
    class SamMarka
    {
        /// <summary>
        /// procedura SQL: pSamPojazdMarka
        /// </summary>
        public static void pSamPojazdMarka(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja,
            ref long marka_id, long marka_id_nad, string nazwa, long rodzaj_id,
            ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pSamPojazdMarka";
                cmd.Transaction = transakcja;

                // Add with a long value binds it as the parameter's value, the same way
                // AddWithValue does elsewhere. InputOutput lets the procedure return the stored id
                // in this same parameter.
                cmd.Parameters.Add("@marka_id", marka_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@marka_id_nad", marka_id_nad);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;

                // Output values can be read only once this reader is closed, so the three
                // assignments below depend on this block finishing first.
                using (SqlDataReader oReader = cmd.ExecuteReader())
                {
                    oReader.Read();
                    oReader.Close();
                }

                // A DBNull output, or an id not returned as bigint, makes these casts throw. In
                // that case the ref arguments keep the values they had on input.
                marka_id = (long)cmd.Parameters["@marka_id"].Value;
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// procedura SQL: pSamPojazdMarka_lst
        /// </summary>
        public static System.Data.DataTable pSamPojazdMarka_lst(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja,
            long marka_id)
        {
            System.Data.DataTable tDataTable = new System.Data.DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pSamPojazdMarka_lst";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@marka_id", marka_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    // Only the first result set goes into the returned table.
                    adapter.Fill(tDataTable);
                }
            }

            return (tDataTable);
        }

    }
}
