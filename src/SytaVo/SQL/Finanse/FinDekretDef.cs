/*
 * Calls SQL Server stored procedures by name, one static method per procedure, binding C#
 * arguments to same-named parameters on a command that runs on the caller's connection and
 * transaction. The write methods follow one pattern: bind inputs, add @blad and @info as output
 * parameters, run the procedure through a reader that is read and closed, then copy the outputs
 * back into the caller's ref arguments. Two of them also pass an id as input-output and return
 * what the procedure leaves in it. The list methods fill a new DataTable through a SqlDataAdapter.
 * The class keeps no state, so calls are independent, and the caller owns the connection and
 * transaction.
 */
using System;
using System.Data;

using SytaVo.SQL.Finanse;
using SytaVo.SQL.Typy;

using ZenriBex;

using System.Data.SqlClient;

namespace SytaVo.SQL.Finanse
{
    /// <summary>
    /// The class has no access modifier, so it is internal to its assembly. It holds only static
    /// methods and no fields.
    /// </summary>
    class FinDekretDef
    {
        public static void pFinDekretDef(RalberiaSQLConnection connection, SqlTransaction transakcja,
           ref Int64 dekret_def_id, Int16 tryb, Boolean aktywny, Int64 plan_id, Int64 obiekt_id, Int64 findoktyp_id,
           Int64 folder_id, Int64 zmienna_id, Int16 sort, Int64 dekret_defk_id, Boolean czy_nie_grupuj, Boolean czy_minus_zmstr,
           Boolean czy_tylko_raz, Int64 rodzaj_id, String procedura, String konto_wn, String konto_ma, Boolean czy_konto_wn_dok, Boolean czy_konto_ma_dok,
           DFinKonto kontoX_wn, DFinKonto kontoX_ma, String opis, String usr_ins, ref Int16 blad, ref string info)
        {
            // The using block disposes only the command. The connection comes from the caller and
            // stays open for further calls in the same transaction.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinDekretDef";
                // When the connection has a pending local transaction, SqlClient refuses to
                // execute a command whose Transaction is not set to it. A null transakcja is
                // accepted when no transaction is open.
                cmd.Transaction = transakcja;

                // AddWithValue infers BigInt from the Int64. InputOutput both sends the current id
                // and lets the procedure overwrite it, and the new value is read back after
                // execution.
                cmd.Parameters.AddWithValue("@dekret_def_id", dekret_def_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@tryb", tryb);
                cmd.Parameters.AddWithValue("@aktywny", aktywny);
                cmd.Parameters.AddWithValue("@plan_id", plan_id);
                cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                cmd.Parameters.AddWithValue("@findoktyp_id", findoktyp_id);
                cmd.Parameters.AddWithValue("@folder_id", folder_id);
                cmd.Parameters.AddWithValue("@zmienna_id", zmienna_id);
                cmd.Parameters.AddWithValue("@sort", sort);
                cmd.Parameters.AddWithValue("@dekret_defk_id", dekret_defk_id);
                cmd.Parameters.AddWithValue("@czy_nie_grupuj", czy_nie_grupuj);
                cmd.Parameters.AddWithValue("@czy_minus_zmstr", czy_minus_zmstr);
                cmd.Parameters.AddWithValue("@czy_tylko_raz", czy_tylko_raz);
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                // A null string passed to AddWithValue leaves the parameter without a value, so
                // SqlClient omits it from the call. The procedure then uses its declared default
                // or fails for a missing parameter. This also applies to konto_wn, konto_ma, opis
                // and usr_ins.
                cmd.Parameters.AddWithValue("@procedura", procedura);
                cmd.Parameters.AddWithValue("@konto_wn", konto_wn);
                cmd.Parameters.AddWithValue("@konto_ma", konto_ma);
                cmd.Parameters.AddWithValue("@czy_konto_wn_dok", czy_konto_wn_dok);
                cmd.Parameters.AddWithValue("@czy_konto_ma_dok", czy_konto_ma_dok);
                // The table-valued parameter is added only when the list exists and has rows. A
                // null list and an empty list both leave @kontoX_wn out of the call entirely.
                if (kontoX_wn != null && kontoX_wn.Count > 0)
                {
                    // SqlClient accepts a DataTable, a DbDataReader or an
                    // IEnumerable<SqlDataRecord> as a structured value, so the DFinKonto instance
                    // must be one of these for execution to succeed.
                    SqlParameter p = cmd.Parameters.AddWithValue("@kontoX_wn", kontoX_wn);
                    // TypeName must match a user-defined table type on the server. @kontoX_wn and
                    // @kontoX_ma share dbo.dFinKonto, so both lists need the same column layout.
                    p.TypeName = "dbo.dFinKonto";
                    // Setting SqlDbType after AddWithValue replaces the type it inferred from the
                    // object.
                    p.SqlDbType = SqlDbType.Structured;
                }
                // Same rule as for @kontoX_wn: @kontoX_ma is sent only when kontoX_ma is non-null
                // with at least one row.
                if (kontoX_ma != null && kontoX_ma.Count > 0)
                {
                    SqlParameter p = cmd.Parameters.AddWithValue("@kontoX_ma", kontoX_ma);
                    p.TypeName = "dbo.dFinKonto";
                    p.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.AddWithValue("@opis", opis);

                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                // @blad and @info are output-only, so their starting values are never sent. The
                // size of @info caps the text returned at 250 characters.
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // Output parameter values are filled in only after the reader is closed, which is
                // why the reader is closed before the values are read. ExecuteReader does not open
                // the connection, so it must already be open. Any result-set rows the procedure
                // returns are discarded.
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                // The casts unbox directly. If the procedure leaves an output as NULL, Value is
                // DBNull and the cast throws InvalidCastException. The same holds for @blad and
                // @info.
                dekret_def_id = (Int64)cmd.Parameters["@dekret_def_id"].Value;

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Follows the same pattern as pFinDekretDef for a record keyed by dekret_defw_id under the
        /// parent dekret_def_id. The grouping strings and the other strings are passed unchanged,
        /// and a null string is omitted from the call.
        /// </summary>
        public static void pFinDekretDefW(RalberiaSQLConnection connection, SqlTransaction transakcja,
           ref Int64 dekret_defw_id, Int64 dekret_def_id, Int16 sort, String grupa_start, String link, Int64 dkrzmn_id,
           String warunek, String wartosc, String grupa_end, String usr_ins, ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinDekretDefW";
                cmd.Transaction = transakcja;

                // Input-output: the procedure's value of @dekret_defw_id replaces the caller's
                // dekret_defw_id after execution.
                cmd.Parameters.AddWithValue("@dekret_defw_id", dekret_defw_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@dekret_def_id", dekret_def_id);
                cmd.Parameters.AddWithValue("@sort", sort);
                cmd.Parameters.AddWithValue("@grupa_start", grupa_start);
                cmd.Parameters.AddWithValue("@link", link);
                cmd.Parameters.AddWithValue("@dkrzmn_id", dkrzmn_id);
                cmd.Parameters.AddWithValue("@warunek", warunek);
                cmd.Parameters.AddWithValue("@wartosc", wartosc);
                cmd.Parameters.AddWithValue("@grupa_end", grupa_end);

                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // The reader is closed before the output parameters below are read, because they
                // are filled in only at that point.
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                dekret_defw_id = (Int64)cmd.Parameters["@dekret_defw_id"].Value;

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Runs pFinDekretDef_del with the given tryb, id and user fields. No id is returned; the
        /// only results are blad and info.
        /// </summary>
        public static void pFinDekretDef_del(RalberiaSQLConnection connection, SqlTransaction transakcja,
            Int16 tryb, Int64 dekret_def_id, Int64 usr_id, String usr_del, ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinDekretDef_del";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@tryb", tryb);
                cmd.Parameters.AddWithValue("@dekret_def_id", dekret_def_id);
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

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Sends both the parent id and the child id to pFinDekretDefW_del. As with the other
        /// deletes, only blad and info come back.
        /// </summary>
        public static void pFinDekretDefW_del(RalberiaSQLConnection connection, SqlTransaction transakcja,
            Int16 tryb, Int64 dekret_def_id, Int64 dekret_defw_id, String usr_del, ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinDekretDefW_del";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@tryb", tryb);
                cmd.Parameters.AddWithValue("@dekret_def_id", dekret_def_id);
                cmd.Parameters.AddWithValue("@dekret_defw_id", dekret_defw_id);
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

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// czy_up is sent as a bit. There are no output parameters, so the caller learns nothing of
        /// the result unless the procedure raises an error, which surfaces as a SqlException.
        /// </summary>
        public static void pFinDekretDefSort(RalberiaSQLConnection connection, SqlTransaction transakcja,
            Int64 dekret_def_id, Boolean czy_up)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinDekretDefSort";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@dekret_def_id", dekret_def_id);
                cmd.Parameters.AddWithValue("@czy_up", czy_up);

                // The reader here only drives execution; nothing is read from it.
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
            }
        }

        /// <summary>
        /// Sends the target obiekt_id, plan_id and zmienna_id to pFinDekretDefCopy, together with
        /// the rows of dDekretDef.
        /// </summary>
        public static void pFinDekretDefCopy(RalberiaSQLConnection connection, SqlTransaction transakcja,
            Int64 obiekt_id, Int64 plan_id, Int64 zmienna_id, DDane dDekretDef, String usr_ins, ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinDekretDefCopy";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                cmd.Parameters.AddWithValue("@plan_id", plan_id);
                cmd.Parameters.AddWithValue("@zmienna_id", zmienna_id);
                // dDekretDef goes as structured type dbo.dDane only when it has rows; a null or
                // empty value leaves @dDekretDef out of the call.
                if (dDekretDef != null && dDekretDef.Count > 0)
                {
                    SqlParameter p = cmd.Parameters.AddWithValue("@dDekretDef", dDekretDef);
                    p.TypeName = "dbo.dDane";
                    p.SqlDbType = SqlDbType.Structured;
                }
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

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Passes two plan ids, plan_id_get and plan_id, to pFinDekretDefCopyPlan. There is no
        /// table parameter, and blad and info are read back as in the other write methods.
        /// </summary>
        public static void pFinDekretDefCopyPlan(RalberiaSQLConnection connection, SqlTransaction transakcja,
            Int64 plan_id_get, Int64 plan_id, String usr_ins, ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinDekretDefCopyPlan";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@plan_id_get", plan_id_get);
                cmd.Parameters.AddWithValue("@plan_id", plan_id);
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

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Returns a new DataTable holding the procedure's rows. Its columns come from the
        /// procedure, not from this code.
        /// </summary>
        public static DataTable pFinDekretDef_lst(RalberiaSQLConnection connection, SqlTransaction transakcja,
            Int64 dekret_def_id, Int64 plan_id, Int64 obiekt_id, Boolean? aktywny)
        {
            DataTable dt = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinDekretDef_lst";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@dekret_def_id", dekret_def_id);
                cmd.Parameters.AddWithValue("@plan_id", plan_id);
                cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                // A null Boolean? is replaced by DBNull.Value so @aktywny is sent as SQL NULL.
                // Without this, AddWithValue would get a null reference and the parameter would be
                // omitted. A non-null value is boxed as bool and sent as bit.
                if (aktywny != null)
                {
                    cmd.Parameters.AddWithValue("@aktywny", aktywny);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@aktywny", DBNull.Value);
                }

                // Fill opens the connection if it is closed and closes it again afterwards, and
                // uses the command's transaction. Fill(DataTable) loads only the first result set.
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
            }

            // If the procedure returns no rows, the table is still returned, with its columns set
            // up but no rows.
            return dt;
        }

        /// <summary>
        /// Same listing pattern, filtered by the child id dekret_defw_id and the parent id
        /// dekret_def_id.
        /// </summary>
        public static DataTable pFinDekretDefW_lst(RalberiaSQLConnection connection, SqlTransaction transakcja,
            Int64 dekret_defw_id, Int64 dekret_def_id)
        {
            DataTable dt = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinDekretDefW_lst";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@dekret_defw_id", dekret_defw_id);
                cmd.Parameters.AddWithValue("@dekret_def_id", dekret_def_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
            }

            return dt;
        }

