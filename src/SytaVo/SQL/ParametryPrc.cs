/*
 * Maps the single dbo.ParametryPrc row to an object and writes values back to it. Load selects
 * every column, insists on exactly one row, unboxes each column into a local and hands them all
 * positionally to the public constructor, which stores them in backing fields or auto-properties.
 * Update works without an instance: it takes every value as an argument and runs a parameterized
 * UPDATE in the caller's transaction, so setting a property changes only the object in memory.
 * pParametryPrcAfter runs a stored procedure in a given transaction and returns its text output
 * through a ref argument; when to call it is left to the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL
{
    /// <summary>
    /// Parametry personelu zapisane w bazie danych (tabela dbo.ParametryPrc)
    /// </summary>
    internal class ParametryPrc
    {
        /// <summary>
        /// Backing fields for the explicit properties below. Those down to _pit_rok sit behind
        /// get-only properties, so only the constructor sets them. From _umowa_osoba on, each field
        /// also has a public setter.
        /// </summary>
        private long _dane_id;
        /// <summary>
        /// The three symbol fields are read-only on the object, yet Update still writes their
        /// columns. It takes those values from its own arguments, not from an instance.
        /// </summary>
        private string _umowa_prc_symbol;
        private string _aneks_prc_symbol;
        private string _umowa_ucp_symbol;
        private string _urlop_karta_symbol;
        private long _kod_pracy_id;
        /// <summary>
        /// Filled only from the pit_rok column by Load. Update's SET list has no pit_rok, so no
        /// code in this class writes the stored year.
        /// </summary>
        private int _pit_rok;
        /// <summary>
        /// From here on every backing field has a public setter. A value changed through it stays
        /// in this object until the caller passes it to Update.
        /// </summary>
        private string _umowa_osoba;
        private string _pit_osoba_imie;
        private string _pit_osoba_nazwisko;
        private string _pit_osoba_stanowisko;
        /// <summary>
        /// The flag fields below are plain bools read from bit columns. Each one is independent
        /// here: the class never derives one flag from another or checks that combinations make
        /// sense.
        /// </summary>
        private bool _czy_kwwyn_bud;
        private bool _czy_kwwyn_zus;
        private bool _czy_wyplata_zus;
        private bool _czy_wyn_urlop;
        private bool _czy_wyn_zero_bez_dni;
        private bool _czy_koszty_zero_bez_dni;
        private bool _czy_wyn_minus_brak_godz;
        /// <summary>
        /// A short because Load unboxes stawkag_godz as short. The column must therefore arrive as
        /// a smallint value, or that unboxing throws.
        /// </summary>
        private short _stawkag_godz;
        /// <summary>
        /// The badlek strings are copied as given. Load guarantees they are non-null because it
        /// casts each column directly, but the setters and the constructor accept null.
        /// </summary>
        private string _badlek_nazwa;
        private string _badlek_adres1;
        private string _badlek_adres2;
        private string _badlek_info;
        private string _plc_wdr_info;
        /// <summary>
        /// The three kolor values are kept as plain strings. No format or length is checked in this
        /// class, so whatever the column holds is passed on unchanged.
        /// </summary>
        private string _kolor_lpz;
        private string _kolor_lpw;
        private string _kolor_lpk;
        private bool _plc_wdr_skoryg;
        private bool _plc_wdr_skoryg_sum;
        private string _plc_symbol_korekty;
        /// <summary>
        /// The shift and night bounds are TimeSpan values read from time columns. Nothing here
        /// checks that an od value precedes its do value, so any pair is stored exactly as given.
        /// </summary>
        private TimeSpan _godz_zm1_od;
        private TimeSpan _godz_zm1_do;
        private TimeSpan _godz_zm2_od;
        private TimeSpan _godz_zm2_do;
        private TimeSpan _godz_zm3_od;
        private TimeSpan _godz_zm3_do;
        private TimeSpan _godz_noc_od;
        private TimeSpan _godz_noc_do;
        private bool _czy_wolne_n100;
        private bool _dod_noc_stawka;
        private bool _czy_dyzury;
        private bool _czy_data_zus_przesun;

        /// <summary>
        /// Update's SET list leaves dane_id out and has no filter on it, so this value comes only
        /// from the row Load read.
        /// </summary>
        public long Dane_id
        {
            get { return _dane_id; }
        }

        public string Umowa_prc_symbol
        {
            get { return _umowa_prc_symbol; }
        }

        public string Aneks_prc_symbol
        {
            get { return _aneks_prc_symbol; }
        }

        public string Umowa_ucp_symbol
        {
            get { return _umowa_ucp_symbol; }
        }

        /// <summary>
        /// Rachunek w umowach cywilnoprawnych
        /// </summary>
        public string Umowa_ucp_rachunek { get; private set; }

        /// <summary>
        /// Umowy cywilnoprawne - pole daty
        /// </summary>
        public bool Czy_umowa_ucp_data { get; private set; }



        public string Urlop_karta_symbol
        {
            get { return _urlop_karta_symbol; }
        }

        /// <summary>
        /// Holds 0 when the kod_pracy_id column is NULL, since Load maps DBNull to 0. A caller
        /// therefore cannot tell a stored 0 from a NULL.
        /// </summary>
        public long Kod_pracy_id
        {
            get { return _kod_pracy_id; }
        }

        /// <summary>
        /// Rok raportowania PIT
        /// </summary>
        public int Pit_rok
        {
            // Get-only, and no method here writes pit_rok. The year seen here is always the one
            // Load found in the row.
            get { return _pit_rok; }
        }

        /// <summary>
        /// Writable, unlike the symbol properties above. Assignment changes only this instance;
        /// persisting the value takes a separate Update call that receives it as an argument.
        /// </summary>
        public string Umowa_osoba
        {
            get { return _umowa_osoba; }
            set { _umowa_osoba = value; }
        }

        /// <summary>
        /// Czy aktualizacja stażu ma być  zapisywana w historii
        /// </summary>
        public bool Czy_update_staz_hist { get; private set; }

        /// <summary>
        /// Pit_osoba_imie, Pit_osoba_nazwisko and Pit_osoba_stanowisko come from string columns
        /// unboxed directly, so Load requires them non-NULL. Their setters keep any string, null
        /// included.
        /// </summary>
        public string Pit_osoba_imie
        {
            get { return _pit_osoba_imie; }
            set { _pit_osoba_imie = value; }
        }

        public string Pit_osoba_nazwisko
        {
            get { return _pit_osoba_nazwisko; }
            set { _pit_osoba_nazwisko = value; }
        }

        public string Pit_osoba_stanowisko
        {
            get { return _pit_osoba_stanowisko; }
            set { _pit_osoba_stanowisko = value; }
        }

        /// <summary>
        /// Auto-property with a public setter, like Prc_wyn_chor, Prc_wyn_chor_staz and
        /// Dod_noc_stawka20. The auto-properties with private setters cannot be changed after
        /// construction.
        /// </summary>
        public bool Czy_fss_pit_inne { get; set; }

        public bool Czy_kwwyn_bud
        {
            get { return _czy_kwwyn_bud; }
            set { _czy_kwwyn_bud = value; }
        }

        public bool Czy_kwwyn_zus
        {
            get { return _czy_kwwyn_zus; }
            set { _czy_kwwyn_zus = value; }
        }

        public bool Czy_wyplata_zus
        {
            get { return _czy_wyplata_zus; }
            set { _czy_wyplata_zus = value; }
        }

        /// <summary>
        /// Wysokość standardowego wynagrodzenia chorobowego w procentach
        /// </summary>
        public int Prc_wyn_chor { get; set; }

        /// <summary>
        /// Unboxed from an int column with no range check. Any int is kept as stored, including
        /// negative values or values above 100.
        /// </summary>
        public int Prc_wyn_chor_staz { get; set; }

        public bool Czy_wyn_urlop
        {
            get { return _czy_wyn_urlop; }
            set { _czy_wyn_urlop = value; }
        }

        /// <summary>
        /// Private setter: fixed at construction, unlike the public-setter flags around it.
        /// </summary>
        public bool Czy_wyn_urlop_zmn_za { get; private set; }
        
        public bool Czy_etat_zmiana_3mc { get; private set; }
        
        
        public bool Czy_wyn_zero_bez_dni
        {
            get { return _czy_wyn_zero_bez_dni; }
            set { _czy_wyn_zero_bez_dni = value; }
        }
        
        public bool Czy_koszty_zero_bez_dni
        {
            get { return _czy_koszty_zero_bez_dni; }
            set { _czy_koszty_zero_bez_dni = value; }
        }
        
        public bool Czy_wyn_minus_brak_godz
        {
            get { return _czy_wyn_minus_brak_godz; }
            set { _czy_wyn_minus_brak_godz = value; }
        }

        /// <summary>
        /// Update sends this as a short, so AddWithValue types the parameter as smallint. That
        /// matches the type Load expects when it reads the column back.
        /// </summary>
        public short Stawkag_godz
        {
            get { return _stawkag_godz; }
            set { _stawkag_godz = value; }
        }

        /// <summary>
        /// The four badlek properties are independent strings. Changing one through its setter
        /// leaves the others and the database row untouched.
        /// </summary>
        public string Badlek_nazwa
        {
            get { return _badlek_nazwa; }
            set { _badlek_nazwa = value; }
        }

        public string Badlek_adres1
        {
            get { return _badlek_adres1; }
            set { _badlek_adres1 = value; }
        }

        public string Badlek_adres2
        {
            get { return _badlek_adres2; }
            set { _badlek_adres2 = value; }
        }

        public string Badlek_info
        {
            get { return _badlek_info; }
            set { _badlek_info = value; }
        }

        public string Plc_wdr_info
        {
            get { return _plc_wdr_info; }
            set { _plc_wdr_info = value; }
        }

        public string Kolor_lpz
        {
            get { return _kolor_lpz; }
            set { _kolor_lpz = value; }
        }

        public string Kolor_lpw
        {
            get { return _kolor_lpw; }
            set { _kolor_lpw = value; }
        }

        public string Kolor_lpk
        {
            get { return _kolor_lpk; }
            set { _kolor_lpk = value; }
        }

        /// <summary>
        /// Plc_wdr_skoryg and Plc_wdr_skoryg_sum are separate columns and separate flags. The class
        /// sets each one from its own argument, and nothing here makes one depend on the other.
        /// </summary>
        public bool Plc_wdr_skoryg
        {
            get { return _plc_wdr_skoryg; }
            set { _plc_wdr_skoryg = value; }
        }

        public bool Plc_wdr_skoryg_sum
        {
            get { return _plc_wdr_skoryg_sum; }
            set { _plc_wdr_skoryg_sum = value; }
        }
        
        /// <summary>
        /// Private setter, so unlike Plc_wdr_skoryg it can only change by loading a new object
        /// after an Update.
        /// </summary>
        public bool Plc_wdr_uwagi { get; private set; }

        public string Plc_symbol_korekty
        {
            get { return _plc_symbol_korekty; }
            set { _plc_symbol_korekty = value; }
        }

        /// <summary>
        /// Update sends TimeSpan values, which AddWithValue types as SQL time. Load reads the same
        /// columns back as TimeSpan.
        /// </summary>
        public TimeSpan Godz_zm1_od
        {
            get { return _godz_zm1_od; }
            set { _godz_zm1_od = value; }
        }

        public TimeSpan Godz_zm1_do
        {
            get { return _godz_zm1_do; }
            set { _godz_zm1_do = value; }
        }

        public TimeSpan Godz_zm2_od
        {
            get { return _godz_zm2_od; }
            set { _godz_zm2_od = value; }
        }

        public TimeSpan Godz_zm2_do
        {
            get { return _godz_zm2_do; }
            set { _godz_zm2_do = value; }
        }

        public TimeSpan Godz_zm3_od
        {
            get { return _godz_zm3_od; }
            set { _godz_zm3_od = value; }
        }

        public TimeSpan Godz_zm3_do
        {
            get { return _godz_zm3_do; }
            set { _godz_zm3_do = value; }
        }

        /// <summary>
        /// Godz_noc_od and Godz_noc_do are independent values. A night range such as 22:00 to 06:00
        /// has od greater than do, and this class stores such a pair without reordering it.
        /// </summary>
        public TimeSpan Godz_noc_od
        {
            get { return _godz_noc_od; }
            set { _godz_noc_od = value; }
        }

        public TimeSpan Godz_noc_do
        {
            get { return _godz_noc_do; }
            set { _godz_noc_do = value; }
        }

        public bool Czy_wolne_n100
        {
            get { return _czy_wolne_n100; }
            set { _czy_wolne_n100 = value; }
        }

        public bool Dod_noc_stawka
        {
            get { return _dod_noc_stawka; }
            set { _dod_noc_stawka = value; }
        }

        /// <summary>
        /// Stored next to Dod_noc_stawka but set from its own column. Both flags may be true at
        /// once as far as this class is concerned.
        /// </summary>
        public bool Dod_noc_stawka20 { get; set; }

        public bool Czy_dyzury
        {
            get { return _czy_dyzury; }
            set { _czy_dyzury = value; }
        }

        public bool Czy_data_zus_przesun
        {
            get { return _czy_data_zus_przesun; }
            set { _czy_data_zus_przesun = value; }
        }

        /// <summary>
        /// Decimal because Load unboxes the wyn_postoj_pocent column as decimal. No scale or range
        /// is applied when it is stored.
        /// </summary>
        public decimal Wyn_postoj_pocent { get; private set; }

        public bool Czy_postoj_staz_obniz { get; private set; }

        /// <summary>
        /// Read with an int cast, so a NULL or a column of another integer width stops Load with
        /// InvalidCastException.
        /// </summary>
        public int Skrklaw_prc_skl { get; private set; }

        public bool Czy_gnadl_okr_end { get; private set; }

        public bool Czy_gnadl100_okr_end { get; private set; }

        public bool Czy_gnadl_sred_tyg_all { get; private set; }

        public bool Czy_gnadl_wyn_msc { get; private set; }

        public long Gnadl_sred_tyg { get; private set; }

        /// <summary>
        /// Private setter: the stored flag can be changed only through Update, and the object shows
        /// the new value only after a fresh Load.
        /// </summary>
        public bool Czy_blokuj_okres_wyp { get; private set; }

        public bool Czy_urlop_przelicz_zm_etat { get; private set; }

        public bool Czy_urlop_opieka_sprawdz { get; private set; }

        public bool Czy_urlop_zdrowotny_sprawdz { get; private set; }

        public bool Czy_urlop_przyslugujacy_naliczaj { get; private set; }

        /// <summary>
        /// Wdr_lp_podpis_1 through Wdr_lp_podpis_4 are four free-text values. Each is read with a
        /// string cast, so an empty string is fine but a NULL column makes Load throw.
        /// </summary>
        public string Wdr_lp_podpis_1 { get; private set; }

        public string Wdr_lp_podpis_2 { get; private set; }

        public string Wdr_lp_podpis_3 { get; private set; }

        public string Wdr_lp_podpis_4 { get; private set; }

        public bool Wdr_lp_dane_dod { get; private set; }

        public string Wdr_karta_pracy_pole_dod { get; private set; }

        public string Wdr_sad_pracy { get; private set; }
        /// <summary>
        /// Informacja o warunkach zatrudnienia
        /// </summary>
        public string Wdr_inf_war_zatr { get; private set; }

        /// <summary>
        /// Set once by the constructor. Update writes the column from its own
        /// czy_delegacja_godz_pracy argument, not from this property.
        /// </summary>
        public bool Czy_delegacja_godz_pracy { get; private set; }

        /// <summary>
        /// PPK: Id instytucji finansowej
        /// </summary>
        public long Ppk_tfi_id { get; private set; }

        /// <summary>
        /// PPK: Kontakt do instytucji finansowej
        /// </summary>
        public string Ppk_tfi_kontakt { get; private set; }
        
        /// <summary>
        /// PPK: Numer umowy
        /// </summary>
        public string Ppk_umowa { get; private set; }
        
        /// <summary>
        /// PPK: Data umowy
        /// </summary>
        public DateTime? Ppk_umowa_data { get; private set; }
        
        /// <summary>
        /// PPK: Pełnomocnik
        /// </summary>
        public string Ppk_pelnomocnik { get; private set; }
        
        /// <summary>
        /// PPK: Konto PPK
        /// </summary>
        public string Ppk_konto { get; private set; }

        /// <summary>
        /// Ppk_czy_id_kadry through Ppk_czy_konto are assigned last in the constructor, after
        /// Wdr_inf_war_zatr_abs. The order of those assignments has no effect, because none of them
        /// reads another.
        /// </summary>
        public bool Ppk_czy_id_kadry { get; private set; }

        public bool Ppk_czy_id_ppk { get; private set; }
        

        public bool Ppk_czy_dokument { get; private set; }

        public bool Ppk_czy_konto { get; private set; }

        public bool Ppk_wpl_msc_wyp { get; private set; }

        public bool Czy_ecp_init_dnityg { get; private set; }
        
        /// <summary>
        /// Short, matching the smallint unboxing in Load and the Int16 value that Update sends.
        /// </summary>
        public short Grafik_prc_ile { get; private set; }

        public string Wdr_komisja_pojedn  { get; private set; }

        public string Wdr_inf_war_zatr_abs { get; private set; }

        /// <summary>
        /// This is the last column handled by both Load and Update. Adding a column means touching
        /// the property list, the constructor, Load's reads and its constructor call, and Update's
        /// SET list and parameters. The constructor call must keep the same positional order.
        /// </summary>
        public bool Wdr_zas_zatr_czy_adres { get; private set; }



        /// <summary>
        /// Private, so outside code cannot create an empty instance. Objects are built only through
        /// the full constructor, as Load does.
        /// </summary>
        private ParametryPrc()
        {
            
        }

        /// <summary>
        /// Copies each argument unchanged into its field or auto-property, with no validation or
        /// defaults. Arguments are positional and many share a type, such as long runs of bool and
        /// string. Swapping two of them still compiles and stores values under the wrong property.
        /// Load's call must follow this exact order.
        /// </summary>
        public ParametryPrc(long dane_id, string umowa_prc_symbol, string aneks_prc_symbol, string umowa_ucp_symbol, string umowa_ucp_rachunek,
            bool czy_umowa_ucp_data, string urlop_karta_symbol, long kod_pracy_id, int pit_rok, string umowa_osoba,
            bool czy_update_staz_hist, string pit_osoba_imie, string pit_osoba_nazwisko, string pit_osoba_stanowisko,
            bool czy_fss_pit_inne, bool czy_kwwyn_bud, bool czy_kwwyn_zus, bool czy_wyplata_zus, int prc_wyn_chor,
            int prc_wyn_chor_staz, bool czy_wyn_urlop, bool czy_wyn_urlop_zmn_za, bool czy_etat_zmiana_3mc, bool czy_wyn_zero_bez_dni,
            bool czy_koszty_zero_bez_dni, bool czy_wyn_minus_brak_godz, short stawkag_godz, string badlek_nazwa, string badlek_adres1,
            string badlek_adres2, string badlek_info, string plc_wdr_info, string kolor_lpz, string kolor_lpw, string kolor_lpk,
            bool plc_wdr_skoryg, bool plc_wdr_skoryg_sum, bool plc_wdr_uwagi, string plc_symbol_korekty, TimeSpan godz_zm1_od,
            TimeSpan godz_zm1_do, TimeSpan godz_zm2_od, TimeSpan godz_zm2_do, TimeSpan godz_zm3_od, TimeSpan godz_zm3_do,
            TimeSpan godz_noc_od, TimeSpan godz_noc_do, bool czy_wolne_n100, bool dod_noc_stawka, bool dod_noc_stawka20, bool czy_dyzury, 
            bool czy_data_zus_przesun, decimal wyn_postoj_pocent, bool czy_postoj_staz_obniz, int skrklaw_prc_skl, 
            bool czy_gnadl_okr_end, bool czy_gnadl100_okr_end, bool czy_gnadl_sred_tyg_all, bool czy_gnadl_wyn_msc, long gnadl_sred_tyg,
            bool czy_urlop_przelicz_zm_etat, bool czy_urlop_opieka_sprawdz, bool czy_urlop_zdrowotny_sprawdz, 
            bool czy_urlop_przyslugujacy_naliczaj, bool czy_blokuj_okres_wyp, string wdr_lp_podpis_1, string wdr_lp_podpis_2, 
            string wdr_lp_podpis_3, string wdr_lp_podpis_4, bool wdr_lp_dane_dod, string wdr_karta_pracy_pole_dod, string wdr_sad_pracy, string wdr_inf_war_zatr, 
            bool czy_delegacja_godz_pracy, long ppk_tfi_id, string ppk_tfi_kontakt,
            string ppk_umowa, DateTime? ppk_umowa_data, string ppk_pelnomocnik, string ppk_konto,
            bool ppk_czy_id_kadry, bool ppk_czy_id_ppk, bool ppk_czy_dokument, bool ppk_czy_konto, bool ppk_wpl_msc_wyp, bool czy_ecp_init_dnityg,
            short grafik_prc_ile, string wdr_komisja_pojedn, string wdr_inf_war_zatr_abs, bool wdr_zas_zatr_czy_adres)
        {
            // No null checks are made. String arguments may be null here, although Load never
            // passes a null string because its casts throw on NULL columns first.
            _dane_id = dane_id;
            _umowa_prc_symbol = umowa_prc_symbol;
            _aneks_prc_symbol = aneks_prc_symbol;
            _umowa_ucp_symbol = umowa_ucp_symbol;
            // Values without a backing field go through their auto-properties' private setters.
            // Both paths store the argument as is.
            Umowa_ucp_rachunek = umowa_ucp_rachunek;
            Czy_umowa_ucp_data = czy_umowa_ucp_data;
            _urlop_karta_symbol = urlop_karta_symbol;
            _kod_pracy_id = kod_pracy_id;
            _pit_rok = pit_rok;
            _umowa_osoba = umowa_osoba;
            Czy_update_staz_hist = czy_update_staz_hist;
            _pit_osoba_imie = pit_osoba_imie;
            _pit_osoba_nazwisko = pit_osoba_nazwisko;
            _pit_osoba_stanowisko = pit_osoba_stanowisko;
            Czy_fss_pit_inne = czy_fss_pit_inne;
            _czy_kwwyn_bud = czy_kwwyn_bud;
            _czy_kwwyn_zus = czy_kwwyn_zus;
            _czy_wyplata_zus = czy_wyplata_zus;
            Prc_wyn_chor = prc_wyn_chor;
            Prc_wyn_chor_staz = prc_wyn_chor_staz;
            _czy_wyn_urlop = czy_wyn_urlop;
            Czy_wyn_urlop_zmn_za = czy_wyn_urlop_zmn_za;
            Czy_etat_zmiana_3mc = czy_etat_zmiana_3mc;
            _czy_wyn_zero_bez_dni = czy_wyn_zero_bez_dni;
            _czy_koszty_zero_bez_dni = czy_koszty_zero_bez_dni;
            _czy_wyn_minus_brak_godz = czy_wyn_minus_brak_godz;
            _stawkag_godz = stawkag_godz;
            _badlek_nazwa = badlek_nazwa;
            _badlek_adres1 = badlek_adres1;
            _badlek_adres2 = badlek_adres2;
            _badlek_info = badlek_info;
            _plc_wdr_info = plc_wdr_info;
            _kolor_lpz = kolor_lpz;
            _kolor_lpw = kolor_lpw;
            _kolor_lpk = kolor_lpk;
            _plc_wdr_skoryg = plc_wdr_skoryg;
            _plc_wdr_skoryg_sum = plc_wdr_skoryg_sum;
            Plc_wdr_uwagi = plc_wdr_uwagi;
            _plc_symbol_korekty = plc_symbol_korekty;
            _godz_zm1_od = godz_zm1_od;
            _godz_zm1_do = godz_zm1_do;
            _godz_zm2_od = godz_zm2_od;
            _godz_zm2_do = godz_zm2_do;
            _godz_zm3_od = godz_zm3_od;
            _godz_zm3_do = godz_zm3_do;
            _godz_noc_od = godz_noc_od;
            _godz_noc_do = godz_noc_do;
            _czy_wolne_n100 = czy_wolne_n100;
            _dod_noc_stawka = dod_noc_stawka;
            // Dod_noc_stawka20 is assigned through its public auto-property, so later code may
            // still overwrite what the constructor set.
            Dod_noc_stawka20 = dod_noc_stawka20;
            _czy_dyzury = czy_dyzury;
            _czy_data_zus_przesun = czy_data_zus_przesun;
            Wyn_postoj_pocent = wyn_postoj_pocent;
            Czy_postoj_staz_obniz = czy_postoj_staz_obniz;
            Skrklaw_prc_skl = skrklaw_prc_skl;

            Czy_gnadl_okr_end = czy_gnadl_okr_end;
            Czy_gnadl100_okr_end = czy_gnadl100_okr_end;
            Czy_gnadl_sred_tyg_all = czy_gnadl_sred_tyg_all;
            Czy_gnadl_wyn_msc = czy_gnadl_wyn_msc;
            Gnadl_sred_tyg = gnadl_sred_tyg;
            Czy_urlop_przelicz_zm_etat = czy_urlop_przelicz_zm_etat;
            Czy_urlop_opieka_sprawdz = czy_urlop_opieka_sprawdz;
            Czy_urlop_zdrowotny_sprawdz = czy_urlop_zdrowotny_sprawdz;
            Czy_urlop_przyslugujacy_naliczaj = czy_urlop_przyslugujacy_naliczaj;
            Czy_blokuj_okres_wyp = czy_blokuj_okres_wyp;
            Wdr_lp_podpis_1 = wdr_lp_podpis_1;
            Wdr_lp_podpis_2 = wdr_lp_podpis_2;
            Wdr_lp_podpis_3 = wdr_lp_podpis_3;
            Wdr_lp_podpis_4 = wdr_lp_podpis_4;
            Wdr_lp_dane_dod = wdr_lp_dane_dod;
            Wdr_karta_pracy_pole_dod = wdr_karta_pracy_pole_dod;
            Wdr_sad_pracy = wdr_sad_pracy;
            Wdr_inf_war_zatr = wdr_inf_war_zatr;
            Czy_delegacja_godz_pracy = czy_delegacja_godz_pracy;

            // For the PPK values, ppk_tfi_id may be 0 when Load found NULL, and ppk_umowa_data is
            // null when the column held no DateTime.
            Ppk_tfi_id = ppk_tfi_id;
            Ppk_tfi_kontakt = ppk_tfi_kontakt;
            Ppk_umowa = ppk_umowa;
            Ppk_umowa_data = ppk_umowa_data;
            Ppk_pelnomocnik = ppk_pelnomocnik;
            Ppk_konto = ppk_konto;
            Ppk_wpl_msc_wyp = ppk_wpl_msc_wyp;
            Czy_ecp_init_dnityg = czy_ecp_init_dnityg;
            Grafik_prc_ile = grafik_prc_ile;
            Wdr_komisja_pojedn = wdr_komisja_pojedn;
            Wdr_inf_war_zatr_abs = wdr_inf_war_zatr_abs;

            Ppk_czy_id_kadry = ppk_czy_id_kadry;
            Ppk_czy_id_ppk = ppk_czy_id_ppk;
            Ppk_czy_dokument = ppk_czy_dokument;
            Ppk_czy_konto =ppk_czy_konto;
            Wdr_zas_zatr_czy_adres = wdr_zas_zatr_czy_adres;
        }

        /// <summary>
        /// Edycja parametrów personelu  - tabela ParametryPrc
        /// </summary>
        public static void Update(RalberiaSQLConnection connection, SqlTransaction transakcja, string umowa_prc_symbol, string aneks_prc_symbol,
            string umowa_ucp_symbol, string umowa_ucp_rachunek, bool czy_umowa_ucp_data, string urlop_karta_symbol, long kod_pracy_id, string umowa_osoba, bool czy_update_staz_hist, string pit_osoba_imie,
            string pit_osoba_nazwisko, string pit_osoba_stanowisko, bool czy_fss_pit_inne, bool czy_kwwyn_bud, bool czy_kwwyn_zus,
            bool czy_wyplata_zus, int prc_wyn_chor, int prc_wyn_chor_staz, bool czy_wyn_urlop, bool czy_wyn_urlop_zmn_za, bool czy_etat_zmiana_3mc, bool czy_wyn_zero_bez_dni,
            bool czy_koszty_zero_bez_dni, bool czy_wyn_minus_brak_godz, short stawkag_godz, string badlek_nazwa,
            string badlek_adres1, string badlek_adres2, string badlek_info, string plc_wdr_info, string kolor_lpz,
            string kolor_lpw, string kolor_lpk, bool plc_wdr_skoryg, bool plc_wdr_skoryg_sum, bool plc_wdr_uwagi, string plc_symbol_korekty,
            TimeSpan godz_zm1_od, TimeSpan godz_zm1_do, TimeSpan godz_zm2_od, TimeSpan godz_zm2_do, TimeSpan godz_zm3_od,
            TimeSpan godz_zm3_do, TimeSpan godz_noc_od, TimeSpan godz_noc_do, bool czy_wolne_n100, bool dod_noc_stawka, bool dod_noc_stawka20, bool czy_dyzury,
            bool czy_data_zus_przesun, decimal wyn_postoj_pocent, bool czy_postoj_staz_obniz, int skrklaw_prc_skl, bool czy_gnadl_okr_end,
            bool czy_gnadl100_okr_end, bool czy_gnadl_sred_tyg_all, bool czy_gnadl_wyn_msc, long gnadl_sred_tyg,
            bool czy_urlop_przelicz_zm_etat, bool czy_urlop_opieka_sprawdz, bool czy_urlop_zdrowotny_sprawdz, 
            bool czy_urlop_przyslugujacy_naliczaj, bool czy_blokuj_okres_wyp, 
            string wdr_lp_podpis_1, string wdr_lp_podpis_2, string wdr_lp_podpis_3, string wdr_lp_podpis_4, 
            bool wdr_lp_dane_dod, string wdr_karta_pracy_pole_dod, string wdr_sad_pracy, string wdr_inf_war_zatr, bool czy_delegacja_godz_pracy, 
            long ppk_tfi_id, string ppk_tfi_kontakt, string ppk_umowa, DateTime? ppk_umowa_data, string ppk_pelnomocnik, string ppk_konto, bool ppk_czy_id_kadry, bool ppk_czy_id_ppk, bool ppk_czy_dokument, bool ppk_czy_konto, bool ppk_wpl_msc_wyp,  bool czy_ecp_init_dnityg,
            short grafik_prc_ile, string wdr_komisja_pojedn, string wdr_inf_war_zatr_abs, bool wdr_zas_zatr_czy_adres)
        {
            // Builds its own command from the connection and disposes it at the end. It does not
            // open, commit or roll back anything, so the caller owns the connection state and the
            // transaction.
            using (SqlCommand command = connection.CreateCommand())
            {
                // The UPDATE has no WHERE clause, so it rewrites every row of dbo.ParametryPrc.
                // With the single row Load requires, that is the parameter row. dane_id and
                // pit_rok are not in the SET list and keep their stored values.
                command.CommandText = @"
UPDATE dbo.ParametryPrc
SET 
    umowa_prc_symbol = @umowa_prc_symbol,
    aneks_prc_symbol = @aneks_prc_symbol,
    umowa_ucp_symbol = @umowa_ucp_symbol,
    umowa_ucp_rachunek = @umowa_ucp_rachunek,
    czy_umowa_ucp_data = @czy_umowa_ucp_data,
    urlop_karta_symbol = @urlop_karta_symbol,
    kod_pracy_id = @kod_pracy_id,
    umowa_osoba = @umowa_osoba,
    czy_update_staz_hist = @czy_update_staz_hist,
    pit_osoba_imie = @pit_osoba_imie,
    pit_osoba_nazwisko = @pit_osoba_nazwisko,
    pit_osoba_stanowisko = @pit_osoba_stanowisko,
    czy_fss_pit_inne = @czy_fss_pit_inne,
    czy_kwwyn_bud = @czy_kwwyn_bud,
    czy_kwwyn_zus = @czy_kwwyn_zus,
    czy_wyplata_zus = @czy_wyplata_zus,
    prc_wyn_chor = @prc_wyn_chor,
    prc_wyn_chor_staz = @prc_wyn_chor_staz,
    czy_wyn_urlop = @czy_wyn_urlop,
    czy_wyn_urlop_zmn_za = @czy_wyn_urlop_zmn_za,
    czy_etat_zmiana_3mc = @czy_etat_zmiana_3mc,
    czy_wyn_zero_bez_dni = @czy_wyn_zero_bez_dni,
    czy_koszty_zero_bez_dni = @czy_koszty_zero_bez_dni,
    czy_wyn_minus_brak_godz = @czy_wyn_minus_brak_godz,
    stawkag_godz = @stawkag_godz,
    badlek_nazwa = @badlek_nazwa,
    badlek_adres1 = @badlek_adres1,
    badlek_adres2 = @badlek_adres2,
    badlek_info = @badlek_info,
    plc_wdr_info = @plc_wdr_info,
    kolor_lpz = @kolor_lpz,
    kolor_lpw = @kolor_lpw,
    kolor_lpk = @kolor_lpk,
    plc_wdr_skoryg_sum = @plc_wdr_skoryg_sum,
    plc_wdr_skoryg = @plc_wdr_skoryg,
    plc_wdr_uwagi = @plc_wdr_uwagi,
    plc_symbol_korekty = @plc_symbol_korekty,
    godz_zm1_od = @godz_zm1_od,
    godz_zm1_do = @godz_zm1_do,
    godz_zm2_od = @godz_zm2_od,
    godz_zm2_do = @godz_zm2_do,
    godz_zm3_od = @godz_zm3_od,
    godz_zm3_do = @godz_zm3_do,
    godz_noc_od = @godz_noc_od,
    godz_noc_do = @godz_noc_do,
    czy_wolne_n100 = @czy_wolne_n100,
    dod_noc_stawka = @dod_noc_stawka,
    dod_noc_stawka20 = @dod_noc_stawka20,
    czy_dyzury = @czy_dyzury,
    czy_data_zus_przesun = @czy_data_zus_przesun,
    wyn_postoj_pocent = @wyn_postoj_pocent,
    czy_postoj_staz_obniz = @czy_postoj_staz_obniz,
    skrklaw_prc_skl = @skrklaw_prc_skl,
    czy_gnadl_okr_end = @czy_gnadl_okr_end,
    czy_gnadl100_okr_end = @czy_gnadl100_okr_end,
    czy_gnadl_sred_tyg_all = @czy_gnadl_sred_tyg_all,
    czy_gnadl_wyn_msc = @czy_gnadl_wyn_msc,
    gnadl_sred_tyg = @gnadl_sred_tyg,
    czy_urlop_przelicz_zm_etat = @czy_urlop_przelicz_zm_etat,
    czy_urlop_opieka_sprawdz = @czy_urlop_opieka_sprawdz,
    czy_urlop_zdrowotny_sprawdz = @czy_urlop_zdrowotny_sprawdz,
    czy_urlop_przyslugujacy_naliczaj = @czy_urlop_przyslugujacy_naliczaj,
    czy_blokuj_okres_wyp = @czy_blokuj_okres_wyp,
    wdr_lp_podpis_1 = @wdr_lp_podpis_1,
    wdr_lp_podpis_2 = @wdr_lp_podpis_2,
    wdr_lp_podpis_3 = @wdr_lp_podpis_3,
    wdr_lp_podpis_4 = @wdr_lp_podpis_4,
    wdr_lp_dane_dod = @wdr_lp_dane_dod,
    wdr_karta_pracy_pole_dod = @wdr_karta_pracy_pole_dod,
    wdr_sad_pracy = @wdr_sad_pracy,
    wdr_inf_war_zatr = @wdr_inf_war_zatr,
    czy_delegacja_godz_pracy = @czy_delegacja_godz_pracy,
    ppk_tfi_id = @ppk_tfi_id,
    ppk_tfi_kontakt = @ppk_tfi_kontakt,
    ppk_umowa = @ppk_umowa,
    ppk_umowa_data = @ppk_umowa_data,
    ppk_pelnomocnik = @ppk_pelnomocnik,
    ppk_konto = @ppk_konto,
    ppk_czy_id_kadry = @ppk_czy_id_kadry,
    ppk_czy_id_ppk = @ppk_czy_id_ppk,
    ppk_czy_dokument = @ppk_czy_dokument,
    ppk_czy_konto = @ppk_czy_konto,
    ppk_wpl_msc_wyp = @ppk_wpl_msc_wyp,

    czy_ecp_init_dnityg = @czy_ecp_init_dnityg,
    grafik_prc_ile = @grafik_prc_ile,
    wdr_komisja_pojedn = @wdr_komisja_pojedn,
    wdr_inf_war_zatr_abs = @wdr_inf_war_zatr_abs,
    wdr_zas_zatr_czy_adres = @wdr_zas_zatr_czy_adres";
                // Assigning the caller's transaction ties the statement to it. SqlClient rejects a
                // command run without it while its connection has a pending local transaction.
                command.Transaction = transakcja;

                // Parameters are matched by name, so their order here may differ from the SET
                // list, as it does for czy_etat_zmiana_3mc and plc_wdr_skoryg_sum. AddWithValue
                // infers each SQL type from the CLR type: string to nvarchar, bool to bit, long to
                // bigint, int to int, decimal to decimal.
                command.Parameters.AddWithValue("@umowa_prc_symbol", umowa_prc_symbol);
                command.Parameters.AddWithValue("@aneks_prc_symbol", aneks_prc_symbol);
                command.Parameters.AddWithValue("@umowa_ucp_symbol", umowa_ucp_symbol);
                command.Parameters.AddWithValue("@umowa_ucp_rachunek", umowa_ucp_rachunek);
                command.Parameters.AddWithValue("@czy_umowa_ucp_data", czy_umowa_ucp_data);
                command.Parameters.AddWithValue("@urlop_karta_symbol", urlop_karta_symbol);
                // Sent as a plain bigint. Load's mapping of NULL to 0 is not reversed here, so a 0
                // passed in is stored as 0.
                command.Parameters.AddWithValue("@kod_pracy_id", kod_pracy_id);
                command.Parameters.AddWithValue("@umowa_osoba", umowa_osoba);
                command.Parameters.AddWithValue("czy_update_staz_hist", czy_update_staz_hist);
                command.Parameters.AddWithValue("@pit_osoba_imie", pit_osoba_imie);
                command.Parameters.AddWithValue("@pit_osoba_nazwisko", pit_osoba_nazwisko);
                command.Parameters.AddWithValue("@pit_osoba_stanowisko", pit_osoba_stanowisko);
                command.Parameters.AddWithValue("@czy_fss_pit_inne", czy_fss_pit_inne);
                command.Parameters.AddWithValue("@czy_kwwyn_bud", czy_kwwyn_bud);
                command.Parameters.AddWithValue("@czy_kwwyn_zus", czy_kwwyn_zus);
                command.Parameters.AddWithValue("@czy_wyplata_zus", czy_wyplata_zus);
                command.Parameters.AddWithValue("@prc_wyn_chor", prc_wyn_chor);
                command.Parameters.AddWithValue("@prc_wyn_chor_staz", prc_wyn_chor_staz);
                command.Parameters.AddWithValue("@czy_wyn_urlop", czy_wyn_urlop);
                command.Parameters.AddWithValue("@czy_etat_zmiana_3mc", czy_etat_zmiana_3mc);
                command.Parameters.AddWithValue("@czy_wyn_urlop_zmn_za", czy_wyn_urlop_zmn_za);
                command.Parameters.AddWithValue("@czy_wyn_zero_bez_dni", czy_wyn_zero_bez_dni);
                command.Parameters.AddWithValue("@czy_koszty_zero_bez_dni", czy_koszty_zero_bez_dni);
                command.Parameters.AddWithValue("@czy_wyn_minus_brak_godz", czy_wyn_minus_brak_godz);
                command.Parameters.AddWithValue("@stawkag_godz", stawkag_godz);
                command.Parameters.AddWithValue("@badlek_nazwa", badlek_nazwa);
                command.Parameters.AddWithValue("@badlek_adres1", badlek_adres1);
                command.Parameters.AddWithValue("@badlek_adres2", badlek_adres2);
                command.Parameters.AddWithValue("@badlek_info", badlek_info);
                command.Parameters.AddWithValue("@plc_wdr_info", plc_wdr_info);
                command.Parameters.AddWithValue("@kolor_lpz", kolor_lpz);
                command.Parameters.AddWithValue("@kolor_lpw", kolor_lpw);
                command.Parameters.AddWithValue("@kolor_lpk", kolor_lpk);
                command.Parameters.AddWithValue("@plc_wdr_skoryg_sum", plc_wdr_skoryg_sum);
                command.Parameters.AddWithValue("@plc_wdr_skoryg", plc_wdr_skoryg);
                command.Parameters.AddWithValue("@plc_wdr_uwagi", plc_wdr_uwagi);
                command.Parameters.AddWithValue("@plc_symbol_korekty", plc_symbol_korekty);
                command.Parameters.AddWithValue("@godz_zm1_od", godz_zm1_od);
                command.Parameters.AddWithValue("@godz_zm1_do", godz_zm1_do);
                command.Parameters.AddWithValue("@godz_zm2_od", godz_zm2_od);
                command.Parameters.AddWithValue("@godz_zm2_do", godz_zm2_do);
                command.Parameters.AddWithValue("@godz_zm3_od", godz_zm3_od);
                command.Parameters.AddWithValue("@godz_zm3_do", godz_zm3_do);
                command.Parameters.AddWithValue("@godz_noc_od", godz_noc_od);
                command.Parameters.AddWithValue("@godz_noc_do", godz_noc_do);
                command.Parameters.AddWithValue("@czy_wolne_n100", czy_wolne_n100);
                command.Parameters.AddWithValue("@dod_noc_stawka", dod_noc_stawka);
                command.Parameters.AddWithValue("@dod_noc_stawka20", dod_noc_stawka20);
                command.Parameters.AddWithValue("@czy_dyzury", czy_dyzury);
                command.Parameters.AddWithValue("@czy_data_zus_przesun", czy_data_zus_przesun);
                // The decimal is passed as given. The column's own precision and scale decide how
                // the server stores it.
                command.Parameters.AddWithValue("@wyn_postoj_pocent", wyn_postoj_pocent);
                command.Parameters.AddWithValue("@czy_postoj_staz_obniz", czy_postoj_staz_obniz);
                command.Parameters.AddWithValue("@skrklaw_prc_skl", skrklaw_prc_skl);
                command.Parameters.AddWithValue("@czy_gnadl_okr_end", czy_gnadl_okr_end);
                command.Parameters.AddWithValue("@czy_gnadl100_okr_end", czy_gnadl100_okr_end);
                command.Parameters.AddWithValue("@czy_gnadl_sred_tyg_all", czy_gnadl_sred_tyg_all);
                command.Parameters.AddWithValue("@czy_gnadl_wyn_msc", czy_gnadl_wyn_msc);
                command.Parameters.AddWithValue("@gnadl_sred_tyg", gnadl_sred_tyg);
                command.Parameters.AddWithValue("@czy_urlop_przelicz_zm_etat", czy_urlop_przelicz_zm_etat);
                command.Parameters.AddWithValue("@czy_urlop_opieka_sprawdz", czy_urlop_opieka_sprawdz);
                command.Parameters.AddWithValue("@czy_urlop_zdrowotny_sprawdz", czy_urlop_zdrowotny_sprawdz);
                command.Parameters.AddWithValue("@czy_urlop_przyslugujacy_naliczaj", czy_urlop_przyslugujacy_naliczaj);
                command.Parameters.AddWithValue("@czy_blokuj_okres_wyp", czy_blokuj_okres_wyp);
                command.Parameters.AddWithValue("@wdr_lp_podpis_1", wdr_lp_podpis_1);
                command.Parameters.AddWithValue("@wdr_lp_podpis_2", wdr_lp_podpis_2);
                command.Parameters.AddWithValue("@wdr_lp_podpis_3", wdr_lp_podpis_3);
                command.Parameters.AddWithValue("@wdr_lp_podpis_4", wdr_lp_podpis_4);
                command.Parameters.AddWithValue("@wdr_lp_dane_dod", wdr_lp_dane_dod);
                command.Parameters.AddWithValue("@wdr_karta_pracy_pole_dod", wdr_karta_pracy_pole_dod);
                command.Parameters.AddWithValue("@wdr_sad_pracy", wdr_sad_pracy);
                command.Parameters.AddWithValue("@wdr_inf_war_zatr", wdr_inf_war_zatr);
                command.Parameters.AddWithValue("@czy_delegacja_godz_pracy", czy_delegacja_godz_pracy);
                // As with kod_pracy_id, a 0 here is stored as 0, not as NULL.
                command.Parameters.AddWithValue("@ppk_tfi_id", ppk_tfi_id);
                command.Parameters.AddWithValue("@ppk_tfi_kontakt", ppk_tfi_kontakt);
                command.Parameters.AddWithValue("@ppk_umowa", ppk_umowa);

                // An empty nullable date is sent as DBNull.Value so the column becomes NULL. A
                // present value is sent as a DateTime, which AddWithValue types as datetime.
                if (ppk_umowa_data.HasValue)
                {
                    command.Parameters.AddWithValue("@ppk_umowa_data", ppk_umowa_data);
                }
                else
                {
                    command.Parameters.AddWithValue("@ppk_umowa_data", DBNull.Value);
                }

                command.Parameters.AddWithValue("@ppk_pelnomocnik", ppk_pelnomocnik);
                command.Parameters.AddWithValue("@ppk_konto", ppk_konto);
                command.Parameters.AddWithValue("@ppk_czy_id_kadry", ppk_czy_id_kadry);
                command.Parameters.AddWithValue("@ppk_czy_id_ppk", ppk_czy_id_ppk);
                command.Parameters.AddWithValue("@ppk_czy_dokument", ppk_czy_dokument);
                command.Parameters.AddWithValue("@ppk_czy_konto", ppk_czy_konto);
                command.Parameters.AddWithValue("@ppk_wpl_msc_wyp", ppk_wpl_msc_wyp);
                command.Parameters.AddWithValue("@czy_ecp_init_dnityg", czy_ecp_init_dnityg);
                command.Parameters.AddWithValue("@grafik_prc_ile", grafik_prc_ile);
                command.Parameters.AddWithValue("@wdr_komisja_pojedn", wdr_komisja_pojedn);
                command.Parameters.AddWithValue("@wdr_inf_war_zatr_abs", wdr_inf_war_zatr_abs);
                command.Parameters.AddWithValue("@wdr_zas_zatr_czy_adres", wdr_zas_zatr_czy_adres);

                // The affected-row count is discarded. An empty table gives 0 rows and no error
                // here, whereas Load would then throw because of the row count.
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Ładowanie parametrów personelu z bazy danych
        /// </summary>
        public static ParametryPrc Load(RalberiaSQLConnection connection)
        {
            // Load runs its command without a Transaction, unlike Update and pParametryPrcAfter.
            // It therefore needs a connection with no pending local transaction, which SqlClient
            // would otherwise refuse.
            DataTable tablicaParametrow = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                // SELECT * returns whatever columns the table has. Extra columns are ignored, but
                // each name read below must exist, or the DataRow indexer throws
                // ArgumentException.
                command.CommandText = "SELECT * FROM dbo.ParametryPrc";
                using (var adapter = new SqlDataAdapter(command))
                {
                    // Fill maps smallint to short, int to int, bigint to long, bit to bool, time
                    // to TimeSpan and decimal to decimal. The casts below rely on exactly these
                    // mappings.
                    adapter.Fill(tablicaParametrow);
                }
            }
            // Exactly one row is required. Both 0 and 2 rows throw, with the count in the message,
            // so an empty table ends the message with (0).
            if (tablicaParametrow.Rows.Count != 1)
            {
                throw new Exception("Pobranie parametrów personelu zwróciło nieprawidłową liczbę wierszy (" + tablicaParametrow.Rows.Count + ")");
            }
            else
            {
                // dr and tablicaParametrow.Rows[0] refer to the same row; both forms are used
                // below.
                DataRow dr = tablicaParametrow.Rows[0];
                // Each value is unboxed with a direct cast, so the column must be non-NULL and of
                // the exact matching type. An int column read as long, or a DBNull, throws
                // InvalidCastException and aborts the whole load.
                long dane_id = (long) tablicaParametrow.Rows[0]["dane_id"];
                string umowa_prc_symbol = (string) tablicaParametrow.Rows[0]["umowa_prc_symbol"];
                string aneks_prc_symbol = (string) tablicaParametrow.Rows[0]["aneks_prc_symbol"];
                string umowa_ucp_symbol = (string) tablicaParametrow.Rows[0]["umowa_ucp_symbol"];
                string umowa_ucp_rachunek = (string) dr["umowa_ucp_rachunek"];
                bool czy_umowa_ucp_data = (bool) dr["czy_umowa_ucp_data"];
                string urlop_karta_symbol = (string) tablicaParametrow.Rows[0]["urlop_karta_symbol"];
                // kod_pracy_id is one of three reads that tolerate NULL. DBNull becomes 0, so a
                // NULL and a stored 0 both reach the object as 0.
                long kod_pracy_id = tablicaParametrow.Rows[0]["kod_pracy_id"] != DBNull.Value ? (long) tablicaParametrow.Rows[0]["kod_pracy_id"] : 0;
                // pit_rok must be an int column; its value feeds the get-only Pit_rok.
                int pit_rok = (int) tablicaParametrow.Rows[0]["pit_rok"];
                string umowa_osoba = (string) tablicaParametrow.Rows[0]["umowa_osoba"];
                bool czy_update_staz_hist = (bool) tablicaParametrow.Rows[0]["czy_update_staz_hist"];
                string pit_osoba_imie = (string) tablicaParametrow.Rows[0]["pit_osoba_imie"];
                string pit_osoba_nazwisko = (string) tablicaParametrow.Rows[0]["pit_osoba_nazwisko"];
                string pit_osoba_stanowisko = (string) tablicaParametrow.Rows[0]["pit_osoba_stanowisko"];
                bool czy_fss_pit_inne = (bool) tablicaParametrow.Rows[0]["czy_fss_pit_inne"];
                bool czy_kwwyn_bud = (bool) tablicaParametrow.Rows[0]["czy_kwwyn_bud"];
                bool czy_kwwyn_zus = (bool) tablicaParametrow.Rows[0]["czy_kwwyn_zus"];
                bool czy_wyplata_zus = (bool) tablicaParametrow.Rows[0]["czy_wyplata_zus"];
                int prc_wyn_chor = (int) tablicaParametrow.Rows[0]["prc_wyn_chor"];
                int prc_wyn_chor_staz = (int) tablicaParametrow.Rows[0]["prc_wyn_chor_staz"];
                bool czy_wyn_urlop = (bool) tablicaParametrow.Rows[0]["czy_wyn_urlop"];
                bool czy_wyn_urlop_zmn_za = (bool) tablicaParametrow.Rows[0]["czy_wyn_urlop_zmn_za"];
                bool czy_etat_zmiana_3mc = (bool)tablicaParametrow.Rows[0]["czy_etat_zmiana_3mc"];
                bool czy_wyn_zero_bez_dni = (bool)tablicaParametrow.Rows[0]["czy_wyn_zero_bez_dni"];
                bool czy_koszty_zero_bez_dni = (bool)tablicaParametrow.Rows[0]["czy_koszty_zero_bez_dni"];
                bool czy_wyn_minus_brak_godz = (bool) tablicaParametrow.Rows[0]["czy_wyn_minus_brak_godz"];
                short stawkag_godz = (short) tablicaParametrow.Rows[0]["stawkag_godz"];
                string badlek_nazwa = (string) tablicaParametrow.Rows[0]["badlek_nazwa"];
                string badlek_adres1 = (string) tablicaParametrow.Rows[0]["badlek_adres1"];
                string badlek_adres2 = (string) tablicaParametrow.Rows[0]["badlek_adres2"];
                string badlek_info = (string) tablicaParametrow.Rows[0]["badlek_info"];
                string plc_wdr_info = (string) tablicaParametrow.Rows[0]["plc_wdr_info"];
                string kolor_lpz = (string) tablicaParametrow.Rows[0]["kolor_lpz"];
                string kolor_lpw = (string) tablicaParametrow.Rows[0]["kolor_lpw"];
                string kolor_lpk = (string) tablicaParametrow.Rows[0]["kolor_lpk"];
                bool plc_wdr_skoryg = (bool) tablicaParametrow.Rows[0]["plc_wdr_skoryg"];
                bool plc_wdr_skoryg_sum = (bool) tablicaParametrow.Rows[0]["plc_wdr_skoryg_sum"];
                bool plc_wdr_uwagi = (bool) tablicaParametrow.Rows[0]["plc_wdr_uwagi"];
                string plc_symbol_korekty = (string) tablicaParametrow.Rows[0]["plc_symbol_korekty"];
                // Time columns arrive as TimeSpan. A datetime column here would fail the cast.
                TimeSpan godz_zm1_od = (TimeSpan) tablicaParametrow.Rows[0]["godz_zm1_od"];
                TimeSpan godz_zm1_do = (TimeSpan) tablicaParametrow.Rows[0]["godz_zm1_do"];
                TimeSpan godz_zm2_od = (TimeSpan) tablicaParametrow.Rows[0]["godz_zm2_od"];
                TimeSpan godz_zm2_do = (TimeSpan) tablicaParametrow.Rows[0]["godz_zm2_do"];
                TimeSpan godz_zm3_od = (TimeSpan) tablicaParametrow.Rows[0]["godz_zm3_od"];
                TimeSpan godz_zm3_do = (TimeSpan) tablicaParametrow.Rows[0]["godz_zm3_do"];
                TimeSpan godz_noc_od = (TimeSpan) tablicaParametrow.Rows[0]["godz_noc_od"];
                TimeSpan godz_noc_do = (TimeSpan) tablicaParametrow.Rows[0]["godz_noc_do"];
                bool czy_wolne_n100 = (bool) tablicaParametrow.Rows[0]["czy_wolne_n100"];
                bool dod_noc_stawka = (bool) tablicaParametrow.Rows[0]["dod_noc_stawka"];
                bool dod_noc_stawka20 = (bool) tablicaParametrow.Rows[0]["dod_noc_stawka20"];
                bool czy_dyzury = (bool) tablicaParametrow.Rows[0]["czy_dyzury"];
                bool czy_data_zus_przesun = (bool) tablicaParametrow.Rows[0]["czy_data_zus_przesun"];
                decimal wyn_postoj_pocent = (decimal) tablicaParametrow.Rows[0]["wyn_postoj_pocent"];
                bool czy_postoj_staz_obniz = (bool) tablicaParametrow.Rows[0]["czy_postoj_staz_obniz"];
                int skrklaw_prc_skl = (int) tablicaParametrow.Rows[0]["skrklaw_prc_skl"];

                bool czy_gnadl_okr_end = (bool) tablicaParametrow.Rows[0]["czy_gnadl_okr_end"];
                bool czy_gnadl100_okr_end = (bool) tablicaParametrow.Rows[0]["czy_gnadl100_okr_end"];
                bool czy_gnadl_sred_tyg_all = (bool) tablicaParametrow.Rows[0]["czy_gnadl_sred_tyg_all"];
                bool czy_gnadl_wyn_msc = (bool) tablicaParametrow.Rows[0]["czy_gnadl_wyn_msc"];
                // There is no DBNull guard here, unlike kod_pracy_id, so a NULL gnadl_sred_tyg
                // stops the load.
                long gnadl_sred_tyg = (long) tablicaParametrow.Rows[0]["gnadl_sred_tyg"];

                bool czy_urlop_przelicz_zm_etat = (bool) tablicaParametrow.Rows[0]["czy_urlop_przelicz_zm_etat"];
                bool czy_urlop_opieka_sprawdz = (bool) tablicaParametrow.Rows[0]["czy_urlop_opieka_sprawdz"];
                bool czy_urlop_zdrowotny_sprawdz = (bool) tablicaParametrow.Rows[0]["czy_urlop_zdrowotny_sprawdz"];
                bool czy_urlop_przyslugujacy_naliczaj = (bool) tablicaParametrow.Rows[0]["czy_urlop_przyslugujacy_naliczaj"];

                bool czy_blokuj_okres_wyp = (bool) tablicaParametrow.Rows[0]["czy_blokuj_okres_wyp"];


                string wdr_lp_podpis_1 = (string) tablicaParametrow.Rows[0]["wdr_lp_podpis_1"];
                string wdr_lp_podpis_2 = (string) tablicaParametrow.Rows[0]["wdr_lp_podpis_2"];
                string wdr_lp_podpis_3 = (string) tablicaParametrow.Rows[0]["wdr_lp_podpis_3"];
                string wdr_lp_podpis_4 = (string) tablicaParametrow.Rows[0]["wdr_lp_podpis_4"];

                bool wdr_lp_dane_dod = (bool) tablicaParametrow.Rows[0]["wdr_lp_dane_dod"];
                string wdr_karta_pracy_pole_dod = (string) tablicaParametrow.Rows[0]["wdr_karta_pracy_pole_dod"];
                string wdr_sad_pracy = (string) tablicaParametrow.Rows[0]["wdr_sad_pracy"];
                string wdr_inf_war_zatr = (string)tablicaParametrow.Rows[0]["wdr_inf_war_zatr"];

                bool czy_delegacja_godz_pracy = (bool) tablicaParametrow.Rows[0]["czy_delegacja_godz_pracy"];

                // Same NULL-to-0 mapping as kod_pracy_id.
                long ppk_tfi_id = tablicaParametrow.Rows[0]["ppk_tfi_id"] != DBNull.Value ? (long)tablicaParametrow.Rows[0]["ppk_tfi_id"] : 0;
                string ppk_tfi_kontakt = (string)tablicaParametrow.Rows[0]["ppk_tfi_kontakt"];
                string ppk_umowa = (string)tablicaParametrow.Rows[0]["ppk_umowa"];
                // The is DateTime test is false for DBNull and for any other type, so the date
                // becomes null instead of throwing. This is the only column read with a type test.
                DateTime? ppk_umowa_data = tablicaParametrow.Rows[0]["ppk_umowa_data"] is DateTime ? (DateTime?)tablicaParametrow.Rows[0]["ppk_umowa_data"] : null;
                string ppk_pelnomocnik = (string)tablicaParametrow.Rows[0]["ppk_pelnomocnik"];
                string ppk_konto = (string)tablicaParametrow.Rows[0]["ppk_konto"];
                bool ppk_czy_id_kadry = (bool)tablicaParametrow.Rows[0]["ppk_czy_id_kadry"];
                bool ppk_czy_id_ppk = (bool)tablicaParametrow.Rows[0]["ppk_czy_id_ppk"];
                bool ppk_czy_dokument = (bool)tablicaParametrow.Rows[0]["ppk_czy_dokument"];
                bool ppk_czy_konto = (bool)tablicaParametrow.Rows[0]["ppk_czy_konto"];
                bool ppk_wpl_msc_wyp = (bool)tablicaParametrow.Rows[0]["ppk_wpl_msc_wyp"];
                bool czy_ecp_init_dnityg = (bool)tablicaParametrow.Rows[0]["czy_ecp_init_dnityg"];
                short grafik_prc_ile = (short)tablicaParametrow.Rows[0]["grafik_prc_ile"];
                string wdr_komisja_pojedn = (string)tablicaParametrow.Rows[0]["wdr_komisja_pojedn"];
                string wdr_inf_war_zatr_abs = (string)tablicaParametrow.Rows[0]["wdr_inf_war_zatr_abs"];
                bool wdr_zas_zatr_czy_adres = (bool)tablicaParametrow.Rows[0]["wdr_zas_zatr_czy_adres"];
                // Each call builds a new object, and an existing instance is not refreshed. After
                // Update, a caller must call Load again to see the stored values.
                return new ParametryPrc(dane_id, umowa_prc_symbol, aneks_prc_symbol, umowa_ucp_symbol, umowa_ucp_rachunek, czy_umowa_ucp_data, urlop_karta_symbol, kod_pracy_id, pit_rok, umowa_osoba, czy_update_staz_hist, pit_osoba_imie, pit_osoba_nazwisko, pit_osoba_stanowisko, czy_fss_pit_inne, czy_kwwyn_bud, czy_kwwyn_zus,
                    czy_wyplata_zus, prc_wyn_chor, prc_wyn_chor_staz, czy_wyn_urlop, czy_wyn_urlop_zmn_za, czy_etat_zmiana_3mc, czy_wyn_zero_bez_dni, czy_koszty_zero_bez_dni, czy_wyn_minus_brak_godz, stawkag_godz, badlek_nazwa, badlek_adres1, badlek_adres2, badlek_info, plc_wdr_info,
                    kolor_lpz, kolor_lpw, kolor_lpk, plc_wdr_skoryg, plc_wdr_skoryg_sum, plc_wdr_uwagi, plc_symbol_korekty, godz_zm1_od, godz_zm1_do, godz_zm2_od, godz_zm2_do, godz_zm3_od, godz_zm3_do, godz_noc_od, godz_noc_do,
                    czy_wolne_n100, dod_noc_stawka, dod_noc_stawka20, czy_dyzury, czy_data_zus_przesun, wyn_postoj_pocent, czy_postoj_staz_obniz, skrklaw_prc_skl,
                    czy_gnadl_okr_end, czy_gnadl100_okr_end, czy_gnadl_sred_tyg_all, czy_gnadl_wyn_msc, gnadl_sred_tyg, czy_urlop_przelicz_zm_etat, czy_urlop_opieka_sprawdz,
                    czy_urlop_zdrowotny_sprawdz, czy_urlop_przyslugujacy_naliczaj, czy_blokuj_okres_wyp, wdr_lp_podpis_1, wdr_lp_podpis_2, wdr_lp_podpis_3, wdr_lp_podpis_4, wdr_lp_dane_dod,
                    wdr_karta_pracy_pole_dod, wdr_sad_pracy, wdr_inf_war_zatr, czy_delegacja_godz_pracy, ppk_tfi_id, ppk_tfi_kontakt, ppk_umowa, ppk_umowa_data, ppk_pelnomocnik, ppk_konto,
                    ppk_czy_id_kadry, ppk_czy_id_ppk, ppk_czy_dokument, ppk_czy_konto, ppk_wpl_msc_wyp, czy_ecp_init_dnityg, grafik_prc_ile, wdr_komisja_pojedn, wdr_inf_war_zatr_abs, wdr_zas_zatr_czy_adres);
            }
        }

        /// <summary>
        /// Uruchomienie procedury po zapisaniu parametrów personelu
        /// </summary>
        public static void pParametryPrcAfter(RalberiaSQLConnection connection, SqlTransaction transakcja, ref string info)
        {
            // Runs in the caller's transaction, like Update, so whatever the procedure changes is
            // committed or rolled back along with it.
            using (SqlCommand command = connection.CreateCommand())
            {
                // With CommandType.StoredProcedure, CommandText is taken as the procedure name and
                // parameters are bound by name.
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pParametryPrcAfter";

                command.Transaction = transakcja;
                // @info is declared as varchar of 250 and marked Output. The procedure must
                // therefore have an output parameter of that name.
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                // ExecuteReader runs the procedure. The single Read moves to the first row of a
                // first result set, if there is one, and reads no values from it.
                using (SqlDataReader sqlDataReader = command.ExecuteReader())
                {
                    // wykonaj tylko raz
                    sqlDataReader.Read();
                    // Output parameters are filled only once the reader is closed. Reading @info
                    // before Close would not give the procedure's value.
                    sqlDataReader.Close();
                }

                // info is overwritten with the procedure's text. A NULL output comes back as
                // DBNull.Value, and this cast then throws InvalidCastException.
                info = (string)command.Parameters["@info"].Value;
            }
        }
    }
}
