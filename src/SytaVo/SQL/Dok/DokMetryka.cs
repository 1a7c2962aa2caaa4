/*
 * Thin wrappers over three document-metric stored procedures, run on the caller's open connection
 * inside the caller's transaction. pDokMetryka saves one metric record and returns its id together
 * with a status code and message through ref arguments. pDokMetryka_lst loads every result set
 * into a DataSet. pDokMetrykaGetSlownik loads one DataTable for a document header and object.
 */
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL.Dok
{
    class DokMetryka
    {
        public static void pDokMetryka(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, ref long metryka_id, long obiekt_id, long doknag_id, long slownik_id, long slownik_poz_id, string nazwa, string opis, decimal wrt1, decimal wrt2, decimal wrt3, string konto, ref short blad, ref string info)
        {
            using (SqlCommand sqlCommand = connection.CreateCommand())
            {
                sqlCommand.CommandType = CommandType.StoredProcedure;
                sqlCommand.CommandText = "pDokMetryka";
                sqlCommand.Transaction = transakcja;
                // AddWithValue infers bigint from the long value. Setting Direction on the
                // returned parameter makes it InputOutput without a second lookup.
                sqlCommand.Parameters.AddWithValue("@metryka_id", metryka_id).Direction = ParameterDirection.InputOutput;
                sqlCommand.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                sqlCommand.Parameters.AddWithValue("@doknag_id", doknag_id);
                sqlCommand.Parameters.AddWithValue("@slownik_id", slownik_id);
                sqlCommand.Parameters.AddWithValue("@slownik_poz_id", slownik_poz_id);
                sqlCommand.Parameters.AddWithValue("@nazwa", nazwa);
                sqlCommand.Parameters.AddWithValue("@opis", opis);
                sqlCommand.Parameters.AddWithValue("@wrt1", wrt1);
                sqlCommand.Parameters.AddWithValue("@wrt2", wrt2);
                sqlCommand.Parameters.AddWithValue("@wrt3", wrt3);
                sqlCommand.Parameters.AddWithValue("@konto", konto);
                sqlCommand.Parameters.Add("@blad", SqlDbType.SmallInt);
                sqlCommand.Parameters["@blad"].Direction = ParameterDirection.Output;
                sqlCommand.Parameters.Add("@info", SqlDbType.VarChar, 250);
                sqlCommand.Parameters["@info"].Direction = ParameterDirection.Output;
                // The reader is closed before the output values are read, because SqlClient sets
                // them only once the reader is done.
                using (SqlDataReader dr = sqlCommand.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
                // The unboxing casts need a bigint id and a smallint code. A DBNull from the
                // procedure makes them throw InvalidCastException.
                metryka_id = (long)sqlCommand.Parameters["@metryka_id"].Value;
                blad = (short)sqlCommand.Parameters["@blad"].Value;
                info = (string)sqlCommand.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// Fills a DataSet rather than a DataTable. Each result set returned by the procedure
        /// becomes its own table, named Table, Table1 and so on in order.
        /// </summary>
        public static DataSet pDokMetryka_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long metryka_id, long obiekt_id, long doknag_id)
        {
            DataSet ds = new DataSet();
            using (SqlCommand sqlCommand = connection.CreateCommand())
            {
                sqlCommand.CommandType = CommandType.StoredProcedure;
                sqlCommand.CommandText = "pDokMetryka_lst";
                sqlCommand.Transaction = transakcja;
                sqlCommand.Parameters.AddWithValue("@metryka_id", metryka_id);
                sqlCommand.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                sqlCommand.Parameters.AddWithValue("@doknag_id", doknag_id);
                using (SqlDataAdapter sda = new SqlDataAdapter(sqlCommand))
                {
                    sda.Fill(ds);
                }
            }

            return ds;
        }
        /// <summary>
        /// Returns the first result set for the given object and document header.
        /// </summary>
        public static DataTable pDokMetrykaGetSlownik(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long obiekt_id, long doknag_id)
        {
            DataTable dt = new DataTable();
            using (SqlCommand sqlCommand = connection.CreateCommand())
            {
                sqlCommand.CommandType = CommandType.StoredProcedure;
                sqlCommand.CommandText = "pDokMetrykaGetSlownik";
                sqlCommand.Transaction = transakcja;
                sqlCommand.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                sqlCommand.Parameters.AddWithValue("@doknag_id", doknag_id);
                using (SqlDataAdapter sda = new SqlDataAdapter(sqlCommand))
                {
                    sda.Fill(dt);
                }
            }

            return dt;
        }
    }
}
