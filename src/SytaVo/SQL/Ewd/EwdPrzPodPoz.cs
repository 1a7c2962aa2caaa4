/*
 * Runs stored procedure pEwdPrzPodPoz_lst on the caller's connection and transaction, and returns
 * its first result set as a DataTable.
 */
namespace SytaVo.SQL.Ewd {
    using ZenriBex;
    using System.Data;
    using System.Data.SqlClient;
    using SytaVo.SQL.Typy;
    
    
    internal class EwdPrzPodPoz {
        
        /// <summary>
        /// podatek_poz_id and podatek_id are both sent as bigint whatever their values. An empty
        /// result gives a table with no rows.
        /// </summary>
        public static System.Data.DataTable pEwdPrzPodPoz_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long podatek_poz_id, long podatek_id) {
            System.Data.DataTable lst = new System.Data.DataTable();
            using (SqlCommand command = connection.CreateCommand()) {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pEwdPrzPodPoz_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@podatek_poz_id", podatek_poz_id);
                command.Parameters.AddWithValue("@podatek_id", podatek_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command)) {
                    adapter.Fill(lst);
                }
            }
            return lst;
        }
    }
}
