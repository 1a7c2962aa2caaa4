/*
 * Static wrappers around stored procedures for journals: they list one journal, save one and get
 * its id back, delete one, and run a report into a DataSet that the caller supplies. Save and
 * delete run in the caller's transaction, close the reader, and then read the @blad status and
 * @info text. The list and report calls hand back whatever result sets the procedures produce.
 */
using SytaVo.SQL.Typy;
using ZenriBex;
using System;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL.Finanse
{
    class FinDziennik
    {
        /// <summary>
        /// Only the first result set of pFinDziennik_lst goes into the returned table; any further
        /// sets are dropped.
        /// </summary>
        public static DataTable pFinDziennik_lst(RalberiaSQLConnection connection, Int64 dziennik_id)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                DataTable dt = new DataTable();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinDziennik_lst";

                cmd.Parameters.AddWithValue("@dziennik_id", dziennik_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(dt);
                }

                return dt;
            }
        }
        /// <summary>
        /// Deletes a journal inside the caller's transaction; tryb, symbol, usr_id and usr_del
        /// reach the procedure unchanged, and the result is read only from blad and info.
        /// </summary>
        public static void pFinDziennik_del(RalberiaSQLConnection connection, SqlTransaction transakcja, Int16 tryb, Int64 dziennik_id, string symbol,
            Int64 usr_id, string usr_del, ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinDziennik_del";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@tryb", tryb);
                cmd.Parameters.AddWithValue("@dziennik_id", dziennik_id);
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_del", usr_del);
                
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;

                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;


                // Output parameters are filled only once the reader closes, which is why it is
                // closed before blad and info are read.
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        public static void pFinDziennik(RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 dziennik_id, string symbol,
            string nazwa, ref Int16 blad, ref string info)
        {
            using (var cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFinDziennik";

                cmd.Parameters.AddWithValue("@dziennik_id", dziennik_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);

                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                dziennik_id = (Int64)cmd.Parameters["@dziennik_id"].Value;
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        public static void rFinDziennik2(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane dane, DateTime data_od,
            bool czy_konto, DataSet ds)
        {
            using (var cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "rFinDziennik";

                // With no data rows, @dDane is left out and the procedure sees an empty table.
                if (dane != null && dane.Count > 0)
                {
                    SqlParameter param = cmd.Parameters.AddWithValue("@dDane", (object)dane);
                    param.TypeName = "dbo.dDane";
                    param.SqlDbType = System.Data.SqlDbType.Structured;
                }
                cmd.Parameters.AddWithValue("@data", data_od);
                cmd.Parameters.AddWithValue("@czy_konto", czy_konto);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    // The mapping puts the first result set into a table named dziennik2. A second
                    // call with the same ds adds rows to that table, merging by primary key if one
                    // is defined, and any further result sets keep the default names Table1,
                    // Table2.
                    da.TableMappings.Add("Table", "dziennik2");
                    da.Fill(ds);
                }
            }
        }
    }
}
