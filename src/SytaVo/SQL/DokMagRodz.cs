using System;
using System.Data;
using System.Data.SqlClient;

using ZenriBex;

namespace SytaVo.SQL
{
    /// <summary>
    /// Opis definicji dokumentu magazynowego
    /// </summary>
    class DokMagRodz
    {

        /// <summary>
        /// Wstawienie lub aktualizacja definicji dokumentu magazynowego
        /// </summary>
        /// <param name="rodzaj_id">Rodzaj dokumentu magazynowego</param>
        /// <param name="aktywny">Czy rekord jest aktywny</param>
        /// <param name="symbol">Symbol definicji</param>
        /// <param name="nazwa">Nazwa definicji</param>
        /// <param name="czy_bo">Czy to BO</param>
        /// <param name="czy_korekta">Czy to korekta dokumentu</param>
        /// <param name="czy_inwent">Czy rozchód do inwentaryzacji</param>
        /// <param name="czy_komplet">Czy komplet</param>
        /// <param name="czy_przychod">Przychodowy</param>
        /// <param name="czy_zewnetrzny">Zewnętrzny</param>
        /// <param name="rodzaj_id_pod">Rodzaj dokumentu powiązanego</param>
        /// <param name="maska">Maska numeracji</param>
        /// <param name="maska_kor">Maska numeracji korekt</param>
        /// <param name="numer_dl">Długość numeru</param>
        /// <param name="numer_zn">Znak wypełnienia</param>
        /// <param name="konto">Domyślne konto finansowe</param>
        /// <param name="wdrdok_id">WDR/DOK</param>
        /// <param name="sort">Kolejność sortowania</param>
        /// <param name="blad">Obszar wynikowy: kod błędu</param>
        /// <param name="info">Obszar wynikowy: komunikat dla użytkownika</param>
        public static void pDokMagRodz(RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 rodzaj_id, Boolean aktywny, String symbol, String nazwa,
            Boolean czy_bo, Boolean czy_korekta, Boolean czy_inwent, Boolean czy_komplet, Boolean czy_przychod, Boolean czy_zewnetrzny, Boolean czy_przesuniecie, Int64 rodzaj_id_pod, String maska, String maska_kor, Int16 numer_dl, String numer_zn,
            String konto, Int64 wdrdok_id, Int64 sort, ref Int16 blad, ref String info)
        {
            // The command is enlisted in transakcja, which may be null when no transaction is
            // open. If the connection has a pending local transaction, SqlClient refuses to run a
            // command whose Transaction is not that one. The insert, the delete and the list calls
            // all follow this rule.
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDokMagRodz";
                command.Transaction = transakcja;
                // InputOutput: the caller's rodzaj_id is sent in, then overwritten with whatever
                // the procedure writes back. The ref variable therefore ends up holding the ID the
                // procedure reports. AddWithValue on an Int64 declares it bigint, so the value
                // read back is an Int64.
                command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@aktywny", aktywny);
                command.Parameters.AddWithValue("@symbol", symbol);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@czy_bo", czy_bo);
                command.Parameters.AddWithValue("@czy_korekta", czy_korekta);
                command.Parameters.AddWithValue("@czy_inwent", czy_inwent);
                command.Parameters.AddWithValue("@czy_komplet", czy_komplet);
                command.Parameters.AddWithValue("@czy_przychod", czy_przychod);
                command.Parameters.AddWithValue("@czy_zewnetrzny", czy_zewnetrzny);
                command.Parameters.AddWithValue("@czy_przesuniecie", czy_przesuniecie);
                command.Parameters.AddWithValue("@rodzaj_id_pod", rodzaj_id_pod);
                command.Parameters.AddWithValue("@maska", maska);
                command.Parameters.AddWithValue("@maska_kor", maska_kor);
                // AddWithValue infers SQL types from the CLR types: Int16 goes as smallint,
                // Boolean as bit, Int64 as bigint and String as nvarchar.
                command.Parameters.AddWithValue("@numer_dl", numer_dl);
                command.Parameters.AddWithValue("@numer_zn", numer_zn);
                command.Parameters.AddWithValue("@konto", konto);
                command.Parameters.AddWithValue("@wdrdok_id", wdrdok_id);
                command.Parameters.AddWithValue("@sort", sort);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                // An output message longer than 250 characters comes back cut to 250.
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                // Output parameters are filled only once the reader is closed, so this step must
                // come before the reads below. Only the first row of the first result set is
                // touched, and any other rows are discarded.
                using (SqlDataReader reader = command.ExecuteReader()) { reader.Read(); reader.Close(); }
                // The procedure must set all three outputs. A NULL arrives as DBNull, and the
                // unboxing casts then throw InvalidCastException.
                rodzaj_id = (Int64)command.Parameters["@rodzaj_id"].Value;
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (String)command.Parameters["@info"].Value;
            }

        } // pDokMagRodz

        /// <summary>
        /// Usunięcie definicji dokumentu magazynowego
        /// </summary>
        /// <param name="rodzaj_id">Rodzaj dokumentu magazynowego</param>
        /// <param name="nazwa">Nazwa definicji (do logu)</param>
        /// <param name="usr_nazwa">Nazwa usera (do logu)</param>
        /// <param name="blad">Obszar wynikowy: kod błędu</param>
        /// <param name="info">Obszar wynikowy: komunikat dla użytkownika</param>
        public static void pDokMagRodz_del(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 rodzaj_id, String nazwa, String usr_nazwa, ref Int16 blad, ref String info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDokMagRodz_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                // As in the insert, @blad and @info are read only after the reader is closed. Both
                // must be non-null for the casts to succeed.
                using (SqlDataReader reader = command.ExecuteReader()) { reader.Read(); reader.Close(); }
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (String)command.Parameters["@info"].Value;
            }
        } // pDokMagRodz_del

        /// <summary>
        /// Wyszukiwanie definicji dokumentu magazynowego
        /// </summary>
        /// <param name="rodzaj_id">Rodzaj dokumentu magazynowego</param>
        /// <returns>Recordset z definicjami dokumentów magazynowych</returns>
        public static DataTable pDokMagRodz_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 rodzaj_id)
        {
            // When nothing matches, the caller gets a table with zero rows, never null.
            DataTable records = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pDokMagRodz_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                // Fill(DataTable) loads only the first result set the procedure returns.
                using (SqlDataAdapter adapter = new SqlDataAdapter(command)) { adapter.Fill(records); }
            }
            return records;
        } // pDokMagRodz_lst

    }

}
