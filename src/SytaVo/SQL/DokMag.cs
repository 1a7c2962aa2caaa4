/*
 * Wraps SQL Server stored procedures whose names mark add, edit, delete, close, list and report
 * operations on documents keyed by dokmag_id, with one static method per procedure. Each method
 * builds a SqlCommand from the given connection and names the procedure in CommandText. The write
 * methods share one pattern. They bind inputs, bind optional table-valued sets only when those
 * sets hold entries, and declare @blad and @info as outputs. They then run the command through a
 * reader that is read once and closed, and copy the outputs into ref arguments. The list and
 * report methods instead fill a new DataTable or the caller's DataSet through SqlDataAdapter.
 * Every method except rDokMag attaches the caller's SqlTransaction, so several calls can commit or
 * roll back together.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL
{
    /// <summary>
    /// Holds no fields. Every method gets the connection, the transaction and all inputs from its
    /// arguments, so calls share nothing beyond what the caller passes in.
    /// </summary>
    class DokMag
    {
        #region pDokMag_add
        /// <summary>
        /// Calls pDokMag_add with a document header and optional positions, and returns the
        /// procedure's status through blad and info. dokmag_id goes in and comes back, so the
        /// caller sees whatever identifier the procedure leaves in it. The connection must already
        /// be open, since ExecuteReader does not open it. If the procedure raises an error, the
        /// SqlException leaves before any ref argument is assigned, so dokmag_id, blad and info
        /// keep the caller's values.
        /// </summary>
        public static void pDokMag_add(
                RalberiaSQLConnection connection, SqlTransaction transakcja, ref long dokmag_id, long rodzaj_id,
                bool czy_korekta, long dokmag_id_kor, DateTime data,
                long kontrahent_id, string kontrahent_nazwa, string kontrahent_adres,
                long odbiorca_id, string odbiorca_nazwa, string odbiorca_adres, long magazyn_id, long magazyn_id_pod, long konto_id, string opis,
                string dokument, DateTime? dokument_data,
                long dokzao_id, long dokzak_id_get,
                long dokzak_id_nad, long dokspr_id_nad, long dokmag_id_nad, long dokzao_id_nad, long dokwyd_id_nad,
                string usr_ins, DDokPoz DokPoz, ref Int16 blad, ref string info
                )
        {
            // utworzenie obiektu
            using (SqlCommand cmd = connection.CreateCommand())
            {
                // With StoredProcedure, CommandText is just the procedure name and SqlClient
                // passes parameters by their @names. The order of the Add calls does not matter,
                // but each name must match the procedure's declaration.
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokMag_add";
                // A SqlCommand on a connection with a pending local transaction must carry that
                // transaction, or execution throws InvalidOperationException. A null transaction
                // works only when no transaction is open on the connection.
                cmd.Transaction = transakcja;
                // AddWithValue infers BigInt from the long. InputOutput sends the caller's value
                // and lets the procedure overwrite it, and the new value is read back after the
                // reader closes.
                cmd.Parameters.AddWithValue("@dokmag_id", dokmag_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                cmd.Parameters.AddWithValue("@czy_korekta", czy_korekta);
                cmd.Parameters.AddWithValue("@dokmag_id_kor", dokmag_id_kor);
                // AddWithValue binds a DateTime as SqlDbType.DateTime, whose range starts in 1753.
                // Passing default(DateTime) therefore throws an overflow SqlTypeException when the
                // command runs.
                cmd.Parameters.AddWithValue("@data", data);
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                // Strings are bound as NVarChar sized from the value. A null string leaves the
                // parameter's Value null, which SqlClient treats as not supplied rather than as
                // SQL NULL.
                cmd.Parameters.AddWithValue("@kontrahent_nazwa", kontrahent_nazwa);
                cmd.Parameters.AddWithValue("@kontrahent_adres", kontrahent_adres);
                cmd.Parameters.AddWithValue("@odbiorca_id", odbiorca_id);
                cmd.Parameters.AddWithValue("@odbiorca_nazwa", odbiorca_nazwa);
                cmd.Parameters.AddWithValue("@odbiorca_adres", odbiorca_adres);
                cmd.Parameters.AddWithValue("@magazyn_id", magazyn_id);
                cmd.Parameters.AddWithValue("@magazyn_id_pod", magazyn_id_pod);
                cmd.Parameters.AddWithValue("@konto_id", konto_id);
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@dokument", dokument);
                // A parameter whose Value is a plain null counts as not supplied, so the procedure
                // would use its default or fail for a missing argument. DBNull.Value instead sends
                // an explicit SQL NULL. For example, dokument_data = null binds @dokument_data as
                // NULL.
                if (dokument_data != null)
                {
                    cmd.Parameters.AddWithValue("@dokument_data", dokument_data);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@dokument_data", DBNull.Value);
                }
                cmd.Parameters.AddWithValue("@dokzao_id", dokzao_id);
                cmd.Parameters.AddWithValue("@dokzak_id_get", dokzak_id_get);
                cmd.Parameters.AddWithValue("@dokzak_id_nad", dokzak_id_nad);
                cmd.Parameters.AddWithValue("@dokspr_id_nad", dokspr_id_nad);
                cmd.Parameters.AddWithValue("@dokmag_id_nad", dokmag_id_nad);
                cmd.Parameters.AddWithValue("@dokzao_id_nad", dokzao_id_nad);
                cmd.Parameters.AddWithValue("@dokwyd_id_nad", dokwyd_id_nad);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                // The table-valued parameter is bound only when DokPoz exists and has at least one
                // entry. For null or Count 0, @DokPoz is left out entirely, so the procedure
                // cannot tell those two cases apart and gets its own default.
                if (DokPoz != null && DokPoz.Count > 0)
                {
                    SqlParameter prm_p = cmd.Parameters.AddWithValue("@DokPoz", DokPoz);
                    // TypeName must name the server-side table type exactly, schema included, and
                    // the data in DokPoz must match that type's column layout, or execution fails.
                    prm_p.TypeName = "dbo.dDokPoz";
                    prm_p.SqlDbType = SqlDbType.Structured;
                }
                // @blad and @info are pure outputs with no input value. SmallInt matches the Int16
                // cast below, and the size of 250 caps how many characters of @info come back.
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                // Output parameter values become available only after the reader is closed. Any
                // rows the procedure returns are therefore passed over and discarded before the
                // outputs are read.
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    // Read advances at most to the first row of the first result set and ignores
                    // its contents. Close then skips any remaining rows and result sets.
                    dr.Read();
                    dr.Close();
                }
                // dokmag_id is assigned first, so if the @blad or @info cast then throws, the
                // caller's dokmag_id is already overwritten while blad and info are not. A NULL
                // output comes back as DBNull.Value, and casting that to long, Int16 or string
                // throws InvalidCastException after the procedure has already run inside the
                // transaction.
                dokmag_id = (long)cmd.Parameters["@dokmag_id"].Value;
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        #endregion
        #region pDokMag_edit
        /// <summary>
        /// Sends a full header for an existing dokmag_id to pDokMag_edit, passing czy_edit_poz
        /// through as a flag alongside the optional DokPoz positions. Unlike pDokMag_add, dokmag_id
        /// is input only and no identifier comes back. Only blad and info are assigned, and only
        /// when the procedure completes without raising an error.
        /// </summary>
        public static void pDokMag_edit(
                RalberiaSQLConnection connection, SqlTransaction transakcja,
                bool czy_edit_poz, long dokmag_id, long rodzaj_id, DateTime data,
                long kontrahent_id, string kontrahent_nazwa, string kontrahent_adres,
                long odbiorca_id, string odbiorca_nazwa, string odbiorca_adres, long magazyn_id, long magazyn_id_pod, long konto_id, string opis,
                string dokument, DateTime? dokument_data,
                long dokzao_id, long dokzak_id_get,
                long dokzak_id_nad, long dokspr_id_nad, long dokmag_id_nad, long dokzao_id_nad, long dokwyd_id_nad,
                string usr_ins, DDokPoz DokPoz, ref Int16 blad, ref string info
                )
        {
            // utworzenie obiektu
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokMag_edit";
                cmd.Transaction = transakcja;
                // The flag is bound as a bit. The C# side applies no rule to it or to the other
                // header fields.
                cmd.Parameters.AddWithValue("@czy_edit_poz", czy_edit_poz);
                cmd.Parameters.AddWithValue("@dokmag_id", dokmag_id);
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                cmd.Parameters.AddWithValue("@data", data);
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                cmd.Parameters.AddWithValue("@kontrahent_nazwa", kontrahent_nazwa);
                cmd.Parameters.AddWithValue("@kontrahent_adres", kontrahent_adres);
                cmd.Parameters.AddWithValue("@odbiorca_id", odbiorca_id);
                cmd.Parameters.AddWithValue("@odbiorca_nazwa", odbiorca_nazwa);
                cmd.Parameters.AddWithValue("@odbiorca_adres", odbiorca_adres);
                cmd.Parameters.AddWithValue("@magazyn_id", magazyn_id);
                cmd.Parameters.AddWithValue("@magazyn_id_pod", magazyn_id_pod);
                cmd.Parameters.AddWithValue("@konto_id", konto_id);
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@dokument", dokument);
                // Same mapping as in pDokMag_add: a null date is sent as SQL NULL, not omitted.
                if (dokument_data != null)
                {
                    cmd.Parameters.AddWithValue("@dokument_data", dokument_data);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@dokument_data", DBNull.Value);
                }
                cmd.Parameters.AddWithValue("@dokzao_id", dokzao_id);
                cmd.Parameters.AddWithValue("@dokzak_id_get", dokzak_id_get);
                cmd.Parameters.AddWithValue("@dokzak_id_nad", dokzak_id_nad);
                cmd.Parameters.AddWithValue("@dokspr_id_nad", dokspr_id_nad);
                cmd.Parameters.AddWithValue("@dokmag_id_nad", dokmag_id_nad);
                cmd.Parameters.AddWithValue("@dokzao_id_nad", dokzao_id_nad);
                cmd.Parameters.AddWithValue("@dokwyd_id_nad", dokwyd_id_nad);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                // With DokPoz null or empty, @DokPoz is omitted, so this method cannot send an
                // explicitly empty position list.
                if (DokPoz != null && DokPoz.Count > 0)
                {
                    SqlParameter prm_p = cmd.Parameters.AddWithValue("@DokPoz", DokPoz);
                    prm_p.TypeName = "dbo.dDokPoz";
                    prm_p.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                // The reader is drained and closed before the outputs are read, as in pDokMag_add,
                // and no rows reach the caller.
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
                // Only the status outputs are read here. A NULL in either one throws on the cast.
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        #endregion
        #region pDokMag_del
        public static void pDokMag_del(
                RalberiaSQLConnection connection, SqlTransaction transakcja,
                long dokmag_id, Int16 tryb, long usr_id, string usr_del,
                ref Int16 blad, ref string info
                )
        {
            // utworzenie obiektu
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokMag_del";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@dokmag_id", dokmag_id);
                // tryb is an Int16, so AddWithValue binds it as SmallInt.
                cmd.Parameters.AddWithValue("@tryb", tryb);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_del", usr_del);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
                // Assigned only after the reader is closed. If this cast throws, info keeps the
                // caller's value.
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        #endregion
        #region pDokMag_close
        /// <param name="tryb">0 - obsluga bledow w procedurze; 1 - zwrot bledu do programu</param>
        public static void pDokMag_close(
                RalberiaSQLConnection connection, SqlTransaction transakcja,
                Int16 tryb, DDane DokNag, long usr_id, string usr_ins,
                ref Int16 blad, ref string info
                )
        {
            // utworzenie obiektu
            using (SqlCommand cmd = connection.CreateCommand())
            {
                // CommandTimeout is 300 seconds instead of the 30-second default. A call still
                // running after that throws a timeout SqlException, leaving blad and info
                // unassigned and the transaction for the caller to roll back.
                cmd.CommandTimeout = 300;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokMag_close";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@tryb", tryb);
                // DokNag carries the set of headers the call acts on, as a dbo.dDane table. When
                // it is null or empty, @DokNag is left out and the procedure's default applies.
                if (DokNag != null && DokNag.Count > 0)
                {
                    SqlParameter prm_p = cmd.Parameters.AddWithValue("@DokNag", DokNag);
                    prm_p.TypeName = "dbo.dDane";
                    prm_p.SqlDbType = SqlDbType.Structured;
                }
                // Both user forms are sent: usr_id as BigInt and usr_ins as text.
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
                // A NULL @blad or @info throws on these casts once the procedure has finished.
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        #endregion
        #region pDokMag_close_undo
        /// <param name="tryb">0 - obsluga bledow w procedurze; 1 - zwrot bledu do programu</param>
        public static void pDokMag_close_undo(
                RalberiaSQLConnection connection, SqlTransaction transakcja,
                Int16 tryb, DDane DokNag, long usr_id, string usr_ins,
                ref Int16 blad, ref string info
                )
        {
            // utworzenie obiektu
            using (SqlCommand cmd = connection.CreateCommand())
            {
                // Mirrors pDokMag_close in every binding, including the 300-second timeout and the
                // optional dbo.dDane header set. Only the procedure name differs, and the two
                // parameter lists are written out separately.
                cmd.CommandTimeout = 300;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokMag_close_undo";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@tryb", tryb);
                // A null or empty DokNag omits @DokNag, as in pDokMag_close.
                if (DokNag != null && DokNag.Count > 0)
                {
                    SqlParameter prm_p = cmd.Parameters.AddWithValue("@DokNag", DokNag);
                    prm_p.TypeName = "dbo.dDane";
                    prm_p.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
                // Status comes back the same way as for pDokMag_close: through blad and info,
                // after the reader closes.
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        #endregion
        #region pDokMag_edit_opis
        /// <summary>
        /// Changes only the opis text of one document through pDokMag_edit_opis. A null opis gives
        /// a parameter with a null Value, which counts as not supplied, unlike the DBNull handling
        /// used for dates in this class.
        /// </summary>
        public static void pDokMag_edit_opis(
                RalberiaSQLConnection connection, SqlTransaction transakcja,
                long dokmag_id, string opis,
                ref Int16 blad, ref string info
                )
        {
            // utworzenie obiektu
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokMag_edit_opis";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@dokmag_id", dokmag_id);
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
                // A NULL output throws on the cast, leaving blad and info as the caller passed
                // them.
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        #endregion
        #region pDokMagKorDokMag
        /// <summary>
        /// Calls pDokMagKorDokMag with a reduced header. It drops the counterparty and recipient
        /// names and addresses, the dokument text and date, dokzao_id and dokzak_id_get. It keeps
        /// the same czy_korekta, dokmag_id_kor and *_nad links and the optional DokPoz as
        /// pDokMag_add.
        /// </summary>
        public static void pDokMagKorDokMag(
                RalberiaSQLConnection connection, SqlTransaction transakcja, ref long dokmag_id, long rodzaj_id,
                bool czy_korekta, long dokmag_id_kor, DateTime data,
                long kontrahent_id, long magazyn_id, long magazyn_id_pod, long konto_id, string opis,
                long dokzak_id_nad, long dokspr_id_nad, long dokmag_id_nad, long dokzao_id_nad, long dokwyd_id_nad,
                string usr_ins, DDokPoz DokPoz, ref Int16 blad, ref string info
                )
        {
            // utworzenie obiektu
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokMagKorDokMag";
                cmd.Transaction = transakcja;
                // InputOutput again: the caller's value is sent and the procedure's value replaces
                // it after the reader closes.
                cmd.Parameters.AddWithValue("@dokmag_id", dokmag_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                cmd.Parameters.AddWithValue("@czy_korekta", czy_korekta);
                cmd.Parameters.AddWithValue("@dokmag_id_kor", dokmag_id_kor);
                cmd.Parameters.AddWithValue("@data", data);
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                cmd.Parameters.AddWithValue("@magazyn_id", magazyn_id);
                cmd.Parameters.AddWithValue("@magazyn_id_pod", magazyn_id_pod);
                cmd.Parameters.AddWithValue("@konto_id", konto_id);
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@dokzak_id_nad", dokzak_id_nad);
                cmd.Parameters.AddWithValue("@dokspr_id_nad", dokspr_id_nad);
                cmd.Parameters.AddWithValue("@dokmag_id_nad", dokmag_id_nad);
                cmd.Parameters.AddWithValue("@dokzao_id_nad", dokzao_id_nad);
                cmd.Parameters.AddWithValue("@dokwyd_id_nad", dokwyd_id_nad);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                // Positions are bound as dbo.dDokPoz only when present and non-empty, as in
                // pDokMag_add.
                if (DokPoz != null && DokPoz.Count > 0)
                {
                    SqlParameter prm_p = cmd.Parameters.AddWithValue("@DokPoz", DokPoz);
                    prm_p.TypeName = "dbo.dDokPoz";
                    prm_p.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
                // Assigned before blad and info, so a failing cast on either of those still leaves
                // the new identifier in the caller's variable.
                dokmag_id = (long)cmd.Parameters["@dokmag_id"].Value;
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        #endregion
        #region pDokMag_edit_dokzao
        /// <summary>
        /// Sets the dokzao_id link of one document through pDokMag_edit_dokzao. Both values are
        /// plain longs, so there is no null case, and whatever value the caller uses for no link is
        /// passed through unchanged.
        /// </summary>
        public static void pDokMag_edit_dokzao(
                RalberiaSQLConnection connection, SqlTransaction transakcja,
                long dokmag_id, long dokzao_id,
                  ref Int16 blad, ref string info
                )
        {
            // utworzenie obiektu
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokMag_edit_dokzao";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@dokmag_id", dokmag_id);
                cmd.Parameters.AddWithValue("@dokzao_id", dokzao_id);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        #endregion
        #region pDokMag_edit_dokument
        /// <summary>
        /// Updates the dokument text and date of one document. A null dokument_data is sent as SQL
        /// NULL through DBNull.Value, while a null dokument string gets a null Value and so counts
        /// as not supplied.
        /// </summary>
        public static void pDokMag_edit_dokument(
                RalberiaSQLConnection connection, SqlTransaction transakcja,
                long dokmag_id, string dokument, DateTime? dokument_data,
                ref Int16 blad, ref string info
                )
        {
            // utworzenie obiektu
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokMag_edit_dokument";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@dokmag_id", dokmag_id);
                cmd.Parameters.AddWithValue("@dokument", dokument);
                // The same DateTime? mapping as in pDokMag_add and pDokMag_edit.
                if (dokument_data != null)
                {
                    cmd.Parameters.AddWithValue("@dokument_data", dokument_data);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@dokument_data", DBNull.Value);
                }
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        #endregion
        #region pDokMag_edit_dokspr
        public static void pDokMag_edit_dokspr(
                RalberiaSQLConnection connection, SqlTransaction transakcja,
                long dokmag_id, long dokspr_id,
                ref Int16 blad, ref string info
                )
        {
            // utworzenie obiektu
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokMag_edit_dokspr";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@dokmag_id", dokmag_id);
                cmd.Parameters.AddWithValue("@dokspr_id", dokspr_id);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        #endregion
        #region pDokMag_edit_konto
        /// <summary>
        /// Sets konto_id of one document through pDokMag_edit_konto. It uses the same blad and info
        /// outputs, and the caller's transaction, as the other single-field edits in this class.
        /// </summary>
        public static void pDokMag_edit_konto(
                RalberiaSQLConnection connection, SqlTransaction transakcja,
                long dokmag_id, long konto_id,
                ref Int16 blad, ref string info
                )
        {
            // utworzenie obiektu
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokMag_edit_konto";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@dokmag_id", dokmag_id);
                cmd.Parameters.AddWithValue("@konto_id", konto_id);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        #endregion
        #region pDokMagSamWyp
        /// <summary>
        /// Runs pDokMagSamWyp for a pojazd_id and dokmag_id, naming the user only by the text
        /// usr_nazwa, with optional extra rows in dPozycje.
        /// </summary>
        public static void pDokMagSamWyp(
                RalberiaSQLConnection connection, SqlTransaction transakcja,
                long pojazd_id, string usr_nazwa, long dokmag_id, DDaneDod dPozycje,
                ref Int16 blad, ref string info
                )
        {
            // utworzenie obiektu
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokMagSamWyp";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@pojazd_id", pojazd_id);
                cmd.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                cmd.Parameters.AddWithValue("@dokmag_id", dokmag_id);
                // A null or empty dPozycje leaves @dPozycje out. Its table type is dbo.dDaneDod,
                // not the dbo.dDane used for the other sets in this class.
                if (dPozycje != null && dPozycje.Count > 0)
                {
                    SqlParameter prm_d = cmd.Parameters.AddWithValue("@dPozycje", dPozycje);
                    prm_d.TypeName = "dbo.dDaneDod";
                    prm_d.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        #endregion
        #region pDokMag_lst
        /// <summary>
        /// Returns the rows of pDokMag_lst, filtered by the arguments, in a new DataTable.
        /// SqlDataAdapter.Fill opens a closed connection and closes it again afterwards, so when no
        /// transaction is given this method also works on a closed connection, unlike the write
        /// methods.
        /// </summary>
        public static DataTable pDokMag_lst(
                RalberiaSQLConnection connection, SqlTransaction transakcja,
                long dokmag_id, long usr_id, DDane dRodzaj, DDane dMagazyn,
                long kontrahent_id, DateTime? okres_od, DateTime? okres_do, 
                long towar_id, long towar_rodzaj_id, string opis, long zmiana_id
                )
        {
            // Created before the call, so the method never returns null. It returns an empty table
            // when no rows come back.
            DataTable tabela = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokMag_lst";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@dokmag_id", dokmag_id);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                // dRodzaj and dMagazyn are each sent only when they hold entries. For a null or
                // empty set the parameter is omitted, so those two cases look the same to the
                // procedure.
                if (dRodzaj != null && dRodzaj.Count > 0)
                {
                    SqlParameter prm = cmd.Parameters.AddWithValue("@dRodzaj", dRodzaj);
                    prm.TypeName = "dbo.dDane";
                    prm.SqlDbType = SqlDbType.Structured;
                }
                if (dMagazyn != null && dMagazyn.Count > 0)
                {
                    SqlParameter prm = cmd.Parameters.AddWithValue("@dMagazyn", dMagazyn);
                    prm.TypeName = "dbo.dDane";
                    prm.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                // Open-ended periods are possible because a null bound is sent as SQL NULL. For
                // example, okres_od = null with okres_do set binds @okres_od to NULL and @okres_do
                // to that date.
                if (okres_od != null)
                {
                    cmd.Parameters.AddWithValue("@okres_od", okres_od);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@okres_od", DBNull.Value);
                }
                if (okres_do != null)
                {
                    cmd.Parameters.AddWithValue("@okres_do", okres_do);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@okres_do", DBNull.Value);
                }
                cmd.Parameters.AddWithValue("@towar_id", towar_id);
                cmd.Parameters.AddWithValue("@towar_rodzaj_id", towar_rodzaj_id);
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@zmiana_id", zmiana_id);
                // Fill runs the command and copies the first result set's rows into tabela. Later
                // result sets, if any, are not read into it.
                using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                {
                    sda.Fill(tabela);
                }
            }
            return tabela;
        }
        #endregion
        #region pDokMag_lst_poz
        /// <summary>
        /// Returns the first result set of pDokMag_lst_poz for one dokmag_id as a new DataTable. It
        /// never returns null, and an empty result gives a table with no rows.
        /// </summary>
        public static DataTable pDokMag_lst_poz(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokmag_id)
        {
            DataTable tabela = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokMag_lst_poz";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@dokmag_id", dokmag_id);
                using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                {
                    sda.Fill(tabela);
                }
            }
            return tabela;
        }
        #endregion
        #region pDokMagKor_lst_poz
        /// <summary>
        /// Same shape as pDokMag_lst_poz but calls pDokMagKor_lst_poz. tabela exists before the
        /// call, so the caller always gets a table, possibly empty.
        /// </summary>
        public static DataTable pDokMagKor_lst_poz(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokmag_id)
        {
            DataTable tabela = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokMagKor_lst_poz";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@dokmag_id", dokmag_id);
                using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                {
                    sda.Fill(tabela);
                }
            }
            return tabela;
        }
        #endregion
        #region rDokMag
        /// <summary>
        /// Fills the caller's DataSet with the result sets of rDokMag for one document and user,
        /// under fixed table names. No transaction is attached, so this must not run on a
        /// connection with a pending local transaction, where execution throws
        /// InvalidOperationException.
        /// </summary>
        public static void rDokMag(
                RalberiaSQLConnection connection,
                long dokmag_id, long usr_id, DataSet ds
                )
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "rDokMag";
                cmd.Parameters.AddWithValue("@dokmag_id", dokmag_id);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                {
                    // TableMappings rename the adapter's default result-set names. The first set
                    // ("Table") lands in naglowek, the second ("Table1") in pozycje and the third
                    // ("Table2") in podsumowanie. A fourth would keep its default name, Table3.
                    sda.TableMappings.Add("Table", "naglowek");
                    sda.TableMappings.Add("Table1", "pozycje");
                    sda.TableMappings.Add("Table2", "podsumowanie");
                    // If ds already holds tables with these names, Fill adds the new rows to them
                    // (merging by primary key where one is defined) instead of replacing them. A
                    // fresh report needs an empty or cleared DataSet.
                    sda.Fill(ds);
                }
            }
        }
        #endregion
        #region rDokMag_lst
        public static void rDokMag_lst(
                RalberiaSQLConnection connection, SqlTransaction transakcja,
                DDane dane, DataSet ds
                )
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "rDokMag_lst";
                if (dane != null && dane.Count > 0)
                {
                    SqlParameter prm_p = cmd.Parameters.AddWithValue("@dDane", dane);
                    prm_p.TypeName = "dbo.dDane";
                    prm_p.SqlDbType = SqlDbType.Structured;
                }
                using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                {
                    sda.TableMappings.Add("Table", "lista");
                    // As in rDokMag, rows are added to an existing lista table rather than
                    // replacing its contents.
                    sda.Fill(ds);
                }
            }
        }
        #endregion
        #region rDokMagPoz_lst
        /// <summary>
        /// Fills the ds table dane from rDokMagPoz_lst, using the same kinds of filters as
        /// pDokMag_lst plus czy_szczegolowy. Unlike pDokMag_lst, the period bounds are non-nullable
        /// DateTime, so both are always sent as values and an open range needs explicit boundary
        /// dates.
        /// </summary>
        public static void rDokMagPoz_lst(
                RalberiaSQLConnection connection, SqlTransaction transakcja,
                long dokmag_id, DDane dDokMagRodz, DDane dMagazyn,
                long kontrahent_id, DateTime okres_od, DateTime okres_do,
                long towar_id, long towar_rodzaj_id, string opis, long zmiana_id,
                bool czy_szczegolowy,
                DataSet ds
                )
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "rDokMagPoz_lst";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@dokmag_id", dokmag_id);
                // dDokMagRodz and dMagazyn follow the rule used throughout: each is sent as
                // dbo.dDane only when it contains entries.
                if (dDokMagRodz != null && dDokMagRodz.Count > 0)
                {
                    SqlParameter prm_r = cmd.Parameters.AddWithValue("@dDokMagRodz", dDokMagRodz);
                    prm_r.TypeName = "dbo.dDane";
                    prm_r.SqlDbType = SqlDbType.Structured;
                }
                if (dMagazyn != null && dMagazyn.Count > 0)
                {
                    SqlParameter prm_m = cmd.Parameters.AddWithValue("@dMagazyn", dMagazyn);
                    prm_m.TypeName = "dbo.dDane";
                    prm_m.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                // Bound directly with no DBNull branch. AddWithValue infers SqlDbType.DateTime, so
                // default(DateTime) for either bound throws an overflow SqlTypeException when the
                // command runs.
                cmd.Parameters.AddWithValue("@okres_od", okres_od);
                cmd.Parameters.AddWithValue("@okres_do", okres_do);
                cmd.Parameters.AddWithValue("@towar_id", towar_id);
                cmd.Parameters.AddWithValue("@towar_rodzaj_id", towar_rodzaj_id);
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@zmiana_id", zmiana_id);
                cmd.Parameters.AddWithValue("@czy_szczegolowy", czy_szczegolowy);
                using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                {
                    // The first result set is mapped to dane. Its rows are added to any dane table
                    // already in ds.
                    sda.TableMappings.Add("Table", "dane");
                    sda.Fill(ds);
                }
            }
        }
        #endregion
    }
}
