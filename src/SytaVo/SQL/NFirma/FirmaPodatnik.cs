/*
 * Saves, deletes and lists taxpayer records through stored procedures on the caller's connection
 * and transaction. Only the delete call declares @blad and @info outputs. The save call returns
 * nothing, so a failure there shows up only if the procedure raises an error, which reaches the
 * caller as a SqlException. The list call returns the rows as a DataTable.
 */
namespace SytaVo.SQL.NFirma
{
    using System.Data;
    using System.Data.SqlClient;
    using ZenriBex;
    
    internal class FirmaPodatnik
    {
        
        /// <summary>
        /// procent is sent as a decimal whose precision and scale AddWithValue infers from the
        /// value, so the procedure's parameter type decides any rounding on the server. No outputs
        /// are declared, so there is no status to read back.
        /// </summary>
        public static void pFirmaPodatnik(RalberiaSQLConnection connection, SqlTransaction transakcja, long podatnik_id, string nazwa, string nip, string pesel, decimal procent)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFirmaPodatnik";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@podatnik_id", podatnik_id);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@nip", nip);
                command.Parameters.AddWithValue("@pesel", pesel);
                command.Parameters.AddWithValue("@procent", procent);
                // The reader is opened only to run the procedure; at most one row is read and then
                // discarded.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
            }
        }
        
        /// <summary>
        /// Deletes by id alone. Like the other delete calls, it returns the procedure's status code
        /// and message through blad and info after the reader closes.
        /// </summary>
        public static void pFirmaPodatnik_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long podatnik_id, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFirmaPodatnik_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@podatnik_id", podatnik_id);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // A DBNull in either output makes these casts throw InvalidCastException.
                blad = ((short)(command.Parameters["@blad"].Value));
                info = ((string)(command.Parameters["@info"].Value));
            }
        }
        
        /// <summary>
        /// Fills a DataTable from the procedure's result set for podatnik_id; no rows gives an
        /// empty table.
        /// </summary>
        public static DataTable pFirmaPodatnik_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long podatnik_id)
        {
            DataTable result = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFirmaPodatnik_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@podatnik_id", podatnik_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(result);
                }
            }
            return result;
        }
    }
}
