/*
 * Drives pFinRmkPoz, pFinRmkPoz_del and pFinRmkPoz_lst for rows keyed by rmk_poz_id; the write
 * also sends rmk_id, okres_id and kwota, and the list also sends rmk_id. Every method creates a
 * fresh command on the shared connection and enlists it in the supplied transaction. It then
 * either reads output parameters after closing a reader or fills a DataTable.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace sBiznes.SQL.Finanse
{
    class FinRmkPoz
    {
        /// <summary>
        /// Sends rmk_id, okres_id and kwota to pFinRmkPoz, with rmk_poz_id as InputOutput; after
        /// the call, rmk_poz_id, blad and info all hold the procedure's output values.
        /// </summary>
        public static void pFinRmkPoz(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, ref long rmk_poz_id, long rmk_id, long okres_id, decimal kwota, ref Int16 blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinRmkPoz";

                command.Transaction = transakcja; 

                command.Parameters.AddWithValue("@rmk_poz_id", rmk_poz_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@rmk_id", rmk_id);
                command.Parameters.AddWithValue("@okres_id", okres_id);
                // kwota is a decimal, so AddWithValue sends it as SQL decimal with precision and
                // scale taken from the value; for example, 12.50 goes with scale 2.
                command.Parameters.AddWithValue("@kwota", kwota);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                // Any selected rows are skipped unread; output parameters get their values only
                // once this reader is closed.
                using (SqlDataReader sqlReader = command.ExecuteReader())
                {
                    sqlReader.Read();
                    sqlReader.Close();
                }
                // A NULL in any of these outputs makes its cast throw; rmk_poz_id is set before
                // blad and info, so it may already be updated when that happens.
                rmk_poz_id = (long)command.Parameters["@rmk_poz_id"].Value;
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Calls pFinRmkPoz_del with one rmk_poz_id and usr_nazwa; the id is not changed, and only
        /// blad and info come back.
        /// </summary>
        public static void pFinRmkPoz_del(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long rmk_poz_id, string usr_nazwa, ref Int16 blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinRmkPoz_del";

                command.Transaction = transakcja; 

                command.Parameters.AddWithValue("@rmk_poz_id", rmk_poz_id);
                command.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader sqlReader = command.ExecuteReader())
                {
                    sqlReader.Read();
                    sqlReader.Close();
                }
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Returns the first result set of pFinRmkPoz_lst for the given rmk_id and rmk_poz_id as a
        /// DataTable, which is empty but still has its columns when nothing matches.
        /// </summary>
        public static DataTable pFinRmkPoz_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long rmk_id, long rmk_poz_id)
        {
            DataTable tabela = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinRmkPoz_lst";

                command.Transaction = transakcja; 

                command.Parameters.AddWithValue("@rmk_id", rmk_id);
                command.Parameters.AddWithValue("@rmk_poz_id", rmk_poz_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(tabela);
                }
            }
            return tabela;
        }
    }
}
