/*
 * Assigns a contractor to a group and lists those assignments, using two stored procedures. Both
 * run on the caller's connection within the caller's transaction. The write call returns no key
 * and no status, so a failure reaches the caller only as an exception from execution.
 */
using SytaVo;
using System;
using System.Data;
using System.Data.SqlClient;

using ZenriBex;

using System.Windows.Forms;


namespace SytaVo.SQL.Kontrahenci
{
    class Grupa
    {
        /// <summary>
        /// Sends the assignment values to pKontrahentGrupa as plain inputs; nothing, including
        /// kontrahent_grupa_id, is read back. czy_atrybut is an Int32, so it is sent as int rather
        /// than bit.
        /// </summary>
        public static void pKontrahentGrupa(
        RalberiaSQLConnection connection
          , SqlTransaction transakcja
        , System.Int64 kontrahent_grupa_id
        , System.Int64 kontrahent_id
        , System.Int32 czy_atrybut
        , System.Int64 grupa_id
        , System.Int64 atrybut_1
        , System.Int64 atrybut_2)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pKontrahentGrupa";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@kontrahent_grupa_id", kontrahent_grupa_id);
                command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                command.Parameters.AddWithValue("@czy_atrybut", czy_atrybut);
                command.Parameters.AddWithValue("@grupa_id", grupa_id);
                command.Parameters.AddWithValue("@atrybut_1", atrybut_1);
                command.Parameters.AddWithValue("@atrybut_2", atrybut_2);

                // Returning inside the using blocks still disposes the reader and then the
                // command.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                    return;
                }
            }
        }

        /// <summary>
        /// Lists assignments filtered by kontrahent_id and grupa_id; the first result set fills the
        /// returned DataTable.
        /// </summary>
        public static System.Data.DataTable pKontrahentGrupa_lst(
        RalberiaSQLConnection connection
          , SqlTransaction transakcja
        , System.Int64 kontrahent_id
        , System.Int64 grupa_id)
        {
            DataTable dataTable = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pKontrahentGrupa_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                command.Parameters.AddWithValue("@grupa_id", grupa_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(dataTable);
                }
            }
            return dataTable;
        }
    }
}
