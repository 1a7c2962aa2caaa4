/*
 * Records and reports trips made by a vehicle, using three stored procedures on a shared
 * connection and transaction. pSamEwdPrzejazd saves one trip with its purpose, route, distance,
 * rate and value, and returns the trip id, a status code and a message. pSamEwdPrzejazd_lst
 * returns trips filtered by trip, vehicle and period as a new DataTable. rSamEwdPrzejazdy instead
 * fills a DataSet owned by the caller for one vehicle and period, so the result can sit beside
 * other tables already there.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace SytaVo.SQL.Pojazdy
{
    class SamPrzejazd
    {
        /// <summary>
        /// procedura SQL: pSamEwdPrzejazd
        /// </summary>
        public static void pSamEwdPrzejazd(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja,
            ref long przejazd_id, long pojazd_id, DateTime data, string cel, string trasa,
            short odleglosc, decimal stawka, decimal wartosc,
            string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pSamEwdPrzejazd";
                cmd.Transaction = transakcja;

                // The caller's przejazd_id goes in, and whatever the procedure writes back
                // replaces it after the call.
                cmd.Parameters.AddWithValue("@przejazd_id", przejazd_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@pojazd_id", pojazd_id);
                cmd.Parameters.AddWithValue("@data", data);
                cmd.Parameters.AddWithValue("@cel", cel);
                cmd.Parameters.AddWithValue("@trasa", trasa);
                // odleglosc is a short, so AddWithValue sends it as smallint and no distance above
                // 32767 can be passed.
                cmd.Parameters.AddWithValue("@odleglosc", odleglosc);
                cmd.Parameters.AddWithValue("@stawka", stawka);
                // wartosc is passed exactly as the caller gives it and is not worked out here from
                // odleglosc and stawka.
                cmd.Parameters.AddWithValue("@wartosc", wartosc);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;

                // Output parameter values arrive only after the reader closes, which is why the
                // reads below come after this block.
                using (SqlDataReader oReader = cmd.ExecuteReader())
                {
                    oReader.Read();
                    oReader.Close();
                }

                // The casts throw if an output comes back as DBNull. In that case none of the
                // later ref arguments are updated.
                przejazd_id = (long)cmd.Parameters["@przejazd_id"].Value;
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;

            }
        }

        /// <summary>
        /// procedura SQL: pSamEwdPrzejazd_lst
        /// </summary>
        public static System.Data.DataTable pSamEwdPrzejazd_lst(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja,
            long przejazd_id, long pojazd_id, long okres_id)
        {
            System.Data.DataTable tDataTable = new System.Data.DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pSamEwdPrzejazd_lst";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@przejazd_id", przejazd_id);
                cmd.Parameters.AddWithValue("@pojazd_id", pojazd_id);
                cmd.Parameters.AddWithValue("@okres_id", okres_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    // Fill puts the first result set into the fresh table.
                    adapter.Fill(tDataTable);
                }
            }

            return (tDataTable);
        }


        /// <summary>
        /// procedura SQL: rSamEwdPrzejazdy
        /// </summary>
        public static void rSamEwdPrzejazdy(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja,
            long pojazd_id, long okres_id, DataSet ds)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "rSamEwdPrzejazdy";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@pojazd_id", pojazd_id);
                cmd.Parameters.AddWithValue("@okres_id", okres_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    // The mapping renames the first result set from its default name "Table" to
                    // "przejazdy", so its rows land in ds under that name. Any extra result sets
                    // keep default names such as "Table1".
                    adapter.TableMappings.Add("Table", "przejazdy");
                    // If ds already has a "przejazdy" table, Fill adds rows to it rather than
                    // replacing it, matching on its primary key if one is set. Repeated calls
                    // therefore accumulate rows unless the caller clears the table first.
                    adapter.Fill(ds);
                }

            }
        }


    }
}
