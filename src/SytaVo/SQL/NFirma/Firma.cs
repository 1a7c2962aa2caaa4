/*
 * Holds one firm's record as a read-only object and provides the SQL calls that save and read it.
 * Reading takes two steps. Load runs a text query over dbo.Firma and adds adres_pelny, computed by
 * dbo.f_adres. Parse then turns the rows into Firma objects: it finds each known column by name
 * and uses a default when a column is absent or NULL. Get chains the two and returns the first
 * row. Saving goes through pFirma, which takes loose values rather than a Firma instance,
 * including several the object never stores, and reports status through ref blad and info.
 */
namespace SytaVo.SQL.NFirma
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Data.SqlClient;
    using ZenriBex;

    /// <summary>
    /// Every property has only a public getter, so after construction only code inside the class
    /// can change the data; that is how Parse fills instances.
    /// </summary>
    class Firma

    {

        #region Fields

        private long _firma_id;
        private bool _czy_osfiz;
        private string _symbol;
        private string _nazwa;
        private string _kraj;
        private string _wojewodztwo;
        private string _powiat;
        private string _gmina;
        private string _ulica;
        private string _nrdom;
        private string _nrlokal;
        private string _miejscowosc;
        private string _kodpoczt;
        private string _poczta;
        private string _adres;
        private string _adres_pelny;
        private string _nip;
        private string _pesel;
        private string _regon;
        private string _ekd;
        private string _dokument_typ;
        private string _dokument;
        private long _uskarbowy_id;
        private string _info1;
        private string _info2;
        private string _info3;
        private string _konto;
        private string _krs;

        #endregion Fields


        #region Properties

        public long Firma_id
        {
            get { return _firma_id; }
        }

        public bool Czy_osfiz
        {
            get { return _czy_osfiz; }
        }

        public string Symbol
        {
            get { return _symbol; }
        }

        public string Nazwa
        {
            get { return _nazwa; }
        }

        public string Kraj
        {
            get { return _kraj; }
        }

        public string Wojewodztwo
        {
            get { return _wojewodztwo; }
        }

        public string Powiat
        {
            get { return _powiat; }
        }

        public string Gmina
        {
            get { return _gmina; }
        }

        public string Ulica
        {
            get { return _ulica; }
        }

        public string Nrdom
        {
            get { return _nrdom; }
        }

        public string Nrlokal
        {
            get { return _nrlokal; }
        }

        public string Miejscowosc
        {
            get { return _miejscowosc; }
        }

        public string Kodpoczt
        {
            get { return _kodpoczt; }
        }

        public string Poczta
        {
            get { return _poczta; }
        }

        public string Adres
        {
            get { return _adres; }
        }

        public string Adres_pelny
        {
            get { return _adres_pelny; }
        }

        public string Nip
        {
            get { return _nip; }
        }

        public string Pesel
        {
            get { return _pesel; }
        }

        public string Regon
        {
            get { return _regon; }
        }

        public string Ekd
        {
            get { return _ekd; }
        }

        public string Dokument_typ
        {
            get { return _dokument_typ; }
        }

        public string Dokument
        {
            get { return _dokument; }
        }

        public long Uskarbowy_id
        {
            get { return _uskarbowy_id; }
        }

        public string Info1
        {
            get { return _info1; }
        }

        public string Info2
        {
            get { return _info2; }
        }

        public string Info3
        {
            get { return _info3; }
        }

        public string Konto
        {
            get { return _konto; }
        }

        /// <summary>
        /// Unlike the field-backed properties, Logo is an auto-property. The public constructor
        /// never assigns it, so an instance built that way has a null Logo, and only Parse decodes
        /// one from the database.
        /// </summary>
        public System.Drawing.Image Logo
        { get; private set; }

        public string Krs
        {
            get { return _krs; }
        }

        /// <summary>
        /// The public constructor copies this from its last argument; Parse reads it from a bigint
        /// column and uses 0 when the column is absent or NULL.
        /// </summary>
        public long Esprawozdanie
        { get; private set; }

        #endregion Properties

        /// <summary>
        /// Parameterless and private so that Parse can create an empty instance and assign the
        /// private fields one by one.
        /// </summary>
        private Firma() { }

        /// <summary>
        /// Copies each argument into its field unchanged, with no validation or null checks. Logo
        /// stays null because there is no argument for it.
        /// </summary>
        public Firma(long firma_id, bool czy_osfiz, string symbol, string nazwa, string kraj, string wojewodztwo, string powiat, string gmina, string ulica, string nrdom, string nrlokal, string miejscowosc, string kodpoczt, string poczta, string adres, string adres_pelny, string nip, string pesel, string regon, string ekd, string dokument_typ, string dokument, long uskarbowy_id, string info1, string info2, string info3, string konto, string krs, long esprawozdanie)
        {
            _firma_id = firma_id;
            _czy_osfiz = czy_osfiz;
            _symbol = symbol;
            _nazwa = nazwa;
            _kraj = kraj;
            _wojewodztwo = wojewodztwo;
            _powiat = powiat;
            _gmina = gmina;
            _ulica = ulica;
            _nrdom = nrdom;
            _nrlokal = nrlokal;
            _miejscowosc = miejscowosc;
            _kodpoczt = kodpoczt;
            _poczta = poczta;
            _adres = adres;
            _adres_pelny = adres_pelny;
            _nip = nip;
            _pesel = pesel;
            _regon = regon;
            _ekd = ekd;
            _dokument_typ = dokument_typ;
            _dokument = dokument;
            _uskarbowy_id = uskarbowy_id;
            _info1 = info1;
            _info2 = info2;
            _info3 = info3;
            _konto = konto;
            _krs = krs;
            Esprawozdanie = esprawozdanie;
        }

        #region Methods

        /// <summary>
        /// Writes a firm record through the pFirma procedure inside the caller's transaction.
        /// Beyond what Firma exposes, it also sends czy_zpchr, nazwisko, imie, data_ur and four
        /// konban values. It does not send adres or adres_pelny; the full address is computed only
        /// on read, by Load. The outcome comes back in blad and info.
        /// </summary>
        public static void pFirma(RalberiaSQLConnection connection, SqlTransaction transakcja, long firma_id, bool czy_osfiz, bool czy_zpchr, string symbol, string nazwa, string nazwisko, string imie, DateTime? data_ur, string kraj, string wojewodztwo, string powiat, string gmina, string ulica, string nrdom, string nrlokal, string miejscowosc, string kodpoczt, string poczta, string nip, string pesel, string regon, string ekd, string dokument_typ, string dokument, long uskarbowy_id, string info1, string info2, string info3, string konto, byte[] logo, string krs, string konbanzus, string konbanvat, string konbanpit, string konbancit, long esprawozdanie, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pFirma";
                command.Transaction = transakcja;
                // With CommandType.StoredProcedure, SqlClient binds parameters by name. The order
                // they are added in differs from the method's argument order, and that has no
                // effect.
                command.Parameters.AddWithValue("@firma_id", firma_id);
                command.Parameters.AddWithValue("@czy_osfiz", czy_osfiz);
                command.Parameters.AddWithValue("@czy_zpchr", czy_zpchr);
                command.Parameters.AddWithValue("@symbol", symbol);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@nazwisko", nazwisko);
                command.Parameters.AddWithValue("@imie", imie);
                // The nullable date is translated explicitly because SQL NULL must be sent as
                // DBNull.Value; SqlClient treats a parameter whose value is plain null as not
                // supplied. The parameter is named @data_urodz, not after the argument.
                if (data_ur.HasValue)
                {
                    command.Parameters.AddWithValue("@data_urodz", data_ur);
                }
                else
                {
                    command.Parameters.AddWithValue("@data_urodz", DBNull.Value);
                }

                command.Parameters.AddWithValue("@kraj", kraj);
                command.Parameters.AddWithValue("@wojewodztwo", wojewodztwo);
                command.Parameters.AddWithValue("@powiat", powiat);
                command.Parameters.AddWithValue("@gmina", gmina);
                command.Parameters.AddWithValue("@ulica", ulica);
                command.Parameters.AddWithValue("@nrdom", nrdom);
                command.Parameters.AddWithValue("@nrlokal", nrlokal);
                command.Parameters.AddWithValue("@miejscowosc", miejscowosc);
                command.Parameters.AddWithValue("@kodpoczt", kodpoczt);
                command.Parameters.AddWithValue("@poczta", poczta);
                command.Parameters.AddWithValue("@nip", nip);
                command.Parameters.AddWithValue("@pesel", pesel);
                command.Parameters.AddWithValue("@regon", regon);
                command.Parameters.AddWithValue("@ekd", ekd);
                command.Parameters.AddWithValue("@dokument_typ", dokument_typ);
                command.Parameters.AddWithValue("@dokument", dokument);
                command.Parameters.AddWithValue("@info1", info1);
                command.Parameters.AddWithValue("@info2", info2);
                command.Parameters.AddWithValue("@info3", info3);
                command.Parameters.AddWithValue("@konto", konto);
                // The logo bytes get the same treatment: a null array becomes SQL NULL instead of
                // an unsent parameter. The string arguments are passed as given.
                if (logo != null)
                {
                    command.Parameters.AddWithValue("@logo", logo);
                }
                else
                {
                    command.Parameters.AddWithValue("@logo", DBNull.Value);
                }

                command.Parameters.AddWithValue("@krs", krs);
                command.Parameters.AddWithValue("@konbanzus", konbanzus);
                command.Parameters.AddWithValue("@konbanvat", konbanvat);
                command.Parameters.AddWithValue("@konbanpit", konbanpit);
                command.Parameters.AddWithValue("@konbancit", konbancit);
                command.Parameters.AddWithValue("@uskarbowy_id", uskarbowy_id);
                command.Parameters.AddWithValue("@esprawozdanie", esprawozdanie);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                // Declared as VarChar(250), so a longer message is truncated.
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                // The result rows are not used. The reader is closed before the outputs are read
                // because SqlClient fills output parameters only after the reader closes.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }

                // The procedure must set both outputs; a DBNull in either makes these casts throw
                // InvalidCastException.
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Runs as plain text with no transaction attached. It returns every row of dbo.Firma with
        /// all its columns plus the computed adres_pelny; an empty table yields an empty DataTable.
        /// </summary>
        public static DataTable Load(RalberiaSQLConnection connection)
        {
            DataTable result = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                // dbo.f_adres builds adres_pelny from the six address parts in the order listed.
                // Parse finds columns by name, so renaming the alias would leave the parsed
                // adres_pelny field empty.
                command.CommandText = "SELECT *, dbo.f_adres(kodpoczt, poczta, miejscowosc, ulica, nrdom, nrlokal) as adres_pelny FROM dbo.Firma";
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(result);
                }

            }

            return result;
        }

        /// <summary>
        /// Reads the whole table and returns only the first parsed row. On an empty table the [0]
        /// index throws ArgumentOutOfRangeException; any further rows are ignored.
        /// </summary>
        public static Firma Get(RalberiaSQLConnection connection)
        {
            // CreateDataReader gives a DataTableReader over rows already loaded into memory, so
            // Parse does not use the open connection.
            return Parse(Load(connection).CreateDataReader())[0];
        }

        /// <summary>
        /// Parser for dataReader returned by Load
        /// </summary>
        /// <param name="reader">DataReader to parse</param>
        /// <returns>List of Firma</returns>
        public static List<Firma> Parse(IDataReader reader)
        {
            // Each index starts at -1, meaning the column was not found; only columns present in
            // the reader's schema get a real ordinal.
            List<Firma> source = new List<Firma>();
            int itemIndex = -1;
            int itemczy_osfizIndex = -1;
            int itemsymbolIndex = -1;
            int itemnazwaIndex = -1;
            int itemkrajIndex = -1;
            int itemwojewodztwoIndex = -1;
            int itempowiatIndex = -1;
            int itemgminaIndex = -1;
            int itemulicaIndex = -1;
            int itemnrdomIndex = -1;
            int itemnrlokalIndex = -1;
            int itemmiejscowoscIndex = -1;
            int itemkodpocztIndex = -1;
            int itempocztaIndex = -1;
            int itemadresIndex = -1;
            int itemadres_pelnyIndex = -1;
            int itemnipIndex = -1;
            int itempeselIndex = -1;
            int itemregonIndex = -1;
            int itemekdIndex = -1;
            int itemdokument_typIndex = -1;
            int itemdokumentIndex = -1;
            int itemuskarbowy_idIndex = -1;
            int itemkrsIndex = -1;
            int iteminfo1Index = -1;
            int iteminfo2Index = -1;
            int iteminfo3Index = -1;
            int itemkontoIndex = -1;
            int itemlogoIndex = -1;
            int itemesprawozdanieIndex = -1;

            // Each row of the schema table describes one result column: item 0 is ColumnName and
            // item 1 is ColumnOrdinal. Mapping names to positions once here avoids a name lookup
            // on every row. Names not in the switch, such as extra columns returned by SELECT *,
            // are ignored. String switch matching is case-sensitive, so a column spelled with
            // different case is treated as absent.
            foreach (DataRow schemaRow in reader.GetSchemaTable().Rows)
            {
                switch (schemaRow[0].ToString())
                {
                    case "firma_id":
                        // The firma_id ordinal goes into itemIndex, which the row loop uses for
                        // _firma_id.
                        itemIndex = (int)schemaRow[1];
                        break;
                    case "czy_osfiz":
                        itemczy_osfizIndex = (int)schemaRow[1];
                        break;
                    case "symbol":
                        itemsymbolIndex = (int)schemaRow[1];
                        break;
                    case "nazwa":
                        itemnazwaIndex = (int)schemaRow[1];
                        break;
                    case "kraj":
                        itemkrajIndex = (int)schemaRow[1];
                        break;
                    case "wojewodztwo":
                        itemwojewodztwoIndex = (int)schemaRow[1];
                        break;
                    case "powiat":
                        itempowiatIndex = (int)schemaRow[1];
                        break;
                    case "gmina":
                        itemgminaIndex = (int)schemaRow[1];
                        break;
                    case "ulica":
                        itemulicaIndex = (int)schemaRow[1];
                        break;
                    case "nrdom":
                        itemnrdomIndex = (int)schemaRow[1];
                        break;
                    case "nrlokal":
                        itemnrlokalIndex = (int)schemaRow[1];
                        break;
                    case "miejscowosc":
                        itemmiejscowoscIndex = (int)schemaRow[1];
                        break;
                    case "kodpoczt":
                        itemkodpocztIndex = (int)schemaRow[1];
                        break;
                    case "poczta":
                        itempocztaIndex = (int)schemaRow[1];
                        break;
                    case "adres":
                        itemadresIndex = (int)schemaRow[1];
                        break;
                    case "adres_pelny":
                        itemadres_pelnyIndex = (int)schemaRow[1];
                        break;
                    case "nip":
                        itemnipIndex = (int)schemaRow[1];
                        break;
                    case "pesel":
                        itempeselIndex = (int)schemaRow[1];
                        break;
                    case "regon":
                        itemregonIndex = (int)schemaRow[1];
                        break;
                    case "ekd":
                        itemekdIndex = (int)schemaRow[1];
                        break;
                    case "dokument_typ":
                        itemdokument_typIndex = (int)schemaRow[1];
                        break;
                    case "dokument":
                        itemdokumentIndex = (int)schemaRow[1];
                        break;
                    case "uskarbowy_id":
                        itemuskarbowy_idIndex = (int)schemaRow[1];
                        break;
                    case "krs":
                        itemkrsIndex = (int)schemaRow[1];
                        break;
                    case "info1":
                        iteminfo1Index = (int)schemaRow[1];
                        break;
                    case "info2":
                        iteminfo2Index = (int)schemaRow[1];
                        break;
                    case "info3":
                        iteminfo3Index = (int)schemaRow[1];
                        break;
                    case "konto":
                        itemkontoIndex = (int)schemaRow[1];
                        break;
                    case "logo":
                        itemlogoIndex = (int)schemaRow[1];
                        break;
                    case "esprawozdanie":
                        itemesprawozdanieIndex = (int)schemaRow[1];
                        break;
                }
            }

            // One Firma is built per row, and every field follows the same rule. If the column was
            // found and the value is not NULL, it is cast directly. Otherwise the default is used:
            // 0 for ids, false for the flag, an empty string for text and null for Logo. For
            // example, a row whose nip is NULL gives Nip == "" rather than null.
            while (reader.Read())
            {
                Firma slotTo = new Firma();
                // Direct casts require matching SQL types: bigint for the long fields, bit for the
                // flag and a character type for the strings. An int column here would throw
                // InvalidCastException rather than convert.
                slotTo._firma_id = itemIndex >= 0 && !reader.IsDBNull(itemIndex) ? ((long)reader[itemIndex]) : (long)0;
                slotTo._czy_osfiz = itemczy_osfizIndex >= 0 && !reader.IsDBNull(itemczy_osfizIndex) ? ((bool)reader[itemczy_osfizIndex]) : false;
                slotTo._symbol = itemsymbolIndex >= 0 && !reader.IsDBNull(itemsymbolIndex) ? ((string)reader[itemsymbolIndex]) : "";
                slotTo._nazwa = itemnazwaIndex >= 0 && !reader.IsDBNull(itemnazwaIndex) ? ((string)reader[itemnazwaIndex]) : "";
                slotTo._kraj = itemkrajIndex >= 0 && !reader.IsDBNull(itemkrajIndex) ? ((string)reader[itemkrajIndex]) : "";
                slotTo._wojewodztwo = itemwojewodztwoIndex >= 0 && !reader.IsDBNull(itemwojewodztwoIndex) ? ((string)reader[itemwojewodztwoIndex]) : "";
                slotTo._powiat = itempowiatIndex >= 0 && !reader.IsDBNull(itempowiatIndex) ? ((string)reader[itempowiatIndex]) : "";
                slotTo._gmina = itemgminaIndex >= 0 && !reader.IsDBNull(itemgminaIndex) ? ((string)reader[itemgminaIndex]) : "";
                slotTo._ulica = itemulicaIndex >= 0 && !reader.IsDBNull(itemulicaIndex) ? ((string)reader[itemulicaIndex]) : "";
                slotTo._nrdom = itemnrdomIndex >= 0 && !reader.IsDBNull(itemnrdomIndex) ? ((string)reader[itemnrdomIndex]) : "";
                slotTo._nrlokal = itemnrlokalIndex >= 0 && !reader.IsDBNull(itemnrlokalIndex) ? ((string)reader[itemnrlokalIndex]) : "";
                slotTo._miejscowosc = itemmiejscowoscIndex >= 0 && !reader.IsDBNull(itemmiejscowoscIndex) ? ((string)reader[itemmiejscowoscIndex]) : "";
                slotTo._kodpoczt = itemkodpocztIndex >= 0 && !reader.IsDBNull(itemkodpocztIndex) ? ((string)reader[itemkodpocztIndex]) : "";
                slotTo._poczta = itempocztaIndex >= 0 && !reader.IsDBNull(itempocztaIndex) ? ((string)reader[itempocztaIndex]) : "";
                // adres is filled only if the reader has a column of that name. With Load's SELECT
                // * that depends on the table's columns; without one the field becomes "".
                slotTo._adres = itemadresIndex >= 0 && !reader.IsDBNull(itemadresIndex) ? ((string)reader[itemadresIndex]) : "";
                // Comes from the alias computed in Load's query, so this field is filled only for
                // readers produced by Load or by a query with the same alias.
                slotTo._adres_pelny = itemadres_pelnyIndex >= 0 && !reader.IsDBNull(itemadres_pelnyIndex) ? ((string)reader[itemadres_pelnyIndex]) : "";
                slotTo._nip = itemnipIndex >= 0 && !reader.IsDBNull(itemnipIndex) ? ((string)reader[itemnipIndex]) : "";
                slotTo._pesel = itempeselIndex >= 0 && !reader.IsDBNull(itempeselIndex) ? ((string)reader[itempeselIndex]) : "";
                slotTo._regon = itemregonIndex >= 0 && !reader.IsDBNull(itemregonIndex) ? ((string)reader[itemregonIndex]) : "";
                slotTo._ekd = itemekdIndex >= 0 && !reader.IsDBNull(itemekdIndex) ? ((string)reader[itemekdIndex]) : "";
                slotTo._dokument_typ = itemdokument_typIndex >= 0 && !reader.IsDBNull(itemdokument_typIndex) ? ((string)reader[itemdokument_typIndex]) : "";
                slotTo._dokument = itemdokumentIndex >= 0 && !reader.IsDBNull(itemdokumentIndex) ? ((string)reader[itemdokumentIndex]) : "";
                slotTo._uskarbowy_id = itemuskarbowy_idIndex >= 0 && !reader.IsDBNull(itemuskarbowy_idIndex) ? ((long)reader[itemuskarbowy_idIndex]) : (long)0;
                slotTo._krs = itemkrsIndex >= 0 && !reader.IsDBNull(itemkrsIndex) ? ((string)reader[itemkrsIndex]) : "";
                slotTo._info1 = iteminfo1Index >= 0 && !reader.IsDBNull(iteminfo1Index) ? ((string)reader[iteminfo1Index]) : "";
                slotTo._info2 = iteminfo2Index >= 0 && !reader.IsDBNull(iteminfo2Index) ? ((string)reader[iteminfo2Index]) : "";
                slotTo._info3 = iteminfo3Index >= 0 && !reader.IsDBNull(iteminfo3Index) ? ((string)reader[iteminfo3Index]) : "";
                slotTo._konto = itemkontoIndex >= 0 && !reader.IsDBNull(itemkontoIndex) ? ((string)reader[itemkontoIndex]) : "";
                // The bytes must hold an image format GDI+ can decode, or Image.FromStream throws
                // ArgumentException and the whole parse fails. The MemoryStream is not disposed
                // here; GDI+ needs the stream to stay open for the lifetime of the Image.
                slotTo.Logo = itemlogoIndex >= 0 && !reader.IsDBNull(itemlogoIndex) ? Image.FromStream(new System.IO.MemoryStream((byte[])reader[itemlogoIndex])) : null;
                // Read as bigint like the ids, with 0 when the column is absent or NULL.
                slotTo.Esprawozdanie = itemesprawozdanieIndex >= 0 && !reader.IsDBNull(itemesprawozdanieIndex) ? ((long)reader[itemesprawozdanieIndex]) : (long)0;

                // Rows are added in reader order, so Get's [0] is whichever row the query returns
                // first; a SELECT without ORDER BY does not fix that order.
                source.Add(slotTo);
            }

            return source;
        }

        #endregion Methods
    }
}
