/*
 * Runs the pKontrahentRodzaj stored procedures to register, delete and list counterparty kinds.
 * Register sends the id with a temporary id, a flag, a name, an account string and an int range,
 * and gets back the id plus the @blad and @info outputs. Delete sends the id, a name and a user
 * name and gets back only the status pair. The list call fills a DataTable from a single id
 * filter. Every output is read after the reader is closed, because SqlClient fills output
 * parameters only then.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL
{
    /// <summary>
    /// Static wrappers with no shared state; the caller owns the connection and, for the write
    /// methods, the transaction.
    /// </summary>
    class KontrahentRodzaj
    {
        /// <summary>
        /// Rejestruj rodzaj kontrahenta
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="transakcja"></param>
        /// <param name="rodzaj_id"></param>
        /// <param name="rodzaj_id_tmp"></param>
        /// <param name="czy_podrzedny"></param>
        /// <param name="nazwa"></param>
        /// <param name="konto"></param>
        /// <param name="konto_anl_od"></param>
        /// <param name="konto_anl_do"></param>
        /// <param name="blad"></param>
        /// <param name="info"></param>
        public static void pKontrahentRodzaj(RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, ref long rodzaj_id, long rodzaj_id_tmp, bool czy_podrzedny, string nazwa,
            string konto, int konto_anl_od, int konto_anl_do, ref short blad, ref string info)
        {
            using (SqlCommand pCommand = connection.CreateCommand())
            {
                pCommand.CommandType = CommandType.StoredProcedure;
                pCommand.CommandText = "pKontrahentRodzaj";
                pCommand.Transaction = transakcja;
                // The caller's rodzaj_id goes in and is replaced by the procedure's @rodzaj_id
                // once the call completes.
                pCommand.Parameters.AddWithValue("@rodzaj_id", rodzaj_id).Direction = ParameterDirection.InputOutput;
                pCommand.Parameters.AddWithValue("@rodzaj_id_tmp", rodzaj_id_tmp);
                pCommand.Parameters.AddWithValue("@czy_podrzedny", czy_podrzedny);
                pCommand.Parameters.AddWithValue("@nazwa", nazwa);
                pCommand.Parameters.AddWithValue("@konto", konto);
                // The two account bounds are sent as ints as they are; no check that konto_anl_od
                // is at most konto_anl_do is made here.
                pCommand.Parameters.AddWithValue("@konto_anl_od", konto_anl_od);
                pCommand.Parameters.AddWithValue("@konto_anl_do", konto_anl_do);
                pCommand.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                pCommand.Parameters["@blad"].Direction = ParameterDirection.Output;
                pCommand.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                pCommand.Parameters["@info"].Direction = ParameterDirection.Output;


                // Any row returned is read and thrown away; the reader must be closed before the
                // output values below become available.
                using (SqlDataReader pReader = pCommand.ExecuteReader())
                {
                    pReader.Read();
                    pReader.Close();
                }

                // Each cast expects a non-null output of the matching SQL type (bigint, smallint,
                // varchar); DBNull throws InvalidCastException.
                rodzaj_id = (System.Int64)pCommand.Parameters["@rodzaj_id"].Value;
                blad = (System.Int16)pCommand.Parameters["@blad"].Value;
                info = (System.String)pCommand.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Usuń rodzaj kontrahenta
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="transakcja"></param>
        /// <param name="rodzaj_id"></param>
        /// <param name="nazwa"></param>
        /// <param name="usr_nazwa"></param>
        /// <param name="blad"></param>
        /// <param name="info"></param>
        public static void pKontrahentRodzaj_del(RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long rodzaj_id, string nazwa, string usr_nazwa,
            ref short blad, ref string info)
        {
            using (SqlCommand pCommand = connection.CreateCommand())
            {
                pCommand.CommandType = CommandType.StoredProcedure;
                pCommand.CommandText = "pKontrahentRodzaj_del";
                pCommand.Transaction = transakcja;
                pCommand.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                // nazwa and usr_nazwa are sent along with the id; a null string here means the
                // parameter counts as not supplied.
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

                // Only the status pair is returned; the caller's id is input only and stays as it
                // was.
                blad = (System.Int16)pCommand.Parameters["@blad"].Value;
                info = (System.String)pCommand.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Lista rodzajów kontrahentów
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="rodzaj_id"></param>
        /// <returns></returns>
        public static System.Data.DataTable pKontrahentRodzaj_lst(RalberiaSQLConnection connection, long rodzaj_id)
        {
            DataTable pTable = new DataTable();

            // The command has no transaction set here; the id is the only filter, and Fill takes
            // the first result set.
            using (SqlCommand pCommand = connection.CreateCommand())
            {
                pCommand.CommandType = CommandType.StoredProcedure;
                pCommand.CommandText = "pKontrahentRodzaj_lst";
                pCommand.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);

                using (SqlDataAdapter pAdapter = new SqlDataAdapter(pCommand))
                {
                    pAdapter.Fill(pTable);
                }
            }

            return pTable;
        }
    }
}
