/*
 * Wraps stored procedures named pSysBaza_* that create, edit, delete, close, reopen and list
 * records. Each wrapper runs its command inside the transaction the caller passes in. The five
 * changing calls share one pattern: they bind the inputs, declare output parameters @blad
 * (smallint) and @info (varchar 250), run the procedure through a reader, and copy both outputs
 * into the caller's ref arguments. The listing call instead fills and returns a DataTable and has
 * no output parameters.
 */
using System.Data;
using ZenriBex;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    class SysBaza
    {
        /// <summary>
        /// Sets the command timeout to 600 seconds; the other wrappers keep the default SqlCommand
        /// timeout of 30 seconds. The bool czy_definicje is sent as a bit.
        /// </summary>
        public static void pSysBaza_create(RalberiaSQLConnection connection, SqlTransaction transakcja, string nazwa, bool czy_definicje, string usr_nazwa, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandTimeout = 600;
                command.CommandText = "pSysBaza_create";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@czy_definicje", czy_definicje);
                command.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                // SQL Server fills output parameters only after every result set has been consumed
                // and the reader has closed, so the reader is read and closed before any Value is
                // read. At most one row is read, and any rows returned are thrown away.
                using (SqlDataReader Reader = command.ExecuteReader())
                {
                    Reader.Read();
                    Reader.Close();
                }
                // If the procedure leaves @blad or @info NULL, Value holds DBNull and these casts
                // throw InvalidCastException.
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// Identifies the record by baza_id and sends the new symbol and name; errors come back
        /// through blad and info, not as exceptions.
        /// </summary>
        public static void pSysBaza_edit(RalberiaSQLConnection connection, SqlTransaction transakcja, long baza_id, string symbol, string nazwa, string usr_nazwa, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pSysBaza_edit";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@baza_id", baza_id);
                command.Parameters.AddWithValue("@symbol", symbol);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                // Same reader-then-close order as in create, so @blad and @info are filled before
                // they are read.
                using (SqlDataReader Reader = command.ExecuteReader())
                {
                    Reader.Read();
                    Reader.Close();
                }
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// Sends both baza_id and symbol to the procedure. How they are used to find the record is
        /// decided inside pSysBaza_delete.
        /// </summary>
        public static void pSysBaza_delete(RalberiaSQLConnection connection, SqlTransaction transakcja, long baza_id, string symbol, string usr_nazwa, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pSysBaza_delete";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@baza_id", baza_id);
                command.Parameters.AddWithValue("@symbol", symbol);
                command.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                // The reader must close before the output parameters below are read, or they are
                // still empty.
                using (SqlDataReader Reader = command.ExecuteReader())
                {
                    Reader.Read();
                    Reader.Close();
                }
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// Takes the same arguments as delete and close_undo; only the procedure name differs.
        /// </summary>
        public static void pSysBaza_close(RalberiaSQLConnection connection, SqlTransaction transakcja, long baza_id, string symbol, string usr_nazwa, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pSysBaza_close";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@baza_id", baza_id);
                command.Parameters.AddWithValue("@symbol", symbol);
                command.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader Reader = command.ExecuteReader())
                {
                    Reader.Read();
                    Reader.Close();
                }
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// Paired with pSysBaza_close and called with the same identifying values.
        /// </summary>
        public static void pSysBaza_close_undo(RalberiaSQLConnection connection, SqlTransaction transakcja, long baza_id, string symbol, string usr_nazwa, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pSysBaza_close_undo";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@baza_id", baza_id);
                command.Parameters.AddWithValue("@symbol", symbol);
                command.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader Reader = command.ExecuteReader())
                {
                    Reader.Read();
                    Reader.Close();
                }
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// Returns the first result set of pSysBaza_lst as a new DataTable. If the procedure
        /// returns no rows, the table is empty but its columns are still built from the result
        /// schema.
        /// </summary>
        public static DataTable pSysBaza_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long baza_id)
        {
            DataTable Out = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pSysBaza_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@baza_id", baza_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(Out);
                }
            }
            return Out;
        }
    }
}
