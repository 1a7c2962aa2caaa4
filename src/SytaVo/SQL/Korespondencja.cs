/*
 * Runs the stored procedures for correspondence entries: register, delete, a filtered list, and
 * rKontrahentKoperta, which returns print data. Register sends a full entry, including
 * counterparty, contact, content and user fields, and reads back the entry id with the status pair
 * @blad and @info. Delete sends the id with content and a user name and reads back only the status
 * pair. The list method maps null date bounds to DBNull before filling a DataTable. The print
 * method attaches a table-valued parameter only when it has rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL
{
    /// <summary>
    /// Stateless; each static method builds and disposes one command on the caller's connection.
    /// </summary>
    class Korespondencja
    {
        /// <summary>
        /// Rejestruj korespondencję
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="transakcja"></param>
        /// <param name="post_id"></param>
        /// <param name="post_id_nad"></param>
        /// <param name="rodzaj_id"></param>
        /// <param name="data"></param>
        /// <param name="kontrahent_id"></param>
        /// <param name="kontrahent_nazwa"></param>
        /// <param name="kontrahent_adres"></param>
        /// <param name="kontakt_id"></param>
        /// <param name="kontakt"></param>
        /// <param name="tresc"></param>
        /// <param name="uwagi"></param>
        /// <param name="obiekt_id"></param>
        /// <param name="doknag_id"></param>
        /// <param name="usr_nazwa"></param>
        /// <param name="usr_ins"></param>
        /// <param name="blad"></param>
        /// <param name="info"></param>
        public static void pKorespondencja(RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, ref long post_id, long post_id_nad, long rodzaj_id,
            DateTime data, long kontrahent_id, string kontrahent_nazwa, string kontrahent_adres, long kontakt_id, string kontakt, string tresc, string uwagi,
            long obiekt_id, long doknag_id, string usr_nazwa, string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand pCommand = connection.CreateCommand())
            {
                pCommand.CommandType = CommandType.StoredProcedure;
                pCommand.CommandText = "pKorespondencja";
                pCommand.Transaction = transakcja;
                // post_id is InputOutput, so the caller's value is sent and the procedure's value
                // is written back after execution.
                pCommand.Parameters.AddWithValue("@post_id", post_id).Direction = ParameterDirection.InputOutput;
                pCommand.Parameters.AddWithValue("@post_id_nad", post_id_nad);
                pCommand.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                // A DateTime argument is inferred as SQL datetime, whose range starts in 1753; a
                // default DateTime such as DateTime.MinValue fails with an overflow when the
                // command runs.
                pCommand.Parameters.AddWithValue("@data", data);
                pCommand.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                pCommand.Parameters.AddWithValue("@kontrahent_nazwa", kontrahent_nazwa);
                pCommand.Parameters.AddWithValue("@kontrahent_adres", kontrahent_adres);
                pCommand.Parameters.AddWithValue("@kontakt_id", kontakt_id);
                pCommand.Parameters.AddWithValue("@kontakt", kontakt);
                pCommand.Parameters.AddWithValue("@tresc", tresc);
                pCommand.Parameters.AddWithValue("@uwagi", uwagi);
                pCommand.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                pCommand.Parameters.AddWithValue("@doknag_id", doknag_id);
                pCommand.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                pCommand.Parameters.AddWithValue("@usr_ins", usr_ins);
                pCommand.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                pCommand.Parameters["@blad"].Direction = ParameterDirection.Output;
                pCommand.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                pCommand.Parameters["@info"].Direction = ParameterDirection.Output;


                // The reader is read once and closed so that SqlClient fills post_id, blad and
                // info, which are read after this block.
                using (SqlDataReader pReader = pCommand.ExecuteReader())
                {
                    pReader.Read();
                    pReader.Close();
                }

                // If the procedure leaves any output NULL, the direct cast from DBNull throws
                // InvalidCastException.
                post_id = (System.Int64)pCommand.Parameters["@post_id"].Value;
                blad = (System.Int16)pCommand.Parameters["@blad"].Value;
                info = (System.String)pCommand.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Usuń korespondencję
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="transakcja"></param>
        /// <param name="post_id"></param>
        /// <param name="tresc"></param>
        /// <param name="usr_nazwa"></param>
        /// <param name="blad"></param>
        /// <param name="info"></param>
        public static void pKorespondencja_del(RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long post_id, string tresc,
            string usr_nazwa, ref short blad, ref string info)
        {
            using (SqlCommand pCommand = connection.CreateCommand())
            {
                pCommand.CommandType = CommandType.StoredProcedure;
                pCommand.CommandText = "pKorespondencja_del";
                pCommand.Transaction = transakcja;
                // tresc and usr_nazwa are sent along with the id to the delete procedure; the
                // caller's post_id is not changed.
                pCommand.Parameters.AddWithValue("@post_id", post_id);
                pCommand.Parameters.AddWithValue("@tresc", tresc);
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

                blad = (System.Int16)pCommand.Parameters["@blad"].Value;
                info = (System.String)pCommand.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Lista korespondencji
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="transakcja"></param>
        /// <param name="post_id"></param>
        /// <param name="czy_in"></param>
        /// <param name="czy_out"></param>
        /// <param name="kontrahent_id"></param>
        /// <param name="data_od"></param>
        /// <param name="data_do"></param>
        /// <param name="rodzaj_id"></param>
        /// <returns></returns>
        public static System.Data.DataTable pKorespondencja_lst(RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long post_id, bool czy_in, bool czy_out,
            long kontrahent_id, DateTime? data_od, DateTime? data_do, long rodzaj_id)
        {
            DataTable pTable = new DataTable();

            using (SqlCommand pCommand = connection.CreateCommand())
            {
                pCommand.CommandType = CommandType.StoredProcedure;
                pCommand.CommandText = "pKorespondencja_lst";
                pCommand.Transaction = transakcja;
                pCommand.Parameters.AddWithValue("@post_id", post_id);
                pCommand.Parameters.AddWithValue("@czy_in", czy_in);
                pCommand.Parameters.AddWithValue("@czy_out", czy_out);
                pCommand.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                // A null bound is sent as DBNull.Value, that is SQL NULL, rather than a null
                // reference, which SqlClient would treat as not supplied. A non-null DateTime?
                // boxes to a plain DateTime, so the type is inferred as datetime.
                if (data_od == null)
                    pCommand.Parameters.AddWithValue("@data_od", DBNull.Value);
                else
                    pCommand.Parameters.AddWithValue("@data_od", data_od);
                if (data_do == null)
                    pCommand.Parameters.AddWithValue("@data_do", DBNull.Value);
                else
                    pCommand.Parameters.AddWithValue("@data_do", data_do);
                // All other filters are sent as given, including false flags and zero ids; how
                // they narrow the result is up to the procedure.
                pCommand.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);

                using (SqlDataAdapter pAdapter = new SqlDataAdapter(pCommand))
                {
                    pAdapter.Fill(pTable);
                }
            }

            return pTable;
        }

        /// <summary>
        /// Utwórz dane do druku korespondencji
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="transakcja"></param>
        /// <param name="dKontrahent"></param>
        /// <param name="czy_faktura"></param>
        /// <returns></returns>
        public static System.Data.DataTable rKontrahentKoperta(RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, SytaVo.SQL.Typy.DDane dKontrahent, bool czy_faktura)
        {
            DataTable pTable = new DataTable();

            using (SqlCommand pCommand = connection.CreateCommand())
            {
                pCommand.CommandType = CommandType.StoredProcedure;
                pCommand.CommandText = "rKontrahentKoperta";
                pCommand.Transaction = transakcja;
                // The table-valued parameter is attached only when dKontrahent is non-null and has
                // at least one item. Otherwise @dKontrahent is left out and the procedure gets it
                // as not supplied.
                if (dKontrahent != null && dKontrahent.Count > 0)
                {
                    SqlParameter pParameterdKontrahent = pCommand.Parameters.AddWithValue("@dKontrahent", dKontrahent);
                    // TypeName must name the table type as declared in the database (dbo.dDane),
                    // and SqlDbType must be Structured for SqlClient to send the value as a
                    // table-valued parameter.
                    pParameterdKontrahent.TypeName = "dbo.dDane";
                    pParameterdKontrahent.SqlDbType = SqlDbType.Structured;
                }
                pCommand.Parameters.AddWithValue("@czy_faktura", czy_faktura);

                // Fill takes the first result set of rKontrahentKoperta; the czy_faktura flag is
                // always sent.
                using (SqlDataAdapter pAdapter = new SqlDataAdapter(pCommand))
                {
                    pAdapter.Fill(pTable);
                }
            }

            return pTable;
        }
    }
}
