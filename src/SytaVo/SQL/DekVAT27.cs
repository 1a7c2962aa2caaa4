/*
 * Wraps a set of SQL Server stored procedures as static methods. Each method builds one SqlCommand
 * on the caller's connection, enlists it in the caller's transaction, runs the procedure and hands
 * the results back. The void methods send their inputs and run the procedure through a reader that
 * is closed before any output parameter is read. They then copy @blad and @info, plus any returned
 * identifier, into ref arguments. The DataTable methods fill a new table from the first result set
 * through SqlDataAdapter. No state is kept between calls, so call order, commit and rollback
 * belong to whoever owns the connection and transaction.
 */
namespace SytaVo.SQL
{
    using SytaVo.SQL.Typy;
    using ZenriBex;
    using System.CodeDom.Compiler;
    using System.Data;
    using System.Data.SqlClient;
    using System.Windows.Forms;

    /// <summary>
    /// Holds no fields. Each member passes straight through to the procedure whose name matches the
    /// method, so renaming a method does not change the procedure it calls.
    /// </summary>
    internal class DekVAT27
    {
        /// <summary>
        /// Sends the identifier, tryb and both user values as inputs and returns the procedure's
        /// status through blad and info. ExecuteReader needs the connection already open.
        /// transakcja must be the transaction active on that connection, or null when none is, or
        /// SqlClient refuses to run the command.
        /// </summary>
        public static void pDekVat27_del(RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long dekvat_27_id, short tryb, long usr_id, string usr_del, ref short blad, ref string info)
        {
            using (System.Data.SqlClient.SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pDekVat27_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@dekvat_27_id", dekvat_27_id);
                command.Parameters.AddWithValue("@tryb", tryb);
                command.Parameters.AddWithValue("@usr_id", usr_id);
                // A null usr_del leaves the parameter's Value null, which SqlClient treats as not
                // supplied. The procedure then falls back on its own default or reports a missing
                // parameter.
                command.Parameters.AddWithValue("@usr_del", usr_del);
                command.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                // The size of 250 caps the text read back, so a longer message arrives truncated.
                command.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                // Output parameters are filled only once the reader is closed. For that reason the
                // row is read and the reader closed before the values below are touched; reading
                // them earlier yields null.
                using (var __reader = command.ExecuteReader())
                {
                    __reader.Read();
                    __reader.Close();
                }

                // Both casts need the procedure to set its outputs. A DBNull left in either one
                // fails the cast with InvalidCastException, and the method does not return.
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Runs the procedure with tryb, an optional table of rows and the inserting user. The
        /// status comes back through blad and info, as in pDekVat27_del.
        /// </summary>
        public static void pDekVat27_close(RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, short tryb, DDane DokNag, long usr_id, string usr_ins, ref short blad, ref string info)
        {
            using (System.Data.SqlClient.SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pDekVat27_close";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@tryb", tryb);
                // The table is sent only when it has rows. A null or empty DokNag leaves @DokNag
                // out entirely, so the procedure sees its own default for it rather than an empty
                // table.
                if (DokNag != null && DokNag.Count > 0)
                {
                    var param = command.Parameters.AddWithValue("@DokNag", DokNag);
                    // TypeName must name the server-side table type and Structured must be set,
                    // because AddWithValue alone would not infer a table-valued parameter. The
                    // columns of DokNag must match that type in order and data type.
                    param.TypeName = "dbo.dDane";
                    param.SqlDbType = System.Data.SqlDbType.Structured;
                }

                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                using (var __reader = command.ExecuteReader())
                {
                    __reader.Read();
                    __reader.Close();
                }

                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Uses the same parameter layout and the same optional DokNag handling as pDekVat27_close,
        /// but calls pDekVat27_close_undo. Keep the two methods in step when either signature
        /// changes.
        /// </summary>
        public static void pDekVat27_close_undo(RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, short tryb, DDane DokNag, long usr_id, string usr_ins, ref short blad, ref string info)
        {
            using (System.Data.SqlClient.SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pDekVat27_close_undo";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@tryb", tryb);
                if (DokNag != null && DokNag.Count > 0)
                {
                    var param = command.Parameters.AddWithValue("@DokNag", DokNag);
                    param.TypeName = "dbo.dDane";
                    param.SqlDbType = System.Data.SqlDbType.Structured;
                }

                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                using (var __reader = command.ExecuteReader())
                {
                    __reader.Read();
                    __reader.Close();
                }

                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// The incoming value of dekvat_27_id is never sent, because the parameter is output-only.
        /// Whatever the caller passes, for example 0, is overwritten by the identifier the
        /// procedure returns. dekvat_27_id_kor is the input the procedure works from.
        /// </summary>
        public static void pDekVat27_kor(RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, ref long dekvat_27_id, long dekvat_27_id_kor, short tryb, long usr_id, string usr_ins, ref short blad, ref string info)
        {
            using (System.Data.SqlClient.SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pDekVat27_kor";
                command.Transaction = transakcja;
                command.Parameters.Add("@dekvat_27_id", System.Data.SqlDbType.BigInt);
                command.Parameters["@dekvat_27_id"].Direction = System.Data.ParameterDirection.Output;
                command.Parameters.AddWithValue("@dekvat_27_id_kor", dekvat_27_id_kor);
                command.Parameters.AddWithValue("@tryb", tryb);
                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                using (var __reader = command.ExecuteReader())
                {
                    __reader.Read();
                    __reader.Close();
                }

                // Unboxing to long needs a non-null BigInt output, so the procedure must assign
                // @dekvat_27_id even when blad reports a problem.
                dekvat_27_id = (long)command.Parameters["@dekvat_27_id"].Value;
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Returns rows for one identifier, and the first result set becomes the table. A procedure
        /// that returns no result set yields a table with no columns.
        /// </summary>
        public static DataTable pDekVat27_lst(RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long dekvat_27_id)
        {
            System.Data.DataTable retVal = new System.Data.DataTable();
            using (System.Data.SqlClient.SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pDekVat27_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@dekvat_27_id", dekvat_27_id);
                // Fill opens a closed connection and closes it again afterwards. When a
                // transaction is supplied, though, the connection has to be open already.
                using (System.Data.SqlClient.SqlDataAdapter ad = new System.Data.SqlClient.SqlDataAdapter(command))
                {
                    ad.Fill(retVal);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Saves one row of values under dekvat_27_id and uses dekvat_27_poz_id in both directions.
        /// The status is returned through blad and info.
        /// </summary>
        public static void pDekVat27Poz(RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, ref long dekvat_27_poz_id, long dekvat_27_id, bool czy_zmiana, bool czy_towar, bool czy_usluga, long kontrahent_id, string kontrahent, string kontrahent_nip, decimal wartosc, string usr_ins, ref short blad, ref string info)
        {
            using (System.Data.SqlClient.SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pDekVat27Poz";
                command.Transaction = transakcja;
                // InputOutput sends the caller's identifier and then replaces it with the one the
                // procedure leaves. For example, passing 0 sends 0, and afterwards the ref
                // variable holds whatever value the procedure set.
                command.Parameters.AddWithValue("@dekvat_27_poz_id", dekvat_27_poz_id).Direction = System.Data.ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@dekvat_27_id", dekvat_27_id);
                command.Parameters.AddWithValue("@czy_zmiana", czy_zmiana);
                command.Parameters.AddWithValue("@czy_towar", czy_towar);
                command.Parameters.AddWithValue("@czy_usluga", czy_usluga);
                command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                command.Parameters.AddWithValue("@kontrahent", kontrahent);
                command.Parameters.AddWithValue("@kontrahent_nip", kontrahent_nip);
                // AddWithValue takes the precision and scale from the decimal value itself. The
                // procedure's declared decimal type therefore decides any rounding on the server.
                command.Parameters.AddWithValue("@wartosc", wartosc);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                using (var __reader = command.ExecuteReader())
                {
                    __reader.Read();
                    __reader.Close();
                }

                dekvat_27_poz_id = (long)command.Parameters["@dekvat_27_poz_id"].Value;
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Deletes one row, identified by both its own id and dekvat_27_id. It reports the outcome
        /// through blad and info in the same way as the other void methods.
        /// </summary>
        public static void pDekVat27Poz_del(RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long dekvat_27_poz_id, long dekvat_27_id, string usr_del, ref short blad, ref string info)
        {
            using (System.Data.SqlClient.SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pDekVat27Poz_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@dekvat_27_poz_id", dekvat_27_poz_id);
                command.Parameters.AddWithValue("@dekvat_27_id", dekvat_27_id);
                command.Parameters.AddWithValue("@usr_del", usr_del);
                command.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                using (var __reader = command.ExecuteReader())
                {
                    __reader.Read();
                    __reader.Close();
                }

                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Both identifiers go to the procedure unchanged, so the server decides how a zero or
        /// unmatched value filters the rows.
        /// </summary>
        public static DataTable pDekVat27Poz_lst(RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long dekvat_27_poz_id, long dekvat_27_id)
        {
            System.Data.DataTable retVal = new System.Data.DataTable();
            using (System.Data.SqlClient.SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pDekVat27Poz_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@dekvat_27_poz_id", dekvat_27_poz_id);
                command.Parameters.AddWithValue("@dekvat_27_id", dekvat_27_id);
                using (System.Data.SqlClient.SqlDataAdapter ad = new System.Data.SqlClient.SqlDataAdapter(command))
                {
                    ad.Fill(retVal);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Uses the same fill pattern as pDekVat27_lst, but calls rDekVat_27. Fill(DataTable) keeps
        /// only the first result set, so any further sets the procedure returns are dropped.
        /// </summary>
        public static DataTable rDekVat_27(RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long dekvat_27_id)
        {
            System.Data.DataTable retVal = new System.Data.DataTable();
            using (System.Data.SqlClient.SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "rDekVat_27";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@dekvat_27_id", dekvat_27_id);
                using (System.Data.SqlClient.SqlDataAdapter ad = new System.Data.SqlClient.SqlDataAdapter(command))
                {
                    ad.Fill(retVal);
                }
            }

            return retVal;
        }
    }
}
