/*
 * Wraps the stored procedures behind financial reports as static calls that each build one
 * SqlCommand on the caller's RalberiaSQLConnection, bind parameters by name and run it. Most calls
 * take an SqlTransaction, so the caller can group several procedure calls and commit or roll them
 * back together; opening the connection and owning the transaction are left to the caller. The
 * modifying calls share one pattern: declare @blad as smallint and @info as varchar(250) outputs,
 * run the procedure through a reader that is closed before the outputs are read, then hand both
 * back through ref arguments so the caller can check the procedure's status. Listing, export and
 * report calls instead fill a DataTable or DataSet through SqlDataAdapter.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

using SytaVo.SQL.Typy;

namespace SytaVo.SQL.Finanse
{
    internal class FinRap
    {
        /// Funkcje wykonujące procedury zcentralizowane w połączeniu do wykonania raportu
                
        public static DataTable pFinRap_lst(RalberiaSQLConnection connection,Int64 finrap_id)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                DataTable dt = new DataTable();

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinRap_lst";
                cmd.Parameters.AddWithValue("@finrap_id", finrap_id);
                
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    // Fill opens the connection itself if it is closed and closes it again
                    // afterwards; when it is filling a DataTable, the rows come from the first
                    // result set.
                    da.Fill(dt);
                } 
                
                return dt;
            }
        }

        /// <summary>
        /// Saves a report header through pFinRap. finrap_id is both sent and read back, so after
        /// the call the caller's variable holds the id the procedure left in the parameter, while
        /// blad and info carry its status.
        /// </summary>
        public static void pFinRap(RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 finrap_id, string nazwa, Int64 plan_id, bool czy_robocze, DateTime? data_od, bool czy_okres_wdr, string naglowek, string etykieta0, string etykieta1, string etykieta2, string stopka,DateTime? data_rap, string opis, bool czy_grupa, string usr_ins, ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinRap";
                // InputOutput sends the current value to the procedure, and the value the
                // procedure leaves is copied back into finrap_id after execution. AddWithValue
                // infers bigint from Int64.
                cmd.Parameters.AddWithValue("@finrap_id", finrap_id).Direction = System.Data.ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@plan_id", plan_id);
                cmd.Parameters.AddWithValue("@czy_robocze", czy_robocze);
                // A parameter whose Value is null is not sent at all, so the procedure's default
                // would apply. DBNull.Value sends an explicit SQL NULL instead. For example,
                // data_od = null binds @data_od = NULL, and data_od = 2 Jan binds that date.
                if (data_od.HasValue) { cmd.Parameters.AddWithValue("@data_od", data_od); } else { cmd.Parameters.AddWithValue("@data_od", System.DBNull.Value); }
                cmd.Parameters.AddWithValue("@czy_okres_wdr", czy_okres_wdr);
                cmd.Parameters.AddWithValue("@naglowek", naglowek);
                cmd.Parameters.AddWithValue("@etykieta0", etykieta0);
                cmd.Parameters.AddWithValue("@etykieta1", etykieta1);
                cmd.Parameters.AddWithValue("@etykieta2", etykieta2);
                cmd.Parameters.AddWithValue("@stopka", stopka);
                if(data_rap.HasValue){cmd.Parameters.AddWithValue("@data_rap", data_rap); } else {cmd.Parameters.AddWithValue("@data_rap", System.DBNull.Value); }
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@czy_grupa", czy_grupa);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                
                // @blad and @info are output only. @info is declared with a size of 250, so the
                // returned text is limited to that many characters.
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                // Output parameter values are filled in only after the reader is closed. The
                // reader is therefore advanced once and closed before the outputs are read. Any
                // rows the procedure selects are discarded.
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                // The casts require the procedure to assign every output. A NULL output arrives as
                // DBNull.Value, and the cast would then throw InvalidCastException.
                finrap_id = (Int64)cmd.Parameters["@finrap_id"].Value;
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Deletes a report by id. nazwa and usr_nazwa are passed through unchanged, and only blad
        /// and info come back.
        /// </summary>
        public static void pFinRap_del(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 finrap_id, string nazwa, string usr_nazwa, ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinRap_del";
                cmd.Transaction = transakcja;
                
                cmd.Parameters.AddWithValue("@finrap_id", finrap_id);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Recalculates a report. finrap_poz_id, finrap_def_id and the date are sent together with
        /// finrap_id. None of these arguments can be null, so every parameter is always sent as a
        /// value.
        /// </summary>
        public static void pFinRap_przelicz(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 finrap_id, Int64 finrap_poz_id, Int64 finrap_def_id, DateTime data, string usr_akt, ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinRap_przelicz";
                // The timeout is 300 seconds, ten times the SqlCommand default of 30. This keeps a
                // long recalculation from being cancelled on the client side.
                cmd.CommandTimeout = 300;
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@finrap_id", finrap_id);
                cmd.Parameters.AddWithValue("@finrap_poz_id", finrap_poz_id);
                cmd.Parameters.AddWithValue("@finrap_def_id", finrap_def_id);
                cmd.Parameters.AddWithValue("@data", data);
                cmd.Parameters.AddWithValue("@usr_akt", usr_akt);
                
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Copies report finrap_id through pFinRapCopy. finrap_id_new works as an InputOutput
        /// parameter, like finrap_id in pFinRap, so the caller's variable receives whatever id the
        /// procedure leaves in it.
        /// </summary>
        public static void pFinRapCopy(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 finrap_id, ref Int64 finrap_id_new, string usr_ins, ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinRapCopy";
                cmd.Parameters.AddWithValue("@finrap_id", finrap_id);
                // The value passed in is sent as well as returned. The caller's starting value of
                // finrap_id_new therefore reaches the procedure too.
                cmd.Parameters.AddWithValue("@finrap_id_new", finrap_id_new).Direction = System.Data.ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                finrap_id_new = (Int64)cmd.Parameters["@finrap_id_new"].Value;
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Passes two report ids, put and get, to pFinRapGetBO along with the user name. The
        /// outcome is reported only through blad and info.
        /// </summary>
        public static void pFinRapGetBO(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 finrap_id_put, Int64 finrap_id_get, string usr_ins, ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinRapGetBO";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@finrap_id_put", finrap_id_put);
                cmd.Parameters.AddWithValue("@finrap_id_get", finrap_id_get);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Lists rows for one report inside the caller's transaction. Returning from within the
        /// using blocks still disposes both the adapter and the command.
        /// </summary>
        public static DataTable pFinRapGetBO_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 finrap_id)
        {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinRapGetBO_lst";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@finrap_id", finrap_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(dt);
                    return dt;
                }
            }
        }

        /// <summary>
        /// Runs the export procedure and loads each result set it returns into its own table of a
        /// new DataSet. The adapter's default mapping names these tables Table, Table1 and so on.
        /// </summary>
        public static DataSet pFinRapXMLExport(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 finrap_id, ref Int16 blad, ref string info)
        {
            DataSet ds = new DataSet();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinRapXMLExport";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@finrap_id", finrap_id);
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    // Fill reads every result set and closes its reader when done, so the output
                    // parameters are already populated on the next lines.
                    da.Fill(ds);
                }

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;

            }
            return ds;
        }

        /// <summary>
        /// Imports report data for finrap_id. The rows are sent as up to two table-valued
        /// parameters built from the DFinRapPoz and DFinRapPozDef collections, and the status comes
        /// back through blad and info.
        /// </summary>
        public static void pFinRapXMLImport(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 finrap_id, string usr_ins, DFinRapPoz dFinRapPoz, DFinRapPozDef dFinRapPozDef, ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinRapXMLImport";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@finrap_id", finrap_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                // A table-valued parameter is added only when its collection is non-null and has
                // at least one item. Otherwise @dFinRapPoz is left out of the call entirely, and
                // the procedure's own default for it applies.
                if (dFinRapPoz != null && dFinRapPoz.Count > 0)
                {
                    SqlParameter parametr = cmd.Parameters.AddWithValue("@dFinRapPoz", dFinRapPoz);
                    // TypeName must match the user-defined table type on the server. Setting
                    // SqlDbType to Structured makes SqlClient send the collection as rows of that
                    // type rather than as a scalar value.
                    parametr.TypeName = ("dbo.dFinRapPoz");
                    parametr.SqlDbType = SqlDbType.Structured;
                }
                // Same rule as above: the parameter is omitted when the collection is null or
                // empty.
                if (dFinRapPozDef != null && dFinRapPozDef.Count > 0)
                {
                    SqlParameter parametr = cmd.Parameters.AddWithValue("@dFinRapPozDef", dFinRapPozDef);
                    parametr.TypeName = ("dbo.dFinRapPozDef");
                    parametr.SqlDbType = SqlDbType.Structured;
                }
                
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Loads the report's data into the DataSet the caller supplies, inside the caller's
        /// transaction. Nothing is returned, and no status outputs are declared.
        /// </summary>
        public static void rFinRap(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 finrap_id, DataSet ds)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "rFinRap";
                cmd.Parameters.AddWithValue("@finrap_id", finrap_id);
                
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    // Maps the first result set, which the adapter names "Table", to a table
                    // called "dane". Any further result sets keep default names such as "Table1".
                    // If ds already holds a "dane" table, Fill adds rows to it instead of creating
                    // a new one.
                    da.TableMappings.Add("Table", "dane");
                    da.Fill(ds);
                }

            }
        }
    }
}
