using System;
using System.Data;
using System.Data.SqlClient;

using ZenriBex;

namespace SytaVo.SQL
{
    /// <summary>
    /// Inwentaryzacja
    /// </summary>
    class MagInw
    {

        /// <summary>
        /// Wstawienie lub aktualizacja inwentaryzacji
        /// </summary>
        /// <param name="maginw_id">ID inwentaryzacji</param>
        /// <param name="maginw_id_get">ID wyszukiwanego rekordu</param>
        /// <param name="data">Data inwentaryzacji</param>
        /// <param name="magazyn_id">Stan magazynu 'ID'</param>
        /// <param name="czy_stan_edit">Czy przepisać ilość głównego stanu magazynu</param>
        /// <param name="osoba_zlec">Zlecenie wykonania</param>
        /// <param name="osoba_nad">Nadzór nad inwentaryzacją</param>
        /// <param name="osoba_sklad">Materialne składniki majątku zdał</param>
        /// <param name="towar_rodzaj_id">Rodzaj towaru do przeniesienia, '<20> oznacza wszystkie</param>
        /// <param name="dokmag_rodzaj_id_pw">Dokument magazynowy PW</param>
        /// <param name="dokmag_rodzaj_id_rw">Dokument magazynowy RW</param>
        /// <param name="dokmag_rodzaj_id_bo">Bilans otwarcia</param>
        /// <param name="czy_przepisz_ilosc">Ilości ze stany zastąpić ilościami ze spisu z natury</param>
        /// <param name="opis">Opis ogólny inwentaryzacji</param>
        /// <param name="usr_ins">Pracownik wstawiający</param>
        /// <param name="blad">Obszar wynikowy: kod błędu</param>
        /// <param name="info">Obszar wynikowy: komunikat dla użytkownika</param>
        public static void pMagInw(RalberiaSQLConnection connection, SqlTransaction transakcja, Int16 tryb, ref Int64 maginw_id, Int64 maginw_id_get, DateTime data, Int64 magazyn_id, Boolean czy_stan_edit, String osoba_zlec, String osoba_nad, String osoba_sklad,
            Int64 towar_rodzaj_id, Int64 dokmag_rodzaj_id_pw, Int64 dokmag_rodzaj_id_rw, Int64 dokmag_rodzaj_id_bo, Boolean czy_przepisz_ilosc,
            String opis, String usr_ins, ref Int16 blad, ref String info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                // 300 seconds instead of the default 30, so this call may block for up to five
                // minutes before SqlClient raises a timeout SqlException.
                command.CommandTimeout = 300;

                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pMagInw";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@tryb", tryb);
                // The caller's maginw_id is sent in and replaced by the value the procedure writes
                // back. The cast below needs it to be a non-null bigint.
                command.Parameters.AddWithValue("@maginw_id", maginw_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@maginw_id_get", maginw_id_get);
                // DateTime is sent as SQL datetime, so dates before the year 1753 are rejected.
                // This includes DateTime.MinValue, which throws an overflow exception before
                // anything runs.
                command.Parameters.AddWithValue("@data", data);
                command.Parameters.AddWithValue("@magazyn_id", magazyn_id);
                command.Parameters.AddWithValue("@czy_stan_edit", czy_stan_edit);
                command.Parameters.AddWithValue("@osoba_zlec", osoba_zlec);
                command.Parameters.AddWithValue("@osoba_nad", osoba_nad);
                command.Parameters.AddWithValue("@osoba_sklad", osoba_sklad);
                command.Parameters.AddWithValue("@towar_rodzaj_id", towar_rodzaj_id);
                command.Parameters.AddWithValue("@dokmag_rodzaj_id_pw", dokmag_rodzaj_id_pw);
                command.Parameters.AddWithValue("@dokmag_rodzaj_id_rw", dokmag_rodzaj_id_rw);
                command.Parameters.AddWithValue("@dokmag_rodzaj_id_bo", dokmag_rodzaj_id_bo);
                command.Parameters.AddWithValue("@czy_przepisz_ilosc", czy_przepisz_ilosc);
                command.Parameters.AddWithValue("@opis", opis);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                // Closing the reader is what fills @maginw_id, @blad and @info. Rows returned by
                // the procedure beyond the first are ignored.
                using (SqlDataReader reader = command.ExecuteReader()) { reader.Read(); reader.Close(); }
                // A NULL in any of the three outputs makes its cast throw InvalidCastException.
                maginw_id = (Int64)command.Parameters["@maginw_id"].Value;
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (String)command.Parameters["@info"].Value;
            }
        } // pMagInw

