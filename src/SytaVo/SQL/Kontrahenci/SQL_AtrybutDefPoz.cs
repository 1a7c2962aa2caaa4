/*
 * Wraps the save, delete and list stored procedures for dbo.KontrahentAtrybutDefPoz. A position is
 * saved under an atrybut_id and gets back its own atrybut_poz_id, the same value the
 * contractor-attribute save passes as @atrybut_poz_id. Every call runs on the caller's connection
 * and transaction. Save and delete hand back the procedure's status code and message through ref
 * parameters without acting on them.
 */
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL.Kontrahenci
{
    class AtrybutDefPoz
    {
        #region pKontrahentAtrybutDefPoz(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long atrybut_poz_id, long atrybut_id, string nazwa, bool czy_aktywny, short sort, ref short blad, ref string info)
        /// <summary>
        /// Funkcja zapisujaca dane w tabeli dbo.KontrahentAtrybutDefPoz
        /// </summary>
        public static void pKontrahentAtrybutDefPoz(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long atrybut_poz_id, long atrybut_id, string nazwa, bool czy_aktywny, short sort, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pKontrahentAtrybutDefPoz";
                cmd.Transaction = transakcja;

                // atrybut_poz_id goes in and comes back. Whatever value the procedure leaves (for
                // example 12) replaces the caller's variable after the call.
                cmd.Parameters.Add("@atrybut_poz_id", atrybut_poz_id);
                cmd.Parameters["@atrybut_poz_id"].Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@atrybut_id", atrybut_id);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@czy_aktywny", czy_aktywny);
                cmd.Parameters.AddWithValue("@sort", sort);
                // The status outputs are declared with a type but no value, since nothing is sent
                // in. The 250 size caps the message the procedure can return in @info.
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;


                // Output values become readable only after the reader is closed, so closing it
                // must come before the reads below.
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }

                // A NULL in any output arrives as DBNull and makes its cast throw
                // InvalidCastException, so the procedure has to set the id, @blad and @info.
                atrybut_poz_id = (long)cmd.Parameters["@atrybut_poz_id"].Value;

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        #endregion

        #region pKontrahentAtrybutDefPoz_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long atrybut_poz_id, ref short blad, ref string info)
        /// <summary>
        /// Procedura usuwa rekord w tabeli KontrahentAtrybutDefPoz oraz odpowiednie rekordy w KontrahentAtrybut
        /// </summary>
        /// <param name="atrybut_poz_id">Id pozycji słownika</param>
        /// <param name="blad">Zmienna z kodem błędu</param>
        /// <param name="info">Informacja o błędzie</param>
        public static void pKontrahentAtrybutDefPoz_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long atrybut_poz_id, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pKontrahentAtrybutDefPoz_del";
                cmd.Transaction = transakcja;

                // Only the position id is sent. Any related rows are handled inside the procedure,
                // and the result comes back only through @blad and @info.
                cmd.Parameters.AddWithValue("@atrybut_poz_id", atrybut_poz_id);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        #endregion

        #region pKontrahentAtrybutDefPoz_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long atrybut_id, long atrybut_poz_id)
        /// <summary>
        /// Procedura zwraca zapytanie
        /// </summary>
        /// <param name="connection">Połączenie</param>
        /// <param name="transakcja">Transakcja</param>
        /// <param name="atrybut_id">Id atrybutu</param>
        /// <param name="atrybut_poz_id">Id pozycji</param>
        /// <returns>Tabele danych</returns>
        public static DataTable pKontrahentAtrybutDefPoz_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long atrybut_id, long atrybut_poz_id)
        {
            DataTable dt_dane = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pKontrahentAtrybutDefPoz_lst";
                cmd.Transaction = transakcja;

                // Both ids are sent exactly as given, and which rows come back depends entirely on
                // how the procedure reads them.
                cmd.Parameters.AddWithValue("@atrybut_id", atrybut_id);
                cmd.Parameters.AddWithValue("@atrybut_poz_id", atrybut_poz_id);


                // Fill leaves the connection in the state it found it and loads the first result
                // set. An empty result gives a table with zero rows, not null.
                using (SqlDataAdapter Adap = new SqlDataAdapter(cmd))
                    Adap.Fill(dt_dane);
            }
            return dt_dane;
        }
        #endregion 
    }
}
