/*
 * Wraps three stored procedures for one kind of entry, following the same pattern as the other SQL
 * classes: bind the arguments, enlist in the caller's transaction, then run the procedure named in
 * CommandText. pDokZaoDost saves an entry and returns its id, and pDokZaoDost_del removes one;
 * both report their outcome through blad and info. pDokZaoDost_lst returns rows as a DataTable. No
 * state is held between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    class DokZaoDost
    {
        public static void pDokZaoDost(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 dostawa_id, string nazwa, bool aktywny, Int16 sort, ref Int16 blad, ref String info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pDokZaoDost";
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@dostawa_id", dostawa_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@nazwa", nazwa);                
                command.Parameters.AddWithValue("@aktywny", aktywny);
                command.Parameters.AddWithValue("@sort", sort);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                // The reader must be closed before the outputs are read, because SqlClient
                // populates output parameters only once the reader is closed.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // A NULL in any output arrives as DBNull and makes its cast throw.
                dostawa_id = (Int64)command.Parameters["@dostawa_id"].Value;
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (String)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Sends nazwa and usr_nazwa along with the id. Nothing about the id comes back, only blad
        /// and info.
        /// </summary>
        public static void pDokZaoDost_del(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 dostawa_id, string nazwa, string usr_nazwa, ref Int16 blad, ref String info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pDokZaoDost_del";
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@dostawa_id", dostawa_id);
                command.Parameters.AddWithValue("@nazwa", nazwa);                
                command.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (String)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Returns the first result set of pDokZaoDost_lst for the given dostawa_id. The adapter
        /// reuses this command, so the query runs inside the caller's transaction.
        /// </summary>
        public static DataTable pDokZaoDost_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 dostawa_id)
        {
            DataTable result = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pDokZaoDost_lst";
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@dostawa_id", dostawa_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(result);
                }
            }
            return result;
        }
    }
}