        /// <summary>
        /// Wstawienie lub aktualizacja pozycji inwentaryzacji
        /// </summary>
        /// <param name="maginw_poz_id">ID pozycji inwentaryzacji</param>
        /// <param name="magazyn_id">Stan magazynu 'ID'</param>
        /// <param name="maginw_id">Inwentaryzacja 'ID'</param>
        /// <param name="towar_id">Towar 'ID'</param>
        /// <param name="partia_id">Partia towaru 'ID'</param>
        /// <param name="ilosc_stan">Ilość ze stanu</param>
        /// <param name="ilosc_spis">Ilość spisana</param>
        /// <param name="cena">Cena</param>
        /// <param name="opis">Opis</param>
        /// <param name="blad">Obszar wynikowy: kod błędu</param>
        /// <param name="info">Obszar wynikowy: komunikat dla użytkownika</param>
        public static void pMagInwPoz(RalberiaSQLConnection connection, SqlTransaction transakcja, Int16 tryb, ref Int64 maginw_poz_id, Int64 magazyn_id, Int64 maginw_id, Int64 towar_id, Int64 partia_id, Decimal ilosc_stan, Decimal ilosc_spis, Decimal cena,
            String opis, Boolean czy_spisano, ref Int16 blad, ref String info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pMagInwPoz";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@tryb", tryb);
                // InputOutput: the position ID goes in as bigint and may come back changed.
                command.Parameters.AddWithValue("@maginw_poz_id", maginw_poz_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@magazyn_id", magazyn_id);
                command.Parameters.AddWithValue("@maginw_id", maginw_id);
                command.Parameters.AddWithValue("@towar_id", towar_id);
                command.Parameters.AddWithValue("@partia_id", partia_id);
                // The quantities and price go as decimal, with precision and scale taken from each
                // value.
                command.Parameters.AddWithValue("@ilosc_stan", ilosc_stan);
                command.Parameters.AddWithValue("@ilosc_spis", ilosc_spis);
                command.Parameters.AddWithValue("@cena", cena);
                command.Parameters.AddWithValue("@opis", opis);
                command.Parameters.AddWithValue("@czy_spisano", czy_spisano);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                // Output parameters become readable only after this reader is closed.
                using (SqlDataReader reader = command.ExecuteReader()) { reader.Read(); reader.Close(); }
                // The position ID is copied back only when the procedure returns a bigint. A NULL
                // leaves the caller's maginw_poz_id as it was instead of throwing, unlike @blad
                // and @info below.
                if (command.Parameters["@maginw_poz_id"].Value is Int64) { maginw_poz_id = (Int64)command.Parameters["@maginw_poz_id"].Value; }
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (String)command.Parameters["@info"].Value;
            }
        } // pMagInwPoz

        /// <summary>
        /// Zamknięcie inwentaryzacji
        /// </summary>
        /// <param name="tryb">Tryb pracy procedury (0-domyślnie, SHIFT, CTRL)</param>
        /// <param name="maginw_id">Inwentaryzacja 'ID'</param>
        /// <param name="usr_ins">Pracownik wstawiający</param>
        /// <param name="blad">Obszar wynikowy: kod błędu</param>
        /// <param name="info">Obszar wynikowy: komunikat dla użytkownika</param>
        public static void pMagInw_close(RalberiaSQLConnection connection, SqlTransaction transakcja, Int16 tryb, Int64 maginw_id, String usr_ins,
            ref Int16 blad, ref String info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                // 300 seconds, the same extended limit as pMagInw, instead of the 30-second
                // default.
                command.CommandTimeout = 300;

                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pMagInw_close";
                command.Transaction = transakcja;
                // tryb is an Int16, so it goes as smallint; the summary lists its modes as 0,
                // SHIFT and CTRL.
                command.Parameters.AddWithValue("@tryb", tryb);
                command.Parameters.AddWithValue("@maginw_id", maginw_id);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                // Closing the reader fills @blad and @info; both must be non-null for the casts.
                using (SqlDataReader reader = command.ExecuteReader()) { reader.Read(); reader.Close(); }
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (String)command.Parameters["@info"].Value;
            }
        } // pMagInw_close

        /// <summary>
        /// Odwołanie przeniesienia dokumentu inwentaryzacji do Stanu magazynu i wstawienie dokumentów powiązanych
        /// </summary>
        /// <param name="tryb">Tryb pracy wykonania</param>
        /// <param name="maginw_id">Inwentaryzacja ID</param>
        /// <param name="usr_id">Pracownik kasujący</param>
        /// <param name="usr_undo">Pracownik wykonujący akcję</param>
        public static void pMagInw_close_undo(RalberiaSQLConnection connection, SqlTransaction transakcja, Int16 tryb, Int64 maginw_id, Int64 usr_id, String usr_undo,
            ref Int16 blad, ref String info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {

                // The undo also runs with a 300-second limit rather than the 30-second default.
                command.CommandTimeout = 300;

                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pMagInw_close_undo";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@tryb", tryb);
                command.Parameters.AddWithValue("@maginw_id", maginw_id);
                // usr_id goes as bigint and usr_undo as text; the procedure receives both.
                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.AddWithValue("@usr_undo", usr_undo);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                // As elsewhere, output values are available only after the reader is closed.
                using (SqlDataReader reader = command.ExecuteReader()) { reader.Read(); reader.Close(); }
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (String)command.Parameters["@info"].Value;
            }
        } // pMagInw_close_undo

        /// <summary>
        /// Usunięcie inwentaryzacji oraz danych powiązanych
        /// </summary>
        /// <param name="tryb">Tryb pracy procedury (0-domyślnie, SHIFT, CTRL)</param>
        /// <param name="maginw_id">Inwentaryzacja 'ID'</param>
        /// <param name="symbol">Symbol inwentaryzacji (do logu)</param>
        /// <param name="usr_del">Pracownik usuwający</param>
        /// <param name="blad">Obszar wynikowy: kod błędu</param>
        /// <param name="info">Obszar wynikowy: komunikat dla użytkownika</param>
        public static void pMagInw_del(RalberiaSQLConnection connection, SqlTransaction transakcja, Int16 tryb, Int64 maginw_id, String symbol, String usr_del,
            ref Int16 blad, ref String info)
        {
            // The same call shape as pMagInw_close. symbol is passed only for the log, per the
            // summary.
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pMagInw_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@tryb", tryb);
                command.Parameters.AddWithValue("@maginw_id", maginw_id);
                command.Parameters.AddWithValue("@symbol", symbol);
                command.Parameters.AddWithValue("@usr_del", usr_del);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                // @blad and @info are read after the reader closes; a NULL in either throws on the
                // cast.
                using (SqlDataReader reader = command.ExecuteReader()) { reader.Read(); reader.Close(); }
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (String)command.Parameters["@info"].Value;
            }
        } // pMagInw_del

        /// <summary>
        /// Usunięcie pozycji
        /// </summary>
        /// <param name="tryb">Tryb pracy procedury (0-domyślnie, SHIFT, CTRL)</param>
        /// <param name="maginw_id">Inwentaryzacja 'ID'</param>
        /// <param name="maginw_poz_id">Pozycja 'ID'</param>
        /// <param name="blad">Obszar wynikowy: kod błędu</param>
        /// <param name="info">Obszar wynikowy: komunikat dla użytkownika</param>
        public static void pMagInwPoz_del(RalberiaSQLConnection connection, SqlTransaction transakcja, Int16 tryb, Int64 maginw_id, Int64 maginw_poz_id,
            ref Int16 blad, ref String info)
        {
            // Deletes one position, identified by both maginw_id and maginw_poz_id.
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pMagInwPoz_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@tryb", tryb);
                command.Parameters.AddWithValue("@maginw_id", maginw_id);
                command.Parameters.AddWithValue("@maginw_poz_id", maginw_poz_id);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                // Output parameters are set once the reader is closed.
                using (SqlDataReader reader = command.ExecuteReader()) { reader.Read(); reader.Close(); }
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (String)command.Parameters["@info"].Value;
            }
        } // pMagInwPoz_del

        /// <summary>
        /// Pozycjonowanie pozycji
        /// </summary>
        /// <param name="maginw_id">Inwentaryzacja 'ID'</param>
        /// <param name="typ">Typ sortowania (0-Domyślnie, 1-po nazwie, 2-po symbolu, 3-odwrotnie wg daty wg ID, 4-po partii)</param>
        public static void pMagInwPozSort(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 maginw_id, Int16 typ)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pMagInwPozSort";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@maginw_id", maginw_id);
                command.Parameters.AddWithValue("@typ", typ);
                // There are no output parameters here. The reader only executes the procedure, and
                // any rows it returns are discarded.
                using (SqlDataReader reader = command.ExecuteReader()) { reader.Read(); reader.Close(); }
            }
        } // pMagInwPozSort

        /// <summary>
        /// Ustawienie znacznika spisania pozycji inwentaryzacji
        /// </summary>
        /// <param name="maginw_poz_id">Id pozycji inwenatryzacji</param>
        /// <param name="czy_spisano">Czy pozycja została spisana, (zatwierdzona)</param>
        public static void updateCzySpisano(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 maginw_poz_id, Boolean czy_spisano)
        {
            using (SqlCommand command = connection.CreateCommand())
            {

                // A plain text command (the default CommandType.Text), not a stored procedure, so
                // no @blad or @info comes back. The values travel as parameters, not as text
                // spliced into the SQL.
                command.CommandText = @"
UPDATE dbo.MagInwPoz SET
    czy_spisano=@czy_spisano
WHERE maginw_poz_id=@maginw_poz_id";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@maginw_poz_id", maginw_poz_id);
                command.Parameters.AddWithValue("@czy_spisano", czy_spisano);

                // The affected-row count is ignored. An unknown maginw_poz_id updates nothing and
                // raises no error.
                command.ExecuteNonQuery();
            }
        }   


        /// <summary>
        /// Wyszukiwanie inwentaryzacji
        /// </summary>
        /// <param name="maginw_id">Inwentaryzacja 'ID'</param>
        /// <param name="magazyn_id">Stan magazynu 'ID'</param>
        /// <param name="okres_od">Okres inwentaryzacji w przedziale od</param>
        /// <param name="okres_do">Okres inwentaryzacji w przedziale do</param>
        /// <param name="towar_id">Towar 'ID'</param>
        /// <param name="towar_rodzaj_id">Rodzaj towaru 'ID'</param>
        /// <param name="opis">Opis frazy szukanej</param>
        /// <param name="czy_dokmag_pw">Wyszukiwanie inwentaryzacji, które na dzień wyszukiwania miały przypisaną PW</param>
        /// <param name="czy_dokmag_rw">Wyszukiwanie inwentaryzacji, które na dzień wyszukiwania miały przypisaną RW</param>
        /// <param name="czy_dokmag_bo">Wyszukiwanie inwentaryzacji, które na dzień wyszukiwania miały przypisany BO</param>
        /// <returns>Recordset z inwentaryzacjami</returns>
        public static DataTable pMagInw_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 maginw_id, Int64 magazyn_id, DateTime? okres_od, DateTime? okres_do,
            Int64 towar_id, Int64 towar_rodzaj_id, String opis, bool? czy_dokmag_pw, bool? czy_dokmag_rw, bool? czy_dokmag_bo)
        {
            DataTable records = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pMagInw_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@maginw_id", maginw_id);
                command.Parameters.AddWithValue("@magazyn_id", magazyn_id);
                // A parameter whose Value is null is not sent at all, so an absent date is passed
                // explicitly as DBNull and reaches the procedure as SQL NULL.
                if (okres_od.HasValue) { command.Parameters.AddWithValue("@okres_od", okres_od); } else { command.Parameters.AddWithValue("@okres_od", DBNull.Value); }
                if (okres_do.HasValue) { command.Parameters.AddWithValue("@okres_do", okres_do); } else { command.Parameters.AddWithValue("@okres_do", DBNull.Value); }
                command.Parameters.AddWithValue("@towar_id", towar_id);
                command.Parameters.AddWithValue("@towar_rodzaj_id", towar_rodzaj_id);
                command.Parameters.AddWithValue("@opis", opis);
                // The three document flags are three-state: null becomes SQL NULL, while true or
                // false go as bit.
                if (czy_dokmag_pw.HasValue) { command.Parameters.AddWithValue("@czy_dokmag_pw", czy_dokmag_pw); } else { command.Parameters.AddWithValue("@czy_dokmag_pw", DBNull.Value); }
                if (czy_dokmag_rw.HasValue) { command.Parameters.AddWithValue("@czy_dokmag_rw", czy_dokmag_rw); } else { command.Parameters.AddWithValue("@czy_dokmag_rw", DBNull.Value); }
                if (czy_dokmag_bo.HasValue) { command.Parameters.AddWithValue("@czy_dokmag_bo", czy_dokmag_bo); } else { command.Parameters.AddWithValue("@czy_dokmag_bo", DBNull.Value); }
                // Only the first result set is loaded. An empty result gives a zero-row table,
                // never null.
                using (SqlDataAdapter adapter = new SqlDataAdapter(command)) { adapter.Fill(records); }
            }
            return records;
        } // pMagInw_lst

        /// <summary>
        /// Wyszukiwanie pozycji inwentaryzacji
        /// </summary>
        /// <param name="maginw_id">Inwentaryzacja 'ID'</param>
        /// <param name="maginw_poz_id">Pozycja inwentaryzacji 'ID'</param>
        /// <param name="czy_partia">Wskazuje czy partie mają być wiązane</param>
        /// <param name="czy_dokmag_pw">Wyszukiwanie inwentaryzacji, które na dzień wyszukiwania miały przypisaną PW</param>
        /// <param name="czy_dokmag_rw">Wyszukiwanie inwentaryzacji, które na dzień wyszukiwania miały przypisaną RW</param>
        /// <param name="czy_dokmag_bo">Wyszukiwanie inwentaryzacji, które na dzień wyszukiwania miały przypisany BO</param>
        /// <returns>Recordset z pozycjami inwentaryzacji</returns>
        public static DataTable pMagInw_lst_poz(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 maginw_id, Int64 maginw_poz_id, Boolean czy_partia, bool? czy_dokmag_pw, bool? czy_dokmag_rw, bool? czy_dokmag_bo)
        {
            DataTable records = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pMagInw_lst_poz";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@maginw_id", maginw_id);
                command.Parameters.AddWithValue("@maginw_poz_id", maginw_poz_id);
                command.Parameters.AddWithValue("@czy_partia", czy_partia);
                // As in pMagInw_lst, a missing flag must be passed as DBNull, or the parameter
                // would not be sent.
                if (czy_dokmag_pw.HasValue) { command.Parameters.AddWithValue("@czy_dokmag_pw", czy_dokmag_pw); } else { command.Parameters.AddWithValue("@czy_dokmag_pw", DBNull.Value); }
                if (czy_dokmag_rw.HasValue) { command.Parameters.AddWithValue("@czy_dokmag_rw", czy_dokmag_rw); } else { command.Parameters.AddWithValue("@czy_dokmag_rw", DBNull.Value); }
                if (czy_dokmag_bo.HasValue) { command.Parameters.AddWithValue("@czy_dokmag_bo", czy_dokmag_bo); } else { command.Parameters.AddWithValue("@czy_dokmag_bo", DBNull.Value); }
                // Fill(DataTable) keeps only the first result set.
                using (SqlDataAdapter adapter = new SqlDataAdapter(command)) { adapter.Fill(records); }
            }
            return records;
        } // pMagInw_lst_poz


        /// <summary>
        /// Wyszukiwanie pozycji z towaru
        /// </summary>
        /// <param name="maginw_id">Inwentaryzacja 'ID'</param>
        /// <param name="czy_odswiez">Czy odświeżyć aktualny stan magazynu</param>
        /// <param name="blad">Obszar wynikowy: kod błędu</param>
        /// <param name="info">Obszar wynikowy: komunikat dla użytkownika</param>
        public static DataTable pMagInwPozTowar(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 maginw_id, Boolean czy_odswiez, ref Int16 blad, ref String info)
        {
            // Unlike the other list calls, this one also returns @blad and @info.
            DataTable recordsets = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pMagInwPozTowar";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@maginw_id", maginw_id);
                command.Parameters.AddWithValue("@czy_odswiez", czy_odswiez);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                // Fill closes its reader before returning, so the output parameters read next are
                // already set. Reading them before Fill would find nothing.
                using (SqlDataAdapter adapter = new SqlDataAdapter(command)) { adapter.Fill(recordsets); }
                // A NULL @blad or @info from the procedure makes these casts throw.
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (String)command.Parameters["@info"].Value;
            }
            return recordsets;
        } // pMagInwPozTowar

        /// <summary>
        /// Wydruk wyników inwentaryzacji
        /// </summary>
        /// <param name="maginw_id">Inwentaryzacja 'ID'</param>
        /// <param name="sort">Rodzaj sortowania w wydruku (0 - bez sort)</param>
        /// <param name="ds">Do wypełnienia dataset</param>

        public static void rMagInwArkusz(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 maginw_id, Boolean czy_partia, Boolean czy_zerowe, Boolean czy_spis_druk, Int16 sort, DataSet ds)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "rMagInwArkusz";
                command.Transaction = transakcja;
                // czy_partia, czy_zerowe and czy_spis_druk go as bit, and sort as smallint.
                command.Parameters.AddWithValue("@maginw_id", maginw_id);
                command.Parameters.AddWithValue("@czy_partia", czy_partia);
                command.Parameters.AddWithValue("@czy_zerowe", czy_zerowe);
                command.Parameters.AddWithValue("@czy_spis_druk", czy_spis_druk);
                command.Parameters.AddWithValue("@sort", sort);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    // Result sets are matched by position: the first goes to "naglowek" and the
                    // second to "pozycje". Any third set would land in a table named "Table2". The
                    // procedure must therefore return the header before the positions.
                    adapter.TableMappings.Add("Table", "naglowek");
                    adapter.TableMappings.Add("Table1", "pozycje");
                    // ds is the caller's. If it already holds tables with these names, Fill adds
                    // rows to them rather than replacing them, merging by primary key where one is
                    // defined.
                    adapter.Fill(ds);
                }
            }

        } // rMagInwArkusz

        /// <summary>
        /// Wydruk Rozliczenia z inwentaryzacji
        /// </summary>
        /// <param name="maginw_id">Inwentaryzacja 'ID'</param>
        /// <param name="sort">Rodzaj sortowania w wydruku (0 - bez sort)</param>
        /// <param name="ds">Do wypełnienia dataset</param>

        public static void rMagInwRozl(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 maginw_id, Boolean czy_partia, Int16 sort, DataSet ds)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "rMagInwRozl";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@maginw_id", maginw_id);
                command.Parameters.AddWithValue("@czy_partia", czy_partia);
                command.Parameters.AddWithValue("@sort", sort);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    // The same positional mapping as rMagInwArkusz: the header set first, then the
                    // positions.
                    adapter.TableMappings.Add("Table", "naglowek");
                    adapter.TableMappings.Add("Table1", "pozycje");
                    // Filling an existing ds adds rows to any "naglowek" or "pozycje" table it
                    // already contains.
                    adapter.Fill(ds);
                }
            }

        } // rMagInwRozl


    }

}
