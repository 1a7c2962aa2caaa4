/*
 * Calls stored procedures that handle transfer records. Each static method builds a SqlCommand on
 * the caller's connection, binds its arguments by name to the procedure of the same name, and
 * attaches the caller's transaction. Most methods then read two outputs after the reader closes:
 * the smallint @blad and the varchar @info. They copy these into ref arguments, so the outcome
 * comes back there and not as a return value. The listing and report methods instead fill and
 * return a DataTable. Row sets go as a table-valued parameter of type dbo.dDane, and only when
 * non-empty. Nothing is shared between calls, and the caller owns the connection, the transaction
 * and the decision to commit or roll back.
 */
using System;
using System.Data.SqlClient;
using System.Windows;

using SytaVo.SQL;
using SytaVo.SQL.Typy;
using ZenriBex;

namespace SytaVo.SQL
{
    /// <summary>
    /// Holds no state and every member is static, so the methods are independent and can be called
    /// in any order inside whatever transaction the caller manages.
    /// </summary>
    class Przelew
    {
        /// <summary>
        /// Sends one transfer's fields and reports the outcome only through blad and info; nothing
        /// is returned and no result row is used. Both ref arguments keep the caller's values if
        /// anything throws before the last two assignments, so callers should set them before the
        /// call.
        /// </summary>
        public static void pPrzelew(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 przelew_id, string rachunek, DateTime data_plat, Int64 przelew_typ_id, bool czy_split, decimal kwota, decimal netto, decimal vat, string tresc, string dokument, string usr_ins, ref Int16 blad, ref String info)
        {
            // Disposing the command at the end of the block leaves the connection and the
            // transaction open, since both belong to the caller.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pPrzelew";
                // SqlClient refuses to run a command on a connection with an open local
                // transaction unless Transaction is that transaction; null is accepted only when
                // no transaction is open.
                cmd.Transaction = transakcja;

                // AddWithValue infers the SQL type from the CLR type: Int64 becomes bigint,
                // decimal becomes decimal, bool becomes bit and DateTime becomes datetime.
                // Parameters are bound by name, so their order here does not matter.
                cmd.Parameters.AddWithValue("@przelew_id", przelew_id);
                cmd.Parameters.AddWithValue("@rachunek", rachunek);
                cmd.Parameters.AddWithValue("@data_plat", data_plat);
                cmd.Parameters.AddWithValue("@przelew_typ_id", przelew_typ_id);
                cmd.Parameters.AddWithValue("@czy_split", czy_split);
                cmd.Parameters.AddWithValue("@kwota", kwota);
                cmd.Parameters.AddWithValue("@netto", netto);
                cmd.Parameters.AddWithValue("@vat", vat);
                cmd.Parameters.AddWithValue("@tresc", tresc);
                cmd.Parameters.AddWithValue("@dokument", dokument);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                
                // An output parameter sends no input value; the procedure assigns the status, and
                // its meaning is defined there.
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt); cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                // The size of 250 limits what comes back, so a longer message from the procedure
                // arrives cut to 250 characters.
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250); cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                // ExecuteReader is used even though only the output parameters matter here.
                using (SqlDataReader sqlReader = cmd.ExecuteReader())
                {
                    // Advances to the first row if there is one; its data is discarded.
                    sqlReader.Read();
                    // SqlClient populates output parameters only once the reader is closed, so
                    // this close must come before @blad and @info are read below.
                    sqlReader.Close();
                }

