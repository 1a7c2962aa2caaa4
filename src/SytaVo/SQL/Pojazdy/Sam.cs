/*
 * Passes records between SQL Server stored procedures and the Sam class. Sam holds one record as
 * private fields behind plain get/set properties. The static methods build a SqlCommand on a
 * caller-supplied connection and transaction. pSamPojazd sends values as parameters and returns
 * the InputOutput id and the @blad and @info outputs through ref arguments. The other three
 * procedure calls return a DataTable filled by SqlDataAdapter, and Parse turns the rows of an open
 * IDataReader into a List<Sam> by matching column names to fields. No state is shared between
 * calls, and none of these methods closes or disposes the connection, the transaction or a reader
 * it was given.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using SytaVo.SQL.Typy;

// ************** pSamPojazd ************** 
/*
@pojazd_id bigint OUT,
@numer varchar(10),
@marka_id bigint,
@pojazd_typ_id bigint,
@pojemnosc smallint,
@czy_firma bit = 0,
@czy_wlasciciel bit = 0,
@czy_pracownik bit = 0,
@pracownik_id bigint = 0,
@dysponent varchar(50) = '',
@kontrahent_id bigint = null,
@limit_miasto smallint = 0,
@opis varchar(60) = '',
@rokprod smallint = 0,
@nrsilnik varchar(20) = '',
@nrnadwozie varchar(20) = '',
@paliwo varchar(10) = '',
@zbiornik smallint = 0,
@usr_ins varchar(15) = '',
@frm_karty_drogowe bit = 0,
@czy_ewid bit = 0,
@numer_prb varchar(10) = '',
@numer_old varchar(10) = '',
@data_rej datetime = null,
@paliwo_zbd varchar(10) = '',
@olej varchar(50) = '',
@olej_ilosc smallint = null,
@olej_norma smallint = null,
@komorka_id bigint = null,
@wlasnosc_id bigint = null,
@miejsce varchar(100) = '',
@nrinwent varchar(10) = '',
@mpk varchar(10) = '',
@koszt_id bigint = null,
@ladownosc smallmoney = null,
@liczba_osob varchar(10) = '',
@wagac int = null,
@wagaw int = null,
@norma smallmoney = null,
@normap smallmoney = null,
@normao smallmoney = null,
@normau smallmoney = null,
@normam smallmoney = null,
@normaj smallmoney = null,
@czy_zbdod_ogrz bit = 0,
@zakup_data datetime = null,
@zakup_opis varchar(100)='',
@likwid_data datetime = null,
@likwid_opis varchar(100) = '',
@przebo_sam int = 0,
@przebo_silnik int = 0,
@przebo_silnik_data datetime = null,
@data_pt datetime = null,
@data_oc datetime = null,
@data_ac datetime = null,
@data_ba datetime = null,
@data_dt datetime = null,
@data_lt datetime = null,
@data_wn datetime = null,
@blad smallint OUT,
@info varchar(255) OUT
*/
// ************** pSamPojazd_lst ************** 
/*
@pojazd_id bigint,
@czy_aktywny bit = null,
@zakup_data_od datetime = null,
@zakup_data_do datetime = null,
@likwid_data_od datetime = null,
@likwid_data_do datetime = null,
@waznosc_od datetime = null,
@waznosc_do datetime = null
*/
// ************** pSamPojazdWybor ************** 
/*
@pojazd_id bigint, 
@czy_przyczepa bit = null
*/
// ************** rSamPojazdListaXLS ************** 
/*
@dPojazd dDane readonly
*/

namespace SytaVo.SQL.Pojazdy {
    /// <summary>
    /// Carries one record as private fields named after the result columns that Parse reads.
    /// Instances come from Parse, from the full constructor, from copying another Sam, or from the
    /// empty constructor and property setters. The static methods take raw values rather than a
    /// Sam, so moving data from an instance into pSamPojazd is up to the caller.
    /// </summary>
    class Sam {
        #region Zmienne lokalne
        /// <summary>
        /// Parse fills each field from the result column with the same name minus the leading
        /// underscore, for example _pojazd_id from column pojazd_id. A result column whose name has
        /// no case label in Parse is ignored, and the field it was meant for keeps its default.
        /// </summary>
        private long _pojazd_id;
        private long _marka_id;
        private long _pojazd_typ_id;
        /// <summary>Ewentualny kierowca</summary>
        private long _pracownik_id;
        private bool _czy_firma;
        private bool _czy_wlasciciel;
        /// <summary>Czy kierowca jest pracownikiem firmy</summary>
        private bool _czy_pracownik;
        /// <summary>
        /// _stawka is only filled by Parse, the constructors or its property; pSamPojazd has no
        /// parameter for it, so no method in this class writes it back.
        /// </summary>
        private decimal _stawka;
        /// <summary>
        /// String fields are null after the parameterless constructor but never null after Parse,
        /// which turns both NULL and a missing column into an empty string. Code reading Numer or
        /// any other string on a hand-built Sam must allow for null.
        /// </summary>
        private string _numer;
        private string _marka;
        private string _rodzaj;
        private string _pojazd_typ;
        /// <summary>
        /// Parse reads _czy_przyczepa from a bit column as bool. NULL or a missing column gives
        /// false, so false here cannot tell an absent value from a stored 0.
        /// </summary>
        private bool _czy_przyczepa;
        private string _wlasciciel;
        /// <summary>
        /// Parse unboxes short fields such as _pojemnosc, _rokprod and _zbiornik directly from the
        /// column value. That only works when the column comes back as smallint; any other SQL
        /// integer type makes the unboxing throw.
        /// </summary>
        private short _pojemnosc;
        private string _dysponent;
        private short _limit_miasto;
        private string _opis;
        private short _rokprod;
        private string _nrsilnik;
        private string _nrnadwozie;
        private string _paliwo;
        private short _zbiornik;
        private bool _czy_ewid;
        private string _numer_prb;
        private string _numer_old;
        /// <summary>
        /// Date fields use DateTime.MinValue for a missing value: Parse stores it for NULL or an
        /// absent column, and new Sam() leaves default(DateTime), which is the same value. It lies
        /// below the SQL Server datetime range, so it has to become null before it reaches a
        /// DateTime? parameter of pSamPojazd, or SqlClient rejects it.
        /// </summary>
        private DateTime _data_rej;
        private string _paliwo_zbd;
        private string _olej;
        /// <summary>
        /// Parse maps a NULL _olej_ilosc or _olej_norma to 0, so 0 in these fields stands for both
        /// a stored 0 and a stored NULL, while pSamPojazd takes them as short? and can send either.
        /// </summary>
        private short _olej_ilosc;
        private short _olej_norma;
        /// <summary>
        /// _komorka_id and _komorka are read from two separate columns. Nothing in this class keeps
        /// the id and its text consistent when either property is set on its own.
        /// </summary>
        private long _komorka_id;
        private string _komorka;
        private long _wlasnosc_id;
        private string _wlasnosc;
        private string _miejsce;
        private string _nrinwent;
        private string _mpk;
        private long _koszt_id;
        private string _koszt;
        /// <summary>
        /// _ladownosc and the six _norma fields are decimals, but pSamPojazd sends them to
        /// smallmoney parameters. A value outside the smallmoney range makes the save fail on the
        /// server.
        /// </summary>
        private decimal _ladownosc;
        private string _liczba_osob;
        private int _wagac;
        private int _wagaw;
        private decimal _norma;
        private decimal _normap;
        private decimal _normao;
        private decimal _normau;
        private decimal _normam;
        private decimal _normaj;
        private bool _czy_zbdod_ogrz;
        private DateTime _zakup_data;
        private string _zakup_opis;
        private DateTime _likwid_data;
        private string _likwid_opis;
        /// <summary>
        /// pSamPojazd always sends _przebo_sam and _przebo_silnik as plain ints, so through that
        /// method they are stored as 0 rather than NULL when they hold 0.
        /// </summary>
        private int _przebo_sam;
        private int _przebo_silnik;
        private DateTime _przebo_silnik_data;
        private DateTime _data_pt;
        private DateTime _data_oc;
        private DateTime _data_ac;
        private DateTime _data_ba;
        private DateTime _data_dt;
        private DateTime _data_lt;
        private DateTime _data_wn;
        /// <summary>
        /// _usr_ins is read back by Parse and is also an input of pSamPojazd. _data_ins has no
        /// matching parameter there and is only set through Parse, the constructors or its
        /// property.
        /// </summary>
        private string _usr_ins;
        private DateTime _data_ins;
        /// <summary>
        /// No field from here to the end of the region matches a parameter of pSamPojazd. These
        /// fields get their values only from Parse, a constructor or a property set.
        /// </summary>
        private string _karta_last;
        private DateTime _karta_data;
        private int _stan_licznika;
        private int _stan_paliwa;
        private int _stan_paliwa_zbd;
        private long _last_pracownik_id;
        private long _last_przyczepa_id;
        #endregion

