/*
 * Wraps three stored procedures that save, delete and list records keyed by rodzaj_id, each run on
 * the caller's connection and enlisted in the caller's transaction. The save and delete calls pass
 * their inputs as parameters, run the procedure through a reader that is read once and closed, and
 * then copy the output parameters back into ref arguments. The list call fills a DataTable through
 * an adapter instead. No method here opens, commits or rolls back anything, so the caller owns the
 * connection and transaction lifetime.
 */
namespace SytaVo.SQL
{
    using System.Data;
    using System.Data.SqlClient;

    internal class DokKasRodz
    {
        /// <summary>
        /// Sends all flags and text fields to pDokKasRodz and reports the outcome through blad and
        /// info; rodzaj_id may come back changed.
        /// </summary>
        public static void pDokKasRodz(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja,
            ref long rodzaj_id,
            bool aktywny, bool czy_bo, bool czy_kp, bool czy_zaliczka,
            bool czy_dokspr, bool czy_dokzak, bool czy_dokzao, bool czy_dokzad,
            bool czy_bank, bool czy_kontrahent, bool czy_pracownik, bool czy_kurs_roznica,
            string symbol, string nazwa, string konto, string konto_get,
            short sort,
            ref short blad,
            ref string info
        )
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokKasRodz";
                // The command must carry the caller's transaction; SqlClient rejects a command
                // without it while the connection has a pending local transaction.
                cmd.Transaction = transakcja;
                // Marked input-output so the value the procedure leaves in @rodzaj_id can be
                // copied back into the caller's variable below.
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@aktywny", aktywny);
                cmd.Parameters.AddWithValue("@czy_bo", czy_bo);
                cmd.Parameters.AddWithValue("@czy_kp", czy_kp);
                cmd.Parameters.AddWithValue("@czy_zaliczka", czy_zaliczka);
                cmd.Parameters.AddWithValue("@czy_dokspr", czy_dokspr);
                cmd.Parameters.AddWithValue("@czy_dokzak", czy_dokzak);
                cmd.Parameters.AddWithValue("@czy_dokzao", czy_dokzao);
                cmd.Parameters.AddWithValue("@czy_dokzad", czy_dokzad);
                cmd.Parameters.AddWithValue("@czy_bank", czy_bank);
                cmd.Parameters.AddWithValue("@czy_kontrahent", czy_kontrahent);
                cmd.Parameters.AddWithValue("@czy_pracownik", czy_pracownik);
                cmd.Parameters.AddWithValue("@czy_kurs_roznica", czy_kurs_roznica);
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@konto", konto);
                cmd.Parameters.AddWithValue("@konto_get", konto_get);
                cmd.Parameters.AddWithValue("@sort", sort);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                // The message is capped at 250 characters; longer text from the procedure is cut
                // to that size.
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;
                // Output parameter values are only filled in after the reader is closed, so this
                // block must finish before the values are read.
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
                // These casts need non-NULL outputs; a NULL arrives as DBNull.Value and the cast
                // throws InvalidCastException.
                rodzaj_id = (long)cmd.Parameters["@rodzaj_id"].Value;
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// Unlike the save call, rodzaj_id is input only here, and the result comes back solely
        /// through blad and info.
        /// </summary>
        public static void pDokKasRodz_del(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja,
            long rodzaj_id, string symbol,
            string usr_nazwa,
            ref short blad,
            ref string info
        )
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokKasRodz_del";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;
                // Same read-and-close step as in the save call, so the outputs are ready for the
                // lines that follow.
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// Returns whatever rows the procedure selects for rodzaj_id; if it selects none, the table
        /// comes back empty.
        /// </summary>
        public static DataTable pDokKasRodz_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja,
            long rodzaj_id
        )
        {
            DataTable ret = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokKasRodz_lst";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    // Fill creates the columns from the result set and adds its rows to ret.
                    adapter.Fill(ret);
                }
            }
            return ret;
        }
    }
}
