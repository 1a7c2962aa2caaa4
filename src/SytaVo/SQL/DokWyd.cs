/*
 * Wraps a set of stored procedures, one static method per procedure, all sharing the same steps:
 * create a command on the caller's connection, enlist it in the caller's transaction, bind the
 * arguments as named parameters, then either drain a reader to collect output parameters or fill a
 * DataTable or DataSet. The save, delete, close and undo-close methods report a status code and
 * message through the blad and info output parameters and never check them, so the caller must.
 * Table-valued parameters are bound only for non-empty collections. No state is kept between
 * calls, and the caller owns the connection and the transaction.
 */
using SytaVo.SQL.Typy;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    /// <summary>
    /// Stateless holder of static methods; the parameter names and table type names bound here must
    /// match the server-side procedure signatures exactly, because SqlClient binds parameters by
    /// name.
    /// </summary>
    class DokWyd
    {
        /// <summary>
        /// Saves a header row together with its position rows in one procedure call; dokwyd_id is
        /// both sent and overwritten with the id the procedure returns, and blad and info receive
        /// the procedure's status.
        /// </summary>
        public static void pDokWyd(
            ZenriBex.RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            ref long dokwyd_id,
            long rodzaj_id, 
            string symbol,
            System.DateTime data,
            string dostawa,
            long kontrahent_id,
            string kontrahent_nazwa,
            string kontrahent_adres,
            string kontrahent_nip,
            string kontrahent_pesel,
            long odbiorca_id,
            string odbiorca_nazwa,
            string odbiorca_adres,
            string odbiorca_nip,
            string odbiorca_info,
            string adres,
            string opis,
            string usr_ins,
            long usr_id,
            DDokPoz DokPoz,
            ref short blad,
            ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokWyd";
                cmd.Transaction = transakcja;
                // InputOutput sends the caller's current id and reads the procedure's value back
                // after execution; for example, passing 0 and getting back 1234 leaves dokwyd_id
                // at 1234 for the caller.
                cmd.Parameters.AddWithValue("@dokwyd_id", dokwyd_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@data", data);
                cmd.Parameters.AddWithValue("@dostawa", dostawa);
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                cmd.Parameters.AddWithValue("@kontrahent_nazwa", kontrahent_nazwa);
                cmd.Parameters.AddWithValue("@kontrahent_adres", kontrahent_adres);
                cmd.Parameters.AddWithValue("@kontrahent_nip", kontrahent_nip);
                cmd.Parameters.AddWithValue("@kontrahent_pesel", kontrahent_pesel);
                cmd.Parameters.AddWithValue("@odbiorca_id", odbiorca_id);
                cmd.Parameters.AddWithValue("@odbiorca_nazwa", odbiorca_nazwa);
                cmd.Parameters.AddWithValue("@odbiorca_adres", odbiorca_adres);
                cmd.Parameters.AddWithValue("@odbiorca_nip", odbiorca_nip);
                cmd.Parameters.AddWithValue("@odbiorca_info", odbiorca_info);
                cmd.Parameters.AddWithValue("@adres", adres);
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                // A null or empty collection skips the parameter entirely, so no table is streamed
                // and the procedure does not receive a value for it from this code.
                if (DokPoz != null && DokPoz.Count > 0)
                {
                    SqlParameter param = cmd.Parameters.AddWithValue("@DokPoz", DokPoz);
                    // TypeName must name the server's user-defined table type, and
                    // SqlDbType.Structured makes SqlClient stream the collection's rows as a
                    // table-valued parameter instead of inferring a scalar type.
                    param.TypeName = "dbo.dDokPoz";
                    param.SqlDbType = SqlDbType.Structured;
                }
                // The status outputs are added without values; info is capped at 250 characters of
                // varchar, so a longer message from the procedure comes back truncated to that
                // size.
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                // Output parameter values are filled in only after the reader is closed, so
                // reading one row and closing the reader is what makes them available below; any
                // further rows or result sets are discarded.
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // These casts assume the procedure sets every output; a NULL output arrives as
                // DBNull and the cast throws InvalidCastException.
                dokwyd_id = (long)cmd.Parameters["@dokwyd_id"].Value;
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Deletes one header identified by id, symbol and date on behalf of the given user; only
        /// the status outputs come back, and the deleted id is not returned.
        /// </summary>
        public static void pDokWyd_del(
            ZenriBex.RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long dokwyd_id,
            string symbol,
            System.DateTime data_dok,
            long usr_id,
            string usr_del,
            ref short blad,
            ref string info)
        {
            // Same execute-then-read-outputs steps as the save method, with no input-output
            // parameter.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokWyd_del";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@dokwyd_id", dokwyd_id);
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@data_dok", data_dok);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_del", usr_del);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Runs the close procedure over a batch of headers passed as a dbo.dDane table; blad and
        /// info carry the outcome for the whole batch.
        /// </summary>
        public static void pDokWyd_close(
            ZenriBex.RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            DDane DokNag,
            long usr_id,
            string usr_ins,
            ref short blad,
            ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                // Raises the timeout to 300 seconds from SqlClient's 30-second default, since a
                // batch can make the call run long; exceeding it throws a SqlException.
                cmd.CommandTimeout = 300;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokWyd_close";
                cmd.Transaction = transakcja;
                // An empty or null header set means no table is sent.
                if (DokNag != null && DokNag.Count > 0)
                {
                    SqlParameter param = cmd.Parameters.AddWithValue("@DokNag", DokNag);
                    param.TypeName = "dbo.dDane";
                    param.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Mirrors the close method step for step with the same table type, timeout and status
        /// outputs, calling the undo procedure instead.
        /// </summary>
        public static void pDokWyd_close_undo(
            ZenriBex.RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            DDane DokNag,
            long usr_id,
            string usr_ins,
            ref short blad,
            ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandTimeout = 300;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokWyd_close_undo";
                cmd.Transaction = transakcja;
                if (DokNag != null && DokNag.Count > 0)
                {
                    SqlParameter param = cmd.Parameters.AddWithValue("@DokNag", DokNag);
                    param.TypeName = "dbo.dDane";
                    param.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Runs a filtered listing and returns the first result set as a DataTable; the scalar
        /// filters are always sent as given, while the two optional dates become SQL NULL when
        /// absent.
        /// </summary>
        public static DataTable pDokWyd_lst(
            ZenriBex.RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long dokwyd_id,
            long usr_id,
            long rodzaj_id,
            long kontrahent_id,
            System.DateTime? data_od,
            System.DateTime? data_do,
            string opis,
            long towar_id,
            string towar)
        {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokWyd_lst";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@dokwyd_id", dokwyd_id);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                // A null nullable date would leave the parameter's Value null, which SqlClient
                // treats as not supplied; DBNull.Value sends an explicit SQL NULL instead.
                if (data_od != null)
                {
                    cmd.Parameters.AddWithValue("@data_od", data_od);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@data_od", System.DBNull.Value);
                }
                if (data_do != null)
                {
                    cmd.Parameters.AddWithValue("@data_do", data_do);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@data_do", System.DBNull.Value);
                }
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@towar_id", towar_id);
                cmd.Parameters.AddWithValue("@towar", towar);
                // Fill runs the command on the already-open connection inside the transaction and
                // loads only the first result set into dt, adding columns on the first call.
                using (SqlDataAdapter ad = new SqlDataAdapter(cmd))
                {
                    ad.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Returns the rows produced for the set of headers passed as a dbo.dDane table; with a
        /// null or empty set no table parameter is sent.
        /// </summary>
        public static DataTable pDokWyd_lst_poz(
            ZenriBex.RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            DDane dDokWyd)
        {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokWyd_lst_poz";
                cmd.Transaction = transakcja;
                if (dDokWyd != null && dDokWyd.Count > 0)
                {
                    SqlParameter param = cmd.Parameters.AddWithValue("@dDokWyd", dDokWyd);
                    param.TypeName = "dbo.dDane";
                    param.SqlDbType = SqlDbType.Structured;
                }
                using (SqlDataAdapter ad = new SqlDataAdapter(cmd))
                {
                    ad.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Returns the single-id listing for one header as a DataTable built from the first result
        /// set.
        /// </summary>
        public static DataTable pDokWyd_lst_sum(
            ZenriBex.RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long dokwyd_id)
        {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokWyd_lst_sum";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@dokwyd_id", dokwyd_id);
                using (SqlDataAdapter ad = new SqlDataAdapter(cmd))
                {
                    ad.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Same shape as the positions listing, calling pDokWydDokMag with the header set bound as
        /// a dbo.dDane table and returning its first result set.
        /// </summary>
        public static DataTable pDokWydDokMag(
            ZenriBex.RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            DDane dDokWyd)
        {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokWydDokMag";
                cmd.Transaction = transakcja;
                if (dDokWyd != null && dDokWyd.Count > 0)
                {
                    SqlParameter param = cmd.Parameters.AddWithValue("@dDokWyd", dDokWyd);
                    param.TypeName = "dbo.dDane";
                    param.SqlDbType = SqlDbType.Structured;
                }
                using (SqlDataAdapter ad = new SqlDataAdapter(cmd))
                {
                    ad.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Combines a result set with status outputs: the rows come back as the return value and
        /// blad and info through the ref parameters.
        /// </summary>
        public static DataTable pDokWydDokMagPoz(
            ZenriBex.RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            DDane dDokWyd,
            long magazyn_id,
            ref short blad,
            ref string info)
        {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokWydDokMagPoz";
                cmd.Transaction = transakcja;
                if (dDokWyd != null && dDokWyd.Count > 0)
                {
                    SqlParameter param = cmd.Parameters.AddWithValue("@dDokWyd", dDokWyd);
                    param.TypeName = "dbo.dDane";
                    param.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.AddWithValue("@magazyn_id", magazyn_id);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                // Fill closes its reader when it finishes, so the output parameters below are
                // populated only after it returns; reading them earlier would yield nothing.
                using (SqlDataAdapter ad = new SqlDataAdapter(cmd))
                {
                    ad.Fill(dt);
                }
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
            return dt;
        }

        /// <summary>
        /// Returns every result set of the procedure in one DataSet; Fill names the tables Table,
        /// Table1, Table2 and so on, in the order the procedure produces them, so callers index
        /// them by position.
        /// </summary>
        public static DataSet rDokWyd(
            ZenriBex.RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long dokwyd_id,
            long usr_id)
        {
            DataSet ds = new DataSet();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "rDokWyd";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@dokwyd_id", dokwyd_id);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                using (SqlDataAdapter ad = new SqlDataAdapter(cmd))
                {
                    ad.Fill(ds);
                }
            }
            return ds;
        }

    }
}
