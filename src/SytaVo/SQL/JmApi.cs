using SytaVo.SQL.Typy;
using ZenriBex;
using System;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    internal class Jm
    {
        /// <summary>
        /// Tworzenie-modyfikacja jednostek miary
        /// </summary>
        /// <param name="connection">Połączenie z bazą danych</param>
        /// <param name="transakcja">Transakcja bazodanowa</param>
        /// <param name="jm_id">ID jednostki miary (0-dodanie nowego)</param>
        /// <param name="symbol">Symbol jednostki miary</param>
        /// <param name="nazwa">Nazwa jednostki miary</param>
        /// <param name="edikod">Kod EDI jednostki miary</param>
        /// <param name="czy_ilosc">Flaga określająca czy jmiara jest typu ilość?</param>
        /// <param name="czy_masa">Flaga określająca czy jmiara jest typu masa?</param>
        /// <param name="czy_dlugosc">Flaga określająca czy jmiara jest typu długość?</param>
        /// <param name="czy_pole">Flaga określająca czy jmiara jest typu pole?</param>
        /// <param name="czy_objetosc">Flaga określająca czy jmiara jest typu objętość?</param>
        /// <param name="czy_czas">Flaga określająca czy jmiara jest typu czas?</param>
        /// <param name="precyzja">Domyślna liczba miejsc po przecinku</param>
        /// <param name="blad">out Kod błędu w bazie danych</param>
        /// <param name="info">out Komunikat błędu w bazie danych</param>
        public static void pJm(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long jm_id, string symbol, 
            string nazwa, string edikod, bool czy_ilosc, bool czy_masa, bool czy_dlugosc, bool czy_pole, 
            bool czy_objetosc, bool czy_czas, Int16 precyzja, ref Int16 blad, ref string info)
        {
            // Disposing the command leaves the connection open. The connection must already be
            // open here, because ExecuteReader does not open it.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pJm";
                // While a local transaction is pending on the connection, SqlClient rejects any
                // command that does not carry that transaction. It also rejects a transaction that
                // belongs to a different connection.
                cmd.Transaction = transakcja;
                // InputOutput sends the current id and receives whatever the procedure leaves in
                // the parameter. After a call with 0, jm_id holds the id the procedure returned. A
                // long value is sent as bigint.
                cmd.Parameters.AddWithValue("@jm_id", jm_id).Direction = ParameterDirection.InputOutput;
                // A null string leaves the parameter without a value, so the procedure treats it
                // as not supplied rather than receiving NULL. A non-null string is sent as
                // nvarchar.
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@edikod", edikod);
                cmd.Parameters.AddWithValue("@czy_ilosc", czy_ilosc);
                cmd.Parameters.AddWithValue("@czy_masa", czy_masa);
                cmd.Parameters.AddWithValue("@czy_dlugosc", czy_dlugosc);
                cmd.Parameters.AddWithValue("@czy_pole", czy_pole);
                cmd.Parameters.AddWithValue("@czy_objetosc", czy_objetosc);
                cmd.Parameters.AddWithValue("@czy_czas", czy_czas);
                // An Int16 value is sent as smallint.
                cmd.Parameters.AddWithValue("@precyzja", precyzja);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt); cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                // A message longer than 250 characters comes back cut to its first 250.
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250); cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // Output parameter values reach the client only after the reader has been closed,
                // so they must be read after this block. Any row that Read fetches is discarded.
                using (SqlDataReader reader = cmd.ExecuteReader())
                    reader.Read();

                // Each output must come back non-NULL. A NULL arrives as DBNull and the cast
                // throws InvalidCastException. The fields are assigned in order, so a failure on
                // blad leaves jm_id already updated and info untouched.
                jm_id   = (long)cmd.Parameters["@jm_id"].Value;
                blad    = (Int16)cmd.Parameters["@blad"].Value;
                info    = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Usuwanie jednostki miary
        /// </summary>
        /// <param name="connection">Połączenie z bazą danych</param>
        /// <param name="transakcja">Transakcja bazodanowa</param>
        /// <param name="jm_id">ID usuwanej jednostki miary</param>
        /// <param name="symbol">Symbol jednostki miary</param>
        /// <param name="usr_nazwa">Nazwa użytkownika usuwającego wiersz</param>
        /// <param name="blad">out Kod błędu w bazie danych</param>
        /// <param name="info">out Komunikat błędu w bazie danych</param>
        public static void pJm_del(RalberiaSQLConnection connection, SqlTransaction transakcja, 
            long jm_id, string symbol, string usr_nazwa, ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pJm_del";
                cmd.Transaction = transakcja;
                // Unlike pJm, the id here is input only and jm_id is never changed by the call.
                cmd.Parameters.AddWithValue("@jm_id", jm_id);
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt); cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250); cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // The outputs are read only after the reader closes, as in pJm.
                using (SqlDataReader reader = cmd.ExecuteReader())
                    reader.Read();

                // A NULL in either output makes its cast throw.
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Pobranie listy jednostek miary
        /// </summary>
        /// <param name="connection">Połączenie z bazą danych</param>
        /// <param name="jm_id">ID jednostki miary (0-aktualna lista jm)</param>
        /// <returns>Lista jednostek miary</returns>
        public static DataTable pJm_lst(RalberiaSQLConnection connection, long jm_id)
        {
            // No transaction is set on this command. It therefore cannot run on a connection that
            // has a pending local transaction. Fill opens a closed connection itself and closes it
            // again afterwards.
            DataTable dataTable = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pJm_lst";
                cmd.Parameters.AddWithValue("@jm_id", jm_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    adapter.Fill(dataTable);
            }
            return dataTable;
        }

        /// <summary>
        /// Przypisanie precyzji jednostki miary towarom
        /// </summary>
        /// <param name="connection">Połączenie z bazą danych</param>
        /// <param name="transakcja">Transakcja bazodanowa</param>
        /// <param name="jm_id">ID jednostki miary</param>
        /// <param name="precyzja">Liczba miejsc po przecinku</param>
        /// <param name="usr_nazwa">Nazwa użytkownika wykonującego operację</param>
        /// <param name="blad">out Kod błędu w bazie danych</param>
        /// <param name="info">out Komunikat błędu w bazie danych</param>
        public static void pJmPrecyzja2Towar(RalberiaSQLConnection connection, SqlTransaction transakcja, 
            long jm_id, Int16 precyzja, string usr_nazwa, ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pJmPrecyzja2Towar";
                cmd.Transaction = transakcja;
                // This method sends only jm_id, precyzja and usr_nazwa; any rows it changes are
                // determined inside the procedure.
                cmd.Parameters.AddWithValue("@jm_id", jm_id);
                cmd.Parameters.AddWithValue("@precyzja", precyzja);
                cmd.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt); cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250); cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // The reader must be closed before blad and info hold their values.
                using (SqlDataReader reader = cmd.ExecuteReader())
                    reader.Read();

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Tworzenie-modyfikacja przelicznika jednostek miary
        /// </summary>
        /// <param name="connection">Połączenie z bazą danych</param>
        /// <param name="transakcja">Transakcja bazodanowa</param>
        /// <param name="przelicznik_id">ID przelicznika (0-dodanie nowego)</param>
        /// <param name="jm_id">ID jednostki miary</param>
        /// <param name="jm_id_cel">ID docelowej jednostki miary</param>
        /// <param name="mnoznik">Mnożnik przelicznika</param>
        /// <param name="blad">out Kod błędu w bazie danych</param>
        /// <param name="info">out Komunikat błędu w bazie danych</param>
        public static void pJmPrzelicz(RalberiaSQLConnection connection, SqlTransaction transakcja, 
            ref long przelicznik_id, long jm_id, long jm_id_cel, decimal mnoznik, ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pJmPrzelicz";
                cmd.Transaction = transakcja;
                // This is the same in-out id pattern as jm_id in pJm: passing 0 returns the id the
                // procedure produced.
                cmd.Parameters.AddWithValue("@przelicznik_id", przelicznik_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@jm_id", jm_id);
                cmd.Parameters.AddWithValue("@jm_id_cel", jm_id_cel);
                // A decimal parameter takes its precision and scale from the value passed.
                cmd.Parameters.AddWithValue("@mnoznik", mnoznik);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt); cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250); cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader reader = cmd.ExecuteReader())
                    reader.Read();

                // If the procedure does not set the id, it comes back as DBNull and the cast
                // throws before blad and info are read.
                przelicznik_id = (long)cmd.Parameters["@przelicznik_id"].Value;
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Pobranie listy przeliczników
        /// </summary>
        /// <param name="connection">Połączenie z bazą danych</param>
        /// <param name="transakcja">Transakcja bazodanowa</param>
        /// <param name="jm_id">ID jednostki miary</param>
        /// <param name="przelicznik_id">ID przelicznika (0-aktualna lista przeliczników)</param>
        /// <returns>Lista przeliczników</returns>
        public static DataTable pJmPrzelicz_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, 
            long jm_id, long przelicznik_id)
        {
            DataTable dataTable = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pJmPrzelicz_lst";
                // Unlike pJm_lst, this list call carries the transaction. It can therefore run
                // inside an open transaction and read rows written earlier in it.
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@jm_id", jm_id);
                cmd.Parameters.AddWithValue("@przelicznik_id", przelicznik_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    adapter.Fill(dataTable);
            }
            return dataTable;
        }
    }
}
