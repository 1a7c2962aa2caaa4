using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL.NFirma
{
    /// <summary>
    /// Static wrappers for the FirmaArch table: a save procedure, a direct DELETE and a list
    /// procedure.
    /// </summary>
    class FirmaArch
    {
        #region FirmaArch()
        /// <summary>
        /// All members are static, so an instance carries no state.
        /// </summary>
        public FirmaArch()
        { }
        #endregion

        #region pFirmaArch
        /// <summary>
        /// Zapis informacji o firmie w archiwum
        /// </summary>
        /// <param name="firma_id">Id firmy</param>
        /// <param name="czy_osfiz">Atrybut czy osoba fizyczna</param>
        /// <param name="czy_zpchr">Atrybut czy zakład pracy chronionej</param>
        /// <param name="symbol">Symbol firmy</param>
        /// <param name="nazwa">Nazwa firmy</param>
        /// <param name="nazwisko">Nazwisko</param>
        /// <param name="imie">Imię</param>
        /// <param name="data_urodz">Data urodzenia</param>
        /// <param name="kraj">Symbol kraju</param>
        /// <param name="wojewodztwo">Województwo</param>
        /// <param name="powiat">Powiat</param>
        /// <param name="gmina">Gmina</param>
        /// <param name="ulica">Ulica</param>
        /// <param name="nrdom">Numer domu</param>
        /// <param name="nrlokal">Numer lokalu</param>
        /// <param name="miejscowosc">Miejscowość</param>
        /// <param name="kodpoczt">Kod pocztowy</param>
        /// <param name="poczta">Poczta</param>
        /// <param name="nip">NIP firmy/osoby fizycznej</param>
        /// <param name="pesel">PESEL firmy/osoby fizycznej</param>
        /// <param name="regon">REGON firmy/osoby fizycznej</param>
        /// <param name="ekd">EKD firmy/osoby fizycznej</param>
        /// <param name="krs">KRS firmy</param>
        /// <param name="dokument_typ">Symbol typu dokumentu</param>
        /// <param name="dokument">Numer dokumentu</param>
        /// <param name="konbanzus">Symbol konta banku z symbolem konta 'Zusu'</param>
        /// <param name="konbanvat">Symbol konta banku z symbolem konta 'VAT'</param>
        /// <param name="konbanpit">Symbol konta banku z symbolem konta 'PIT'</param>
        /// <param name="konbancit">Symbol konta banku z symbolem konta 'CIT'</param>
        /// <param name="uskarbowy_id">Id urzędu skarbowego</param>
        /// <param name="info1">Informacja 1</param>
        /// <param name="info2">Informacja 2</param>
        /// <param name="info3">Informacja 3</param>
        /// <param name="konto">Numer konta bankowego</param>
        ///<param name="logo">Logo</param>
        ///<param name="data_od">Data od</param>
        ///<param name="data_do">Data do</param>
        /// <param name="blad">Kod błędu</param>
        /// <param name="info">Opis błędu</param>
        public static void pFirmaArch(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long firma_id, bool czy_osfiz, bool czy_zpchr, string symbol,
                                    string nazwa, string nazwisko, string imie, DateTime? data_urodz, string kraj, string wojewodztwo, string powiat,
                                    string gmina, string ulica, string nrdom, string nrlokal, string miejscowosc, string kodpoczt, string poczta,
                                    string nip, string pesel, string regon, string ekd, string krs, string dokument_typ, string dokument, string konbanzus, string konbanvat,
                                    string konbanpit, string konbancit, long uskarbowy_id, string info1, string info2, string info3, string konto, byte[] logo,
                                    DateTime data_od, DateTime data_do, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFirmaArch";
                cmd.Transaction = transakcja;
                // InputOutput: the caller's firma_id is sent, and the procedure's value overwrites
                // it after the call.
                cmd.Parameters.AddWithValue("@firma_id", firma_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@czy_osfiz", czy_osfiz);
                cmd.Parameters.AddWithValue("@czy_zpchr", czy_zpchr);
                // Strings go in as NVarChar sized to their length. A null string leaves Value
                // null, and SqlClient then omits the parameter rather than sending NULL.
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@nazwisko", nazwisko);
                cmd.Parameters.AddWithValue("@imie", imie);

                // A missing birth date is mapped to DBNull so that it reaches the procedure as
                // NULL. A null Value would drop the parameter instead.
                if (data_urodz != null)
                    cmd.Parameters.AddWithValue("@data_urodz", data_urodz);
                else
                    cmd.Parameters.AddWithValue("@data_urodz", System.DBNull.Value);

                cmd.Parameters.AddWithValue("@kraj", kraj);
                cmd.Parameters.AddWithValue("@wojewodztwo", wojewodztwo);
                cmd.Parameters.AddWithValue("@powiat", powiat);
                cmd.Parameters.AddWithValue("@gmina", gmina);
                cmd.Parameters.AddWithValue("@ulica", ulica);
                cmd.Parameters.AddWithValue("@nrdom", nrdom);
                cmd.Parameters.AddWithValue("@nrlokal", nrlokal);
                cmd.Parameters.AddWithValue("@miejscowosc", miejscowosc);
                cmd.Parameters.AddWithValue("@kodpoczt", kodpoczt);
                cmd.Parameters.AddWithValue("@poczta", poczta);
                cmd.Parameters.AddWithValue("@nip", nip);
                cmd.Parameters.AddWithValue("@pesel", pesel);
                cmd.Parameters.AddWithValue("@regon", regon);
                cmd.Parameters.AddWithValue("@ekd", ekd);
                cmd.Parameters.AddWithValue("@krs", krs);
                cmd.Parameters.AddWithValue("@dokument_typ", dokument_typ);
                cmd.Parameters.AddWithValue("@dokument", dokument);
                cmd.Parameters.AddWithValue("@konbanzus", konbanzus);
                cmd.Parameters.AddWithValue("@konbanvat", konbanvat);
                cmd.Parameters.AddWithValue("@konbanpit", konbanpit);
                cmd.Parameters.AddWithValue("@konbancit", konbancit);
                cmd.Parameters.AddWithValue("@uskarbowy_id", uskarbowy_id);
                cmd.Parameters.AddWithValue("@info1", info1);
                cmd.Parameters.AddWithValue("@info2", info2);
                cmd.Parameters.AddWithValue("@info3", info3);
                cmd.Parameters.AddWithValue("@konto", konto);
                
                // The logo is sent as VarBinary sized to the array. A null array becomes DBNull so
                // the procedure receives NULL, not a missing parameter.
                if (logo != null)
                    cmd.Parameters.AddWithValue("@logo", logo);
                else
                    cmd.Parameters.AddWithValue("@logo", System.DBNull.Value);
                    
                // These dates are not nullable, so an unset default(DateTime) is sent as year 1
                // and overflows SQL datetime. Callers must pass real dates.
                cmd.Parameters.AddWithValue("@data_od", data_od);
                cmd.Parameters.AddWithValue("@data_do", data_do);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                // The output values exist only once the reader is closed, so the reads after this
                // block depend on this order.
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    rdr.Read();
                    rdr.Close();
                }

                // Each cast throws InvalidCastException if the procedure leaves that output NULL.
                firma_id = (long)cmd.Parameters["@firma_id"].Value;
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        #endregion

        #region Dell
        /// <summary>
        /// Usuwa wpis z tabeli dbo.FirmaArch
        /// </summary>
        /// <param name="connection">Wskazuje połączenie z bazą danych</param>
        /// <param name="transakcja">Przekazuje transakcję</param>
        /// <param name="firma_id">Przekazuje parametry do zapytania: Id firmy</param>
        public static void Dell(RalberiaSQLConnection connection, SqlTransaction transakcja, long firma_id)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                // CommandType stays Text because this is plain SQL, not a procedure. It removes
                // every row with this firma_id, and zero matching rows is not reported.
                cmd.CommandText = "DELETE FROM dbo.FirmaArch WHERE firma_id=@firma_id";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@firma_id", firma_id);
                cmd.ExecuteNonQuery();
            }
        }
        #endregion


        #region pFirmaArch_lst
        /// <summary>
        /// Wykonuje procedurę pokazującą wszystkie wymagane pola
        /// </summary>
        /// <param name="connection">Wskazuje połączenie z bazą danych</param>
        /// <param name="transakcja">Przekazuje transakcję</param>
        /// <param name="firma_id">Przekazuje parametry do zapytania: Id firmy</param>
        /// <returns>Tabela danych</returns>
        public static DataTable pFirmaArch_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long firma_id)
        {
            DataTable dt_dane = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pFirmaArch_lst";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@firma_id", firma_id);

                // Fill manages a closed connection itself and returns an empty table when nothing
                // matches.
                using (SqlDataAdapter Adap = new SqlDataAdapter(cmd))
                    Adap.Fill(dt_dane);
            }
            return dt_dane;
        }
        #endregion
    }
}
