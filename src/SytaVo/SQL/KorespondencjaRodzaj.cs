/*
 * Runs the pKorespondencjaRodzaj stored procedures to register, delete and list correspondence
 * kinds. Register sends the id with an active flag, name, mask, a numbering length and sign, in
 * and out flags, text and sort order. It returns the id with the status pair @blad and @info.
 * Delete sends the id, a name and a user name and returns only the status pair. The list method
 * fills a DataTable from a single id filter, using the caller's transaction like the write
 * methods.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL
{
    /// <summary>
    /// A static wrapper class with no fields; each call stands alone.
    /// </summary>
    class KorespondencjaRodzaj
    {
        /// <summary>
        /// Rejestruj rodzaj korespondencji
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="transakcja"></param>
        /// <param name="rodzaj_id"></param>
        /// <param name="aktywny"></param>
        /// <param name="nazwa"></param>
        /// <param name="maska"></param>
        /// <param name="numer_dl"></param>
        /// <param name="numer_zn"></param>
        /// <param name="czy_in"></param>
        /// <param name="czy_out"></param>
        /// <param name="tresc"></param>
        /// <param name="sort"></param>
        /// <param name="blad"></param>
        /// <param name="info"></param>
        public static void pKorespondencjaRodzaj(RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, ref long rodzaj_id,
            bool aktywny, string nazwa, string maska, short numer_dl, string numer_zn, bool czy_in, bool czy_out, string tresc, short sort, ref short blad, ref string info)
        {
            using (SqlCommand pCommand = connection.CreateCommand())
            {
                pCommand.CommandType = CommandType.StoredProcedure;
                pCommand.CommandText = "pKorespondencjaRodzaj";
                pCommand.Transaction = transakcja;
                // Add(string, object) infers BigInt from the long, and InputOutput makes the
                // caller's rodzaj_id both input and returned result.
                pCommand.Parameters.Add("@rodzaj_id", rodzaj_id);
                pCommand.Parameters["@rodzaj_id"].Direction = ParameterDirection.InputOutput;
                pCommand.Parameters.AddWithValue("@aktywny", aktywny);
                pCommand.Parameters.AddWithValue("@nazwa", nazwa);
                pCommand.Parameters.AddWithValue("@maska", maska);
                // numer_dl is a short and is inferred as SmallInt; numer_zn and maska are strings,
                // sent as NVarChar sized to their values.
                pCommand.Parameters.AddWithValue("@numer_dl", numer_dl);
                pCommand.Parameters.AddWithValue("@numer_zn", numer_zn);
                // Both direction flags are sent independently, so true/true and false/false both
                // reach the procedure unchanged.
                pCommand.Parameters.AddWithValue("@czy_in", czy_in);
                pCommand.Parameters.AddWithValue("@czy_out", czy_out);
                pCommand.Parameters.AddWithValue("@tresc", tresc);
                pCommand.Parameters.AddWithValue("@sort", sort);
                pCommand.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                pCommand.Parameters["@blad"].Direction = ParameterDirection.Output;
                pCommand.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                pCommand.Parameters["@info"].Direction = ParameterDirection.Output;


                // Reading once and closing the reader is required before the output parameters
                // hold the procedure's values.
                using (SqlDataReader pReader = pCommand.ExecuteReader())
                {
                    pReader.Read();
                    pReader.Close();
                }

                // The casts throw InvalidCastException if any output comes back as NULL.
                rodzaj_id = (System.Int64)pCommand.Parameters["@rodzaj_id"].Value;
                blad = (System.Int16)pCommand.Parameters["@blad"].Value;
                info = (System.String)pCommand.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Usuń rodzaj korespondencji
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="transakcja"></param>
        /// <param name="rodzaj_id"></param>
        /// <param name="nazwa"></param>
        /// <param name="usr_nazwa"></param>
        /// <param name="blad"></param>
        /// <param name="info"></param>
        public static void pKorespondencjaRodzaj_del(RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long rodzaj_id, string nazwa, string usr_nazwa,
            ref short blad, ref string info)
        {
            using (SqlCommand pCommand = connection.CreateCommand())
            {
                pCommand.CommandType = CommandType.StoredProcedure;
                pCommand.CommandText = "pKorespondencjaRodzaj_del";
                pCommand.Transaction = transakcja;
                // The id, name and user name are input only; just blad and info are written back.
                pCommand.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                pCommand.Parameters.AddWithValue("@nazwa", nazwa);
                pCommand.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                pCommand.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                pCommand.Parameters["@blad"].Direction = ParameterDirection.Output;
                pCommand.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                pCommand.Parameters["@info"].Direction = ParameterDirection.Output;


                using (SqlDataReader pReader = pCommand.ExecuteReader())
                {
                    pReader.Read();
                    pReader.Close();
                }

                // Read after the reader is closed, when SqlClient has filled the output
                // parameters.
                blad = (System.Int16)pCommand.Parameters["@blad"].Value;
                info = (System.String)pCommand.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Lista rodzajów korespondencji
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="transakcja"></param>
        /// <param name="rodzaj_id"></param>
        /// <returns></returns>
        public static System.Data.DataTable pKorespondencjaRodzaj_lst(RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long rodzaj_id)
        {
            DataTable pTable = new DataTable();

            // Unlike the list methods in the counterparty contact and kind wrappers, this one sets
            // the caller's transaction, so it runs inside the same transaction as the write
            // methods.
            using (SqlCommand pCommand = connection.CreateCommand())
            {
                pCommand.CommandType = CommandType.StoredProcedure;
                pCommand.CommandText = "pKorespondencjaRodzaj_lst";
                pCommand.Transaction = transakcja;
                pCommand.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);

                // Fill builds the columns from the first result set; an unmatched id yields a
                // table with columns but no rows, if the procedure returns a result set.
                using (SqlDataAdapter pAdapter = new SqlDataAdapter(pCommand))
                {
                    pAdapter.Fill(pTable);
                }
            }

            return pTable;
        }
    }
}
