/*
 * Wraps the stored procedures pKasa, pKasa_del, pKasa_lst, pKasaUsr and pKasaUsr_lst in static
 * calls that share one pattern. Each write method builds a stored-procedure command on the given
 * connection and binds the caller's transaction. It then adds the inputs plus the @blad SmallInt
 * and @info VarChar(250) outputs, runs the procedure and copies the outputs back through ref
 * arguments. The list methods fill a DataTable or DataSet without binding a transaction. No method
 * inspects @blad itself; the caller receives the code and message and decides how to act on them.
 */
using SytaVo.SQL.Typy;
using ZenriBex;
using System;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    internal class Kasa
    {
        /// <summary>
        /// Dodanie-edycja Kasy
        /// </summary>
        /// <param name="connection">Połączenie</param>
        /// <param name="transakcja">Transakcja</param>
        /// <param name="kasa_id">ID zapisywanej kasy (0-dodanie nowej)</param>
        /// <param name="symbol">Symbol kasy</param>
        /// <param name="nazwa">Nazwa kasy w systemie</param>
        /// <param name="konto">Numer konta kasy</param>
        /// <param name="waluta_id">ID waluty kasy</param>
        /// <param name="rk_konto">Konto raportu kasowego</param>
        /// <param name="blad">out Kod błędu</param>
        /// <param name="info">out Komunikat błędu</param>
        public static void pKasa(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long kasa_id, string symbol, string nazwa, 
                                        string konto, long waluta_id, string rk_konto, ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKasa";
                // Commit and rollback stay with the caller; this method only enlists the command
                // in the transaction it is given.
                cmd.Transaction = transakcja;
                // AddWithValue infers BigInt from the long, and InputOutput both sends kasa_id and
                // reads the procedure's value back. For example, passing 0 (add new) and getting
                // 42 from the procedure leaves kasa_id at 42 after the call.
                cmd.Parameters.AddWithValue("@kasa_id", kasa_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@konto", konto);
                cmd.Parameters.AddWithValue("@waluta_id", waluta_id);
                cmd.Parameters.AddWithValue("@rk_konto", rk_konto);
                // These outputs need explicit types because they carry no input value from which a
                // type could be inferred; @info holds at most 250 characters.
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt); cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250); cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // Read advances over at most one row of any result set. The reader must be
                // disposed before the parameters are read, because SqlClient fills output
                // parameters only once the reader is closed.
                using (SqlDataReader reader = cmd.ExecuteReader())
                    reader.Read();

                // The direct casts require the procedure to assign every output, since a DBNull
                // value cannot be cast to long, Int16 or string.
                kasa_id = (long)cmd.Parameters["@kasa_id"].Value;
                blad    = (Int16)cmd.Parameters["@blad"].Value;
                info    = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Usunięcie kasy
        /// </summary>
        /// <param name="connection">Połączenie</param>
        /// <param name="transakcja">Transakcja</param>
        /// <param name="kasa_id">ID usuwanej kasy</param>
        /// <param name="symbol">Symbol</param>
        /// <param name="usr_nazwa">Nazwa użytkownika usuwającego kasę</param>
        /// <param name="blad">out Kod błędu</param>
        /// <param name="info">out Komunikat błędu</param>
        public static void pKasa_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long kasa_id, string symbol,
                                        string usr_nazwa, ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKasa_del";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@kasa_id", kasa_id);
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt); cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250); cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // Same order as in pKasa: the reader is closed first so that @blad and @info hold
                // the procedure's values when they are read below.
                using (SqlDataReader reader = cmd.ExecuteReader())
                    reader.Read();

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Lista kas
        /// </summary>
        /// <param name="connection">Połączenie</param>
        /// <param name="kasa_id">ID kasy</param>
        /// <returns>Lista kas</returns>
        public static DataTable pKasa_lst(RalberiaSQLConnection connection, long kasa_id)
        {
            DataTable dataTable = new DataTable();
            // Unlike the write methods, this command gets no transaction.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKasa_lst";
                cmd.Parameters.AddWithValue("@kasa_id", kasa_id);

                // Fill opens the connection if it is closed and returns it to that state
                // afterwards; only the first result set goes into the DataTable.
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    adapter.Fill(dataTable);
            }

            return dataTable;
        }

        /// <summary>
        /// Dodawanie-Edycja Kas użytkownika
        /// </summary>
        /// <param name="connection">Połączenie</param>
        /// <param name="transakcja">Transakcja</param>
        /// <param name="usr_id">ID Użytkownika</param>
        /// <param name="kasa_id">ID kasy</param>
        /// <param name="dKasaUsr">Lista kas użytkownika</param>
        /// <param name="blad">out Kod błędu</param>
        /// <param name="info">out Komunikat błędu</param>
        public static void pKasaUsr(RalberiaSQLConnection connection, SqlTransaction transakcja, long usr_id, long kasa_id, DDane dKasaUsr, ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKasaUsr";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@kasa_id", kasa_id);

                // The table-valued parameter is added only when there is at least one entry. When
                // dKasaUsr is null or empty, @dKasaUsr is left out and the procedure runs with its
                // own default for it.
                if (dKasaUsr != null && dKasaUsr.Count > 0)
                {
                    var paramUPrawa = cmd.Parameters.AddWithValue("@dKasaUsr", dKasaUsr);
                    // TypeName must name the user-defined table type on the server, and Structured
                    // marks the value as a table-valued parameter.
                    paramUPrawa.TypeName = "dbo.dDane";
                    paramUPrawa.SqlDbType = SqlDbType.Structured;
                }

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt); cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250); cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader reader = cmd.ExecuteReader())
                    reader.Read();

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Lista Kas użytkownika
        /// </summary>
        /// <param name="connection">Połączenie</param>
        /// <param name="kasa_id">ID Kasy</param>
        /// <param name="usr_id">ID Użytkownika</param>
        /// <returns>Dataset z kasami użytkownika</returns>
        public static DataSet pKasaUsr_lst(RalberiaSQLConnection connection, long kasa_id, long usr_id)
        {
            DataSet dataSet = new DataSet();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKasaUsr_lst";
                cmd.Parameters.AddWithValue("@kasa_id", kasa_id);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);

                // Filling a DataSet keeps every result set the procedure returns, as tables named
                // Table, Table1 and so on.
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    adapter.Fill(dataSet);
            }
            return dataSet;
        }
    }
}
