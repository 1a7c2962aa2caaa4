/*
 * Runs pFinRmkDek, pFinRmkDek_del and pFinRmkDek_lst for rows keyed by rmk_dek_id, with rmk_id
 * sent alongside on write and list. The write sends a sort order, konto_wn, konto_ma, udzial and a
 * description, and the delete sends the id and usr_nazwa. Each method runs one procedure in the
 * caller's transaction and returns either output parameters copied after the reader closes or a
 * DataTable.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace sBiznes.SQL.Finanse
{
    class FinRmkDek
    {
        /// <summary>
        /// rmk_dek_id is InputOutput and is replaced by the procedure's value. konto_wn, konto_ma
        /// and udzial are passed unchanged, so any check of their values is left to the procedure.
        /// </summary>
        public static void pFinRmkDek(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, ref long rmk_dek_id, long rmk_id, short sort, string konto_wn, string konto_ma, decimal udzial, string opis, ref Int16 blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinRmkDek";

                command.Transaction = transakcja; 

                command.Parameters.AddWithValue("@rmk_dek_id", rmk_dek_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@rmk_id", rmk_id);
                // sort is a short, so AddWithValue sends it as smallint.
                command.Parameters.AddWithValue("@sort", sort);
                command.Parameters.AddWithValue("@konto_wn", konto_wn);
                command.Parameters.AddWithValue("@konto_ma", konto_ma);
                command.Parameters.AddWithValue("@udzial", udzial);
                command.Parameters.AddWithValue("@opis", opis);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                // The single Read only moves past the first row, if there is one; closing the
                // reader is what lets SqlClient fill @rmk_dek_id, @blad and @info.
                using (SqlDataReader sqlReader = command.ExecuteReader())
                {
                    sqlReader.Read();
                    sqlReader.Close();
                }
                // Each of the three casts needs a non-NULL output; a NULL throws
                // InvalidCastException at that line, after the earlier assignments have already
                // happened.
                rmk_dek_id = (long)command.Parameters["@rmk_dek_id"].Value;
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Calls pFinRmkDek_del for one rmk_dek_id with the user name, and returns only blad and
        /// info.
        /// </summary>
        public static void pFinRmkDek_del(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long rmk_dek_id, string usr_nazwa, ref Int16 blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinRmkDek_del";

                command.Transaction = transakcja; 

                command.Parameters.AddWithValue("@rmk_dek_id", rmk_dek_id);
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
        /// Passes both rmk_id and rmk_dek_id to pFinRmkDek_lst, and the procedure decides how they
        /// narrow the rows; the adapter keeps only the first result set.
        /// </summary>
        public static DataTable pFinRmkDek_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long rmk_id, long rmk_dek_id)
        {
            DataTable tabela = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinRmkDek_lst";

                command.Transaction = transakcja; 

                command.Parameters.AddWithValue("@rmk_id", rmk_id);
                command.Parameters.AddWithValue("@rmk_dek_id", rmk_dek_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(tabela);
                }
            }
            return tabela;
        }
    }
}
