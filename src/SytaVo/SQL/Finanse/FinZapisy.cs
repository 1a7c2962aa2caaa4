/*
 * Lists records through pFinZapisy_lst and fills two report tables through rFinZapisy and
 * rFinKartotekaKont. The list method turns optional filters into procedure parameters, sending SQL
 * NULL for each filter the caller leaves null, and returns one DataTable. The two report methods
 * take an optional DDane collection as a dbo.dDane table-valued parameter. Each fills a
 * caller-supplied DataSet under a fixed table name.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SytaVo.SQL.Typy;
using ZenriBex;

namespace SytaVo.SQL.Finanse
{
    internal class FinZapisy
    {
        /// <summary>
        /// Returns one table from pFinZapisy_lst for plan_id and the filters below. Each value is
        /// passed straight through, so how every bound is applied is decided by the procedure.
        /// </summary>
        public static DataTable pFinZapisy_lst(
            RalberiaSQLConnection connection, SqlTransaction transakcja,
            Int64 plan_id,
            DateTime? data_ksi_od,
            DateTime? data_ksi_do,
            DateTime? data_dok_od,
            DateTime? data_dok_do,
            DateTime? data_ope_od,
            DateTime? data_ope_do,
            String konto_od,
            String konto_do,
            Boolean czy_konto_wn,
            Boolean czy_konto_ma,
            Boolean czy_robocze,
            Boolean? czy_pozabilans,
            Decimal kwota_od,
            Decimal kwota_do)
        {
            DataTable dt = new DataTable();

            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFinZapisy_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@plan_id", plan_id);
                // A SqlParameter whose Value is null is not sent, and the procedure falls back to
                // its default. Each missing date is therefore bound to DBNull.Value to send an
                // explicit SQL NULL. A supplied date is bound as SQL datetime, which accepts years
                // from 1753 on, so DateTime.MinValue here would fail.
                if (data_ksi_od != null)
                { command.Parameters.AddWithValue("@data_ksi_od", data_ksi_od); }
                else { command.Parameters.AddWithValue("@data_ksi_od", DBNull.Value); }
                if (data_ksi_do != null)
                { command.Parameters.AddWithValue("@data_ksi_do", data_ksi_do); }
                else { command.Parameters.AddWithValue("@data_ksi_do", DBNull.Value); }
                if (data_dok_od != null)
                { command.Parameters.AddWithValue("@data_dok_od", data_dok_od); }
                else { command.Parameters.AddWithValue("@data_dok_od", DBNull.Value); }
                if (data_dok_do != null)
                { command.Parameters.AddWithValue("@data_dok_do", data_dok_do); }
                else { command.Parameters.AddWithValue("@data_dok_do", DBNull.Value); }
                if (data_ope_od != null)
                { command.Parameters.AddWithValue("@data_ope_od", data_ope_od); }
                else { command.Parameters.AddWithValue("@data_ope_od", DBNull.Value); }
                if (data_ope_do != null)
                { command.Parameters.AddWithValue("@data_ope_do", data_ope_do); }
                else { command.Parameters.AddWithValue("@data_ope_do", DBNull.Value); }
                // kwota_od and kwota_do are non-nullable, so an amount pair is always sent, even
                // when both are 0.
                command.Parameters.AddWithValue("@konto_od", konto_od);
                command.Parameters.AddWithValue("@konto_do", konto_do);
                command.Parameters.AddWithValue("@czy_konto_wn", czy_konto_wn);
                command.Parameters.AddWithValue("@czy_konto_ma", czy_konto_ma);
                command.Parameters.AddWithValue("@czy_robocze", czy_robocze);
                command.Parameters.AddWithValue("@kwota_od", kwota_od);
                command.Parameters.AddWithValue("@kwota_do", kwota_do);
                // czy_pozabilans has three states: true or false goes out as a bit, and null goes
                // out as SQL NULL by the same DBNull rule as the dates.
                if (czy_pozabilans != null)
                {
                    command.Parameters.AddWithValue("@czy_pozabilans", czy_pozabilans);
                }
                else
                {
                    command.Parameters.AddWithValue("@czy_pozabilans", DBNull.Value);
                }

                using (SqlDataAdapter oDataAdapter = new SqlDataAdapter(command))
                {
                    oDataAdapter.Fill(dt);
                }
            }

            return dt;
        }

        /// <summary>
        /// Fills the caller's DataSet from rFinZapisy, with the first result set mapped to a table
        /// named dane.
        /// </summary>
        public static void rFinZapisy(RalberiaSQLConnection connection, SqlTransaction transakcja,
            DDane dane, DataSet ds)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.Transaction = transakcja;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "rFinZapisy";
                // The DDane argument goes out under the name @dFinDokPoz as type dbo.dDane. When
                // it is null or empty it is left out, and the procedure sees an empty table.
                if (dane != null && dane.Count > 0)
                {
                    SqlParameter parametrDane = command.Parameters.AddWithValue("@dFinDokPoz", dane);
                    parametrDane.TypeName = "dbo.dDane";
                    parametrDane.SqlDbType = SqlDbType.Structured;
                }
                using (SqlDataAdapter o = new SqlDataAdapter(command))
                {
                    o.TableMappings.Add("Table", "dane");
                    o.Fill(ds);
                }
            }
        }

        /// <summary>
        /// Same pattern as rFinZapisy, adding the konto_od and konto_do pair and mapping the first
        /// result set to kartotekaKont. Rows already in a table of that name are kept, and the new
        /// rows are added to them.
        /// </summary>
        public static void rFinKartotekaKont(RalberiaSQLConnection connection, SqlTransaction transakcja,
            DDane dFinDokPoz,
            String konto_od, String konto_do,
            DataSet ds)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "rFinKartotekaKont";
                command.Transaction = transakcja;
                if (dFinDokPoz != null && dFinDokPoz.Count > 0)
                {
                    SqlParameter parametrDane = command.Parameters.AddWithValue("@dFinDokPoz", dFinDokPoz);
                    parametrDane.TypeName = "dbo.dDane";
                    parametrDane.SqlDbType = SqlDbType.Structured;
                }
                command.Parameters.AddWithValue("@konto_od", konto_od);
                command.Parameters.AddWithValue("@konto_do", konto_do);
                using (SqlDataAdapter o = new SqlDataAdapter(command))
                {
                    o.TableMappings.Add("Table", "kartotekaKont");
                    o.Fill(ds);
                }
            }
        }
    }
}
