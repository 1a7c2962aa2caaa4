/*
 * Holds one MtwKarta record as a flat set of fields and supplies static helpers that move such
 * records between the program and a SQL Server database. Parse turns the rows of a data reader
 * into MtwKarta objects. It first maps column names to ordinals, then reads each row with a fixed
 * default for any column that is missing or NULL. Every other static method builds a SqlCommand on
 * the caller's connection and transaction and calls the stored procedure named after the method,
 * except GetKontoMax, which runs inline SQL. Results come back as ref output values such as blad
 * and info, as a DataTable or DataSet filled by a SqlDataAdapter, or both. No state is shared
 * between calls; the caller owns the connection, the transaction and, for rMtwRent_lst, the
 * DataSet being filled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    /// <summary>
    /// A plain data holder with no validation: the public setters accept any value, and the only
    /// logic is in Parse and the static wrappers below. Instances come from the two public value
    /// constructors, from the copy constructor, or in bulk from Parse. Parse alone uses the private
    /// parameterless constructor.
    /// </summary>
    class MtwKarta
    {
        #region Deklaracje pól

        /// <summary>
        /// Each private field below backs the property of the same name. Its initializer is the
        /// value an instance keeps when no constructor and no Parse step overwrites it: ids start
        /// at 0, strings at empty, flags at false and dates at DateTime.MinValue.
        /// </summary>
        private Int64 _karta_id = 0;
        private Int64 _rodzaj_id = 0;
        private Int64 _towar_id = 0;
        private Int64 _wlasnosc_id = 0;
        private Int64 _przyjecie_id = 0;
        private Int64 _przeznaczenie_id = 0;
        private Int64 _koszt_id = 0;
        private Int64 _dokzak_id = 0;
        private Int64 _mtwkls_gus_id = 0;
        private string _maska = "";
        private int _numer = 0;
        private Int64 _kontrahent_id = 0;
        private Int64 _likwidacja_id = 0;
        private Int64 _status_id = 0;
        private Int64 _miejsce_id = 0;
        private Int64 _osoba_id = 0;
        private bool _czy_amo_raz = false;
        /// <summary>
        /// _ilosc is Int16, so it holds at most 32767. Parse also reads it back to derive
        /// _czy_liczebny when the czy_liczebny column is absent or NULL, which makes the order of
        /// those two reads matter.
        /// </summary>
        private Int16 _ilosc = 0;
        private bool _czy_inne_amo = false;
        private Int16 _okres_amo = 0;
        private decimal _wspolczynnik = 0;
        /// <summary>
        /// The fields ending in _b repeat _okres_amo, _wspolczynnik, _okres_id_bo, _rodzaj_amo_id
        /// and _stawka as a second, independent set. Nothing in this class copies one set into the
        /// other or keeps them in step; each comes from its own column.
        /// </summary>
        private Int64 _okres_id_bo = 0;
        private Int16 _rodzaj_amo_id = 0;
        private Int16 _okres_amo_b = 0;
        private decimal _wspolczynnik_b = 0;
        private Int64 _okres_id_bo_b = 0;
        private Int16 _rodzaj_amo_id_b = 0;
        private decimal _stawka_b = 0;
        /// <summary>
        /// DateTime.MinValue is the no-date marker throughout. Parse writes it for a NULL or
        /// missing date column, so code using these properties tests against MinValue rather than
        /// against null.
        /// </summary>
        private DateTime _data_amo = DateTime.MinValue;
        private string _kolor = "";
        private bool _czy_nowy = false;
        private bool _czy_czynny = false;
        /// <summary>
        /// _czy_liczebny is the only field whose Parse default is computed from another field
        /// instead of being a constant; see the czy_liczebny read in Parse.
        /// </summary>
        private bool _czy_liczebny = false;
        private string _symbol = "";
        private string _nazwa = "";
        /// <summary>
        /// The text fields such as _rodzaj, _towar, _wlasnosc and _koszt sit beside the matching
        /// _id fields but are filled independently from their own columns. A row can therefore
        /// carry an id with an empty text, or the reverse.
        /// </summary>
        private string _rodzaj = "";
        private string _gus = "";
        private DateTime _data_zak = DateTime.MinValue;
        private DateTime _data_ewid = DateTime.MinValue;
        private Decimal _stawka = 0;
        private Decimal _wartosc_p = 0;
        private Decimal _wartosc_k = 0;
        private DateTime _data_prod = DateTime.MinValue;
        private string _dokument = "";
        private string _towar = "";
        private string _dostawca = "";
        private string _wlasnosc = "";
        private string _przyjecie = "";
        private string _przeznaczenie = "";
        private string _koszt = "";
        private string _likwidacja = "";
        private DateTime _likwidacja_data = DateTime.MinValue;
        private string _likwidacja_usr = "";
        private string _opis = "";
        private string _rodzaj_amo = "";
        private string _okres_bo_amo = "";
        private decimal _wartosc_bo_pocz = 0;
        private decimal _wartosc_bo_umo = 0;
        private decimal _wartosc_wrt = 0;
        private decimal _wartosc_umo = 0;
        private decimal _wartosc_amo = 0;
        /// <summary>
        /// These are the _b counterparts of the text and value fields above. Parse fills each from
        /// the column with the same name plus _b.
        /// </summary>
        private string _rodzaj_amo_b = "";
        private string _okres_bo_amo_b = "";
        private decimal _wartosc_bo_pocz_b = 0;
        private decimal _wartosc_bo_umo_b = 0;
        private decimal _wartosc_wrt_b = 0;
        private decimal _wartosc_umo_b = 0;
        private decimal _wartosc_amo_b = 0;
        private string _osoba = "";
        private string _miejsce = "";
        private string _usr_ins = "";
        /// <summary>
        /// _usr_ins and _data_ins are read like any other column. Nothing in this class sets them
        /// automatically; the save wrappers take usr_ins as an explicit argument instead.
        /// </summary>
        private DateTime _data_ins = DateTime.MinValue;

        #endregion

        #region Definicje właściwości

        /// <summary>
        /// The properties are straight pass-throughs to the fields above, with no validation or
        /// change notification. Setting one changes only this object and never reaches the database
        /// until a caller passes the value to a wrapper.
        /// </summary>
        public Int64 Karta_id { get { return _karta_id; } set { _karta_id = value; } }
        public Int64 Rodzaj_id { get { return _rodzaj_id; } set { _rodzaj_id = value; } }
        /// <summary>
        /// Rodzaj_poz_id, like the later auto-properties Klucz, Cennik_id, Kaucja, Cena, Czy_doba
        /// and Jm, has no named backing field. Constructors and Parse must therefore set it through
        /// the property rather than through a field.
        /// </summary>
        public Int64 Rodzaj_poz_id { get; set; }
        public Int64 Towar_id { get { return _towar_id; } set { _towar_id = value; } }
        public Int64 Wlasnosc_id { get { return _wlasnosc_id; } set { _wlasnosc_id = value; } }
        public Int64 Przyjecie_id { get { return _przyjecie_id; } set { _przyjecie_id = value; } }
        public Int64 Przeznaczenie_id { get { return _przeznaczenie_id; } set { _przeznaczenie_id = value; } }
        public Int64 Koszt_id { get { return _koszt_id; } set { _koszt_id = value; } }
        public Int64 Dokzak_id { get { return _dokzak_id; } set { _dokzak_id = value; } }
        public Int64 Mtwkls_gus_id { get { return _mtwkls_gus_id; } set { _mtwkls_gus_id = value; } }
        public string Maska { get { return _maska; } set { _maska = value; } }
        public int Numer { get { return _numer; } set { _numer = value; } }
        public Int64 Kontrahent_id { get { return _kontrahent_id; } set { _kontrahent_id = value; } }
        public Int64 Likwidacja_id { get { return _likwidacja_id; } set { _likwidacja_id = value; } }
        public Int64 Status_id { get { return _status_id; } set { _status_id = value; } }
        public Int64 Miejsce_id { get { return _miejsce_id; } set { _miejsce_id = value; } }
        public Int64 Osoba_id { get { return _osoba_id; } set { _osoba_id = value; } }
        public bool Czy_amo_raz { get { return _czy_amo_raz; } set { _czy_amo_raz = value; } }
        public Int16 Ilosc { get { return _ilosc; } set { _ilosc = value; } }
        public bool Czy_inne_amo { get { return _czy_inne_amo; } set { _czy_inne_amo = value; } }
        public Int16 Okres_amo { get { return _okres_amo; } set { _okres_amo = value; } }
        public decimal Wspolczynnik { get { return _wspolczynnik; } set { _wspolczynnik = value; } }
        public Int64 Okres_id_bo { get { return _okres_id_bo; } set { _okres_id_bo = value; } }
        public Int16 Rodzaj_amo_id { get { return _rodzaj_amo_id; } set { _rodzaj_amo_id = value; } }
        public Int16 Okres_amo_b { get { return _okres_amo_b; } set { _okres_amo_b = value; } }
        public decimal Wspolczynnik_b { get { return _wspolczynnik_b; } set { _wspolczynnik_b = value; } }
        public Int64 Okres_id_bo_b { get { return _okres_id_bo_b; } set { _okres_id_bo_b = value; } }
        public Int16 Rodzaj_amo_id_b { get { return _rodzaj_amo_id_b; } set { _rodzaj_amo_id_b = value; } }
        public decimal Stawka_b { get { return _stawka_b; } set { _stawka_b = value; } }
        public DateTime Data_amo { get { return _data_amo; } set { _data_amo = value; } }
        public string Kolor { get { return _kolor; } set { _kolor = value; } }
        public bool Czy_nowy { get { return _czy_nowy; } set { _czy_nowy = value; } }
        public bool Czy_czynny { get { return _czy_czynny; } set { _czy_czynny = value; } }
        public bool Czy_liczebny { get { return _czy_liczebny; } set { _czy_liczebny = value; } }
        public string Symbol { get { return _symbol; } set { _symbol = value; } }
        public string Nazwa { get { return _nazwa; } set { _nazwa = value; } }
        public string Rodzaj { get { return _rodzaj; } set { _rodzaj = value; } }
        public string Gus { get { return _gus; } set { _gus = value; } }
        public DateTime Data_zak { get { return _data_zak; } set { _data_zak = value; } }
        public DateTime Data_ewid { get { return _data_ewid; } set { _data_ewid = value; } }
        public decimal Stawka { get { return _stawka; } set { _stawka = value; } }
        public decimal Wartosc_p { get { return _wartosc_p; } set { _wartosc_p = value; } }
        public decimal Wartosc_k { get { return _wartosc_k; } set { _wartosc_k = value; } }
        public DateTime Data_prod { get { return _data_prod; } set { _data_prod = value; } }
        public string Dokument { get { return _dokument; } set { _dokument = value; } }
        public string Towar { get { return _towar; } set { _towar = value; } }
        public string Dostawca { get { return _dostawca; } set { _dostawca = value; } }
        public string Wlasnosc { get { return _wlasnosc; } set { _wlasnosc = value; } }
        public string Przyjecie { get { return _przyjecie; } set { _przyjecie = value; } }
        public string Przeznaczenie { get { return _przeznaczenie; } set { _przeznaczenie = value; } }
        public string Koszt { get { return _koszt; } set { _koszt = value; } }
        public string Likwidacja { get { return _likwidacja; } set { _likwidacja = value; } }
        public DateTime Likwidacja_data { get { return _likwidacja_data; } set { _likwidacja_data = value; } }
        public string Likwidacja_usr { get { return _likwidacja_usr; } set { _likwidacja_usr = value; } }
        public string Opis { get { return _opis; } set { _opis = value; } }
        public string Rodzaj_amo { get { return _rodzaj_amo; } set { _rodzaj_amo = value; } }
        public string Okres_bo_amo { get { return _okres_bo_amo; } set { _okres_bo_amo = value; } }
        public decimal Wartosc_bo_pocz { get { return _wartosc_bo_pocz; } set { _wartosc_bo_pocz = value; } }
        public decimal Wartosc_bo_umo { get { return _wartosc_bo_umo; } set { _wartosc_bo_umo = value; } }
        public decimal Wartosc_wrt { get { return _wartosc_wrt; } set { _wartosc_wrt = value; } }
        public decimal Wartosc_umo { get { return _wartosc_umo; } set { _wartosc_umo = value; } }
        public decimal Wartosc_amo { get { return _wartosc_amo; } set { _wartosc_amo = value; } }
        public string Rodzaj_amo_b { get { return _rodzaj_amo_b; } set { _rodzaj_amo_b = value; } }
        public string Okres_bo_amo_b { get { return _okres_bo_amo_b; } set { _okres_bo_amo_b = value; } }
        public decimal Wartosc_bo_pocz_b { get { return _wartosc_bo_pocz_b; } set { _wartosc_bo_pocz_b = value; } }
        public decimal Wartosc_bo_umo_b { get { return _wartosc_bo_umo_b; } set { _wartosc_bo_umo_b = value; } }
        public decimal Wartosc_wrt_b { get { return _wartosc_wrt_b; } set { _wartosc_wrt_b = value; } }
        public decimal Wartosc_umo_b { get { return _wartosc_umo_b; } set { _wartosc_umo_b = value; } }
        public decimal Wartosc_amo_b { get { return _wartosc_amo_b; } set { _wartosc_amo_b = value; } }
        public string Osoba { get { return _osoba; } set { _osoba = value; } }
        public string Miejsce { get { return _miejsce; } set { _miejsce = value; } }
        /// <summary>
        /// Klucz and Jm have no initializer. On an instance made by the two-argument constructor
        /// they are null, whereas Parse turns a missing or NULL column into an empty string. Code
        /// reading them must allow for both.
        /// </summary>
        public string Klucz { get; set; }
        public Int64 Cennik_id { get; set; }
        public decimal Kaucja { get; set; }
        public decimal Cena { get; set; }
        public bool Czy_doba { get; set; }
        public string Jm { get; set; }
        public string Usr_ins { get { return _usr_ins; } set { _usr_ins = value; } }
        public DateTime Data_ins { get { return _data_ins; } set { _data_ins = value; } }

        #endregion

        #region Constuktory

        /// <summary>
        /// Only Parse uses this, and Parse then assigns every field itself. Because it is private,
        /// outside code has to go through a constructor that takes at least an id and a name.
        /// </summary>
        private MtwKarta()
        {
        }

        /// <summary>
        /// Sets only the id and the name; every other field keeps its initializer. The
        /// auto-properties stay at their type defaults: 0, false, or null for the strings. No Parse
        /// logic runs here, so _czy_liczebny stays false whatever _ilosc is.
        /// </summary>
        public MtwKarta(Int64 karta_id, string nazwa)
        {
            _karta_id = karta_id;
            _nazwa = nazwa;
        }

        /// <summary>
        /// Assigns each argument to its field or auto-property in declaration order. The arguments
        /// are positional and many share a type. Swapping two Int64 ids, or two decimal values,
        /// still compiles and simply stores them in each other's fields.
        /// </summary>
        public MtwKarta(Int64 karta_id, Int64 rodzaj_id, Int64 rodzaj_poz_id, Int64 towar_id, Int64 wlasnosc_id, Int64 przyjecie_id, Int64 przeznaczenie_id, Int64 koszt_id, Int64 dokzak_id, Int64 mtwkls_gus_id, string maska, int numer, Int64 kontrahent_id, Int64 likwidacja_id, Int64 status_id, Int64 miejsce_id, Int64 osoba_id, bool czy_amo_raz, Int16 ilosc, bool czy_inne_amo, Int16 okres_amo, decimal wspolczynnik, Int64 okres_id_bo, Int16 rodzaj_amo_id, Int16 okres_amo_b, decimal wspolczynnik_b, Int64 okres_id_bo_b, Int16 rodzaj_amo_id_b, decimal stawka_b, DateTime data_amo, string kolor, bool czy_nowy, bool czy_czynny, bool czy_liczebny, string symbol, string nazwa, string rodzaj, string gus, DateTime data_zak, DateTime data_ewid, decimal stawka, decimal wartosc_p, decimal wartosc_k, DateTime data_prod, string dokument, string towar, string dostawca, string wlasnosc, string przyjecie, string przeznaczenie, string koszt, string likwidacja, DateTime likwidacja_data, string likwidacja_usr, string opis, string rodzaj_amo, string okres_bo_amo, decimal wartosc_bo_pocz, decimal wartosc_bo_umo, decimal wartosc_wrt, decimal wartosc_umo, decimal wartosc_amo, string rodzaj_amo_b, string okres_bo_amo_b, decimal wartosc_bo_pocz_b, decimal wartosc_bo_umo_b, decimal wartosc_wrt_b, decimal wartosc_umo_b, decimal wartosc_amo_b, string osoba, string miejsce, string klucz, Int64 cennik_id, decimal cena, decimal kaucja, bool czy_doba, string usr_ins, DateTime data_ins)
        {
            _karta_id = karta_id;
            _rodzaj_id = rodzaj_id;
            // Rodzaj_poz_id goes through its property because it has no named field. The same
            // holds for Klucz, Cennik_id, Cena, Kaucja and Czy_doba further down.
            Rodzaj_poz_id = rodzaj_poz_id;
            _towar_id = towar_id;
            _wlasnosc_id = wlasnosc_id;
            _przyjecie_id = przyjecie_id;
            _przeznaczenie_id = przeznaczenie_id;
            _koszt_id = koszt_id;
            _dokzak_id = dokzak_id;
            _mtwkls_gus_id = mtwkls_gus_id;
            _maska = maska;
            _numer = numer;
            _kontrahent_id = kontrahent_id;
            _likwidacja_id = likwidacja_id;
            _status_id = status_id;
            _miejsce_id = miejsce_id;
            _osoba_id = osoba_id;
            _czy_amo_raz = czy_amo_raz;
            _ilosc = ilosc;
            _czy_inne_amo = czy_inne_amo;
            _okres_amo = okres_amo;
            _wspolczynnik = wspolczynnik;
            _okres_id_bo = okres_id_bo;
            _rodzaj_amo_id = rodzaj_amo_id;
            _okres_amo_b = okres_amo_b;
            _wspolczynnik_b = wspolczynnik_b;
            _okres_id_bo_b = okres_id_bo_b;
            _rodzaj_amo_id_b = rodzaj_amo_id_b;
            _stawka_b = stawka_b;
            _data_amo = data_amo;
            _kolor = kolor;
            _czy_nowy = czy_nowy;
            _czy_czynny = czy_czynny;
            _czy_liczebny = czy_liczebny;
            _symbol = symbol;
            _nazwa = nazwa;
            _rodzaj = rodzaj;
            _gus = gus;
            _data_zak = data_zak;
            _data_ewid = data_ewid;
            _stawka = stawka;
            _wartosc_p = wartosc_p;
            _wartosc_k = wartosc_k;
            _data_prod = data_prod;
            _dokument = dokument;
            _towar = towar;
            _dostawca = dostawca;
            _wlasnosc = wlasnosc;
            _przyjecie = przyjecie;
            _przeznaczenie = przeznaczenie;
            _koszt = koszt;
            _likwidacja = likwidacja;
            _likwidacja_data = likwidacja_data;
            _likwidacja_usr = likwidacja_usr;
            _opis = opis;
            _rodzaj_amo = rodzaj_amo;
            _okres_bo_amo = okres_bo_amo;
            _wartosc_bo_pocz = wartosc_bo_pocz;
            _wartosc_bo_umo = wartosc_bo_umo;
            _wartosc_wrt = wartosc_wrt;
            _wartosc_umo = wartosc_umo;
            _wartosc_amo = wartosc_amo;
            _rodzaj_amo_b = rodzaj_amo_b;
            _okres_bo_amo_b = okres_bo_amo_b;
            _wartosc_bo_pocz_b = wartosc_bo_pocz_b;
            _wartosc_bo_umo_b = wartosc_bo_umo_b;
            _wartosc_wrt_b = wartosc_wrt_b;
            _wartosc_umo_b = wartosc_umo_b;
            _wartosc_amo_b = wartosc_amo_b;
            _osoba = osoba;
            _miejsce = miejsce;
            // In the argument list cena comes before kaucja, the reverse of the order in which
            // Kaucja and Cena are declared as properties. Keep this in mind when calling the
            // constructor positionally.
            Klucz = klucz;
            Cennik_id = cennik_id;
            Cena = cena;
            Kaucja = kaucja;
            Czy_doba = czy_doba;
            Jm = Jm;
            _usr_ins = usr_ins;
            _data_ins = data_ins;
        }

        /// <summary>
        /// Copies every field and auto-property from karta into a new instance. All of them are
        /// value types or strings, and strings cannot be changed in place, so edits to the copy
        /// never show up in the source. Passing null throws NullReferenceException on the first
        /// read.
        /// </summary>
        public MtwKarta(MtwKarta karta)
        {
            this._karta_id = karta._karta_id;
            this._rodzaj_id = karta._rodzaj_id;
            this.Rodzaj_poz_id = karta.Rodzaj_poz_id;
            this._towar_id = karta._towar_id;
            this._wlasnosc_id = karta._wlasnosc_id;
            this._przyjecie_id = karta._przyjecie_id;
            this._przeznaczenie_id = karta._przeznaczenie_id;
            this._koszt_id = karta._koszt_id;
            this._dokzak_id = karta._dokzak_id;
            this._mtwkls_gus_id = karta._mtwkls_gus_id;
            this._maska = karta._maska;
            this._numer = karta._numer;
            this._kontrahent_id = karta._kontrahent_id;
            this._likwidacja_id = karta._likwidacja_id;
            this._status_id = karta._status_id;
            this._miejsce_id = karta._miejsce_id;
            this._osoba_id = karta._osoba_id;
            this._czy_amo_raz = karta._czy_amo_raz;
            this._ilosc = karta._ilosc;
            this._czy_inne_amo = karta._czy_inne_amo;
            this._okres_amo = karta._okres_amo;
            this._wspolczynnik = karta._wspolczynnik;
            this._okres_id_bo = karta._okres_id_bo;
            this._rodzaj_amo_id = karta._rodzaj_amo_id;
            this._okres_amo_b = karta._okres_amo_b;
            this._wspolczynnik_b = karta._wspolczynnik_b;
            this._okres_id_bo_b = karta._okres_id_bo_b;
            this._rodzaj_amo_id_b = karta._rodzaj_amo_id_b;
            this._stawka_b = karta._stawka_b;
            this._data_amo = karta._data_amo;
            this._kolor = karta._kolor;
            this._czy_nowy = karta._czy_nowy;
            this._czy_czynny = karta._czy_czynny;
            this._czy_liczebny = karta._czy_liczebny;
            this._symbol = karta._symbol;
            this._nazwa = karta._nazwa;
            this._rodzaj = karta._rodzaj;
            this._gus = karta._gus;
            this._data_zak = karta._data_zak;
            this._data_ewid = karta._data_ewid;
            this._stawka = karta._stawka;
            this._wartosc_p = karta._wartosc_p;
            this._wartosc_k = karta._wartosc_k;
            this._data_prod = karta._data_prod;
            this._dokument = karta._dokument;
            this._towar = karta._towar;
            this._dostawca = karta._dostawca;
            this._wlasnosc = karta._wlasnosc;
            this._przyjecie = karta._przyjecie;
            this._przeznaczenie = karta._przeznaczenie;
            this._koszt = karta._koszt;
            this._likwidacja = karta._likwidacja;
            this._likwidacja_data = karta._likwidacja_data;
            this._likwidacja_usr = karta._likwidacja_usr;
            this._opis = karta._opis;
            this._rodzaj_amo = karta._rodzaj_amo;
            this._okres_bo_amo = karta._okres_bo_amo;
            this._wartosc_bo_pocz = karta._wartosc_bo_pocz;
            this._wartosc_bo_umo = karta._wartosc_bo_umo;
            this._wartosc_wrt = karta._wartosc_wrt;
            this._wartosc_umo = karta._wartosc_umo;
            this._wartosc_amo = karta._wartosc_amo;
            this._rodzaj_amo_b = karta._rodzaj_amo_b;
            this._okres_bo_amo_b = karta._okres_bo_amo_b;
            this._wartosc_bo_pocz_b = karta._wartosc_bo_pocz_b;
            this._wartosc_bo_umo_b = karta._wartosc_bo_umo_b;
            this._wartosc_wrt_b = karta._wartosc_wrt_b;
            this._wartosc_umo_b = karta._wartosc_umo_b;
            this._wartosc_amo_b = karta._wartosc_amo_b;
            this._osoba = karta._osoba;
            this._miejsce = karta._miejsce;
            this.Klucz = karta.Klucz;
            this.Cennik_id = karta.Cennik_id;
            this.Cena = karta.Cena;
            this.Kaucja = karta.Kaucja;
            this.Czy_doba = karta.Czy_doba;
            this.Jm = karta.Jm;
            this._usr_ins = karta._usr_ins;
            this._data_ins = karta._data_ins;
        }

        #endregion

        #region Metody

        /// <summary>
        /// Reads every remaining row of the reader's current result set into a new list, one
        /// MtwKarta per row, in reader order. Columns are found by exact, case-sensitive name. The
        /// result set may hold any subset of the known columns, in any order, and extra columns are
        /// ignored. An empty result set yields an empty list, never null. The reader is neither
        /// closed nor advanced to a next result set, so the caller keeps ownership of it.
        /// </summary>
        public static List<MtwKarta> Parse(IDataReader reader)
        {
            List<MtwKarta> lista = new List<MtwKarta>();

            // Each *_ord variable holds the ordinal of its column, or -1 when the result set has
            // no column of that name. The value -1 is the flag that every per-row read below
            // checks before touching the reader.
            int karta_id_ord = -1;
            int rodzaj_id_ord = -1;
            int rodzaj_poz_id_ord = -1;
            int towar_id_ord = -1;
            int wlasnosc_id_ord = -1;
            int przyjecie_id_ord = -1;
            int przeznaczenie_id_ord = -1;
            int koszt_id_ord = -1;
            int dokzak_id_ord = -1;
            int mtwkls_gus_id_ord = -1;
            int maska_ord = -1;
            int numer_ord = -1;
            int kontrahent_id_ord = -1;
            int likwidacja_id_ord = -1;
            int status_id_ord = -1;
            int miejsce_id_ord = -1;
            int osoba_id_ord = -1;
            int czy_amo_raz_ord = -1;
            int ilosc_ord = -1;
            int czy_inne_amo_ord = -1;
            int okres_amo_ord = -1;
            int wspolczynnik_ord = -1;
            int okres_id_bo_ord = -1;
            int rodzaj_amo_id_ord = -1;
            int okres_amo_b_ord = -1;
            int wspolczynnik_b_ord = -1;
            int okres_id_bo_b_ord = -1;
            int rodzaj_amo_id_b_ord = -1;
            int stawka_b_ord = -1;
            int data_amo_ord = -1;
            int kolor_ord = -1;
            int czy_nowy_ord = -1;
            int czy_czynny_ord = -1;
            int czy_liczebny_ord = -1;
            int symbol_ord = -1;
            int nazwa_ord = -1;
            int rodzaj_ord = -1;
            int gus_ord = -1;
            int data_zak_ord = -1;
            int data_ewid_ord = -1;
            int stawka_ord = -1;
            int wartosc_p_ord = -1;
            int wartosc_k_ord = -1;
            int data_prod_ord = -1;
            int dokument_ord = -1;
            int towar_ord = -1;
            int dostawca_ord = -1;
            int wlasnosc_ord = -1;
            int przyjecie_ord = -1;
            int przeznaczenie_ord = -1;
            int koszt_ord = -1;
            int likwidacja_ord = -1;
            int likwidacja_data_ord = -1;
            int likwidacja_usr_ord = -1;
            int opis_ord = -1;
            int rodzaj_amo_ord = -1;
            int okres_bo_amo_ord = -1;
            int wartosc_bo_pocz_ord = -1;
            int wartosc_bo_umo_ord = -1;
            int wartosc_wrt_ord = -1;
            int wartosc_umo_ord = -1;
            int wartosc_amo_ord = -1;
            int rodzaj_amo_b_ord = -1;
            int okres_bo_amo_b_ord = -1;
            int wartosc_bo_pocz_b_ord = -1;
            int wartosc_bo_umo_b_ord = -1;
            int wartosc_wrt_b_ord = -1;
            int wartosc_umo_b_ord = -1;
            int wartosc_amo_b_ord = -1;
            int osoba_ord = -1;
            int miejsce_ord = -1;
            int klucz_ord = -1;
            int cennik_id_ord = -1;
            int cena_ord = -1;
            int kaucja_ord = -1;
            int czy_doba_ord = -1;
            int jm_ord = -1;
            int usr_ins_ord = -1;
            int data_ins_ord = -1;

            // GetSchemaTable describes the columns once, up front, so the name lookup costs one
            // pass per call rather than one per row. In each schema row, item 0 is read as the
            // column name and item 1 as its ordinal.
            foreach (DataRow schema in reader.GetSchemaTable().Rows)
            {
                string schemaName = schema[0].ToString();

                // Matching is exact. A column named Karta_ID, or karta_id with a trailing space,
                // falls through every case and keeps -1. If two columns share one of these names,
                // the later ordinal overwrites the earlier one, so the right-most column wins.
                switch (schemaName)
                {
                    case "karta_id":
                        // The (int) cast unboxes the ordinal, which the schema table stores as an
                        // Int32. The same cast repeats in every case below.
                        karta_id_ord = (int)schema[1];
                        break;
                    case "rodzaj_id":
                        rodzaj_id_ord = (int)schema[1];
                        break;
                    case "rodzaj_poz_id":
                        rodzaj_poz_id_ord = (int)schema[1];
                        break;
                    case "towar_id":
                        towar_id_ord = (int)schema[1];
                        break;
                    case "wlasnosc_id":
                        wlasnosc_id_ord = (int)schema[1];
                        break;
                    case "przyjecie_id":
                        przyjecie_id_ord = (int)schema[1];
                        break;
                    case "przeznaczenie_id":
                        przeznaczenie_id_ord = (int)schema[1];
                        break;
                    case "koszt_id":
                        koszt_id_ord = (int)schema[1];
                        break;
                    case "dokzak_id":
                        dokzak_id_ord = (int)schema[1];
                        break;
                    case "mtwkls_gus_id":
                        mtwkls_gus_id_ord = (int)schema[1];
                        break;
                    case "maska":
                        maska_ord = (int)schema[1];
                        break;
                    case "numer":
                        numer_ord = (int)schema[1];
                        break;
                    case "kontrahent_id":
                        kontrahent_id_ord = (int)schema[1];
                        break;
                    case "likwidacja_id":
                        likwidacja_id_ord = (int)schema[1];
                        break;
                    case "status_id":
                        status_id_ord = (int)schema[1];
                        break;
                    case "miejsce_id":
                        miejsce_id_ord = (int)schema[1];
                        break;
                    case "osoba_id":
                        osoba_id_ord = (int)schema[1];
                        break;
                    case "czy_amo_raz":
                        czy_amo_raz_ord = (int)schema[1];
                        break;
                    case "ilosc":
                        ilosc_ord = (int)schema[1];
                        break;
                    case "czy_inne_amo":
                        czy_inne_amo_ord = (int)schema[1];
                        break;
                    case "okres_amo":
                        okres_amo_ord = (int)schema[1];
                        break;
                    case "wspolczynnik":
                        wspolczynnik_ord = (int)schema[1];
                        break;
                    case "okres_id_bo":
                        okres_id_bo_ord = (int)schema[1];
                        break;
                    case "rodzaj_amo_id":
                        rodzaj_amo_id_ord = (int)schema[1];
                        break;
                    case "okres_amo_b":
                        okres_amo_b_ord = (int)schema[1];
                        break;
                    case "wspolczynnik_b":
                        wspolczynnik_b_ord = (int)schema[1];
                        break;
                    case "okres_id_bo_b":
                        okres_id_bo_b_ord = (int)schema[1];
                        break;
                    case "rodzaj_amo_id_b":
                        rodzaj_amo_id_b_ord = (int)schema[1];
                        break;
                    case "stawka_b":
                        stawka_b_ord = (int)schema[1];
                        break;
                    case "data_amo":
                        data_amo_ord = (int)schema[1];
                        break;
                    case "kolor":
                        kolor_ord = (int)schema[1];
                        break;
                    case "czy_nowy":
                        czy_nowy_ord = (int)schema[1];
                        break;
                    case "czy_czynny":
                        czy_czynny_ord = (int)schema[1];
                        break;
                    case "czy_liczebny":
                        czy_liczebny_ord = (int)schema[1];
                        break;
                    case "symbol":
                        symbol_ord = (int)schema[1];
                        break;
                    case "nazwa":
                        nazwa_ord = (int)schema[1];
                        break;
                    case "rodzaj":
                        rodzaj_ord = (int)schema[1];
                        break;
                    case "gus":
                        gus_ord = (int)schema[1];
                        break;
                    case "data_zak":
                        data_zak_ord = (int)schema[1];
                        break;
                    case "data_ewid":
                        data_ewid_ord = (int)schema[1];
                        break;
                    case "stawka":
                        stawka_ord = (int)schema[1];
                        break;
                    case "wartosc_p":
                        wartosc_p_ord = (int)schema[1];
                        break;
                    case "wartosc_k":
                        wartosc_k_ord = (int)schema[1];
                        break;
                    case "data_prod":
                        data_prod_ord = (int)schema[1];
                        break;
                    case "dokument":
                        dokument_ord = (int)schema[1];
                        break;
                    case "towar":
                        towar_ord = (int)schema[1];
                        break;
                    case "dostawca":
                        dostawca_ord = (int)schema[1];
                        break;
                    case "wlasnosc":
                        wlasnosc_ord = (int)schema[1];
                        break;
                    case "przyjecie":
                        przyjecie_ord = (int)schema[1];
                        break;
                    case "przeznaczenie":
                        przeznaczenie_ord = (int)schema[1];
                        break;
                    case "koszt":
                        koszt_ord = (int)schema[1];
                        break;
                    case "likwidacja":
                        likwidacja_ord = (int)schema[1];
                        break;
                    case "likwidacja_data":
                        likwidacja_data_ord = (int)schema[1];
                        break;
                    case "likwidacja_usr":
                        likwidacja_usr_ord = (int)schema[1];
                        break;
                    case "opis":
                        opis_ord = (int)schema[1];
                        break;
                    case "rodzaj_amo":
                        rodzaj_amo_ord = (int)schema[1];
                        break;
                    case "okres_bo_amo":
                        okres_bo_amo_ord = (int)schema[1];
                        break;
                    case "wartosc_bo_pocz":
                        wartosc_bo_pocz_ord = (int)schema[1];
                        break;
                    case "wartosc_bo_umo":
                        wartosc_bo_umo_ord = (int)schema[1];
                        break;
                    case "wartosc_wrt":
                        wartosc_wrt_ord = (int)schema[1];
                        break;
                    case "wartosc_umo":
                        wartosc_umo_ord = (int)schema[1];
                        break;
                    case "wartosc_amo":
                        wartosc_amo_ord = (int)schema[1];
                        break;
                    case "rodzaj_amo_b":
                        rodzaj_amo_b_ord = (int)schema[1];
                        break;
                    case "okres_bo_amo_b":
                        okres_bo_amo_b_ord = (int)schema[1];
                        break;
                    case "wartosc_bo_pocz_b":
                        wartosc_bo_pocz_b_ord = (int)schema[1];
                        break;
                    case "wartosc_bo_umo_b":
                        wartosc_bo_umo_b_ord = (int)schema[1];
                        break;
                    case "wartosc_wrt_b":
                        wartosc_wrt_b_ord = (int)schema[1];
                        break;
                    case "wartosc_umo_b":
                        wartosc_umo_b_ord = (int)schema[1];
                        break;
                    case "wartosc_amo_b":
                        wartosc_amo_b_ord = (int)schema[1];
                        break;
                    case "osoba":
                        osoba_ord = (int)schema[1];
                        break;
                    case "miejsce":
                        miejsce_ord = (int)schema[1];
                        break;
                    case "klucz":
                        klucz_ord = (int)schema[1];
                        break;
                    case "cennik_id":
                        cennik_id_ord = (int)schema[1];
                        break;
                    case "cena":
                        cena_ord = (int)schema[1];
                        break;
                    case "kaucja":
                        kaucja_ord = (int)schema[1];
                        break;
                    case "czy_doba":
                        czy_doba_ord = (int)schema[1];
                        break;
                    case "jm":
                        jm_ord = (int)schema[1];
                        break;
                    case "usr_ins":
                        usr_ins_ord = (int)schema[1];
                        break;
                    case "data_ins":
                        data_ins_ord = (int)schema[1];
                        break;
                }

            }

            // Each Read advances one row and the new object is appended, so the list keeps the row
            // order of the query. A failed cast on any row throws out of Parse, and the rows
            // already read are lost with the local list.
            while (reader.Read())
            {

                // A fresh object is created per row, and every field is then assigned explicitly.
                // The defaults chosen by the conditionals below mirror the field initializers, so
                // a missing column ends up with the same value a new object would have.
                MtwKarta karta = new MtwKarta();

                // Each read checks two things in order: that the column exists (ordinal of 0 or
                // more) and that its value is not NULL. Only then is the value unboxed. The &&
                // short-circuits, so IsDBNull is never called with -1. The cast is an unboxing
                // conversion, so this column must come back as bigint. An int column would throw
                // InvalidCastException even though its value would fit.
                karta._karta_id = ((karta_id_ord >= 0) && (!reader.IsDBNull(karta_id_ord)) ? (Int64)reader[karta_id_ord] : 0);
                karta._rodzaj_id = ((rodzaj_id_ord >= 0) && (!reader.IsDBNull(rodzaj_id_ord)) ? (Int64)reader[rodzaj_id_ord] : 0);
                karta.Rodzaj_poz_id = ((rodzaj_poz_id_ord >= 0) && (!reader.IsDBNull(rodzaj_poz_id_ord)) ? (Int64)reader[rodzaj_poz_id_ord] : 0);
                karta._towar_id = ((towar_id_ord >= 0) && (!reader.IsDBNull(towar_id_ord)) ? (Int64)reader[towar_id_ord] : 0);
                karta._wlasnosc_id = ((wlasnosc_id_ord >= 0) && (!reader.IsDBNull(wlasnosc_id_ord)) ? (Int64)reader[wlasnosc_id_ord] : 0);
                karta._przyjecie_id = ((przyjecie_id_ord >= 0) && (!reader.IsDBNull(przyjecie_id_ord)) ? (Int64)reader[przyjecie_id_ord] : 0);
                karta._przeznaczenie_id = ((przeznaczenie_id_ord >= 0) && (!reader.IsDBNull(przeznaczenie_id_ord)) ? (Int64)reader[przeznaczenie_id_ord] : 0);
                karta._koszt_id = ((koszt_id_ord >= 0) && (!reader.IsDBNull(koszt_id_ord)) ? (Int64)reader[koszt_id_ord] : 0);
                karta._dokzak_id = ((dokzak_id_ord >= 0) && (!reader.IsDBNull(dokzak_id_ord)) ? (Int64)reader[dokzak_id_ord] : 0);
                karta._mtwkls_gus_id = ((mtwkls_gus_id_ord >= 0) && (!reader.IsDBNull(mtwkls_gus_id_ord)) ? (Int64)reader[mtwkls_gus_id_ord] : 0);
                // String columns fall back to an empty string rather than null, so these
                // properties can be used without null checks. The column must be a character type
                // for the (string) cast to succeed.
                karta._maska = ((maska_ord >= 0) && (!reader.IsDBNull(maska_ord)) ? (string)reader[maska_ord] : "");
                // _numer is unboxed as int, so this column has to be a SQL int, unlike the id
                // columns around it, which must be bigint.
                karta._numer = ((numer_ord >= 0) && (!reader.IsDBNull(numer_ord)) ? (int)reader[numer_ord] : 0);
                karta._kontrahent_id = ((kontrahent_id_ord >= 0) && (!reader.IsDBNull(kontrahent_id_ord)) ? (Int64)reader[kontrahent_id_ord] : 0);
                karta._likwidacja_id = ((likwidacja_id_ord >= 0) && (!reader.IsDBNull(likwidacja_id_ord)) ? (Int64)reader[likwidacja_id_ord] : 0);
                karta._status_id = ((status_id_ord >= 0) && (!reader.IsDBNull(status_id_ord)) ? (Int64)reader[status_id_ord] : 0);
                karta._miejsce_id = ((miejsce_id_ord >= 0) && (!reader.IsDBNull(miejsce_id_ord)) ? (Int64)reader[miejsce_id_ord] : 0);
                karta._osoba_id = ((osoba_id_ord >= 0) && (!reader.IsDBNull(osoba_id_ord)) ? (Int64)reader[osoba_id_ord] : 0);
                // Flag columns are unboxed as bool, which a SQL bit column provides. NULL or a
                // missing column gives false.
                karta._czy_amo_raz = ((czy_amo_raz_ord >= 0) && (!reader.IsDBNull(czy_amo_raz_ord)) ? (bool)reader[czy_amo_raz_ord] : false);
                // Int16 columns such as ilosc, okres_amo and rodzaj_amo_id must come back as SQL
                // smallint. NULL or a missing column gives 0.
                karta._ilosc = ((ilosc_ord >= 0) && (!reader.IsDBNull(ilosc_ord)) ? (Int16)reader[ilosc_ord] : (Int16)0);
                karta._czy_inne_amo = ((czy_inne_amo_ord >= 0) && (!reader.IsDBNull(czy_inne_amo_ord)) ? (bool)reader[czy_inne_amo_ord] : false);
                karta._okres_amo = ((okres_amo_ord >= 0) && (!reader.IsDBNull(okres_amo_ord)) ? (Int16)reader[okres_amo_ord] : (Int16)0);
                // Decimal columns must arrive as a SQL type that maps to decimal, such as decimal,
                // numeric or money. NULL or a missing column gives 0.
                karta._wspolczynnik = ((wspolczynnik_ord >= 0) && (!reader.IsDBNull(wspolczynnik_ord)) ? (decimal)reader[wspolczynnik_ord] : 0);
                karta._okres_id_bo = ((okres_id_bo_ord >= 0) && (!reader.IsDBNull(okres_id_bo_ord)) ? (Int64)reader[okres_id_bo_ord] : 0);
                karta._rodzaj_amo_id = ((rodzaj_amo_id_ord >= 0) && (!reader.IsDBNull(rodzaj_amo_id_ord)) ? (Int16)reader[rodzaj_amo_id_ord] : (Int16)0);
                karta._okres_amo_b = ((okres_amo_b_ord >= 0) && (!reader.IsDBNull(okres_amo_b_ord)) ? (Int16)reader[okres_amo_b_ord] : (Int16)0);
                karta._wspolczynnik_b = ((wspolczynnik_b_ord >= 0) && (!reader.IsDBNull(wspolczynnik_b_ord)) ? (decimal)reader[wspolczynnik_b_ord] : 0);
                karta._okres_id_bo_b = ((okres_id_bo_b_ord >= 0) && (!reader.IsDBNull(okres_id_bo_b_ord)) ? (Int64)reader[okres_id_bo_b_ord] : 0);
                karta._rodzaj_amo_id_b = ((rodzaj_amo_id_b_ord >= 0) && (!reader.IsDBNull(rodzaj_amo_id_b_ord)) ? (Int16)reader[rodzaj_amo_id_b_ord] : (Int16)0);
                karta._stawka_b = ((stawka_b_ord >= 0) && (!reader.IsDBNull(stawka_b_ord)) ? (decimal)reader[stawka_b_ord] : 0);
                // Date columns must arrive as a SQL type that maps to DateTime, such as datetime
                // or date. NULL or a missing column gives DateTime.MinValue.
                karta._data_amo = ((data_amo_ord >= 0) && (!reader.IsDBNull(data_amo_ord)) ? (DateTime)reader[data_amo_ord] : DateTime.MinValue);
                karta._kolor = ((kolor_ord >= 0) && (!reader.IsDBNull(kolor_ord)) ? (string)reader[kolor_ord] : "");
                karta._czy_nowy = ((czy_nowy_ord >= 0) && (!reader.IsDBNull(czy_nowy_ord)) ? (bool)reader[czy_nowy_ord] : false);
                karta._czy_czynny = ((czy_czynny_ord >= 0) && (!reader.IsDBNull(czy_czynny_ord)) ? (bool)reader[czy_czynny_ord] : false);
                // When czy_liczebny is absent or NULL, the flag is derived from the quantity read
                // above. An _ilosc of 5 gives true, while 1, 0, or a missing ilosc gives false.
                // This relies on _ilosc being assigned first, so the ilosc read must stay above
                // this line.
                karta._czy_liczebny = ((czy_liczebny_ord >= 0) && (!reader.IsDBNull(czy_liczebny_ord)) ? (bool)reader[czy_liczebny_ord] : karta._ilosc > 1);
                karta._symbol = ((symbol_ord >= 0) && (!reader.IsDBNull(symbol_ord)) ? (string)reader[symbol_ord] : "");
                karta._nazwa = ((nazwa_ord >= 0) && (!reader.IsDBNull(nazwa_ord)) ? (string)reader[nazwa_ord] : "");
                karta._rodzaj = ((rodzaj_ord >= 0) && (!reader.IsDBNull(rodzaj_ord)) ? (string)reader[rodzaj_ord] : "");
                karta._gus = ((gus_ord >= 0) && (!reader.IsDBNull(gus_ord)) ? (string)reader[gus_ord] : "");
                karta._data_zak = ((data_zak_ord >= 0) && (!reader.IsDBNull(data_zak_ord)) ? (DateTime)reader[data_zak_ord] : DateTime.MinValue);
                karta._data_ewid = ((data_ewid_ord >= 0) && (!reader.IsDBNull(data_ewid_ord)) ? (DateTime)reader[data_ewid_ord] : DateTime.MinValue);
                karta._stawka = ((stawka_ord >= 0) && (!reader.IsDBNull(stawka_ord)) ? (decimal)reader[stawka_ord] : 0);
                karta._wartosc_p = ((wartosc_p_ord >= 0) && (!reader.IsDBNull(wartosc_p_ord)) ? (decimal)reader[wartosc_p_ord] : 0);
                karta._wartosc_k = ((wartosc_k_ord >= 0) && (!reader.IsDBNull(wartosc_k_ord)) ? (decimal)reader[wartosc_k_ord] : 0);
                karta._data_prod = ((data_prod_ord >= 0) && (!reader.IsDBNull(data_prod_ord)) ? (DateTime)reader[data_prod_ord] : DateTime.MinValue);
                karta._dokument = ((dokument_ord >= 0) && (!reader.IsDBNull(dokument_ord)) ? (string)reader[dokument_ord] : "");
                karta._towar = ((towar_ord >= 0) && (!reader.IsDBNull(towar_ord)) ? (string)reader[towar_ord] : "");
                karta._dostawca = ((dostawca_ord >= 0) && (!reader.IsDBNull(dostawca_ord)) ? (string)reader[dostawca_ord] : "");
                karta._wlasnosc = ((wlasnosc_ord >= 0) && (!reader.IsDBNull(wlasnosc_ord)) ? (string)reader[wlasnosc_ord] : "");
                karta._przyjecie = ((przyjecie_ord >= 0) && (!reader.IsDBNull(przyjecie_ord)) ? (string)reader[przyjecie_ord] : "");
                karta._przeznaczenie = ((przeznaczenie_ord >= 0) && (!reader.IsDBNull(przeznaczenie_ord)) ? (string)reader[przeznaczenie_ord] : "");
                karta._koszt = ((koszt_ord >= 0) && (!reader.IsDBNull(koszt_ord)) ? (string)reader[koszt_ord] : "");
                karta._likwidacja = ((likwidacja_ord >= 0) && (!reader.IsDBNull(likwidacja_ord)) ? (string)reader[likwidacja_ord] : "");
                karta._likwidacja_data = ((likwidacja_data_ord >= 0) && (!reader.IsDBNull(likwidacja_data_ord)) ? (DateTime)reader[likwidacja_data_ord] : DateTime.MinValue);
                karta._likwidacja_usr = ((likwidacja_usr_ord >= 0) && (!reader.IsDBNull(likwidacja_usr_ord)) ? (string)reader[likwidacja_usr_ord] : "");
                karta._opis = ((opis_ord >= 0) && (!reader.IsDBNull(opis_ord)) ? (string)reader[opis_ord] : "");
                karta._rodzaj_amo = ((rodzaj_amo_ord >= 0) && (!reader.IsDBNull(rodzaj_amo_ord)) ? (string)reader[rodzaj_amo_ord] : "");
                karta._okres_bo_amo = ((okres_bo_amo_ord >= 0) && (!reader.IsDBNull(okres_bo_amo_ord)) ? (string)reader[okres_bo_amo_ord] : "");
                karta._wartosc_bo_pocz = ((wartosc_bo_pocz_ord >= 0) && (!reader.IsDBNull(wartosc_bo_pocz_ord)) ? (decimal)reader[wartosc_bo_pocz_ord] : 0);
                karta._wartosc_bo_umo = ((wartosc_bo_umo_ord >= 0) && (!reader.IsDBNull(wartosc_bo_umo_ord)) ? (decimal)reader[wartosc_bo_umo_ord] : 0);
                karta._wartosc_wrt = ((wartosc_wrt_ord >= 0) && (!reader.IsDBNull(wartosc_wrt_ord)) ? (decimal)reader[wartosc_wrt_ord] : 0);
                karta._wartosc_umo = ((wartosc_umo_ord >= 0) && (!reader.IsDBNull(wartosc_umo_ord)) ? (decimal)reader[wartosc_umo_ord] : 0);
                karta._wartosc_amo = ((wartosc_amo_ord >= 0) && (!reader.IsDBNull(wartosc_amo_ord)) ? (decimal)reader[wartosc_amo_ord] : 0);
                karta._rodzaj_amo_b = ((rodzaj_amo_b_ord >= 0) && (!reader.IsDBNull(rodzaj_amo_b_ord)) ? (string)reader[rodzaj_amo_b_ord] : "");
                karta._okres_bo_amo_b = ((okres_bo_amo_b_ord >= 0) && (!reader.IsDBNull(okres_bo_amo_b_ord)) ? (string)reader[okres_bo_amo_b_ord] : "");
                karta._wartosc_bo_pocz_b = ((wartosc_bo_pocz_b_ord >= 0) && (!reader.IsDBNull(wartosc_bo_pocz_b_ord)) ? (decimal)reader[wartosc_bo_pocz_b_ord] : 0);
                karta._wartosc_bo_umo_b = ((wartosc_bo_umo_b_ord >= 0) && (!reader.IsDBNull(wartosc_bo_umo_b_ord)) ? (decimal)reader[wartosc_bo_umo_b_ord] : 0);
                karta._wartosc_wrt_b = ((wartosc_wrt_b_ord >= 0) && (!reader.IsDBNull(wartosc_wrt_b_ord)) ? (decimal)reader[wartosc_wrt_b_ord] : 0);
                karta._wartosc_umo_b = ((wartosc_umo_b_ord >= 0) && (!reader.IsDBNull(wartosc_umo_b_ord)) ? (decimal)reader[wartosc_umo_b_ord] : 0);
                karta._wartosc_amo_b = ((wartosc_amo_b_ord >= 0) && (!reader.IsDBNull(wartosc_amo_b_ord)) ? (decimal)reader[wartosc_amo_b_ord] : 0);
                karta._osoba = ((osoba_ord >= 0) && (!reader.IsDBNull(osoba_ord)) ? (string)reader[osoba_ord] : "");
                karta._miejsce = ((miejsce_ord >= 0) && (!reader.IsDBNull(miejsce_ord)) ? (string)reader[miejsce_ord] : "");
                // The auto-properties are assigned through their setters. Klucz and Jm get an
                // empty string here, unlike the null they hold after the two-argument constructor.
                karta.Klucz = ((klucz_ord >= 0) && (!reader.IsDBNull(klucz_ord)) ? (string)reader[klucz_ord] : "");
                karta.Cennik_id = ((cennik_id_ord >= 0) && (!reader.IsDBNull(cennik_id_ord)) ? (Int64)reader[cennik_id_ord] : 0);
                karta.Cena = ((cena_ord >= 0) && (!reader.IsDBNull(cena_ord)) ? (decimal)reader[cena_ord] : 0);
                karta.Kaucja = ((kaucja_ord >= 0) && (!reader.IsDBNull(kaucja_ord)) ? (decimal)reader[kaucja_ord] : 0);
                karta.Czy_doba = ((czy_doba_ord >= 0) && (!reader.IsDBNull(czy_doba_ord)) ? (bool)reader[czy_doba_ord] : false);
                karta.Jm = ((jm_ord >= 0) && (!reader.IsDBNull(jm_ord)) ? (string)reader[jm_ord] : "");
                karta._usr_ins = ((usr_ins_ord >= 0) && (!reader.IsDBNull(usr_ins_ord)) ? (string)reader[usr_ins_ord] : "");
                karta._data_ins = ((data_ins_ord >= 0) && (!reader.IsDBNull(data_ins_ord)) ? (DateTime)reader[data_ins_ord] : DateTime.MinValue);

                lista.Add(karta);

            }

            return lista;
        }

        #region Operowanie na konfiguracji

        /// <summary>
        /// Calls pMtwKarta_add with every value as a named parameter, then copies karta_id, blad
        /// and info back to the caller. The ref values are written only after the procedure has run
        /// and the reader is closed. If ExecuteReader throws, they keep whatever the caller put in
        /// them. Problems the procedure reports without raising an error reach the caller only
        /// through blad and info, so callers must inspect them after each call.
        /// </summary>
        static public void pMtwKarta_add(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 karta_id, Int64 okres_id, bool czy_liczebny, Int32 ilosc, Int64 rodzaj_id, Int64 rodzaj_poz_id, Int64 towar_id, string nazwa, string opis, Int64 mtwkls_gus_id, bool czy_amo_raz, bool czy_inne_amo, Int16 rodzaj_amo, decimal stawka, decimal wspolczynnik, Int16 okres_amo, Int64 okres_id_bo, decimal wartosc_pocz, decimal wartosc_umo, Int16 rodzaj_amo_b, decimal stawka_b, decimal wspolczynnik_b, Int16 okres_amo_b, Int64 okres_id_bo_b, decimal wartosc_pocz_b, decimal wartosc_umo_b, DateTime? data_prod, DateTime? data_zakup, DateTime? data_ewid, Int64 wlasnosc_id, Int64 przyjecie_id, Int64 przeznaczenie_id, Int64 koszt_id, Int64 miejsce_id, Int64 osoba_id, Int64 dokzak_id, string dokument, Int64 kontrahent_id, string konto, string klucz, string nr_seryjny, string usr_ins, SytaVo.SQL.Typy.dMtwKartaKls MtwKartaKls, ref Int16 blad, ref string info)
        {
            // The command is created on the caller's connection and disposed at the end of the
            // block. The connection itself is neither opened nor closed here.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pMtwKarta_add";
                // The command joins the caller's transaction. SqlClient requires this when the
                // connection has a pending transaction, and it lets the caller commit or roll back
                // this call together with the others.
                cmd.Transaction = transakcja;

                // @karta_id is InputOutput: the caller's value is sent in, and whatever the
                // procedure leaves in it is copied back into the ref argument after execution.
                // AddWithValue infers bigint from the Int64.
                cmd.Parameters.AddWithValue("@karta_id", karta_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@okres_id", okres_id);
                cmd.Parameters.AddWithValue("@czy_liczebny", czy_liczebny);
                // ilosc is taken as Int32, so AddWithValue sends an int parameter here. The _ilosc
                // field of this class is Int16.
                cmd.Parameters.AddWithValue("@ilosc", ilosc);
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                cmd.Parameters.AddWithValue("@rodzaj_poz_id", rodzaj_poz_id);
                cmd.Parameters.AddWithValue("@towar_id", towar_id);
                // String values such as nazwa and opis are sent with a type AddWithValue infers as
                // nvarchar. A null string would leave the parameter Value null, which SqlClient
                // does not send as SQL NULL, so callers pass empty strings for absent text.
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@mtwkls_gus_id", mtwkls_gus_id);
                cmd.Parameters.AddWithValue("@czy_amo_raz", czy_amo_raz);
                cmd.Parameters.AddWithValue("@czy_inne_amo", czy_inne_amo);
                cmd.Parameters.AddWithValue("@rodzaj_amo", rodzaj_amo);
                cmd.Parameters.AddWithValue("@stawka", stawka);
                cmd.Parameters.AddWithValue("@wspolczynnik", wspolczynnik);
                cmd.Parameters.AddWithValue("@okres_amo", okres_amo);
                cmd.Parameters.AddWithValue("@okres_id_bo", okres_id_bo);
                cmd.Parameters.AddWithValue("@wartosc_pocz", wartosc_pocz);
                cmd.Parameters.AddWithValue("@wartosc_umo", wartosc_umo);
                cmd.Parameters.AddWithValue("@rodzaj_amo_b", rodzaj_amo_b);
                cmd.Parameters.AddWithValue("@stawka_b", stawka_b);
                cmd.Parameters.AddWithValue("@wspolczynnik_b", wspolczynnik_b);
                cmd.Parameters.AddWithValue("@okres_amo_b", okres_amo_b);
                cmd.Parameters.AddWithValue("@okres_id_bo_b", okres_id_bo_b);
                cmd.Parameters.AddWithValue("@wartosc_pocz_b", wartosc_pocz_b);
                cmd.Parameters.AddWithValue("@wartosc_umo_b", wartosc_umo_b);
                // Each nullable date takes one of two branches, because a parameter whose Value is
                // null is not sent at all. DBNull.Value is what SqlClient transmits as SQL NULL.
                // With a value, the boxed DateTime goes through as datetime, which cannot hold
                // year 1. A caller holding this class's DateTime.MinValue marker must therefore
                // turn it into null first. Parameters are matched by name, so the order of these
                // three need not follow the argument order.
                if (data_zakup != null)
                {
                    cmd.Parameters.AddWithValue("@data_zakup", data_zakup);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@data_zakup", System.DBNull.Value);
                }
                if (data_ewid != null)
                {
                    cmd.Parameters.AddWithValue("@data_ewid", data_ewid);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@data_ewid", System.DBNull.Value);
                }
                if (data_prod != null)
                {
                    cmd.Parameters.AddWithValue("@data_prod", data_prod);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@data_prod", System.DBNull.Value);
                }
                cmd.Parameters.AddWithValue("@wlasnosc_id", wlasnosc_id);
                cmd.Parameters.AddWithValue("@przyjecie_id", przyjecie_id);
                cmd.Parameters.AddWithValue("@przeznaczenie_id", przeznaczenie_id);
                cmd.Parameters.AddWithValue("@koszt_id", koszt_id);
                cmd.Parameters.AddWithValue("@miejsce_id", miejsce_id);
                cmd.Parameters.AddWithValue("@osoba_id", osoba_id);
                cmd.Parameters.AddWithValue("@dokzak_id", dokzak_id);
                cmd.Parameters.AddWithValue("@dokument", dokument);
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                cmd.Parameters.AddWithValue("@konto", konto);
                cmd.Parameters.AddWithValue("@klucz", klucz);
                cmd.Parameters.AddWithValue("@nr_seryjny", nr_seryjny);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                // The table-valued parameter is added only when the collection has at least one
                // row. With null or an empty collection, @MtwKartaKls is left out altogether, and
                // the procedure receives no value for it.
                if (MtwKartaKls != null && MtwKartaKls.Count > 0)
                {
                    // AddWithValue cannot infer a table type, so the type name and
                    // SqlDbType.Structured are set right after it. TypeName must name the
                    // user-defined table type on the server, dbo.dMtwKartaKls, and the
                    // collection's columns have to match that type.
                    SqlParameter par = cmd.Parameters.AddWithValue("@MtwKartaKls", MtwKartaKls);
                    par.TypeName = "dbo.dMtwKartaKls";
                    par.SqlDbType = SqlDbType.Structured;
                }
                // @blad and @info are declared with explicit types because no input value exists
                // to infer one from. A variable-length output such as @info needs a size, here
                // 250, or SqlClient rejects the parameter.
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                // ExecuteReader is used, and the reader is closed before any output is read.
                // SqlClient fills output and InputOutput parameter values only once the results
                // have been consumed and the reader closed. Read pulls at most one row of any
                // result set, and that row's data is discarded.
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // The (Int64) cast unboxes the returned value. If the procedure leaves @karta_id
                // NULL, Value is DBNull, and this line throws InvalidCastException before blad and
                // info are assigned.
                karta_id = (Int64)cmd.Parameters["@karta_id"].Value;
                // The same unboxing rule applies. The procedure has to set @blad to a non-NULL
                // smallint and @info to a non-NULL string for these assignments to succeed.
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;

            }

            return;
        }

        static public void pMtwKarta_edit(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 karta_id, Int32 ilosc, Int64 rodzaj_id, Int64 rodzaj_poz_id, Int64 towar_id, string nazwa, string opis, Int64 mtwkls_gus_id, bool czy_amo_raz, bool czy_inne_amo, Int16 rodzaj_amo, decimal stawka, decimal wspolczynnik, Int16 okres_amo, Int64 okres_id_bo, decimal wartosc_pocz, decimal wartosc_umo, Int16 rodzaj_amo_b, decimal stawka_b, decimal wspolczynnik_b, Int16 okres_amo_b, Int64 okres_id_bo_b, decimal wartosc_pocz_b, decimal wartosc_umo_b, DateTime? data_prod, DateTime? data_zakup, DateTime? data_ewid, Int64 wlasnosc_id, Int64 przyjecie_id, Int64 przeznaczenie_id, Int64 koszt_id, Int64 miejsce_id, Int64 osoba_id, Int64 dokzak_id, string dokument, Int64 kontrahent_id, string konto, string klucz, string nr_seryjny, string usr_ins, SytaVo.SQL.Typy.dMtwKartaKls MtwKartaKls, ref Int16 blad, ref string info)
        {

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pMtwKarta_edit";
                cmd.Transaction = transakcja;

                // @karta_id is a plain input here, so the caller's id is never overwritten by this
                // call.
                cmd.Parameters.AddWithValue("@karta_id", karta_id);
                cmd.Parameters.AddWithValue("@ilosc", ilosc);
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                cmd.Parameters.AddWithValue("@rodzaj_poz_id", rodzaj_poz_id);
                cmd.Parameters.AddWithValue("@towar_id", towar_id);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@mtwkls_gus_id", mtwkls_gus_id);
                cmd.Parameters.AddWithValue("@czy_amo_raz", czy_amo_raz);
                cmd.Parameters.AddWithValue("@czy_inne_amo", czy_inne_amo);
                cmd.Parameters.AddWithValue("@rodzaj_amo", rodzaj_amo);
                cmd.Parameters.AddWithValue("@stawka", stawka);
                cmd.Parameters.AddWithValue("@wspolczynnik", wspolczynnik);
                cmd.Parameters.AddWithValue("@okres_amo", okres_amo);
                cmd.Parameters.AddWithValue("@okres_id_bo", okres_id_bo);
                cmd.Parameters.AddWithValue("@wartosc_pocz", wartosc_pocz);
                cmd.Parameters.AddWithValue("@wartosc_umo", wartosc_umo);
                cmd.Parameters.AddWithValue("@rodzaj_amo_b", rodzaj_amo_b);
                cmd.Parameters.AddWithValue("@stawka_b", stawka_b);
                cmd.Parameters.AddWithValue("@wspolczynnik_b", wspolczynnik_b);
                cmd.Parameters.AddWithValue("@okres_amo_b", okres_amo_b);
                cmd.Parameters.AddWithValue("@okres_id_bo_b", okres_id_bo_b);
                cmd.Parameters.AddWithValue("@wartosc_pocz_b", wartosc_pocz_b);
                cmd.Parameters.AddWithValue("@wartosc_umo_b", wartosc_umo_b);
                // Null handling matches pMtwKarta_add: a null date becomes DBNull.Value so that
                // the procedure sees SQL NULL rather than a missing parameter.
                if (data_zakup != null)
                {
                    cmd.Parameters.AddWithValue("@data_zakup", data_zakup);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@data_zakup", System.DBNull.Value);
                }
                if (data_ewid != null)
                {
                    cmd.Parameters.AddWithValue("@data_ewid", data_ewid);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@data_ewid", System.DBNull.Value);
                }
                if (data_prod != null)
                {
                    cmd.Parameters.AddWithValue("@data_prod", data_prod);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@data_prod", System.DBNull.Value);
                }
                cmd.Parameters.AddWithValue("@wlasnosc_id", wlasnosc_id);
                cmd.Parameters.AddWithValue("@przyjecie_id", przyjecie_id);
                cmd.Parameters.AddWithValue("@przeznaczenie_id", przeznaczenie_id);
                cmd.Parameters.AddWithValue("@koszt_id", koszt_id);
                cmd.Parameters.AddWithValue("@miejsce_id", miejsce_id);
                cmd.Parameters.AddWithValue("@osoba_id", osoba_id);
                cmd.Parameters.AddWithValue("@dokzak_id", dokzak_id);
                cmd.Parameters.AddWithValue("@dokument", dokument);
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                cmd.Parameters.AddWithValue("@konto", konto);
                cmd.Parameters.AddWithValue("@klucz", klucz);
                cmd.Parameters.AddWithValue("@nr_seryjny", nr_seryjny);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                // The table-valued parameter is again left out entirely when the collection is
                // null or empty.
                if (MtwKartaKls != null && MtwKartaKls.Count > 0)
                {
                    SqlParameter par = cmd.Parameters.AddWithValue("@MtwKartaKls", MtwKartaKls);
                    par.TypeName = "dbo.dMtwKartaKls";
                    par.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                // The reader is closed before the outputs below are read, for the same reason as
                // in pMtwKarta_add.
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // No id is read back here. A NULL @blad or @info from the procedure would make
                // these casts throw.
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;

            }
        }

        /// <summary>
        /// Calls pMtwKarta_del with the id, the symbol and the two user values, one as a bigint id
        /// and one as text. The procedure's verdict comes back through blad and info.
        /// </summary>
        static public void pMtwKarta_del(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 karta_id, string symbol, Int64 usr_id, string usr_del, ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pMtwKarta_del";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@karta_id", karta_id);
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_del", usr_del);
                // The output pair is declared exactly as in the other wrappers: a smallint for
                // @blad and a 250-character varchar for @info.
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                // Closing the reader before reading @blad and @info is what makes their values
                // available.
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;

            }
        }

        static public void pMtwKarta_add_symbol(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 rodzaj_id, Int64 rodzaj_poz_id, Int64 towar_id, Int64 okres_id, ref string symbol)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pMtwKarta_add_symbol";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                cmd.Parameters.AddWithValue("@rodzaj_poz_id", rodzaj_poz_id);
                cmd.Parameters.AddWithValue("@towar_id", towar_id);
                cmd.Parameters.AddWithValue("@okres_id", okres_id);
                // The size of 30 is required for a variable-length output parameter and caps how
                // many characters SqlClient hands back for @symbol.
                cmd.Parameters.Add("@symbol", System.Data.SqlDbType.VarChar, 30);
                cmd.Parameters["@symbol"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // A NULL @symbol comes back as DBNull, and the (string) cast would then throw
                // InvalidCastException. The procedure has to set it on every path that returns
                // normally.
                symbol = (string)cmd.Parameters["@symbol"].Value;

            }
        }

        /// <summary>
        /// Calls pMtwKartaRent for one id with the czy_rent flag sent as a bit and rent_rodzaj_id
        /// as a bigint. The outcome comes back through blad and info.
        /// </summary>
        static public void pMtwKartaRent(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 karta_id, bool czy_rent, Int64 rent_rodzaj_id, string usr_ins, ref Int16 blad, ref string info)
        {

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pMtwKartaRent";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@karta_id", karta_id);
                cmd.Parameters.AddWithValue("@czy_rent", czy_rent);
                cmd.Parameters.AddWithValue("@rent_rodzaj_id", rent_rodzaj_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // As elsewhere, these values are valid only because the reader above has already
                // been closed.
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;

            }
        }

        static public void pMtwKartaDuplikat(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 karta_id, string usr_ins, ref Int64 karta_id_dup, ref Int16 blad, ref string info)
        {

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pMtwKartaDuplikat";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@karta_id", karta_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                // @karta_id_dup is declared bigint and output only. Nothing is sent in, so the
                // incoming value of karta_id_dup plays no part.
                cmd.Parameters.Add("@karta_id_dup", System.Data.SqlDbType.BigInt);
                cmd.Parameters["@karta_id_dup"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // If the procedure leaves @karta_id_dup NULL, Value is DBNull and this unboxing
                // throws before blad and info are copied. The caller's blad and info then keep
                // their old values.
                karta_id_dup = (Int64)cmd.Parameters["@karta_id_dup"].Value;
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;

            }
        }

        /// <summary>
        /// Calls pMtwKartaDuplikat_del with the id and the user name. Output handling matches
        /// pMtwKartaDuplikat, minus the returned id.
        /// </summary>
        static public void pMtwKartaDuplikat_del(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 karta_id, string usr_ins, ref Int16 blad, ref string info)
        {

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pMtwKartaDuplikat_del";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@karta_id", karta_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;

            }
        }

        /// <summary>
        /// Calls pMtwKarta_close and returns both a result table and the blad and info pair. tryb
        /// is passed through unchanged. The DokNag set goes as a dbo.dDane table-valued parameter
        /// only when it has rows. A DataTable is always returned, possibly with no rows, or with no
        /// columns when the procedure produces no result set.
        /// </summary>
        static public DataTable pMtwKarta_close(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int16 tryb, SytaVo.SQL.Typy.DDane DokNag, Int64 usr_id, string usr_ins, ref Int16 blad, ref string info)
        {
            DataTable dt = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pMtwKarta_close";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@tryb", tryb);
                // DokNag is omitted, not sent empty, when it is null or has no rows.
                if (DokNag != null && DokNag.Count > 0)
                {
                    SqlParameter par = cmd.Parameters.AddWithValue("@DokNag", DokNag);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                // Fill runs the command, loads the first result set into dt, and closes its
                // reader, which is what lets the output parameters below be read. Fill would open
                // and close the connection itself if it found it closed.
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(dt);
                }
                // The outputs are read only after Fill returns; before that their values are not
                // yet set.
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;

            }

            return dt;
        }

        /// <summary>
        /// Same shape as pMtwKarta_close: it calls pMtwKarta_close_undo with identical parameters
        /// and returns its table together with blad and info.
        /// </summary>
        static public DataTable pMtwKarta_close_undo(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int16 tryb, SytaVo.SQL.Typy.DDane DokNag, Int64 usr_id, string usr_ins, ref Int16 blad, ref string info)
        {
            DataTable dt = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pMtwKarta_close_undo";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@tryb", tryb);
                if (DokNag != null && DokNag.Count > 0)
                {
                    SqlParameter par = cmd.Parameters.AddWithValue("@DokNag", DokNag);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(dt);
                }
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;

            }

            return dt;
        }

        #endregion

        #region Operowanie na słownikach

        /// <summary>
        /// Returns the first result set of pMtwKarta_lst for five id filters, each passed as a
        /// bigint. No output parameters are read. The values go through as given, so the meaning of
        /// 0 for any filter is decided by the procedure.
        /// </summary>
        static public DataTable pMtwKarta_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 karta_id, Int64 grupa_id, Int64 dane_id, Int64 brak_dokamo_in_okres_id, Int64 usr_id)
        {
            DataTable dt = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pMtwKarta_lst";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@karta_id", karta_id);
                cmd.Parameters.AddWithValue("@grupa_id", grupa_id);
                cmd.Parameters.AddWithValue("@dane_id", dane_id);
                cmd.Parameters.AddWithValue("@brak_dokamo_in_okres_id", brak_dokamo_in_okres_id);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);

                // Fill(DataTable) loads only the first result set. Any later result sets from the
                // procedure are skipped.
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(dt);
                }

            }

            return dt;
        }

        /// <summary>
        /// Fills a DataSet rather than a DataTable, so each result set of pMtwKarta_lst_Filtr
        /// becomes its own table. The adapter names them Table, Table1, Table2 and so on, which
        /// means callers reach them by position.
        /// </summary>
        static public DataSet pMtwKarta_lst_Filtr(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja)
        {
            DataSet ds = new DataSet();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pMtwKarta_lst_Filtr";
                cmd.Transaction = transakcja;

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    // A result set with columns but no rows still produces a table, so the number
                    // and position of tables follow the procedure's result sets, not their row
                    // counts.
                    adapter.Fill(ds);
                }

            }

            return ds;
        }

        /// <summary>
        /// Returns the first result set of pMtwKarta_lst_MscU for karta_mscu_id and karta_id, both
        /// sent as bigint exactly as given.
        /// </summary>
        static public DataTable pMtwKarta_lst_MscU(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 karta_mscu_id, Int64 karta_id)
        {
            DataTable dt = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pMtwKarta_lst_MscU";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@karta_mscu_id", karta_mscu_id);
                cmd.Parameters.AddWithValue("@karta_id", karta_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(dt);
                }

            }

            return dt;
        }

        /// <summary>
        /// Returns the first result set of pMtwKarta_lst_Kls for karta_kls_id and karta_id, with
        /// the same parameter and fill handling as pMtwKarta_lst_MscU.
        /// </summary>
        static public DataTable pMtwKarta_lst_Kls(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 karta_kls_id, Int64 karta_id)
        {
            DataTable dt = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pMtwKarta_lst_Kls";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@karta_kls_id", karta_kls_id);
                cmd.Parameters.AddWithValue("@karta_id", karta_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(dt);
                }

            }

            return dt;
        }

        /// <summary>
        /// Sends czy_suma as a bit alongside the two ids and returns the first result set of
        /// pMtwKarta_lst_Amo. How czy_suma shapes the table is up to the procedure.
        /// </summary>
        static public DataTable pMtwKarta_lst_Amo(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, bool czy_suma, Int64 karta_id, Int64 karta_amo_id)
        {
            DataTable dt = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pMtwKarta_lst_Amo";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@czy_suma", czy_suma);
                cmd.Parameters.AddWithValue("@karta_id", karta_id);
                cmd.Parameters.AddWithValue("@karta_amo_id", karta_amo_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(dt);
                }

            }

            return dt;
        }

        /// <summary>
        /// Takes the same parameters and handling as pMtwKarta_lst_Amo; only the procedure name
        /// differs.
        /// </summary>
        static public DataTable pMtwKarta_lst_AmoBil(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, bool czy_suma, Int64 karta_id, Int64 karta_amo_id)
        {
            DataTable dt = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pMtwKarta_lst_AmoBil";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@czy_suma", czy_suma);
                cmd.Parameters.AddWithValue("@karta_id", karta_id);
                cmd.Parameters.AddWithValue("@karta_amo_id", karta_amo_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(dt);
                }

            }

            return dt;
        }

        /// <summary>
        /// czy_rent is three-valued here: true, false, or null. Null is sent as SQL NULL through
        /// DBNull.Value, because a null Value would leave the parameter unsent.
        /// </summary>
        static public DataTable pMtwKarta_wybor(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, bool? czy_rent, Int64 usr_id)
        {
            DataTable dt = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pMtwKarta_wybor";
                cmd.Transaction = transakcja;
                if (czy_rent != null)
                {
                    // A bool? that has a value boxes to a plain bool, so AddWithValue sends it as
                    // a bit.
                    cmd.Parameters.AddWithValue("@czy_rent", czy_rent);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@czy_rent", System.DBNull.Value);
                }
                cmd.Parameters.AddWithValue("@usr_id", usr_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(dt);
                }

            }

            return dt;
        }

        /// <summary>
        /// Returns the first result set of pMtwKartaCennikGet for one karta_id and one cennik_id,
        /// both sent as bigint.
        /// </summary>
        static public DataTable pMtwKartaCennikGet(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 karta_id, Int64 cennik_id)
        {
            DataTable dt = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pMtwKartaCennikGet";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@karta_id", karta_id);
                cmd.Parameters.AddWithValue("@cennik_id", cennik_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(dt);
                }

            }

            return dt;
        }


        #endregion

        #region Operowanie na tablicach MTW

        /// <summary>
        /// Computes one more than the largest purely numeric konto in the MtwKarta table and
        /// returns it as text. It runs inline SQL with the default CommandType.Text, unlike the
        /// other database methods here.
        /// </summary>
        static public string GetKontoMax(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja)
        {
            string konto;

            using (SqlCommand cmd = connection.CreateCommand())
            {
                // For each row, a konto counts only if ISNUMERIC accepts it and, once trimmed, it
                // contains no character outside 0-9. That second test excludes values ISNUMERIC
                // also accepts, such as '1e5' or '-3'. Every other row counts as 0. Example: konto
                // values '12', 'A5', '1e5' and '-3' map to 12, 0, 0 and 0, so the result is 13.
                // With no rows, MAX is NULL, ISNULL turns it into 0, and the result is 1.
                cmd.CommandText = @"
SELECT ISNULL((SELECT MAX(CASE WHEN ISNUMERIC(konto) = 1 AND LTRIM(RTRIM(konto)) NOT LIKE '%[^0-9]%' THEN CAST(konto as bigint) ELSE 0 END) FROM MtwKarta), 0) + 1";
                // The query runs inside the caller's transaction, so it sees rows written earlier
                // in that same transaction.
                cmd.Transaction = transakcja;

                // ExecuteScalar returns the single value the query produces, and ToString turns
                // that number into text such as "13".
                konto = cmd.ExecuteScalar().ToString();
            }

            return konto;
        }

        /// <summary>
        /// Fills a DataSet with every result set rMtwKarta returns for one karta_id. The tables are
        /// named Table, Table1 and onward in result order.
        /// </summary>
        static public DataSet rMtwKarta(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 karta_id)
        {
            DataSet ds = new DataSet();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "rMtwKarta";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@karta_id", karta_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(ds);
                }

            }

            return ds;
        }

        /// <summary>
        /// Returns the first result set of rMtwKartaLista for one okres_id, with czy_zlikwidowane
        /// sent as a bit. The optional Karty set is sent only when it has rows.
        /// </summary>
        static public DataTable rMtwKartaLista(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 okres_id, bool czy_zlikwidowane, SytaVo.SQL.Typy.DDane Karty)
        {
            DataTable dane = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "rMtwKartaLista";
                cmd.Parameters.AddWithValue("@okres_id", okres_id);
                cmd.Parameters.AddWithValue("@czy_zlikwidowane", czy_zlikwidowane);
                // Karty is omitted rather than sent empty when it is null or has no rows, so the
                // procedure then receives no @Karty argument at all.
                if (Karty != null && Karty.Count > 0)
                {
                    SqlParameter par = cmd.Parameters.AddWithValue("@Karty", Karty);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(dane);
                }
            }

            return dane;
        }

        /// <summary>
        /// Follows the same pattern as rMtwKartaLista, with okres_id_do as the only scalar
        /// parameter and the optional Karty set.
        /// </summary>
        static public DataTable rMtwKartaListaRok(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 okres_id_do, SytaVo.SQL.Typy.DDane Karty)
        {
            DataTable dane = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "rMtwKartaListaRok";
                cmd.Parameters.AddWithValue("@okres_id_do", okres_id_do);
                if (Karty != null && Karty.Count > 0)
                {
                    SqlParameter par = cmd.Parameters.AddWithValue("@Karty", Karty);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(dane);
                }
            }

            return dane;
        }

        /// <summary>
        /// okres_id_od and okres_id_do are passed unchanged. Nothing here compares them, so
        /// whatever pair the caller gives reaches the procedure as is.
        /// </summary>
        static public DataTable rMtwKartaListaAmoLata(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 okres_id_od, Int64 okres_id_do, SytaVo.SQL.Typy.DDane Karty)
        {
            DataTable dane = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "rMtwKartaListaAmoLata";
                cmd.Parameters.AddWithValue("@okres_id_od", okres_id_od);
                cmd.Parameters.AddWithValue("@okres_id_do", okres_id_do);
                if (Karty != null && Karty.Count > 0)
                {
                    SqlParameter par = cmd.Parameters.AddWithValue("@Karty", Karty);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(dane);
                }
            }

            return dane;
        }

        /// <summary>
        /// Sends one date, miejsce_id, osoba_id and konto, plus the optional Karty set. data is a
        /// non-nullable DateTime that AddWithValue types as datetime. A caller cannot send SQL NULL
        /// for it, and the DateTime.MinValue marker used by this class is outside the datetime
        /// range, so SqlClient rejects it.
        /// </summary>
        static public DataTable rMtwKartaListaData(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, DateTime data, Int64 miejsce_id, Int64 osoba_id, string konto, SytaVo.SQL.Typy.DDane Karty)
        {
            DataTable dane = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "rMtwKartaListaData";
                cmd.Parameters.AddWithValue("@data", data);
                cmd.Parameters.AddWithValue("@miejsce_id", miejsce_id);
                cmd.Parameters.AddWithValue("@osoba_id", osoba_id);
                // A null konto would leave the parameter Value null and therefore unsent, so
                // callers pass an empty string when there is no konto.
                cmd.Parameters.AddWithValue("@konto", konto);
                if (Karty != null && Karty.Count > 0)
                {
                    SqlParameter par = cmd.Parameters.AddWithValue("@Karty", Karty);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(dane);
                }
            }

            return dane;
        }

        /// <summary>
        /// Takes nothing besides the connection and transaction, and returns the first result set
        /// of rMtwKartaGusNew.
        /// </summary>
        static public DataTable rMtwKartaGusNew(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja)
        {
            DataTable dane = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "rMtwKartaGusNew";
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(dane);
                }
            }

            return dane;
        }

        /// <summary>
        /// Sends rok as an int, czy_bilans as a bit and miejsce_id as a bigint. The dKarta set goes
        /// as dbo.dDane only when it has rows. The first result set of rMtwKartaAmoRok is returned.
        /// </summary>
        static public DataTable rMtwKartaAmoRok(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, SytaVo.SQL.Typy.DDane dKarta, int rok, bool czy_bilans, Int64 miejsce_id)
        {

            DataTable dane = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "rMtwKartaAmoRok";
                cmd.Transaction = transakcja;
                if (dKarta != null && dKarta.Count > 0)
                {
                    SqlParameter par = cmd.Parameters.AddWithValue("@dKarta", dKarta);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }
                // rok is passed without any range check; the procedure alone decides what an
                // out-of-range year does.
                cmd.Parameters.AddWithValue("@rok", rok);
                cmd.Parameters.AddWithValue("@czy_bilans", czy_bilans);
                cmd.Parameters.AddWithValue("@miejsce_id", miejsce_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(dane);
                }

            }

            return dane;
        }

        #endregion

        #region Operowanie na rapotrach Rent

        /// <summary>
        /// Unlike the other readers, this fills a DataSet supplied by the caller and returns
        /// nothing, so the caller controls which tables already exist in ds. ds must not be null,
        /// or Fill throws.
        /// </summary>
        static public void rMtwRent_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, SytaVo.SQL.Typy.DDane dane, DataSet ds)
        {

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "rMtwRent_lst";
                if (dane != null && dane.Count > 0)
                {
                    // The rows go in as @dMtwRent only when the collection is non-empty; otherwise
                    // the procedure receives no table parameter.
                    SqlParameter par = cmd.Parameters.AddWithValue("@dMtwRent", dane);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    // Mapping "Table" to "dane" makes the first result set land in a table named
                    // dane instead of the default Table. Any further result sets keep the default
                    // names Table1, Table2 and so on. If ds already holds a table named dane, Fill
                    // adds the new rows to it rather than replacing it. With a primary key on that
                    // table, rows with matching keys are updated instead.
                    adapter.TableMappings.Add("Table", "dane");
                    adapter.Fill(ds);
                }
            }
        }

        #endregion 

        #endregion

    }
}
