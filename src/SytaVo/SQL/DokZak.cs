/*
 * Maps one document record to a plain class with one field per result column, and wraps the SQL
 * Server stored procedures and statements that add, edit, delete, close and list such records,
 * among others. Each wrapper creates its own SqlCommand from the given connection, binds arguments
 * by name and runs it. It returns results through ref parameters (chiefly the status pair blad and
 * info, sometimes an id), as a DataTable, or in a filled DataSet. Most write calls join the
 * caller's SqlTransaction, so commit and rollback stay with the caller, and output values are read
 * only after the reader or adapter has finished. Parse turns a reader's rows into instances by
 * finding each column's ordinal by name once, then copying every row into the private fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using ZenriBex;
using SytaVo.SQL.Typy;

namespace SytaVo.SQL
{
    /// <summary>
    /// An instance carries only the values put in through the public constructor, the property
    /// setters or Parse. None of the static wrappers reads or writes an instance. They exchange
    /// plain arguments, DataTables and DataSets with the database, so loading a record into this
    /// class and saving one back are separate steps for the caller.
    /// </summary>
    internal class DokZak
    {
        #region Pola

        /// <summary>
        /// Each field matches one column name that Parse looks for. When Parse fills an instance, a
        /// missing or NULL column leaves a neutral default rather than null: 0, false, an empty
        /// string, 0.0M or DateTime.MinValue. A caller therefore cannot tell a NULL in the database
        /// from a genuine zero or empty value.
        /// </summary>
        private long _dokzak_id;
        private long _rodzaj_id;
        private long _grupa_id;
        private bool _czy_korekta;
        private long _dokzak_id_kor;
        private bool _czy_brutto;
        private string _maska;
        private int _numer;
        private long _platnosc_typ_id;
        private long _pracownik_id;
        private long _kontrahent_id;
        private long _waluta_id;
        private string _symbol;
        private string _symbol_zew;
        private string _kontrahent_nazwa;
        private string _kontrahent_nip;
        private DateTime _data_prz;
        private DateTime _data_wys;
        private DateTime _data_dok;
        private DateTime _data_pla;
        private string _platnosc;
        private decimal _netto;
        private decimal _vat;
        private decimal _brutto;
        private string _opis;
        private string _kontrahent_adres;
        private string _kontrahent_pesel;
        private string _kontrahent_bank;
        private string _kontrahent_konto;
        private string _pracownik;
        private DateTime _data_ksi;
        private DateTime _data_rej;
        private string _waluta;
        private decimal _kurs;
        private string _komputer;
        private string _usr_ins;
        private DateTime _data_ins;

        #endregion

        #region Właściwości

        /// <summary>
        /// The properties pass values straight to and from their backing fields, with no validation
        /// or change notification. Parse assigns the fields directly, so any logic later added to a
        /// setter would not run for rows loaded from the database.
        /// </summary>
        public long Dokzak_id
        {
            get { return _dokzak_id; }
            set { _dokzak_id = value; }
        }

        public long Rodzaj_id
        {
            get { return _rodzaj_id; }
            set { _rodzaj_id = value; }
        }

        public long Grupa_id
        {
            get { return _grupa_id; }
            set { _grupa_id = value; }
        }

        public bool Czy_korekta
        {
            get { return _czy_korekta; }
            set { _czy_korekta = value; }
        }

        public long Dokzak_id_kor
        {
            get { return _dokzak_id_kor; }
            set { _dokzak_id_kor = value; }
        }

        public bool Czy_brutto
        {
            get { return _czy_brutto; }
            set { _czy_brutto = value; }
        }

        public string Maska
        {
            get { return _maska; }
            set { _maska = value; }
        }

        public int Numer
        {
            get { return _numer; }
            set { _numer = value; }
        }

        public long Platnosc_typ_id
        {
            get { return _platnosc_typ_id; }
            set { _platnosc_typ_id = value; }
        }

        public long Pracownik_id
        {
            get { return _pracownik_id; }
            set { _pracownik_id = value; }
        }

        public long Kontrahent_id
        {
            get { return _kontrahent_id; }
            set { _kontrahent_id = value; }
        }

        public long Waluta_id
        {
            get { return _waluta_id; }
            set { _waluta_id = value; }
        }

        public string Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        public string Symbol_zew
        {
            get { return _symbol_zew; }
            set { _symbol_zew = value; }
        }

        public string Kontrahent_nazwa
        {
            get { return _kontrahent_nazwa; }
            set { _kontrahent_nazwa = value; }
        }

        public string Kontrahent_nip
        {
            get { return _kontrahent_nip; }
            set { _kontrahent_nip = value; }
        }

        public DateTime Data_prz
        {
            get { return _data_prz; }
            set { _data_prz = value; }
        }

        public DateTime Data_wys
        {
            get { return _data_wys; }
            set { _data_wys = value; }
        }

        public DateTime Data_dok
        {
            get { return _data_dok; }
            set { _data_dok = value; }
        }

        public DateTime Data_pla
        {
            get { return _data_pla; }
            set { _data_pla = value; }
        }

        public string Platnosc
        {
            get { return _platnosc; }
            set { _platnosc = value; }
        }

        public decimal Netto
        {
            get { return _netto; }
            set { _netto = value; }
        }

        public decimal Vat
        {
            get { return _vat; }
            set { _vat = value; }
        }

        public decimal Brutto
        {
            get { return _brutto; }
            set { _brutto = value; }
        }

        public string Opis
        {
            get { return _opis; }
            set { _opis = value; }
        }

        public string Kontrahent_adres
        {
            get { return _kontrahent_adres; }
            set { _kontrahent_adres = value; }
        }

        public string Kontrahent_pesel
        {
            get { return _kontrahent_pesel; }
            set { _kontrahent_pesel = value; }
        }

        public string Kontrahent_bank
        {
            get { return _kontrahent_bank; }
            set { _kontrahent_bank = value; }
        }

        public string Kontrahent_konto
        {
            get { return _kontrahent_konto; }
            set { _kontrahent_konto = value; }
        }

        public string Pracownik
        {
            get { return _pracownik; }
            set { _pracownik = value; }
        }

        public DateTime Data_ksi
        {
            get { return _data_ksi; }
            set { _data_ksi = value; }
        }

        public DateTime Data_rej
        {
            get { return _data_rej; }
            set { _data_rej = value; }
        }

        public string Waluta
        {
            get { return _waluta; }
            set { _waluta = value; }
        }

        public decimal Kurs
        {
            get { return _kurs; }
            set { _kurs = value; }
        }

        public string Komputer
        {
            get { return _komputer; }
            set { _komputer = value; }
        }

        public string Usr_ins
        {
            get { return _usr_ins; }
            set { _usr_ins = value; }
        }

        public DateTime Data_ins
        {
            get { return _data_ins; }
            set { _data_ins = value; }
        }

        #endregion

        #region Konstruktory

        /// <summary>
        /// Only Parse uses this constructor. It yields an instance whose fields hold their type
        /// defaults (null strings, zero numbers, false, DateTime.MinValue) until each one is
        /// overwritten from the current row.
        /// </summary>
        private DokZak()
        {
        }

        /// <summary>
        /// Copies each of the 37 arguments into the field of the same name, without checking or
        /// normalising any of them, so a null string stays null here, unlike in Parse. Several
        /// neighbours share a type, such as netto, vat and brutto or the four dates, so swapping
        /// two positional arguments compiles silently and stores the values in the wrong fields.
        /// </summary>
        public DokZak(long dokzak_id, long rodzaj_id, long grupa_id, bool czy_korekta, long dokzak_id_kor, bool czy_brutto, string maska, int numer, long platnosc_typ_id, long pracownik_id, long kontrahent_id, long waluta_id, string symbol, string symbol_zew, string kontrahent_nazwa, string kontrahent_nip, DateTime data_prz, DateTime data_wys, DateTime data_dok, DateTime data_pla, string platnosc, decimal netto, decimal vat, decimal brutto, string opis, string kontrahent_adres, string kontrahent_pesel, string kontrahent_bank, string kontrahent_konto, string pracownik, DateTime data_ksi, DateTime data_rej, string waluta, decimal kurs, string komputer, string usr_ins, DateTime data_ins)
        {
            _dokzak_id = dokzak_id;
            _rodzaj_id = rodzaj_id;
            _grupa_id = grupa_id;
            _czy_korekta = czy_korekta;
            _dokzak_id_kor = dokzak_id_kor;
            _czy_brutto = czy_brutto;
            _maska = maska;
            _numer = numer;
            _platnosc_typ_id = platnosc_typ_id;
            _pracownik_id = pracownik_id;
            _kontrahent_id = kontrahent_id;
            _waluta_id = waluta_id;
            _symbol = symbol;
            _symbol_zew = symbol_zew;
            _kontrahent_nazwa = kontrahent_nazwa;
            _kontrahent_nip = kontrahent_nip;
            _data_prz = data_prz;
            _data_wys = data_wys;
            _data_dok = data_dok;
            _data_pla = data_pla;
            _platnosc = platnosc;
            _netto = netto;
            _vat = vat;
            _brutto = brutto;
            _opis = opis;
            _kontrahent_adres = kontrahent_adres;
            _kontrahent_pesel = kontrahent_pesel;
            _kontrahent_bank = kontrahent_bank;
            _kontrahent_konto = kontrahent_konto;
            _pracownik = pracownik;
            _data_ksi = data_ksi;
            _data_rej = data_rej;
            _waluta = waluta;
            _kurs = kurs;
            _komputer = komputer;
            _usr_ins = usr_ins;
            _data_ins = data_ins;
        }

        #endregion

        #region Procedury

        /// <summary>
        /// Runs pDokZak_add inside the caller's transaction and hands back the id the procedure
        /// produces in dokzak_id, plus the status pair. The value dokzak_id holds on entry is never
        /// sent, because its parameter is output-only. Arguments are bound by name, so the order
        /// they are added in does not matter, but every name must match a parameter the procedure
        /// declares. The three row collections are optional and are attached only when they hold
        /// rows.
        /// </summary>
        public static void pDokZak_add(RalberiaSQLConnection connection, SqlTransaction transakcja
            , ref long dokzak_id, long obiekt_id, long rodzaj_id, bool czy_dokmag, bool czy_dokkas, bool czy_dokwew, long dokzak_id_kor, Boolean? czy_vat_marza, Boolean? czy_mpp, Boolean? czy_imp, long? odn
            , bool czy_brutto, string symbol_zew, DateTime data_prz, DateTime data_wys, DateTime data_dok, DateTime data_pla, DateTime data_ksi, DateTime data_rej, long platnosc_typ_id, string kontrahent_bank, string kontrahent_konto, long pracownik_id, long kontrahent_id, long sprzedawca_id, string sprzedawca_info, long waluta_id, long kurs_id, decimal kurs
            , decimal netto, decimal vat, decimal brutto, decimal split_netto, decimal split_vat, decimal split_brutto, string opis, string opis_ksi, string usr_ins, long usr_id, long kasa_id
            , DDokZakPoz DokPoz, DDokPlat DokPlat, DDokSum DokSum
            , ref short blad, ref string info)
        {
            // Disposing the command at the end of the block releases only the command; the
            // connection and the transaction belong to the caller and stay open for its next
            // calls.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                // With CommandType.StoredProcedure, CommandText is taken as the procedure name and
                // the parameters below are passed to it by name rather than spliced into SQL text.
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZak_add";
                // Attaching the caller's transaction makes this insert part of the same unit of
                // work as the caller's other commands, so a later rollback by the caller undoes it
                // as well.
                cmd.Transaction = transakcja;

                // Added with a type but no value: nothing is sent in, and the procedure's value is
                // read from this parameter once execution has finished.
                cmd.Parameters.Add("@dokzak_id", SqlDbType.BigInt);
                cmd.Parameters["@dokzak_id"].Direction = ParameterDirection.Output;

                cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);

                cmd.Parameters.AddWithValue("@czy_dokmag", czy_dokmag);
                cmd.Parameters.AddWithValue("@czy_dokkas", czy_dokkas);
                cmd.Parameters.AddWithValue("@czy_dokwew", czy_dokwew);
                cmd.Parameters.AddWithValue("@dokzak_id_kor", dokzak_id_kor);

                // For each of these four optional arguments, null is sent as DBNull.Value so the
                // procedure receives SQL NULL, while a set value is sent as the plain bool or
                // long. For example czy_mpp = true arrives as 1, and czy_mpp = null arrives as
                // NULL.
                if (czy_vat_marza.HasValue) cmd.Parameters.AddWithValue("@czy_vat_marza", czy_vat_marza);
                else cmd.Parameters.AddWithValue("@czy_vat_marza", DBNull.Value);

                if (czy_mpp.HasValue) cmd.Parameters.AddWithValue("@czy_mpp", czy_mpp);
                else cmd.Parameters.AddWithValue("@czy_mpp", DBNull.Value);

                if (czy_imp.HasValue) cmd.Parameters.AddWithValue("@czy_imp", czy_imp);
                else cmd.Parameters.AddWithValue("@czy_imp", DBNull.Value);

                if (odn.HasValue) cmd.Parameters.AddWithValue("@odn", odn);
                else cmd.Parameters.AddWithValue("@odn", DBNull.Value);

                cmd.Parameters.AddWithValue("@czy_brutto", czy_brutto);
                cmd.Parameters.AddWithValue("@symbol_zew", symbol_zew);

                // The six dates go through AddWithValue, which types a DateTime as SQL datetime. A
                // value outside that type's range, such as DateTime.MinValue, makes execution
                // fail. That matters here because Parse puts DateTime.MinValue into any date it
                // finds NULL.
                cmd.Parameters.AddWithValue("@data_prz", data_prz);
                cmd.Parameters.AddWithValue("@data_wys", data_wys);
                cmd.Parameters.AddWithValue("@data_dok", data_dok);
                cmd.Parameters.AddWithValue("@data_pla", data_pla);
                cmd.Parameters.AddWithValue("@data_ksi", data_ksi);
                cmd.Parameters.AddWithValue("@data_rej", data_rej);

                cmd.Parameters.AddWithValue("@platnosc_typ_id", platnosc_typ_id);
                cmd.Parameters.AddWithValue("@kontrahent_bank", kontrahent_bank);
                cmd.Parameters.AddWithValue("@kontrahent_konto", kontrahent_konto);
                cmd.Parameters.AddWithValue("@pracownik_id", pracownik_id);
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                cmd.Parameters.AddWithValue("@sprzedawca_id", sprzedawca_id);
                cmd.Parameters.AddWithValue("@sprzedawca_info", sprzedawca_info);
                cmd.Parameters.AddWithValue("@waluta_id", waluta_id);
                cmd.Parameters.AddWithValue("@kurs_id", kurs_id);
                cmd.Parameters.AddWithValue("@kurs", kurs);

                // The three amounts and their split counterparts are sent exactly as given; this
                // method does not reconcile netto, vat and brutto with each other.
                cmd.Parameters.AddWithValue("@netto", netto);
                cmd.Parameters.AddWithValue("@vat", vat);
                cmd.Parameters.AddWithValue("@brutto", brutto);
                cmd.Parameters.AddWithValue("@split_netto", split_netto);
                cmd.Parameters.AddWithValue("@split_vat", split_vat);
                cmd.Parameters.AddWithValue("@split_brutto", split_brutto);

                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@opis_ksi", opis_ksi);

                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@kasa_id", kasa_id);

                // A row collection that is null or has no rows is left out entirely, so the
                // procedure gets whatever default it declares for @DokPoz. Otherwise the
                // collection goes as a table-valued parameter whose columns must match the server
                // type dbo.dDokZakPoz in order and type.
                if (DokPoz != null && DokPoz.Count > 0)
                {
                    SqlParameter param = cmd.Parameters.AddWithValue("@DokPoz", DokPoz);
                    param.TypeName = "dbo.dDokZakPoz";
                    param.SqlDbType = SqlDbType.Structured;
                }

                // The same rule covers the payment rows against dbo.dDokPlat here and the summary
                // rows against dbo.dDokSum below. An empty collection and an omitted one are
                // indistinguishable to the procedure.
                if (DokPlat != null && DokPlat.Count > 0)
                {
                    SqlParameter param = cmd.Parameters.AddWithValue("@DokPlat", DokPlat);
                    param.TypeName = "dbo.dDokPlat";
                    param.SqlDbType = SqlDbType.Structured;
                }

                if (DokSum != null && DokSum.Count > 0)
                {
                    SqlParameter param = cmd.Parameters.AddWithValue("@DokSum", DokSum);
                    param.TypeName = "dbo.dDokSum";
                    param.SqlDbType = SqlDbType.Structured;
                }

                // @blad and @info are the status outputs read back after execution. The Size of
                // 250 on @info bounds how many characters of the procedure's message are returned.
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // The reader is opened, advanced once and closed only to run the procedure; any
                // rows it returns are discarded. SqlClient fills output parameters only after the
                // reader is closed, so the reads below must stay after this line.
                using (var rdr = cmd.ExecuteReader()) { rdr.Read(); rdr.Close(); }

                // Unboxing requires the procedure to have set @dokzak_id to a non-NULL bigint. A
                // NULL arrives as DBNull.Value, and the cast then throws InvalidCastException
                // before blad and info are written back.
                dokzak_id = (long)cmd.Parameters["@dokzak_id"].Value;

                // The caller's ref variables change only when execution succeeds; if ExecuteReader
                // throws, they keep their previous contents. The procedure has to set both
                // outputs, because a NULL in either makes its cast throw.
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Runs pDokZak_del for one record inside the caller's transaction, sending symbol,
        /// data_dok, tryb, usr_id and usr_del alongside the id. Only the status pair comes back,
        /// and this method does not interpret tryb itself.
        /// </summary>
        public static void pDokZak_del(RalberiaSQLConnection connection, SqlTransaction transakcja
            , long dokzak_id, string symbol, DateTime data_dok, short tryb, long usr_id, string usr_del
            , ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZak_del";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@dokzak_id", dokzak_id);
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@data_dok", data_dok);
                cmd.Parameters.AddWithValue("@tryb", tryb);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_del", usr_del);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // Same run-and-close pattern as the insert; the two outputs become readable only
                // once this reader has been closed.
                using (var rdr = cmd.ExecuteReader()) { rdr.Read(); rdr.Close(); }

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Runs pDokZak_edit with the same flags, dates, amounts and optional row collections as
        /// the insert, plus tryb and czy_edit_poz and without obiekt_id. Here dokzak_id is passed
        /// in by value to name the record being changed, and the outcome comes back only through
        /// blad and info.
        /// </summary>
        public static void pDokZak_edit(RalberiaSQLConnection connection, SqlTransaction transakcja
            , long dokzak_id, short tryb, Boolean czy_edit_poz, long rodzaj_id, bool czy_dokmag, bool czy_dokkas, bool czy_dokwew, long dokzak_id_kor, Boolean? czy_vat_marza, Boolean? czy_mpp, Boolean? czy_imp, long? odn
            , bool czy_brutto, string symbol_zew, DateTime data_prz, DateTime data_wys, DateTime data_dok, DateTime data_pla, DateTime data_ksi, DateTime data_rej, long platnosc_typ_id, string kontrahent_bank, string kontrahent_konto, long pracownik_id, long kontrahent_id, long sprzedawca_id, string sprzedawca_info, long waluta_id, long kurs_id, decimal kurs
            , decimal netto, decimal vat, decimal brutto, decimal split_netto, decimal split_vat, decimal split_brutto, string opis, string opis_ksi, string usr_ins, long usr_id, long kasa_id
            , DDokZakPoz DokPoz, DDokPlat DokPlat, DDokSum DokSum
            , ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZak_edit";
                cmd.Transaction = transakcja;

                // Unlike the insert, @dokzak_id is a plain input parameter here, carrying the id
                // of the record to change.
                cmd.Parameters.AddWithValue("@dokzak_id", dokzak_id);
                cmd.Parameters.AddWithValue("@tryb", tryb);
                cmd.Parameters.AddWithValue("@czy_edit_poz", czy_edit_poz);
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);

                cmd.Parameters.AddWithValue("@czy_dokmag", czy_dokmag);
                cmd.Parameters.AddWithValue("@czy_dokkas", czy_dokkas);
                cmd.Parameters.AddWithValue("@czy_dokwew", czy_dokwew);
                cmd.Parameters.AddWithValue("@dokzak_id_kor", dokzak_id_kor);

                if (czy_vat_marza.HasValue) cmd.Parameters.AddWithValue("@czy_vat_marza", czy_vat_marza);
                else cmd.Parameters.AddWithValue("@czy_vat_marza", DBNull.Value);

                if (czy_mpp.HasValue) cmd.Parameters.AddWithValue("@czy_mpp", czy_mpp);
                else cmd.Parameters.AddWithValue("@czy_mpp", DBNull.Value);

                if (czy_imp.HasValue) cmd.Parameters.AddWithValue("@czy_imp", czy_imp);
                else cmd.Parameters.AddWithValue("@czy_imp", DBNull.Value);

                if (odn.HasValue) cmd.Parameters.AddWithValue("@odn", odn);
                else cmd.Parameters.AddWithValue("@odn", DBNull.Value);

                cmd.Parameters.AddWithValue("@czy_brutto", czy_brutto);
                cmd.Parameters.AddWithValue("@symbol_zew", symbol_zew);

                cmd.Parameters.AddWithValue("@data_prz", data_prz);
                cmd.Parameters.AddWithValue("@data_wys", data_wys);
                cmd.Parameters.AddWithValue("@data_dok", data_dok);
                cmd.Parameters.AddWithValue("@data_pla", data_pla);
                cmd.Parameters.AddWithValue("@data_ksi", data_ksi);
                cmd.Parameters.AddWithValue("@data_rej", data_rej);

                cmd.Parameters.AddWithValue("@platnosc_typ_id", platnosc_typ_id);
                cmd.Parameters.AddWithValue("@kontrahent_bank", kontrahent_bank);
                cmd.Parameters.AddWithValue("@kontrahent_konto", kontrahent_konto);
                cmd.Parameters.AddWithValue("@pracownik_id", pracownik_id);
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                cmd.Parameters.AddWithValue("@sprzedawca_id", sprzedawca_id);
                cmd.Parameters.AddWithValue("@sprzedawca_info", sprzedawca_info);
                cmd.Parameters.AddWithValue("@waluta_id", waluta_id);
                cmd.Parameters.AddWithValue("@kurs_id", kurs_id);
                cmd.Parameters.AddWithValue("@kurs", kurs);

                cmd.Parameters.AddWithValue("@netto", netto);
                cmd.Parameters.AddWithValue("@vat", vat);
                cmd.Parameters.AddWithValue("@brutto", brutto);
                cmd.Parameters.AddWithValue("@split_netto", split_netto);
                cmd.Parameters.AddWithValue("@split_vat", split_vat);
                cmd.Parameters.AddWithValue("@split_brutto", split_brutto);

                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@opis_ksi", opis_ksi);

                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@kasa_id", kasa_id);

                // As in the insert, empty collections are omitted. An edit with no position rows
                // therefore sends no @DokPoz at all, and czy_edit_poz is the only other thing the
                // procedure receives about the positions.
                if (DokPoz != null && DokPoz.Count > 0)
                {
                    SqlParameter param = cmd.Parameters.AddWithValue("@DokPoz", DokPoz);
                    param.TypeName = "dbo.dDokZakPoz";
                    param.SqlDbType = SqlDbType.Structured;
                }

                if (DokPlat != null && DokPlat.Count > 0)
                {
                    SqlParameter param = cmd.Parameters.AddWithValue("@DokPlat", DokPlat);
                    param.TypeName = "dbo.dDokPlat";
                    param.SqlDbType = SqlDbType.Structured;
                }

                if (DokSum != null && DokSum.Count > 0)
                {
                    SqlParameter param = cmd.Parameters.AddWithValue("@DokSum", DokSum);
                    param.TypeName = "dbo.dDokSum";
                    param.SqlDbType = SqlDbType.Structured;
                }

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // Execution and output reading follow the same order as in the insert; nothing
                // from the result rows is kept.
                using (var rdr = cmd.ExecuteReader()) { rdr.Read(); rdr.Close(); }

                dokzak_id = (long)cmd.Parameters["@dokzak_id"].Value;

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Runs pDokZak_kor with an argument list close to the insert's but without obiekt_id,
        /// czy_dokwew, the three split amounts and opis_ksi. dokzak_id is both sent and returned:
        /// the caller's value goes in and is replaced by what the procedure leaves in the
        /// parameter.
        /// </summary>
        public static void pDokZak_kor(RalberiaSQLConnection connection, SqlTransaction transakcja
            , ref long dokzak_id, long rodzaj_id, bool czy_dokmag, bool czy_dokkas, long dokzak_id_kor, Boolean? czy_vat_marza, Boolean? czy_mpp, Boolean? czy_imp, long? odn
            , bool czy_brutto, string symbol_zew, DateTime data_prz, DateTime data_wys, DateTime data_dok, DateTime data_pla, DateTime data_ksi, DateTime data_rej, long platnosc_typ_id, string kontrahent_bank, string kontrahent_konto, long pracownik_id, long kontrahent_id, long sprzedawca_id, string sprzedawca_info, long waluta_id, long kurs_id, decimal kurs
            , decimal netto, decimal vat, decimal brutto, string opis, string usr_ins, long usr_id, long kasa_id
            , DDokZakPoz DokPoz, DDokPlat DokPlat, DDokSum DokSum
            , ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZak_kor";
                cmd.Transaction = transakcja;

                // AddWithValue returns the new parameter, so its direction is set in the same
                // statement. With InputOutput, a caller passing 0 sends 0 and gets back the
                // procedure's value, or the same 0 if the procedure never assigns the parameter.
                cmd.Parameters.AddWithValue("@dokzak_id", dokzak_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);

                cmd.Parameters.AddWithValue("@czy_dokmag", czy_dokmag);
                cmd.Parameters.AddWithValue("@czy_dokkas", czy_dokkas);
                cmd.Parameters.AddWithValue("@dokzak_id_kor", dokzak_id_kor);

                if (czy_vat_marza.HasValue) cmd.Parameters.AddWithValue("@czy_vat_marza", czy_vat_marza);
                else cmd.Parameters.AddWithValue("@czy_vat_marza", DBNull.Value);

                if (czy_mpp.HasValue) cmd.Parameters.AddWithValue("@czy_mpp", czy_mpp);
                else cmd.Parameters.AddWithValue("@czy_mpp", DBNull.Value);

                if (czy_imp.HasValue) cmd.Parameters.AddWithValue("@czy_imp", czy_imp);
                else cmd.Parameters.AddWithValue("@czy_imp", DBNull.Value);

                if (odn.HasValue) cmd.Parameters.AddWithValue("@odn", odn);
                else cmd.Parameters.AddWithValue("@odn", DBNull.Value);

                cmd.Parameters.AddWithValue("@czy_brutto", czy_brutto);
                cmd.Parameters.AddWithValue("@symbol_zew", symbol_zew);

                cmd.Parameters.AddWithValue("@data_prz", data_prz);
                cmd.Parameters.AddWithValue("@data_wys", data_wys);
                cmd.Parameters.AddWithValue("@data_dok", data_dok);
                cmd.Parameters.AddWithValue("@data_pla", data_pla);
                cmd.Parameters.AddWithValue("@data_ksi", data_ksi);
                cmd.Parameters.AddWithValue("@data_rej", data_rej);

                cmd.Parameters.AddWithValue("@platnosc_typ_id", platnosc_typ_id);
                cmd.Parameters.AddWithValue("@kontrahent_bank", kontrahent_bank);
                cmd.Parameters.AddWithValue("@kontrahent_konto", kontrahent_konto);
                cmd.Parameters.AddWithValue("@pracownik_id", pracownik_id);
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                cmd.Parameters.AddWithValue("@sprzedawca_id", sprzedawca_id);
                cmd.Parameters.AddWithValue("@sprzedawca_info", sprzedawca_info);
                cmd.Parameters.AddWithValue("@waluta_id", waluta_id);
                cmd.Parameters.AddWithValue("@kurs_id", kurs_id);
                cmd.Parameters.AddWithValue("@kurs", kurs);

                cmd.Parameters.AddWithValue("@netto", netto);
                cmd.Parameters.AddWithValue("@vat", vat);
                cmd.Parameters.AddWithValue("@brutto", brutto);

                cmd.Parameters.AddWithValue("@opis", opis);

                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@kasa_id", kasa_id);

                // The same three optional row collections and server table types as in the insert
                // and edit calls, with the same omission rule for null or empty ones.
                if (DokPoz != null && DokPoz.Count > 0)
                {
                    SqlParameter param = cmd.Parameters.AddWithValue("@DokPoz", DokPoz);
                    param.TypeName = "dbo.dDokZakPoz";
                    param.SqlDbType = SqlDbType.Structured;
                }

                if (DokPlat != null && DokPlat.Count > 0)
                {
                    SqlParameter param = cmd.Parameters.AddWithValue("@DokPlat", DokPlat);
                    param.TypeName = "dbo.dDokPlat";
                    param.SqlDbType = SqlDbType.Structured;
                }

                if (DokSum != null && DokSum.Count > 0)
                {
                    SqlParameter param = cmd.Parameters.AddWithValue("@DokSum", DokSum);
                    param.TypeName = "dbo.dDokSum";
                    param.SqlDbType = SqlDbType.Structured;
                }

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (var rdr = cmd.ExecuteReader()) { rdr.Read(); rdr.Close(); }

                // The id is copied back into the caller's ref variable. The cast needs a non-NULL
                // bigint, or it throws before the status pair is read.
                dokzak_id = (long)cmd.Parameters["@dokzak_id"].Value;

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Sends dokzak_id, symbol_zew, data_dok and kontrahent_id to pDokZakSymZewTest and returns
        /// only its status pair. Nothing is taken from any result set, so the outcome is whatever
        /// the procedure puts in blad and info.
        /// </summary>
        public static void pDokZakSymZewTest(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokzak_id, string symbol_zew, DateTime data_dok, long kontrahent_id, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZakSymZewTest";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@dokzak_id", dokzak_id);
                cmd.Parameters.AddWithValue("@symbol_zew", symbol_zew);
                cmd.Parameters.AddWithValue("@data_dok", data_dok);
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // Any rows the check returns are skipped; only the outputs read after closing
                // matter.
                using (var rdr = cmd.ExecuteReader()) { rdr.Read(); rdr.Close(); }

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Runs pDokZak_close for a batch of records passed as one dbo.dDane table in DokNag, with
        /// tryb, usr_ins, usr_id and kasa_id passed through. A single blad and info pair comes back
        /// for the whole batch, not one per record.
        /// </summary>
        public static void pDokZak_close(RalberiaSQLConnection connection, SqlTransaction transakcja
            , short tryb, DDane DokNag, string usr_ins, long usr_id, long kasa_id
            , ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                // The timeout is 300 seconds rather than the SqlCommand default of 30. Exceeding
                // it makes ExecuteReader throw, and blad and info are then left unchanged for the
                // caller.
                cmd.CommandTimeout = 300;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZak_close";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@tryb", tryb);
                // With a null or empty DokNag no @DokNag parameter is sent, so the procedure is
                // still called and sees its own default for that table.
                if (DokNag != null && DokNag.Count > 0)
                {
                    SqlParameter param = cmd.Parameters.AddWithValue("@DokNag", DokNag);
                    param.TypeName = "dbo.dDane";
                    param.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@kasa_id", kasa_id);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (var rdr = cmd.ExecuteReader()) { rdr.Read(); rdr.Close(); }

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Runs pDokZak_close_undo with the same batch table, the same omission rule and the same
        /// 300-second timeout as the close call. It sends usr_id and usr_del in place of usr_ins,
        /// usr_id and kasa_id.
        /// </summary>
        public static void pDokZak_close_undo(RalberiaSQLConnection connection, SqlTransaction transakcja
            , short tryb, DDane DokNag, long usr_id, string usr_del
            , ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandTimeout = 300;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZak_close_undo";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@tryb", tryb);
                if (DokNag != null && DokNag.Count > 0)
                {
                    SqlParameter param = cmd.Parameters.AddWithValue("@DokNag", DokNag);
                    param.TypeName = "dbo.dDane";
                    param.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_del", usr_del);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (var rdr = cmd.ExecuteReader()) { rdr.Read(); rdr.Close(); }

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        public static void pDokZak_close_EwdZak(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane dDokZak, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZak_close_EwdZak";
                cmd.Transaction = transakcja;

                if (dDokZak != null && dDokZak.Count > 0)
                {
                    SqlParameter param = cmd.Parameters.AddWithValue("@dDokZak", dDokZak);
                    param.TypeName = "dbo.dDane";
                    param.SqlDbType = SqlDbType.Structured;
                }

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // As elsewhere, the reader exists only to run the procedure and to release the
                // outputs when it closes.
                using (var rdr = cmd.ExecuteReader()) { rdr.Read(); rdr.Close(); }

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Sends dokzak_id, kontrahent_id and usr_ins to pDokZakKontrahent inside the caller's
        /// transaction and returns just the status pair. Whatever the procedure changes is
        /// committed or rolled back together with the caller's other work.
        /// </summary>
        public static void pDokZakKontrahent(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokzak_id, long kontrahent_id, string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZakKontrahent";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@dokzak_id", dokzak_id);
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (var rdr = cmd.ExecuteReader()) { rdr.Read(); rdr.Close(); }

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Same shape as the previous call, but it carries symbol_zew to pDokZakDokZew instead of a
        /// kontrahent_id.
        /// </summary>
        public static void pDokZakDokZew(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokzak_id, string symbol_zew, string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZakDokZew";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@dokzak_id", dokzak_id);
                cmd.Parameters.AddWithValue("@symbol_zew", symbol_zew);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (var rdr = cmd.ExecuteReader()) { rdr.Read(); rdr.Close(); }

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Runs pDokZakDokMag and returns its first result set as a new DataTable, while also
        /// setting blad and info. The table is returned even when blad reports a problem, so the
        /// caller must check the status before relying on the rows.
        /// </summary>
        public static DataTable pDokZakDokMag(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokzak_id, long magazyn_id, long usr_id, string usr_ins, ref short blad, ref string info)
        {
            DataTable dtb = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZakDokMag";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@dokzak_id", dokzak_id);
                cmd.Parameters.AddWithValue("@magazyn_id", magazyn_id);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);

                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // Fill opens a reader, loads only the first result set into dtb and closes the
                // reader before returning. That closing is what makes the output parameters
                // readable on the next lines. A procedure that returns no rows leaves dtb empty
                // rather than null.
                using (var adp = new SqlDataAdapter(cmd)) { adp.Fill(dtb); }

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
            return dtb;
        }

        /// <summary>
        /// Returns the first result set of pDokZakDokMagMag for a record and user as a DataTable.
        /// There are no status outputs, so failures surface only as exceptions thrown from Fill.
        /// </summary>
        public static DataTable pDokZakDokMagMag(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokzak_id, long usr_id)
        {
            DataTable dtb = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZakDokMagMag";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@dokzak_id", dokzak_id);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);

                using (var adp = new SqlDataAdapter(cmd)) { adp.Fill(dtb); }
            }
            return dtb;
        }

        #endregion

        /// <summary>
        /// Overwrites opis and opis_ksi of one record with a parameterised UPDATE instead of a
        /// procedure, so CommandType stays at its Text default. No transaction is attached to this
        /// command, and it reports success purely by the affected-row count.
        /// </summary>
        public static bool UpdateOpisy(RalberiaSQLConnection connection, long dokzak_id, string opis, string opis_ksi)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                // The CRLF sequences only lay out the statement text; the values themselves travel
                // as the three named parameters.
                cmd.CommandText = "UPDATE DokZak\r\n"
                    + "SET opis = @opis,\r\n"
                    + "    opis_ksi = @opis_ksi\r\n"
                    + "WHERE dokzak_id = @dokzak_id";

                cmd.Parameters.AddWithValue("@dokzak_id", dokzak_id);
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@opis_ksi", opis_ksi);

                // ExecuteNonQuery returns the number of rows affected. An id matching one row
                // gives 1 and so true; an unknown id gives 0 and so false, without raising an
                // error.
                return cmd.ExecuteNonQuery() > 0;
            }
        }

        /// <summary>
        /// Loads every result set of rDokZakKor into the caller's DataSet inside the caller's
        /// transaction. Nothing is returned; the DataSet passed in is the output.
        /// </summary>
        public static void rDokZakKor(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokzak_id, long usr_id, DataSet ds)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "rDokZakKor";

                cmd.Parameters.AddWithValue("@dokzak_id", dokzak_id);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);

                using (var da = new SqlDataAdapter(cmd))
                {
                    // Fill names result sets Table, Table1, Table2 and so on. These mappings
                    // rename the first four, so the procedure's result-set order must stay in step
                    // with them: the third set returned lands in ds.Tables["podsumowanie"], and a
                    // fifth would keep the name Table4. If ds already holds tables with these
                    // names, Fill adds rows to them, so a reused DataSet needs clearing first.
                    da.TableMappings.Add("Table", "naglowek");
                    da.TableMappings.Add("Table1", "pozycje");
                    da.TableMappings.Add("Table2", "podsumowanie");
                    da.TableMappings.Add("Table3", "platnosc");
                    da.Fill(ds);
                }
            }
        }

        #region Listing

        /// <summary>
        /// Runs pDokZak_lst with the full set of filter arguments and returns its first result set
        /// as a DataTable. No transaction is attached, and this method does not interpret any
        /// filter; zero ids and null dates are handed to the procedure as they are.
        /// </summary>
        public static DataTable pDokZak_lst(RalberiaSQLConnection connection, long dokzak_id, long usr_id, long kontrahent_id, long okres_id_pod, long okres_id_vat, long rodzaj_id, long grupa_id, Boolean? czy_korekta, Boolean? czy_nota, DateTime? data_prz_od, DateTime? data_prz_do, DateTime? data_wys_od, DateTime? data_wys_do, DateTime? data_dok_od, DateTime? data_dok_do, DateTime? data_pla_od, DateTime? data_pla_do, long towar_id, string towar, long typ_id, long typ_ksi_id, long typ_vat_id, long typ_rej_id, long magazyn_id, Boolean? czy_vat_wsp_pre, Boolean? czy_vat_wsp, Boolean? czy_vat_marza, Boolean? czy_mpp, Boolean? czy_imp, long? odn, bool czy_refresh)
        {
            DataTable dtb = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZak_lst";

                cmd.Parameters.AddWithValue("@dokzak_id", dokzak_id);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                cmd.Parameters.AddWithValue("@okres_id_pod", okres_id_pod);
                cmd.Parameters.AddWithValue("@okres_id_vat", okres_id_vat);
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                cmd.Parameters.AddWithValue("@grupa_id", grupa_id);
                cmd.Parameters.AddWithValue("@czy_korekta", czy_korekta);
                cmd.Parameters.AddWithValue("@czy_nota", czy_nota);
                cmd.Parameters.AddWithValue("@data_prz_od", data_prz_od);
                cmd.Parameters.AddWithValue("@data_prz_do", data_prz_do);
                cmd.Parameters.AddWithValue("@data_wys_od", data_wys_od);
                cmd.Parameters.AddWithValue("@data_wys_do", data_wys_do);
                cmd.Parameters.AddWithValue("@data_dok_od", data_dok_od);
                cmd.Parameters.AddWithValue("@data_dok_do", data_dok_do);
                cmd.Parameters.AddWithValue("@data_pla_od", data_pla_od);
                cmd.Parameters.AddWithValue("@data_pla_do", data_pla_do);
                cmd.Parameters.AddWithValue("@towar_id", towar_id);
                cmd.Parameters.AddWithValue("@towar", towar);
                cmd.Parameters.AddWithValue("@typ_id", typ_id);
                cmd.Parameters.AddWithValue("@typ_ksi_id", typ_ksi_id);
                cmd.Parameters.AddWithValue("@typ_vat_id", typ_vat_id);
                cmd.Parameters.AddWithValue("@typ_rej_id", typ_rej_id);
                cmd.Parameters.AddWithValue("@magazyn_id", magazyn_id);
                cmd.Parameters.AddWithValue("@czy_vat_wsp_pre", czy_vat_wsp_pre);
                cmd.Parameters.AddWithValue("@czy_vat_wsp", czy_vat_wsp);
                // These four flags use the same null-to-DBNull mapping as the write calls, so each
                // one left null reaches the procedure as SQL NULL.
                if (czy_vat_marza.HasValue) cmd.Parameters.AddWithValue("@czy_vat_marza", czy_vat_marza);
                else cmd.Parameters.AddWithValue("@czy_vat_marza", DBNull.Value);
                if (czy_mpp.HasValue) cmd.Parameters.AddWithValue("@czy_mpp", czy_mpp);
                else cmd.Parameters.AddWithValue("@czy_mpp", DBNull.Value);
                if (czy_imp.HasValue) cmd.Parameters.AddWithValue("@czy_imp", czy_imp);
                else cmd.Parameters.AddWithValue("@czy_imp", DBNull.Value);
                if (odn.HasValue) cmd.Parameters.AddWithValue("@odn", odn);
                else cmd.Parameters.AddWithValue("@odn", DBNull.Value);
                cmd.Parameters.AddWithValue("@czy_refresh", czy_refresh);

                // Fill loads only the first result set into dtb; any further sets the procedure
                // returns are read past and dropped.
                using (var adp = new SqlDataAdapter(cmd)) { adp.Fill(dtb); }
            }
            return dtb;
        }

        /// <summary>
        /// Returns the rows pDokZak_lst_poz gives for one record id. Like the main listing, it runs
        /// without a transaction.
        /// </summary>
        public static DataTable pDokZak_lst_poz(RalberiaSQLConnection connection, long dokzak_id)
        {
            DataTable dtb = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZak_lst_poz";

                cmd.Parameters.AddWithValue("@dokzak_id", dokzak_id);

                using (var adp = new SqlDataAdapter(cmd)) { adp.Fill(dtb); }
            }
            return dtb;
        }

        /// <summary>
        /// Returns the rows of pDokZak_lst_plat for one record. Running inside the given
        /// transaction lets it see rows the caller has written in that transaction but not yet
        /// committed.
        /// </summary>
        public static DataTable pDokZak_lst_plat(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokzak_id)
        {
            DataTable dtb = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZak_lst_plat";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@dokzak_id", dokzak_id);

                using (var adp = new SqlDataAdapter(cmd)) { adp.Fill(dtb); }
            }
            return dtb;
        }

        /// <summary>
        /// Works like the payment listing but calls pDokZak_lst_sum, passing czy_waluta_przelicz
        /// through as a plain bool.
        /// </summary>
        public static DataTable pDokZak_lst_sum(RalberiaSQLConnection connection, SqlTransaction transakcja, long dokzak_id, bool czy_waluta_przelicz)
        {
            DataTable dtb = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZak_lst_sum";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@dokzak_id", dokzak_id);
                cmd.Parameters.AddWithValue("@czy_waluta_przelicz", czy_waluta_przelicz);

                using (var adp = new SqlDataAdapter(cmd)) { adp.Fill(dtb); }
            }
            return dtb;
        }

        #endregion

        /// <summary>
        /// Fills the caller's DataSet from rDokZak under the same four table names as rDokZakKor,
        /// but with no transaction attached. The mapping and the rule about existing tables in ds
        /// work the same way as there.
        /// </summary>
        public static void rDokZak(RalberiaSQLConnection connection, long dokzak_id, long usr_id, DataSet ds)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "rDokZak";

                cmd.Parameters.AddWithValue("@dokzak_id", dokzak_id);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);

                using (var da = new SqlDataAdapter(cmd))
                {
                    da.TableMappings.Add("Table", "naglowek");
                    da.TableMappings.Add("Table1", "pozycje");
                    da.TableMappings.Add("Table2", "podsumowanie");
                    da.TableMappings.Add("Table3", "platnosc");
                    da.Fill(ds);
                }
            }
        }

        #region DB Exec

        /// <summary>
        /// Builds one instance per row of an open reader, which must be positioned before its first
        /// row, and reads until Read returns false. The reader is left open at its end; closing it
        /// is the caller's job. Columns are found by name rather than position, so the query may
        /// return them in any order, omit some, or add extra ones, which are ignored.
        /// </summary>
        public static List<DokZak> Parse(IDataReader reader)
        {
            var retValue = new List<DokZak>();

            // A marker of -1 means the reader has no column of that name. A field whose marker
            // stays -1 gets its default in every row.
            int column_dokzak_id = -1;
            int column_rodzaj_id = -1;
            int column_grupa_id = -1;
            int column_czy_korekta = -1;
            int column_dokzak_id_kor = -1;
            int column_czy_brutto = -1;
            int column_maska = -1;
            int column_numer = -1;
            int column_platnosc_typ_id = -1;
            int column_pracownik_id = -1;
            int column_kontrahent_id = -1;
            int column_waluta_id = -1;
            int column_symbol = -1;
            int column_symbol_zew = -1;
            int column_kontrahent_nazwa = -1;
            int column_kontrahent_nip = -1;
            int column_data_prz = -1;
            int column_data_wys = -1;
            int column_data_dok = -1;
            int column_data_pla = -1;
            int column_platnosc = -1;
            int column_netto = -1;
            int column_vat = -1;
            int column_brutto = -1;
            int column_opis = -1;
            int column_kontrahent_adres = -1;
            int column_kontrahent_pesel = -1;
            int column_kontrahent_bank = -1;
            int column_kontrahent_konto = -1;
            int column_pracownik = -1;
            int column_data_ksi = -1;
            int column_data_rej = -1;
            int column_waluta = -1;
            int column_kurs = -1;
            int column_komputer = -1;
            int column_usr_ins = -1;
            int column_data_ins = -1;

            // GetSchemaTable returns one row per result column; index 0 of each schema row is the
            // column name and index 1 its ordinal. The name match is exact and case-sensitive, so
            // DOKZAK_ID would not be found, and when two columns share a name the later ordinal
            // wins.
            foreach (DataRow schemaRow in reader.GetSchemaTable().Rows)
            {
                switch (schemaRow[0].ToString())
                {
                    case "dokzak_id":
                        column_dokzak_id = (int)schemaRow[1];
                        break;
                    case "rodzaj_id":
                        column_rodzaj_id = (int)schemaRow[1];
                        break;
                    case "grupa_id":
                        column_grupa_id = (int)schemaRow[1];
                        break;
                    case "czy_korekta":
                        column_czy_korekta = (int)schemaRow[1];
                        break;
                    case "dokzak_id_kor":
                        column_dokzak_id_kor = (int)schemaRow[1];
                        break;
                    case "czy_brutto":
                        column_czy_brutto = (int)schemaRow[1];
                        break;
                    case "maska":
                        column_maska = (int)schemaRow[1];
                        break;
                    case "numer":
                        column_numer = (int)schemaRow[1];
                        break;
                    case "platnosc_typ_id":
                        column_platnosc_typ_id = (int)schemaRow[1];
                        break;
                    case "pracownik_id":
                        column_pracownik_id = (int)schemaRow[1];
                        break;
                    case "kontrahent_id":
                        column_kontrahent_id = (int)schemaRow[1];
                        break;
                    case "waluta_id":
                        column_waluta_id = (int)schemaRow[1];
                        break;
                    case "symbol":
                        column_symbol = (int)schemaRow[1];
                        break;
                    case "symbol_zew":
                        column_symbol_zew = (int)schemaRow[1];
                        break;
                    case "kontrahent_nazwa":
                        column_kontrahent_nazwa = (int)schemaRow[1];
                        break;
                    case "kontrahent_nip":
                        column_kontrahent_nip = (int)schemaRow[1];
                        break;
                    case "data_prz":
                        column_data_prz = (int)schemaRow[1];
                        break;
                    case "data_wys":
                        column_data_wys = (int)schemaRow[1];
                        break;
                    case "data_dok":
                        column_data_dok = (int)schemaRow[1];
                        break;
                    case "data_pla":
                        column_data_pla = (int)schemaRow[1];
                        break;
                    case "platnosc":
                        column_platnosc = (int)schemaRow[1];
                        break;
                    case "netto":
                        column_netto = (int)schemaRow[1];
                        break;
                    case "vat":
                        column_vat = (int)schemaRow[1];
                        break;
                    case "brutto":
                        column_brutto = (int)schemaRow[1];
                        break;
                    case "opis":
                        column_opis = (int)schemaRow[1];
                        break;
                    case "kontrahent_adres":
                        column_kontrahent_adres = (int)schemaRow[1];
                        break;
                    case "kontrahent_pesel":
                        column_kontrahent_pesel = (int)schemaRow[1];
                        break;
                    case "kontrahent_bank":
                        column_kontrahent_bank = (int)schemaRow[1];
                        break;
                    case "kontrahent_konto":
                        column_kontrahent_konto = (int)schemaRow[1];
                        break;
                    case "pracownik":
                        column_pracownik = (int)schemaRow[1];
                        break;
                    case "data_ksi":
                        column_data_ksi = (int)schemaRow[1];
                        break;
                    case "data_rej":
                        column_data_rej = (int)schemaRow[1];
                        break;
                    case "waluta":
                        column_waluta = (int)schemaRow[1];
                        break;
                    case "kurs":
                        column_kurs = (int)schemaRow[1];
                        break;
                    case "komputer":
                        column_komputer = (int)schemaRow[1];
                        break;
                    case "usr_ins":
                        column_usr_ins = (int)schemaRow[1];
                        break;
                    case "data_ins":
                        column_data_ins = (int)schemaRow[1];
                        break;
                }
            }

            // Each row becomes a new instance made with the private constructor and filled field
            // by field. The list keeps the reader's row order, and a result with no rows gives an
            // empty list, never null.
            while (reader.Read())
            {
                var entity = new DokZak();
                // Every field follows one rule. A missing column (marker below zero, tested first
                // so IsDBNull never sees -1) or a NULL gives the default; otherwise the value is
                // unboxed with a direct cast, which needs an exact type. For example a bigint
                // dokzak_id of 42 yields 42, while the same column returned as int would throw
                // InvalidCastException.
                entity._dokzak_id = column_dokzak_id < 0 || reader.IsDBNull(column_dokzak_id) ? 0 : (long)reader[column_dokzak_id];
                entity._rodzaj_id = column_rodzaj_id < 0 || reader.IsDBNull(column_rodzaj_id) ? 0 : (long)reader[column_rodzaj_id];
                entity._grupa_id = column_grupa_id < 0 || reader.IsDBNull(column_grupa_id) ? 0 : (long)reader[column_grupa_id];
                // Flags need bit columns to unbox to bool; a NULL or absent flag reads as false.
                entity._czy_korekta = column_czy_korekta < 0 || reader.IsDBNull(column_czy_korekta) ? false : (bool)reader[column_czy_korekta];
                entity._dokzak_id_kor = column_dokzak_id_kor < 0 || reader.IsDBNull(column_dokzak_id_kor) ? 0 : (long)reader[column_dokzak_id_kor];
                entity._czy_brutto = column_czy_brutto < 0 || reader.IsDBNull(column_czy_brutto) ? false : (bool)reader[column_czy_brutto];
                // Any character column unboxes to string; a NULL becomes an empty string, not
                // null.
                entity._maska = column_maska < 0 || reader.IsDBNull(column_maska) ? "" : (string)reader[column_maska];
                // numer needs an int column. A bigint or smallint here would make the (int)
                // unboxing throw.
                entity._numer = column_numer < 0 || reader.IsDBNull(column_numer) ? 0 : (int)reader[column_numer];
                entity._platnosc_typ_id = column_platnosc_typ_id < 0 || reader.IsDBNull(column_platnosc_typ_id) ? 0 : (long)reader[column_platnosc_typ_id];
                entity._pracownik_id = column_pracownik_id < 0 || reader.IsDBNull(column_pracownik_id) ? 0 : (long)reader[column_pracownik_id];
                entity._kontrahent_id = column_kontrahent_id < 0 || reader.IsDBNull(column_kontrahent_id) ? 0 : (long)reader[column_kontrahent_id];
                entity._waluta_id = column_waluta_id < 0 || reader.IsDBNull(column_waluta_id) ? 0 : (long)reader[column_waluta_id];
                entity._symbol = column_symbol < 0 || reader.IsDBNull(column_symbol) ? "" : (string)reader[column_symbol];
                entity._symbol_zew = column_symbol_zew < 0 || reader.IsDBNull(column_symbol_zew) ? "" : (string)reader[column_symbol_zew];
                entity._kontrahent_nazwa = column_kontrahent_nazwa < 0 || reader.IsDBNull(column_kontrahent_nazwa) ? "" : (string)reader[column_kontrahent_nazwa];
                entity._kontrahent_nip = column_kontrahent_nip < 0 || reader.IsDBNull(column_kontrahent_nip) ? "" : (string)reader[column_kontrahent_nip];
                // A NULL date becomes DateTime.MinValue, which the write calls above cannot send
                // back unchanged, because it lies outside the SQL datetime range.
                entity._data_prz = column_data_prz < 0 || reader.IsDBNull(column_data_prz) ? DateTime.MinValue : (DateTime)reader[column_data_prz];
                entity._data_wys = column_data_wys < 0 || reader.IsDBNull(column_data_wys) ? DateTime.MinValue : (DateTime)reader[column_data_wys];
                entity._data_dok = column_data_dok < 0 || reader.IsDBNull(column_data_dok) ? DateTime.MinValue : (DateTime)reader[column_data_dok];
                entity._data_pla = column_data_pla < 0 || reader.IsDBNull(column_data_pla) ? DateTime.MinValue : (DateTime)reader[column_data_pla];
                entity._platnosc = column_platnosc < 0 || reader.IsDBNull(column_platnosc) ? "" : (string)reader[column_platnosc];
                // Amounts need decimal, numeric or money columns. A float column would arrive as
                // double and make the (decimal) unboxing throw.
                entity._netto = column_netto < 0 || reader.IsDBNull(column_netto) ? 0.0M : (decimal)reader[column_netto];
                entity._vat = column_vat < 0 || reader.IsDBNull(column_vat) ? 0.0M : (decimal)reader[column_vat];
                entity._brutto = column_brutto < 0 || reader.IsDBNull(column_brutto) ? 0.0M : (decimal)reader[column_brutto];
                entity._opis = column_opis < 0 || reader.IsDBNull(column_opis) ? "" : (string)reader[column_opis];
                entity._kontrahent_adres = column_kontrahent_adres < 0 || reader.IsDBNull(column_kontrahent_adres) ? "" : (string)reader[column_kontrahent_adres];
                entity._kontrahent_pesel = column_kontrahent_pesel < 0 || reader.IsDBNull(column_kontrahent_pesel) ? "" : (string)reader[column_kontrahent_pesel];
                entity._kontrahent_bank = column_kontrahent_bank < 0 || reader.IsDBNull(column_kontrahent_bank) ? "" : (string)reader[column_kontrahent_bank];
                entity._kontrahent_konto = column_kontrahent_konto < 0 || reader.IsDBNull(column_kontrahent_konto) ? "" : (string)reader[column_kontrahent_konto];
                entity._pracownik = column_pracownik < 0 || reader.IsDBNull(column_pracownik) ? "" : (string)reader[column_pracownik];
                entity._data_ksi = column_data_ksi < 0 || reader.IsDBNull(column_data_ksi) ? DateTime.MinValue : (DateTime)reader[column_data_ksi];
                entity._data_rej = column_data_rej < 0 || reader.IsDBNull(column_data_rej) ? DateTime.MinValue : (DateTime)reader[column_data_rej];
                entity._waluta = column_waluta < 0 || reader.IsDBNull(column_waluta) ? "" : (string)reader[column_waluta];
                entity._kurs = column_kurs < 0 || reader.IsDBNull(column_kurs) ? 0.0M : (decimal)reader[column_kurs];
                entity._komputer = column_komputer < 0 || reader.IsDBNull(column_komputer) ? "" : (string)reader[column_komputer];
                entity._usr_ins = column_usr_ins < 0 || reader.IsDBNull(column_usr_ins) ? "" : (string)reader[column_usr_ins];
                entity._data_ins = column_data_ins < 0 || reader.IsDBNull(column_data_ins) ? DateTime.MinValue : (DateTime)reader[column_data_ins];
                // The entity is added only after every field is set, so an exception on any column
                // aborts the whole parse with no partial list returned.
                retValue.Add(entity);
            }
            return retValue;
        }

        #endregion
    }
}
