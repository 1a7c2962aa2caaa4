using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL.NFirma
{
    /// <summary>
    /// Static wrappers for the FirmaMpk procedures: save, delete and list.
    /// </summary>
    class FirmaMpk
    {
        #region FirmaMpk()
        /// <summary>
        /// All members are static, so an instance carries no state.
        /// </summary>
        public FirmaMpk()
        { }
        #endregion

        #region pFirmaMpk
        /// <summary>
        /// Dodanie nowego rejonu MPK
        /// </summary>
        /// <param name="mpk_id">Id rejonu MPK</param>
        /// <param name="mpk_id_tmp">Identyfikacja rejonu nadrzędnego dla rejonu tworzonego, gdy ono istnieje</param>
        /// <param name="czy_podrzedny">Sygnalizuje czy rejon jest podrzędny</param>
        /// <param name="symbol">Symbol</param>
        /// <param name="nazwa">Nazwa rejonu</param>
        /// <param name="konto">Rachunek danego rejonu.</param>
        /// <param name="czy_aktywny"> Sygnalizuje czy rejon jest aktywny</param>
        /// <param name="czy_sprzedaz">Sygnalizuje czy rejon odnosi się do sprzedaży</param>
        /// <param name="czy_zakupy">Sygnalizuje czy rejon odnosi się do zakupów</param>
        /// <param name="czy_personel">Sygnalizuje czy rejon odnosi się do personelu</param>
        /// <param name="czy_majatek">Sygnalizuje czy rejon odnosi się do majątku</param>
        /// <param name="blad">Kod błędu</param>
        /// <param name="info">Opis błędu</param>
        public static void pFirmaMpk(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long mpk_id, long mpk_id_tmp, bool czy_podrzedny, string symbol,
                                    string nazwa, string konto, bool czy_aktywny, bool czy_sprzedaz, bool czy_zakupy, bool czy_personel, bool czy_majatek, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFirmaMpk";
                cmd.Transaction = transakcja;

                // InputOutput: the procedure's mpk_id overwrites the caller's variable after the
                // call.
                cmd.Parameters.AddWithValue("@mpk_id", mpk_id).Direction = ParameterDirection.InputOutput;
                // Sent unconditionally, whatever czy_podrzedny says.
                cmd.Parameters.AddWithValue("@mpk_id_tmp", mpk_id_tmp);
                cmd.Parameters.AddWithValue("@czy_podrzedny", czy_podrzedny);
                // A null symbol, nazwa or konto leaves Value null, so SqlClient omits that
                // parameter entirely.
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@konto", konto);
                cmd.Parameters.AddWithValue("@czy_aktywny", czy_aktywny);
                cmd.Parameters.AddWithValue("@czy_sprzedaz", czy_sprzedaz);
                cmd.Parameters.AddWithValue("@czy_zakupy", czy_zakupy);
                cmd.Parameters.AddWithValue("@czy_personel", czy_personel);
                cmd.Parameters.AddWithValue("@czy_majatek", czy_majatek);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // Output parameters are filled only after the reader closes, so keep the reads
                // below this block.
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }

                // These casts throw if the procedure leaves an output NULL.
                mpk_id = (long)cmd.Parameters["@mpk_id"].Value;

                blad = (short)cmd.Parameters["@blad"].Value;

                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        #endregion

        #region pFirmaMpk_del
        /// <summary>
        /// Usunięcie wcześniej utworzonego rejonu MPK
        /// </summary>
        /// <param name="connection">Wskazuje połączenie z bazą danych</param>
        /// <param name="transakcja">Przekazuje transakcję</param>
        /// <param name="mpk_id">Przekazuje parametry do zapytania: Id rejonu MPK</param>
        /// <param name="symbol">Symbol</param>
        /// <param name="usr_id">Id uzytkownika</param>
        /// <param name="usr_del">Uzytkownik usuwajacy</param>
        /// <param name="blad">Kod błędu</param>
        /// <param name="info">Opis błędu</param>
        public static void pFirmaMpk_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long mpk_id, string symbol, long usr_id, string usr_del,
                                        ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFirmaMpk_del";
                cmd.Transaction = transakcja;

                // The row is identified by both mpk_id and symbol, and usr_id with usr_del tell
                // the procedure who is deleting.
                cmd.Parameters.AddWithValue("@mpk_id", mpk_id);
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_del", usr_del);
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

        #region pFirmaMpk_lst
        /// <summary>
        /// Wykonuje procedurę pokazującą wszystkie wymagane pola
        /// </summary>
        /// <param name="connection">Wskazuje połączenie z bazą danych</param>
        /// <param name="transakcja">Przekazuje transakcję</param>
        /// <param name="mpk_id">Przekazuje parametry do zapytania: Id rejonu MPK</param>
        /// <returns>Tabela danych</returns>
        public static DataTable pFirmaMpk_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long mpk_id)
        {
            DataTable dt_dane = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFirmaMpk_lst";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@mpk_id", mpk_id);

                // Fill opens and closes a closed connection itself. No rows gives an empty table,
                // not null.
                using (SqlDataAdapter Adap = new SqlDataAdapter(cmd))
                    Adap.Fill(dt_dane);
            }
            return dt_dane;
        }
        #endregion

    }
}
