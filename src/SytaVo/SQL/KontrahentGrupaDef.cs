/*
 * Runs the pKontrahentGrupaDef stored procedures to register, delete and list groups. The register
 * and delete methods return the procedure's status through ref arguments blad and info, and
 * register also hands back the group id. The list method returns the procedure's first result set
 * as a new DataTable. Each call runs on the connection and transaction it is given. Output
 * parameters are read only after the reader has been closed, which is when SqlClient fills them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL
{
    /// <summary>
    /// Holds no state; every member is a static wrapper around one stored procedure.
    /// </summary>
    class KontrahentGrupaDef
    {
        /// <summary>
        /// Rejestruj grupę obiektów
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="transakcja"></param>
        /// <param name="grupa_id"></param>
        /// <param name="grupa_id_tmp"></param>
        /// <param name="podrzedny"></param>
        /// <param name="nazwa"></param>
        /// <param name="sort"></param>
        /// <param name="blad"></param>
        /// <param name="info"></param>
        public static void pKontrahentGrupaDef(RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, ref long grupa_id, 
            long grupa_id_tmp, bool podrzedny, string nazwa, short sort, ref short blad, ref string info)
        {
            using (SqlCommand pCommand = connection.CreateCommand())
            {
                pCommand.CommandType = CommandType.StoredProcedure;
                pCommand.CommandText = "pKontrahentGrupaDef";
                pCommand.Transaction = transakcja;
                // grupa_id travels both ways: the caller's value is sent and the procedure's final
                // @grupa_id replaces it after execution.
                pCommand.Parameters.Add("@grupa_id", grupa_id);
                pCommand.Parameters["@grupa_id"].Direction = ParameterDirection.InputOutput;
                pCommand.Parameters.AddWithValue("@grupa_id_tmp", grupa_id_tmp);
                // The C# argument podrzedny is sent under the name @czy_podrzedny; the parameter
                // name must match the procedure's exactly, or the call fails.
                pCommand.Parameters.AddWithValue("@czy_podrzedny", podrzedny);
                pCommand.Parameters.AddWithValue("@nazwa", nazwa);
                pCommand.Parameters.AddWithValue("@sort", sort);
                pCommand.Parameters.Add("@blad", SqlDbType.SmallInt);
                pCommand.Parameters["@blad"].Direction = ParameterDirection.Output;
                pCommand.Parameters.Add("@info", SqlDbType.VarChar, 250);
                pCommand.Parameters["@info"].Direction = ParameterDirection.Output;


                // Reading once and closing the reader lets the output parameters below be filled;
                // any rows returned are discarded.
                using (SqlDataReader pReader = pCommand.ExecuteReader())
                {
                    pReader.Read();
                    pReader.Close();
                }

                // All three casts throw InvalidCastException if the procedure returns NULL for
                // that output.
                grupa_id = (System.Int64)pCommand.Parameters["@grupa_id"].Value;
                blad = (System.Int16)pCommand.Parameters["@blad"].Value;
                info = (System.String)pCommand.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Usuń grupę obiektów
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="transakcja"></param>
        /// <param name="grupa_id"></param>
        /// <param name="blad"></param>
        /// <param name="info"></param>
        public static void pKontrahentGrupaDef_del(RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long grupa_id, 
            ref short blad, ref string info)
        {
            using (SqlCommand pCommand = connection.CreateCommand())
            {
                pCommand.CommandType = CommandType.StoredProcedure;
                pCommand.CommandText = "pKontrahentGrupaDef_del";
                pCommand.Transaction = transakcja;
                pCommand.Parameters.AddWithValue("@grupa_id", grupa_id);
                // Unlike the other status parameters in these files, @blad is InputOutput here, so
                // the caller's current blad value (inferred as SmallInt from the short) is sent in
                // before being overwritten.
                pCommand.Parameters.Add("@blad", blad);
                pCommand.Parameters["@blad"].Direction = ParameterDirection.InputOutput;
                pCommand.Parameters.Add("@info", SqlDbType.VarChar, 250);
                pCommand.Parameters["@info"].Direction = ParameterDirection.Output;


                using (SqlDataReader pReader = pCommand.ExecuteReader())
                {
                    pReader.Read();
                    pReader.Close();
                }

                // blad and info are overwritten only when execution succeeds; if ExecuteReader
                // throws, the caller's values stay as they were.
                blad = (System.Int16)pCommand.Parameters["@blad"].Value;
                info = (System.String)pCommand.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Lista grup obiektów
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="transakcja"></param>
        /// <param name="grupa_id"></param>
        /// <returns></returns>
        public static System.Data.DataTable pKontrahentGrupaDef_lst(RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long grupa_id)
        {
            // A single id filter is passed as given; Fill builds the columns from the procedure's
            // first result set.
            DataTable pTable = new DataTable();

            using (SqlCommand pCommand = connection.CreateCommand())
            {
                pCommand.CommandType = CommandType.StoredProcedure;
                pCommand.CommandText = "pKontrahentGrupaDef_lst";
                pCommand.Transaction = transakcja;
                pCommand.Parameters.AddWithValue("@grupa_id", grupa_id);

                using (SqlDataAdapter pAdapter = new SqlDataAdapter(pCommand))
                {
                    pAdapter.Fill(pTable);
                }
            }

            return pTable;
        }
    }
}
