/*
 * Runs the pKontrahentGrupaAtr family of stored procedures to register, delete and list entries
 * keyed by an id and a number. The two write methods follow one pattern. Each builds a
 * stored-procedure command on the caller's connection and transaction and runs it through a reader
 * that is read once and closed. It then copies the output parameters back into the caller's ref
 * arguments, with @blad and @info carrying a status code and message. The list method fills a
 * fresh DataTable through a SqlDataAdapter. No state is kept between calls, and each command is
 * disposed when its method returns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL
{
    /// <summary>
    /// Static wrappers only; the class holds no fields, so calls are independent apart from the
    /// connection and transaction the caller passes in.
    /// </summary>
    class KontrahentGrupaAtrybut
    {
        /// <summary>
        /// Rejestruj cechę opisową grupy obiektów
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="transakcja"></param>
        /// <param name="atrybut_id"></param>
        /// <param name="numer"></param>
        /// <param name="nazwa"></param>
        /// <param name="waga"></param>
        /// <param name="blad"></param>
        /// <param name="info"></param>
        public static void pKontrahentGrupaAtr(RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, ref long atrybut_id, long numer, string nazwa, short waga, ref short blad, ref string info)
        {
            // The command is bound to the caller's transaction, so the write commits or rolls back
            // with whatever else the caller does in that transaction.
            using (SqlCommand pCommand = connection.CreateCommand())
            {
                pCommand.CommandType = CommandType.StoredProcedure;
                pCommand.CommandText = "pKontrahentGrupaAtr";
                pCommand.Transaction = transakcja;
                // Add(string, object) infers BigInt from the long; as InputOutput, the caller's id
                // goes in and whatever the procedure leaves in @atrybut_id comes back through the
                // ref argument.
                pCommand.Parameters.Add("@atrybut_id", atrybut_id);
                pCommand.Parameters["@atrybut_id"].Direction = ParameterDirection.InputOutput;
                pCommand.Parameters.AddWithValue("@numer", numer);
                pCommand.Parameters.AddWithValue("@nazwa", nazwa);
                pCommand.Parameters.AddWithValue("@waga", waga);
                // The output parameters get explicit types because no input value exists to infer
                // them from; @info is capped at 250 characters, so longer text from the procedure
                // arrives truncated.
                pCommand.Parameters.Add("@blad", SqlDbType.SmallInt);
                pCommand.Parameters["@blad"].Direction = ParameterDirection.Output;
                pCommand.Parameters.Add("@info", SqlDbType.VarChar, 250);
                pCommand.Parameters["@info"].Direction = ParameterDirection.Output;


                // The reader only drains any first row the procedure returns. SqlClient fills
                // output parameters once the reader is closed, which is why they are read after
                // this block.
                using (SqlDataReader pReader = pCommand.ExecuteReader())
                {
                    pReader.Read();
                    pReader.Close();
                }

                // The direct casts need non-null outputs; if the procedure leaves any of them
                // NULL, Value is DBNull and the cast throws InvalidCastException after the
                // procedure has already run inside the transaction.
                atrybut_id = (System.Int64)pCommand.Parameters["@atrybut_id"].Value;
                blad = (System.Int16)pCommand.Parameters["@blad"].Value;
                info = (System.String)pCommand.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Usuń cechę opisową grupy obiektów
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="transakcja"></param>
        /// <param name="atrybut_id"></param>
        /// <param name="blad"></param>
        /// <param name="info"></param>
        public static void pKontrahentGrupaAtr_del(RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long atrybut_id, ref short blad, ref string info)
        {
            // Same pattern as the register call, but the id is input only, so the caller's
            // atrybut_id is never changed.
            using (SqlCommand pCommand = connection.CreateCommand())
            {
                pCommand.CommandType = CommandType.StoredProcedure;
                pCommand.CommandText = "pKontrahentGrupaAtr_del";
                pCommand.Transaction = transakcja;
                pCommand.Parameters.AddWithValue("@atrybut_id", atrybut_id);
                pCommand.Parameters.Add("@blad", SqlDbType.SmallInt);
                pCommand.Parameters["@blad"].Direction = ParameterDirection.Output;
                pCommand.Parameters.Add("@info", SqlDbType.VarChar, 250);
                pCommand.Parameters["@info"].Direction = ParameterDirection.Output;


                using (SqlDataReader pReader = pCommand.ExecuteReader())
                {
                    pReader.Read();
                    pReader.Close();
                }

                blad = (System.Int16)pCommand.Parameters["@blad"].Value;
                info = (System.String)pCommand.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Lista cech opisowych grupy obiektów
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="transakcja"></param>
        /// <param name="numer"></param>
        /// <param name="atrybut_id"></param>
        /// <returns></returns>
        public static System.Data.DataTable pKontrahentGrupaAtr_lst(RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long numer, long atrybut_id)
        {
            // Both filters are sent exactly as given; how zero or any other value narrows the
            // result is up to the procedure. Fill takes the first result set and builds the
            // columns from it.
            DataTable pTable = new DataTable();

            using (SqlCommand pCommand = connection.CreateCommand())
            {
                pCommand.CommandType = CommandType.StoredProcedure;
                pCommand.CommandText = "pKontrahentGrupaAtr_lst";
                pCommand.Transaction = transakcja;
                pCommand.Parameters.AddWithValue("@numer", numer);
                pCommand.Parameters.AddWithValue("@atrybut_id", atrybut_id);

                using (SqlDataAdapter pAdapter = new SqlDataAdapter(pCommand))
                {
                    pAdapter.Fill(pTable);
                }
            }

            return pTable;
        }
    }
}
