/*
 * Sets and reads a contractor's six type ids through two stored procedures on the caller's
 * connection and transaction. The write call sends one contractor key with six ids and reports
 * only the procedure's status through blad and info; it returns no key because the row is
 * addressed by kontrahent_id. The read call returns the stored values as a DataTable.
 */
using SytaVo;
using System;
using System.Data;
using System.Data.SqlClient;

using ZenriBex;

using System.Windows.Forms;


namespace SytaVo.SQL.Kontrahenci
{
    class TypKsi
    {
        /// <summary>
        /// Passes kontrahent_id and the six ids spr_typ_rej_id, spr_typ_id, spr_typ_ksi_id,
        /// zak_typ_rej_id, zak_typ_id and zak_typ_ksi_id as bigint inputs; all are required values,
        /// so none can be sent as NULL.
        /// </summary>
        public static void pKontrahentTypKsi(
        RalberiaSQLConnection connection
          , SqlTransaction transakcja
        , System.Int64 kontrahent_id
        , System.Int64 spr_typ_rej_id
        , System.Int64 spr_typ_id
        , System.Int64 spr_typ_ksi_id
        , System.Int64 zak_typ_rej_id
        , System.Int64 zak_typ_id
        , System.Int64 zak_typ_ksi_id
        , ref System.Int16 blad
        , ref System.String info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pKontrahentTypKsi";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                command.Parameters.AddWithValue("@spr_typ_rej_id", spr_typ_rej_id);
                command.Parameters.AddWithValue("@spr_typ_id", spr_typ_id);
                command.Parameters.AddWithValue("@spr_typ_ksi_id", spr_typ_ksi_id);
                command.Parameters.AddWithValue("@zak_typ_rej_id", zak_typ_rej_id);
                command.Parameters.AddWithValue("@zak_typ_id", zak_typ_id);
                command.Parameters.AddWithValue("@zak_typ_ksi_id", zak_typ_ksi_id);
                command.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                // The reader is closed before the outputs are read because SqlClient fills output
                // parameters only after that point.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // A NULL blad or info from the procedure makes these casts throw.
                blad = (System.Int16)command.Parameters["@blad"].Value;
                info = (System.String)command.Parameters["@info"].Value;
                return;
            }
        }

        /// <summary>
        /// Reads the stored type ids for one contractor; the table holds whatever the procedure's
        /// first result set returns, possibly no rows.
        /// </summary>
        public static System.Data.DataTable pKontrahentTypKsi_lst(
        RalberiaSQLConnection connection
          , SqlTransaction transakcja
        , System.Int64 kontrahent_id)
        {
            DataTable dataTable = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pKontrahentTypKsi_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(dataTable);
                }
            }
            return dataTable;
        }
    }
}
