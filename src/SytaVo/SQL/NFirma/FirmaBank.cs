/*
 * Saves, deletes and lists bank records through three stored procedures, each run on the caller's
 * connection within the caller's transaction. The save and delete calls bind their inputs and
 * declare @blad (smallint) and @info (up to 250 characters) as outputs. They then execute, close
 * the reader and return the outputs through ref arguments. The list call fills a DataTable. No
 * call here commits, rolls back or retries.
 */
namespace SytaVo.SQL.NFirma
{
    using System.Data;
    using System.Data.SqlClient;
    using ZenriBex;
    
    internal class FirmaBank
    {
        
        /// <summary>
        /// Sends the whole record to pFirmaBank, each argument under the parameter of the same
        /// name. bank_id is input only, so the caller's value is unchanged after the call, and the
        /// outcome is reported only through blad and info.
        /// </summary>
        public static void pFirmaBank(RalberiaSQLConnection connection, SqlTransaction transakcja, long bank_id, bool aktywny, string symbol, string nazwa, string adres, string iban, string swift, string nrkonta, long waluta_id, bool czy_glowne, string konto, string rk_konto, bool czy_vat, long bank_id_vat, long wyciag_def_id, string procedura, string strkod, string linia_end, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFirmaBank";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@bank_id", bank_id);
                command.Parameters.AddWithValue("@aktywny", aktywny);
                command.Parameters.AddWithValue("@symbol", symbol);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@adres", adres);
                command.Parameters.AddWithValue("@iban", iban);
                command.Parameters.AddWithValue("@swift", swift);
                command.Parameters.AddWithValue("@nrkonta", nrkonta);
                command.Parameters.AddWithValue("@waluta_id", waluta_id);
                command.Parameters.AddWithValue("@czy_glowne", czy_glowne);
                command.Parameters.AddWithValue("@konto", konto);
                command.Parameters.AddWithValue("@rk_konto", rk_konto);
                command.Parameters.AddWithValue("@czy_vat", czy_vat);
                command.Parameters.AddWithValue("@bank_id_vat", bank_id_vat);
                command.Parameters.AddWithValue("@wyciag_def_id", wyciag_def_id);
                command.Parameters.AddWithValue("@procedura", procedura);
                command.Parameters.AddWithValue("@strkod", strkod);
                command.Parameters.AddWithValue("@linia_end", linia_end);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                // SqlClient fills output parameters only after the reader is closed, which is why
                // the outputs are read after this block. Any rows the procedure returns are
                // discarded.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // Both casts need the procedure to assign the outputs; a DBNull value throws
                // InvalidCastException.
                blad = ((short)(command.Parameters["@blad"].Value));
                info = ((string)(command.Parameters["@info"].Value));
            }
        }
        
        /// <summary>
        /// Deletion passes the id, the symbol, usr_id and usr_del to the procedure, which decides
        /// how they are used. As with the save call, the result comes back through blad and info
        /// once the reader is closed.
        /// </summary>
        public static void pFirmaBank_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long bank_id, string symbol, long usr_id, string usr_del, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFirmaBank_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@bank_id", bank_id);
                command.Parameters.AddWithValue("@symbol", symbol);
                command.Parameters.AddWithValue("@usr_id", usr_id);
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
                blad = ((short)(command.Parameters["@blad"].Value));
                info = ((string)(command.Parameters["@info"].Value));
            }
        }
        
        /// <summary>
        /// Returns the procedure's result set for the given bank_id as a DataTable, empty when no
        /// rows come back. The columns are whatever the procedure selects.
        /// </summary>
        public static DataTable pFirmaBank_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long bank_id)
        {
            DataTable result = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFirmaBank_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@bank_id", bank_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(result);
                }
            }
            return result;
        }
    }
}
