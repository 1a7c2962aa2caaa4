/*
 * Holds one person record as private fields behind read/write properties, and offers static
 * helpers that run SQL Server stored procedures, or one text query, on a connection and
 * transaction the caller supplies. Writes go through pPracownik, which sends a tryb mode plus
 * every column value and returns the id, a blad code and an info message through ref parameters,
 * and through pPracownik_del. Reads return a DataTable or DataSet filled by SqlDataAdapter, a
 * single id looked up by nrewid, or a list of objects that Parse builds from any IDataReader by
 * matching column names. None of the static methods opens, closes or commits anything; the caller
 * owns the connection and the transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

using SytaVo.SQL.Typy;

namespace SytaVo.SQL.Personel
{
    /// <summary>
    /// Instances are plain data holders with no validation and no link to the database; they are
    /// filled by one of the public constructors or by Parse, and the static methods work on
    /// parameters alone, never on an instance.
    /// </summary>
    class Pracownik
    {

        /// <summary>
        /// Backing fields for the properties below. When an object comes from Parse, a missing or
        /// NULL column leaves the field at 0, false, "" or DateTime.MinValue, so callers test those
        /// values rather than null.
        /// </summary>
        private long _pracownik_id;
        private long _wyplata_id;
        private long _kraj_id;
        private long _uskarbowy_id;
        private long _grupa_id;
        private long _komorka_id;
        private string _nazwisko;
        private string _imie;
        private bool _czy_pracownik;
        private bool _czy_kierowca;
        private bool _czy_handlowiec;
        private string _nrakt;
        private int _nrewid;
        /// <summary>
        /// Exposed through the Nazwa property, not through a property of its own name, and filled
        /// by Parse from the column named "pracownik"; it is independent of _nazwisko and _imie.
        /// </summary>
        private string _pracownik;
        private string _pesel;
        private string _kraj;
        private string _nip;
        private string _plec;
        /// <summary>
        /// The date fields are non-nullable DateTime. DateTime.MinValue marks "no date" both after
        /// Parse meets a NULL and after the three-argument constructor, because default(DateTime)
        /// equals DateTime.MinValue.
        /// </summary>
        private DateTime _data_zatr;
        private DateTime _data_zwol;
        private string _grupa;
        private string _komorka;
        private string _imie2;
        private string _nazwrod;
        private string _urodzm;
        private DateTime _urodzd;
        private string _imieo;
        private string _imiem;
        private string _nazwrodm;
        private string _stancyw;
        private string _dowod;
        private string _dowodm;
        private DateTime _dowodd;
        private DateTime _dowodw;
        private string _dowodp;
        private string _paszport;
        private string _obywatel;
        private string _bank;
        private string _nr_konta;
        private string _us_symbol;
        private string _us_nazwa;
        private bool _czy_nip;
        private bool _czy_staz;
        private int _staz_pop;
        private int _staz_zak;
        private string _opis;



        #region --- Definicja Właściwości (dostęp do poszczególnych kolumn) ---

        /// <summary>
        /// Every property in this region is a direct pass-through to its field; setting one changes
        /// only this object and writes nothing to the database.
        /// </summary>
        public long Pracownik_id
        {
            get { return this._pracownik_id; }
            set { this._pracownik_id = value; }
        }

        public long Wyplata_id
        {
            get { return this._wyplata_id; }
            set { this._wyplata_id = value; }
        }

        public long Kraj_id
        {
            get { return this._kraj_id; }
            set { this._kraj_id = value; }
        }

        public long Uskarbowy_id
        {
            get { return this._uskarbowy_id; }
            set { this._uskarbowy_id = value; }
        }

        public long Grupa_id
        {
            get { return this._grupa_id; }
            set { this._grupa_id = value; }
        }

        public long Komorka_id
        {
            get { return this._komorka_id; }
            set { this._komorka_id = value; }
        }

        public string Nazwisko
        {
            get { return this._nazwisko; }
            set { this._nazwisko = value; }
        }

        public string Imie
        {
            get { return this._imie; }
            set { this._imie = value; }
        }

        public bool Czy_pracownik
        {
            get { return this._czy_pracownik; }
            set { this._czy_pracownik = value; }
        }

        public bool Czy_kierowca
        {
            get { return this._czy_kierowca; }
            set { this._czy_kierowca = value; }
        }

        public bool Czy_handlowiec
        {
            get { return this._czy_handlowiec; }
            set { this._czy_handlowiec = value; }
        }

        public string Nrakt
        {
            get { return this._nrakt; }
            set { this._nrakt = value; }
        }

        public int Nrewid
        {
            get { return this._nrewid; }
            set { this._nrewid = value; }
        }

        /// <summary>
        /// Reads and writes _pracownik, so a name change made here is not reflected in Nazwisko or
        /// Imie, nor the other way round.
        /// </summary>
        public string Nazwa
        {
            get { return this._pracownik; }
            set { this._pracownik = value; }
        }

        public string Pesel
        {
            get { return this._pesel; }
            set { this._pesel = value; }
        }

        public string Kraj
        {
            get { return this._kraj; }
            set { this._kraj = value; }
        }

        public string Nip
        {
            get { return this._nip; }
            set { this._nip = value; }
        }

        /// <summary>
        /// These four auto-properties have no explicit fields, so the constructors and Parse set
        /// them through the property rather than a field; Parse gives them "", 0, 0 and false when
        /// their columns are absent or NULL.
        /// </summary>
        public string ZNip { get; set; }
        public short ZNip_rodzaj { get; set; }
        public long ZNip_kraj_id { get; set; }
        public bool Czy_oop { get; set; }
        
        public string Plec
        {
            get { return this._plec; }
            set { this._plec = value; }
        }

        public DateTime Data_zatr
        {
            get { return this._data_zatr; }
            set { this._data_zatr = value; }
        }

        public DateTime Data_zwol
        {
            get { return this._data_zwol; }
            set { this._data_zwol = value; }
        }

        public string Grupa
        {
            get { return this._grupa; }
            set { this._grupa = value; }
        }

        public string Komorka
        {
            get { return this._komorka; }
            set { this._komorka = value; }
        }

        public string Imie2
        {
            get { return this._imie2; }
            set { this._imie2 = value; }
        }

        public string Nazwrod
        {
            get { return this._nazwrod; }
            set { this._nazwrod = value; }
        }

        public string Urodzm
        {
            get { return this._urodzm; }
            set { this._urodzm = value; }
        }

        public DateTime Urodzd
        {
            get { return this._urodzd; }
            set { this._urodzd = value; }
        }

        public string Imieo
        {
            get { return this._imieo; }
            set { this._imieo = value; }
        }

        public string Imiem
        {
            get { return this._imiem; }
            set { this._imiem = value; }
        }

        public string Nazwrodm
        {
            get { return this._nazwrodm; }
            set { this._nazwrodm = value; }
        }

        public string Stancyw
        {
            get { return this._stancyw; }
            set { this._stancyw = value; }
        }

        public string Dowod
        {
            get { return this._dowod; }
            set { this._dowod = value; }
        }

        public string Dowodm
        {
            get { return this._dowodm; }
            set { this._dowodm = value; }
        }

        public DateTime Dowodd
        {
            get { return this._dowodd; }
            set { this._dowodd = value; }
        }

        public DateTime Dowodw
        {
            get { return this._dowodw; }
            set { this._dowodw = value; }
        }

        public string Dowodp
        {
            get { return this._dowodp; }
            set { this._dowodp = value; }
        }

        public string Paszport
        {
            get { return this._paszport; }
            set { this._paszport = value; }
        }

        public string Obywatel
        {
            get { return this._obywatel; }
            set { this._obywatel = value; }
        }

        public string Bank
        {
            get { return this._bank; }
            set { this._bank = value; }
        }

        public string Nr_konta
        {
            get { return this._nr_konta; }
            set { this._nr_konta = value; }
        }

        public string Us_symbol
        {
            get { return this._us_symbol; }
            set { this._us_symbol = value; }
        }

        public string Us_nazwa
        {
            get { return this._us_nazwa; }
            set { this._us_nazwa = value; }
        }

        public bool Czy_nip
        {
            get { return this._czy_nip; }
            set { this._czy_nip = value; }
        }

        public bool Czy_staz
        {
            get { return this._czy_staz; }
            set { this._czy_staz = value; }
        }

        public int Staz_pop
        {
            get { return this._staz_pop; }
            set { this._staz_pop = value; }
        }

        public int Staz_zak
        {
            get { return this._staz_zak; }
            set { this._staz_zak = value; }
        }

        public string Opis
        {
            get { return this._opis; }
            set { this._opis = value; }
        }

        #endregion

        /// <summary>
        /// Used only by Parse, which sets every field right away; strings left untouched here would
        /// be null, whereas Parse replaces absent strings with "".
        /// </summary>
        private Pracownik() { }

        /// <summary>
        /// Sets only the id and two name fields; every other string stays null, numbers 0, flags
        /// false and dates DateTime.MinValue, unlike Parse, which leaves no string null.
        /// </summary>
        public Pracownik(long pracownik_id, string nazwisko, string imie)
        {
            this._pracownik_id = pracownik_id;
            this._nazwisko = nazwisko;
            this._imie = imie;
        }

        /// <summary>
        /// Assigns every field and all four auto-properties from positional arguments. Many
        /// neighbouring parameters share a type (several longs, bools, strings and DateTimes in a
        /// row), so a swapped argument compiles without complaint and lands in the wrong field.
        /// </summary>
        public Pracownik(
            long pracownik_id,
            long wyplata_id,
            long kraj_id,
            long uskarbowy_id,
            long grupa_id,
            long komorka_id,
            string nazwisko,
            string imie,
            bool czy_pracownik,
            bool czy_kierowca,
            bool czy_handlowiec,
            string nrakt,
            int nrewid,
            string pracownik,
            string pesel,
            string kraj,
            string nip,
            string znip,
            short znip_rodzaj,
            long znip_kraj_id,
            bool czy_oop,
            string plec,
            DateTime data_zatr,
            DateTime data_zwol,
            string grupa,
            string komorka,
            string imie2,
            string nazwrod,
            string urodzm,
            DateTime urodzd,
            string imieo,
            string imiem,
            string nazwrodm,
            string stancyw,
            string dowod,
            string dowodm,
            DateTime dowodd,
            DateTime dowodw,
            string dowodp,
            string paszport,
            string obywatel,
            string bank,
            string nr_konta,
            string us_symbol,
            string us_nazwa,
            bool czy_nip,
            bool czy_staz,
            int staz_pop,
            int staz_zak,
            string opis
        )
        {
            this._pracownik_id = pracownik_id;
            this._wyplata_id = wyplata_id;
            this._kraj_id = kraj_id;
            this._uskarbowy_id = uskarbowy_id;
            this._grupa_id = grupa_id;
            this._komorka_id = komorka_id;
            this._nazwisko = nazwisko;
            this._imie = imie;
            this._czy_pracownik = czy_pracownik;
            this._czy_kierowca = czy_kierowca;
            this._czy_handlowiec = czy_handlowiec;
            this._nrakt = nrakt;
            this._nrewid = nrewid;
            this._pracownik = pracownik;
            this._pesel = pesel;
            this._kraj = kraj;
            this._nip = nip;
            this.ZNip = znip;
            this.ZNip_rodzaj = znip_rodzaj;
            this.ZNip_kraj_id = znip_kraj_id;
            this.Czy_oop = czy_oop;
            this._plec = plec;
            this._data_zatr = data_zatr;
            this._data_zwol = data_zwol;
            this._grupa = grupa;
            this._komorka = komorka;
            this._imie2 = imie2;
            this._nazwrod = nazwrod;
            this._urodzm = urodzm;
            this._urodzd = urodzd;
            this._imieo = imieo;
            this._imiem = imiem;
            this._nazwrodm = nazwrodm;
            this._stancyw = stancyw;
            this._dowod = dowod;
            this._dowodm = dowodm;
            this._dowodd = dowodd;
            this._dowodw = dowodw;
            this._dowodp = dowodp;
            this._paszport = paszport;
            this._obywatel = obywatel;
            this._bank = bank;
            this._nr_konta = nr_konta;
            this._us_symbol = us_symbol;
            this._us_nazwa = us_nazwa;
            this._czy_nip = czy_nip;
            this._czy_staz = czy_staz;
            this._staz_pop = staz_pop;
            this._staz_zak = staz_zak;
            this._opis = opis;

        }

        /// <summary>
        /// Copies all fields and auto-properties one by one from another instance. Strings are
        /// shared references, which is harmless because strings are immutable, so later changes to
        /// either object do not show in the other. A null argument throws NullReferenceException on
        /// the first line.
        /// </summary>
        public Pracownik(Pracownik pracownik)
        {
            this._pracownik_id = pracownik._pracownik_id;
            this._wyplata_id = pracownik._wyplata_id;
            this._kraj_id = pracownik._kraj_id;
            this._uskarbowy_id = pracownik._uskarbowy_id;
            this._grupa_id = pracownik._grupa_id;
            this._komorka_id = pracownik._komorka_id;
            this._nazwisko = pracownik._nazwisko;
            this._imie = pracownik._imie;
            this._czy_pracownik = pracownik._czy_pracownik;
            this._czy_kierowca = pracownik._czy_kierowca;
            this._czy_handlowiec = pracownik._czy_handlowiec;
            this._nrakt = pracownik._nrakt;
            this._nrewid = pracownik._nrewid;
            this._pracownik = pracownik._pracownik;
            this._pesel = pracownik._pesel;
            this._kraj = pracownik._kraj;
            this._nip = pracownik._nip;
            this.ZNip = pracownik.ZNip;
            this.ZNip_rodzaj = pracownik.ZNip_rodzaj;
            this.ZNip_kraj_id = pracownik.ZNip_kraj_id;
            this.Czy_oop = pracownik.Czy_oop;
            this._plec = pracownik._plec;
            this._data_zatr = pracownik._data_zatr;
            this._data_zwol = pracownik._data_zwol;
            this._grupa = pracownik._grupa;
            this._komorka = pracownik._komorka;
            this._imie2 = pracownik._imie2;
            this._nazwrod = pracownik._nazwrod;
            this._urodzm = pracownik._urodzm;
            this._urodzd = pracownik._urodzd;
            this._imieo = pracownik._imieo;
            this._imiem = pracownik._imiem;
            this._nazwrodm = pracownik._nazwrodm;
            this._stancyw = pracownik._stancyw;
            this._dowod = pracownik._dowod;
            this._dowodm = pracownik._dowodm;
            this._dowodd = pracownik._dowodd;
            this._dowodw = pracownik._dowodw;
            this._dowodp = pracownik._dowodp;
            this._paszport = pracownik._paszport;
            this._obywatel = pracownik._obywatel;
            this._bank = pracownik._bank;
            this._nr_konta = pracownik._nr_konta;
            this._us_symbol = pracownik._us_symbol;
            this._us_nazwa = pracownik._us_nazwa;
            this._czy_nip = pracownik._czy_nip;
            this._czy_staz = pracownik._czy_staz;
            this._staz_pop = pracownik._staz_pop;
            this._staz_zak = pracownik._staz_zak;
            this._opis = pracownik._opis;

        }


        /// <summary>
        /// Sends one full record to the pPracownik procedure along with a tryb mode. It takes more
        /// values than the class stores (czy_tymczasowy, czy_uczen, grafik_id, identyfikator,
        /// email, haslo, staz_min and others), so a record cannot be written from an instance
        /// alone. On return, pracownik_id, blad and info hold whatever the procedure put in its
        /// output parameters, overwriting the caller's values.
        /// </summary>
        public static void pPracownik(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            short tryb,
            ref long pracownik_id,
            bool czy_pracownik,
            bool czy_kierowca,
            bool czy_handlowiec,
            bool czy_tymczasowy,
            bool czy_uczen,
            string uczen_klasa,
            string uczen_umowa,
            long grupa_id,
            long wyplata_id,
            long komorka_id,
            long grafik_id,
            string nrakt,
            int nrewid,
            string identyfikator,
            string nazwisko,
            string imie,
            string imie2,
            string pesel,
            long kraj_id,
            string nip,
            string znip,
            short znip_rodzaj,
            long znip_kraj_id,
            bool czy_oop,
            string plec,
            DateTime? data_zatr,
            DateTime? data_zwol,
            string nazwrod,
            string urodzm,
            DateTime? urodzd,
            string imieo,
            string imiem,
            string nazwrodm,
            string stancyw,
            string dowod,
            string dowodm,
            DateTime? dowodd,
            DateTime? dowodw,
            string dowodp,
            string paszport,
            string obywatel,
            string email,
            string haslo,
            bool czy_email_blokada,
            bool czy_przelew,
            string bank,
            string nr_konta,
            long uskarbowy_id,
            bool czy_nip,
            bool czy_staz,
            int staz_pop,
            int staz_zak,
            int staz_min,
            bool czy_update_staz_hist,
            string opis,
            string usr_ins,
            ref short blad,
            ref string info
        )
        {
            // The command comes from the caller's connection and is disposed when the block ends;
            // the connection itself stays as it was.
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pPracownik";
                // SqlClient requires command.Transaction to be the connection's pending
                // transaction, if there is one; a null transakcja works only when no transaction
                // is open on that connection.
                command.Transaction = transakcja;

                // AddWithValue infers each SQL type from the CLR type: short becomes smallint,
                // long bigint, bool bit, string nvarchar. String arguments are passed as they
                // come, and only the nullable dates are explicitly turned into DBNull.
                command.Parameters.AddWithValue("@tryb", tryb);
                // InputOutput makes the procedure receive the current id and lets it send one
                // back; the new value is copied into the ref argument only after the reader has
                // been closed.
                command.Parameters.AddWithValue("@pracownik_id", pracownik_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@czy_pracownik", czy_pracownik);
                command.Parameters.AddWithValue("@czy_kierowca", czy_kierowca);
                command.Parameters.AddWithValue("@czy_handlowiec", czy_handlowiec);
                command.Parameters.AddWithValue("@czy_tymczasowy", czy_tymczasowy);
                command.Parameters.AddWithValue("@czy_uczen", czy_uczen);
                command.Parameters.AddWithValue("@uczen_klasa", uczen_klasa);
                command.Parameters.AddWithValue("@uczen_umowa", uczen_umowa);
                command.Parameters.AddWithValue("@grupa_id", grupa_id);
                command.Parameters.AddWithValue("@wyplata_id", wyplata_id);
                command.Parameters.AddWithValue("@komorka_id", komorka_id);
                command.Parameters.AddWithValue("@grafik_id", grafik_id);
                command.Parameters.AddWithValue("@nrakt", nrakt);
                command.Parameters.AddWithValue("@nrewid", nrewid);
                command.Parameters.AddWithValue("@identyfikator", identyfikator);
                command.Parameters.AddWithValue("@nazwisko", nazwisko);
                command.Parameters.AddWithValue("@imie", imie);
                command.Parameters.AddWithValue("@imie2", imie2);
                command.Parameters.AddWithValue("@pesel", pesel);
                command.Parameters.AddWithValue("@kraj_id", kraj_id);
                command.Parameters.AddWithValue("@nip", nip);
                command.Parameters.AddWithValue("@znip", znip);
                command.Parameters.AddWithValue("@znip_rodzaj", znip_rodzaj);
                command.Parameters.AddWithValue("@znip_kraj_id", znip_kraj_id);
                command.Parameters.AddWithValue("@czy_oop", czy_oop);
                command.Parameters.AddWithValue("@plec", plec);
                // A DateTime? without a value is sent as DBNull.Value so the procedure receives
                // SQL NULL; with a value, the bare DateTime is sent.
                if (data_zatr.HasValue)
                {
                    command.Parameters.AddWithValue("@data_zatr", data_zatr.Value);
                }
                else
                {
                    command.Parameters.AddWithValue("@data_zatr", DBNull.Value);
                }
                if (data_zwol.HasValue)
                {
                    // Passing the nullable itself works the same as .Value here, because boxing a
                    // DateTime? that has a value yields a boxed DateTime.
                    command.Parameters.AddWithValue("@data_zwol", data_zwol);
                }
                else
                {
                    command.Parameters.AddWithValue("@data_zwol", DBNull.Value);
                }
                command.Parameters.AddWithValue("@nazwrod", nazwrod);
                command.Parameters.AddWithValue("@urodzm", urodzm);
                if (urodzd.HasValue)
                {
                    command.Parameters.AddWithValue("@urodzd", urodzd);
                }
                else
                {
                    command.Parameters.AddWithValue("@urodzd", DBNull.Value);
                }
                command.Parameters.AddWithValue("@imieo", imieo);
                command.Parameters.AddWithValue("@imiem", imiem);
                command.Parameters.AddWithValue("@nazwrodm", nazwrodm);
                command.Parameters.AddWithValue("@stancyw", stancyw);
                command.Parameters.AddWithValue("@dowod", dowod);
                command.Parameters.AddWithValue("@dowodm", dowodm);
                if (dowodd.HasValue)
                {
                    command.Parameters.AddWithValue("@dowodd", dowodd);
                }
                else
                {
                    command.Parameters.AddWithValue("@dowodd", DBNull.Value);
                }
                if (dowodw.HasValue)
                {
                    command.Parameters.AddWithValue("@dowodw", dowodw);
                }
                else
                {
                    command.Parameters.AddWithValue("@dowodw", DBNull.Value);
                }
                command.Parameters.AddWithValue("@dowodp", dowodp);
                command.Parameters.AddWithValue("@paszport", paszport);
                command.Parameters.AddWithValue("@obywatel", obywatel);
                // These values are passed straight through; the class has no fields for them, so
                // Parse cannot read them back into an object.
                command.Parameters.AddWithValue("@email", email);
                command.Parameters.AddWithValue("@haslo", haslo);
                command.Parameters.AddWithValue("@czy_email_blokada", czy_email_blokada);
                command.Parameters.AddWithValue("@czy_przelew", czy_przelew);
                command.Parameters.AddWithValue("@bank", bank);
                command.Parameters.AddWithValue("@nr_konta", nr_konta);
                command.Parameters.AddWithValue("@uskarbowy_id", uskarbowy_id);
                command.Parameters.AddWithValue("@czy_nip", czy_nip);
                command.Parameters.AddWithValue("@czy_staz", czy_staz);
                command.Parameters.AddWithValue("@staz_pop", staz_pop);
                command.Parameters.AddWithValue("@staz_zak", staz_zak);
                command.Parameters.AddWithValue("@staz_min", staz_min);
                command.Parameters.AddWithValue("@czy_update_staz_hist", czy_update_staz_hist);
                command.Parameters.AddWithValue("@opis", opis);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                // Both outputs are declared without an initial value. The 250 size matters for
                // VarChar output, since SqlClient needs a size for variable-length output
                // parameters and an info text longer than 250 characters would be cut.
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                // Running a reader and closing it straight away is what fills the output
                // parameters, because SqlClient sets output and return values only after the
                // reader is closed. Reading Parameters before Close would still see the old
                // values.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }

                // Each cast unboxes directly, so it works only if the procedure sets the output to
                // the declared type: bigint for the id, smallint for blad, varchar for info. An
                // output left NULL comes back as DBNull and the cast throws InvalidCastException;
                // the ref arguments changed before that point keep their new values.
                pracownik_id = (long)command.Parameters["@pracownik_id"].Value;
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }


        /// <summary>
        /// Runs pPracownik_del for one id, passing the tryb mode and the acting user's usr_id and
        /// usr_del. The result is reported only through blad and info, which are overwritten; no
        /// rows are returned to the caller.
        /// </summary>
        public static void pPracownik_del(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long pracownik_id,
            short tryb,
            long usr_id,
            string usr_del,
            ref Int16 blad,
            ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {

                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pPracownik_del";

                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@pracownik_id", pracownik_id);
                command.Parameters.AddWithValue("@tryb", tryb);
                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.AddWithValue("@usr_del", usr_del);
                command.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                // As in pPracownik, the reader is opened and closed only so that the @blad and
                // @info output parameters get filled.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }

                // These unboxing casts need the procedure to set both outputs; a NULL in either
                // one throws InvalidCastException here.
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;

            }
        }

        /// <summary>
        /// Calls f_prc_nrewid with a starting number and returns its return value. nrewid_start is
        /// a long, while the stored Nrewid field is an int.
        /// </summary>
        public static Int32 f_prc_nrewid(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long nrewid_start
        )
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "f_prc_nrewid";
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@nrewid_start", nrewid_start);
                // With ReturnValue direction, SqlClient puts the routine's RETURN value into this
                // parameter whatever its name, so "@out" is just a local key used to read the
                // value back later.
                command.Parameters.Add("@out", SqlDbType.BigInt).Direction = ParameterDirection.ReturnValue;

                // The reader is opened and closed only so that the return value is filled in; no
                // rows from it are used.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // Convert.ToInt32 narrows the bigint: a result above Int32.MaxValue (2147483647)
                // throws OverflowException, and a DBNull result throws InvalidCastException
                // instead of giving 0.
                return Convert.ToInt32(command.Parameters["@out"].Value);
            }
        }

        /// <summary>
        /// Returns the first result set of pPracownik_lst as a DataTable; when no rows match, the
        /// table has the columns but no rows. The meaning of the three ids is left entirely to the
        /// procedure.
        /// </summary>
        public static DataTable pPracownik_lst(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long pracownik_id, 
            long usr_id, 
            long lista_osob_id
        )
        {
            // The table is created outside the using block so it lives on after the command and
            // adapter are disposed.
            DataTable table = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pPracownik_lst";
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@pracownik_id", pracownik_id);
                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.AddWithValue("@lista_osob_id", lista_osob_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    // Fill(DataTable) keeps only the first result set; if the procedure returns
                    // more, the others are dropped. Fill opens a closed connection and closes it
                    // again, but an open one, as a transaction needs, is left open.
                    adapter.Fill(table);
                }
            }
            return table;
        }


        /// <summary>
        /// Same pattern as pPracownik_lst: one id in, the first result set of pPracownik_staz out
        /// as a DataTable.
        /// </summary>
        public static DataTable pPracownik_staz(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long pracownik_id
        )
        {
            DataTable table = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pPracownik_staz";
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@pracownik_id", pracownik_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(table);
                }
            }
            return table;
        }


        /// <summary>
        /// Returns the first result set of pPracownik_exp for an okres_id and user, optionally
        /// limited to the persons passed in dPracownik as a table-valued parameter.
        /// </summary>
        public static DataTable pPracownik_exp(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            DDane dPracownik,
            long okres_id,
            long usr_id
        )
        {
            DataTable table = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pPracownik_exp";
                command.Transaction = transakcja;

                // A null or empty dPracownik is not sent at all, so the procedure sees @dPracownik
                // as not supplied and relies on its own default; a collection with one or more
                // entries is sent as a structured value.
                if (dPracownik != null && dPracownik.Count > 0)
                {
                    // TypeName must name a table type that exists on the server as dbo.dDane, with
                    // matching columns. Setting SqlDbType afterwards replaces the type that
                    // AddWithValue guessed. SqlClient accepts a structured value only as a
                    // DataTable, a DbDataReader or an IEnumerable<SqlDataRecord>, so DDane has to
                    // be one of these.
                    SqlParameter parameter = command.Parameters.AddWithValue("@dPracownik", dPracownik);
                    parameter.TypeName = "dbo.dDane";
                    parameter.SqlDbType = SqlDbType.Structured;
                }
                command.Parameters.AddWithValue("@okres_id", okres_id);
                command.Parameters.AddWithValue("@usr_id", usr_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(table);
                }
            }
            return table;
        }


        /// <summary>
        /// Returns the first result set of pPracownikInfo for one user id.
        /// </summary>
        public static DataTable pPracownikInfo(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long usr_id
        )
        {
            DataTable table = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pPracownikInfo";
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@usr_id", usr_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(table);
                }
            }
            return table;
        }

        /// <summary>
        /// Unlike the other readers, this returns every result set: Fill(DataSet) adds one table
        /// per result set, named Table, Table1, Table2 and so on, in the order the procedure
        /// returns them.
        /// </summary>
        public static DataSet pPracownikWybor(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long pracownik_id,
            long usr_id,
            bool czy_kierowca,
            bool czy_handlowiec,
            long lista_osob_id
        )
        {
            // Despite the variable name, this is a DataSet; callers reach individual results
            // through its Tables collection.
            DataSet table = new DataSet();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pPracownikWybor";
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@pracownik_id", pracownik_id);
                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.AddWithValue("@czy_kierowca", czy_kierowca);
                command.Parameters.AddWithValue("@czy_handlowiec", czy_handlowiec);
                command.Parameters.AddWithValue("@lista_osob_id", lista_osob_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(table);
                }
            }
            return table;
        }




        /// <summary>
        /// Looks up the id for an nrewid with a plain text query, since CommandType stays at its
        /// default of Text. A result of 0 means not found: ExecuteScalar gives null for no rows and
        /// DBNull for a NULL value, and neither passes the "is long" test.
        /// </summary>
        public static long GetPracownikByNrEwid(
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long nrewid
        )
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                // The value travels as a parameter, not as concatenated text. With no ORDER BY, if
                // several rows share one nrewid, ExecuteScalar returns the id from whichever row
                // the server sends first.
                command.CommandText = "SELECT pracownik_id FROM dbo.Pracownik WHERE nrewid=@nrewid";
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@nrewid", nrewid);

                object obj = command.ExecuteScalar();
                // "is long" matches only a boxed Int64, so a pracownik_id column of any other SQL
                // type than bigint would also end up as 0.
                if (obj is long)
                    return (long)obj;
                return 0;
            }
        }


        /// <summary>
        /// Turns every remaining row of the reader into an object. It works in two steps: first it
        /// maps the column names it knows to ordinals from the schema, then it reads each row using
        /// those ordinals. Columns it does not know are ignored, and known columns that are absent
        /// get defaults. The reader is neither closed nor disposed, so the caller still owns it.
        /// </summary>
        public static List<Pracownik> Parse(IDataReader reader)
        {

            // -1 marks a column that the reader does not have; the per-row code checks ">= 0"
            // before touching that ordinal.
            List<Pracownik> list = new List<Pracownik>();
            int colOrdinal_pracownik_id = -1;
            int colOrdinal_wyplata_id = -1;
            int colOrdinal_kraj_id = -1;
            int colOrdinal_uskarbowy_id = -1;
            int colOrdinal_grupa_id = -1;
            int colOrdinal_komorka_id = -1;
            int colOrdinal_nazwisko = -1;
            int colOrdinal_imie = -1;
            int colOrdinal_czy_pracownik = -1;
            int colOrdinal_czy_kierowca = -1;
            int colOrdinal_czy_handlowiec = -1;
            int colOrdinal_nrakt = -1;
            int colOrdinal_nrewid = -1;
            int colOrdinal_pracownik = -1;
            int colOrdinal_pesel = -1;
            int colOrdinal_kraj = -1;
            int colOrdinal_nip = -1;
            int colOrdinal_znip = -1;
            int colOrdinal_znip_rodzaj = -1;
            int colOrdinal_znip_kraj_id = -1;
            int colOrdinal_czy_oop = -1;
            int colOrdinal_plec = -1;
            int colOrdinal_data_zatr = -1;
            int colOrdinal_data_zwol = -1;
            int colOrdinal_grupa = -1;
            int colOrdinal_komorka = -1;
            int colOrdinal_imie2 = -1;
            int colOrdinal_nazwrod = -1;
            int colOrdinal_urodzm = -1;
            int colOrdinal_urodzd = -1;
            int colOrdinal_imieo = -1;
            int colOrdinal_imiem = -1;
            int colOrdinal_nazwrodm = -1;
            int colOrdinal_stancyw = -1;
            int colOrdinal_dowod = -1;
            int colOrdinal_dowodm = -1;
            int colOrdinal_dowodd = -1;
            int colOrdinal_dowodw = -1;
            int colOrdinal_dowodp = -1;
            int colOrdinal_paszport = -1;
            int colOrdinal_obywatel = -1;
            int colOrdinal_bank = -1;
            int colOrdinal_nr_konta = -1;
            int colOrdinal_us_symbol = -1;
            int colOrdinal_us_nazwa = -1;
            int colOrdinal_czy_nip = -1;
            int colOrdinal_czy_staz = -1;
            int colOrdinal_staz_pop = -1;
            int colOrdinal_staz_zak = -1;
            int colOrdinal_opis = -1;

            // GetSchemaTable returns one row per result column; in the standard layout, item 0 is
            // ColumnName and item 1 is ColumnOrdinal as an int, which is why row[1] is cast to
            // int. The switch compares names exactly, case included, so a column named "Nazwisko"
            // would not match "nazwisko". If two columns share a name, the later one wins.
            foreach (DataRow row in reader.GetSchemaTable().Rows)
            {
                String columnName = row[0].ToString();
                switch (columnName)
                {
                    case "pracownik_id":
                        colOrdinal_pracownik_id = ((int)row[1]);
                        break;
                    case "wyplata_id":
                        colOrdinal_wyplata_id = ((int)row[1]);
                        break;
                    case "kraj_id":
                        colOrdinal_kraj_id = ((int)row[1]);
                        break;
                    case "uskarbowy_id":
                        colOrdinal_uskarbowy_id = ((int)row[1]);
                        break;
                    case "grupa_id":
                        colOrdinal_grupa_id = ((int)row[1]);
                        break;
                    case "komorka_id":
                        colOrdinal_komorka_id = ((int)row[1]);
                        break;
                    case "nazwisko":
                        colOrdinal_nazwisko = ((int)row[1]);
                        break;
                    case "imie":
                        colOrdinal_imie = ((int)row[1]);
                        break;
                    case "czy_pracownik":
                        colOrdinal_czy_pracownik = ((int)row[1]);
                        break;
                    case "czy_kierowca":
                        colOrdinal_czy_kierowca = ((int)row[1]);
                        break;
                    case "czy_handlowiec":
                        colOrdinal_czy_handlowiec = ((int)row[1]);
                        break;
                    case "nrakt":
                        colOrdinal_nrakt = ((int)row[1]);
                        break;
                    case "nrewid":
                        colOrdinal_nrewid = ((int)row[1]);
                        break;
                    case "pracownik":
                        colOrdinal_pracownik = ((int)row[1]);
                        break;
                    case "pesel":
                        colOrdinal_pesel = ((int)row[1]);
                        break;
                    case "kraj":
                        colOrdinal_kraj = ((int)row[1]);
                        break;
                    case "nip":
                        colOrdinal_nip = ((int)row[1]);
                        break;
                    case "znip":
                        colOrdinal_znip = ((int)row[1]);
                        break;
                    case "znip_rodzaj":
                        colOrdinal_znip_rodzaj = ((int)row[1]);
                        break;
                    case "znip_kraj_id":
                        colOrdinal_znip_kraj_id = ((int)row[1]);
                        break;
                    case "czy_oop":
                        colOrdinal_czy_oop = ((int)row[1]);
                        break;
                    case "plec":
                        colOrdinal_plec = ((int)row[1]);
                        break;
                    case "data_zatr":
                        colOrdinal_data_zatr = ((int)row[1]);
                        break;
                    case "data_zwol":
                        colOrdinal_data_zwol = ((int)row[1]);
                        break;
                    case "grupa":
                        colOrdinal_grupa = ((int)row[1]);
                        break;
                    case "komorka":
                        colOrdinal_komorka = ((int)row[1]);
                        break;
                    case "imie2":
                        colOrdinal_imie2 = ((int)row[1]);
                        break;
                    case "nazwrod":
                        colOrdinal_nazwrod = ((int)row[1]);
                        break;
                    case "urodzm":
                        colOrdinal_urodzm = ((int)row[1]);
                        break;
                    case "urodzd":
                        colOrdinal_urodzd = ((int)row[1]);
                        break;
                    case "imieo":
                        colOrdinal_imieo = ((int)row[1]);
                        break;
                    case "imiem":
                        colOrdinal_imiem = ((int)row[1]);
                        break;
                    case "nazwrodm":
                        colOrdinal_nazwrodm = ((int)row[1]);
                        break;
                    case "stancyw":
                        colOrdinal_stancyw = ((int)row[1]);
                        break;
                    case "dowod":
                        colOrdinal_dowod = ((int)row[1]);
                        break;
                    case "dowodm":
                        colOrdinal_dowodm = ((int)row[1]);
                        break;
                    case "dowodd":
                        colOrdinal_dowodd = ((int)row[1]);
                        break;
                    case "dowodw":
                        colOrdinal_dowodw = ((int)row[1]);
                        break;
                    case "dowodp":
                        colOrdinal_dowodp = ((int)row[1]);
                        break;
                    case "paszport":
                        colOrdinal_paszport = ((int)row[1]);
                        break;
                    case "obywatel":
                        colOrdinal_obywatel = ((int)row[1]);
                        break;
                    case "bank":
                        colOrdinal_bank = ((int)row[1]);
                        break;
                    case "nr_konta":
                        colOrdinal_nr_konta = ((int)row[1]);
                        break;
                    case "us_symbol":
                        colOrdinal_us_symbol = ((int)row[1]);
                        break;
                    case "us_nazwa":
                        colOrdinal_us_nazwa = ((int)row[1]);
                        break;
                    case "czy_nip":
                        colOrdinal_czy_nip = ((int)row[1]);
                        break;
                    case "czy_staz":
                        colOrdinal_czy_staz = ((int)row[1]);
                        break;
                    case "staz_pop":
                        colOrdinal_staz_pop = ((int)row[1]);
                        break;
                    case "staz_zak":
                        colOrdinal_staz_zak = ((int)row[1]);
                        break;
                    case "opis":
                        colOrdinal_opis = ((int)row[1]);
                        break;
                }
            }

            // Each Read moves to the next row; the loop ends when the result set is exhausted.
            // Only the current result set is read, so further result sets are left untouched.
            while (reader.Read())
            {
                Pracownik obj = new Pracownik();
                // Every line follows one pattern: if the column exists and is not NULL, the value
                // is unboxed straight into the field's type, otherwise the default is used.
                // Unboxing needs the exact SQL type (bigint for long, int for int, smallint for
                // short, bit for bool, a date type for DateTime, a character type for string); a
                // mismatch throws InvalidCastException. For example, with no "kraj_id" column the
                // ordinal stays -1 and _kraj_id becomes 0.
                obj._pracownik_id = colOrdinal_pracownik_id >= 0 && !reader.IsDBNull(colOrdinal_pracownik_id) ? (long)reader[colOrdinal_pracownik_id] : (long)0;
                obj._wyplata_id = colOrdinal_wyplata_id >= 0 && !reader.IsDBNull(colOrdinal_wyplata_id) ? (long)reader[colOrdinal_wyplata_id] : (long)0;
                obj._kraj_id = colOrdinal_kraj_id >= 0 && !reader.IsDBNull(colOrdinal_kraj_id) ? (long)reader[colOrdinal_kraj_id] : (long)0;
                obj._uskarbowy_id = colOrdinal_uskarbowy_id >= 0 && !reader.IsDBNull(colOrdinal_uskarbowy_id) ? (long)reader[colOrdinal_uskarbowy_id] : (long)0;
                obj._grupa_id = colOrdinal_grupa_id >= 0 && !reader.IsDBNull(colOrdinal_grupa_id) ? (long)reader[colOrdinal_grupa_id] : (long)0;
                obj._komorka_id = colOrdinal_komorka_id >= 0 && !reader.IsDBNull(colOrdinal_komorka_id) ? (long)reader[colOrdinal_komorka_id] : (long)0;
                obj._nazwisko = colOrdinal_nazwisko >= 0 && !reader.IsDBNull(colOrdinal_nazwisko) ? (string)reader[colOrdinal_nazwisko] : "";
                obj._imie = colOrdinal_imie >= 0 && !reader.IsDBNull(colOrdinal_imie) ? (string)reader[colOrdinal_imie] : "";
                obj._czy_pracownik = colOrdinal_czy_pracownik >= 0 && !reader.IsDBNull(colOrdinal_czy_pracownik) ? (bool)reader[colOrdinal_czy_pracownik] : false;
                obj._czy_kierowca = colOrdinal_czy_kierowca >= 0 && !reader.IsDBNull(colOrdinal_czy_kierowca) ? (bool)reader[colOrdinal_czy_kierowca] : false;
                obj._czy_handlowiec = colOrdinal_czy_handlowiec >= 0 && !reader.IsDBNull(colOrdinal_czy_handlowiec) ? (bool)reader[colOrdinal_czy_handlowiec] : false;
                obj._nrakt = colOrdinal_nrakt >= 0 && !reader.IsDBNull(colOrdinal_nrakt) ? (string)reader[colOrdinal_nrakt] : "";
                // This needs an int column; a bigint or smallint "nrewid" throws here rather than
                // being converted.
                obj._nrewid = colOrdinal_nrewid >= 0 && !reader.IsDBNull(colOrdinal_nrewid) ? (int)reader[colOrdinal_nrewid] : (int)0;
                obj._pracownik = colOrdinal_pracownik >= 0 && !reader.IsDBNull(colOrdinal_pracownik) ? (string)reader[colOrdinal_pracownik] : "";
                obj._pesel = colOrdinal_pesel >= 0 && !reader.IsDBNull(colOrdinal_pesel) ? (string)reader[colOrdinal_pesel] : "";
                obj._kraj = colOrdinal_kraj >= 0 && !reader.IsDBNull(colOrdinal_kraj) ? (string)reader[colOrdinal_kraj] : "";
                obj._nip = colOrdinal_nip >= 0 && !reader.IsDBNull(colOrdinal_nip) ? (string)reader[colOrdinal_nip] : "";
                // The auto-properties are set through their setters; missing or NULL values give
                // "", 0, 0 and false, as the fields do.
                obj.ZNip = colOrdinal_znip >= 0 && !reader.IsDBNull(colOrdinal_znip) ? (string)reader[colOrdinal_znip] : "";
                obj.ZNip_rodzaj = colOrdinal_znip_rodzaj >= 0 && !reader.IsDBNull(colOrdinal_znip_rodzaj) ? (short)reader[colOrdinal_znip_rodzaj] : (short)0;
                obj.ZNip_kraj_id = colOrdinal_znip_kraj_id >= 0 && !reader.IsDBNull(colOrdinal_znip_kraj_id) ? (long)reader[colOrdinal_znip_kraj_id] : (long)0;
                obj.Czy_oop = colOrdinal_czy_oop >= 0 && !reader.IsDBNull(colOrdinal_czy_oop) ? (bool)reader[colOrdinal_czy_oop] : false;
                obj._plec = colOrdinal_plec >= 0 && !reader.IsDBNull(colOrdinal_plec) ? (string)reader[colOrdinal_plec] : "";
                // A NULL date becomes DateTime.MinValue, so "date not set" and a date that really
                // is 0001-01-01 look the same to callers.
                obj._data_zatr = colOrdinal_data_zatr >= 0 && !reader.IsDBNull(colOrdinal_data_zatr) ? (DateTime)reader[colOrdinal_data_zatr] : DateTime.MinValue;
                obj._data_zwol = colOrdinal_data_zwol >= 0 && !reader.IsDBNull(colOrdinal_data_zwol) ? (DateTime)reader[colOrdinal_data_zwol] : DateTime.MinValue;
                obj._grupa = colOrdinal_grupa >= 0 && !reader.IsDBNull(colOrdinal_grupa) ? (string)reader[colOrdinal_grupa] : "";
                obj._komorka = colOrdinal_komorka >= 0 && !reader.IsDBNull(colOrdinal_komorka) ? (string)reader[colOrdinal_komorka] : "";
                obj._imie2 = colOrdinal_imie2 >= 0 && !reader.IsDBNull(colOrdinal_imie2) ? (string)reader[colOrdinal_imie2] : "";
                obj._nazwrod = colOrdinal_nazwrod >= 0 && !reader.IsDBNull(colOrdinal_nazwrod) ? (string)reader[colOrdinal_nazwrod] : "";
                obj._urodzm = colOrdinal_urodzm >= 0 && !reader.IsDBNull(colOrdinal_urodzm) ? (string)reader[colOrdinal_urodzm] : "";
                obj._urodzd = colOrdinal_urodzd >= 0 && !reader.IsDBNull(colOrdinal_urodzd) ? (DateTime)reader[colOrdinal_urodzd] : DateTime.MinValue;
                obj._imieo = colOrdinal_imieo >= 0 && !reader.IsDBNull(colOrdinal_imieo) ? (string)reader[colOrdinal_imieo] : "";
                obj._imiem = colOrdinal_imiem >= 0 && !reader.IsDBNull(colOrdinal_imiem) ? (string)reader[colOrdinal_imiem] : "";
                obj._nazwrodm = colOrdinal_nazwrodm >= 0 && !reader.IsDBNull(colOrdinal_nazwrodm) ? (string)reader[colOrdinal_nazwrodm] : "";
                obj._stancyw = colOrdinal_stancyw >= 0 && !reader.IsDBNull(colOrdinal_stancyw) ? (string)reader[colOrdinal_stancyw] : "";
                obj._dowod = colOrdinal_dowod >= 0 && !reader.IsDBNull(colOrdinal_dowod) ? (string)reader[colOrdinal_dowod] : "";
                obj._dowodm = colOrdinal_dowodm >= 0 && !reader.IsDBNull(colOrdinal_dowodm) ? (string)reader[colOrdinal_dowodm] : "";
                obj._dowodd = colOrdinal_dowodd >= 0 && !reader.IsDBNull(colOrdinal_dowodd) ? (DateTime)reader[colOrdinal_dowodd] : DateTime.MinValue;
                obj._dowodw = colOrdinal_dowodw >= 0 && !reader.IsDBNull(colOrdinal_dowodw) ? (DateTime)reader[colOrdinal_dowodw] : DateTime.MinValue;
                obj._dowodp = colOrdinal_dowodp >= 0 && !reader.IsDBNull(colOrdinal_dowodp) ? (string)reader[colOrdinal_dowodp] : "";
                obj._paszport = colOrdinal_paszport >= 0 && !reader.IsDBNull(colOrdinal_paszport) ? (string)reader[colOrdinal_paszport] : "";
                obj._obywatel = colOrdinal_obywatel >= 0 && !reader.IsDBNull(colOrdinal_obywatel) ? (string)reader[colOrdinal_obywatel] : "";
                obj._bank = colOrdinal_bank >= 0 && !reader.IsDBNull(colOrdinal_bank) ? (string)reader[colOrdinal_bank] : "";
                obj._nr_konta = colOrdinal_nr_konta >= 0 && !reader.IsDBNull(colOrdinal_nr_konta) ? (string)reader[colOrdinal_nr_konta] : "";
                obj._us_symbol = colOrdinal_us_symbol >= 0 && !reader.IsDBNull(colOrdinal_us_symbol) ? (string)reader[colOrdinal_us_symbol] : "";
                obj._us_nazwa = colOrdinal_us_nazwa >= 0 && !reader.IsDBNull(colOrdinal_us_nazwa) ? (string)reader[colOrdinal_us_nazwa] : "";
                obj._czy_nip = colOrdinal_czy_nip >= 0 && !reader.IsDBNull(colOrdinal_czy_nip) ? (bool)reader[colOrdinal_czy_nip] : false;
                obj._czy_staz = colOrdinal_czy_staz >= 0 && !reader.IsDBNull(colOrdinal_czy_staz) ? (bool)reader[colOrdinal_czy_staz] : false;
                obj._staz_pop = colOrdinal_staz_pop >= 0 && !reader.IsDBNull(colOrdinal_staz_pop) ? (int)reader[colOrdinal_staz_pop] : (int)0;
                obj._staz_zak = colOrdinal_staz_zak >= 0 && !reader.IsDBNull(colOrdinal_staz_zak) ? (int)reader[colOrdinal_staz_zak] : (int)0;
                obj._opis = colOrdinal_opis >= 0 && !reader.IsDBNull(colOrdinal_opis) ? (string)reader[colOrdinal_opis] : "";

                // One object is added per row, in reader order; an empty result gives an empty
                // list, never null.
                list.Add(obj);
            }
            return list;
        }


    }
}