                // A smallint output comes back as a boxed Int16, which is what this unboxing cast
                // expects.
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Sends a single lista_id plus the account, date, type, text and user. Unlike pPrzelew, it
        /// passes no amounts, split flag or document of its own.
        /// </summary>
        public static void pPrzelewGenPlc(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 lista_id, string rachunek, DateTime data_plat, Int64 przelew_typ_id, string tresc, string usr_ins, ref Int16 blad, ref String info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pPrzelewGenPlc";
                cmd.Transaction = transakcja;
                
                cmd.Parameters.AddWithValue("@lista_id", lista_id);
                cmd.Parameters.AddWithValue("@rachunek", rachunek);
                cmd.Parameters.AddWithValue("@data_plat", data_plat);
                cmd.Parameters.AddWithValue("@przelew_typ_id", przelew_typ_id);
                cmd.Parameters.AddWithValue("@tresc", tresc);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt); cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250); cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                // Same pattern as pPrzelew: execute, read at most one row, close, then read the
                // outputs.
                using (SqlDataReader sqlReader = cmd.ExecuteReader())
                {
                    sqlReader.Read();
                    sqlReader.Close();
                }

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Same shape as pPrzelewGenPlc, keyed by umowa_roz_id instead of lista_id; the result
        /// comes back only through blad and info.
        /// </summary>
        public static void pPrzelewGenPlcUcpRach(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 umowa_roz_id, string rachunek, DateTime data_plat, Int64 przelew_typ_id, string tresc, string usr_ins, ref Int16 blad, ref String info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pPrzelewGenPlcUcpRach";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@umowa_roz_id", umowa_roz_id);
                cmd.Parameters.AddWithValue("@rachunek", rachunek);
                cmd.Parameters.AddWithValue("@data_plat", data_plat);
                cmd.Parameters.AddWithValue("@przelew_typ_id", przelew_typ_id);
                cmd.Parameters.AddWithValue("@tresc", tresc);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt); cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250); cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader sqlReader = cmd.ExecuteReader())
                {
                    sqlReader.Read();
                    sqlReader.Close();
                }

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Takes a set of rows in dDokZak instead of a single id. It passes the czy_wg_data_pla and
        /// czy_split flags to the procedure unchanged.
        /// </summary>
        public static void pPrzelewGenDokZak(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane dDokZak, string rachunek, DateTime data_plat, bool czy_wg_data_pla, Int64 przelew_typ_id, bool czy_split, string tresc, string usr_ins, ref Int16 blad, ref String info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pPrzelewGenDokZak";
                cmd.Transaction = transakcja;

                // The row set is sent only when it is non-null and has at least one row; otherwise
                // @dDokZak is left out of the call entirely, not sent empty. TypeName must match
                // the server table type dbo.dDane and SqlDbType must be Structured, or SqlClient
                // cannot send the rows.
                if (dDokZak != null && dDokZak.Count > 0)
                { SqlParameter par = cmd.Parameters.AddWithValue("@dDokZak", dDokZak); par.TypeName = "dbo.dDane"; par.SqlDbType = System.Data.SqlDbType.Structured; }
                cmd.Parameters.AddWithValue("@rachunek", rachunek);
                cmd.Parameters.AddWithValue("@data_plat", data_plat);
                cmd.Parameters.AddWithValue("@czy_wg_data_pla", czy_wg_data_pla);
                cmd.Parameters.AddWithValue("@przelew_typ_id", przelew_typ_id);
                cmd.Parameters.AddWithValue("@czy_split", czy_split);
                cmd.Parameters.AddWithValue("@tresc", tresc);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt); cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250); cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                // The outputs are readable below only because this block closes the reader first.
                using (SqlDataReader sqlReader = cmd.ExecuteReader())
                {
                    sqlReader.Read();
                    sqlReader.Close();
                }

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        public static void pPrzelewGenEwdZak(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane dEwdZak, string rachunek, DateTime data_plat, bool czy_wg_data_pla, Int64 przelew_typ_id, bool czy_split, string tresc, string usr_ins, ref Int16 blad, ref String info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pPrzelewGenEwdZak";
                cmd.Transaction = transakcja;

                // Same guard as the other row-set methods: if dEwdZak is null or has Count 0, the
                // parameter is omitted rather than sent as an empty table.
                if (dEwdZak != null && dEwdZak.Count > 0)
                { SqlParameter par = cmd.Parameters.AddWithValue("@dEwdZak", dEwdZak); par.TypeName = "dbo.dDane"; par.SqlDbType = System.Data.SqlDbType.Structured; }
                cmd.Parameters.AddWithValue("@rachunek", rachunek);
                cmd.Parameters.AddWithValue("@data_plat", data_plat);
                cmd.Parameters.AddWithValue("@czy_wg_data_pla", czy_wg_data_pla);
                cmd.Parameters.AddWithValue("@przelew_typ_id", przelew_typ_id);
                cmd.Parameters.AddWithValue("@czy_split", czy_split);
                cmd.Parameters.AddWithValue("@tresc", tresc);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);

              
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt); cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250); cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader sqlReader = cmd.ExecuteReader())
                {
                    sqlReader.Read();
                    sqlReader.Close();
                }

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Combines the row-set input of pPrzelewGenDokZak with the single-value fields of
        /// pPrzelewGenPlc, and sends neither czy_split nor czy_wg_data_pla.
        /// </summary>
        public static void pPrzelewGenPlcKomornik(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane dLista, string rachunek, DateTime data_plat, Int64 przelew_typ_id, string tresc, string usr_ins, ref Int16 blad, ref String info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pPrzelewGenPlcKomornik";
                cmd.Transaction = transakcja;

                // A null or empty dLista means @dLista is not passed at all.
                if (dLista != null && dLista.Count > 0)
                { SqlParameter par = cmd.Parameters.AddWithValue("@dLista", dLista); par.TypeName = "dbo.dDane"; par.SqlDbType = System.Data.SqlDbType.Structured; }
                cmd.Parameters.AddWithValue("@rachunek", rachunek);
                cmd.Parameters.AddWithValue("@data_plat", data_plat);
                cmd.Parameters.AddWithValue("@przelew_typ_id", przelew_typ_id);
                cmd.Parameters.AddWithValue("@tresc", tresc);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt); cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250); cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                
                using (SqlDataReader sqlReader = cmd.ExecuteReader())
                {
                    sqlReader.Read();
                    sqlReader.Close();
                }

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Besides the connection and transaction, the only input is the row set; no user name is
        /// sent with it.
        /// </summary>
        public static void pPrzelewEmisja(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane dPrzelew, ref Int16 blad, ref String info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pPrzelewEmisja";
                cmd.Transaction = transakcja;

                // With dPrzelew null or empty, the procedure runs with no input parameters at all,
                // only the two outputs.
                if (dPrzelew != null && dPrzelew.Count > 0)
                { SqlParameter par = cmd.Parameters.AddWithValue("@dPrzelew", dPrzelew); par.TypeName = "dbo.dDane"; par.SqlDbType = System.Data.SqlDbType.Structured; }

                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt); cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250); cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader sqlReader = cmd.ExecuteReader())
                {
                    sqlReader.Read();
                    sqlReader.Close();
                }

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Combines returned rows with status reporting: the procedure's rows go into the returned
        /// DataTable, and blad and info are copied from the outputs afterwards.
        /// </summary>
        public static System.Data.DataTable pPrzelewGrupuj(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane dPrzelew, string usr_ins, ref Int16 blad, ref String info)
        {
            // Created before the command, so a call that yields no rows still returns an empty
            // table rather than null.
            System.Data.DataTable tPrzelew = new System.Data.DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pPrzelewGrupuj";
                cmd.Transaction = transakcja;

                if (dPrzelew != null && dPrzelew.Count > 0)
                { SqlParameter par = cmd.Parameters.AddWithValue("@dPrzelew", dPrzelew); par.TypeName = "dbo.dDane"; par.SqlDbType = System.Data.SqlDbType.Structured; }
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt); cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250); cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                // Fill executes the command, loads the rows and closes its reader before
                // returning, which is why the output parameters are already set on the lines after
                // it.
                using (SqlDataAdapter tmpAdapter = new SqlDataAdapter(cmd))
                { tmpAdapter.Fill(tPrzelew); }

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }

            return tPrzelew;
        }

        /// <summary>
        /// Works on one przelew_id per call, not on a row set; the status comes back through blad
        /// and info.
        /// </summary>
        public static void pPrzelewGrupujUndo(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 przelew_id, string usr_ins, ref Int16 blad, ref String info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pPrzelewGrupujUndo";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@przelew_id", przelew_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt); cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250); cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader sqlReader = cmd.ExecuteReader())
                {
                    sqlReader.Read();
                    sqlReader.Close();
                }

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Sends one data_plat and one usr_ins together with the whole row set, so every row in the
        /// call is paired with the same date value.
        /// </summary>
        public static void pPrzelewDataPlat(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane dPrzelew, DateTime data_plat, string usr_ins, ref Int16 blad, ref String info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pPrzelewDataPlat";
                cmd.Transaction = transakcja;

                if (dPrzelew != null && dPrzelew.Count > 0)
                { SqlParameter par = cmd.Parameters.AddWithValue("@dPrzelew", dPrzelew); par.TypeName = "dbo.dDane"; par.SqlDbType = System.Data.SqlDbType.Structured; }
                cmd.Parameters.AddWithValue("@data_plat", data_plat);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt); cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250); cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader sqlReader = cmd.ExecuteReader())
                {
                    sqlReader.Read();
                    sqlReader.Close();
                }

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Passes the file name plik and usr_wys to the procedure as plain strings; no file is
        /// opened or written in this method.
        /// </summary>
        public static void pPrzelewExport(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane dPrzelew, string plik, string usr_wys, ref Int16 blad, ref String info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pPrzelewExport";
                cmd.Transaction = transakcja;

                if (dPrzelew != null && dPrzelew.Count > 0)
                { SqlParameter par = cmd.Parameters.AddWithValue("@dPrzelew", dPrzelew); par.TypeName = "dbo.dDane"; par.SqlDbType = System.Data.SqlDbType.Structured; }
                cmd.Parameters.AddWithValue("@plik", plik);
                cmd.Parameters.AddWithValue("@usr_wys", usr_wys);

                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt); cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250); cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader sqlReader = cmd.ExecuteReader())
                {
                    sqlReader.Read();
                    sqlReader.Close();
                }

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Takes a single przelew_id. To handle several, call it once per id inside the same
        /// transaction so they commit or roll back together.
        /// </summary>
        public static void pPrzelewExportUndo(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 przelew_id, string usr_undo, ref Int16 blad, ref String info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pPrzelewExportUndo";
                cmd.Transaction = transakcja;
                
                cmd.Parameters.AddWithValue("@przelew_id", przelew_id);
                cmd.Parameters.AddWithValue("@usr_undo", usr_undo);

                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt); cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250); cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader sqlReader = cmd.ExecuteReader())
                {
                    sqlReader.Read();
                    sqlReader.Close();
                }

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        public static void pPrzelewDel(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane dPrzelew, string usr_del, ref Int16 blad, ref String info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pPrzelewDel";
                cmd.Transaction = transakcja;

                if (dPrzelew != null && dPrzelew.Count > 0)
                { SqlParameter par = cmd.Parameters.AddWithValue("@dPrzelew", dPrzelew); par.TypeName = "dbo.dDane"; par.SqlDbType = System.Data.SqlDbType.Structured; }
                cmd.Parameters.AddWithValue("@usr_del", usr_del);

                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt); cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250); cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader sqlReader = cmd.ExecuteReader())
                {
                    sqlReader.Read();
                    sqlReader.Close();
                }

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Read-only query with no status outputs, so failures surface only as exceptions. Every
        /// filter parameter is sent on each call, and the nullable ones become SQL NULL when they
        /// have no value.
        /// </summary>
        public static System.Data.DataTable pPrzelew_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 usr_id, Int64 przelew_id, Nullable<DateTime> data_ins_od, Nullable<DateTime> data_ins_do, Nullable<DateTime> data_wys_od, Nullable<DateTime> data_wys_do, Nullable<DateTime> data_plat_od, Nullable<DateTime> data_plat_do, Nullable<DateTime> data_pla_od, Nullable<DateTime> data_pla_do, Nullable<decimal> kwota_od, Nullable<decimal> kwota_do, Int64 lista_id, Int64 pracownik_id)
        {
            System.Data.DataTable tPrzelew = new System.Data.DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pPrzelew_lst";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@przelew_id", przelew_id);
                // A Nullable with no value boxes to null, and SqlClient treats a null Value as a
                // parameter not supplied; DBNull.Value sends an explicit SQL NULL instead. For
                // example, data_ins_od = null sends @data_ins_od = NULL, while a date sends that
                // date as datetime.
                if (data_ins_od.HasValue) { cmd.Parameters.AddWithValue("@data_ins_od", data_ins_od); } else { cmd.Parameters.AddWithValue("@data_ins_od", (object)DBNull.Value); }
                if (data_ins_do.HasValue) { cmd.Parameters.AddWithValue("@data_ins_do", data_ins_do); } else { cmd.Parameters.AddWithValue("@data_ins_do", (object)DBNull.Value); }
                if (data_wys_od.HasValue) { cmd.Parameters.AddWithValue("@data_wys_od", data_wys_od); } else { cmd.Parameters.AddWithValue("@data_wys_od", (object)DBNull.Value); }
                if (data_wys_do.HasValue) { cmd.Parameters.AddWithValue("@data_wys_do", data_wys_do); } else { cmd.Parameters.AddWithValue("@data_wys_do", (object)DBNull.Value); }
                if (data_plat_od.HasValue) { cmd.Parameters.AddWithValue("@data_plat_od", data_plat_od); } else { cmd.Parameters.AddWithValue("@data_plat_od", (object)DBNull.Value); }
                if (data_plat_do.HasValue) { cmd.Parameters.AddWithValue("@data_plat_do", data_plat_do); } else { cmd.Parameters.AddWithValue("@data_plat_do", (object)DBNull.Value); }
                if (data_pla_od.HasValue) { cmd.Parameters.AddWithValue("@data_pla_od", data_pla_od); } else { cmd.Parameters.AddWithValue("@data_pla_od", (object)DBNull.Value); }
                if (data_pla_do.HasValue) { cmd.Parameters.AddWithValue("@data_pla_do", data_pla_do); } else { cmd.Parameters.AddWithValue("@data_pla_do", (object)DBNull.Value); }
                // The amount bounds follow the same rule; a decimal with a value is sent as SQL
                // decimal, with its precision and scale taken from the value.
                if (kwota_od.HasValue) { cmd.Parameters.AddWithValue("@kwota_od", kwota_od); } else { cmd.Parameters.AddWithValue("@kwota_od", (object)DBNull.Value); }
                if (kwota_do.HasValue) { cmd.Parameters.AddWithValue("@kwota_do", kwota_do); } else { cmd.Parameters.AddWithValue("@kwota_do", (object)DBNull.Value); }
                // Both are non-nullable, so they are always sent as bigint values; whether some
                // number means no filter is decided by the procedure.
                cmd.Parameters.AddWithValue("@lista_id", lista_id);
                cmd.Parameters.AddWithValue("@pracownik_id", pracownik_id);

                // Fill loads every row the procedure returns; with none, tPrzelew comes back with
                // no rows.
                using (SqlDataAdapter tmpAdapter = new SqlDataAdapter(cmd))
                { tmpAdapter.Fill(tPrzelew); }
            }

            return tPrzelew;
        }

        /// <summary>
        /// Returns the rows the procedure yields for one przelew_id, with no status outputs.
        /// </summary>
        public static System.Data.DataTable pPrzelew_lst_poz(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 przelew_id)
        {
            System.Data.DataTable tPrzelew = new System.Data.DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pPrzelew_lst_poz";
                cmd.Transaction = transakcja;
                
                cmd.Parameters.AddWithValue("@przelew_id", przelew_id);

                using (SqlDataAdapter tmpAdapter = new SqlDataAdapter(cmd))
                { tmpAdapter.Fill(tPrzelew); }
            }

            return tPrzelew;
        }
        
        #region Raporty

        /// <summary>
        /// The only method here that does not set Transaction on its command. It therefore cannot
        /// run on a connection with an open local transaction, because SqlClient rejects such a
        /// command.
        /// </summary>
        public static System.Data.DataTable rPrzelewLista(RalberiaSQLConnection connection, DDane Przelewy, Boolean czy_grp_poz)
        {
            System.Data.DataTable tPrzelew = new System.Data.DataTable();

            using (SqlCommand tmpSQLCommand = connection.CreateCommand())
            {
                tmpSQLCommand.CommandType = System.Data.CommandType.StoredProcedure;
                tmpSQLCommand.CommandText = "rPrzelewLista";

                // A null or empty Przelewy leaves @Przelewy off the call.
                if (Przelewy != null && Przelewy.Count > 0)
                { SqlParameter par = tmpSQLCommand.Parameters.AddWithValue("@Przelewy", Przelewy); par.TypeName = "dbo.dDane"; par.SqlDbType = System.Data.SqlDbType.Structured; }

                // The bool is sent as bit.
                tmpSQLCommand.Parameters.AddWithValue("@czy_grp_poz", czy_grp_poz);

                using (SqlDataAdapter tmpAdapter = new SqlDataAdapter(tmpSQLCommand))
                { tmpAdapter.Fill(tPrzelew); }
            }

            return tPrzelew;
        }

        #endregion
    }

}
