/*
 * Wrappers around the plan stored procedures: pFinPlan with a tryb mode, delete, copy, XML export
 * and import, a skor delete and two list queries. Each method builds its own SqlCommand on the
 * given connection. The calls that change data join the caller's SqlTransaction, return status
 * through the @blad and @info output parameters and, where the procedure hands back an id, copy it
 * into a ref argument. Outputs are read only after the data reader has closed, because SqlClient
 * sets them at that point. The list queries take no transaction and return a filled DataTable.
 */
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL.Finanse
{
    class FinPlan
    {
        public static void pFinPlan(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long plan_id, short tryb, string nazwa, long okres_id_od, long okres_id_do, bool czy_podstawowy, string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinPlan";

                // InputOutput means the caller's plan_id is sent and then replaced; the cast at
                // the end needs the procedure to leave a non-null bigint, or it throws
                // InvalidCastException.
                cmd.Parameters.AddWithValue("@plan_id", plan_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@tryb", tryb);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@okres_id_od", okres_id_od);
                cmd.Parameters.AddWithValue("@okres_id_do", okres_id_do);
                cmd.Parameters.AddWithValue("@czy_podstawowy", czy_podstawowy);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
                // These reads must stay after the using block, since outputs are filled only once
                // the reader closes. plan_id is read first, so a failed cast on it leaves blad and
                // info unchanged.
                plan_id = (long)cmd.Parameters["@plan_id"].Value;
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Runs pFinPlan_del with the plan id, nazwa and usr details in the caller's transaction
        /// and returns the status through blad and info.
        /// </summary>
        public static void pFinPlan_del(RalberiaSQLConnection connection, SqlTransaction transakcja, short tryb, long plan_id, string nazwa, long usr_id, string usr_del, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // A CommandTimeout of 0 waits without limit, so the client never cuts off a long
                // deletion, and the call blocks for as long as the server takes.
                cmd.CommandTimeout = 0;
                cmd.CommandText = "pFinPlan_del";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@tryb", tryb);
                cmd.Parameters.AddWithValue("@plan_id", plan_id);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_del", usr_del);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Same shape as pFinPlan_del for one skor_id within a plan, but left at the default
        /// 30-second command timeout, after which a SqlException is thrown.
        /// </summary>
        public static void pFinSkor_del(RalberiaSQLConnection connection, SqlTransaction transakcja, short tryb, long skor_id, long plan_id, string nazwa, long usr_id, string usr_del, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinSkor_del";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@tryb", tryb);

                cmd.Parameters.AddWithValue("@skor_id", skor_id);
                cmd.Parameters.AddWithValue("@plan_id", plan_id);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);

                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_del", usr_del);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Runs pFinPlanCopy on plan_id. plan_id_new is sent and then overwritten with the
        /// procedure's value, which must be a non-null bigint or the cast throws.
        /// </summary>
        public static void pFinPlanCopy(RalberiaSQLConnection connection, SqlTransaction transakcja, long plan_id, ref long plan_id_new, string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinPlanCopy";

                cmd.Parameters.AddWithValue("@plan_id", plan_id);
                cmd.Parameters.AddWithValue("@plan_id_new", plan_id_new).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                plan_id_new = (long)cmd.Parameters["@plan_id_new"].Value;
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Returns the export as text in an output parameter rather than as a result set; the
        /// reader only drives execution.
        /// </summary>
        public static void pFinPlanXmlExport(RalberiaSQLConnection connection, SqlTransaction transakcja, long plan_id, ref string DaneXML, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinPlanXmlExport";

                cmd.Parameters.AddWithValue("@plan_id", plan_id);

                // Size -1 declares varchar(max), so an export of any length comes back whole,
                // whereas a fixed size would truncate it; being varchar, the text is non-Unicode.
                cmd.Parameters.Add("@DaneXML", SqlDbType.VarChar, -1).Direction = ParameterDirection.InputOutput;

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                // The export text is cast without a check, so a DBNull from the procedure throws
                // here, before blad and info are assigned.
                DaneXML = (string)cmd.Parameters["@DaneXML"].Value;
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Imports a plan from DaneXML on behalf of usr_id and returns the resulting id through
        /// plan_id, which is also sent in.
        /// </summary>
        public static void pFinPlanXmlImport(RalberiaSQLConnection connection, SqlTransaction transakcja, string DaneXML, long usr_id, ref long plan_id, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinPlanXmlImport";

                // AddWithValue sends the string as nvarchar, with its length taken from the value,
                // unlike the varchar(max) used for export.
                cmd.Parameters.AddWithValue("@DaneXML", DaneXML);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@plan_id", plan_id).Direction = ParameterDirection.InputOutput;

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                // plan_id is read first, so the procedure must return a non-null id even when it
                // reports a failure; otherwise InvalidCastException hides the blad and info it
                // set.
                plan_id = (long)cmd.Parameters["@plan_id"].Value;
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Returns the rows of pFinPlan_lst for plan_id, outside any transaction; an empty table
        /// means no rows.
        /// </summary>
        public static DataTable pFinPlan_lst(RalberiaSQLConnection connection, long plan_id)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                DataTable tabela = new DataTable();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinPlan_lst";

                cmd.Parameters.AddWithValue("@plan_id", plan_id);

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd))
                {
                    dataAdapter.Fill(tabela);
                }
                return tabela;
            }
        }

        /// <summary>
        /// Fills a table from pFinPlanCombo for an okres_id, outside any transaction.
        /// </summary>
        public static DataTable pFinPlanCombo(RalberiaSQLConnection connection, long okres_id)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                DataTable tabela = new DataTable();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pFinPlanCombo";

                cmd.Parameters.AddWithValue("@okres_id", okres_id);

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd))
                {
                    dataAdapter.Fill(tabela);
                }
                return tabela;
            }
        }
    }
}
