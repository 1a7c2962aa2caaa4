/*
 * Holds one record of the dbo.Towar data as typed members and gathers static methods that read and
 * write that data through stored procedures and five inline SQL statements. Every database method
 * gets a SqlCommand from the RalberiaSQLConnection and attaches the caller's SqlTransaction where
 * it takes one. It then adds named parameters that must match the procedure's own names. Finally
 * it either executes and copies output parameters into ref arguments, or fills a DataTable or
 * DataSet. Typy.DDane arguments go as table-valued parameters of type dbo.dDane and are left out
 * when null or empty. Parse is the way back from a data reader to Towar objects, matching columns
 * by name and using defaults for missing or NULL values.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using ZenriBex;
using SytaVo.SQL;

namespace SytaVo.SQL
{
    /// <summary>
    /// Instances carry data only: apart from Parse, which builds them, no static method here uses a
    /// Towar instance, so changing a property writes nothing to the database. To persist values, a
    /// caller passes them to pTowar one by one. The class is internal, so only this assembly sees
    /// it. The protected backing fields are reachable from derived classes, while the
    /// auto-properties with private setters are not.
    /// </summary>
    internal class Towar
    {
        #region private fields

        /// <summary>
        /// Backing fields for the public properties below. Parse writes them directly rather than
        /// through the setters, which it can do because it is a member of this class. Value-type
        /// fields stay 0 or false until a constructor or Parse assigns them.
        /// </summary>
        protected long _towar_id;
        protected bool _aktywny;
        protected bool _czy_komplet;
        protected long _rodzaj_id;
        protected bool _czy_towar;
        protected long _cennik_id;
        protected long _jm_id;
        protected long _vat_id;
        protected string _nazwa_fis;
        protected decimal _cenaz;
        protected decimal _cenan;
        protected decimal _cenab;
        protected short _vat_prc;
        protected decimal _stan;
        protected decimal _stan_min;
        protected decimal _stan_max;
        protected decimal _masa;
        protected long _gwarancja_id;
        protected short _gwarancja;
        protected bool _czy_waga;
        protected long _dostawca_id;
        protected long _producent_id;
        protected bool _czy_kasa_fis;
        protected string _kodplu;
        protected string _kodcn;
        protected long _typ_id;
        protected string _typ;
        protected long _typ_rej_id;
        protected string _typ_rej;
        protected long _typ_ksi_id;
        protected string _typ_ksi;
        protected long _typ_vat_id;
        protected string _typ_vat;
        protected long _typ_vat_poz_id;
        protected bool _czy_rezskl_dokzao;
        /// <summary>
        /// Only the ten string fields from here on start as empty strings. The string fields
        /// declared above (_nazwa_fis, _kodplu, _kodcn and the four _typ names) start as null. So a
        /// Towar made with the parameterless constructor and never filled returns null from those
        /// properties and "" from these.
        /// </summary>
        protected string _symbol = "";
        protected string _nazwa = "";
        protected string _kodprod = "";
        protected string _cennik = "";
        protected string _jm = "";
        protected string _vat_kod = "";
        protected string _opis = "";
        protected string _ean = "";
        protected string _pkwiu = "";
        protected string _konto = "";

        #endregion

        #region public fields

        /// <summary>
        /// The properties here that wrap a protected field pass values straight through with no
        /// checks or conversion. A setter stores whatever it is given, including null for the
        /// strings and negative values for the decimal and id members.
        /// </summary>
        public long Towar_id
        {
            get { return _towar_id; }
            set { _towar_id = value; }
        }

        public bool Aktywny
        {
            get { return _aktywny; }
            set { _aktywny = value; }
        }

        public bool Czy_komplet
        {
            get { return _czy_komplet; }
            set { _czy_komplet = value; }
        }

        public long Rodzaj_id
        {
            get { return _rodzaj_id; }
            set { _rodzaj_id = value; }
        }

        public bool Czy_towar
        {
            get { return _czy_towar; }
            set { _czy_towar = value; }
        }

        public long Cennik_id
        {
            get { return _cennik_id; }
            set { _cennik_id = value; }
        }

        public long Jm_id
        {
            get { return _jm_id; }
            set { _jm_id = value; }
        }

        public long Vat_id
        {
            get { return _vat_id; }
            set { _vat_id = value; }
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

        public string Nazwa_fis
        {
            get { return _nazwa_fis; }
            set { _nazwa_fis = value; }
        }

        public string Kodprod
        {
            get { return _kodprod; }
            set { _kodprod = value; }
        }

        public string Cennik
        {
            get { return _cennik; }
            set { _cennik = value; }
        }

        public string Jm
        {
            get { return _jm; }
            set { _jm = value; }
        }

        public decimal Cenaz
        {
            get { return _cenaz; }
            set { _cenaz = value; }
        }

        public decimal Cenan
        {
            get { return _cenan; }
            set { _cenan = value; }
        }

        public decimal Cenab
        {
            get { return _cenab; }
            set { _cenab = value; }
        }

        public string Vat_kod
        {
            get { return _vat_kod; }
            set { _vat_kod = value; }
        }

        public short Vat_prc
        {
            get { return _vat_prc; }
            set { _vat_prc = value; }
        }

        public decimal Stan
        {
            get { return _stan; }
            set { _stan = value; }
        }

        public string Opis
        {
            get { return _opis; }
            set { _opis = value; }
        }

        public string Ean
        {
            get { return _ean; }
            set { _ean = value; }
        }

        public string Pkwiu
        {
            get { return _pkwiu; }
            set { _pkwiu = value; }
        }

        public decimal Stan_min
        {
            get { return _stan_min; }
            set { _stan_min = value; }
        }

        public decimal Stan_max
        {
            get { return _stan_max; }
            set { _stan_max = value; }
        }

        public string Konto
        {
            get { return _konto; }
            set { _konto = value; }
        }

        public decimal Masa
        {
            get { return _masa; }
            set { _masa = value; }
        }

        /// <summary>
        /// Masab has no backing field and a private setter, so it is read-only outside this class.
        /// It gets its value from the full constructor or from Parse, and a caller that needs
        /// another value must build a new instance.
        /// </summary>
        public decimal Masab { get; private set; }

        public long Gwarancja_id
        {
            get { return _gwarancja_id; }
            set { _gwarancja_id = value; }
        }

        public short Gwarancja
        {
            get { return _gwarancja; }
            set { _gwarancja = value; }
        }

        /// <summary>
        /// Unlike its neighbours, Gatunek is an auto-property with a public setter and no
        /// initializer. It stays null on the parameterless constructor until set, while Parse puts
        /// "" in it for a missing or NULL column.
        /// </summary>
        public string Gatunek { get; set; }

        public bool Czy_waga
        {
            get { return _czy_waga; }
            set { _czy_waga = value; }
        }

        public long Dostawca_id
        {
            get { return _dostawca_id; }
            set { _dostawca_id = value; }
        }

        public long Producent_id
        {
            get { return _producent_id; }
            set { _producent_id = value; }
        }

        public bool Czy_kasa_fis
        {
            get { return _czy_kasa_fis; }
            set { _czy_kasa_fis = value; }
        }

        public string Kodplu
        {
            get { return _kodplu; }
            set { _kodplu = value; }
        }

        public string Kodcn
        {
            get { return _kodcn; }
            set { _kodcn = value; }
        }

        public long Typ_id
        {
            get { return _typ_id; }
            set { _typ_id = value; }
        }

        public string Typ
        {
            get { return _typ; }
            set { _typ = value; }
        }

        public long Typ_rej_id
        {
            get { return _typ_rej_id; }
            set { _typ_rej_id = value; }
        }

        public string Typ_rej
        {
            get { return _typ_rej; }
            set { _typ_rej = value; }
        }

        public long Typ_ksi_id
        {
            get { return _typ_ksi_id; }
            set { _typ_ksi_id = value; }
        }

        public string Typ_ksi
        {
            get { return _typ_ksi; }
            set { _typ_ksi = value; }
        }

        public long Typ_vat_id
        {
            get { return _typ_vat_id; }
            set { _typ_vat_id = value; }
        }

        public string Typ_vat
        {
            get { return _typ_vat; }
            set { _typ_vat = value; }
        }

        public long Typ_vat_poz_id
        {
            get { return _typ_vat_poz_id; }
            set { _typ_vat_poz_id = value; }
        }

        public bool Czy_rezskl_dokzao
        {
            get { return _czy_rezskl_dokzao; }
            set { _czy_rezskl_dokzao = value; }
        }

        /// <summary>
        /// From here to the end of the region every member is an auto-property with a private
        /// setter. Callers can read but not change them; their values come from the full
        /// constructor or from Parse.
        /// </summary>
        public long Dieta_jm_id { get; private set; }

        public short Dieta_jm_wrt { get; private set; }

        public decimal Dieta_ubytek { get; private set; }

        /// <summary>
        /// The four Wymiar_ values are nullable so that a NULL column stays null instead of
        /// becoming 0. pTowar sends a null one as DBNull.Value, so a caller who passes these values
        /// on to pTowar keeps that distinction.
        /// </summary>
        public decimal? Wymiar_dl { get; private set; }

        public decimal? Wymiar_sz { get; private set; }

        public decimal? Wymiar_gr { get; private set; }

        public decimal? Wymiar_sr { get; private set; }

        public short Paczka_ilosc { get; private set; }

        public int Czas { get; private set; }

        public string Grupa_mater { get; private set; }

        public string Atest_rodzaj { get; private set; }

        public string Atest_norma { get; private set; }

        public string Partia_cecha { get; private set; }

        public bool Czy_partia_cecha { get; private set; }

        public string Partia_data { get; private set; }

        public bool Czy_partia_data { get; private set; }

        public bool Czy_split_payment { get; private set; }

        /// <summary>
        /// Gtu_id and Odp are nullable for the same reason. Parse leaves them null when the column
        /// is missing or NULL, and both pTowar and pTowar_lst map a null argument to DBNull.Value.
        /// </summary>
        public long? Gtu_id { get; private set; }

        public long? Odp { get; private set; }

        #endregion

        /// <summary>
        /// Parse uses this constructor and then assigns every member. Called directly, it leaves
        /// numbers at 0, flags false, nullable members null, and strings as set by the field
        /// initializers.
        /// </summary>
        public Towar()
        { }

        /// <summary>
        /// Takes a value for every member except _nazwa_fis and _czy_kasa_fis, which keep their
        /// defaults (null and false) and can be set later through Nazwa_fis and Czy_kasa_fis.
        /// Arguments are stored exactly as given, with no validation. The parameter order is its
        /// own and differs from pTowar's, so positional calls need checking against this list.
        /// </summary>
        public Towar(long towar_id, bool aktywny, bool czy_komplet, long rodzaj_id, bool czy_towar, long cennik_id,
            long jm_id, long vat_id, string symbol, string nazwa, string kodprod, string jm, string cennik, decimal cenaz,
            decimal cenan, decimal cenab, string vat_kod, short vat_prc, decimal stan, string opis, string ean, string pkwiu,
            decimal stan_min, decimal stan_max, string konto, decimal masa, decimal masab, long gwarancja_id, short gwarancja,
            string gatunek, bool czy_waga, long dostawca_id, long producent_id, string kodplu, string kodcn, long typ_id,
            string typ, long typ_rej_id, string typ_rej, long typ_ksi_id, string typ_ksi, long typ_vat_id, string typ_vat,
            long typ_vat_poz_id, bool czy_rezskl_dokzao, long dieta_jm_id, short dieta_jm_wrt, decimal dieta_ubytek,
            decimal? wymiar_dl, decimal? wymiar_sz, decimal? wymiar_gr, decimal? wymiar_sr, short paczka_ilosc,
            int czas, string grupa_mater, string atest_rodzaj, string atest_norma, string partia_cecha, bool czy_partia_cecha,
            string partia_data, bool czy_partia_data, bool czy_split_payment, long? gtu_id, long? odp)
        {
            _towar_id = towar_id;
            _aktywny = aktywny;
            _czy_komplet = czy_komplet;
            _rodzaj_id = rodzaj_id;
            _czy_towar = czy_towar;
            _cennik_id = cennik_id;
            _jm_id = jm_id;
            _vat_id = vat_id;
            _symbol = symbol;
            _nazwa = nazwa;
            _kodprod = kodprod;
            _jm = jm;
            _cennik = cennik;
            _cenaz = cenaz;
            _cenan = cenan;
            _cenab = cenab;
            _vat_kod = vat_kod;
            _vat_prc = vat_prc;
            _stan = stan;
            _opis = opis;
            _ean = ean;
            _pkwiu = pkwiu;
            _stan_min = stan_min;
            _stan_max = stan_max;
            _konto = konto;
            _masa = masa;
            // Private setters are reachable here because the constructor is inside the class. This
            // is how Masab and the later read-only properties receive their values.
            Masab = masab;
            _gwarancja_id = gwarancja_id;
            _gwarancja = gwarancja;
            Gatunek = gatunek;
            _czy_waga = czy_waga;
            _dostawca_id = dostawca_id;
            _producent_id = producent_id;
            _kodplu = kodplu;
            _kodcn = kodcn;
            _typ_id = typ_id;
            _typ = typ;
            _typ_rej_id = typ_rej_id;
            _typ_rej = typ_rej;
            _typ_ksi_id = typ_ksi_id;
            _typ_ksi = typ_ksi;
            _typ_vat_id = typ_vat_id;
            _typ_vat = typ_vat;
            _typ_vat_poz_id = typ_vat_poz_id;
            _czy_rezskl_dokzao = czy_rezskl_dokzao;
            Dieta_jm_id = dieta_jm_id;
            Dieta_jm_wrt = dieta_jm_wrt;
            Dieta_ubytek = dieta_ubytek;
            Wymiar_dl = wymiar_dl;
            Wymiar_sz = wymiar_sz;
            Wymiar_gr = wymiar_gr;
            Wymiar_sr = wymiar_sr;
            Paczka_ilosc = paczka_ilosc;
            Czas = czas;
            Grupa_mater = grupa_mater;
            Atest_rodzaj = atest_rodzaj;
            Atest_norma = atest_norma;
            Partia_cecha = partia_cecha;
            Czy_partia_cecha = czy_partia_cecha;
            Partia_data = partia_data;
            Czy_partia_data = czy_partia_data;
            Czy_split_payment = czy_split_payment;
            Gtu_id = gtu_id;
            Odp = odp;
        }

        /// <summary>
        /// Dodaje lub modyfikuje rekord w towary
        /// </summary>
        public static void pTowar(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long towar_id,
                                   bool aktywny, bool czy_komplet, bool czy_opakow, long opakowanie_id, long rodzaj_id,
                                   long cennik_id, string symbol, string nazwa, string nazwa_fis, string opis,
                                   string uwagi, bool czy_wdr_opis, long producent_id, string kodprod, decimal cenaz,
                                   decimal cenan, decimal cenab, long vat_id, bool czy_stala_cena, long jm_id,
                                   short precyzja, string ean, string pkwiu, string kodplu, string kodcn, decimal stan_min,
                                   decimal stan_max, string konto, decimal masa, decimal masab, long gwarancja_id,
                                   short gwarancja, string gatunek, bool czy_waga, bool czy_kasa_fis, bool czy_cenaz_zero, 
                                   bool czy_rezskl_dokzao, long dieta_jm_id, short dieta_jm_wrt, decimal dieta_ubytek, 
                                   decimal? wymiar_dl, decimal? wymiar_sz, decimal? wymiar_gr, decimal? wymiar_sr, short paczka_ilosc,
                                   int czas, string grupa_mater, string atest_rodzaj, string atest_norma, bool czy_split_payment,
                                   long? gtu_id, long? odp, string usr_nazwa, ref short blad, ref string info)
        {
            // Runs pTowar inside the caller's transaction. Several inputs have no matching member
            // on Towar: czy_opakow, opakowanie_id, uwagi, czy_wdr_opis, czy_stala_cena, precyzja,
            // czy_cenaz_zero and usr_nazwa. Conversely, Towar members such as stan or the typ
            // fields are not sent. So a Towar cannot be handed over whole; the caller supplies
            // each value separately.
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowar";
                command.Transaction = transakcja;
                // towar_id goes in and comes back. AddWithValue infers BigInt from the long, and
                // the InputOutput direction lets the procedure overwrite it. The value read back
                // after execution replaces the caller's variable through the ref parameter. For
                // example, a caller passing 0 ends up with whatever id the procedure assigned, or
                // still 0 if the procedure left the parameter unchanged.
                command.Parameters.AddWithValue("@towar_id", towar_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@aktywny", aktywny);
                command.Parameters.AddWithValue("@czy_komplet", czy_komplet);
                // SqlClient binds stored-procedure parameters by name, so the order of these calls
                // does not matter. A misspelt name, however, fails when the command executes.
                command.Parameters.AddWithValue("@czy_opakow", czy_opakow);
                command.Parameters.AddWithValue("@opakowanie_id", opakowanie_id);
                command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                command.Parameters.AddWithValue("@cennik_id", cennik_id);
                command.Parameters.AddWithValue("@symbol", symbol);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@nazwa_fis", nazwa_fis);
                command.Parameters.AddWithValue("@opis", opis);
                command.Parameters.AddWithValue("@uwagi", uwagi);
                command.Parameters.AddWithValue("@czy_wdr_opis", czy_wdr_opis);
                command.Parameters.AddWithValue("@producent_id", producent_id);
                command.Parameters.AddWithValue("@kodprod", kodprod);
                command.Parameters.AddWithValue("@kodcn", kodcn);
                command.Parameters.AddWithValue("@cenaz", cenaz);
                command.Parameters.AddWithValue("@cenan", cenan);
                command.Parameters.AddWithValue("@cenab", cenab);
                command.Parameters.AddWithValue("@vat_id", vat_id);
                command.Parameters.AddWithValue("@czy_stala_cena", czy_stala_cena);
                command.Parameters.AddWithValue("@jm_id", jm_id);
                command.Parameters.AddWithValue("@precyzja", precyzja);
                command.Parameters.AddWithValue("@ean", ean);
                command.Parameters.AddWithValue("@pkwiu", pkwiu);
                command.Parameters.AddWithValue("@kodplu", kodplu);
                command.Parameters.AddWithValue("@stan_min", stan_min);
                command.Parameters.AddWithValue("@stan_max", stan_max);
                command.Parameters.AddWithValue("@konto", konto);
                command.Parameters.AddWithValue("@masa", masa);
                command.Parameters.AddWithValue("@masab", masab);
                command.Parameters.AddWithValue("@gwarancja_id", gwarancja_id);
                command.Parameters.AddWithValue("@gwarancja", gwarancja);
                command.Parameters.AddWithValue("@gatunek", gatunek);
                command.Parameters.AddWithValue("@czy_waga", czy_waga);
                command.Parameters.AddWithValue("@czy_kasa_fis", czy_kasa_fis);
                command.Parameters.AddWithValue("@czy_cenaz_zero", czy_cenaz_zero);
                command.Parameters.AddWithValue("@czy_rezskl_dokzao", czy_rezskl_dokzao);
                command.Parameters.AddWithValue("@dieta_jm_id", dieta_jm_id);
                command.Parameters.AddWithValue("@dieta_jm_wrt", dieta_jm_wrt);
                command.Parameters.AddWithValue("@dieta_ubytek", dieta_ubytek);
                // Each Wymiar_ value goes as SQL NULL when the argument is null and as its decimal
                // otherwise. The (object) cast gives the conditional a common type, since decimal?
                // and DBNull have no conversion between them.
                command.Parameters.AddWithValue("@wymiar_dl", (wymiar_dl.HasValue) ? wymiar_dl : (object)DBNull.Value);
                command.Parameters.AddWithValue("@wymiar_sz", (wymiar_sz.HasValue) ? wymiar_sz : (object)DBNull.Value);
                command.Parameters.AddWithValue("@wymiar_gr", (wymiar_gr.HasValue) ? wymiar_gr : (object)DBNull.Value);
                command.Parameters.AddWithValue("@wymiar_sr", (wymiar_sr.HasValue) ? wymiar_sr : (object)DBNull.Value);
                command.Parameters.AddWithValue("@paczka_ilosc", paczka_ilosc);
                command.Parameters.AddWithValue("@czas", czas);
                command.Parameters.AddWithValue("@grupa_mater", grupa_mater);
                command.Parameters.AddWithValue("@atest_rodzaj", atest_rodzaj);
                command.Parameters.AddWithValue("@atest_norma", atest_norma);
                command.Parameters.AddWithValue("@czy_split_payment", czy_split_payment);
                // gtu_id and odp follow the same null-to-DBNull rule as the dimensions, written as
                // if/else instead of a conditional. Either way the parameter is always added, so
                // the procedure never runs without it.
                if (gtu_id.HasValue)
                {
                    command.Parameters.AddWithValue("@gtu_id", gtu_id);
                }
                else
                {
                    command.Parameters.AddWithValue("@gtu_id", DBNull.Value);
                }
                if (odp.HasValue)
                {
                    command.Parameters.AddWithValue("@odp", odp);
                }
                else
                {
                    command.Parameters.AddWithValue("@odp", DBNull.Value);
                }
                command.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                // @blad and @info are pure outputs with explicit types. SmallInt lets the value
                // unbox to short, and VarChar with size 250 also caps the length of the message
                // the caller can receive.
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                // ExecuteReader is used with a single Read and an explicit Close. SqlClient fills
                // output parameter values only once the reader has been closed, so this step must
                // come before the outputs are read. Any rows the procedure selects are discarded.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // Each cast needs the procedure to have assigned that output. A SQL NULL arrives
                // as DBNull.Value and the unboxing cast throws InvalidCastException. By then the
                // procedure's work is done, and the exception reaches the caller with its
                // transaction still open, since this method neither commits nor rolls back.
                towar_id = (long)command.Parameters["@towar_id"].Value;
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Usuwa rekord z towary
        /// </summary>
        public static void pTowar_del(RalberiaSQLConnection connection, SqlTransaction transakcja,
                                       long towar_id, string symbol, string usr_nazwa, ref short blad, ref string info)
        {
            // pTowar_del sends the symbol alongside the id, so the procedure receives both. The
            // outcome comes back only through blad and info; no row count or other result is
            // returned.
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowar_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@towar_id", towar_id);
                command.Parameters.AddWithValue("@symbol", symbol);
                command.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Kopiowanie ustawien towaru
        /// </summary>
        public static void pTowarCopy(RalberiaSQLConnection connection, SqlTransaction transakcja, long towar_id_get,
                                       long towar_id_put, short tryb, string usr_ins, ref short blad, ref string info)
        {
            // Sends towar_id_get and towar_id_put together with tryb as a short. Nothing is
            // checked here, so equal ids or an unrecognised tryb reach the procedure as given. Its
            // response comes back only through blad and info, or as a SqlException.
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowarCopy";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@towar_id_get", towar_id_get);
                command.Parameters.AddWithValue("@towar_id_put", towar_id_put);
                command.Parameters.AddWithValue("@tryb", tryb);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Modyfikacja opisu towaru
        /// </summary>
        public static void pTowarOpis(RalberiaSQLConnection connection, SqlTransaction transakcja, long towar_id, string opis)
        {
            // pTowarOpis has no blad or info outputs, so success is silent and the only failure
            // signal is an exception from ExecuteReader. The reader is still read and closed so
            // the call completes before the command is disposed.
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowarOpis";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@towar_id", towar_id);
                command.Parameters.AddWithValue("@opis", opis);
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Modyfikacja uwag towaru
        /// </summary>
        public static void pTowarUwagi(RalberiaSQLConnection connection, SqlTransaction transakcja, long towar_id, string uwagi)
        {
            // pTowarUwagi mirrors pTowarOpis for the uwagi value. No result is read, so whether
            // towar_id matched any record is not reported to the caller.
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowarUwagi";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@towar_id", towar_id);
                command.Parameters.AddWithValue("@uwagi", uwagi);
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Modyfikacja ustawien printbar towaru
        /// </summary>
        public static void pTowarPrintBar(RalberiaSQLConnection connection, SqlTransaction transakcja, long towar_id,
                                           bool czy_printbar, long printbar_id, bool czy_printbar_skl)
        {
            // All three printbar settings go in one call, and this method has no way to omit one.
            // A caller who wants to change only one setting must still supply the other two.
            // printbar_id is sent as given even when czy_printbar is false.
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowarPrintBar";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@towar_id", towar_id);
                command.Parameters.AddWithValue("@czy_printbar", czy_printbar);
                command.Parameters.AddWithValue("@printbar_id", printbar_id);
                command.Parameters.AddWithValue("@czy_printbar_skl", czy_printbar_skl);

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Sprawdzenie czy istnieje towar
        /// </summary>
        public static bool TowarSymbolIstnieje(RalberiaSQLConnection connection, SqlTransaction transakcja,
                                                long towar_id, string symbol)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                // Uses inline SQL with the default command type, Text. The query returns a row
                // only when some other record already has this symbol, because rows whose towar_id
                // equals the argument are excluded. So checking an existing record against its own
                // current symbol gives false. Whether the symbol comparison is case-sensitive
                // depends on the column's collation in the database.
                command.CommandText =
@"SELECT TOP 1 1 FROM dbo.Towar WHERE (symbol=@symbol) AND (towar_id <> @towar_id)";

                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@towar_id", towar_id);
                command.Parameters.AddWithValue("@symbol", symbol);
                // ExecuteScalar yields null when the query returns no rows, so the method returns
                // true exactly when a clash exists. Example: records 5 and 9 both have symbol
                // "X1". Calling with towar_id 5 and "X1" finds record 9 and returns true. Calling
                // with 9 and "Y2" returns false if no other row has "Y2".
                return command.ExecuteScalar() != null;
            }
        }

        /// <summary>
        /// Zmiana rodzaju zaznaczonych towarow
        /// </summary>
        public static void pTowar_ZmienRodzaj(RalberiaSQLConnection connection, SqlTransaction transakcja,
                                               Typy.DDane dTowar, long rodzaj_id, string usr_nazwa, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowar_ZmienRodzaj";
                command.Transaction = transakcja;
                // The dbo.dDane table parameter is added only for a non-null, non-empty list. A
                // null list and an empty list therefore produce the same call, one with no @dTowar
                // at all.
                if ((dTowar != null) && (dTowar.Count > 0))
                {
                    SqlParameter par = command.Parameters.AddWithValue("@dTowar", dTowar);
                    // TypeName must name the table type as declared in the database, and
                    // SqlDbType.Structured replaces the type AddWithValue inferred from the list
                    // object. Both are set after AddWithValue, since that call only infers a type
                    // from the value.
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }
                // rodzaj_id goes as a single value for the whole list, so records that need
                // different rodzaj_id values take one call per value.
                command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                command.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Zmiana split payment zaznaczonych towarow
        /// </summary>
        public static void pTowarSplitPayment(RalberiaSQLConnection connection, SqlTransaction transakcja,
                                               Typy.DDane dTowary, bool czy_split_payment, long usr_id, ref short blad, ref string info)
        {
            // pTowarSplitPayment identifies the user by usr_id, a long, while the neighbouring
            // write methods send usr_nazwa as a string. Its list parameter is named @dTowary
            // rather than @dTowar, and each name must match the procedure exactly.
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowarSplitPayment";
                command.Transaction = transakcja;
                if ((dTowary != null) && (dTowary.Count > 0))
                {
                    SqlParameter par = command.Parameters.AddWithValue("@dTowary", dTowary);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }
                // One czy_split_payment flag is sent for the whole list, so records that need
                // different values take separate calls.
                command.Parameters.AddWithValue("@czy_split_payment", czy_split_payment);
                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Nadanie GTU zaznaczonym towarom
        /// </summary>
        public static void pTowarGTUWpisz(RalberiaSQLConnection connection, SqlTransaction transakcja,
                                           Typy.DDane dTowar, long gtu_id, string usr_nazwa, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowarGTUWpisz";
                command.Transaction = transakcja;
                if ((dTowar != null) && (dTowar.Count > 0))
                {
                    SqlParameter par = command.Parameters.AddWithValue("@dTowar", dTowar);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }
                // Here gtu_id is a plain long, so this method cannot send SQL NULL for it. In
                // pTowar, by contrast, a null gtu_id goes as DBNull.Value.
                command.Parameters.AddWithValue("@gtu_id", gtu_id);
                command.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Pobranie kolejnego wolnego PLU
        /// </summary>
        public static long GetMaxPLU(RalberiaSQLConnection connection, SqlTransaction transakcja)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                // Returns one more than the largest purely numeric kodplu. A code counts only if
                // three tests pass. ISNUMERIC must accept it. Its trimmed form must hold only
                // digits 0 to 9, which rejects values ISNUMERIC allows, such as "1.5", "-3" or
                // "1e2". Its LEN must be under 8, at most seven characters. Example: codes "12",
                // "0045", "A7" and "12345678" leave 12 and 45, so the query returns 46.
                command.CommandText =
@"
SELECT MAX(CAST(kodplu as bigint)) + 1
FROM dbo.Towar
WHERE ISNUMERIC(kodplu) = 1 AND LTRIM(RTRIM(kodplu)) NOT LIKE '%[^0-9]%' AND LEN(kodplu) < 8";
                command.Transaction = transakcja;
                // With no qualifying codes, MAX yields NULL, which ExecuteScalar returns as
                // DBNull.Value. That fails the is-long test, and the method returns 1. A bigint
                // result unboxes as long, so any real maximum passes the test.
                object value = command.ExecuteScalar();
                if (value is long)
                {
                    return (long)value;
                }
                return 1;
            }
        }

        /// <summary>
        /// Pobranie ceny netto towaru
        /// </summary>
        public static decimal GetCenaN(RalberiaSQLConnection connection, SqlTransaction transakcja, long towar_id)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                // Reads cenan by id with inline SQL. The result is 0 in three cases: no row has
                // that id (ExecuteScalar returns null), cenan is NULL (DBNull.Value), or the
                // column comes back as a type other than decimal. Callers therefore cannot tell a
                // missing record from a stored 0.
                command.CommandText =
@"
SELECT cenan
FROM dbo.Towar
WHERE (towar_id = @towar_id)";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@towar_id", towar_id);
                object value = command.ExecuteScalar();
                if (value is decimal)
                {
                    return (decimal)value;
                }
                return 0;
            }
        }

        /// <summary>
        /// Pobranie ceny brutto towaru
        /// </summary>
        public static decimal GetCenaB(RalberiaSQLConnection connection, SqlTransaction transakcja, long towar_id)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandText =
@"
SELECT cenab
FROM dbo.Towar
WHERE (towar_id = @towar_id)";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@towar_id", towar_id);
                // Same lookup as GetCenaN but for cenab, with the same fallback to 0 for no row,
                // NULL, or a non-decimal type.
                object value = command.ExecuteScalar();
                if (value is decimal)
                {
                    return (decimal)value;
                }
                return 0;
            }
        }

        /// <summary>
        /// Ustawenie ceny netto i ceny brutto towaru
        /// </summary>
        public static void SetCenaNCenaB(RalberiaSQLConnection connection, SqlTransaction transakcja,
                                           long towar_id, decimal cenan, decimal cenab)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                // Writes cenan and cenab together with a plain UPDATE. No relation between the two
                // values is checked here, so the caller must supply a matching pair. Columns not
                // named in the SET clause are left as they are.
                command.CommandText =
@"
UPDATE dbo.Towar
SET
    cenan=@cenan,
    cenab=@cenab
WHERE (towar_id = @towar_id)";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@towar_id", towar_id);
                command.Parameters.AddWithValue("@cenan", cenan);
                command.Parameters.AddWithValue("@cenab", cenab);
                // The affected-row count from ExecuteNonQuery is discarded, so an id with no
                // record updates nothing and raises no error.
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Zwraca liste towarow
        /// </summary>
        public static DataTable pTowar_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long towar_id,
                                          Typy.DDane dRodzaj, bool? czy_towar, Typy.DDane dGrupa, Typy.DDane dMagazyn, long? gtu,
                                          long? odp, long kasyfis_def_id, long dzial, bool czy_stan_min)
        {
            // Fills one DataTable with the first result set of pTowar_lst. kasyfis_def_id, dzial
            // and czy_stan_min are always sent, so the procedure never falls back to defaults of
            // its own for them.
            DataTable dt = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowar_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@towar_id", towar_id);
                // dRodzaj, dGrupa and dMagazyn are each added only when they have entries. An
                // empty list means the parameter is absent, not an empty filter.
                if ((dRodzaj != null) && (dRodzaj.Count > 0))
                {
                    SqlParameter par = command.Parameters.AddWithValue("@dRodzaj", dRodzaj);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }
                command.Parameters.AddWithValue("@czy_towar", czy_towar);
                if ((dGrupa != null) && (dGrupa.Count > 0))
                {
                    SqlParameter par = command.Parameters.AddWithValue("@dGrupa", dGrupa);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }
                if ((dMagazyn != null) && (dMagazyn.Count > 0))
                {
                    SqlParameter par = command.Parameters.AddWithValue("@dMagazyn", dMagazyn);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }
                // gtu and odp go as DBNull.Value when null and as their long value otherwise.
                if (gtu != null)
                {
                    command.Parameters.AddWithValue("@gtu", gtu);
                }
                else
                {
                    command.Parameters.AddWithValue("@gtu", DBNull.Value);
                }
                if (odp != null)
                {
                    command.Parameters.AddWithValue("@odp", odp);
                }
                else
                {
                    command.Parameters.AddWithValue("@odp", DBNull.Value);
                }
                command.Parameters.AddWithValue("@kasyfis_def_id", kasyfis_def_id);
                command.Parameters.AddWithValue("@dzial", dzial);
                command.Parameters.AddWithValue("@czy_stan_min", czy_stan_min);

                // Fill runs the procedure and copies the rows into dt. The command and adapter are
                // both disposed by the time dt is returned, and dt stays usable because it holds
                // its own copy of the data.
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Zwraca liste towarow
        /// </summary>
        public static DataTable pTowar_lst_lista(RalberiaSQLConnection connection, SqlTransaction transakcja,
                                                  long towar_id, long usr_id, bool? czy_towar, bool? czy_komplet,
                                                  bool? czy_zamiennik, bool? czy_opakow, bool? czy_fast)
        {
            // pTowar_lst_lista always sends towar_id and usr_id, followed by five optional flags.
            DataTable dt = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowar_lst_lista";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@towar_id", towar_id);
                command.Parameters.AddWithValue("@usr_id", usr_id);
                // Each null flag goes as DBNull.Value, so the procedure sees SQL NULL. True and
                // false go as a bit value.
                if (czy_towar != null)
                {
                    command.Parameters.AddWithValue("@czy_towar", czy_towar);
                }
                else
                {
                    command.Parameters.AddWithValue("@czy_towar", DBNull.Value);
                }
                if (czy_komplet != null)
                {
                    command.Parameters.AddWithValue("@czy_komplet", czy_komplet);
                }
                else
                {
                    command.Parameters.AddWithValue("@czy_komplet", DBNull.Value);
                }
                if (czy_zamiennik != null)
                {
                    command.Parameters.AddWithValue("@czy_zamiennik", czy_zamiennik);
                }
                else
                {
                    command.Parameters.AddWithValue("@czy_zamiennik", DBNull.Value);
                }
                if (czy_opakow != null)
                {
                    command.Parameters.AddWithValue("@czy_opakow", czy_opakow);
                }
                else
                {
                    command.Parameters.AddWithValue("@czy_opakow", DBNull.Value);
                }
                if (czy_fast != null)
                {
                    command.Parameters.AddWithValue("@czy_fast", czy_fast);
                }
                else
                {
                    command.Parameters.AddWithValue("@czy_fast", DBNull.Value);
                }

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Zwraca liste dla cennika
        /// </summary>
        public static DataTable pTowar_lst_cennik(RalberiaSQLConnection connection, SqlTransaction transakcja, long towar_ceny_id, long towar_id, decimal cenaz)
        {
            // Sends towar_ceny_id, towar_id and cenaz as given, with no rounding or checks, and
            // keeps only the first result set in the returned table.
            DataTable dt = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowar_lst_cennik";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@towar_ceny_id", towar_ceny_id);
                command.Parameters.AddWithValue("@towar_id", towar_id);
                command.Parameters.AddWithValue("@cenaz", cenaz);

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Zwraca liste wartosci w grupie dla towaru
        /// </summary>
        public static DataSet pTowar_lst_grupa(RalberiaSQLConnection connection, SqlTransaction transakcja, long towar_id)
        {
            // Returns a DataSet rather than a DataTable, so every result set of pTowar_lst_grupa
            // is kept. Fill names the tables Table, Table1, Table2 and so on in result order.
            // Callers must pick tables by that order or those names.
            DataSet ds = new DataSet();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowar_lst_grupa";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@towar_id", towar_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(ds);
                }
            }
            return ds;
        }

        /// <summary>
        /// Zwraca liste kasfis dla towaru
        /// </summary>
        public static DataSet pTowar_lst_kasyfis(RalberiaSQLConnection connection, SqlTransaction transakcja, long towar_id)
        {
            // Same DataSet shape for pTowar_lst_kasyfis: a new DataSet per call, one table per
            // result set, and Fill's default table names, since no table mappings are added here.
            DataSet ds = new DataSet();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowar_lst_kasyfis";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@towar_id", towar_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(ds);
                }
            }
            return ds;
        }

        /// <summary>
        /// Zwraca liste partii dla towaru
        /// </summary>
        public static DataSet pTowar_lst_partia(RalberiaSQLConnection connection, SqlTransaction transakcja, long towar_id)
        {
            // Same pattern for pTowar_lst_partia. A result set with columns but no rows still adds
            // a table with those columns and zero rows, so callers should check Rows.Count rather
            // than the table count.
            DataSet ds = new DataSet();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowar_lst_partia";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@towar_id", towar_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(ds);
                }
            }
            return ds;
        }

        /// <summary>
        /// Zwraca liste detali dla partii
        /// </summary>
        public static DataTable pTowar_lst_partia_detale(RalberiaSQLConnection connection, SqlTransaction transakcja,
                                                         long towar_id, Typy.DDane dPartia)
        {
            // Only the first result set of pTowar_lst_partia_detale is kept, since the adapter
            // fills a single DataTable. dPartia follows the same skip-when-empty rule as the other
            // dbo.dDane lists, while towar_id is always sent.
            DataTable dt = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowar_lst_partia_detale";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@towar_id", towar_id);
                if ((dPartia != null) && (dPartia.Count > 0))
                {
                    SqlParameter par = command.Parameters.AddWithValue("@dPartia", dPartia);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Zwraca liste zamiennikow danego towaru
        /// </summary>
        public static DataTable pTowar_lst_zamiennik(RalberiaSQLConnection connection, SqlTransaction transakcja, long towar_id)
        {
            // One id in, one DataTable out. The command carries the caller's transaction, so rows
            // written earlier in that transaction are visible to pTowar_lst_zamiennik.
            DataTable dt = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowar_lst_zamiennik";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@towar_id", towar_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Zwraca liste wartosci zawartych w atrybucie danego towaru
        /// </summary>
        public static DataTable pTowar_lst_atrybut(RalberiaSQLConnection connection, SqlTransaction transakcja, long towar_id, long atrybut_id)
        {
            // Both towar_id and atrybut_id are single longs. Several attributes cannot be
            // requested at once, so a caller needing more than one makes one call per atrybut_id.
            DataTable dt = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowar_lst_atrybut";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@towar_id", towar_id);
                command.Parameters.AddWithValue("@atrybut_id", atrybut_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Lista rezerwacji towaru
        /// </summary>
        public static DataTable pTowarReserved_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long towar_id)
        {
            // Returns the first result set of pTowarReserved_lst for one id, inside the caller's
            // transaction.
            DataTable dt = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowarReserved_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@towar_id", towar_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Tworzenie symbolu towaru
        /// </summary>
        public static DataSet pTowarSymbolGet(RalberiaSQLConnection connection, SqlTransaction transakcja, 
                                                long towar_id, long rodzaj_id, string kodplu, string kodprod,
                                                string ean, bool czy_komplet, Typy.DDane dMaskaZmn, ref string symbol,
                                                ref string symbol_view, ref string nazwa, ref short blad, ref string info)
        {
            // pTowarSymbolGet returns a DataSet and also five values through ref arguments.
            // kodplu, kodprod, ean and czy_komplet are sent alongside rodzaj_id and towar_id. The
            // optional dMaskaZmn list follows the skip-when-empty rule.
            DataSet ds = new DataSet();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowarSymbolGet";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@towar_id", towar_id);
                command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                command.Parameters.AddWithValue("@kodplu", kodplu);
                command.Parameters.AddWithValue("@kodprod", kodprod);
                command.Parameters.AddWithValue("@ean", ean);
                command.Parameters.AddWithValue("@czy_komplet", czy_komplet);
                if ((dMaskaZmn != null) && (dMaskaZmn.Count > 0))
                {
                    SqlParameter par = command.Parameters.AddWithValue("@dMaskaZmn", dMaskaZmn);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }
                // The output sizes set the longest values the caller can receive: 30 characters
                // for symbol and symbol_view, 60 for nazwa and 250 for info. SqlClient cuts longer
                // output values to these sizes.
                command.Parameters.Add("@symbol", SqlDbType.VarChar, 30);
                command.Parameters["@symbol"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@symbol_view", SqlDbType.VarChar, 30);
                command.Parameters["@symbol_view"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@nazwa", SqlDbType.VarChar, 60);
                command.Parameters["@nazwa"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                // Fill runs the procedure, stores every result set in ds, and closes its reader
                // before returning. That is why the output parameters can be read right after it.
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(ds);
                }

                // Each cast needs the procedure to have assigned that output. A NULL comes back as
                // DBNull.Value and makes the cast throw, after ds has already been filled, so the
                // DataSet is lost to the caller.
                symbol = (string)command.Parameters["@symbol"].Value;
                symbol_view = (string)command.Parameters["@symbol_view"].Value;
                nazwa = (string)command.Parameters["@nazwa"].Value;
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
            return ds;
        }

        /// <summary>
        /// Wydruk etykiet towarow
        /// </summary>
        public static DataTable rTowarEtykieta(RalberiaSQLConnection connection, Typy.DDane dTowar)
        {
            // rTowarEtykieta takes no transaction and sets none on the command. With a null or
            // empty list the procedure runs without @dTowar. Only the first result set is
            // returned.
            DataTable dt = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "rTowarEtykieta";
                if ((dTowar != null) && (dTowar.Count > 0))
                {
                    SqlParameter par = command.Parameters.AddWithValue("@dTowar", dTowar);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Dane noty dla dokumentow magazynowych
        /// </summary>
        public static void rDokMagNota(RalberiaSQLConnection connection, Typy.DDane dDokMag,
            bool czy_towar_rodzaj, bool czy_bo, DataSet ds)
        {
            // rDokMagNota fills the caller's DataSet instead of returning a new one, so its
            // results land next to tables the caller already has. czy_towar_rodzaj and czy_bo are
            // always sent, and no transaction is attached.
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "rDokMagNota";
                if ((dDokMag != null) && (dDokMag.Count > 0))
                {
                    SqlParameter par = command.Parameters.AddWithValue("@dDokMag", dDokMag);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }
                command.Parameters.AddWithValue("@czy_towar_rodzaj", czy_towar_rodzaj);
                command.Parameters.AddWithValue("@czy_bo", czy_bo);

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    // The mapping renames only the first result set, from Fill's default "Table"
                    // to "nota"; further result sets keep default names such as Table1. If ds
                    // already has a "nota" table, the rows are added to it. So calling twice with
                    // the same DataSet appends a second copy, unless the table has a primary key
                    // to merge on.
                    adapter.TableMappings.Add("Table", "nota");
                    adapter.Fill(ds);
                }
            }
        }

        /// <summary>
        /// Tworzenie list towarow dla funkcji dokumentow
        /// </summary>
        public static void rTowarDok(RalberiaSQLConnection connection, SqlTransaction transakcja, Typy.DDane dTowar,
                                       Typy.DDane dKontrahent, DateTime data_od, DateTime data_do, bool czy_dokmag,
                                       bool czy_dokzak, bool czy_dokspr, bool czy_dokzao, bool czy_dokwyc, 
                                       bool czy_dokzad, DataSet ds)
        {
            // rTowarDok sends two optional lists, a date range and six flags, and writes into the
            // caller's DataSet like rDokMagNota. Unlike rDokMagNota, it runs inside the caller's
            // transaction.
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "rTowarDok";
                command.Transaction = transakcja;
                if ((dTowar != null) && (dTowar.Count > 0))
                {
                    SqlParameter par = command.Parameters.AddWithValue("@dTowar", dTowar);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }
                if ((dKontrahent != null) && (dKontrahent.Count > 0))
                {
                    SqlParameter par = command.Parameters.AddWithValue("@dKontrahent", dKontrahent);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }
                // data_od and data_do go as SQL datetime, the type AddWithValue infers for
                // DateTime. A value before 1753, such as DateTime.MinValue, is rejected by
                // SqlClient before the procedure runs. The time of day is sent too and is not
                // trimmed here.
                command.Parameters.AddWithValue("@data_od", data_od);
                command.Parameters.AddWithValue("@data_do", data_do);
                command.Parameters.AddWithValue("@czy_dokmag", czy_dokmag);
                command.Parameters.AddWithValue("@czy_dokzak", czy_dokzak);
                command.Parameters.AddWithValue("@czy_dokspr", czy_dokspr);
                command.Parameters.AddWithValue("@czy_dokzao", czy_dokzao);
                command.Parameters.AddWithValue("@czy_dokwyc", czy_dokwyc);
                command.Parameters.AddWithValue("@czy_dokzad", czy_dokzad);

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    // Maps the first result set to "towary_lista". When that table already exists
                    // in ds, rows are appended or merged just as with the "nota" mapping.
                    adapter.TableMappings.Add("Table", "towary_lista");
                    adapter.Fill(ds);
                }
            }
        }

        /// <summary>
        /// Sprawdzenie ilosci towarow na dokumentach magazynowych
        /// </summary>
        public static DataTable rTowarDokMag(RalberiaSQLConnection connection, SqlTransaction transakcja, Typy.DDane dDokMag, bool czy_brak)
        {
            // Returns the first result set of rTowarDokMag for the given dDokMag list, with
            // czy_brak always sent as a bit.
            DataTable dt = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "rTowarDokMag";
                command.Transaction = transakcja;
                if ((dDokMag != null) && (dDokMag.Count > 0))
                {
                    SqlParameter par = command.Parameters.AddWithValue("@dDokMag", dDokMag);
                    par.TypeName = "dbo.dDane";
                    par.SqlDbType = SqlDbType.Structured;
                }
                command.Parameters.AddWithValue("@czy_brak", czy_brak);

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Turns the current result set of an IDataReader into a list of Towar. Columns are located
        /// by name once, from the schema table, before any row is read. Each later row then becomes
        /// one Towar with every member assigned. Rows the caller already read are not included. The
        /// reader is neither closed nor moved to a next result set; both stay the caller's job.
        /// </summary>
        public static List<Towar> Parse(IDataReader reader)
        {
            List<Towar> items = new List<Towar>();
            // -1 marks a column the reader does not have. It stays -1 unless the schema lists a
            // column with exactly that name.
            int towar_id_Index = -1;
            int aktywny_Index = -1;
            int czy_komplet_Index = -1;
            int rodzaj_id_Index = -1;
            int czy_towar_Index = -1;
            int cennik_id_Index = -1;
            int jm_id_Index = -1;
            int vat_id_Index = -1;
            int symbol_Index = -1;
            int nazwa_Index = -1;
            int nazwa_fis_Index = -1;
            int kodprod_Index = -1;
            int jm_Index = -1;
            int cennik_Index = -1;
            int cenaz_Index = -1;
            int cenan_Index = -1;
            int cenab_Index = -1;
            int vat_kod_Index = -1;
            int vat_prc_Index = -1;
            int stan_Index = -1;
            int opis_Index = -1;
            int ean_Index = -1;
            int pkwiu_Index = -1;
            int stan_min_Index = -1;
            int stan_max_Index = -1;
            int konto_Index = -1;
            int masa_Index = -1;
            int masab_Index = -1;
            int gwarancja_id_Index = -1;
            int gwarancja_Index = -1;
            int gatunek_Index = -1;
            int czy_waga_Index = -1;
            int dostawca_id_Index = -1;
            int producent_id_Index = -1;
            int kodcn_Index = -1;
            int czy_kasa_fis_Index = -1;
            int kodplu_Index = -1;
            int typ_Index = -1;
            int typ_id_Index = -1;
            int typ_rej_Index = -1;
            int typ_rej_id_Index = -1;
            int typ_ksi_Index = -1;
            int typ_ksi_id_Index = -1;
            int typ_vat_Index = -1;
            int typ_vat_id_Index = -1;
            int typ_vat_poz_id_Index = -1;
            int czy_rezskl_dokzao_Index = -1;
            int dieta_jm_id_Index = -1;
            int dieta_jm_wrt_Index = -1;
            int dieta_ubytek_Index = -1;
            int wymiar_dl_Index = -1;
            int wymiar_sz_Index = -1;
            int wymiar_gr_Index = -1;
            int wymiar_sr_Index = -1;
            int paczka_ilosc_Index = -1;
            int czas_Index = -1;
            int grupa_mater_Index = -1;
            int atest_rodzaj_Index = -1;
            int atest_norma_Index = -1;
            int partia_cecha_Index = -1;
            int czy_partia_cecha_Index = -1;
            int partia_data_Index = -1;
            int czy_partia_data_Index = -1;
            int czy_split_payment_Index = -1;
            int gtu_id_Index = -1;
            int odp_Index = -1;

            // GetSchemaTable describes the reader's columns with one DataRow per column, in column
            // order.
            DataTable st = reader.GetSchemaTable();
            foreach (DataRow dr in st.Rows)
            {
                // dr[0] and dr[1] are the first two columns of the standard schema table,
                // ColumnName and ColumnOrdinal. The ordinal is unboxed straight to int.
                string ColumnName = dr[0].ToString();
                // String switch matching is exact and case-sensitive, so a column called
                // "Towar_ID" stays unmatched and its member gets the default. Columns not listed
                // here are ignored. If two columns share a name, the one later in the schema wins.
                switch (ColumnName)
                {
                    case "towar_id":
                        towar_id_Index = (int)dr[1];
                        break;
                    case "aktywny":
                        aktywny_Index = (int)dr[1];
                        break;
                    case "czy_komplet":
                        czy_komplet_Index = (int)dr[1];
                        break;
                    case "rodzaj_id":
                        rodzaj_id_Index = (int)dr[1];
                        break;
                    case "czy_towar":
                        czy_towar_Index = (int)dr[1];
                        break;
                    case "cennik_id":
                        cennik_id_Index = (int)dr[1];
                        break;
                    case "jm_id":
                        jm_id_Index = (int)dr[1];
                        break;
                    case "vat_id":
                        vat_id_Index = (int)dr[1];
                        break;
                    case "symbol":
                        symbol_Index = (int)dr[1];
                        break;
                    case "nazwa":
                        nazwa_Index = (int)dr[1];
                        break;
                    case "nazwa_fis":
                        nazwa_fis_Index = (int)dr[1];
                        break;
                    case "kodprod":
                        kodprod_Index = (int)dr[1];
                        break;
                    case "jm":
                        jm_Index = (int)dr[1];
                        break;
                    case "cennik":
                        cennik_Index = (int)dr[1];
                        break;
                    case "cenaz":
                        cenaz_Index = (int)dr[1];
                        break;
                    case "cenan":
                        cenan_Index = (int)dr[1];
                        break;
                    case "cenab":
                        cenab_Index = (int)dr[1];
                        break;
                    case "vat_kod":
                        vat_kod_Index = (int)dr[1];
                        break;
                    case "vat_prc":
                        vat_prc_Index = (int)dr[1];
                        break;
                    case "stan":
                        stan_Index = (int)dr[1];
                        break;
                    case "opis":
                        opis_Index = (int)dr[1];
                        break;
                    case "ean":
                        ean_Index = (int)dr[1];
                        break;
                    case "pkwiu":
                        pkwiu_Index = (int)dr[1];
                        break;
                    case "stan_min":
                        stan_min_Index = (int)dr[1];
                        break;
                    case "stan_max":
                        stan_max_Index = (int)dr[1];
                        break;
                    case "konto":
                        konto_Index = (int)dr[1];
                        break;
                    case "masa":
                        masa_Index = (int)dr[1];
                        break;
                    case "masab":
                        masab_Index = (int)dr[1];
                        break;
                    case "gwarancja_id":
                        gwarancja_id_Index = (int)dr[1];
                        break;
                    case "gwarancja":
                        gwarancja_Index = (int)dr[1];
                        break;
                    case "gatunek":
                        gatunek_Index = (int)dr[1];
                        break;
                    case "czy_waga":
                        czy_waga_Index = (int)dr[1];
                        break;
                    case "dostawca_id":
                        dostawca_id_Index = (int)dr[1];
                        break;
                    case "producent_id":
                        producent_id_Index = (int)dr[1];
                        break;
                    case "kodcn":
                        kodcn_Index = (int)dr[1];
                        break;
                    case "czy_kasa_fis":
                        czy_kasa_fis_Index = (int)dr[1];
                        break;
                    case "kodplu":
                        kodplu_Index = (int)dr[1];
                        break;
                    case "typ":
                        typ_Index = (int)dr[1];
                        break;
                    case "typ_id":
                        typ_id_Index = (int)dr[1];
                        break;
                    case "typ_rej":
                        typ_rej_Index = (int)dr[1];
                        break;
                    case "typ_rej_id":
                        typ_rej_id_Index = (int)dr[1];
                        break;
                    case "typ_ksi":
                        typ_ksi_Index = (int)dr[1];
                        break;
                    case "typ_ksi_id":
                        typ_ksi_id_Index = (int)dr[1];
                        break;
                    case "typ_vat":
                        typ_vat_Index = (int)dr[1];
                        break;
                    case "typ_vat_id":
                        typ_vat_id_Index = (int)dr[1];
                        break;
                    case "typ_vat_poz_id":
                        typ_vat_poz_id_Index = (int)dr[1];
                        break;
                    case "czy_rezskl_dokzao":
                        czy_rezskl_dokzao_Index = (int)dr[1];
                        break;
                    case "dieta_jm_id":
                        dieta_jm_id_Index = (int)dr[1];
                        break;
                    case "dieta_jm_wrt":
                        dieta_jm_wrt_Index = (int)dr[1];
                        break;
                    case "dieta_ubytek":
                        dieta_ubytek_Index = (int)dr[1];
                        break;
                    case "wymiar_dl":
                        wymiar_dl_Index = (int)dr[1];
                        break;
                    case "wymiar_sz":
                        wymiar_sz_Index = (int)dr[1];
                        break;
                    case "wymiar_gr":
                        wymiar_gr_Index = (int)dr[1];
                        break;
                    case "wymiar_sr":
                        wymiar_sr_Index = (int)dr[1];
                        break;
                    case "paczka_ilosc":
                        paczka_ilosc_Index = (int)dr[1];
                        break;
                    case "czas":
                        czas_Index = (int)dr[1];
                        break;
                    case "grupa_mater":
                        grupa_mater_Index = (int)dr[1];
                        break;
                    case "atest_rodzaj":
                        atest_rodzaj_Index = (int)dr[1];
                        break;
                    case "atest_norma":
                        atest_norma_Index = (int)dr[1];
                        break;
                    case "partia_cecha":
                        partia_cecha_Index = (int)dr[1];
                        break;
                    case "czy_partia_cecha":
                        czy_partia_cecha_Index = (int)dr[1];
                        break;
                    case "partia_data":
                        partia_data_Index = (int)dr[1];
                        break;
                    case "czy_partia_data":
                        czy_partia_data_Index = (int)dr[1];
                        break;
                    case "czy_split_payment":
                        czy_split_payment_Index = (int)dr[1];
                        break;
                    case "gtu_id":
                        gtu_id_Index = (int)dr[1];
                        break;
                    case "odp":
                        odp_Index = (int)dr[1];
                        break;
                }
            }

            // Every row the reader yields becomes one new Towar. A reader with no rows gives an
            // empty list, never null.
            while (reader.Read())
            {
                Towar item = new Towar();
                // Each line reads a column only if it exists and is not NULL; the index test comes
                // first so IsDBNull is never called with -1, which would throw. The casts are
                // unboxing conversions, so the SQL type must match exactly: Int64 needs bigint,
                // Int16 smallint, Boolean bit, and Decimal a decimal or money column. An int
                // column for towar_id throws InvalidCastException.
                item._towar_id = towar_id_Index >= 0 && !reader.IsDBNull(towar_id_Index) ? (Int64)reader[towar_id_Index] : 0;
                item._aktywny = aktywny_Index >= 0 && !reader.IsDBNull(aktywny_Index) ? (Boolean)reader[aktywny_Index] : false;
                item._czy_komplet = czy_komplet_Index >= 0 && !reader.IsDBNull(czy_komplet_Index) ? (Boolean)reader[czy_komplet_Index] : false;
                item._rodzaj_id = rodzaj_id_Index >= 0 && !reader.IsDBNull(rodzaj_id_Index) ? (Int64)reader[rodzaj_id_Index] : 0;
                item._czy_towar = czy_towar_Index >= 0 && !reader.IsDBNull(czy_towar_Index) ? (Boolean)reader[czy_towar_Index] : false;
                item._cennik_id = cennik_id_Index >= 0 && !reader.IsDBNull(cennik_id_Index) ? (Int64)reader[cennik_id_Index] : 0;
                item._jm_id = jm_id_Index >= 0 && !reader.IsDBNull(jm_id_Index) ? (Int64)reader[jm_id_Index] : 0;
                item._vat_id = vat_id_Index >= 0 && !reader.IsDBNull(vat_id_Index) ? (Int64)reader[vat_id_Index] : 0;
                // Missing or NULL text columns become "", never null. This includes nazwa_fis,
                // kodplu, kodcn and the typ names, whose fields otherwise start as null.
                item._symbol = symbol_Index >= 0 && !reader.IsDBNull(symbol_Index) ? (String)reader[symbol_Index] : "";
                item._nazwa = nazwa_Index >= 0 && !reader.IsDBNull(nazwa_Index) ? (String)reader[nazwa_Index] : "";
                item._nazwa_fis = nazwa_fis_Index >= 0 && !reader.IsDBNull(nazwa_fis_Index) ? (String)reader[nazwa_fis_Index] : "";
                item._kodprod = kodprod_Index >= 0 && !reader.IsDBNull(kodprod_Index) ? (String)reader[kodprod_Index] : "";
                item._jm = jm_Index >= 0 && !reader.IsDBNull(jm_Index) ? (String)reader[jm_Index] : "";
                item._cennik = cennik_Index >= 0 && !reader.IsDBNull(cennik_Index) ? (String)reader[cennik_Index] : "";
                item._cenaz = cenaz_Index >= 0 && !reader.IsDBNull(cenaz_Index) ? (Decimal)reader[cenaz_Index] : 0;
                item._cenan = cenan_Index >= 0 && !reader.IsDBNull(cenan_Index) ? (Decimal)reader[cenan_Index] : 0;
                item._cenab = cenab_Index >= 0 && !reader.IsDBNull(cenab_Index) ? (Decimal)reader[cenab_Index] : 0;
                item._vat_kod = vat_kod_Index >= 0 && !reader.IsDBNull(vat_kod_Index) ? (String)reader[vat_kod_Index] : "";
                // The explicit (Int16)0 makes both branches short, matching the field. gwarancja,
                // dieta_jm_wrt and paczka_ilosc use the same form.
                item._vat_prc = vat_prc_Index >= 0 && !reader.IsDBNull(vat_prc_Index) ? (Int16)reader[vat_prc_Index] : (Int16)0;
                item._stan = stan_Index >= 0 && !reader.IsDBNull(stan_Index) ? (Decimal)reader[stan_Index] : 0;
                item._opis = opis_Index >= 0 && !reader.IsDBNull(opis_Index) ? (String)reader[opis_Index] : "";
                item._ean = ean_Index >= 0 && !reader.IsDBNull(ean_Index) ? (String)reader[ean_Index] : "";
                item._pkwiu = pkwiu_Index >= 0 && !reader.IsDBNull(pkwiu_Index) ? (String)reader[pkwiu_Index] : "";
                item._stan_min = stan_min_Index >= 0 && !reader.IsDBNull(stan_min_Index) ? (Decimal)reader[stan_min_Index] : 0;
                item._stan_max = stan_max_Index >= 0 && !reader.IsDBNull(stan_max_Index) ? (Decimal)reader[stan_max_Index] : 0;
                item._konto = konto_Index >= 0 && !reader.IsDBNull(konto_Index) ? (String)reader[konto_Index] : "";
                item._masa = masa_Index >= 0 && !reader.IsDBNull(masa_Index) ? (Decimal)reader[masa_Index] : 0;
                item.Masab = masab_Index >= 0 && !reader.IsDBNull(masab_Index) ? (Decimal)reader[masab_Index] : 0;
                item._gwarancja_id = gwarancja_id_Index >= 0 && !reader.IsDBNull(gwarancja_id_Index) ? (Int64)reader[gwarancja_id_Index] : 0;
                item._gwarancja = gwarancja_Index >= 0 && !reader.IsDBNull(gwarancja_Index) ? (Int16)reader[gwarancja_Index] : (Int16)0;
                item.Gatunek = gatunek_Index >= 0 && !reader.IsDBNull(gatunek_Index) ? (String)reader[gatunek_Index] : "";
                item._czy_waga = czy_waga_Index >= 0 && !reader.IsDBNull(czy_waga_Index) ? (Boolean)reader[czy_waga_Index] : false;
                item._dostawca_id = dostawca_id_Index >= 0 && !reader.IsDBNull(dostawca_id_Index) ? (Int64)reader[dostawca_id_Index] : 0;
                item._producent_id = producent_id_Index >= 0 && !reader.IsDBNull(producent_id_Index) ? (Int64)reader[producent_id_Index] : 0;
                item._kodcn = kodcn_Index >= 0 && !reader.IsDBNull(kodcn_Index) ? (String)reader[kodcn_Index] : "";
                item._czy_kasa_fis = czy_kasa_fis_Index >= 0 && !reader.IsDBNull(czy_kasa_fis_Index) ? (Boolean)reader[czy_kasa_fis_Index] : false;
                item._kodplu = kodplu_Index >= 0 && !reader.IsDBNull(kodplu_Index) ? (String)reader[kodplu_Index] : "";
                item._typ_id = typ_id_Index >= 0 && !reader.IsDBNull(typ_id_Index) ? (Int64)reader[typ_id_Index] : 0;
                item._typ = typ_Index >= 0 && !reader.IsDBNull(typ_Index) ? (String)reader[typ_Index] : "";
                item._typ_rej_id = typ_rej_id_Index >= 0 && !reader.IsDBNull(typ_rej_id_Index) ? (Int64)reader[typ_rej_id_Index] : 0;
                item._typ_rej = typ_rej_Index >= 0 && !reader.IsDBNull(typ_rej_Index) ? (String)reader[typ_rej_Index] : "";
                item._typ_ksi_id = typ_ksi_id_Index >= 0 && !reader.IsDBNull(typ_ksi_id_Index) ? (Int64)reader[typ_ksi_id_Index] : 0;
                item._typ_ksi = typ_ksi_Index >= 0 && !reader.IsDBNull(typ_ksi_Index) ? (String)reader[typ_ksi_Index] : "";
                item._typ_vat_id = typ_vat_id_Index >= 0 && !reader.IsDBNull(typ_vat_id_Index) ? (Int64)reader[typ_vat_id_Index] : 0;
                item._typ_vat = typ_vat_Index >= 0 && !reader.IsDBNull(typ_vat_Index) ? (String)reader[typ_vat_Index] : "";
                item._typ_vat_poz_id = typ_vat_poz_id_Index >= 0 && !reader.IsDBNull(typ_vat_poz_id_Index) ? (Int64)reader[typ_vat_poz_id_Index] : 0;
                item._czy_rezskl_dokzao = czy_rezskl_dokzao_Index >= 0 && !reader.IsDBNull(czy_rezskl_dokzao_Index) ? (Boolean)reader[czy_rezskl_dokzao_Index] : false;
                item.Dieta_jm_id = dieta_jm_id_Index >= 0 && !reader.IsDBNull(dieta_jm_id_Index) ? (Int64)reader[dieta_jm_id_Index] : 0;
                item.Dieta_jm_wrt = dieta_jm_wrt_Index >= 0 && !reader.IsDBNull(dieta_jm_wrt_Index) ? (Int16)reader[dieta_jm_wrt_Index] : (Int16)0;
                item.Dieta_ubytek = dieta_ubytek_Index >= 0 && !reader.IsDBNull(dieta_ubytek_Index) ? (Decimal)reader[dieta_ubytek_Index] : 0;
                // Nullable members keep NULL as null. The (decimal?) unboxing accepts a boxed
                // decimal, so the column must still be a decimal type.
                item.Wymiar_dl = wymiar_dl_Index >= 0 && !reader.IsDBNull(wymiar_dl_Index) ? (decimal?)reader[wymiar_dl_Index] : null;
                item.Wymiar_sz = wymiar_sz_Index >= 0 && !reader.IsDBNull(wymiar_sz_Index) ? (decimal?)reader[wymiar_sz_Index] : null;
                item.Wymiar_gr = wymiar_gr_Index >= 0 && !reader.IsDBNull(wymiar_gr_Index) ? (decimal?)reader[wymiar_gr_Index] : null;
                item.Wymiar_sr = wymiar_sr_Index >= 0 && !reader.IsDBNull(wymiar_sr_Index) ? (decimal?)reader[wymiar_sr_Index] : null;
                item.Paczka_ilosc = paczka_ilosc_Index >= 0 && !reader.IsDBNull(paczka_ilosc_Index) ? (short)reader[paczka_ilosc_Index] : (short)0;
                // czas unboxes to int, so this column must be a SQL int; bigint or smallint would
                // throw here.
                item.Czas = czas_Index >= 0 && !reader.IsDBNull(czas_Index) ? (int)reader[czas_Index] : 0;
                item.Grupa_mater = grupa_mater_Index >= 0 && !reader.IsDBNull(grupa_mater_Index) ? (string)reader[grupa_mater_Index] : "";
                item.Atest_rodzaj = atest_rodzaj_Index >= 0 && !reader.IsDBNull(atest_rodzaj_Index) ? (string)reader[atest_rodzaj_Index] : "";
                item.Atest_norma = atest_norma_Index >= 0 && !reader.IsDBNull(atest_norma_Index) ? (string)reader[atest_norma_Index] : "";
                item.Partia_cecha = partia_cecha_Index >= 0 && !reader.IsDBNull(partia_cecha_Index) ? (string)reader[partia_cecha_Index] : "";
                item.Czy_partia_cecha = czy_partia_cecha_Index >= 0 && !reader.IsDBNull(czy_partia_cecha_Index) ? (bool)reader[czy_partia_cecha_Index] : false;
                item.Partia_data = partia_data_Index >= 0 && !reader.IsDBNull(partia_data_Index) ? (string)reader[partia_data_Index] : "";
                item.Czy_partia_data = czy_partia_data_Index >= 0 && !reader.IsDBNull(czy_partia_data_Index) ? (bool)reader[czy_partia_data_Index] : false;
                item.Czy_split_payment = czy_split_payment_Index >= 0 && !reader.IsDBNull(czy_split_payment_Index) ? (Boolean)reader[czy_split_payment_Index] : false;
                // gtu_id and odp unbox to long?, so these columns must be bigint. A missing column
                // and a NULL value both give null, and Towar cannot tell the two apart.
                item.Gtu_id = gtu_id_Index >= 0 && !reader.IsDBNull(gtu_id_Index) ? (long?)reader[gtu_id_Index] : null;
                item.Odp = odp_Index >= 0 && !reader.IsDBNull(odp_Index) ? (long?)reader[odp_Index] : null;
                items.Add(item);
            }
            return items;
        }
    }
}
