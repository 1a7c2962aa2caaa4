/*
 * Keeps a contractor's bank account entries in the database through three stored procedures: save,
 * delete and list. Every call runs on the caller's connection inside the caller's transaction, and
 * the command is disposed when the method ends. The save returns the entry key by overwriting
 * kontrahent_bank_id, and both save and delete hand back the procedure's status in blad and its
 * message in info; the list call returns a DataTable.
 */
using SytaVo;
using System;
using System.Data;
using System.Data.SqlClient;

using ZenriBex;

using System.Windows.Forms;


namespace SytaVo.SQL.Kontrahenci
{
    class Bank
    {
        /// <summary>
        /// Sends one account entry (bank, iban, nr_konta, opis) along with usr_ins to
        /// pKontrahentBank. kontrahent_bank_id is an input-output parameter: the value the caller
        /// passes in is sent, and the value the procedure leaves in it replaces the caller's
        /// variable after execution.
        /// </summary>
        public static void pKontrahentBank(
        RalberiaSQLConnection connection
          , SqlTransaction transakcja
        , ref System.Int64 kontrahent_bank_id
        , System.Int64 kontrahent_id
        , System.String bank
        , System.String iban
        , System.String nr_konta
        , System.String opis
        , System.String usr_ins
        , ref System.Int16 blad
        , ref System.String info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pKontrahentBank";
                command.Transaction = transakcja;
                // The direction is set on the parameter that AddWithValue returns; the type is
                // taken from the Int64 value.
                command.Parameters.AddWithValue("@kontrahent_bank_id", kontrahent_bank_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                command.Parameters.AddWithValue("@bank", bank);
                command.Parameters.AddWithValue("@iban", iban);
                command.Parameters.AddWithValue("@nr_konta", nr_konta);
                command.Parameters.AddWithValue("@opis", opis);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                // Size 250 is required for a varchar output parameter; without it the command
                // would fail before execution.
                command.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                // Closing the reader is what makes SqlClient populate output parameters, so the
                // reads of kontrahent_bank_id, blad and info must stay after this block.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // If the procedure leaves any of these outputs NULL, the value is DBNull and the
                // cast throws InvalidCastException instead of returning.
                kontrahent_bank_id = (System.Int64)command.Parameters["@kontrahent_bank_id"].Value;
                blad = (System.Int16)command.Parameters["@blad"].Value;
                info = (System.String)command.Parameters["@info"].Value;
                return;
            }
        }

        /// <summary>
        /// Deletes an account entry; besides the entry key it sends kontrahent_id, nr_konta and
        /// usr_del, and the procedure decides how they are used. Only the status pair is returned.
        /// </summary>
        public static void pKontrahentBank_del(
        RalberiaSQLConnection connection
          , SqlTransaction transakcja
        , System.Int64 kontrahent_bank_id
        , System.Int64 kontrahent_id
        , System.String nr_konta
        , System.String usr_del
        , ref System.Int16 blad
        , ref System.String info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pKontrahentBank_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@kontrahent_bank_id", kontrahent_bank_id);
                command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                command.Parameters.AddWithValue("@nr_konta", nr_konta);
                command.Parameters.AddWithValue("@usr_del", usr_del);
                command.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                // Read consumes any first row the procedure may produce; the row itself is not
                // used.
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
        /// Lists account entries filtered by kontrahent_bank_id and kontrahent_id into a new
        /// DataTable.
        /// </summary>
        public static System.Data.DataTable pKontrahentBank_lst(
        RalberiaSQLConnection connection
          , SqlTransaction transakcja
        , System.Int64 kontrahent_bank_id
        , System.Int64 kontrahent_id)
        {
            DataTable dataTable = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pKontrahentBank_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@kontrahent_bank_id", kontrahent_bank_id);
                command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    // The adapter executes the stored procedure within the supplied transaction
                    // and copies its first result set into dataTable.
                    adapter.Fill(dataTable);
                }
            }
            return dataTable;
        }
    }
}
