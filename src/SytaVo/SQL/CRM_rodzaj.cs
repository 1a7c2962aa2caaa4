/*
 * Wraps the stored procedures that save, delete and list the rodzaj records, using the same
 * pattern as the other CRM wrappers. Each call runs in the caller's transaction. Save and delete
 * return the procedure's status code and message through ref arguments, and read their output
 * parameters only after the reader is closed. The list call returns the result set as a new
 * DataTable, and no state is kept between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using ZenriBex;

namespace SytaVo.SQL
{
    class CRM_rodzaj
    {
        #region CRMRodz

        /// <summary>
        /// Saves one record with the text opis. rodzaj_id is sent in and replaced by the value the
        /// procedure writes back, and the status code and message come back in blad and info.
        /// </summary>
        public static void pKontrahentCRMRodz(RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 rodzaj_id, String opis, ref Int16 blad, ref String info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKontrahentCRMRodz";
                cmd.Transaction = transakcja;
                // Add with an Int64 value sets that value the way AddWithValue does, so the type
                // is inferred as bigint before the parameter is marked InputOutput.
                cmd.Parameters.Add("@rodzaj_id", rodzaj_id).Direction = System.Data.ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                // The reader must be closed before the output parameters hold their values; the
                // row read here is not used.
                using (SqlDataReader Reader = cmd.ExecuteReader())
                {
                    Reader.Read();
                    Reader.Close();
                }
                // A NULL output makes these casts throw InvalidCastException. rodzaj_id is copied
                // first, so it may already be updated when a later cast fails.
                rodzaj_id = (Int64)cmd.Parameters["@rodzaj_id"].Value;
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Deletes the record with key rodzaj_id and returns only the procedure's status code and
        /// message.
        /// </summary>
        public static void pKontrahentCRMRodz_del(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 rodzaj_id, ref Int16 blad, ref String info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKontrahentCRMRodz_del";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader Reader = cmd.ExecuteReader())
                {
                    Reader.Read();
                    Reader.Close();
                }
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Returns the rows that pKontrahentCRMRodz_lst yields for rodzaj_id in a new DataTable,
        /// which is empty if the procedure returns no rows.
        /// </summary>
        public static DataTable pKontrahentCRMRodz_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 rodzaj_id)
        {
            DataTable table = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKontrahentCRMRodz_lst";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(table);
                }
            }

            return table;
        }

        #endregion
    }
}
