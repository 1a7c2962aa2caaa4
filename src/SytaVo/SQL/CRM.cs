/*
 * Wraps four stored procedures that save, delete, list and report CRM entries. Each method builds
 * a SqlCommand on the given connection, puts it in the caller's transaction and executes it once.
 * The save and delete calls return the procedure's status code and message through the ref
 * arguments blad and info, and saving also returns the row key in crm_id. The two list calls
 * return the procedure's result set as a new DataTable. No state is kept between calls, so they
 * can run in any order, and committing or rolling back transakcja is left to the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using ZenriBex;

namespace SytaVo.SQL
{
    class CRM
    {
        #region CRM

        /// <summary>
        /// Saves one entry through pKontrahentCRM, then copies back the key, status code and
        /// message that the procedure sets. Every scalar argument is sent as given, except
        /// data_next, which becomes SQL NULL when it has no value.
        /// </summary>
        public static void pKontrahentCRM(RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 crm_id, Int64 crm_id_nad, Int64 stan_id, Int64 kontrahent_id, Int64 kontakt_id, String kontakt, DateTime data, Int64 typ_id, Int64 rodzaj_id, String opis, Int64 waga_id, Boolean czy_monit, DateTime? data_next, Int64 usr_id_get, Boolean czy_usr_get, String usr_ins, ref Int16 blad, ref String info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKontrahentCRM";
                // SqlCommand will not execute on a connection with a pending local transaction
                // unless this is set, so the caller's transaction must be passed through. A null
                // transakcja runs the call outside any transaction.
                cmd.Transaction = transakcja;
                // crm_id travels both ways: the caller's value is sent in, and whatever the
                // procedure writes to @crm_id replaces the caller's variable after execution.
                cmd.Parameters.AddWithValue("@crm_id", crm_id).Direction = System.Data.ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@crm_id_nad", crm_id_nad);
                cmd.Parameters.AddWithValue("@stan_id", stan_id);
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                cmd.Parameters.AddWithValue("@kontakt_id", kontakt_id);
                cmd.Parameters.AddWithValue("@kontakt", kontakt);
                cmd.Parameters.AddWithValue("@data", data);
                cmd.Parameters.AddWithValue("@typ_id", typ_id);
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@waga_id", waga_id);
                cmd.Parameters.AddWithValue("@czy_monit", czy_monit);
                // When data_next has no value it is sent as DBNull, so the procedure receives SQL
                // NULL. For example, data_next = null sends @data_next = NULL, while a date sends
                // that DateTime.
                if (data_next.HasValue)
                {
                    cmd.Parameters.AddWithValue("@data_next", data_next);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@data_next", DBNull.Value);
                }
                cmd.Parameters.AddWithValue("@usr_id_get", usr_id_get);
                cmd.Parameters.AddWithValue("@czy_usr_get", czy_usr_get);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                // The output-only parameters are declared with explicit types because they have no
                // input value to infer a type from. @info can hold at most 250 characters of the
                // procedure's message.
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                // Output parameter values are filled in only after the reader is closed, so Read
                // and Close must finish before the parameters are read below. Any row the
                // procedure returns is discarded.
                using (SqlDataReader Reader = cmd.ExecuteReader())
                {
                    Reader.Read();
                    Reader.Close();
                }
                // The casts expect the procedure to set all three outputs; a NULL arrives as
                // DBNull and the cast throws InvalidCastException. The outputs are copied in this
                // order, so if the @blad cast fails, crm_id has already been updated.
                crm_id = (Int64)cmd.Parameters["@crm_id"].Value;
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Deletes the entry with key crm_id through pKontrahentCRM_del. It returns only the
        /// procedure's status code and message in blad and info, read after the reader is closed as
        /// in the save call.
        /// </summary>
        public static void pKontrahentCRM_del(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 crm_id, ref Int16 blad, ref String info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKontrahentCRM_del";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@crm_id", crm_id);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader Reader = cmd.ExecuteReader())
                {
                    Reader.Read();
                    Reader.Close();
                }
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Lists entries through pKontrahentCRM_lst and returns them in a new DataTable. The
        /// nullable arguments and the two lists act as optional inputs: an absent one is sent as
        /// NULL or left out. All other arguments are always sent as given.
        /// </summary>
        public static DataTable pKontrahentCRM_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 crm_id, Int64 kontrahent_id, Boolean czy_ostatni, Boolean? czy_przypomnienie, DateTime? data_od, DateTime? data_do, Int32 waga, Int32 stan, Typy.DDane dTyp, Typy.DDane dRodzaj, Int64 grupa_id, Int64 usr_id, Int64 usr_id_get)
        {
            DataTable table = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKontrahentCRM_lst";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@crm_id", crm_id);
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                cmd.Parameters.AddWithValue("@czy_ostatni", czy_ostatni);
                // Each nullable argument follows the same rule: with a value it is sent as is,
                // without one it is sent as DBNull. For example, data_od = null with data_do set
                // to a date sends NULL for @data_od and that date for @data_do.
                if (czy_przypomnienie.HasValue)
                {
                    cmd.Parameters.AddWithValue("@czy_przypomnienie", czy_przypomnienie);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@czy_przypomnienie", DBNull.Value);
                }
                if (data_od.HasValue)
                {
                    cmd.Parameters.AddWithValue("@data_od", data_od);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@data_od", DBNull.Value);
                }
                if (data_do.HasValue)
                {
                    cmd.Parameters.AddWithValue("@data_do", data_do);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@data_do", DBNull.Value);
                }
                cmd.Parameters.AddWithValue("@waga", waga);
                cmd.Parameters.AddWithValue("@stan", stan);
                // The lists are sent as table-valued parameters of the database type dbo.dDane,
                // which requires both TypeName and Structured. A null or empty list is not added
                // at all. For example, dTyp with 0 items and dRodzaj with 2 items sends only
                // @dRodzaj.
                if (dTyp != null && dTyp.Count > 0)
                {
                    SqlParameter prmdTyp = cmd.Parameters.AddWithValue("@dTyp", dTyp);
                    prmdTyp.TypeName = "dbo.dDane";
                    prmdTyp.SqlDbType = SqlDbType.Structured;
                }
                if (dRodzaj != null && dRodzaj.Count > 0)
                {
                    SqlParameter prmdRodzaj = cmd.Parameters.AddWithValue("@dRodzaj", dRodzaj);
                    prmdRodzaj.TypeName = "dbo.dDane";
                    prmdRodzaj.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.AddWithValue("@grupa_id", grupa_id);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_id_get", usr_id_get);

                // Fill executes the command and loads the first result set into table. If the
                // procedure returns no rows, the caller gets an empty table, not null.
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(table);
                }
            }

            return table;
        }

        /// <summary>
        /// Runs the report procedure rKontrahentCRM_adres with the lists dCRM and dPola and returns
        /// its result set as a new DataTable. Both lists follow the same rule as in the list call:
        /// each is sent as dbo.dDane only when it is non-null and has at least one item.
        /// </summary>
        public static DataTable rKontrahentCRM_adres(RalberiaSQLConnection connection, SqlTransaction transakcja, Typy.DDane dCRM, Typy.DDane dPola)
        {
            DataTable table = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "rKontrahentCRM_adres";
                cmd.Transaction = transakcja;
                if (dCRM != null && dCRM.Count > 0)
                {
                    SqlParameter prmdCRM = cmd.Parameters.AddWithValue("@dCRM", dCRM);
                    prmdCRM.TypeName = "dbo.dDane";
                    prmdCRM.SqlDbType = SqlDbType.Structured;
                }
                if (dPola != null && dPola.Count > 0)
                {
                    SqlParameter prmdPola = cmd.Parameters.AddWithValue("@dPola", dPola);
                    prmdPola.TypeName = "dbo.dDane";
                    prmdPola.SqlDbType = SqlDbType.Structured;
                }

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(table);
                }
            }

            return table;
        }

        #endregion
    }
}
