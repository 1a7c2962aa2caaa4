/*
 * Runs rTowarStrWiekZapas with a user id, a date and, when it has rows, a dbo.dDaneDod table of
 * ids. The result is loaded into the caller's DataSet as table str_wiek_zapas. The command sets no
 * transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL
{
    /// <summary>
    /// TowarStrWiek.
    /// </summary>
    class TowarStrWiek
    {
        /// <summary>
        /// Wywołanie procedury składowanej rTowarStrWiekZapas.
        /// Towar - struktura wiekowa zapasu.
        /// </summary>
        /// <param name="connection">Połączenie do bazy danych</param>
        /// <param name="usr_id">Id użytkownika</param>
        /// <param name="data">Data</param>
        /// <param name="dTowar">Tablica z Id towarów - raporty wielostanowiskowe</param>
        public static void rTowarStrWiekZapas(RalberiaSQLConnection connection, Int64 usr_id, System.DateTime data, Typy.DDaneDod dTowar, DataSet ds)
        {
            using (SqlCommand mySqlCommand = connection.CreateCommand())
            {
                mySqlCommand.CommandType = CommandType.StoredProcedure;
                mySqlCommand.CommandText = "rTowarStrWiekZapas";

                mySqlCommand.Parameters.AddWithValue("@usr_id", usr_id);

                mySqlCommand.Parameters.AddWithValue("@data", data);
                if(dTowar != null && dTowar.Count > 0)
                {
                SqlParameter mySqlPar = mySqlCommand.Parameters.AddWithValue("@dTowar", dTowar);
                mySqlPar.TypeName = "dbo.dDaneDod";
                mySqlPar.SqlDbType = System.Data.SqlDbType.Structured;
                }

                using (SqlDataAdapter adapter = new SqlDataAdapter(mySqlCommand))
                {
                    // Fill maps the first result set to str_wiek_zapas. If ds already holds that
                    // table, the rows are added to it, and any further result sets get the default
                    // names Table1 and onward.
                    adapter.TableMappings.Add("Table", "str_wiek_zapas");
                    adapter.Fill(ds);
                }
            }
        }
    }
}
