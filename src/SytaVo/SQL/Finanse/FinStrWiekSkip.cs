/*
 * Runs two stored procedures for one kontrahent_id inside the caller's transaction: one changes
 * data and returns nothing, and the other lists rows as a DataTable.
 */
using System;
using System.Data; 
using System.Data.SqlClient;
using System.Windows.Forms;
using SytaVo.SQL;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL.Finanse
{
    internal class FinStrWiekSkip
    {
        // Ustawia okresy podobne do okresu biezacego dla kontrahenta
        public static void pFinStrWiekSkip(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 kontrahent_id)
        {
            // Nothing is read back: no status, no outputs and no rows, so failures show up only as
            // exceptions.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinStrWiekSkip";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                // The reader is opened only to run the procedure; the row fetched by Read is not
                // used.
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }                
            }
        }

        // Pobiera nieaktualne okresy dla kontrahenta
        public static DataTable pFinStrWiekSkip_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 kontrahent_id)
        {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinStrWiekSkip_lst";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                // Only the first result set ends up in dt.
                using (SqlDataAdapter da = new SqlDataAdapter(cmd)) da.Fill(dt);                
            }
            return dt;
        }
    }
}