        #region Properties
        /// <summary>
        /// Every property in this region passes its value straight to its field, with no validation
        /// or conversion. Any value is stored as given, including null strings and
        /// DateTime.MinValue.
        /// </summary>
        public long Pojazd_id {
            get { return _pojazd_id; }
            set { _pojazd_id = value; }
        }

        public long Marka_id {
            get { return _marka_id; }
            set { _marka_id = value; }
        }

        public long Pojazd_typ_id {
            get { return _pojazd_typ_id; }
            set { _pojazd_typ_id = value; }
        }

        /// <summary>Ewentualny kierowca</summary>
        public long Pracownik_id {
            get { return _pracownik_id; }
            set { _pracownik_id = value; }
        }

        public bool Czy_firma {
            get { return _czy_firma; }
            set { _czy_firma = value; }
        }

        public bool Czy_wlasciciel {
            get { return _czy_wlasciciel; }
            set { _czy_wlasciciel = value; }
        }

        /// <summary>Czy kierowca jest pracownikiem firmy</summary>
        public bool Czy_pracownik {
            get { return _czy_pracownik; }
            set { _czy_pracownik = value; }
        }

        public decimal Stawka {
            get { return _stawka; }
            set { _stawka = value; }
        }

        public string Numer {
            get { return _numer; }
            set { _numer = value; }
        }

        public string Marka {
            get { return _marka; }
            set { _marka = value; }
        }

        public string Rodzaj {
            get { return _rodzaj; }
            set { _rodzaj = value; }
        }

        public string Pojazd_typ {
            get { return _pojazd_typ; }
            set { _pojazd_typ = value; }
        }

        public bool Czy_przyczepa {
            get { return _czy_przyczepa; }
            set { _czy_przyczepa = value; }
        }

        public string Wlasciciel {
            get { return _wlasciciel; }
            set { _wlasciciel = value; }
        }

        public short Pojemnosc {
            get { return _pojemnosc; }
            set { _pojemnosc = value; }
        }

        public string Dysponent {
            get { return _dysponent; }
            set { _dysponent = value; }
        }

        public short Limit_miasto {
            get { return _limit_miasto; }
            set { _limit_miasto = value; }
        }

        public string Opis {
            get { return _opis; }
            set { _opis = value; }
        }

        public short Rokprod {
            get { return _rokprod; }
            set { _rokprod = value; }
        }

        public string Nrsilnik {
            get { return _nrsilnik; }
            set { _nrsilnik = value; }
        }

        public string Nrnadwozie {
            get { return _nrnadwozie; }
            set { _nrnadwozie = value; }
        }

        public string Paliwo {
            get { return _paliwo; }
            set { _paliwo = value; }
        }

        public short Zbiornik {
            get { return _zbiornik; }
            set { _zbiornik = value; }
        }

        public bool Czy_ewid {
            get { return _czy_ewid; }
            set { _czy_ewid = value; }
        }

        public string Numer_prb {
            get { return _numer_prb; }
            set { _numer_prb = value; }
        }

        public string Numer_old {
            get { return _numer_old; }
            set { _numer_old = value; }
        }

        public DateTime Data_rej {
            get { return _data_rej; }
            set { _data_rej = value; }
        }

        public string Paliwo_zbd {
            get { return _paliwo_zbd; }
            set { _paliwo_zbd = value; }
        }

        public string Olej {
            get { return _olej; }
            set { _olej = value; }
        }

        public short Olej_ilosc {
            get { return _olej_ilosc; }
            set { _olej_ilosc = value; }
        }

        public short Olej_norma {
            get { return _olej_norma; }
            set { _olej_norma = value; }
        }

        public long Komorka_id {
            get { return _komorka_id; }
            set { _komorka_id = value; }
        }

        public string Komorka {
            get { return _komorka; }
            set { _komorka = value; }
        }

        public long Wlasnosc_id {
            get { return _wlasnosc_id; }
            set { _wlasnosc_id = value; }
        }

        public string Wlasnosc {
            get { return _wlasnosc; }
            set { _wlasnosc = value; }
        }

        public string Miejsce {
            get { return _miejsce; }
            set { _miejsce = value; }
        }

        public string Nrinwent {
            get { return _nrinwent; }
            set { _nrinwent = value; }
        }

        public string Mpk {
            get { return _mpk; }
            set { _mpk = value; }
        }

        public long Koszt_id {
            get { return _koszt_id; }
            set { _koszt_id = value; }
        }

        public string Koszt {
            get { return _koszt; }
            set { _koszt = value; }
        }

        public decimal Ladownosc {
            get { return _ladownosc; }
            set { _ladownosc = value; }
        }

        public string Liczba_osob {
            get { return _liczba_osob; }
            set { _liczba_osob = value; }
        }

        public int Wagac {
            get { return _wagac; }
            set { _wagac = value; }
        }

        public int Wagaw {
            get { return _wagaw; }
            set { _wagaw = value; }
        }

        public decimal Norma {
            get { return _norma; }
            set { _norma = value; }
        }

        public decimal Normap {
            get { return _normap; }
            set { _normap = value; }
        }

        public decimal Normao {
            get { return _normao; }
            set { _normao = value; }
        }

        public decimal Normau {
            get { return _normau; }
            set { _normau = value; }
        }

        public decimal Normam {
            get { return _normam; }
            set { _normam = value; }
        }

        public decimal Normaj {
            get { return _normaj; }
            set { _normaj = value; }
        }

        public bool Czy_zbdod_ogrz {
            get { return _czy_zbdod_ogrz; }
            set { _czy_zbdod_ogrz = value; }
        }

        public DateTime Zakup_data {
            get { return _zakup_data; }
            set { _zakup_data = value; }
        }

        public string Zakup_opis {
            get { return _zakup_opis; }
            set { _zakup_opis = value; }
        }

        public DateTime Likwid_data {
            get { return _likwid_data; }
            set { _likwid_data = value; }
        }

        public string Likwid_opis {
            get { return _likwid_opis; }
            set { _likwid_opis = value; }
        }

        public int Przebo_sam {
            get { return _przebo_sam; }
            set { _przebo_sam = value; }
        }

        public int Przebo_silnik {
            get { return _przebo_silnik; }
            set { _przebo_silnik = value; }
        }

        public DateTime Przebo_silnik_data {
            get { return _przebo_silnik_data; }
            set { _przebo_silnik_data = value; }
        }

        public DateTime Data_pt {
            get { return _data_pt; }
            set { _data_pt = value; }
        }

        public DateTime Data_oc {
            get { return _data_oc; }
            set { _data_oc = value; }
        }

        public DateTime Data_ac {
            get { return _data_ac; }
            set { _data_ac = value; }
        }

        public DateTime Data_ba {
            get { return _data_ba; }
            set { _data_ba = value; }
        }

        public DateTime Data_dt {
            get { return _data_dt; }
            set { _data_dt = value; }
        }

        public DateTime Data_lt {
            get { return _data_lt; }
            set { _data_lt = value; }
        }

        public DateTime Data_wn {
            get { return _data_wn; }
            set { _data_wn = value; }
        }

        public string Usr_ins {
            get { return _usr_ins; }
            set { _usr_ins = value; }
        }

        public DateTime Data_ins {
            get { return _data_ins; }
            set { _data_ins = value; }
        }

        public string Karta_last {
            get { return _karta_last; }
            set { _karta_last = value; }
        }

        public DateTime Karta_data {
            get { return _karta_data; }
            set { _karta_data = value; }
        }
    
