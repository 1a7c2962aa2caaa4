/*
 * Wraps the stored procedures for records identified by dokspr_rozl_id. The list methods fill a
 * DataTable or DataSet through SqlDataAdapter. The write methods (pDokSprRozl, pDokSprRozl_del,
 * pDokSprRozlRozl) run ExecuteReader and then copy output parameters into the caller's ref
 * arguments. Each method builds and disposes its own SqlCommand, and the methods share no state.
 * Every method binds the caller's SqlTransaction, so several calls can run inside one transaction,
 * and @blad and @info carry the procedure's status code and message back to the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL
{
    internal class DokSprRozl
    {
        /// <summary>
        /// Passes both ids to pDokSprRozl_lst and returns whatever rows and columns the procedure
        /// produces. SqlDataAdapter.Fill opens the command's connection if it is closed and closes
        /// it again afterward.
        /// </summary>
        public static DataTable pDokSprRozl_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_rozl_id, long zmiana_id)
        {
            DataTable wyniki = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDokSprRozl_lst";
                // The transaction must be the one pending on this connection, or null when none
                // is. SqlCommand throws InvalidOperationException if the connection has a pending
                // local transaction that the command does not carry.
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@dokspr_rozl_id", dokspr_rozl_id);
                command.Parameters.AddWithValue("@zmiana_id", zmiana_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(wyniki);
                    // Returning inside the using blocks still disposes the adapter and the
                    // command. The DataTable is not disposed and passes to the caller.
                    return wyniki;
                }
            }
        }


        /// <summary>
        /// Takes no procedure parameters, so the result depends only on pDokSprRozlUsr and the
        /// transaction's view of the data.
        /// </summary>
        public static DataTable pDokSprRozlUsr(RalberiaSQLConnection connection, SqlTransaction transakcja)
        {
            DataTable wyniki = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDokSprRozlUsr";
                command.Transaction = transakcja;
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(wyniki);
                    return wyniki;
                }
            }

        }

        /// <summary>
        /// Sends every field to pDokSprRozl. dokspr_rozl_id travels both ways, so after the call
        /// the caller's variable holds whatever id the procedure left in that parameter.
        /// </summary>
        public static void pDokSprRozl(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long dokspr_rozl_id, DateTime okres_od, DateTime okres_do, DateTime data, string nazwa, bool czy_dokspr, bool czy_trans_item, bool czy_trans_firma, bool czy_usr_ins, string @operator, bool czy_wg_dokspr, long rodzaj_id, string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDokSprRozl";
                command.Transaction = transakcja;
                // Raises the limit to 300 seconds from the ADO.NET default of 30. If a call runs
                // longer, it ends in a timeout SqlException.
                command.CommandTimeout = 300;

                // With a long value, the Add(string, object) overload infers SqlDbType.BigInt, as
                // AddWithValue does. The next line turns the parameter into InputOutput.
                command.Parameters.Add("@dokspr_rozl_id", dokspr_rozl_id);
                command.Parameters["@dokspr_rozl_id"].Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@okres_od", okres_od);
                command.Parameters.AddWithValue("@okres_do", okres_do);
                command.Parameters.AddWithValue("@data", data);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@czy_dokspr", czy_dokspr);
                command.Parameters.AddWithValue("@czy_trans_item", czy_trans_item);
                command.Parameters.AddWithValue("@czy_trans_firma", czy_trans_firma);
                command.Parameters.AddWithValue("@czy_usr_ins", czy_usr_ins);
                // The C# name needs the verbatim @ because operator is a keyword. The SQL
                // parameter name is still "@operator".
                command.Parameters.AddWithValue("@operator", @operator);
                command.Parameters.AddWithValue("@czy_wg_dokspr", czy_wg_dokspr);
                command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                // Output-only parameters are declared by type alone. @info is capped at 250
                // characters, so a longer message from the procedure arrives truncated.
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                // Only the first row of any result set is read, and it is discarded. Output
                // parameters are filled only once the reader is closed, so the reads below must
                // stay after this block.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }

                // Direct casts throw InvalidCastException if the procedure leaves a parameter NULL
                // (DBNull). Because the assignments run in order, a failure on @blad leaves
                // dokspr_rozl_id already updated.
                dokspr_rozl_id = (long)command.Parameters["@dokspr_rozl_id"].Value;
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Sends the id and usr_del to pDokSprRozl_del. The outcome is visible only through blad
        /// and info, read after the reader closes.
        /// </summary>
        public static void pDokSprRozl_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_rozl_id, string usr_del, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDokSprRozl_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@dokspr_rozl_id", dokspr_rozl_id);
                command.Parameters.AddWithValue("@usr_del", usr_del);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }

                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Returns a DataSet because Fill adds one table per result set, named Table, Table1 and so
        /// on. Callers must pick the tables by position.
        /// </summary>
        public static DataSet pDokSprRozl_lst_poz(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_rozl_id)
        {
            DataSet wyniki = new DataSet();
            using (SqlCommand command = connection.CreateCommand())
            {

                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDokSprRozl_lst_poz";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@dokspr_rozl_id", dokspr_rozl_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(wyniki);
                    return wyniki;
                }
            }
        }

        /// <summary>
        /// Same single-id pattern as pDokSprRozl_lst_pozp below, calling pDokSprRozl_lst_dok. Only
        /// the first result set lands in the DataTable.
        /// </summary>
        public static DataTable pDokSprRozl_lst_dok(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_rozl_id)
        {
            DataTable wyniki = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {

                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDokSprRozl_lst_dok";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@dokspr_rozl_id", dokspr_rozl_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(wyniki);
                    return wyniki;
                }

            }
        }

        /// <summary>
        /// Fills one DataTable from pDokSprRozl_lst_pozp. Extra result sets, if the procedure
        /// returns any, are not kept.
        /// </summary>
        public static DataTable pDokSprRozl_lst_pozp(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_rozl_id)
        {
            DataTable wyniki = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDokSprRozl_lst_pozp";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@dokspr_rozl_id", dokspr_rozl_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(wyniki);
                    return wyniki;
                }
            }
        }

        public static void pDokSprRozlRozl(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokspr_rozl_id, DateTime data, string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDokSprRozlRozl";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@dokspr_rozl_id", dokspr_rozl_id);
                command.Parameters.AddWithValue("@data", data);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }

                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }
    }
}
