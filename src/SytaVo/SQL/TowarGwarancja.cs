/*
 * Wraps stored procedures for TowarGwarancja records: save by name and text with an input-output
 * id, and list by id. It also wraps rTowarGwarancja, which takes a document id plus an optional
 * DDane table-valued parameter and returns rows as a DataTable. All calls run on the caller's
 * connection and transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL
{
    internal class TowarGwarancja
    {

        #region pTowarGwarancja
        public static void pTowarGwarancja(RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 gwarancja_id, string nazwa, string tekst, ref Int16 blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowarGwarancja";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@gwarancja_id", gwarancja_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@tekst", tekst);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                gwarancja_id = (Int64)command.Parameters["@gwarancja_id"].Value;
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }
        #endregion pTowarGwarancja

        #region pTowarGwarancja_lst
        /// <summary>
        /// Returns the first result set of pTowarGwarancja_lst for the given id.
        /// </summary>
        public static DataTable pTowarGwarancja_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 gwarancja_id)
        {
            DataTable dataTable = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowarGwarancja_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@gwarancja_id", gwarancja_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
					adapter.Fill(dataTable);
				}
			}
            return dataTable;
        }
        #endregion pTowarGwarancja_lst

        #region rTowarGwarancja
        public static DataTable rTowarGwarancja(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 dokspr_id, DDane dTowar)
        {
            DataTable dataTable = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "rTowarGwarancja";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@dokspr_id", dokspr_id);
                if ((dTowar != null) && (dTowar.Count > 0))
                {
                    SqlParameter paraMtDTowar = command.Parameters.AddWithValue("@dTowar", dTowar);
                    paraMtDTowar.TypeName = "dbo.dDane";
                    paraMtDTowar.SqlDbType = SqlDbType.Structured;
                }
                // Fill executes the command and keeps only the first result set, adding its
                // columns even when there are no rows.
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
					adapter.Fill(dataTable);
				}
			}
            return dataTable;
        }
        #endregion rTowarGwarancja
    }
}
