/*
 * Wraps three stored procedures for records keyed by rmk_id: pFinRmk receives a record's fields,
 * pFinRmk_del gets an id and a user name, and pFinRmk_lst returns rows as a DataTable. Each call
 * builds its own command on the caller's connection and transaction. The two writing calls report
 * the procedure's @blad code and @info text through ref arguments.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace sBiznes.SQL.Finanse
{
    class FinRmk
    {
        /// <summary>
        /// Sends the symbol, document date, amount, description and the findoktyp, folder,
        /// okres_id_od and okres_id_do ids to pFinRmk. rmk_id travels both ways, so after the call
        /// it holds the id the procedure wrote back.
        /// </summary>
        public static void pFinRmk(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, ref long rmk_id, string symbol, DateTime data_dok, decimal kwota, string opis, long findoktyp_id, long folder_id, long okres_id_od, long okres_id_do, string usr_ins, ref Int16 blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinRmk";

                command.Transaction = transakcja; 

                command.Parameters.AddWithValue("@rmk_id", rmk_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@symbol", symbol);
                // AddWithValue maps DateTime to SQL datetime, whose range is narrower than
                // DateTime's: a data_dok such as DateTime.MinValue is out of range, and execution
                // fails.
                command.Parameters.AddWithValue("@data_dok", data_dok);
                command.Parameters.AddWithValue("@kwota", kwota);
                command.Parameters.AddWithValue("@opis", opis);
                command.Parameters.AddWithValue("@findoktyp_id", findoktyp_id);
                command.Parameters.AddWithValue("@folder_id", folder_id);
                command.Parameters.AddWithValue("@okres_id_od", okres_id_od);
                command.Parameters.AddWithValue("@okres_id_do", okres_id_do);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                // Rows the procedure selects are skipped; the reader must be closed before the
                // output parameters below hold their values.
                using (SqlDataReader sqlReader = command.ExecuteReader())
                {
                    sqlReader.Read();
                    sqlReader.Close();
                }
                // rmk_id is assigned first, so if @blad or @info comes back NULL and its cast
                // throws, the caller already has the new rmk_id.
                rmk_id = (long)command.Parameters["@rmk_id"].Value;
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Calls pFinRmk_del with the id and usr_nazwa; the id is passed by value, and only blad
        /// and info are returned.
        /// </summary>
        public static void pFinRmk_del(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long rmk_id, string usr_nazwa, ref Int16 blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinRmk_del";

                command.Transaction = transakcja; 

                command.Parameters.AddWithValue("@rmk_id", rmk_id);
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
        /// Fills a DataTable from the first result set of pFinRmk_lst for the given rmk_id; this
        /// method adds no filtering of its own.
        /// </summary>
        public static DataTable pFinRmk_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long rmk_id)
        {
            DataTable tabela = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinRmk_lst";

                command.Transaction = transakcja; 

                command.Parameters.AddWithValue("@rmk_id", rmk_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(tabela);
                }
            }
            return tabela;
        }
    }
}
