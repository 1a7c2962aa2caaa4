/*
 * Calls a family of SQL Server stored procedures named after DokZad, one static method per
 * procedure, each building a single SqlCommand of type StoredProcedure on the caller's connection
 * and transaction. Scalar arguments go in through AddWithValue, optional dates become DBNull, and
 * collections of rows travel as table-valued parameters of the server types dbo.dDokPoz,
 * dbo.dDokPlat and dbo.dDane. Methods that change data return their outcome through the @blad and
 * @info output parameters, copied into ref arguments, while the listing methods return rows filled
 * by a SqlDataAdapter. No state is kept between calls, so the order of calls and the commit or
 * rollback belong to whoever owns the transaction.
 */
using ZenriBex;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace SytaVo.SQL
{
    /// <summary>
    /// Only static methods and no fields, so every result depends only on the arguments and on what
    /// the database holds inside the given transaction.
    /// </summary>
    class DokZad
    {
        public static void pDokZad(RalberiaSQLConnection connection, SqlTransaction transakcja
            , ref long dokzad_id
            , long rodzaj_id
            , string symbol
            , DateTime data_dok
            , DateTime data_kon
            , DateTime data_zak
            , string dostawa
            , long platnosc_typ_id
            , DateTime data_pla
            , decimal brutto
            , long kontrahent_id
            , string kontrahent_nazwa
            , string kontrahent_adres
            , string kontrahent_nip
            , string kontrahent_pesel
            , string opis
            , string usr_ins
            , long usr_id
            , Typy.DDokPoz DokPoz
            , Typy.DDokPlat DokPlat

            , ref Int16 blad
            , ref string info
            )
        {
            // The command is disposed when the block ends, but the connection and transaction stay
            // open and owned by the caller.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZad";
                // SqlClient refuses to execute a command on a connection with a pending local
                // transaction unless this property points to that transaction, so every method
                // here assigns it; passing null only works when the connection has no open
                // transaction.
                cmd.Transaction = transakcja;

                // InputOutput makes the procedure receive the caller's id and lets the value it
                // sets be read back after execution.
                cmd.Parameters.AddWithValue("@dokzad_id", dokzad_id).Direction=ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@data_dok", data_dok);
                cmd.Parameters.AddWithValue("@data_kon", data_kon);
                // DateTime.MinValue is used as the marker for an absent date: for example a caller
                // passing default(DateTime) makes @data_zak NULL instead of a year-1 date;
                // data_kon and data_pla have no such mapping.
                if (data_zak != DateTime.MinValue)
                {
                    cmd.Parameters.AddWithValue("@data_zak", data_zak);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@data_zak", DBNull.Value);
                }
                // String arguments are passed as they are; a null string here is not turned into
                // DBNull, and ADO.NET treats a parameter whose Value is null as not supplied.
                cmd.Parameters.AddWithValue("@dostawa", dostawa);
                cmd.Parameters.AddWithValue("@platnosc_typ_id", platnosc_typ_id);
                cmd.Parameters.AddWithValue("@data_pla", data_pla);
                cmd.Parameters.AddWithValue("@brutto", brutto);
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                cmd.Parameters.AddWithValue("@kontrahent_nazwa", kontrahent_nazwa);
                cmd.Parameters.AddWithValue("@kontrahent_adres", kontrahent_adres);
                cmd.Parameters.AddWithValue("@kontrahent_nip", kontrahent_nip);
                cmd.Parameters.AddWithValue("@kontrahent_pesel", kontrahent_pesel);
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);

                // When the collection is null or empty the @DokPoz parameter is not added at all,
                // so the procedure runs without it rather than with an empty table.
                if (DokPoz != null && DokPoz.Count > 0)
                {
                    var dDokPoz = cmd.Parameters.AddWithValue("@DokPoz", DokPoz);
                    // TypeName must name the user-defined table type exactly as it exists on the
                    // server, and Structured tells SqlClient to send the value as a table-valued
                    // parameter.
                    dDokPoz.TypeName = "dbo.dDokPoz";
                    dDokPoz.SqlDbType = SqlDbType.Structured;
                }

                if (DokPlat != null && DokPlat.Count > 0)
                {
                    var dokPlat = cmd.Parameters.AddWithValue("@DokPlat", DokPlat);
                    dokPlat.TypeName = "dbo.dDokPlat";
                    dokPlat.SqlDbType = SqlDbType.Structured;
                }

                // Output-only parameters start without a value; @info is sized to 250 characters,
                // so that is the longest message the procedure can hand back.
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // Output parameter values are only filled in once the reader is closed, so the
                // reader is opened, advanced once and closed purely to finish the call; any rows
                // the procedure returns are ignored.
                using (SqlDataReader readcmd = cmd.ExecuteReader())
                {
                    readcmd.Read();
                    readcmd.Close();
                }

                // The casts assume the procedure set every output; a NULL in any of them arrives
                // as DBNull and the cast throws InvalidCastException before the later ref
                // arguments are assigned.
                dokzad_id = (long)cmd.Parameters["@dokzad_id"].Value;
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;

            }
        }

        /// <summary>
        /// Passes the id, symbol, date, mode and user data to pDokZad_del and returns only the
        /// procedure's status code and message; nothing else is read back.
        /// </summary>
        public static void pDokZad_del(RalberiaSQLConnection connection, SqlTransaction transakcja
            , long dokzad_id
            , string symbol
            , DateTime data_dok
            , short tryb
            , long usr_id
            , string usr_del

            , ref Int16 blad
            , ref string info
            )
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZad_del";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@dokzad_id", dokzad_id);
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@data_dok", data_dok);
                cmd.Parameters.AddWithValue("@tryb", tryb);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_del", usr_del);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // Closing the reader completes the call so that @blad and @info can be read below.
                using (SqlDataReader readcmd = cmd.ExecuteReader())
                {
                    readcmd.Read();
                    readcmd.Close();
                }

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Passes a mode and a set of rows of type dbo.dDane to pDokZad_close and reports its
        /// status through blad and info.
        /// </summary>
        public static void pDokZad_close(RalberiaSQLConnection connection, SqlTransaction transakcja

            , short tryb
            , Typy.DDane DokNag
            , long usr_id
            , string usr_ins

            , ref Int16 blad
            , ref string info
            )
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                // Raises the wait to 300 seconds, ten times SqlCommand's default of 30, since this
                // procedure may work through many rows in one call; a longer run throws a timeout
                // SqlException.
                cmd.CommandTimeout = 300;

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZad_close";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@tryb", tryb);

                // A null or empty DokNag leaves @DokNag out of the call entirely.
                if (DokNag != null && DokNag.Count > 0)
                {
                    var dDane = cmd.Parameters.AddWithValue("@DokNag", DokNag);
                    dDane.TypeName = "dbo.dDane";
                    dDane.SqlDbType = SqlDbType.Structured;
                }

                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader readcmd = cmd.ExecuteReader())
                {
                    readcmd.Read();
                    readcmd.Close();
                }

                // Read only after the reader was closed above; a NULL in either output makes the
                // cast throw.
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;

            }
        }

        /// <summary>
        /// Same parameter set and 300-second timeout as pDokZad_close, but calls
        /// pDokZad_close_undo.
        /// </summary>
        public static void pDokZad_close_undo(RalberiaSQLConnection connection, SqlTransaction transakcja

            , short tryb
            , Typy.DDane DokNag
            , long usr_id
            , string usr_ins


            , ref Int16 blad
            , ref string info
            )
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandTimeout = 300;

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZad_close_undo";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@tryb", tryb);

                if (DokNag != null && DokNag.Count > 0)
                {
                    var dDane = cmd.Parameters.AddWithValue("@DokNag", DokNag);
                    dDane.TypeName = "dbo.dDane";
                    dDane.SqlDbType = SqlDbType.Structured;
                }

                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader readcmd = cmd.ExecuteReader())
                {
                    readcmd.Read();
                    readcmd.Close();
                }

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Calls pDokZad_end with a mode, rows of dbo.dDane, a date and a user id, returning the
        /// first result set as a table together with the status code and message.
        /// </summary>
        public static DataTable pDokZad_end(RalberiaSQLConnection connection, SqlTransaction transakcja
            , short tryb
            , Typy.DDane DokNag
            , DateTime data
            , long usr_id

            , ref Int16 blad
            , ref string info
            )
        {
            // Created before the command so the method always returns a table, empty when the
            // procedure yields no rows.
            var dt = new DataTable();
            
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZad_end";
                cmd.Transaction = transakcja;

                // This call keeps SqlCommand's default timeout, unlike the close methods.
                cmd.Parameters.AddWithValue("@tryb", tryb);

                if (DokNag != null && DokNag.Count > 0)
                {
                    var dDane = cmd.Parameters.AddWithValue("@DokNag", DokNag);
                    dDane.TypeName = "dbo.dDane";
                    dDane.SqlDbType = SqlDbType.Structured;
                }

                cmd.Parameters.AddWithValue("@data", data);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // Fill reads every result set to the end, which also makes the output parameters
                // available afterwards; only the first result set lands in dt.
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(dt);
                }
                
                // An exception thrown by Fill skips these lines, leaving blad and info as the
                // caller set them.
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }

            return dt;
        }

        /// <summary>
        /// Same pattern as pDokZad_end without the date argument, calling pDokZad_end_undo.
        /// </summary>
        public static DataTable pDokZad_end_undo(RalberiaSQLConnection connection, SqlTransaction transakcja
            , short tryb
            , Typy.DDane DokNag
            , long usr_id

            , ref Int16 blad
            , ref string info
            )
        {
            var dt = new DataTable();
            
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZad_end_undo";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@tryb", tryb);

                if (DokNag != null && DokNag.Count > 0)
                {
                    var dDane = cmd.Parameters.AddWithValue("@DokNag", DokNag);
                    dDane.TypeName = "dbo.dDane";
                    dDane.SqlDbType = SqlDbType.Structured;
                }

                cmd.Parameters.AddWithValue("@usr_id", usr_id);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(dt);
                }

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }

            return dt;
        }


        /// <summary>
        /// Runs the filtering query pDokZad_lst and returns its first result set; each nullable
        /// filter left empty is sent as NULL, while the long ids, towar and opis are always sent as
        /// given.
        /// </summary>
        public static DataTable pDokZad_lst(RalberiaSQLConnection connection, SqlTransaction transakcja
            , long dokzad_id
            , long usr_id
            , long kontrahent_id
            , long rodzaj_id
            , DateTime? data_dok_od
            , DateTime? data_dok_do
            , DateTime? data_kon_od
            , DateTime? data_kon_do
            , DateTime? data_zak_od
            , DateTime? data_zak_do
            , DateTime? data_pla_od
            , DateTime? data_pla_do
            , long towar_id
            , string towar
            , bool? czy_rozliczone
            , string opis
            )
        {
            var dt = new DataTable();
            
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZad_lst";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@dokzad_id", dokzad_id);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                // Each nullable date follows the same rule, for example data_dok_od = null sends
                // NULL for @data_dok_od, while a value sends that date.
                if (data_dok_od.HasValue)
                {
                    cmd.Parameters.AddWithValue("@data_dok_od", data_dok_od);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@data_dok_od", DBNull.Value);
                }
                if (data_dok_do.HasValue)
                {
                    cmd.Parameters.AddWithValue("@data_dok_do", data_dok_do);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@data_dok_do", DBNull.Value);
                }
                if (data_kon_od.HasValue)
                {
                    cmd.Parameters.AddWithValue("@data_kon_od", data_kon_od);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@data_kon_od", DBNull.Value);
                }
                if (data_kon_do.HasValue)
                {
                    cmd.Parameters.AddWithValue("@data_kon_do", data_kon_do);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@data_kon_do", DBNull.Value);
                }
                if (data_zak_od.HasValue)
                {
                    cmd.Parameters.AddWithValue("@data_zak_od", data_zak_od);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@data_zak_od", DBNull.Value);
                }
                if (data_zak_do.HasValue)
                {
                    cmd.Parameters.AddWithValue("@data_zak_do", data_zak_do);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@data_zak_do", DBNull.Value);
                }
                if (data_pla_od.HasValue)
                {
                    cmd.Parameters.AddWithValue("@data_pla_od", data_pla_od);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@data_pla_od", DBNull.Value);
                }
                if (data_pla_do.HasValue)
                {
                    cmd.Parameters.AddWithValue("@data_pla_do", data_pla_do);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@data_pla_do", DBNull.Value);
                }
                // towar_id is always sent as a number, so a caller has no way to send NULL for it
                // through this method.
                cmd.Parameters.AddWithValue("@towar_id", towar_id);
                cmd.Parameters.AddWithValue("@towar", towar);
                // A null czy_rozliczone sends NULL; true or false are sent as a bit value.
                if (czy_rozliczone.HasValue)
                {
                    cmd.Parameters.AddWithValue("@czy_rozliczone", czy_rozliczone);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@czy_rozliczone", DBNull.Value);
                }
                cmd.Parameters.AddWithValue("@opis", opis);

                // No output parameters here, so dt is the only result.
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(dt);
                }
            }

            return dt;
        }

        /// <summary>
        /// Returns the rows pDokZad_lst_plat gives for one dokzad_id.
        /// </summary>
        public static DataTable pDokZad_lst_plat(RalberiaSQLConnection connection, SqlTransaction transakcja
            , long dokzad_id
               )
        {
            var dt = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZad_lst_plat";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@dokzad_id", dokzad_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(dt);
                }
            }

            return dt;
        }

        /// <summary>
        /// Despite its name, dokzad_id is a set of dbo.dDane rows, so one call can request
        /// positions for several keys at once.
        /// </summary>
        public static DataTable pDokZad_lst_poz(RalberiaSQLConnection connection, SqlTransaction transakcja
            , Typy.DDane dokzad_id
            )
        {
            var dt = new DataTable();
           
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZad_lst_poz";
                cmd.Transaction = transakcja;

                // With a null or empty set the parameter is omitted and the procedure runs with no
                // @dokzad_id argument.
                if (dokzad_id != null && dokzad_id.Count > 0)
                {
                    var dane = cmd.Parameters.AddWithValue("@dokzad_id", dokzad_id);
                    dane.TypeName = "dbo.dDane";
                    dane.SqlDbType = SqlDbType.Structured;
                }

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Returns the first result set of pDokZad_lst_sum for one dokzad_id.
        /// </summary>
        public static DataTable pDokZad_lst_sum(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokzad_id)
        {
            var dt = new DataTable();
            
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZad_lst_sum";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@dokzad_id", dokzad_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Calls pDokZadDokZlc with a mode, one dokzad_id and optionally a set of dbo.dDane rows,
        /// returning the procedure's first result set together with its status code and message.
        /// </summary>
        public static DataTable pDokZadDokZlc(RalberiaSQLConnection connection, SqlTransaction transakcja
            , Int16 tryb
            , long dokzad_id
            , Typy.DDane dDokZadPoz
            , long rodzaj_id
            , string usr_ins
            , long usr_id
            , ref Int16 blad
            , ref string info
            )
        {
            var dt = new DataTable();
            
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZadDokZlc";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@tryb", tryb);
                cmd.Parameters.AddWithValue("@dokzad_id", dokzad_id);
                // The row set is sent as @dDokZadPoz only when it has at least one row.
                if (dDokZadPoz != null && dDokZadPoz.Count > 0)
                {
                    var dane = cmd.Parameters.AddWithValue("@dDokZadPoz", dDokZadPoz);
                    dane.TypeName = "dbo.dDane";
                    dane.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(dt);
                }

                // Read after Fill has consumed all results; a NULL in either output makes the cast
                // throw.
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;


            }

            return dt;
        }

        /// <summary>
        /// Loads every result set of rDokZad into the caller's DataSet instead of returning a
        /// table, so the caller owns the DataSet and sees the rows added to it.
        /// </summary>
        public static void rDokZad(RalberiaSQLConnection connection, SqlTransaction transakcja

            , long dokzad_id
            , long usr_id
            
            , DataSet ds)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "rDokZad";
                cmd.Transaction = transakcja;
                
                cmd.Parameters.AddWithValue("@dokzad_id", dokzad_id);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    // The first four result sets are mapped by position to the tables naglowek,
                    // pozycje, podsumowanie and platnosc; any fifth or later set keeps the default
                    // name such as Table4.
                    adapter.TableMappings.Add("Table", "naglowek");
                    adapter.TableMappings.Add("Table1", "pozycje");
                    adapter.TableMappings.Add("Table2", "podsumowanie");
                    adapter.TableMappings.Add("Table3", "platnosc");
                    

                    // If ds already holds tables with these names, Fill adds the new rows to them
                    // rather than replacing them.
                    adapter.Fill(ds);
                }
            }
        }

    }
}
