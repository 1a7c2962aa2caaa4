using System.Data;
using System.Data.SqlClient;
using SytaVo.SQL.Typy;
using ZenriBex;
using System;

namespace SytaVo.SQL
{
    internal class KasyFis_dok
    {
        /// <summary>
        /// Dodawanie nowego dokumentu fiskalnego
        /// </summary>
        /// <param name="connection">Połączenie</param>
        /// <param name="transakcja">Transakcja</param>
        /// <param name="kasyfis_dok_id">OUT ID utworzonego dokumentu</param>
        /// <param name="czy_import">IN sterowanie importem</param>
        /// <param name="kasyfis_def_id">IN ID definicji dok fisk</param>
        /// <param name="usr_ins">IN Nazwa użytkownika wykonującego dodanie</param>
        /// <param name="dDokPoz">IN Pozycje dokumentu fiskalnego</param>
        /// <param name="blad">OUT Numer błędu zwróconego przez funkcję</param>
        /// <param name="info">OUT Komunikat błędu zwróconego przez funkcję</param>
        public static void pKasyFisDok(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long kasyfis_dok_id, bool czy_import, long kasyfis_def_id,
            string usr_ins, dKasyFisPoz dDokPoz, ref Int16 blad, ref string info)
        {
            // The connection must be open. If the connection has a pending local transaction, the
            // command must carry it.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKasyFisDok";
                cmd.Transaction = transakcja;
                // This parameter is output only, so the incoming kasyfis_dok_id is never sent. The
                // ref only carries the procedure's id back.
                cmd.Parameters.Add("@kasyfis_dok_id", SqlDbType.BigInt); cmd.Parameters["@kasyfis_dok_id"].Direction = ParameterDirection.Output;
                cmd.Parameters.AddWithValue("@czy_import", czy_import);
                cmd.Parameters.AddWithValue("@kasyfis_def_id", kasyfis_def_id);
                // A null usr_ins leaves the parameter unsupplied rather than NULL.
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                // With no positions, the parameter is omitted and the procedure receives an empty
                // table of the type.
                if (dDokPoz != null && dDokPoz.Count > 0)
                {
                    var dDokPozParam = cmd.Parameters.AddWithValue("@dDokPoz", dDokPoz);
                    // The name must match the table type defined in the database, and the columns
                    // of dDokPoz must match it by position.
                    dDokPozParam.TypeName = "dbo.dKasyFisPoz";
                    dDokPozParam.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt); cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250); cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // Output values arrive only after this reader closes.
                using (SqlDataReader reader = cmd.ExecuteReader())
                    reader.Read();

                // If the procedure leaves the id NULL, this cast throws before blad and info are
                // read.
                kasyfis_dok_id = (long)cmd.Parameters["@kasyfis_dok_id"].Value;
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }


