/*
 * Saves, removes and lists a contractor's addresses by calling three stored procedures on the
 * caller's connection. Each method builds a fresh command and attaches the caller's transaction,
 * so opening the connection and committing or rolling back are left to the caller. The save and
 * remove calls give back no return value: the procedure's outcome code and message come out
 * through the ref pair blad and info, and the save also writes back the address key.
 */
using SytaVo;
using System;
using System.Data;
using System.Data.SqlClient;

using ZenriBex;

using System.Windows.Forms;


namespace SytaVo.SQL.Kontrahenci
{
    class Adres
    {
        /// <summary>
        /// Saves one address through pKontrahentAdres. adres_id travels both ways: the caller's
        /// value is sent, then overwritten with whatever the procedure writes back, so after the
        /// call it holds the key of the stored row. Strings go as given; a null string reaches the
        /// server as an unsupplied parameter rather than as SQL NULL.
        /// </summary>
        public static void pKontrahentAdres(
        RalberiaSQLConnection connection
          , SqlTransaction transakcja
        , ref System.Int64 adres_id
        , System.Int64 kontrahent_id
        , System.String opis
        , System.Boolean czy_faktura
        , System.Boolean czy_dostawa
        , System.String kodpoczt
        , System.String poczta
        , System.String adres
        , System.Int16 sort
        , ref System.Int16 blad
        , ref System.String info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pKontrahentAdres";
                command.Transaction = transakcja;
                // AddWithValue returns the new parameter, so the direction can be set in the same
                // statement; an Int64 value is sent as bigint.
                command.Parameters.AddWithValue("@adres_id", adres_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                command.Parameters.AddWithValue("@opis", opis);
                command.Parameters.AddWithValue("@czy_faktura", czy_faktura);
                command.Parameters.AddWithValue("@czy_dostawa", czy_dostawa);
                command.Parameters.AddWithValue("@kodpoczt", kodpoczt);
                command.Parameters.AddWithValue("@poczta", poczta);
                command.Parameters.AddWithValue("@adres", adres);
                command.Parameters.AddWithValue("@sort", sort);
                // Output parameters get an explicit type because there is no input value to infer
                // it from.
                command.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                // A variable-length output parameter needs a size; with size 0 the command is
                // rejected before it runs, and the returned text is limited to 250 characters.
                command.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                // The output parameters are filled only after the reader is closed, which is why
                // Close comes before the parameter reads below; the row from Read is discarded.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // These casts assume the procedure sets every output: a NULL arrives as DBNull and
                // the cast throws InvalidCastException.
                adres_id = (System.Int64)command.Parameters["@adres_id"].Value;
                blad = (System.Int16)command.Parameters["@blad"].Value;
                info = (System.String)command.Parameters["@info"].Value;
                return;
            }
        }

        /// <summary>
        /// Removes an address identified by both adres_id and kontrahent_id, passing usr_del to the
        /// procedure; only blad and info come back, and no key is written back.
        /// </summary>
        public static void pKontrahentAdres_del(
        RalberiaSQLConnection connection
          , SqlTransaction transakcja
        , System.Int64 adres_id
        , System.Int64 kontrahent_id
        , System.String usr_del
        , ref System.Int16 blad
        , ref System.String info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pKontrahentAdres_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@adres_id", adres_id);
                command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                command.Parameters.AddWithValue("@usr_del", usr_del);
                command.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (System.Int16)command.Parameters["@blad"].Value;
                info = (System.String)command.Parameters["@info"].Value;
                return;
            }
        }

        /// <summary>
        /// Lists addresses filtered by adres_id and kontrahent_id; how each value filters is
        /// decided by the procedure.
        /// </summary>
        public static System.Data.DataTable pKontrahentAdres_lst(
        RalberiaSQLConnection connection
          , SqlTransaction transakcja
        , System.Int64 adres_id
        , System.Int64 kontrahent_id)
        {
            DataTable dataTable = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pKontrahentAdres_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@adres_id", adres_id);
                command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    // Fill loads the first result set into the new table; when no rows match, an
                    // empty table is returned rather than null.
                    adapter.Fill(dataTable);
                }
            }
            return dataTable;
        }
    }
}