        /// <summary>
        /// Parse fills Stan_licznika, Stan_paliwa and Stan_paliwa_zbd only when the result has
        /// columns of those exact names; otherwise they stay 0, as they also do for NULL.
        /// </summary>
        public int Stan_licznika {
            get { return _stan_licznika; }
            set { _stan_licznika = value; }
        }

        public int Stan_paliwa {
            get { return _stan_paliwa; }
            set { _stan_paliwa = value; }
        }

        public int Stan_paliwa_zbd {
            get { return _stan_paliwa_zbd; }
            set { _stan_paliwa_zbd = value; }
        }

        /// <summary>
        /// Last_pracownik_id and Last_przyczepa_id become 0 when the column is NULL or absent, so 0
        /// is the only sign of "no id" in these two properties.
        /// </summary>
        public long Last_pracownik_id {
            get { return _last_pracownik_id; }
            set { _last_pracownik_id = value; }
        }

        public long Last_przyczepa_id {
            get { return _last_przyczepa_id; }
            set { _last_przyczepa_id = value; }
        }
        #endregion

        #region Konstruktory
        /// <summary>
        /// Leaves every field at its CLR default: 0, false, null strings and default(DateTime).
        /// Parse calls this constructor through an object initializer and then sets every field
        /// explicitly.
        /// </summary>
        public Sam() { }

        /// <summary>
        /// Assigns every field from a positional parameter, in field declaration order, and the
        /// copy constructor below forwards another Sam's fields through here. Many neighbouring
        /// parameters share a type, such as the four long ids at the start, the long runs of
        /// strings and the seven DateTime parameters data_pt to data_wn. Swapping two of them still
        /// compiles and stores values in the wrong fields.
        /// </summary>
        public Sam(long pojazd_id, long marka_id, long pojazd_typ_id, long pracownik_id, bool czy_firma, bool czy_wlasciciel, bool czy_pracownik, decimal stawka, string numer, string marka, string rodzaj, string pojazd_typ, bool czy_przyczepa, string wlasciciel, short pojemnosc, string dysponent, short limit_miasto, string opis, short rokprod, string nrsilnik, string nrnadwozie, string paliwo, short zbiornik, bool czy_ewid, string numer_prb, string numer_old, DateTime data_rej, string paliwo_zbd, string olej, short olej_ilosc, short olej_norma, long komorka_id, string komorka, long wlasnosc_id, string wlasnosc, string miejsce, string nrinwent, string mpk, long koszt_id, string koszt, decimal ladownosc, string liczba_osob, int wagac, int wagaw, decimal norma, decimal normap, decimal normao, decimal normau, decimal normam, decimal normaj, bool czy_zbdod_ogrz, DateTime zakup_data, string zakup_opis, DateTime likwid_data, string likwid_opis, int przebo_sam, int przebo_silnik, DateTime przebo_silnik_data, DateTime data_pt, DateTime data_oc, DateTime data_ac, DateTime data_ba, DateTime data_dt, DateTime data_lt, DateTime data_wn, string usr_ins, DateTime data_ins, string karta_last, DateTime karta_data, int stan_licznika, int stan_paliwa, int stan_paliwa_zbd, long last_pracownik_id, long last_przyczepa_id) {
            // When the copy constructor forwards here, every field is either a value type or an
            // immutable string. So setting a property on the copy never changes the original, and
            // the reverse also holds. Passing a null Sam to the copy constructor throws
            // NullReferenceException on the first field access.
            _pojazd_id = pojazd_id;
            _marka_id = marka_id;
            _pojazd_typ_id = pojazd_typ_id;
            _pracownik_id = pracownik_id;
            _czy_firma = czy_firma;
            _czy_wlasciciel = czy_wlasciciel;
            _czy_pracownik = czy_pracownik;
            _stawka = stawka;
            _numer = numer;
            _marka = marka;
            _rodzaj = rodzaj;
            _pojazd_typ = pojazd_typ;
            _czy_przyczepa = czy_przyczepa;
            _wlasciciel = wlasciciel;
            _pojemnosc = pojemnosc;
            _dysponent = dysponent;
            _limit_miasto = limit_miasto;
            _opis = opis;
            _rokprod = rokprod;
            _nrsilnik = nrsilnik;
            _nrnadwozie = nrnadwozie;
            _paliwo = paliwo;
            _zbiornik = zbiornik;
            _czy_ewid = czy_ewid;
            _numer_prb = numer_prb;
            _numer_old = numer_old;
            _data_rej = data_rej;
            _paliwo_zbd = paliwo_zbd;
            _olej = olej;
            _olej_ilosc = olej_ilosc;
            _olej_norma = olej_norma;
            _komorka_id = komorka_id;
            _komorka = komorka;
            _wlasnosc_id = wlasnosc_id;
            _wlasnosc = wlasnosc;
            _miejsce = miejsce;
            _nrinwent = nrinwent;
            _mpk = mpk;
            _koszt_id = koszt_id;
            _koszt = koszt;
            _ladownosc = ladownosc;
            _liczba_osob = liczba_osob;
            _wagac = wagac;
            _wagaw = wagaw;
            _norma = norma;
            _normap = normap;
            _normao = normao;
            _normau = normau;
            _normam = normam;
            _normaj = normaj;
            _czy_zbdod_ogrz = czy_zbdod_ogrz;
            _zakup_data = zakup_data;
            _zakup_opis = zakup_opis;
            _likwid_data = likwid_data;
            _likwid_opis = likwid_opis;
            _przebo_sam = przebo_sam;
            _przebo_silnik = przebo_silnik;
            _przebo_silnik_data = przebo_silnik_data;
            _data_pt = data_pt;
            _data_oc = data_oc;
            _data_ac = data_ac;
            _data_ba = data_ba;
            _data_dt = data_dt;
            _data_lt = data_lt;
            _data_wn = data_wn;
            _usr_ins = usr_ins;
            _data_ins = data_ins;
            _karta_last = karta_last;
            _karta_data = karta_data;
            _stan_licznika = stan_licznika;
            _stan_paliwa = stan_paliwa;
            _stan_paliwa_zbd = stan_paliwa_zbd;
            _last_pracownik_id = last_pracownik_id;
            _last_przyczepa_id = last_przyczepa_id;
        }

