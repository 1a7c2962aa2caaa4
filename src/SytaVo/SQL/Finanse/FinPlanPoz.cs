/*
 * Calls the stored procedures that edit, delete and read entries of a chart of accounts, named
 * here as plan and plan_poz. The edit call sends every attribute of an entry and reads back its id
 * together with a status code and message. The delete call returns only that status. The two read
 * calls return a DataTable or DataSet. Only pFinPlanPoz_lst runs without the caller's transaction,
 * so it can be used only when the connection has no local transaction pending.
 */
using System;
using System.Data; 
using System.Data.SqlClient;
using System.Windows.Forms;
using SytaVo.SQL;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL.Finanse
{
    /// <summary>
    /// Static methods with no shared fields, so the order of calls matters only through the data
    /// they change.
    /// </summary>
    internal class FinPlanPoz
    {
        // Edytuj wpis w planie kont
        public static void pFinPlanPoz(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 plan_poz_id, short tryb, Boolean czy_analityka_add, Int64? plan_poz_id_nad, Int64 plan_id, String symbol, Boolean czy_waluta, Int64 waluta_id, String nazwa, Boolean czy_rozrach, Boolean czy_pozabilans,
            Boolean czy_wynikowe, Boolean czy_wieloletnie, Boolean czy_ilosciowe, Boolean czy_platnosc, Boolean czy_aktywny, Int64 skor_id, Boolean czy_symbol, Boolean czy_analityka, String format, String usr_ins, out short blad, out String info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                // The transaction is attached before the command runs, so the edit can be rolled
                // back together with the caller's other work.
                cmd.Transaction = transakcja;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinPlanPoz";
                // Parameters are added in a different order than the signature; stored-procedure
                // parameters are matched by name, so order does not matter.
                cmd.Parameters.AddWithValue("@plan_id", plan_id);
                // plan_poz_id goes both ways; its new value is copied back after the call.
                cmd.Parameters.AddWithValue("@plan_poz_id", plan_poz_id).Direction = ParameterDirection.InputOutput;                
                cmd.Parameters.AddWithValue("@tryb", tryb);
                // plan_poz_id_nad is sent under the name @plan_poz_id_tmp. When it is null,
                // AddWithValue receives null and the parameter is not sent, so the procedure's
                // default takes its place.
                cmd.Parameters.AddWithValue("@plan_poz_id_tmp", plan_poz_id_nad);
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@format", format);
                cmd.Parameters.AddWithValue("@czy_analityka_add", czy_analityka_add);
                cmd.Parameters.AddWithValue("@czy_waluta", czy_waluta);
                cmd.Parameters.AddWithValue("@waluta_id", waluta_id);
                cmd.Parameters.AddWithValue("@czy_rozrach", czy_rozrach);
                cmd.Parameters.AddWithValue("@czy_pozabilans", czy_pozabilans);
                cmd.Parameters.AddWithValue("@czy_wynikowe", czy_wynikowe);
                cmd.Parameters.AddWithValue("@czy_wieloletnie", czy_wieloletnie);
                cmd.Parameters.AddWithValue("@czy_ilosciowe", czy_ilosciowe);
                cmd.Parameters.AddWithValue("@czy_platnosc", czy_platnosc);
                cmd.Parameters.AddWithValue("@czy_aktywny", czy_aktywny);
                cmd.Parameters.AddWithValue("@skor_id", skor_id);
                cmd.Parameters.AddWithValue("@czy_symbol", czy_symbol);
                cmd.Parameters.AddWithValue("@czy_analityka", czy_analityka);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                // The reader must be closed before any output parameter holds its value.
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
                // The id is read back last; the cast needs a non-NULL bigint from the procedure.
                plan_poz_id = (Int64)cmd.Parameters["@plan_poz_id"].Value;                
            }
        }

        // Usuwa wpis z planu kont
        public static void pFinPlanPoz_del(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, short tryb, Int64 plan_poz_id, String konto, Int64 usr_id, String usr_del, out short blad, out String info)
        {
            // The delete takes tryb, the entry id and the konto text together, and records usr_id
            // and usr_del alongside it.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinPlanPoz_del";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@tryb", tryb);
                cmd.Parameters.AddWithValue("@plan_poz_id", plan_poz_id);
                cmd.Parameters.AddWithValue("@konto", konto);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_del", usr_del);
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;                
            }
        }

        // Pobiera plan kont (tabela)
        public static DataTable pFinPlanPoz_lst(ZenriBex.RalberiaSQLConnection connection, Int64 plan_id, Int64 plan_poz_id)
        {
            // No Transaction is set here. SqlClient refuses to run a command whose connection has
            // a pending local transaction unless the command carries that transaction, so call
            // this only outside one.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                // The DataTable does not depend on the command, so it stays valid after the
                // command is disposed.
                DataTable dt = new DataTable();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinPlanPoz_lst";
                cmd.Parameters.AddWithValue("@plan_id", plan_id);
                cmd.Parameters.AddWithValue("@plan_poz_id", plan_poz_id);
                using (SqlDataAdapter da = new SqlDataAdapter(cmd)) da.Fill(dt);
                // Returning inside the using disposes the adapter and the command before the
                // caller receives the table.
                return dt;
            }
        }

        // Pobiera dane konta z planu kont
        public static DataSet pFinPlanPoz_lst_konto(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 plan_id, Int64 plan_poz_id, Int64 konto_id)
        {
            // A DataSet keeps every result set the procedure returns, filtered by plan_id,
            // plan_poz_id and konto_id.
            DataSet ds = new DataSet();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinPlanPoz_lst_konto";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@plan_id", plan_id);
                cmd.Parameters.AddWithValue("@plan_poz_id", plan_poz_id);
                cmd.Parameters.AddWithValue("@konto_id", konto_id);
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(ds);
                    // Returning from inside both using blocks disposes the adapter and then the
                    // command; the filled DataSet is unaffected.
                    return ds;
                }                
            }
        }
    }
}
