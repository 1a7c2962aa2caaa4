/*
 * Wraps three stored procedures that save, delete and list records keyed by a long zmienna_id and
 * obiekt_id. Each runs on the caller's connection inside the caller's transaction. The save and
 * delete calls follow one pattern: bind the inputs, declare @blad and @info as outputs, execute,
 * close the reader, then copy the outputs back through ref arguments. The list call returns the
 * procedure's rows as a DataTable. Nothing here commits or rolls back; the transaction passed in
 * decides that.
 */
namespace SytaVo.SQL.Finanse
{
    using System.Data;
    using System.Data.SqlClient;
    using ZenriBex;
    
    internal class FinDekretObiZmn
    {
        
        #region Methods
        
        /// <summary>
        /// Sends the values to pFinDekretObiZmn and reports back through the ref arguments:
        /// zmienna_id goes in and is replaced with whatever the procedure leaves in it, blad
        /// receives the status code and info receives the message.
        /// </summary>
        public static void pFinDekretObiZmn(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long zmienna_id, long obiekt_id, string nazwa, string funkcja, bool aktywny, string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinDekretObiZmn";
                command.Transaction = transakcja;
                // InputOutput lets one parameter carry the caller's id in and the procedure's id
                // out. AddWithValue with a long types it as BigInt, which the later (long) cast
                // depends on.
                command.Parameters.AddWithValue("@zmienna_id", zmienna_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@funkcja", funkcja);
                command.Parameters.AddWithValue("@aktywny", aktywny);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                // The output text is capped at 250 characters, so a longer message from the
                // procedure arrives truncated.
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                // At most one row is read and the rest are discarded. SqlClient fills output
                // parameter values only once the reader is closed, so the reads below must come
                // after this block.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }

                // These casts require the procedure to assign every output; a DBNull left in any
                // of them makes the cast throw InvalidCastException.
                zmienna_id = (long)command.Parameters["@zmienna_id"].Value;
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }
        
        /// <summary>
        /// Same pattern as the save call, but both ids are input only, so the caller's zmienna_id
        /// is not changed. usr_del is passed through for the procedure.
        /// </summary>
        public static void pFinDekretObiZmn_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long zmienna_id, long obiekt_id, string usr_del, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinDekretObiZmn_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@zmienna_id", zmienna_id);
                command.Parameters.AddWithValue("@obiekt_id", obiekt_id);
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
        /// Column names and types come from the procedure's result set. No rows gives an empty
        /// table rather than null.
        /// </summary>
        public static DataTable pFinDekretObiZmn_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long zmienna_id, long obiekt_id)
        {
            DataTable result = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinDekretObiZmn_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@zmienna_id", zmienna_id);
                command.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(result);
                }
            }

            return result;
        }
        #endregion Methods
    }
}