        /// <summary>
        /// Konstruktor kopiujący
        /// </summary>
        public Sam(Sam sam) : this(sam._pojazd_id, sam._marka_id, sam._pojazd_typ_id, sam._pracownik_id, sam._czy_firma, sam._czy_wlasciciel, sam._czy_pracownik, sam._stawka, sam._numer, sam._marka, sam._rodzaj, sam._pojazd_typ, sam._czy_przyczepa, sam._wlasciciel, sam._pojemnosc, sam._dysponent, sam._limit_miasto, sam._opis, sam._rokprod, sam._nrsilnik, sam._nrnadwozie, sam._paliwo, sam._zbiornik, sam._czy_ewid, sam._numer_prb, sam._numer_old, sam._data_rej, sam._paliwo_zbd, sam._olej, sam._olej_ilosc, sam._olej_norma, sam._komorka_id, sam._komorka, sam._wlasnosc_id, sam._wlasnosc, sam._miejsce, sam._nrinwent, sam._mpk, sam._koszt_id, sam._koszt, sam._ladownosc, sam._liczba_osob, sam._wagac, sam._wagaw, sam._norma, sam._normap, sam._normao, sam._normau, sam._normam, sam._normaj, sam._czy_zbdod_ogrz, sam._zakup_data, sam._zakup_opis, sam._likwid_data, sam._likwid_opis, sam._przebo_sam, sam._przebo_silnik, sam._przebo_silnik_data, sam._data_pt, sam._data_oc, sam._data_ac, sam._data_ba, sam._data_dt, sam._data_lt, sam._data_wn, sam._usr_ins, sam._data_ins, sam._karta_last, sam._karta_data, sam._stan_licznika, sam._stan_paliwa, sam._stan_paliwa_zbd, sam._last_pracownik_id, sam._last_przyczepa_id) { }
        #endregion
        #region pSamPojazd
        public static void pSamPojazd(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, ref long pojazd_id, string numer, long marka_id, long pojazd_typ_id, short pojemnosc, bool czy_firma, bool czy_wlasciciel, bool czy_pracownik, long pracownik_id, string dysponent, long kontrahent_id, short limit_miasto, string opis, short rokprod, string nrsilnik, string nrnadwozie, string paliwo, short zbiornik, string usr_ins, bool frm_karty_drogowe, bool czy_ewid, string numer_prb, string numer_old, DateTime? data_rej, string paliwo_zbd, string olej, short? olej_ilosc, short? olej_norma, long? komorka_id, long? wlasnosc_id, string miejsce, string nrinwent, string mpk, long? koszt_id, decimal? ladownosc, string liczba_osob, int? wagac, int? wagaw, decimal? norma, decimal? normap, decimal? normao, decimal? normau, decimal? normam, decimal? normaj, bool czy_zbdod_ogrz, DateTime? zakup_data, string zakup_opis, DateTime? likwid_data, string likwid_opis, int przebo_sam, int przebo_silnik, DateTime? przebo_silnik_data, DateTime? data_pt, DateTime? data_oc, DateTime? data_ac, DateTime? data_ba, DateTime? data_dt, DateTime? data_lt, DateTime? data_wn, ref short blad, ref string info) {
            // The using block disposes the command whether the call succeeds or throws; the
            // connection it came from is left open or closed exactly as it was.
            using (SqlCommand command = connection.CreateCommand()) {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pSamPojazd";
                // When the connection has an open local transaction, SqlClient rejects the command
                // unless its Transaction is that same transaction. So transakcja must come from
                // this connection whenever one is active.
                command.Transaction = transakcja;
                // AddWithValue returns the new parameter, so Direction is set in the same
                // expression. As InputOutput, the caller's pojazd_id goes in, and after execution
                // the procedure's value replaces it.
                command.Parameters.AddWithValue("@pojazd_id", pojazd_id).Direction = ParameterDirection.InputOutput;
                // A null string makes a parameter whose value is null, which SqlClient does not
                // send. The procedure then uses its declared default. @numer declares no default
                // in the parameter list above the namespace, so a null numer makes the call fail
                // with a missing-parameter error.
                command.Parameters.AddWithValue("@numer", numer);
                command.Parameters.AddWithValue("@marka_id", marka_id);
                command.Parameters.AddWithValue("@pojazd_typ_id", pojazd_typ_id);
                command.Parameters.AddWithValue("@pojemnosc", pojemnosc);
                command.Parameters.AddWithValue("@czy_firma", czy_firma);
                command.Parameters.AddWithValue("@czy_wlasciciel", czy_wlasciciel);
                command.Parameters.AddWithValue("@czy_pracownik", czy_pracownik);
                command.Parameters.AddWithValue("@pracownik_id", pracownik_id);
                command.Parameters.AddWithValue("@dysponent", dysponent);
                // kontrahent_id is a plain long and is always sent, so this method never lets the
                // procedure fall back to the null default declared for @kontrahent_id.
                command.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                command.Parameters.AddWithValue("@limit_miasto", limit_miasto);
                command.Parameters.AddWithValue("@opis", opis);
                command.Parameters.AddWithValue("@rokprod", rokprod);
                command.Parameters.AddWithValue("@nrsilnik", nrsilnik);
                command.Parameters.AddWithValue("@nrnadwozie", nrnadwozie);
                command.Parameters.AddWithValue("@paliwo", paliwo);
                command.Parameters.AddWithValue("@zbiornik", zbiornik);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                // frm_karty_drogowe is only an input of the procedure; no field of Sam holds it,
                // so a caller building from a Sam must supply it separately.
                command.Parameters.AddWithValue("@frm_karty_drogowe", frm_karty_drogowe);
                command.Parameters.AddWithValue("@czy_ewid", czy_ewid);
                command.Parameters.AddWithValue("@numer_prb", numer_prb);
                command.Parameters.AddWithValue("@numer_old", numer_old);
                // A null data_rej is left out entirely, and the procedure then takes its declared
                // default of null. This has the same effect as the DBNull.Value branches below
                // only while that declared default stays null.
                if (data_rej.HasValue) {
                    command.Parameters.AddWithValue("@data_rej", data_rej);
                }
                command.Parameters.AddWithValue("@paliwo_zbd", paliwo_zbd);
                command.Parameters.AddWithValue("@olej", olej);
                // Here a null is sent explicitly as DBNull.Value instead of being left out. The
                // procedure receives NULL no matter what default it declares for @olej_ilosc, and
                // the same holds for @olej_norma, @komorka_id and @wlasnosc_id.
                if (olej_ilosc.HasValue) {
                    command.Parameters.AddWithValue("@olej_ilosc", olej_ilosc);
                } else {
                    command.Parameters.AddWithValue("@olej_ilosc", DBNull.Value);
                }
                if (olej_norma.HasValue) {
                    command.Parameters.AddWithValue("@olej_norma", olej_norma);
                } else {
                    command.Parameters.AddWithValue("@olej_norma", DBNull.Value);
                }
                if (komorka_id.HasValue) {
                    command.Parameters.AddWithValue("@komorka_id", komorka_id);
                } else {
                    command.Parameters.AddWithValue("@komorka_id", DBNull.Value);
                }
                if (wlasnosc_id.HasValue) {
                    command.Parameters.AddWithValue("@wlasnosc_id", wlasnosc_id);
                } else {
                    command.Parameters.AddWithValue("@wlasnosc_id", DBNull.Value);
                }
                command.Parameters.AddWithValue("@miejsce", miejsce);
                command.Parameters.AddWithValue("@nrinwent", nrinwent);
                command.Parameters.AddWithValue("@mpk", mpk);
                // From @koszt_id on, most nullable arguments are simply not added when null. Those
                // parameters fall back to the procedure's declared defaults, every one of which is
                // null in the parameter list above the namespace.
                if (koszt_id.HasValue) {
                    command.Parameters.AddWithValue("@koszt_id", koszt_id);
                }
                // ladownosc goes to a smallmoney parameter. A decimal beyond smallmoney's range of
                // roughly plus or minus 214,748 causes an arithmetic overflow error on the server.
                // For example, 250000 fails, while 24000.5 is stored unchanged.
                if (ladownosc.HasValue) {
                    command.Parameters.AddWithValue("@ladownosc", ladownosc);
                }
                command.Parameters.AddWithValue("@liczba_osob", liczba_osob);
                if (wagac.HasValue) {
                    command.Parameters.AddWithValue("@wagac", wagac);
                }
                if (wagaw.HasValue) {
                    command.Parameters.AddWithValue("@wagaw", wagaw);
                }
                // The six norma values follow the same rule of being left out when null, and they
                // also land in smallmoney parameters with the same range limit as @ladownosc.
                if (norma.HasValue) {
                    command.Parameters.AddWithValue("@norma", norma);
                }
                if (normap.HasValue) {
                    command.Parameters.AddWithValue("@normap", normap);
                }
                if (normao.HasValue) {
                    command.Parameters.AddWithValue("@normao", normao);
                }
                if (normau.HasValue) {
                    command.Parameters.AddWithValue("@normau", normau);
                }
                if (normam.HasValue) {
                    command.Parameters.AddWithValue("@normam", normam);
                }
                if (normaj.HasValue) {
                    command.Parameters.AddWithValue("@normaj", normaj);
                }
                // czy_zbdod_ogrz is a non-nullable bool, so it is always sent and the declared
                // default of 0 never applies through this method, just as for the other bool
                // arguments.
                command.Parameters.AddWithValue("@czy_zbdod_ogrz", czy_zbdod_ogrz);
                // zakup_data and likwid_data are left out when null, while their description
                // strings are always added. A date equal to DateTime.MinValue, which Parse
                // produces for NULL, has to be turned into null first, because SqlClient cannot
                // send it as a datetime.
                if (zakup_data.HasValue) {
                    command.Parameters.AddWithValue("@zakup_data", zakup_data);
                }
                command.Parameters.AddWithValue("@zakup_opis", zakup_opis);
                if (likwid_data.HasValue) {
                    command.Parameters.AddWithValue("@likwid_data", likwid_data);
                }
                command.Parameters.AddWithValue("@likwid_opis", likwid_opis);
                // przebo_sam and przebo_silnik are always sent, so a 0 taken from a Sam built by
                // Parse is written as 0, not as NULL.
                command.Parameters.AddWithValue("@przebo_sam", przebo_sam);
                command.Parameters.AddWithValue("@przebo_silnik", przebo_silnik);
                // przebo_silnik_data and the seven date parameters after it are added only when
                // they have a value. Each missing one falls back to its declared null default.
                if (przebo_silnik_data.HasValue) {
                    command.Parameters.AddWithValue("@przebo_silnik_data", przebo_silnik_data);
                }
                if (data_pt.HasValue) {
                    command.Parameters.AddWithValue("@data_pt", data_pt);
                }
                if (data_oc.HasValue) {
                    command.Parameters.AddWithValue("@data_oc", data_oc);
                }
                if (data_ac.HasValue) {
                    command.Parameters.AddWithValue("@data_ac", data_ac);
                }
                if (data_ba.HasValue) {
                    command.Parameters.AddWithValue("@data_ba", data_ba);
                }
                if (data_dt.HasValue) {
                    command.Parameters.AddWithValue("@data_dt", data_dt);
                }
                if (data_lt.HasValue) {
                    command.Parameters.AddWithValue("@data_lt", data_lt);
                }
                if (data_wn.HasValue) {
                    command.Parameters.AddWithValue("@data_wn", data_wn);
                }

                // @blad and @info are output-only and carry no input value. For a stored procedure
                // call, SqlClient passes parameters by name, so adding them last does not depend
                // on their position in the procedure's declaration.
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                // @info is declared as VarChar with a size of 250. SqlClient needs an explicit
                // size for a variable-length output parameter, because it has no input value to
                // infer the size from.
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                // The procedure runs through ExecuteReader; only the first row of the first result
                // set, if there is one, is read and then discarded. The reader must be closed
                // before the output parameters are read, because SqlClient only fills Output and
                // InputOutput values once the reader is closed.
                using (SqlDataReader reader = command.ExecuteReader()) {
                    reader.Read();
                    reader.Close();
                }
                // The unboxing casts require @pojazd_id and @blad to come back as non-NULL bigint
                // and smallint values and @info as a string. A NULL arrives as DBNull.Value and
                // the cast throws InvalidCastException, after any earlier assignment in these
                // three steps has already happened.
                pojazd_id = (long)command.Parameters["@pojazd_id"].Value;
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }
        #endregion

        #region pSamPojazd_lst
        /// <summary>
        /// Runs pSamPojazd_lst and returns its first result set as a new DataTable. Every filter
        /// argument is always sent, with DBNull.Value for a missing one, so the procedure receives
        /// an explicit NULL for each absent filter rather than relying on its defaults.
        /// </summary>
        public static DataTable pSamPojazd_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long pojazd_id, bool? czy_aktywny, DateTime? zakup_data_od, DateTime? zakup_data_do, DateTime? likwid_data_od, DateTime? likwid_data_do, DateTime? waznosc_od, DateTime? waznosc_do) {
            // The table is created before the command runs, so a result set with no rows still
            // yields an empty DataTable with the result's columns rather than null.
            DataTable toReturn = new DataTable();
            using (SqlCommand command = connection.CreateCommand()) {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pSamPojazd_lst";
                command.Transaction = transakcja;
                // pojazd_id is a plain long and is always sent. How the procedure treats a
                // particular value, such as 0, is decided on the server.
                command.Parameters.AddWithValue("@pojazd_id", pojazd_id);
                // Each nullable filter goes through the same HasValue test: a value is sent as
                // itself, and null is sent as DBNull.Value. Each _od and _do bound is passed
                // independently; nothing here checks that an _od date is not after its _do date.
                if (czy_aktywny.HasValue) {
                    command.Parameters.AddWithValue("@czy_aktywny", czy_aktywny);
                } else {
                    command.Parameters.AddWithValue("@czy_aktywny", DBNull.Value);
                }
                if (zakup_data_od.HasValue) {
                    command.Parameters.AddWithValue("@zakup_data_od", zakup_data_od);
                } else {
                    command.Parameters.AddWithValue("@zakup_data_od", DBNull.Value);
                }
                if (zakup_data_do.HasValue) {
                    command.Parameters.AddWithValue("@zakup_data_do", zakup_data_do);
                } else {
                    command.Parameters.AddWithValue("@zakup_data_do", DBNull.Value);
                }
                if (likwid_data_od.HasValue) {
                    command.Parameters.AddWithValue("@likwid_data_od", likwid_data_od);
                } else {
                    command.Parameters.AddWithValue("@likwid_data_od", DBNull.Value);
                }
                if (likwid_data_do.HasValue) {
                    command.Parameters.AddWithValue("@likwid_data_do", likwid_data_do);
                } else {
                    command.Parameters.AddWithValue("@likwid_data_do", DBNull.Value);
                }
                if (waznosc_od.HasValue) {
                    command.Parameters.AddWithValue("@waznosc_od", waznosc_od);
                } else {
                    command.Parameters.AddWithValue("@waznosc_od", DBNull.Value);
                }
                if (waznosc_do.HasValue) {
                    command.Parameters.AddWithValue("@waznosc_do", waznosc_do);
                } else {
                    command.Parameters.AddWithValue("@waznosc_do", DBNull.Value);
                }
                // SqlDataAdapter.Fill runs the command and loads the first result set into
                // toReturn. A closed connection is opened by Fill and closed again afterwards,
                // while an open one is left open.
                using (SqlDataAdapter adapter = new SqlDataAdapter(command)) {
                    adapter.Fill(toReturn);
                }
            }
            return toReturn;
        }
        #endregion

