/*
 * Wraps two stored procedures keyed by a user id. One sends a DDane collection for that user as a
 * table-valued parameter; the other lists the user's rows into a DataTable. Both run on the
 * caller's connection within the given transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL
{
    internal class KontrahentUsr
    {

        #region pKontrahentUsr
        public static void pKontrahentUsr(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 usr_id, DDane dKontrahent)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pKontrahentUsr";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@usr_id", usr_id);
                // The table-valued parameter is attached only when the collection has at least one
                // item. For null or empty input, @dKontrahent is not sent at all.
                if ((dKontrahent != null) && (dKontrahent.Count > 0))
                {
                    SqlParameter paraMtDKontrahent = command.Parameters.AddWithValue("@dKontrahent", dKontrahent);
                    paraMtDKontrahent.TypeName = "dbo.dDane";
                    paraMtDKontrahent.SqlDbType = SqlDbType.Structured;
                }
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    // At most the first row is advanced to and nothing is read from it; the reader
                    // is closed before the command is disposed.
                    reader.Read();
                    reader.Close();
                }
            }
        }
        #endregion pKontrahentUsr

        #region pKontrahentUsr_lst
        public static DataTable pKontrahentUsr_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 usr_id)
        {
            DataTable dataTable = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pKontrahentUsr_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@usr_id", usr_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
					adapter.Fill(dataTable);
				}
			}
            return dataTable;
        }
        #endregion pKontrahentUsr_lst
    }
}
