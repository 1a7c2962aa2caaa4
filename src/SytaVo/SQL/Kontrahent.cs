/*
 * Holds one Kontrahent row in memory and gathers the ADO.NET calls that read and write such rows,
 * nearly all of them stored procedures on SQL Server. On the read side, Parse maps reader columns
 * by name onto fields through the private constructor, and SqlDataAdapter fills DataTable and
 * DataSet results for lists and reports. Writes never take an instance: callers pass each value as
 * a separate argument, usually with a caller-owned SqlTransaction, and several procedures report
 * status through ref arguments blad and info. Those outputs are read only after the reader is
 * disposed, because SqlClient fills output parameters only once the results have been consumed.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenriBex;

using SytaVo.SQL.Typy;

namespace SytaVo.SQL
{
    /// <summary>
    /// Instances only carry data: the properties do no checks, and no static method here reads an
    /// instance, so the caller must keep an object and its database row in step.
    /// </summary>
    class Kontrahent
    {
        public const long KONTRAHENT_DETAL_ID = 1;
        public const string KONTRAHENT_KRAJ_PL = "PL";
                
        /// <summary>
        /// These fields are protected, so derived classes can assign them directly. Parse also
        /// assigns them in an object initializer, which it can do because it runs inside the class.
        /// </summary>
        protected long _kontrahent_id;
        protected long _rodzaj_id;
        protected long _platnik_id;
        protected long _kraj_id;
        protected long _platnosc_typ_id;
        
        protected string _kodpoczt;
        protected string _rodzaj;
        protected string _symbol;
        protected string _nazwa;
        protected string _kraj;
        protected string _nip;
        protected string _pesel;
        protected string _dokument_typ;
        protected string _dokument_numer;
        /// <summary>
        /// The only nullable field besides Odp, so a missing or NULL date stays null instead of
        /// becoming a default date. The _dokument_* fields are filled by the copy constructor, by
        /// Parse and by the setters, but not by the other two constructors.
        /// </summary>
        protected DateTime? _dokument_data;
        protected string _dokument_wyd;
        protected string _adres;
        protected string _poczta;
        protected string _krs;
        protected string _regon;
        protected string _platnosc;
        protected string _bank;
        protected string _nr_konta;
        protected string _kontel;
        protected string _konfax;
        protected string _konemail;
        protected string _konwww;
        /// <summary>
        /// Parse unboxes _kredyt, _rabat and _platnosc_skonto with a (decimal) cast, so their
        /// columns must come back as decimal, numeric or money. A float column would throw
        /// InvalidCastException.
        /// </summary>
        protected decimal _kredyt;
        protected decimal _rabat;
        protected string _opis;
        protected string _konto;
        protected bool _czy_rolnik;
        protected long _platnosc_typ_id_s;
        protected decimal _platnosc_skonto;
        protected bool _blokada;

        #region Właściwości

        /// <summary>
        /// pKontrahent returns the saved id through its ref argument and does not touch this
        /// property, so the caller has to copy the id here if the instance should carry it.
        /// </summary>
        public long Kontrahent_id
        {
            get { return _kontrahent_id; }
            set { _kontrahent_id = value; }
        }

        public long Rodzaj_id
        {
            get { return _rodzaj_id; }
            set { _rodzaj_id = value; }
        }

        public long Platnik_id
        {
            get { return _platnik_id; }
            set { _platnik_id = value; }
        }

        /// <summary>
        /// FK - KontrahentNabywca
        /// </summary>
        public long Nabywca_id { get; set; }

        /// <summary>
        /// FK - KontrahentHandlowiec
        /// </summary>
        public long Handlowiec_id { get; set; }

        public long Kraj_id
        {
            get { return _kraj_id; }
            set { _kraj_id = value; }
        }

        public long Platnosc_typ_id
        {
            get { return _platnosc_typ_id; }
            set { _platnosc_typ_id = value; }
        }

        public string Kodpoczt
        {
            get { return _kodpoczt; }
            set { _kodpoczt = value; }
        }

        public string Rodzaj
        {
            get { return _rodzaj; }
            set { _rodzaj = value; }
        }

        public string Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }
        
        public string Nazwa
        {
            get { return _nazwa; }
            set { _nazwa = value; }
        }

        public string Kraj
        {
            get { return _kraj; }
            set { _kraj = value; }
        }

        public string Nip
        {
            get { return _nip; }
            set { _nip = value; }
        }

        public string Pesel
        {
            get { return _pesel; }
            set { _pesel = value; }
        }

        /// <summary>
        /// Like the other string columns, Parse gives this an empty string when the column is
        /// absent or NULL. The short constructor leaves it null.
        /// </summary>
        public string Gln { get; set; }

        public string Dokument_typ
        {
            get { return _dokument_typ; }
            set { _dokument_typ = value; }
        }
        public string Dokument_numer
        {
            get { return _dokument_numer; }
            set { _dokument_numer = value; }
        }
        public DateTime? Dokument_data
        {
            get { return _dokument_data; }
            set { _dokument_data = value; }
        }
        public string Dokument_wyd
        {
            get { return _dokument_wyd; }
            set { _dokument_wyd = value; }
        }

        public string Adres
        {
            get { return _adres; }
            set { _adres = value; }
        }

        public string Poczta
        {
            get { return _poczta; }
            set { _poczta = value; }
        }

        public string Krs
        {
            get { return _krs; }
            set { _krs = value; }
        }

        public string Regon
        {
            get { return _regon; }
            set { _regon = value; }
        }

        public string Platnosc
        {
            get { return _platnosc; }
            set { _platnosc = value; }
        }
        
        public string Bank
        {
            get { return _bank; }
            set { _bank = value; }
        }

        /// <summary>
        ///numer rachunku bankowego
        /// </summary>
        public string IBAN { get; set; }

        /// <summary>
        /// BBAN
        /// </summary>
        public string Nr_konta
        {
            get { return _nr_konta; }
            set { _nr_konta = value; }
        }

        public string Kontel
        {
            get { return _kontel; }
            set { _kontel = value; }
        }

        public string Konfax
        {
            get { return _konfax; }
            set { _konfax = value; }
        }

        public string Konemail
        {
            get { return _konemail; }
            set { _konemail = value; }
        }

        /// <summary>
        /// The setter is private, so only the constructors and Parse can assign this; other code
        /// can only read it.
        /// </summary>
        public bool Czy_email_dok { get; private set; }

        public string Konwww
        {
            get { return _konwww; }
            set { _konwww = value; }
        }

        public decimal Kredyt
        {
            get { return _kredyt; }
            set { _kredyt = value; }
        }

        public decimal Rabat
        {
            get { return _rabat; }
            set { _rabat = value; }
        }

        public long Cennik_rodzaj_id { get; set; }

        public string Opis
        {
            get { return _opis; }
            set { _opis = value; }
        }

        /// <summary>
        /// The full constructor has no argument for this flag, so it stays false there. It is set
        /// only by the setter, by the copy constructor and by Parse.
        /// </summary>
        public bool Czy_opis_fv { get; set; }

        /// <summary>
        /// The setter is protected. UpdateOpisUwagi writes uwagi to the database but never to an
        /// instance, so an object that is already loaded keeps its old text until it is parsed
        /// again.
        /// </summary>
        public string Uwagi { get; protected set; }

        /// <summary>
        /// Filled only by Parse and the copy constructor. UpdateOpisUwagi changes the database
        /// column without touching this value.
        /// </summary>
        public bool Czy_uwaga { get; protected set; }
        

        public string Konto {
            get { return _konto; }
            set { _konto = value;}
        }
        public bool Czy_rolnik {
            get { return _czy_rolnik; }
            set { _czy_rolnik = value;}
        }
        public bool Czy_detal { get; set; }

        public bool Czy_mk { get; set; }

        public long Platnosc_typ_id_s
        {
            get { return _platnosc_typ_id_s; }
            set { _platnosc_typ_id_s = value; }
        }

        public decimal Platnosc_skonto
        {
            get { return _platnosc_skonto; }
            set { _platnosc_skonto = value; }
        }

        /// <summary>
        /// Nullable, unlike the other ids: Parse keeps a NULL column as null rather than 0, and
        /// pKontrahent sends a null odp as DBNull.
        /// </summary>
        public long? Odp { get; set; }

        public bool Blokada {
            get { return _blokada; }
            set { _blokada = value; }
        }

        #endregion

        /// <summary>
        /// Private, so outside code must use one of the public constructors. Parse uses this one to
        /// build instances, then sets fields in an object initializer.
        /// </summary>
        private Kontrahent()
        {
        }

        /// <summary>
        /// Assigns each argument to its field or property in turn. Czy_opis_fv, Uwagi, Czy_uwaga
        /// and the four _dokument_* values have no argument here, so they keep their defaults:
        /// false for the flags and null for the strings and the date.
        /// </summary>
        public Kontrahent(
          long kontrahent_id
        , long rodzaj_id
        , long platnik_id
        , long nabywca_id
        , long handlowiec_id
        , long platnosc_typ_id  
        , long kraj_id
        , string kodpoczt
        , string rodzaj
        , string symbol
        , string nazwa
        , string kraj
        , string nip
        , string pesel
        , string gln
        ,	string adres
        , string poczta
        , string krs
        , string regon
        , string platnosc
        , string bank
              , string iban
        , string nr_konta
        , string kontel
        , string konfax
        , string konemail
              , bool czy_email_dok
        , string konwww
        , decimal kredyt
        , decimal rabat
              , long cennik_rodzaj_id
        , string opis
              , string konto
        , bool czy_rolnik
        , bool czy_detal
        , bool czy_mk
              , long platnosc_typ_id_s
        , decimal platnosc_skonto
        , long? odp
        , bool blokada
        )
        {
            _kontrahent_id = kontrahent_id;
            _rodzaj_id = rodzaj_id;
            _platnik_id = platnik_id;
            Nabywca_id = nabywca_id;
            Handlowiec_id = handlowiec_id;
            _platnosc_typ_id = platnosc_typ_id;
            _kraj_id = kraj_id;
            _kodpoczt = kodpoczt;
            _rodzaj = rodzaj;
            _symbol = symbol;
            _nazwa = nazwa;
            _kraj = kraj;
            _nip = nip;
            _pesel = pesel;
            Gln = gln;
            _adres = adres;
            _poczta = poczta;
            _krs = krs;
            _regon = regon;
            _platnosc = platnosc;
            _bank = bank;
            IBAN = iban;
            _nr_konta = nr_konta;
            _kontel = kontel;
            _konfax = konfax;
            _konemail = konemail;
            Czy_email_dok = czy_email_dok;
            _konwww = konwww;
            _kredyt = kredyt;
            _rabat = rabat;
            Cennik_rodzaj_id = cennik_rodzaj_id;
            _opis = opis;
            _konto = konto;
            _czy_rolnik = czy_rolnik;
            Czy_detal = czy_detal;
            Czy_mk = czy_mk;
            _platnosc_typ_id_s = platnosc_typ_id_s;
            _platnosc_skonto = platnosc_skonto;
            Odp = odp;
            _blokada = blokada;
       }

        /// <summary>
        /// Sets only six values. Every other long is 0, every decimal 0, every bool false, and
        /// every other string null; Parse would give empty strings instead.
        /// </summary>
        public Kontrahent(long kontrahent_id, string symbol, string nazwa, string adres, string nip, string pesel)
        {
            _kontrahent_id = kontrahent_id;
            _symbol = symbol;
            _nazwa = nazwa;
            _adres = adres;
            _nip = nip;
            _pesel = pesel;
        }

        /// <summary>
        /// Copies every field and property, including those the full constructor skips. Strings are
        /// immutable, so the shared references leave the two objects independent. A null argument
        /// throws NullReferenceException on the first line.
        /// </summary>
        public Kontrahent(Kontrahent kontrahent)
        {
            _kontrahent_id = kontrahent._kontrahent_id;
            _rodzaj_id = kontrahent._rodzaj_id;
            _platnik_id = kontrahent._platnik_id;
            Nabywca_id = kontrahent.Nabywca_id;
            Handlowiec_id = kontrahent.Handlowiec_id;
            _platnosc_typ_id = kontrahent._platnosc_typ_id;
            _kraj_id = kontrahent._kraj_id;
            _kodpoczt = kontrahent._kodpoczt;
            _rodzaj = kontrahent._rodzaj;
            _symbol = kontrahent._symbol;
            _nazwa = kontrahent._nazwa;
            _kraj = kontrahent._kraj;
            _nip = kontrahent._nip;
            _pesel = kontrahent._pesel;
            Gln = kontrahent.Gln;
            _dokument_data = kontrahent._dokument_data;
            _dokument_numer = kontrahent._dokument_numer;
            _dokument_typ = kontrahent._dokument_typ;
            _dokument_wyd = kontrahent._dokument_wyd;
            _adres = kontrahent._adres;
            _poczta = kontrahent._poczta;
            _krs = kontrahent._krs;
            _regon = kontrahent._regon;
            _platnosc = kontrahent._platnosc;
            _bank = kontrahent._bank;
            IBAN = kontrahent.IBAN;
            _nr_konta = kontrahent._nr_konta;
            _kontel = kontrahent._kontel;
            _konfax = kontrahent._konfax;
            _konemail = kontrahent._konemail;
            Czy_email_dok = kontrahent.Czy_email_dok;
            _konwww = kontrahent._konwww;
            _kredyt = kontrahent._kredyt;
            _rabat = kontrahent._rabat;
            Cennik_rodzaj_id = kontrahent.Cennik_rodzaj_id;
            _opis = kontrahent._opis;
            Czy_opis_fv = kontrahent.Czy_opis_fv;
            Uwagi = kontrahent.Uwagi;
            Czy_uwaga = kontrahent.Czy_uwaga;
            _konto = kontrahent._konto;
            _czy_rolnik = kontrahent._czy_rolnik;
            Czy_detal = kontrahent.Czy_detal;
            Czy_mk = kontrahent.Czy_mk;
            _platnosc_typ_id_s = kontrahent._platnosc_typ_id_s;
            _platnosc_skonto = kontrahent._platnosc_skonto;
            Odp = kontrahent.Odp;
            _blokada = kontrahent._blokada;
        }


        #region SQL
        #region Procedury
        /// <summary>
        /// Sends one Kontrahent's values to the pKontrahent procedure inside the caller's
        /// transaction. It returns the id the procedure writes back, plus the blad code and info
        /// text. czy_platzb and usr_id/usr_nazwa have no matching field on the class. Parameters
        /// are bound by name, so the argument order need not match the procedure's declaration.
        /// </summary>
        public static void pKontrahent(RalberiaSQLConnection connection, SqlTransaction transakcja
            , ref long kontrahent_id, long rodzaj_id, long platnik_id, long nabywca_id, long handlowiec_id, string symbol
            , string nazwa, string adres, string kodpoczt, string poczta, string regon, long kraj_id, string nip, string pesel
            , string gln, string dokument_typ, string dokument_numer, DateTime? dokument_data, string dokument_wyd, string krs
            , bool czy_rolnik, bool czy_detal, bool czy_mk, long platnosc_typ_id, long platnosc_typ_id_s, decimal platnosc_skonto
            , bool czy_platzb
            , string bank, string iban, string nr_konta, string kontel, string konfax, string konemail, string konwww
            , bool czy_email_dok, decimal kredyt, decimal rabat, long cennik_rodzaj_id, string opis, bool czy_opis_fv, string konto, bool blokada
            , long? odp
            , long usr_id, string usr_nazwa
            , ref short blad, ref string info)
        {
            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = CommandType.StoredProcedure;
                polecenie.CommandText = "pKontrahent";
                polecenie.Transaction = transakcja;

                // AddWithValue on a long infers BigInt. InputOutput lets the procedure both read
                // the incoming id and replace it; the replaced value is read back after execution.
                polecenie.Parameters.AddWithValue("@kontrahent_id", kontrahent_id).Direction = ParameterDirection.InputOutput;
                polecenie.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                polecenie.Parameters.AddWithValue("@platnik_id", platnik_id);
                polecenie.Parameters.AddWithValue("@nabywca_id", nabywca_id);
                polecenie.Parameters.AddWithValue("@handlowiec_id", handlowiec_id);
                // A parameter whose Value is null is not sent at all, so null string arguments
                // only work where the procedure declares a default. Nullable values below are
                // turned into DBNull for this reason.
                polecenie.Parameters.AddWithValue("@symbol", symbol);
                polecenie.Parameters.AddWithValue("@nazwa", nazwa);
                polecenie.Parameters.AddWithValue("@adres", adres);
                polecenie.Parameters.AddWithValue("@kodpoczt", kodpoczt);
                polecenie.Parameters.AddWithValue("@poczta", poczta);
                polecenie.Parameters.AddWithValue("@regon", regon);
                polecenie.Parameters.AddWithValue("@kraj_id", kraj_id);
                polecenie.Parameters.AddWithValue("@nip", nip);
                polecenie.Parameters.AddWithValue("@pesel", pesel);
                polecenie.Parameters.AddWithValue("@gln", gln);
                polecenie.Parameters.AddWithValue("@dokument_typ", dokument_typ);
                polecenie.Parameters.AddWithValue("@dokument_numer", dokument_numer);
                // A null DateTime? boxes to null, so DBNull is substituted to send SQL NULL and
                // not leave @dokument_data unsupplied.
                if(dokument_data != null) {
                    polecenie.Parameters.AddWithValue("@dokument_data", dokument_data);
                } else {
                    polecenie.Parameters.AddWithValue("@dokument_data", DBNull.Value);
                }
                polecenie.Parameters.AddWithValue("@dokument_wyd", dokument_wyd);
                polecenie.Parameters.AddWithValue("@krs", krs);
                polecenie.Parameters.AddWithValue("@czy_rolnik", czy_rolnik);
                polecenie.Parameters.AddWithValue("@czy_detal", czy_detal);
                polecenie.Parameters.AddWithValue("@czy_mk", czy_mk);
                polecenie.Parameters.AddWithValue("@platnosc_typ_id", platnosc_typ_id);
                polecenie.Parameters.AddWithValue("@platnosc_typ_id_s", platnosc_typ_id_s);
                polecenie.Parameters.AddWithValue("@platnosc_skonto", platnosc_skonto);
                polecenie.Parameters.AddWithValue("@czy_platzb", czy_platzb);
                polecenie.Parameters.AddWithValue("@bank", bank);
                polecenie.Parameters.AddWithValue("@iban", iban);
                polecenie.Parameters.AddWithValue("@nr_konta", nr_konta);
                polecenie.Parameters.AddWithValue("@kontel", kontel);
                polecenie.Parameters.AddWithValue("@konfax", konfax);
                polecenie.Parameters.AddWithValue("@konemail", konemail);
                polecenie.Parameters.AddWithValue("@konwww", konwww);
                polecenie.Parameters.AddWithValue("@czy_email_dok", czy_email_dok);
                polecenie.Parameters.AddWithValue("@kredyt", kredyt);
                polecenie.Parameters.AddWithValue("@rabat", rabat);
                polecenie.Parameters.AddWithValue("@cennik_rodzaj_id", cennik_rodzaj_id);
                polecenie.Parameters.AddWithValue("@opis", opis);
                polecenie.Parameters.AddWithValue("@czy_opis_fv", czy_opis_fv);
                polecenie.Parameters.AddWithValue("@konto", konto);
                polecenie.Parameters.AddWithValue("@blokada", blokada);
                // Same rule as the date: an empty odp is sent as DBNull so the parameter is still
                // passed.
                if(odp.HasValue) {
                    polecenie.Parameters.AddWithValue("@odp", odp);
                } else {
                    polecenie.Parameters.AddWithValue("@odp", DBNull.Value);
                }
                polecenie.Parameters.AddWithValue("@usr_id", usr_id);
                polecenie.Parameters.AddWithValue("@usr_nazwa", usr_nazwa); 
                // @blad is an output-only SmallInt, which the code later unboxes as short. Its
                // type must stay in step with that cast.
                polecenie.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                polecenie.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                // Output strings need an explicit size. Text longer than 250 characters from the
                // procedure comes back cut to 250.
                polecenie.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                polecenie.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                // Run as a reader and then closed, rather than with ExecuteNonQuery. Output
                // parameter values only become available once the reader is closed, which is why
                // the reads come after this block.
                using(System.Data.SqlClient.SqlDataReader reader = polecenie.ExecuteReader()) {
                    reader.Read();
                    reader.Close();
                }

                // These casts unbox directly. If the procedure leaves @blad or @info NULL, Value
                // is DBNull and the cast throws InvalidCastException, so the procedure has to set
                // both outputs on every path.
                kontrahent_id = (long)polecenie.Parameters["@kontrahent_id"].Value;
                blad = (short)polecenie.Parameters["@blad"].Value;
                info = (string)polecenie.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Calls pKontrahent_del with the id, symbol and the user performing the delete. Failure is
        /// reported through blad and info, not an exception, unless the server raises an error.
        /// </summary>
        public static void pKontrahent_del(RalberiaSQLConnection connection, SqlTransaction transakcja,
                                                    long kontrahent_id
                                                    , string symbol
                                                    , long usr_id
                                                    , string usr_del
                                                    , ref short blad, ref string info)
        {
            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = CommandType.StoredProcedure;
                polecenie.CommandText = "pKontrahent_del";
                polecenie.Transaction = transakcja;

                polecenie.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                polecenie.Parameters.AddWithValue("@symbol", symbol);
                polecenie.Parameters.AddWithValue("@usr_id", usr_id);
                polecenie.Parameters.AddWithValue("@usr_del", usr_del);
                polecenie.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                polecenie.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                polecenie.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                polecenie.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                // As in pKontrahent, the reader must be closed before @blad and @info can be read.
                using(System.Data.SqlClient.SqlDataReader reader = polecenie.ExecuteReader()) {
                    reader.Read();
                    reader.Close();
                }

                blad = (short)polecenie.Parameters["@blad"].Value;
                info = (string)polecenie.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// The one inline SQL statement here. It sets opis, uwagi and czy_uwaga on the row with
        /// this id and returns true when at least one row changed, so an unknown id gives false. No
        /// transaction is attached, so it cannot run while the connection has a pending local
        /// transaction.
        /// </summary>
        public static bool UpdateOpisUwagi(RalberiaSQLConnection connection, 
                                            long kontrahent_id,
                                            string opis,
                                            string uwagi,
                                            bool czy_uwaga) {
            using(var polecenie = connection.CreateCommand()) {
                // CommandType is left at its default, Text, so this string runs as a parameterized
                // batch. A null opis or uwagi would leave its parameter unsupplied and the
                // statement would fail.
                polecenie.CommandText = @"UPDATE Kontrahent
SET opis = @opis,
    uwagi = @uwagi,
    czy_uwaga = @czy_uwaga
WHERE kontrahent_id = @kontrahent_id";

                polecenie.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);                
                polecenie.Parameters.AddWithValue("@opis", opis);
                polecenie.Parameters.AddWithValue("@uwagi", uwagi);
                polecenie.Parameters.AddWithValue("@czy_uwaga", czy_uwaga);

                // ExecuteNonQuery returns the number of affected rows. Any positive count counts
                // as success.
                return polecenie.ExecuteNonQuery() > 0;
            }
        }

        /// <summary>
        /// Calls pKontrahentNIP with an id, a NIP and a country id. Unlike the other write calls it
        /// has no blad output, only the info text.
        /// </summary>
        public static void pKontrahentNIP(RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja,
                                                    long kontrahent_id, string nip, long kraj_id,
                                                    ref string info)
        {
            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = CommandType.StoredProcedure;
                polecenie.CommandText = "pKontrahentNIP";
                polecenie.Transaction = transakcja;

                polecenie.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                polecenie.Parameters.AddWithValue("@nip", nip);
                polecenie.Parameters.AddWithValue("@kraj_id", kraj_id);             
                // Same 250-character output limit as the other info parameters. The reader must
                // again be closed before the value is read.
                polecenie.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                polecenie.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using(SqlDataReader reader = polecenie.ExecuteReader()) {
                    reader.Read();
                    reader.Close();
                }

                // A NULL @info from the procedure would make this cast throw, as in pKontrahent.
                info = (string)polecenie.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Passes one record to pKontrahentCheck and returns nothing: there are no output
        /// parameters, so success is known only by the absence of an exception.
        /// </summary>
        public static void pKontrahentCheck(RalberiaSQLConnection connection, SqlTransaction transakcja,
							long kontrahent_id, long przelew_id, string kontrahent, string nip, string regon, string konto, bool? konto_ok, string rodzaj, string @operator, string opis, string identyfikator, string tresc)
        {
            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = CommandType.StoredProcedure;
                polecenie.CommandText = "pKontrahentCheck";
                polecenie.Transaction = transakcja;

                polecenie.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                polecenie.Parameters.AddWithValue("@przelew_id", przelew_id);
                polecenie.Parameters.AddWithValue("@kontrahent", kontrahent);
                polecenie.Parameters.AddWithValue("@nip", nip);
                polecenie.Parameters.AddWithValue("@regon", regon);
								polecenie.Parameters.AddWithValue("@konto", konto);
								// konto_ok is a three-state value. true and false are sent as the
								// bool, and no value is sent as SQL NULL, so the procedure can
								// tell "not checked" apart from "false".
								if(konto_ok.HasValue) {
									polecenie.Parameters.AddWithValue("@konto_ok", konto_ok.Value);
								} else {
									polecenie.Parameters.AddWithValue("@konto_ok", DBNull.Value);
								}
								polecenie.Parameters.AddWithValue("@rodzaj", rodzaj);
                // @operator in C# is a verbatim identifier because operator is a keyword. The SQL
                // parameter name in the string is unaffected.
                polecenie.Parameters.AddWithValue("@operator", @operator);
                polecenie.Parameters.AddWithValue("@opis", opis);
                polecenie.Parameters.AddWithValue("@identyfikator", identyfikator);
                polecenie.Parameters.AddWithValue("@tresc", tresc);

                using (SqlDataReader reader = polecenie.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }      
            }
        }

        /// <summary>
        /// Returns the rows of pKontrahentCheck_lst for one id and NIP, optionally bounded by
        /// dates. Either bound left empty is sent as NULL. No transaction is attached.
        /// </summary>
        public static DataTable pKontrahentCheck_lst(RalberiaSQLConnection connection, long kontrahent_id, string nip, DateTime? data_od, DateTime? data_do)
        {
            var tblTable = new DataTable();

            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = CommandType.StoredProcedure;
                polecenie.CommandText = "pKontrahentCheck_lst";

                polecenie.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                polecenie.Parameters.AddWithValue("@nip", nip);
                // For a Nullable<DateTime>, the null comparison and HasValue test the same thing.
                // A date with a value is boxed as DateTime and sent as is.
                if(data_od != null && data_od.HasValue) {
                    polecenie.Parameters.AddWithValue("@data_od", data_od);
                } else {
                    polecenie.Parameters.AddWithValue("@data_od", DBNull.Value);
                }
                if(data_do != null && data_do.HasValue) {
                    polecenie.Parameters.AddWithValue("@data_do", data_do);
                } else {
                    polecenie.Parameters.AddWithValue("@data_do", DBNull.Value);
                }                

                // Fill opens the connection if it is closed and restores its state afterwards. It
                // loads the first result set into tblTable, whose columns come from that result.
                using(SqlDataAdapter adapter = new SqlDataAdapter(polecenie)) {
                    adapter.Fill(tblTable);
                }
            }

            return tblTable;
        }

        /// <summary>
        /// Calls pKontrahentNieTerm to set a single boolean flag for one id, recording the user. It
        /// returns blad and info like the other write calls.
        /// </summary>
        public static void pKontrahentNieTerm(RalberiaSQLConnection connection, SqlTransaction transakcja,
                                                    long kontrahent_id, 
                                                    bool czy_nieterm, 
                                                    long usr_id, string usr_ins,
                                                    ref short blad, ref string info)
        {
            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = CommandType.StoredProcedure;
                polecenie.CommandText = "pKontrahentNieTerm";
                polecenie.Transaction = transakcja;

                polecenie.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                polecenie.Parameters.AddWithValue("@czy_nieterm", czy_nieterm);
                polecenie.Parameters.AddWithValue("@usr_id", usr_id);
                polecenie.Parameters.AddWithValue("@usr_ins", usr_ins);
                polecenie.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                polecenie.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                polecenie.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                polecenie.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using(SqlDataReader reader = polecenie.ExecuteReader()) {
                    reader.Read();
                    reader.Close();
                }

                blad = (short)polecenie.Parameters["@blad"].Value;
                info = (string)polecenie.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Sends the three folder paths and an identifier for one id to pKontrahentEDI. Status
        /// returns through blad and info, read after the reader closes.
        /// </summary>
        public static void pKontrahentEDI(RalberiaSQLConnection connection, SqlTransaction transakcja,
                                                    long kontrahent_id,
                                                    string edi_identyfikator,
                                                    string edi_folder_in,
                                                    string edi_folder_in_after,
                                                    string edi_folder_out,
                                                    long usr_id, string usr_ins,
                                                    ref short blad, ref string info)
        {
            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = CommandType.StoredProcedure;
                polecenie.CommandText = "pKontrahentEDI";
                polecenie.Transaction = transakcja;

                polecenie.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                polecenie.Parameters.AddWithValue("@edi_identyfikator", edi_identyfikator);
                polecenie.Parameters.AddWithValue("@edi_folder_in", edi_folder_in);
                polecenie.Parameters.AddWithValue("@edi_folder_in_after", edi_folder_in_after);
                polecenie.Parameters.AddWithValue("@edi_folder_out", edi_folder_out);
                polecenie.Parameters.AddWithValue("@usr_id", usr_id);
                polecenie.Parameters.AddWithValue("@usr_ins", usr_ins);
                polecenie.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                polecenie.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                polecenie.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                polecenie.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using(SqlDataReader reader = polecenie.ExecuteReader()) {
                    reader.Read();
                    reader.Close();
                }

                blad = (short)polecenie.Parameters["@blad"].Value;
                info = (string)polecenie.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Returns the list from pKontrahent_lst, filtered by id, rodzaj_id, user and an optional
        /// group table. It also sends and receives the short text pole, which the procedure can
        /// change.
        /// </summary>
        public static DataTable pKontrahent_lst(RalberiaSQLConnection connection,  
												long kontrahent_id
												, long rodzaj_id
												, long usr_id
												, DDane dGrupa
												, ref string pole)
        {
            var tblTable=new DataTable();

            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = CommandType.StoredProcedure;
                polecenie.CommandText = "pKontrahent_lst";

                polecenie.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                polecenie.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                polecenie.Parameters.AddWithValue("@usr_id", usr_id);
				// The table-valued parameter is added only when dGrupa has rows. When it is null
				// or empty, the parameter is omitted and the procedure must supply its own
				// default.
				if(dGrupa != null && dGrupa.Count > 0) {
					var par = polecenie.Parameters.AddWithValue("@dGrupa", dGrupa);
					// TypeName must match the table type declared in the database. Structured
					// tells SqlClient to send dGrupa as a table, not a scalar.
					par.TypeName = "dbo.dDane";
					par.SqlDbType = SqlDbType.Structured;
				}
				// InputOutput: the caller's pole goes in and the procedure's value comes back. A
				// null pole would not be sent as input.
				polecenie.Parameters.AddWithValue("@pole", pole).Direction = ParameterDirection.InputOutput;
                // The size is set explicitly because an output string needs one. The returned
                // value is cut to 10 characters.
                polecenie.Parameters["@pole"].Size = 10;                

                using(SqlDataAdapter adapter = new SqlDataAdapter(polecenie)) {
                    adapter.Fill(tblTable);
                }

                // Read after Fill has consumed all results, when output parameters are available.
                // A NULL returned for @pole makes this cast throw.
                pole = (string)polecenie.Parameters["@pole"].Value;
            }

            return tblTable;
        }

        /// <summary>
        /// Returns the rows of pKontrahent_lst_CRM for a crm_id and kontrahent_id, inside the
        /// caller's transaction so uncommitted changes in it are visible.
        /// </summary>
        public static DataTable pKontrahent_lst_CRM(RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja,
                                                    long crm_id, long kontrahent_id)
        {
            var tblTable = new DataTable();

            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = CommandType.StoredProcedure;
                polecenie.CommandText = "pKontrahent_lst_CRM";
                polecenie.Transaction = transakcja;

                polecenie.Parameters.AddWithValue("@crm_id", crm_id);
                polecenie.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);

                using(SqlDataAdapter adapter = new SqlDataAdapter(polecenie)) {
                    adapter.Fill(tblTable);
                }
            }

            return tblTable;
        }
        

        #region KontrahentAtrybut
        /// <summary>
        /// Returns the attribute rows from pKontrahent_lst_Atrybut for the given attribute id and
        /// kontrahent id, within the caller's transaction.
        /// </summary>
        public static DataTable pKontrahent_lst_Atrybut(RalberiaSQLConnection connection
                                                        , System.Data.SqlClient.SqlTransaction transakcja
                                                        , long kontrahent_atrybut_id
                                                        , long kontrahent_id)
        {
            var tblTable = new DataTable();

            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = CommandType.StoredProcedure;
                polecenie.CommandText = "pKontrahent_lst_Atrybut";
                polecenie.Transaction = transakcja;

                polecenie.Parameters.AddWithValue("@kontrahent_atrybut_id", kontrahent_atrybut_id);
                polecenie.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);

                using(SqlDataAdapter adapter = new SqlDataAdapter(polecenie)) {
                    adapter.Fill(tblTable);
                }
            }

            return tblTable;
        }
        #endregion KontrahentAtrybut

        #region KontrahentAnaliza

        /// <summary>
        /// Fills a DataSet instead of a table, so each result set returned by
        /// pKontrahentAnaliza_lst becomes its own table: Table, Table1, Table2 and so on, in order.
        /// </summary>
        public static DataSet pKontrahentAnaliza_lst(RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja,
                                                    long kontrahent_id, bool czy_dokspr_all)
        {
            var ds = new DataSet();

            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = CommandType.StoredProcedure;
                polecenie.CommandText = "pKontrahentAnaliza_lst";
                polecenie.Transaction = transakcja;

                polecenie.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                polecenie.Parameters.AddWithValue("@czy_dokspr_all", czy_dokspr_all);

                using(SqlDataAdapter adapter = new SqlDataAdapter(polecenie)) {
                    // With several SELECTs in the procedure, reordering them changes which DataSet
                    // table each one lands in, so callers that index tables by position depend on
                    // that order.
                    adapter.Fill(ds);
                }
            }

            return ds;
        }
        #endregion KontrahentAnaliza

        #region KontrahentWybor

        /// <summary>
        /// Returns the rows of pKontrahentWybor for an id and a user, without a transaction, as a
        /// single DataTable.
        /// </summary>
        public static DataTable pKontrahentWybor(RalberiaSQLConnection connection,
                                                   long kontrahent_id, 
                                                   long usr_id)
        {
            var tblTable = new DataTable();

            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = CommandType.StoredProcedure;
                polecenie.CommandText = "pKontrahentWybor";

                polecenie.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                polecenie.Parameters.AddWithValue("@usr_id", usr_id);

                using(SqlDataAdapter adapter = new SqlDataAdapter(polecenie)) {
                    adapter.Fill(tblTable);
                }
            }

            return tblTable;
        }
        #endregion KontrahentWybor


        #endregion Procedury

        #region Raporty
        /// <summary>
        /// Runs the report procedure rKontrahent and returns all of its result sets. The set of ids
        /// goes as a table-valued parameter, which is omitted when null or empty.
        /// </summary>
        public static DataSet rKontrahent(RalberiaSQLConnection connection, DDane dKontrahent)
        {
            var ds = new DataSet();

            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = CommandType.StoredProcedure;
                polecenie.CommandText = "rKontrahent";

                // An empty table is not sent, so the procedure sees its default for @dKontrahent,
                // not an empty table.
                if (dKontrahent != null && dKontrahent.Count > 0)
                {
                    var par = polecenie.Parameters.AddWithValue("@dKontrahent", dKontrahent);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }

                using(SqlDataAdapter adapter = new SqlDataAdapter(polecenie)) {
                    adapter.Fill(ds);
                }
            }

            return ds;
        }

        /// <summary>
        /// Runs rKontrahentCheck for one id and one check id and returns every result set in a
        /// DataSet, like rKontrahent.
        /// </summary>
        public static DataSet rKontrahentCheck(RalberiaSQLConnection connection, long kontrahent_id, long check_id)
        {
            var ds = new DataSet();

            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = CommandType.StoredProcedure;
                polecenie.CommandText = "rKontrahentCheck";

                polecenie.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                polecenie.Parameters.AddWithValue("@check_id", check_id);

                using(SqlDataAdapter adapter = new SqlDataAdapter(polecenie)) {
                    adapter.Fill(ds);
                }
            }

            return ds;
        }
#endregion Raporty

        #region Tabele
        /// <summary>
        /// Builds one Kontrahent per row of the reader's current result set. First it finds each
        /// known column's ordinal by name, then reads every row. Example: columns kontrahent_id,
        /// symbol, nazwa at ordinals 0 to 2 and a row (5, NULL, "X") give id 5, symbol "", nazwa
        /// "X", kredyt 0, Odp null and a false blokada. The reader is neither closed nor disposed
        /// here.
        /// </summary>
        public static System.Collections.Generic.List<Kontrahent> Parse(IDataReader reader)
        {
            var kontrahenci = new System.Collections.Generic.List<Kontrahent>();
            
            // -1 marks a column the result set does not have. The row loop tests for it before
            // each read, so missing columns get defaults and not an IndexOutOfRangeException.
            int pos_kontrahent_id = -1;
            int pos_rodzaj_id = -1;
            int pos_platnik_id = -1;
            int pos_nabywca_id = -1;
            int pos_handlowiec_id = -1;
            int pos_platnosc_typ_id = -1;
            int pos_kraj_id = -1;
            
            int pos_kodpoczt = -1;
            int pos_rodzaj = -1;
            int pos_symbol = -1;
            int pos_nazwa = -1;
            int pos_kraj = -1;
            int pos_nip = -1;
            int pos_pesel = -1;
            int pos_gln = -1;
            int pos_dokument_typ = -1;
            int pos_dokument_numer = -1;
            int pos_dokument_data = -1;
            int pos_dokument_wyd = -1;
            int pos_adres = -1;
            int pos_poczta = -1;
            int pos_krs = -1;
            int pos_regon = -1;
            int pos_platnosc = -1;
            int pos_bank = -1;
            int pos_iban = -1;
            int pos_nr_konta = -1;
            int pos_kontel = -1;
            int pos_konfax = -1;
            int pos_konemail = -1;
            int pos_czy_email_dok = -1;
            int pos_konwww = -1;
            int pos_kredyt = -1;
            int pos_rabat = -1;
            int pos_cennik_rodzaj_id = -1;
            int pos_opis = -1;
            int pos_czy_opis_fv = -1;
            int pos_uwagi = -1;
            int pos_czy_uwaga = -1;
            int pos_konto = -1;
            int pos_czy_rolnik = -1;
            int pos_czy_detal = -1;
            int pos_czy_mk = -1;
            int pos_platnosc_typ_id_s = -1;
            int pos_platnosc_skonto = -1;
            int pos_odp = -1;
            int pos_blokada = -1;

            // The schema table has one row per result column. The code takes the column name from
            // its first cell and the ordinal from its second, which is the layout SqlDataReader's
            // schema table uses.
            foreach (System.Data.DataRow r in reader.GetSchemaTable().Rows)
            {
                // The switch compares names exactly and case-sensitively, so a column returned as
                // Kontrahent_ID would go unmatched and its field would get its default.
                string colum_name = r[0].ToString();

                // If a result set repeats a column name, each repeat overwrites the stored
                // ordinal, so the last occurrence wins.
                switch (colum_name)
                {
                    case "kontrahent_id":
                        pos_kontrahent_id = (int)r[1];
                        break;
                    case "rodzaj_id":
                        pos_rodzaj_id = (int)r[1];
                        break;
                    case "platnik_id":
                        pos_platnik_id = (int)r[1];
                        break;
                    case "nabywca_id":
                        pos_nabywca_id = (int)r[1];
                        break;
                    case "handlowiec_id":
                        pos_handlowiec_id = (int)r[1];
                        break;
                    case "platnosc_typ_id":
                        pos_platnosc_typ_id = (int)r[1];
                        break;
                    case "kraj_id":
                        pos_kraj_id = (int)r[1];
                        break;

                    case "kodpoczt":
                        pos_kodpoczt = (int)r[1];
                        break;
                    case "rodzaj":
                        pos_rodzaj = (int)r[1];
                        break;
                    case "symbol":
                        pos_symbol = (int)r[1];
                        break;
                    case "nazwa":
                        pos_nazwa = (int)r[1];
                        break;
                    case "kraj":
                        pos_kraj = (int)r[1];
                        break;
                    case "nip":
                        pos_nip = (int)r[1];
                        break;
                    case "pesel":
                        pos_pesel = (int)r[1];
                        break;
                    case "gln":
                        pos_gln = (int)r[1];
                        break;
                    case "dokument_typ":
                        pos_dokument_typ = (int)r[1];
                        break;
                    case "dokument_numer":
                        pos_dokument_numer = (int)r[1];
                        break;
                    case "dokument_data":
                        pos_dokument_data = (int)r[1];
                        break;
                    case "dokument_wyd":
                        pos_dokument_wyd = (int)r[1];
                        break;
                    case "adres":
                        pos_adres = (int)r[1];
                        break;
                    case "poczta":
                        pos_poczta = (int)r[1];
                        break;
                    case "krs":
                        pos_krs = (int)r[1];
                        break;
                    case "regon":
                        pos_regon = (int)r[1];
                        break;
                    case "platnosc":
                        pos_platnosc = (int)r[1];
                        break;
                    case "bank":
                        pos_bank = (int)r[1];
                        break;
                    case "iban":
                        pos_iban = (int)r[1];
                        break;
                    case "nr_konta":
                        pos_nr_konta = (int)r[1];
                        break;
                    case "kontel":
                        pos_kontel = (int)r[1];
                        break;
                    case "konfax":
                        pos_konfax = (int)r[1];
                        break;
                    case "konemail":
                        pos_konemail = (int)r[1];
                        break;
                    case "czy_email_dok":
                        pos_czy_email_dok = (int)r[1];
                        break;
                    case "konwww":
                        pos_konwww = (int)r[1];
                        break;
                    case "kredyt":
                        pos_kredyt = (int)r[1];
                        break;
                    case "rabat":
                        pos_rabat = (int)r[1];
                        break;
                    case "cennik_rodzaj_id":
                        pos_cennik_rodzaj_id = (int)r[1];
                        break;
                    case "opis":
                        pos_opis = (int)r[1];
                        break;
                    case "czy_opis_fv":
                        pos_czy_opis_fv = (int)r[1];
                        break;
                    case "uwagi":
                        pos_uwagi = (int)r[1];
                        break;
                    case "czy_uwaga":
                        pos_czy_uwaga = (int)r[1];
                        break;
                    case "konto":
                        pos_konto = (int)r[1];
                        break;
                    case "czy_rolnik":
                        pos_czy_rolnik = (int)r[1];
                        break;
                    case "czy_detal":
                        pos_czy_detal = (int)r[1];
                        break;
                    case "czy_mk":
                        pos_czy_mk = (int)r[1];
                        break;
                    case "platnosc_typ_id_s":
                        pos_platnosc_typ_id_s = (int)r[1];
                        break;
                    case "platnosc_skonto":
                        pos_platnosc_skonto = (int)r[1];
                        break;
                    case "odp":
                        pos_odp = (int)r[1];
                        break;
                    case "blokada":
                        pos_blokada = (int)r[1];
                        break;

                    // Columns with other names are ignored, so procedures can return extra columns
                    // without breaking Parse.
                    default:
                        break;
                }
            }

            // Read advances through the current result set only. An empty result gives an empty
            // list, and any further result sets are left for the caller.
            while (reader.Read())
            {
                // Each value is unboxed with a direct cast, so column types must match exactly:
                // bigint for ids, bit for flags, decimal-type for amounts, character types for
                // text, and datetime for the date. An int id column would throw
                // InvalidCastException. NULL or absent columns become 0, "", false, decimal.Zero
                // or null for the date and Odp.
                var k = new Kontrahent()
                    {
                        _kontrahent_id = pos_kontrahent_id < 0 || reader.IsDBNull(pos_kontrahent_id) ? 0L : (long)reader[pos_kontrahent_id]
                        , _rodzaj_id = pos_rodzaj_id < 0 || reader.IsDBNull(pos_rodzaj_id) ? 0L : (long)reader[pos_rodzaj_id]
                        , _platnik_id = pos_platnik_id < 0 || reader.IsDBNull(pos_platnik_id) ? 0L : (long)reader[pos_platnik_id]
                        , Nabywca_id = pos_nabywca_id < 0 || reader.IsDBNull(pos_nabywca_id) ? 0L : (long)reader[pos_nabywca_id]
                        , Handlowiec_id = pos_handlowiec_id < 0 || reader.IsDBNull(pos_handlowiec_id) ? 0L : (long)reader[pos_handlowiec_id]
                        , _platnosc_typ_id = pos_platnosc_typ_id < 0 || reader.IsDBNull(pos_platnosc_typ_id) ? 0L : (long)reader[pos_platnosc_typ_id]
                        , _kraj_id = pos_kraj_id < 0 || reader.IsDBNull(pos_kraj_id) ? 0L : (long)reader[pos_kraj_id]

                        , _kodpoczt = pos_kodpoczt < 0 || reader.IsDBNull(pos_kodpoczt) ? "" : (string)reader[pos_kodpoczt]
                        , _rodzaj = pos_rodzaj < 0 || reader.IsDBNull(pos_rodzaj) ? "" : (string)reader[pos_rodzaj]
                        , _symbol = pos_symbol < 0 || reader.IsDBNull(pos_symbol) ? "" : (string)reader[pos_symbol]
                        , _nazwa = pos_nazwa < 0 || reader.IsDBNull(pos_nazwa) ? "" : (string)reader[pos_nazwa]
                        , _kraj = pos_kraj < 0 || reader.IsDBNull(pos_kraj) ? "" : (string)reader[pos_kraj]
                        , _nip = pos_nip < 0 || reader.IsDBNull(pos_nip) ? "" : (string)reader[pos_nip]
                        , _pesel = pos_pesel < 0 || reader.IsDBNull(pos_pesel) ? "" : (string)reader[pos_pesel]
                        , Gln = pos_gln < 0 || reader.IsDBNull(pos_gln) ? "" : (string)reader[pos_gln]
                        , _dokument_typ = pos_dokument_typ < 0 || reader.IsDBNull(pos_dokument_typ) ? "" : (string)reader[pos_dokument_typ]
                        , _dokument_numer = pos_dokument_numer < 0 || reader.IsDBNull(pos_dokument_numer) ? "" : (string)reader[pos_dokument_numer]
                        , _dokument_data = pos_dokument_data < 0 || reader.IsDBNull(pos_dokument_data) ? null : (DateTime?)reader[pos_dokument_data]
                        , _dokument_wyd = pos_dokument_wyd < 0 || reader.IsDBNull(pos_dokument_wyd) ? "" : (string)reader[pos_dokument_wyd]
                        , _adres = pos_adres < 0 || reader.IsDBNull(pos_adres) ? "" : (string)reader[pos_adres]
                        , _poczta = pos_poczta < 0 || reader.IsDBNull(pos_poczta) ? "" : (string)reader[pos_poczta]
                        , _krs = pos_krs < 0 || reader.IsDBNull(pos_krs) ? "" : (string)reader[pos_krs]
                        , _regon = pos_regon < 0 || reader.IsDBNull(pos_regon) ? "" : (string)reader[pos_regon]
                        , _platnosc = pos_platnosc < 0 || reader.IsDBNull(pos_platnosc) ? "" : (string)reader[pos_platnosc]
                        , _bank = pos_bank < 0 || reader.IsDBNull(pos_bank) ? "" : (string)reader[pos_bank]
                        , IBAN = pos_iban < 0 || reader.IsDBNull(pos_iban) ? "" : (string)reader[pos_iban]
                        , _nr_konta = pos_nr_konta < 0 || reader.IsDBNull(pos_nr_konta) ? "" : (string)reader[pos_nr_konta]
                        , _kontel = pos_kontel < 0 || reader.IsDBNull(pos_kontel) ? "" : (string)reader[pos_kontel]
                        , _konfax = pos_konfax < 0 || reader.IsDBNull(pos_konfax) ? "" : (string)reader[pos_konfax]
                        , _konemail = pos_konemail < 0 || reader.IsDBNull(pos_konemail) ? "" : (string)reader[pos_konemail]
                        , Czy_email_dok = pos_czy_email_dok < 0 || reader.IsDBNull(pos_czy_email_dok) ? false : (bool)reader[pos_czy_email_dok]
                        , _konwww = pos_konwww < 0 || reader.IsDBNull(pos_konwww) ? "" : (string)reader[pos_konwww]
                        , _kredyt = pos_kredyt < 0 || reader.IsDBNull(pos_kredyt) ? decimal.Zero : (decimal)reader[pos_kredyt]
                        , _rabat = pos_rabat < 0 || reader.IsDBNull(pos_rabat) ? decimal.Zero : (decimal)reader[pos_rabat]
                        , Cennik_rodzaj_id = pos_cennik_rodzaj_id < 0 || reader.IsDBNull(pos_cennik_rodzaj_id) ? 0L : (long)reader[pos_cennik_rodzaj_id]
                        , _opis = pos_opis < 0 || reader.IsDBNull(pos_opis) ? "" : (string)reader[pos_opis]
                        , Czy_opis_fv = pos_czy_opis_fv < 0 || reader.IsDBNull(pos_czy_opis_fv) ? false : (bool)reader[pos_czy_opis_fv]
                        , Uwagi = pos_uwagi < 0 || reader.IsDBNull(pos_uwagi)? "" : (string)reader[pos_uwagi]
                        , Czy_uwaga = pos_czy_uwaga < 0 || reader.IsDBNull(pos_czy_uwaga) ? false : (bool)reader[pos_czy_uwaga]
                        , _konto = pos_konto < 0 || reader.IsDBNull(pos_konto) ? "" : (string)reader[pos_konto]
                        , _czy_rolnik = pos_czy_rolnik < 0 || reader.IsDBNull(pos_czy_rolnik) ? false : (bool)reader[pos_czy_rolnik]
                        , Czy_detal = pos_czy_detal < 0 || reader.IsDBNull(pos_czy_detal) ? false : (bool)reader[pos_czy_detal]
                        , Czy_mk = pos_czy_mk < 0 || reader.IsDBNull(pos_czy_mk) ? false : (bool)reader[pos_czy_mk]
                        , _platnosc_typ_id_s = pos_platnosc_typ_id_s < 0 || reader.IsDBNull(pos_platnosc_typ_id_s) ? 0L : (long)reader[pos_platnosc_typ_id_s]
                        , _platnosc_skonto = pos_platnosc_skonto < 0 || reader.IsDBNull(pos_platnosc_skonto) ? decimal.Zero : (decimal)reader[pos_platnosc_skonto]
                        , Odp = pos_odp < 0 || reader.IsDBNull(pos_odp) ? null : (long?)reader[pos_odp]
                        , _blokada = pos_blokada < 0 || reader.IsDBNull(pos_blokada) ? false : (bool)reader[pos_blokada]
                    };
                // Rows are added in the order the reader returns them. Nothing is deduplicated, so
                // repeated ids produce separate objects.
                kontrahenci.Add(k);
            }
            // The reader is left open, positioned after its last row, and the caller owns its
            // disposal.
            return kontrahenci;
        }
        #endregion
        #endregion 

    }
}
