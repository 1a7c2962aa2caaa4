/*
 * Maintains per-contractor price entries for goods through stored procedures for saving, deleting
 * and listing. Each method prepares a command on the caller's connection, joins the caller's
 * transaction and reads back output parameters once the procedure has run. The save sends optional
 * validity dates, turning a missing date into SQL NULL, and returns the entry key together with
 * the blad/info status pair; the delete returns only that pair, and the list returns a DataTable.
 */
using SytaVo;
using System;
using System.Data;
using System.Data.SqlClient;

using ZenriBex;

using System.Windows.Forms;


namespace SytaVo.SQL.Kontrahenci
{
    class Cennik
    {
        /// <summary>
        /// Stores one price entry for the given contractor and goods item: symbol, the two decimal
        /// prices cenan and cenab, an optional period okres_od to okres_do, and usr_ins. cennik_id
        /// is sent and then replaced by the value the procedure writes back.
        /// </summary>
        public static void pKontrahentCennik(
        RalberiaSQLConnection connection
          , SqlTransaction transakcja
        , ref System.Int64 cennik_id
        , System.Int64 kontrahent_id
        , System.Int64 towar_id
        , System.String symbol
        , System.Decimal cenan
        , System.Decimal cenab
        , System.DateTime? okres_od
        , System.DateTime? okres_do
        , System.String usr_ins
        , ref System.Int16 blad
        , ref System.String info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pKontrahentCennik";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@cennik_id", cennik_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                command.Parameters.AddWithValue("@towar_id", towar_id);
                command.Parameters.AddWithValue("@symbol", symbol);
                // Decimal values are sent as decimal with precision and scale inferred from the
                // value passed.
                command.Parameters.AddWithValue("@cenan", cenan);
                command.Parameters.AddWithValue("@cenab", cenab);
                // A nullable with no value would box to null, which SqlClient treats as a missing
                // parameter, so DBNull.Value is sent to pass an explicit NULL. A date that is
                // present boxes to a plain DateTime; for example okres_od = null with okres_do =
                // 31 Dec sends NULL and that date.
                if (okres_od.HasValue)
                {
                    command.Parameters.AddWithValue("@okres_od", okres_od);
                }
                else
                {
                    command.Parameters.AddWithValue("@okres_od", DBNull.Value);
                }
                // Same null-to-DBNull rule for the end of the period.
                if (okres_do.HasValue)
                {
                    command.Parameters.AddWithValue("@okres_do", okres_do);
                }
                else
                {
                    command.Parameters.AddWithValue("@okres_do", DBNull.Value);
                }
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                // The output string needs a declared size; 250 caps the message the procedure can
                // return.
                command.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                // Output parameters become readable only after the reader has been closed.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // Each of these casts throws if the procedure returns NULL for that output.
                cennik_id = (System.Int64)command.Parameters["@cennik_id"].Value;
                blad = (System.Int16)command.Parameters["@blad"].Value;
                info = (System.String)command.Parameters["@info"].Value;
                return;
            }
        }

        /// <summary>
        /// Deletes a price entry by its key alone, recording usr_del; no contractor or goods key is
        /// sent, and the only results are blad and info.
        /// </summary>
        public static void pKontrahentcennik_del(
        RalberiaSQLConnection connection
          , SqlTransaction transakcja
        , System.Int64 cennik_id
        , System.String usr_del
        , ref System.Int16 blad
        , ref System.String info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pKontrahentCennik_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@cennik_id", cennik_id);
                command.Parameters.AddWithValue("@usr_del", usr_del);
                command.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (System.Int16)command.Parameters["@blad"].Value;
                info = (System.String)command.Parameters["@info"].Value;
                return;
            }
        }

        /// <summary>
        /// Lists price entries filtered by cennik_id, kontrahent_id and towar_id; every filter is
        /// sent as a plain Int64, never as NULL.
        /// </summary>
        public static System.Data.DataTable pKontrahentCennik_lst(
        RalberiaSQLConnection connection
          , SqlTransaction transakcja
        , System.Int64 cennik_id
        , System.Int64 kontrahent_id
        , System.Int64 towar_id)
        {
            DataTable dataTable = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pKontrahentCennik_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@cennik_id", cennik_id);
                command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                command.Parameters.AddWithValue("@towar_id", towar_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    // The first result set returned by the procedure is loaded into the new table,
                    // which is empty when nothing matches.
                    adapter.Fill(dataTable);
                }
            }
            return dataTable;
        }
    }
}