        /// <summary>
        /// Listing by plan_id and usr_id, returned as a DataTable in the shape the procedure gives.
        /// </summary>
        public static DataTable pFinDekretDef_lst_Obiekt(RalberiaSQLConnection connection, SqlTransaction transakcja,
            Int64 plan_id, Int64 usr_id)
        {
            DataTable dt = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinDekretDef_lst_Obiekt";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@plan_id", plan_id);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
            }

            return dt;
        }

        /// <summary>
        /// Listing for a single obiekt_id; both ids are sent as BigInt.
        /// </summary>
        public static DataTable pFinDekretDef_lst_Zmienna(RalberiaSQLConnection connection, SqlTransaction transakcja,
            Int64 obiekt_id)
        {
            DataTable dt = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinDekretDef_lst_Zmienna";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
            }

            return dt;
        }

        /// <summary>
        /// Sends obiekt_id and plan_id to pFinDekretDefCopy_lst and returns its rows. The rows can
        /// supply data for a dDane table passed to pFinDekretDefCopy, but this code does not
        /// enforce that.
        /// </summary>
        public static DataTable pFinDekretDefCopy_lst(RalberiaSQLConnection connection, SqlTransaction transakcja,
            Int64 obiekt_id, Int64 plan_id)
        {
            DataTable dt = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinDekretDefCopy_lst";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                cmd.Parameters.AddWithValue("@plan_id", plan_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
            }

            return dt;
        }

        /// <summary>
        /// Runs rFinDekretDefCopy for one plan_id through the same adapter pattern as the lists.
        /// </summary>
        public static DataTable rFinDekretDefCopy(RalberiaSQLConnection connection, SqlTransaction transakcja,
            Int64 plan_id)
        {
            DataTable dt = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "rFinDekretDefCopy";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@plan_id", plan_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
            }

            return dt;
        }

        /// <summary>
        /// Listing for one obiekt_id from pFinDekretDefK_lst.
        /// </summary>
        public static DataTable pFinDekretDefK_lst(RalberiaSQLConnection connection, SqlTransaction transakcja,
            Int64 obiekt_id)
        {
            DataTable dt = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinDekretDefK_lst";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
            }

            return dt;
        }

        /// <summary>
        /// The only call here with no parameters besides the connection and transaction. It returns
        /// whatever rows the procedure produces.
        /// </summary>
        public static DataTable pFinDekretDefRodzProc(RalberiaSQLConnection connection, SqlTransaction transakcja)
        {
            DataTable dt = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinDekretDefRodzProc";
                cmd.Transaction = transakcja;

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
            }

            return dt;
        }

        /// <summary>
        /// Sends plan_id and obiekt_id to pFinDekretDefRodzKonto and returns the first result set.
        /// </summary>
        public static DataTable pFinDekretDefRodzKonto(RalberiaSQLConnection connection, SqlTransaction transakcja,
            Int64 plan_id, Int64 obiekt_id)
        {
            DataTable dt = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinDekretDefRodzKonto";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@plan_id", plan_id);
                cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
            }

            return dt;
        }

        /// <summary>
        /// Listing for one obiekt_id from pFinDekretDefOpisZmn. Like every list method, it returns
        /// a fresh DataTable the caller then owns.
        /// </summary>
        public static DataTable pFinDekretDefOpisZmn(RalberiaSQLConnection connection, SqlTransaction transakcja,
            Int64 obiekt_id)
        {
            DataTable dt = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinDekretDefOpisZmn";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
            }

            return dt;
        }
    }
}