        /// <summary>
        /// Usuwanie dokumentu fiskalnego
        /// </summary>
        /// <param name="connection">Połączenie</param>
        /// <param name="transakcja">Transakcja</param>
        /// <param name="tryb">Tryb usuwania</param>
        /// <param name="kasyfis_dok_id">ID dokumentu kasowego</param>
        /// <param name="nazwa">Nazwa dokumentu fiskalnego</param>
        /// <param name="usr_del">Nazwa użytkownika usuwającego dokument</param>
        /// <param name="blad">OUT Numer błędu zwróconego przez funkcję</param>
        /// <param name="info">OUT Komunikat błędu zwróconego przez funkcję</param>
        public static void pKasyFisDok_del(RalberiaSQLConnection connection, SqlTransaction transakcja, Int16 tryb, long kasyfis_dok_id, 
            string nazwa, string usr_del, ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKasyFisDok_del";
                cmd.Transaction = transakcja;
                // tryb is passed through unchanged, and its meaning is decided by the procedure.
                cmd.Parameters.AddWithValue("@tryb", tryb);
                cmd.Parameters.AddWithValue("@kasyfis_dok_id", kasyfis_dok_id);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@usr_del", usr_del);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt); cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250); cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // The reader must be closed before the outputs are read.
                using (SqlDataReader reader = cmd.ExecuteReader())
                    reader.Read();

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Zamknięcie dokumentu
        /// </summary>
        /// <param name="connection">Połączenie</param>
        /// <param name="transakcja">Transakcja</param>
        /// <param name="kasyfis_dok_id">ID dokumentu kasowego</param>
        /// <param name="kasyfis_def_id">ID definicji dokumentu kasowego</param>
        /// <param name="usr_zat">Unikalna nazwa konta użytkownika zatwierdzającego dokument</param>
        /// <param name="blad">OUT Numer błędu zwróconego przez funkcję</param>
        /// <param name="info">OUT Komunikat błędu zwróconego przez funkcję</param>
        public static void pKasyFisDok_close(RalberiaSQLConnection connection, SqlTransaction transakcja, long kasyfis_dok_id, 
            long kasyfis_def_id, string usr_zat, ref Int16 blad, ref string info)
        {
            // This goes through the procedure, so checks and error reporting come back in blad and
            // info.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKasyFisDok_close";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@kasyfis_dok_id", kasyfis_dok_id);
                cmd.Parameters.AddWithValue("@kasyfis_def_id", kasyfis_def_id);
                cmd.Parameters.AddWithValue("@usr_zat", usr_zat);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt); cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250); cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader reader = cmd.ExecuteReader())
                    reader.Read();

                // Each output must be non-NULL for these casts to succeed.
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Zamknięcie dokumentu bezpośrednią aktualizacją tabeli
        /// </summary>
        /// <param name="connection">Połączenie</param>
        /// <param name="transakcja">Transakcja</param>
        /// <param name="kasyfis_dok_id">ID dokumentu kasowego</param>
        /// <param name="usr_zat">Unikalna nazwa konta użytkownika zatwierdzającego dokument</param>
        public static void pKasyFisDok_close_(RalberiaSQLConnection connection, SqlTransaction transakcja, long kasyfis_dok_id, string usr_zat)
        {
            // This closes the document without the procedure. It returns no blad or info, and
            // kasyfis_def_id plays no part. The WHERE clause is the only condition.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                // CommandType stays Text. data_zat takes the database server's clock through
                // GETDATE, not the client's clock.
                cmd.CommandText = @"
UPDATE dbo.KasyFisDok SET
	status_id = 1,
	usr_zat = @usr_zat,
	data_zat = GETDATE()
WHERE (kasyfis_dok_id=@kasyfis_dok_id)";
                // The transaction must be the one pending on this connection, or SqlClient rejects
                // the command.
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@kasyfis_dok_id", kasyfis_dok_id);
                cmd.Parameters.AddWithValue("@usr_zat", usr_zat);
                // The affected row count is dropped. An id that matches no row updates nothing and
                // raises no error.
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Usuwanie pozycji dokumentu fiskalnego
        /// </summary>
        /// <param name="connection">Połączenie</param>
        /// <param name="transakcja">Transakcja</param>
        /// <param name="tryb">Tryb usuwania</param>
        /// <param name="kasyfis_dok_poz_id">ID pozycji</param>
        /// <param name="nazwa">Nazwa dokumentu fiskalnego</param>
        /// <param name="usr_del">Nazwa użytkownika usuwającego pozycję</param>
        /// <param name="blad">OUT Numer błędu zwróconego przez funkcję</param>
        /// <param name="info">OUT Komunikat błędu zwróconego przez funkcję</param>
        public static void pKasyFisDokPoz_del(RalberiaSQLConnection connection, SqlTransaction transakcja, Int16 tryb, long kasyfis_dok_poz_id,
            string nazwa, string usr_del, ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // This mirrors pKasyFisDok_del but works on a single position id.
                cmd.CommandText = "pKasyFisDokPoz_del";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@tryb", tryb);
                cmd.Parameters.AddWithValue("@kasyfis_dok_poz_id", kasyfis_dok_poz_id);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@usr_del", usr_del);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt); cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250); cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // Output values reach the parameters only after the reader closes.
                using (SqlDataReader reader = cmd.ExecuteReader())
                    reader.Read();

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Wyszukiwanie dokumentu
        /// </summary>
        /// <param name="connection">Połączenie</param>
        /// <param name="transakcja">Transakcja</param>
        /// <param name="kasyfis_dok_id">ID dokumentu. Jeśli puste to pobrana będzie cała lista dokumentu danego typu</param>
        /// <param name="towar_id">ID towaru, po którym filtrowane będą dokumenty</param>
        /// <param name="kodplu">Kod PLU, po którym filtrowane będą dokumenty</param>
        /// <returns>Lista dokumentów fiskalnych</returns>
        public static DataTable pKasyFisDok_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long kasyfis_dok_id, long towar_id, string kodplu)
        {
            DataTable dataTable = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                // The transaction is passed so the list can be read inside it, including rows
                // written earlier in the same transaction.
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKasyFisDok_lst";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@kasyfis_dok_id", kasyfis_dok_id);
                cmd.Parameters.AddWithValue("@towar_id", towar_id);
                // A null kodplu leaves the parameter unsupplied rather than NULL.
                cmd.Parameters.AddWithValue("@kodplu", kodplu);

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    adapter.Fill(dataTable);
            }
            return dataTable;
        }

        /// <summary>
        /// Pobieranie listy pozycji paragonu fiskalnego
        /// </summary>
        /// <param name="connection">Połączenie</param>
        /// <param name="transakcja">Transakcja</param>
        /// <param name="kasyfis_dok_id">ID dokumentu. Jeśli puste to pobrana będzie cała lista dokumentu danego typu</param>
        /// <param name="kasyfis_dok_poz_id">ID pozycji paragonu</param>
        /// <param name="towar_id">ID towaru, po którym filtrowane będą pozycje</param>
        /// <returns>Lista danych dokumentu fiskalnego</returns>
        public static DataTable pKasyFisDokPoz_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long kasyfis_dok_id, long kasyfis_dok_poz_id, long towar_id)
        {
            DataTable dataTable = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // The transaction is carried as in pKasyFisDok_lst.
                cmd.CommandText = "pKasyFisDokPoz_lst";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@kasyfis_dok_id", kasyfis_dok_id);
                cmd.Parameters.AddWithValue("@kasyfis_dok_poz_id", kasyfis_dok_poz_id);
                cmd.Parameters.AddWithValue("@towar_id", towar_id);

                // Fill returns only the first result set and opens the connection itself if it is
                // closed.
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    adapter.Fill(dataTable);
            }
            return dataTable;
        }
    }
}