        #region pSamPojazdWybor
        /// <summary>
        /// Runs pSamPojazdWybor and returns its first result set as a DataTable, using the same
        /// command-and-adapter steps as pSamPojazd_lst.
        /// </summary>
        public static DataTable pSamPojazdWybor(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long pojazd_id, bool? czy_przyczepa) {
            DataTable toReturn = new DataTable();
            using (SqlCommand command = connection.CreateCommand()) {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pSamPojazdWybor";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@pojazd_id", pojazd_id);
                // A null czy_przyczepa is sent as DBNull.Value, so the procedure receives NULL,
                // which is also the default it declares for @czy_przyczepa.
                if (czy_przyczepa.HasValue) {
                    command.Parameters.AddWithValue("@czy_przyczepa", czy_przyczepa);
                } else {
                    command.Parameters.AddWithValue("@czy_przyczepa", DBNull.Value);
                }
                // Fill loads the result into the table created above. The using blocks then
                // dispose the adapter and the command, leaving the caller's connection and
                // transaction as they were.
                using (SqlDataAdapter adapter = new SqlDataAdapter(command)) {
                    adapter.Fill(toReturn);
                }
            }
            return toReturn;
        }
        #endregion

        #region rSamPojazdListaXLS
        /// <summary>
        /// Runs rSamPojazdListaXLS with at most one table-valued argument and returns the
        /// procedure's first result set as a DataTable.
        /// </summary>
        public static DataTable rSamPojazdListaXLS(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, SytaVo.SQL.Typy.DDane dPojazd) {
            DataTable toReturn = new DataTable();
            using (SqlCommand command = connection.CreateCommand()) {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "rSamPojazdListaXLS";
                command.Transaction = transakcja;
                // The table-valued parameter is added only when dPojazd is non-null and its Count
                // is above zero. Otherwise the command carries no parameters, and SQL Server
                // supplies the procedure's table-valued parameter as an empty table, because such
                // parameters are optional.
                if (dPojazd != null && dPojazd.Count > 0) {
                    // AddWithValue cannot infer a table-valued type, so the returned parameter
                    // must get TypeName dbo.dDane and SqlDbType Structured before execution, or
                    // SqlClient will not send it as that server table type.
                    SqlParameter par_dPojazd = command.Parameters.AddWithValue("@dPojazd", dPojazd);
                    par_dPojazd.TypeName = "dbo.dDane";
                    par_dPojazd.SqlDbType = SqlDbType.Structured;
                }
                // As in the other list methods, Fill loads the first result set into toReturn, and
                // the caller's connection and transaction are left as they were.
                using (SqlDataAdapter adapter = new SqlDataAdapter(command)) {
                    adapter.Fill(toReturn);
                }
            }
            return toReturn;
        }
        #endregion

