/*
 * Runs three stored procedures on dbo.KontrahentAtrybut through commands created on the caller's
 * connection and bound to the caller's transaction. The save and delete calls send their inputs
 * and read the procedure's answer from the @blad code and @info text outputs into the caller's ref
 * variables. The save also returns the row id. The third call sends an attribute id and a user id
 * and hands nothing back. No method commits, rolls back or checks @blad, so the caller owns both
 * the transaction and the response to error codes.
 */
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL.Kontrahenci
{
    class Atrybut
    {
        #region pKontrahentAtrybut(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long kontrahent_atrybut_id, long kontrahent_id, long atrybut_id, long atrybut_poz_id, string atrybut, ref short blad, ref string info)
        /// <summary>
        /// Funkcja zapisujaca dane w tabeli dbo.KontrahentAtrybut
        /// </summary>
        public static void pKontrahentAtrybut(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long kontrahent_atrybut_id, long kontrahent_id, long atrybut_id, long atrybut_poz_id, string atrybut, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pKontrahentAtrybut";
                // When the connection has a pending local transaction, SqlClient refuses to run a
                // command whose Transaction is not that one, so this must be a transaction opened
                // on the same connection.
                cmd.Transaction = transakcja;

                // The id travels both ways. Its current value is sent as bigint, because
                // AddWithValue types a long that way, and whatever the procedure leaves in it (for
                // example 57) replaces the caller's variable after the call.
                cmd.Parameters.AddWithValue("@kontrahent_atrybut_id", kontrahent_atrybut_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                cmd.Parameters.AddWithValue("@atrybut_id", atrybut_id);
                cmd.Parameters.AddWithValue("@atrybut_poz_id", atrybut_poz_id);
                // A null atrybut leaves the parameter value null, and SqlClient then does not send
                // the parameter at all, so the procedure uses its default or rejects the call.
                cmd.Parameters.AddWithValue("@atrybut", atrybut);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;


                // Output parameter values are filled in only after the reader is closed, so it is
                // closed here before any of the reads below.
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }

                // A NULL output arrives as DBNull, and these casts then throw
                // InvalidCastException, so the procedure has to set all three outputs.
                kontrahent_atrybut_id = (long)cmd.Parameters["@kontrahent_atrybut_id"].Value;
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        #endregion

        #region pKontrahentAtrybut_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long kontrahent_atrybut_id, ref short blad, ref string info)
        /// <summary>
        /// Opis funkcji: Procedura usuwa rekord w tabeli KontrahentAtrybut
        /// </summary>
        /// <param name="kontrahent_atrybut_id">Id wartości dowolnego atrybutu kontrahenta dla podanego kontrahenta</param>
        public static void pKontrahentAtrybut_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long kontrahent_atrybut_id, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pKontrahentAtrybut_del";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@kontrahent_atrybut_id", kontrahent_atrybut_id);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;


                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        #endregion

        #region pKontrahentAtrybutUsr(RalberiaSQLConnection connection, SqlTransaction transakcja, long atrybut_id, long usr_id)
        /// <summary>
        /// Funkcja zapisujaca dane w tabeli dbo.KontrahentAtrybut dla wszystkich kontrahentów
        /// </summary>
        /// <param name="connection">Połączenie</param>
        /// <param name="transakcja">Transakcja</param>
        /// <param name="atrybut_id">Id atrybutu</param>
        /// <param name="usr_id">Id użytkownika</param>
        public static void pKontrahentAtrybutUsr(RalberiaSQLConnection connection, SqlTransaction transakcja, long atrybut_id, long usr_id)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pKontrahentAtrybutUsr";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@atrybut_id", atrybut_id);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);

                // This call has no output parameters, so its only result is its effect on the
                // database, and failures raised by the procedure surface as SqlException.
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
            }
        }
        #endregion
    }
}
