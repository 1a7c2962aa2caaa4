/*
 * Models one user right as a flat record and supplies the numeric right codes as a long-based
 * enum. Parse turns a data reader's result set into a list of these records. It first maps known
 * column names to ordinals using the reader's schema table, then reads every row, using defaults
 * for columns that are missing or null. ToString flattens a record into one semicolon-separated
 * line.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Windows.Forms;

namespace SytaVo.SQL.User
{
    /// <summary>
    /// Klasa reprezentująca prawo użytkownika
    /// </summary>
    internal class UsrPrawa
    {
        /// <summary>
        /// Zawiera przypisane struktury typu <c>Uprawnienie</c>.
        /// </summary>
        public enum Uprawnienie : long
        {
            /// <summary>Odpowiada wartości 5025</summary>
            KasaWszystkie = (long)5025,
            /// <summary>
            /// The enum is backed by long, matching the 64-bit ids that Parse reads. The Personel
            /// entries run from 12000 to 12900; for example, names extending PersonelListaPrac take
            /// values 12101 to 12180 next to its own 12100.
            /// </summary>
            Personel = (long)12000,
            PersonelListaPrac = (long)12100,
            PersonelListaPracTylkoPodglad = (long)12101,
            PersonelListaPracDanePersonalne = (long)12102,
            PersonelListaPracDaneEwidencyjne = (long)12104,
            PersonelListaPracRodzina = (long)12106,
            PersonelListaPracHistoriaPracy = (long)12108,
            PersonelListaPracUmowyOPrace = (long)12120,
            PersonelListaPracUCP = (long)12122,
            PersonelListaPracSaldoUrlopow = (long)12130,
            PersonelListaPracParametryWyplat = (long)12132,
            PersonelListaPracSkladnikiWyplat = (long)12134,
            PersonelListaPracZUS = (long)12140,
            PersonelListaPracPPK = (long)12144,
            PersonelListaPracPozyczki = (long)12150,
            PersonelListaPracAlimenty = (long)12152,
            PersonelListaPracRODO = (long)12170,
            PersonelListaPracRyczaltySamochodowe = (long)12180,
            PersonelListaUmowCywilnych = (long)12200,
            PersonelRCP = (long)12300,
            PersonelListaWyplat = (long)12400,
            PersonelListaWyplatPozycjaEdycja = (long)12410,
            PersonelZasilkiZUS = (long)12500,
            PersonelKartotekaPodatkowa = (long)12600,
            PersonelPIT = (long)12700,
            PersonelPITPodpis = (long)12710,
            PersonelPITWysyłka = (long)12720,
            PersonelPITTrybRzeczywisty = (long)12730,
            PersonelPITEdycjaXML = (long)12740,
            PersonelWiadomosciEmailListyPac = (long)12782,
            PersonelWiadomosciEmailPIT = (long)12784,
            PersonelWiadomosciEmailRCP = (long)12786,
            PersonelDefinicje = (long)12900,
            SprzedazZatwierdz = (long)1012,
            SprzedazOdtwierdz = (long)1014,
            SprzedazIndeksyStanMinus = (long)1016,
            MagazynZatwierdz = (long)2012,
            MagazynOdtwierdz = (long)2014,
            WydanieLista = (long)2110,
            WydanieZatwierdz = (long)2112,
            WydanieOdtwierdz = (long)2114,
            PrzyjecieLista = (long)2210,
            PrzyjecieZatwierdz = (long)2212,
            PrzyjecieOdtwierdz = (long)2214,
            ZakupZatwierdz = (long)3012,
            ZakupOdtwierdz = (long)3014,
            ZamowienieOdbiorcowZatwierdz = (long)4012,
            ZamowienieOdbiorcowOdtwierdz = (long)4014,
            ZamowienieDostawcowZatwierdz = (long)4022,
            ZamowienieDostawcowOdtwierdz = (long)4024,
            DokumentyZleceń = (long)4200,
            ZleceniaDodawanieEdycja = (long)4232,
            ZleceniaAktualizacjaEtapow = (long)4234,
            BankEdycjaZatwierdzonego = (long)5015,
            PrzelewAnulowanieWyslania = (long)5032,
            KooperacjaZatwierdz = (long)6012,
            KooperacjaOdtwierdz = (long)6014,
            KooperacjaOdbierzPolprodukt = (long)6020,
            KooperacjaPrzekaz = (long)6030,
            KontrahenciEDIFolder = (long)7012,
            EwidencjaZakopowKsiegowanie = (long)9012,
            EwidencjaZakopowOdksiegowanie = (long)9014,
            EwidencjaSprzedazyKsiegowanie = (long)9022,
            EwidencjaSprzedazyOdksiegowanie = (long)9024,
            DeklaracjaVATTrybRzeczywisty = (long)9042,
            DeklaracjaVATPodpis = (long)9044,
            DeklaracjaVATWysyłka = (long)9046,
            JednolityPlikKontrolny = (long)9080,
            JednolityPlikKontrolnyGenerowanie = (long)9082,
            JednolityPlikKontrolnyWysyłka = (long)9084,
            JednolityPlikKontrolnyTrybRzeczywisty = (long)9086,
            MtwKsiegowanie = (long)10022,
            MtwOdksiegowanie = (long)10024,
            MtwRentAdd = (long)10110,
            MtwRentEdit = (long)10120,
            MtwRentProt = (long)10145,
            FinanseZatwierdz = (long)11102,
            FinanseOdtwierdz = (long)11104,
            FinanseImportDekretowEwdSpr = (long)11141,
            FinanseImportDekretowEwdZak = (long)11142,
            FinanseImportDekretowDokMag = (long)11143,
            FinanseImportDekretowDokKas = (long)11144,
            FinanseImportDekretowDokBan = (long)11145,
            FinanseImportDekretowMtwOperacja = (long)11146,
            FinanseImportDekretowListaPlac = (long)11147,
            FinanseImportDekretowRMK = (long)11148,
            FinanseImportDekretowInnne = (long)11149,
            eSprawozdania = (long)11800,
            eSprawozdaniaGenerowanie = (long)11810,
            eSprawozdaniaPodpis = (long)11815,
            eSprawozdaniaWysyłka = (long)11820,
            eSprawozdaniaTrybRzeczywisty = (long)11830,
            /// <summary>
            /// ListaWyplat has the same value, 12400, as PersonelListaWyplat, so the two names
            /// compare equal and converting 12400 back to a name can return either one.
            /// </summary>
            ListaWyplat = (long)12400,
            ListaWyplatZatwierdz = (long)12402,
            ListaWyplatOdtwierdz = (long)12404,
            ListaWyplatWyplacenie = (long)12406,
            ListaWyplatWycofanieWyplacenia = (long)12408,
            ListaWyplatKsi = (long)12422,
            ListaWyplatKsiUndo = (long)12424,
            ReserveDell = (long)13320,
            KartaModul = (long)13500,
            Arena = (long)15000,
            ArenaImprezaEdit = (long)15110,
            ArenaImprezaZmSt = (long)15120,
            ArenaObiektEdit = (long)15910,
            AdministracjaUzytkownicy = (long)19010,
            AdministracjaOkresClose = (long)19060,
            AdministracjaRODO = (long)19070,
            AdministracjaPlikiObiektow = (long)19090,
            DziennikZadań = (long)30000,
            TerminalMenuGlowne = (long)80100,
        }

        long _prawo_id_nad;
        long _prawo_id;
        string _nazwa;
        bool _czy_prawo;
        string _menu;


        /// <summary>
        /// These properties get and set the fields with no validation and no change notification,
        /// so unlike Poz in DDokNotaDok, edits here are not reported to any listener.
        /// </summary>
        public long Prawo_id_nad
        {
            set { _prawo_id_nad = value; }
            get { return _prawo_id_nad; }
        }

        public long Prawo_id
        {
            set { _prawo_id = value; }
            get { return _prawo_id; }
        }

        public string Nazwa
        {
            set { _nazwa = value; }
            get { return _nazwa; }
        }

        public bool Czy_prawo
        {
            set { _czy_prawo = value; }
            get { return _czy_prawo; }
        }

        public string Menu
        {
            set { _menu = value; }
            get { return _menu; }
        }

        /// <summary>
        /// Used only by Parse, which creates an empty object and then assigns the fields directly.
        /// </summary>
        private UsrPrawa()
        {

        }
        
        /// <summary>
        /// Tworzy obiekt z wartościami przekazanymi przez parametry.
        /// </summary>
        public UsrPrawa(long prawo_id_nad, long prawo_id, string nazwa, bool czy_prawo, string menu)
        {
            // Stores the arguments as given with no checks. Unlike Parse, which substitutes empty
            // strings, null values for nazwa or menu are kept here.
            _prawo_id_nad = prawo_id_nad; 
            _prawo_id = prawo_id; 
            _nazwa = nazwa; 
            _czy_prawo = czy_prawo;
            _menu = menu;
        }

        
        /// <summary>
        /// Odczytuje przekazany obiekt i dodaje elementy do listy typu <c>UsrPrawa</c>.
        /// </summary>
        public static List<UsrPrawa> Parse(IDataReader reader)
        {
            // A reader with no rows produces an empty list, never null.
            List<UsrPrawa> retList = new List<UsrPrawa>();
            // An ordinal of -1 means the column is absent, and each read below checks that the
            // ordinal is at least zero before touching the reader.
            int nIdPrawoNad = -1;
            int nIdPrawo = -1;
            int nIdNazwa = -1;
            int nIdCzyPrawo = -1;
            int nIdMenu = -1;
            // Uses the schema table's first two columns by position; for ADO.NET readers these are
            // ColumnName and ColumnOrdinal. Names must match exactly, including case. Unknown
            // columns are ignored, and if a name repeats, the last ordinal wins.
            foreach (DataRow dataRow in reader.GetSchemaTable().Rows)
            {
                switch (dataRow[0].ToString())
                {
                    case "prawo_id_nad":
                        // The value is unboxed to int, which works because ColumnOrdinal is stored
                        // as an int in the schema table.
                        nIdPrawoNad = (int)dataRow[1];
                        break;
                    case "prawo_id":
                        nIdPrawo = (int)dataRow[1];
                        break;
                    case "nazwa":
                        nIdNazwa = (int)dataRow[1];
                        break;
                    case "czy_prawo":
                        nIdCzyPrawo = (int)dataRow[1];
                        break;
                    case "menu":
                        nIdMenu = (int)dataRow[1];
                        break;
                }
            }

            // Reads the reader to the end of its current result set without closing it, so the
            // caller keeps ownership. The casts unbox, so columns that are present must come back
            // as exactly bigint, bit and character types; an int id, for example, throws
            // InvalidCastException. Example: a result with only prawo_id = 12100 and nazwa NULL
            // gives Prawo_id 12100, Prawo_id_nad 0, Nazwa "", Czy_prawo false and Menu "".
            while (reader.Read())
            {
                UsrPrawa p = new UsrPrawa();                
                p._prawo_id_nad = (nIdPrawoNad >= 0) && (!reader.IsDBNull(nIdPrawoNad)) ? (long)reader[nIdPrawoNad] : (long)0;
                p._prawo_id = (nIdPrawo >= 0) && (!reader.IsDBNull(nIdPrawo)) ? (long)reader[nIdPrawo] : (long)0;
                p._nazwa = (nIdNazwa >= 0) && (!reader.IsDBNull(nIdNazwa)) ? (string)reader[nIdNazwa] : "";
                p._czy_prawo = (nIdCzyPrawo >= 0) && (!reader.IsDBNull(nIdCzyPrawo)) ? (bool)reader[nIdCzyPrawo] : false;
                p._menu = (nIdMenu >= 0) && (!reader.IsDBNull(nIdMenu)) ? (string)reader[nIdMenu] : "";
                retList.Add(p);
            }
            return retList;
        }

        /// <summary>
        /// Zwraca wszystkie zmienne obiektu oddzielone średnikiem.
        /// </summary>
        public override string ToString()
        {
            // The field order here differs from the constructor:
            // prawo_id_nad;prawo_id;czy_prawo;menu;nazwa. The bool prints as True or False, and no
            // quoting is applied. For example, 12000, 12100, true, an empty menu and the name
            // Lista give 12000;12100;True;;Lista. A null menu or name from the public constructor
            // prints as nothing.
            return this._prawo_id_nad.ToString() + ";" + this._prawo_id.ToString() + ";" + this._czy_prawo.ToString() + ";" + this._menu + ";" + this._nazwa;
        }
    }
}
