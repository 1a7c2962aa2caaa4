/*
 * Wraps five stored procedures that return result sets. Each call builds named parameters on a
 * command from the caller's connection and copies the results into ADO.NET objects. The two
 * pTowarStan calls return a new DataTable. The two rTowarStan calls fill a DataSet supplied by the
 * caller under a fixed table name, and rTowarStan_lst_combo returns a new DataSet. A DDane
 * argument goes to the server as a table-valued parameter of type dbo.dDane, and only when it
 * holds rows.
 */
#pragma warning disable 1591

namespace SytaVo.SQL
{
    using ZenriBex;
    using SytaVo.SQL.Typy;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    
    
    /// <summary>
    /// There are no comments for TowarStan in the schema.
    /// </summary>
    internal class TowarStan
    {
        
        /// <summary>
        /// Returns the first result set of pTowarStan_lst for the given filters as a new DataTable,
        /// run in the caller's transaction; the date is the only optional filter.
        /// </summary>
        public static DataTable pTowarStan_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, System.Nullable<DateTime> data, long magazyn_id, long towar_id, short rodzaj, long rodzaj_id, long grupa_id, bool czy_zerowe)
        {
            DataTable dt = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowarStan_lst";
                command.Transaction = transakcja;
                // A null date is sent as DBNull.Value, because a parameter whose Value is null is
                // not passed as SQL NULL.
                if (data.HasValue)
                {
                    command.Parameters.AddWithValue("@data", data);
                }
                else
                {
                    command.Parameters.AddWithValue("@data", DBNull.Value);
                }
                command.Parameters.AddWithValue("@magazyn_id", magazyn_id);
                command.Parameters.AddWithValue("@towar_id", towar_id);
                command.Parameters.AddWithValue("@rodzaj", rodzaj);
                command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                command.Parameters.AddWithValue("@grupa_id", grupa_id);
                command.Parameters.AddWithValue("@czy_zerowe", czy_zerowe);
                using (SqlDataAdapter ada = new SqlDataAdapter(command))
                {
                    ada.Fill(dt);
                }
            }
            return dt;
        }
        
        /// <summary>
        /// Unlike pTowarStan_lst, the date here is required, and the call also sends usr_id and
        /// czy_partia; only the first result set is kept.
        /// </summary>
        public static DataTable pTowarStan_lst_dnia(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long usr_id, DateTime data, long towar_id, long magazyn_id, long rodzaj_id, long grupa_id, bool czy_zerowe, bool czy_partia)
        {
            DataTable dt = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowarStan_lst_dnia";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.AddWithValue("@data", data);
                command.Parameters.AddWithValue("@towar_id", towar_id);
                command.Parameters.AddWithValue("@magazyn_id", magazyn_id);
                command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                command.Parameters.AddWithValue("@grupa_id", grupa_id);
                command.Parameters.AddWithValue("@czy_zerowe", czy_zerowe);
                command.Parameters.AddWithValue("@czy_partia", czy_partia);
                using (SqlDataAdapter ada = new SqlDataAdapter(command))
                {
                    ada.Fill(dt);
                }
            }
            return dt;
        }
        
        /// <summary>
        /// Fills ds from rTowarStan. This command is given no transaction, so it can only run on a
        /// connection without a pending local transaction.
        /// </summary>
        public static void rTowarStan(ZenriBex.RalberiaSQLConnection connection, DateTime data, long magazyn_id, short typ_wdr, long usr_id, DDane dPartie, bool czy_stan_zero, DataSet ds)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "rTowarStan";
                command.Parameters.AddWithValue("@data", data);
                command.Parameters.AddWithValue("@magazyn_id", magazyn_id);
                command.Parameters.AddWithValue("@typ_wdr", typ_wdr);
                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.AddWithValue("@czy_stan_zero", czy_stan_zero);
                // The table-valued parameter is added only for a non-null list with rows;
                // otherwise @dPartia is left out and the procedure falls back to its own default
                // for it.
                if (((dPartie != null) 
                            && (dPartie.Count > 0)))
                {
                    SqlParameter param = command.Parameters.AddWithValue("@dPartia", dPartie);
                    // TypeName must name the server's table type, and Structured marks the value
                    // as a table-valued parameter.
                    param.TypeName = "dbo.dDane";
                    param.SqlDbType = SqlDbType.Structured;
                }
                using (SqlDataAdapter ada = new SqlDataAdapter(command))
                {
                    // The adapter names result sets Table, Table1 and so on, and only the first
                    // one is mapped. That result therefore lands in ds as magazyn, while later
                    // ones keep their default names; a magazyn table already in ds is merged into,
                    // not replaced.
                    ada.TableMappings.Add("Table", "magazyn");
                    ada.Fill(ds);
                }
            }
        }
        
        public static void rTowarStan_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, DDane dTowar, long rodzaj_id, long grupa_id, long magazyn_id, long zmiana_id, bool czy_stan, DataSet ds)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "rTowarStan_lst";
                command.Transaction = transakcja;
                if (((dTowar != null) 
                            && (dTowar.Count > 0)))
                {
                    SqlParameter param = command.Parameters.AddWithValue("@dTowar", dTowar);
                    param.TypeName = "dbo.dDane";
                    param.SqlDbType = SqlDbType.Structured;
                }
                command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                command.Parameters.AddWithValue("@grupa_id", grupa_id);
                command.Parameters.AddWithValue("@magazyn_id", magazyn_id);
                command.Parameters.AddWithValue("@zmiana_id", zmiana_id);
                command.Parameters.AddWithValue("@czy_stan", czy_stan);
                using (SqlDataAdapter ada = new SqlDataAdapter(command))
                {
                    // The first result set goes into ds as dane; further result sets keep the
                    // adapter's default names.
                    ada.TableMappings.Add("Table", "dane");
                    ada.Fill(ds);
                }
            }
        }
        
        /// <summary>
        /// Returns every result set of rTowarStan_lst_combo in a new DataSet. No mapping is set, so
        /// the tables carry the default names Table, Table1 and so on, and callers find them by
        /// those names or positions.
        /// </summary>
        public static DataSet rTowarStan_lst_combo(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja)
        {
            DataSet ds = new DataSet();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "rTowarStan_lst_combo";
                command.Transaction = transakcja;
                using (SqlDataAdapter ada = new SqlDataAdapter(command))
                {
                    ada.Fill(ds);
                }
            }
            return ds;
        }
    }
}
#pragma warning restore 1591
