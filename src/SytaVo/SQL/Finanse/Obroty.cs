/*
 * Runs the Obroty stored procedures for a plan and returns either a flat listing in a DataTable or
 * report data in a DataSet. Every method joins the caller's SqlTransaction, binds its arguments by
 * name and fills the result through SqlDataAdapter. The table or set is created outside the
 * command's using block and stays usable after the command is disposed. Timeouts differ: 300
 * seconds for the poziom listing, 3600 for the two reports, and the 30-second default for the
 * per-position list.
 */
using System.Data;
using System.Data.SqlClient;
using ZenriBex;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL.Finanse
{
    class Obroty
    {
        /// <summary>
        /// Lists rows from pFinObroty_lst for a plan at a given poziom, with czy_robocze passed
        /// through as a bit.
        /// </summary>
        public static DataTable pFinObroty_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long plan_id, short poziom, bool czy_robocze)
        {
            DataTable tabela = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                // Allows 300 seconds instead of the 30-second default before the client gives up
                // with a timeout SqlException.
                cmd.CommandTimeout = 300;

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinObroty_lst";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@plan_id", plan_id);
                cmd.Parameters.AddWithValue("@poziom", poziom);
                cmd.Parameters.AddWithValue("@czy_robocze", czy_robocze);

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd))
                {
                    dataAdapter.Fill(tabela);
                }
            }
            return tabela;
        }

        /// <summary>
        /// Fetches per-position rows for a plan, with the czy_waluta and waluta_id switches and an
        /// optional dFinKonto table parameter.
        /// </summary>
        public static DataTable pFinObroty_lst_poz(RalberiaSQLConnection connection, SqlTransaction transakcja, long plan_id, bool czy_robocze, DFinKonto dFinKonto, bool czy_bo_in_suma, bool czy_waluta, long waluta_id)
        {
            DataTable tabela = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinObroty_lst_poz";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@plan_id", plan_id);
                cmd.Parameters.AddWithValue("@czy_robocze", czy_robocze);
                cmd.Parameters.AddWithValue("@czy_waluta", czy_waluta);
                cmd.Parameters.AddWithValue("@waluta_id", waluta_id);

                // The table-valued parameter is added only when it has rows, so with null or an
                // empty set the procedure receives no @dFinKonto at all.
                if (dFinKonto != null && dFinKonto.Count > 0)
                {
                    var dFinKontoSql = cmd.Parameters.AddWithValue("@dFinKonto", dFinKonto);
                    dFinKontoSql.TypeName = "dbo.dFinKonto";
                    dFinKontoSql.SqlDbType = SqlDbType.Structured;
                }

                // Stored procedure parameters are bound by name, so adding @czy_bo_in_suma after
                // the optional table parameter shifts nothing.
                cmd.Parameters.AddWithValue("@czy_bo_in_suma", czy_bo_in_suma);

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd))
                {
                    dataAdapter.Fill(tabela);
                }
            }
            return tabela;
        }

        /// <summary>
        /// Each result set from rFinObroty becomes its own table in the DataSet, named Table,
        /// Table1 and so on, in the order the procedure returns them.
        /// </summary>
        public static DataSet rFinObroty(RalberiaSQLConnection connection, SqlTransaction transakcja, long plan_id, int poziom, long okres_id_od, long okres_id_do, bool czy_bo_in_suma, bool czy_pomin_obnar_zero, bool czy_pomin_saldo_zero, bool czy_wdr_waluta, bool czy_wdr_bo, bool czy_wdr_bz, bool czy_suma_psald, string konto_od, string konto_do, bool czy_robocze)
        {
            DataSet ds = new DataSet();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = CommandType.StoredProcedure;
                // The call fails with a timeout SqlException only after 3600 seconds, rather than
                // the default 30.
                cmd.CommandTimeout = 3600;
                cmd.CommandText = "rFinObroty";

                cmd.Parameters.AddWithValue("@plan_id", plan_id);
                // poziom is an int here and is sent as int, while pFinObroty_lst sends a short as
                // smallint.
                cmd.Parameters.AddWithValue("@poziom", poziom);
                cmd.Parameters.AddWithValue("@okres_id_od", okres_id_od);
                cmd.Parameters.AddWithValue("@okres_id_do", okres_id_do);
                cmd.Parameters.AddWithValue("@czy_bo_in_suma", czy_bo_in_suma);
                cmd.Parameters.AddWithValue("@czy_pomin_obnar_zero", czy_pomin_obnar_zero);
                cmd.Parameters.AddWithValue("@czy_pomin_saldo_zero", czy_pomin_saldo_zero);
                cmd.Parameters.AddWithValue("@czy_wdr_waluta", czy_wdr_waluta);
                cmd.Parameters.AddWithValue("@czy_wdr_bo", czy_wdr_bo);
                cmd.Parameters.AddWithValue("@czy_wdr_bz", czy_wdr_bz);
                cmd.Parameters.AddWithValue("@czy_suma_psald", czy_suma_psald);
                cmd.Parameters.AddWithValue("@konto_od", konto_od);
                cmd.Parameters.AddWithValue("@konto_do", konto_do);
                cmd.Parameters.AddWithValue("@czy_robocze", czy_robocze);

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd))
                {
                    dataAdapter.Fill(ds);
                }
            }
            return ds;
        }

        /// <summary>
        /// Same pattern as rFinObroty for rFinObrotyWaluta, with czy_dok_bz_pomin in place of the
        /// bo, bz and psald switches and the same one-hour timeout.
        /// </summary>
        public static DataSet rFinObrotyWaluta(RalberiaSQLConnection connection, SqlTransaction transakcja, long plan_id, int poziom, bool czy_robocze, long okres_id_od, long okres_id_do, bool czy_bo_in_suma, bool czy_pomin_obnar_zero, bool czy_dok_bz_pomin, bool czy_wdr_waluta, string konto_od, string konto_do, bool czy_pomin_saldo_zero)
        {
            DataSet ds = new DataSet();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = 3600;
                cmd.CommandText = "rFinObrotyWaluta";

                cmd.Parameters.AddWithValue("@plan_id", plan_id);
                cmd.Parameters.AddWithValue("@poziom", poziom);
                cmd.Parameters.AddWithValue("@czy_robocze", czy_robocze);
                cmd.Parameters.AddWithValue("@okres_id_od", okres_id_od);
                cmd.Parameters.AddWithValue("@okres_id_do", okres_id_do);
                cmd.Parameters.AddWithValue("@czy_bo_in_suma", czy_bo_in_suma);
                cmd.Parameters.AddWithValue("@czy_pomin_obnar_zero", czy_pomin_obnar_zero);
                cmd.Parameters.AddWithValue("@czy_dok_bz_pomin", czy_dok_bz_pomin);
                cmd.Parameters.AddWithValue("@czy_wdr_waluta", czy_wdr_waluta);
                cmd.Parameters.AddWithValue("@konto_od", konto_od);
                cmd.Parameters.AddWithValue("@konto_do", konto_do);
                cmd.Parameters.AddWithValue("@czy_pomin_saldo_zero", czy_pomin_saldo_zero);

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd))
                {
                    dataAdapter.Fill(ds);
                }
            }
            return ds;
        }
    }
}
