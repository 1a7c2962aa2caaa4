/*
 * Wraps two stored procedures that save and list vehicle cost entries on a connection and
 * transaction supplied by the caller. pSamEwdKoszty sends one cost record, returns its id through
 * the ref koszty_id argument, and reports the procedure's outcome through blad and info.
 * pSamEwdKoszty_lst returns the rows for a given cost, vehicle and period id as a new DataTable.
 * Neither method commits, rolls back or catches exceptions, so those steps stay with the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace SytaVo.SQL.Pojazdy
{
    class SamKoszt
    {
        /// <summary>
        /// procedura SQL: pSamEwdKoszty
        /// </summary>
        public static void pSamEwdKoszty(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja,
            ref long koszty_id, long pojazd_id, DateTime data, long okres_id, string dokument,
            long kontrahent_id, string kontrahent, string kontrahent_nip, decimal wartosc, string opis,
            string usr_ins, ref short blad, ref string info)
        {
            // The command is disposed when this block ends. koszty_id, blad and info change only
            // after the procedure has run without throwing.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pSamEwdKoszty";
                cmd.Transaction = transakcja;

                // InputOutput sends the caller's koszty_id in and lets the procedure overwrite it,
                // so the same argument carries the stored id back after a save.
                cmd.Parameters.AddWithValue("@koszty_id", koszty_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@pojazd_id", pojazd_id);
                cmd.Parameters.AddWithValue("@data", data);
                cmd.Parameters.AddWithValue("@okres_id", okres_id);
                cmd.Parameters.AddWithValue("@dokument", dokument);
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                cmd.Parameters.AddWithValue("@kontrahent", kontrahent);
                cmd.Parameters.AddWithValue("@kontrahent_nip", kontrahent_nip);
                cmd.Parameters.AddWithValue("@wartosc", wartosc);
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                // blad and info are output only, and info is limited to 250 characters by its
                // declared size.
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;

                using (SqlDataReader oReader = cmd.ExecuteReader())
                {
                    // At most one row is read and the rest are discarded. Output parameter values
                    // are set only after the reader closes, so the reads below must come after
                    // this block.
                    oReader.Read();
                    oReader.Close();
                }

                // Each cast needs the procedure to set its output. A DBNull value makes the cast
                // throw, and @koszty_id must come back as bigint to unbox to long.
                koszty_id = (long)cmd.Parameters["@koszty_id"].Value;
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;

            }
        }

        /// <summary>
        /// procedura SQL: pSamEwdKoszty_lst
        /// </summary>
        public static System.Data.DataTable pSamEwdKoszty_lst(ZenriBex.RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja,
            long koszty_id, long pojazd_id, long okres_id)
        {
            System.Data.DataTable tDataTable = new System.Data.DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pSamEwdKoszty_lst";
                cmd.Transaction = transakcja;

                // The three ids are passed exactly as given, and any filtering on them happens
                // inside the procedure.
                cmd.Parameters.AddWithValue("@koszty_id", koszty_id);
                cmd.Parameters.AddWithValue("@pojazd_id", pojazd_id);
                cmd.Parameters.AddWithValue("@okres_id", okres_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    // Fill loads only the first result set into the new table. An empty result
                    // gives a table with columns but no rows.
                    adapter.Fill(tDataTable);
                }
            }

            return (tDataTable);
        }

    }
}