        #region Interfejs
        /// <summary>Metoda tworzy z pobranych z bazy danych obiektów Sam. Zakłada takie samo jak w bazie nazywanie kolumn danych.</summary>
        public static List<Sam> Parse(IDataReader reader) {
            // Reads every remaining row of the reader's current result set into one new Sam each;
            // an empty result gives an empty list. The reader is neither moved to a next result
            // set nor closed, so the caller stays responsible for it.
            List<Sam> sams = new List<Sam>();

            // Each c_ variable holds the ordinal of its column in the result, or -1 when the
            // result has no column of that name. Later, -1 makes the field take its default
            // instead of reading from the row.
            int c_pojazd_id = -1;
            int c_marka_id = -1;
            int c_pojazd_typ_id = -1;
            int c_pracownik_id = -1;
            int c_czy_firma = -1;
            int c_czy_wlasciciel = -1;
            int c_czy_pracownik = -1;
            int c_stawka = -1;
            int c_numer = -1;
            int c_marka = -1;
            int c_rodzaj = -1;
            int c_pojazd_typ = -1;
            int c_czy_przyczepa = -1;
            int c_wlasciciel = -1;
            int c_pojemnosc = -1;
            int c_dysponent = -1;
            int c_limit_miasto = -1;
            int c_opis = -1;
            int c_rokprod = -1;
            int c_nrsilnik = -1;
            int c_nrnadwozie = -1;
            int c_paliwo = -1;
            int c_zbiornik = -1;
            int c_czy_ewid = -1;
            int c_numer_prb = -1;
            int c_numer_old = -1;
            int c_data_rej = -1;
            int c_paliwo_zbd = -1;
            int c_olej = -1;
            int c_olej_ilosc = -1;
            int c_olej_norma = -1;
            int c_komorka_id = -1;
            int c_komorka = -1;
            int c_wlasnosc_id = -1;
            int c_wlasnosc = -1;
            int c_miejsce = -1;
            int c_nrinwent = -1;
            int c_mpk = -1;
            int c_koszt_id = -1;
            int c_koszt = -1;
            int c_ladownosc = -1;
            int c_liczba_osob = -1;
            int c_wagac = -1;
            int c_wagaw = -1;
            int c_norma = -1;
            int c_normap = -1;
            int c_normao = -1;
            int c_normau = -1;
            int c_normam = -1;
            int c_normaj = -1;
            int c_czy_zbdod_ogrz = -1;
            int c_zakup_data = -1;
            int c_zakup_opis = -1;
            int c_likwid_data = -1;
            int c_likwid_opis = -1;
            int c_przebo_sam = -1;
            int c_przebo_silnik = -1;
            int c_przebo_silnik_data = -1;
            int c_data_pt = -1;
            int c_data_oc = -1;
            int c_data_ac = -1;
            int c_data_ba = -1;
            int c_data_dt = -1;
            int c_data_lt = -1;
            int c_data_wn = -1;
            int c_usr_ins = -1;
            int c_data_ins = -1;
            int c_karta_last = -1;
            int c_karta_data = -1;
            int c_stan_licznika = -1;
            int c_stan_paliwa = -1;
            int c_stan_paliwa_zbd = -1;
            int c_last_pracownik_id = -1;
            int c_last_przyczepa_id = -1;

            // GetSchemaTable returns one row per result column. The switch relies on each schema
            // row holding the column name in position 0 and the ordinal as an int in position 1,
            // which is the layout SqlDataReader's schema table uses.
            DataTable schema = reader.GetSchemaTable();
            foreach (DataRow row in schema.Rows) {
                // Names are compared exactly and case-sensitively, so a column aliased as Numer or
                // numer_x is ignored, and any column without a case label is skipped. When two
                // result columns share a name, the later one wins, because its ordinal overwrites
                // the earlier one.
                switch (row[0].ToString()) {
                case "pojazd_id":
                    // (int)row[1] unboxes the ordinal. For example, a result with columns numer
                    // and pojazd_id, in that order, gives c_numer = 0 and c_pojazd_id = 1, and
                    // every other c_ variable stays -1.
                    c_pojazd_id = (int)row[1];
                    break;
                case "marka_id":
                    c_marka_id = (int)row[1];
                    break;
                case "pojazd_typ_id":
                    c_pojazd_typ_id = (int)row[1];
                    break;
                case "pracownik_id":
                    c_pracownik_id = (int)row[1];
                    break;
                case "czy_firma":
                    c_czy_firma = (int)row[1];
                    break;
                case "czy_wlasciciel":
                    c_czy_wlasciciel = (int)row[1];
                    break;
                case "czy_pracownik":
                    c_czy_pracownik = (int)row[1];
                    break;
                case "stawka":
                    c_stawka = (int)row[1];
                    break;
                case "numer":
                    c_numer = (int)row[1];
                    break;
                case "marka":
                    c_marka = (int)row[1];
                    break;
                case "rodzaj":
                    c_rodzaj = (int)row[1];
                    break;
                case "pojazd_typ":
                    c_pojazd_typ = (int)row[1];
                    break;
                case "czy_przyczepa":
                    c_czy_przyczepa = (int)row[1];
                    break;
                case "wlasciciel":
                    c_wlasciciel = (int)row[1];
                    break;
                case "pojemnosc":
                    c_pojemnosc = (int)row[1];
                    break;
                case "dysponent":
                    c_dysponent = (int)row[1];
                    break;
                case "limit_miasto":
                    c_limit_miasto = (int)row[1];
                    break;
                case "opis":
                    c_opis = (int)row[1];
                    break;
                case "rokprod":
                    c_rokprod = (int)row[1];
                    break;
                case "nrsilnik":
                    c_nrsilnik = (int)row[1];
                    break;
                case "nrnadwozie":
                    c_nrnadwozie = (int)row[1];
                    break;
                case "paliwo":
                    c_paliwo = (int)row[1];
                    break;
                case "zbiornik":
                    c_zbiornik = (int)row[1];
                    break;
                case "czy_ewid":
                    c_czy_ewid = (int)row[1];
                    break;
                case "numer_prb":
                    c_numer_prb = (int)row[1];
                    break;
                case "numer_old":
                    c_numer_old = (int)row[1];
                    break;
                case "data_rej":
                    c_data_rej = (int)row[1];
                    break;
                case "paliwo_zbd":
                    c_paliwo_zbd = (int)row[1];
                    break;
                case "olej":
                    c_olej = (int)row[1];
                    break;
                case "olej_ilosc":
                    c_olej_ilosc = (int)row[1];
                    break;
                case "olej_norma":
                    c_olej_norma = (int)row[1];
                    break;
                case "komorka_id":
                    c_komorka_id = (int)row[1];
                    break;
                case "komorka":
                    c_komorka = (int)row[1];
                    break;
                case "wlasnosc_id":
                    c_wlasnosc_id = (int)row[1];
                    break;
                case "wlasnosc":
                    c_wlasnosc = (int)row[1];
                    break;
                case "miejsce":
                    c_miejsce = (int)row[1];
                    break;
                case "nrinwent":
                    c_nrinwent = (int)row[1];
                    break;
                case "mpk":
                    c_mpk = (int)row[1];
                    break;
                case "koszt_id":
                    c_koszt_id = (int)row[1];
                    break;
                case "koszt":
                    c_koszt = (int)row[1];
                    break;
                case "ladownosc":
                    c_ladownosc = (int)row[1];
                    break;
                case "liczba_osob":
                    c_liczba_osob = (int)row[1];
                    break;
                case "wagac":
                    c_wagac = (int)row[1];
                    break;
                case "wagaw":
                    c_wagaw = (int)row[1];
                    break;
                case "norma":
                    c_norma = (int)row[1];
                    break;
                case "normap":
                    c_normap = (int)row[1];
                    break;
                case "normao":
                    c_normao = (int)row[1];
                    break;
                case "normau":
                    c_normau = (int)row[1];
                    break;
                case "normam":
                    c_normam = (int)row[1];
                    break;
                case "normaj":
                    c_normaj = (int)row[1];
                    break;
                case "czy_zbdod_ogrz":
                    c_czy_zbdod_ogrz = (int)row[1];
                    break;
                case "zakup_data":
                    c_zakup_data = (int)row[1];
                    break;
                case "zakup_opis":
                    c_zakup_opis = (int)row[1];
                    break;
                case "likwid_data":
                    c_likwid_data = (int)row[1];
                    break;
                case "likwid_opis":
                    c_likwid_opis = (int)row[1];
                    break;
                case "przebo_sam":
                    c_przebo_sam = (int)row[1];
                    break;
                case "przebo_silnik":
                    c_przebo_silnik = (int)row[1];
                    break;
                case "przebo_silnik_data":
                    c_przebo_silnik_data = (int)row[1];
                    break;
                case "data_pt":
                    c_data_pt = (int)row[1];
                    break;
                case "data_oc":
                    c_data_oc = (int)row[1];
                    break;
                case "data_ac":
                    c_data_ac = (int)row[1];
                    break;
                case "data_ba":
                    c_data_ba = (int)row[1];
                    break;
                case "data_dt":
                    c_data_dt = (int)row[1];
                    break;
                case "data_lt":
                    c_data_lt = (int)row[1];
                    break;
                case "data_wn":
                    c_data_wn = (int)row[1];
                    break;
                case "usr_ins":
                    c_usr_ins = (int)row[1];
                    break;
                case "data_ins":
                    c_data_ins = (int)row[1];
                    break;
                case "karta_last":
                    c_karta_last = (int)row[1];
                    break;
                case "karta_data":
                    c_karta_data = (int)row[1];
                    break;
                case "stan_licznika":
                    c_stan_licznika = (int)row[1];
                    break;
                case "stan_paliwa":
                    c_stan_paliwa = (int)row[1];
                    break;
                case "stan_paliwa_zbd":
                    c_stan_paliwa_zbd = (int)row[1];
                    break;
                case "last_pracownik_id":
                    c_last_pracownik_id = (int)row[1];
                    break;
                case "last_przyczepa_id":
                    c_last_przyczepa_id = (int)row[1];
                    break;
                }
            }
            // The schema is read once, before the loop, so each row needs only indexed reads. If
            // the first Read returns false, the method returns an empty list.
            while (reader.Read()) {
                // Each field goes through the same two checks: a negative ordinal or IsDBNull
                // gives the type's default (0, false, "" or DateTime.MinValue); otherwise the
                // value is unboxed to the field's exact type. For example, with c_olej_ilosc = 4,
                // a NULL there gives 0 and a smallint 12 gives 12. An int column in that place
                // makes the (short) unboxing throw InvalidCastException and ends the whole parse.
                // The initializer can set private fields because it runs inside Sam.
                Sam sam = new Sam {
                    _pojazd_id = (c_pojazd_id >= 0 ? (!reader.IsDBNull(c_pojazd_id) ? (long)reader[c_pojazd_id] : (long)0) : (long)0),
                    _marka_id = (c_marka_id >= 0 ? (!reader.IsDBNull(c_marka_id) ? (long)reader[c_marka_id] : (long)0) : (long)0),
                    _pojazd_typ_id = (c_pojazd_typ_id >= 0 ? (!reader.IsDBNull(c_pojazd_typ_id) ? (long)reader[c_pojazd_typ_id] : (long)0) : (long)0),
                    _pracownik_id = (c_pracownik_id >= 0 ? (!reader.IsDBNull(c_pracownik_id) ? (long)reader[c_pracownik_id] : (long)0) : (long)0),
                    _czy_firma = (c_czy_firma >= 0 ? (!reader.IsDBNull(c_czy_firma) ? (bool)reader[c_czy_firma] : false) : false),
                    _czy_wlasciciel = (c_czy_wlasciciel >= 0 ? (!reader.IsDBNull(c_czy_wlasciciel) ? (bool)reader[c_czy_wlasciciel] : false) : false),
                    _czy_pracownik = (c_czy_pracownik >= 0 ? (!reader.IsDBNull(c_czy_pracownik) ? (bool)reader[c_czy_pracownik] : false) : false),
                    _stawka = (c_stawka >= 0 ? (!reader.IsDBNull(c_stawka) ? (decimal)reader[c_stawka] : (decimal)0) : (decimal)0),
                    _numer = (c_numer >= 0 ? (!reader.IsDBNull(c_numer) ? (string)reader[c_numer] : "") : ""),
                    _marka = (c_marka >= 0 ? (!reader.IsDBNull(c_marka) ? (string)reader[c_marka] : "") : ""),
                    _rodzaj = (c_rodzaj >= 0 ? (!reader.IsDBNull(c_rodzaj) ? (string)reader[c_rodzaj] : "") : ""),
                    _pojazd_typ = (c_pojazd_typ >= 0 ? (!reader.IsDBNull(c_pojazd_typ) ? (string)reader[c_pojazd_typ] : "") : ""),
                    _czy_przyczepa = (c_czy_przyczepa >= 0 ? (!reader.IsDBNull(c_czy_przyczepa) ? (bool)reader[c_czy_przyczepa] : false) : false),
                    _wlasciciel = (c_wlasciciel >= 0 ? (!reader.IsDBNull(c_wlasciciel) ? (string)reader[c_wlasciciel] : "") : ""),
                    _pojemnosc = (c_pojemnosc >= 0 ? (!reader.IsDBNull(c_pojemnosc) ? (short)reader[c_pojemnosc] : (short)0) : (short)0),
                    _dysponent = (c_dysponent >= 0 ? (!reader.IsDBNull(c_dysponent) ? (string)reader[c_dysponent] : "") : ""),
                    _limit_miasto = (c_limit_miasto >= 0 ? (!reader.IsDBNull(c_limit_miasto) ? (short)reader[c_limit_miasto] : (short)0) : (short)0),
                    _opis = (c_opis >= 0 ? (!reader.IsDBNull(c_opis) ? (string)reader[c_opis] : "") : ""),
                    _rokprod = (c_rokprod >= 0 ? (!reader.IsDBNull(c_rokprod) ? (short)reader[c_rokprod] : (short)0) : (short)0),
                    _nrsilnik = (c_nrsilnik >= 0 ? (!reader.IsDBNull(c_nrsilnik) ? (string)reader[c_nrsilnik] : "") : ""),
                    _nrnadwozie = (c_nrnadwozie >= 0 ? (!reader.IsDBNull(c_nrnadwozie) ? (string)reader[c_nrnadwozie] : "") : ""),
                    _paliwo = (c_paliwo >= 0 ? (!reader.IsDBNull(c_paliwo) ? (string)reader[c_paliwo] : "") : ""),
                    _zbiornik = (c_zbiornik >= 0 ? (!reader.IsDBNull(c_zbiornik) ? (short)reader[c_zbiornik] : (short)0) : (short)0),
                    _czy_ewid = (c_czy_ewid >= 0 ? (!reader.IsDBNull(c_czy_ewid) ? (bool)reader[c_czy_ewid] : false) : false),
                    _numer_prb = (c_numer_prb >= 0 ? (!reader.IsDBNull(c_numer_prb) ? (string)reader[c_numer_prb] : "") : ""),
                    _numer_old = (c_numer_old >= 0 ? (!reader.IsDBNull(c_numer_old) ? (string)reader[c_numer_old] : "") : ""),
                    _data_rej = (c_data_rej >= 0 ? (!reader.IsDBNull(c_data_rej) ? (DateTime)reader[c_data_rej] : DateTime.MinValue) : DateTime.MinValue),
                    _paliwo_zbd = (c_paliwo_zbd >= 0 ? (!reader.IsDBNull(c_paliwo_zbd) ? (string)reader[c_paliwo_zbd] : "") : ""),
                    _olej = (c_olej >= 0 ? (!reader.IsDBNull(c_olej) ? (string)reader[c_olej] : "") : ""),
                    _olej_ilosc = (c_olej_ilosc >= 0 ? (!reader.IsDBNull(c_olej_ilosc) ? (short)reader[c_olej_ilosc] : (short)0) : (short)0),
                    _olej_norma = (c_olej_norma >= 0 ? (!reader.IsDBNull(c_olej_norma) ? (short)reader[c_olej_norma] : (short)0) : (short)0),
                    _komorka_id = (c_komorka_id >= 0 ? (!reader.IsDBNull(c_komorka_id) ? (long)reader[c_komorka_id] : (long)0) : (long)0),
                    _komorka = (c_komorka >= 0 ? (!reader.IsDBNull(c_komorka) ? (string)reader[c_komorka] : "") : ""),
                    _wlasnosc_id = (c_wlasnosc_id >= 0 ? (!reader.IsDBNull(c_wlasnosc_id) ? (long)reader[c_wlasnosc_id] : (long)0) : (long)0),
                    _wlasnosc = (c_wlasnosc >= 0 ? (!reader.IsDBNull(c_wlasnosc) ? (string)reader[c_wlasnosc] : "") : ""),
                    _miejsce = (c_miejsce >= 0 ? (!reader.IsDBNull(c_miejsce) ? (string)reader[c_miejsce] : "") : ""),
                    _nrinwent = (c_nrinwent >= 0 ? (!reader.IsDBNull(c_nrinwent) ? (string)reader[c_nrinwent] : "") : ""),
                    _mpk = (c_mpk >= 0 ? (!reader.IsDBNull(c_mpk) ? (string)reader[c_mpk] : "") : ""),
                    _koszt_id = (c_koszt_id >= 0 ? (!reader.IsDBNull(c_koszt_id) ? (long)reader[c_koszt_id] : (long)0) : (long)0),
                    _koszt = (c_koszt >= 0 ? (!reader.IsDBNull(c_koszt) ? (string)reader[c_koszt] : "") : ""),
                    _ladownosc = (c_ladownosc >= 0 ? (!reader.IsDBNull(c_ladownosc) ? (decimal)reader[c_ladownosc] : (decimal)0) : (decimal)0),
                    _liczba_osob = (c_liczba_osob >= 0 ? (!reader.IsDBNull(c_liczba_osob) ? (string)reader[c_liczba_osob] : "") : ""),
                    _wagac = (c_wagac >= 0 ? (!reader.IsDBNull(c_wagac) ? (int)reader[c_wagac] : 0) : 0),
                    _wagaw = (c_wagaw >= 0 ? (!reader.IsDBNull(c_wagaw) ? (int)reader[c_wagaw] : 0) : 0),
                    _norma = (c_norma >= 0 ? (!reader.IsDBNull(c_norma) ? (decimal)reader[c_norma] : (decimal)0) : (decimal)0),
                    _normap = (c_normap >= 0 ? (!reader.IsDBNull(c_normap) ? (decimal)reader[c_normap] : (decimal)0) : (decimal)0),
                    _normao = (c_normao >= 0 ? (!reader.IsDBNull(c_normao) ? (decimal)reader[c_normao] : (decimal)0) : (decimal)0),
                    _normau = (c_normau >= 0 ? (!reader.IsDBNull(c_normau) ? (decimal)reader[c_normau] : (decimal)0) : (decimal)0),
                    _normam = (c_normam >= 0 ? (!reader.IsDBNull(c_normam) ? (decimal)reader[c_normam] : (decimal)0) : (decimal)0),
                    _normaj = (c_normaj >= 0 ? (!reader.IsDBNull(c_normaj) ? (decimal)reader[c_normaj] : (decimal)0) : (decimal)0),
                    _czy_zbdod_ogrz = (c_czy_zbdod_ogrz >= 0 ? (!reader.IsDBNull(c_czy_zbdod_ogrz) ? (bool)reader[c_czy_zbdod_ogrz] : false) : false),
                    _zakup_data = (c_zakup_data >= 0 ? (!reader.IsDBNull(c_zakup_data) ? (DateTime)reader[c_zakup_data] : DateTime.MinValue) : DateTime.MinValue),
                    _zakup_opis = (c_zakup_opis >= 0 ? (!reader.IsDBNull(c_zakup_opis) ? (string)reader[c_zakup_opis] : "") : ""),
                    _likwid_data = (c_likwid_data >= 0 ? (!reader.IsDBNull(c_likwid_data) ? (DateTime)reader[c_likwid_data] : DateTime.MinValue) : DateTime.MinValue),
                    _likwid_opis = (c_likwid_opis >= 0 ? (!reader.IsDBNull(c_likwid_opis) ? (string)reader[c_likwid_opis] : "") : ""),
                    _przebo_sam = (c_przebo_sam >= 0 ? (!reader.IsDBNull(c_przebo_sam) ? (int)reader[c_przebo_sam] : 0) : 0),
                    _przebo_silnik = (c_przebo_silnik >= 0 ? (!reader.IsDBNull(c_przebo_silnik) ? (int)reader[c_przebo_silnik] : 0) : 0),
                    _przebo_silnik_data = (c_przebo_silnik_data >= 0 ? (!reader.IsDBNull(c_przebo_silnik_data) ? (DateTime)reader[c_przebo_silnik_data] : DateTime.MinValue) : DateTime.MinValue),
                    _data_pt = (c_data_pt >= 0 ? (!reader.IsDBNull(c_data_pt) ? (DateTime)reader[c_data_pt] : DateTime.MinValue) : DateTime.MinValue),
                    _data_oc = (c_data_oc >= 0 ? (!reader.IsDBNull(c_data_oc) ? (DateTime)reader[c_data_oc] : DateTime.MinValue) : DateTime.MinValue),
                    _data_ac = (c_data_ac >= 0 ? (!reader.IsDBNull(c_data_ac) ? (DateTime)reader[c_data_ac] : DateTime.MinValue) : DateTime.MinValue),
                    _data_ba = (c_data_ba >= 0 ? (!reader.IsDBNull(c_data_ba) ? (DateTime)reader[c_data_ba] : DateTime.MinValue) : DateTime.MinValue),
                    _data_dt = (c_data_dt >= 0 ? (!reader.IsDBNull(c_data_dt) ? (DateTime)reader[c_data_dt] : DateTime.MinValue) : DateTime.MinValue),
                    _data_lt = (c_data_lt >= 0 ? (!reader.IsDBNull(c_data_lt) ? (DateTime)reader[c_data_lt] : DateTime.MinValue) : DateTime.MinValue),
                    _data_wn = (c_data_wn >= 0 ? (!reader.IsDBNull(c_data_wn) ? (DateTime)reader[c_data_wn] : DateTime.MinValue) : DateTime.MinValue),
                    _usr_ins = (c_usr_ins >= 0 ? (!reader.IsDBNull(c_usr_ins) ? (string)reader[c_usr_ins] : "") : ""),
                    _data_ins = (c_data_ins >= 0 ? (!reader.IsDBNull(c_data_ins) ? (DateTime)reader[c_data_ins] : DateTime.MinValue) : DateTime.MinValue),
                    _karta_last = (c_karta_last >= 0 ? (!reader.IsDBNull(c_karta_last) ? (string)reader[c_karta_last] : "") : ""),
                    _karta_data = (c_karta_data >= 0 ? (!reader.IsDBNull(c_karta_data) ? (DateTime)reader[c_karta_data] : DateTime.MinValue) : DateTime.MinValue),
                    _stan_licznika = (c_stan_licznika >= 0 ? (!reader.IsDBNull(c_stan_licznika) ? (int)reader[c_stan_licznika] : 0) : 0),
                    _stan_paliwa = (c_stan_paliwa >= 0 ? (!reader.IsDBNull(c_stan_paliwa) ? (int)reader[c_stan_paliwa] : 0) : 0),
                    _stan_paliwa_zbd = (c_stan_paliwa_zbd >= 0 ? (!reader.IsDBNull(c_stan_paliwa_zbd) ? (int)reader[c_stan_paliwa_zbd] : 0) : 0),
                    _last_pracownik_id = (c_last_pracownik_id >= 0 ? (!reader.IsDBNull(c_last_pracownik_id) ? (long)reader[c_last_pracownik_id] : (long)0) : (long)0),
                    _last_przyczepa_id = (c_last_przyczepa_id >= 0 ? (!reader.IsDBNull(c_last_przyczepa_id) ? (long)reader[c_last_przyczepa_id] : (long)0) : (long)0)
                };
                // Each Sam is appended as its row is read, so the list keeps the row order in
                // which the reader returned them.
                sams.Add(sam);
            }
            // A new list is built on each call and holds no reference to the reader, so it stays
            // usable after the caller disposes the reader.
            return sams;
        }
        #endregion
    }
}
