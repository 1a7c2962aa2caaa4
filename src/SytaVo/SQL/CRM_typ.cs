/*
 * Wraps the stored procedures that save, delete and list the typ records, using the same pattern
 * as the other CRM wrappers. Each call joins the caller's transaction. Save and delete pass the
 * procedure's status code and message back through ref arguments, after closing the reader so that
 * the output parameters are filled. The list call returns the result set as a new DataTable, and
 * no state is kept between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using ZenriBex;

namespace SytaVo.SQL
{
    class CRM_typ
    {
        #region CRMTyp

        /// <summary>
        /// Saves one record named nazwa. typ_id goes in and is replaced by the value the procedure
        /// writes back, and the status code and message return in blad and info.
        /// </summary>
        public static void pKontrahentCRMTyp(RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 typ_id, String nazwa, ref Int16 blad, ref String info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKontrahentCRMTyp";
                cmd.Transaction = transakcja;
                // With an Int64 argument this Add overload sets the value as AddWithValue does, so
                // @typ_id is typed bigint and then marked InputOutput.
                cmd.Parameters.Add("@typ_id", typ_id).Direction = System.Data.ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                // Output values become available only once the reader is closed, so this must come
                // before the reads below; any returned row is discarded.
                using (SqlDataReader Reader = cmd.ExecuteReader())
                {
                    Reader.Read();
                    Reader.Close();
                }
                // If the procedure leaves any output NULL, its cast throws InvalidCastException.
                // typ_id is assigned first and may already be changed when that happens.
                typ_id = (Int64)cmd.Parameters["@typ_id"].Value;
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Deletes the record with key typ_id, reporting back only the procedure's status code and
        /// message.
        /// </summary>
        public static void pKontrahentCRMTyp_del(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 typ_id, ref Int16 blad, ref String info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKontrahentCRMTyp_del";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@typ_id", typ_id);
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
        /// Fills a new DataTable with what pKontrahentCRMTyp_lst returns for typ_id; the table is
        /// empty when no rows come back.
        /// </summary>
        public static DataTable pKontrahentCRMTyp_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 typ_id)
        {
            DataTable table = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKontrahentCRMTyp_lst";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@typ_id", typ_id);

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
