/*
 * Passes document records and their Poz rows to and from SQL Server stored procedures. Each static
 * method builds one stored-procedure command on the caller's connection, enlists it in the
 * caller's transaction and passes scalar arguments plus optional table-valued sets. It then runs
 * the command and copies output parameters back through ref arguments, so the procedure's @blad
 * and @info arrive in blad and info. Methods that return rows fill a DataTable through an adapter,
 * while Parse turns an open reader into typed DokZaoWyc objects by finding columns by name. No
 * method opens, closes, commits or rolls back anything, so the connection and transaction stay
 * with the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;
using SytaVo.SQL;
using SytaVo.SQL.Typy;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SytaVo.SQL
{
    /// <summary>
    /// Holds one record, read by Parse or built by the public constructor, and groups the static
    /// wrappers for the procedures that act on such records. An instance carries no connection and
    /// changes nothing on the server; writes go only through the static methods.
    /// </summary>
    class DokZaoWyc
    {
        /// <summary>
        /// Each property is a bare pass-through to its backing field with no checks, so setters
        /// accept null strings, negative ids or any date, and changing a property sends nothing to
        /// the database.
        /// </summary>
        public long Zaowyc_id { get { return _zaowyc_id; } set { _zaowyc_id = value; } }
        public long Dokzao_id { get { return _dokzao_id; } set { _dokzao_id = value; } }
        public string Maska { get { return _maska; } set { _maska = value; } }
        public int Numer { get { return _numer; } set { _numer = value; } }
        public long Kontrahent_id { get { return _kontrahent_id; } set { _kontrahent_id = value; } }
        public bool Czy_brutto { get { return _czy_brutto; } set { _czy_brutto = value; } }
        public bool Czy_close { get { return _czy_close; } set { _czy_close = value; } }
        public long Waluta_id { get { return _waluta_id; } set { _waluta_id = value; } }
        public long Kurs_id { get { return _kurs_id; } set { _kurs_id = value; } }
        public string Kontrahent_symbol { get { return _kontrahent_symbol; } set { _kontrahent_symbol = value; } }
        public bool Kontrahent_czy_ue { get { return _kontrahent_czy_ue; } set { _kontrahent_czy_ue = value; } }
        public string Kolor { get { return _kolor; } set { _kolor = value; } }
        public string Status { get { return _status; } set { _status = value; } }
        public string Symbol { get { return _symbol; } set { _symbol = value; } }
        public string Nazwa { get { return _nazwa; } set { _nazwa = value; } }
        public bool Czy_plik { get { return _czy_plik; } set { _czy_plik = value; } }
        public bool Czy_nota { get { return _czy_nota; } set { _czy_nota = value; } }
        public string Kontrahent_nazwa { get { return _kontrahent_nazwa; } set { _kontrahent_nazwa = value; } }
        public string Kontrahent_nip { get { return _kontrahent_nip; } set { _kontrahent_nip = value; } }
        /// <summary>
        /// Data, Data_end and Data_ins hold DateTime.MinValue, not null, when Parse finds the
        /// column missing or NULL, so a test for an absent date must compare against MinValue.
        /// </summary>
        public DateTime Data { get { return _data; } set { _data = value; } }
        public DateTime Data_end { get { return _data_end; } set { _data_end = value; } }
        public string Dokzao { get { return _dokzao; } set { _dokzao = value; } }
        /// <summary>
        /// Kurs, Netto, Vat and Brutto are decimal; Parse unboxes them directly, so the result
        /// columns must reach the reader as decimal values.
        /// </summary>
        public decimal Kurs { get { return _kurs; } set { _kurs = value; } }
        public string Kurs_tabela { get { return _kurs_tabela; } set { _kurs_tabela = value; } }
        public decimal Netto { get { return _netto; } set { _netto = value; } }
        public decimal Vat { get { return _vat; } set { _vat = value; } }
        public decimal Brutto { get { return _brutto; } set { _brutto = value; } }
        public string Waluta_kod { get { return _waluta_kod; } set { _waluta_kod = value; } }
        public string Opis { get { return _opis; } set { _opis = value; } }
        public string Kontrahent_adres { get { return _kontrahent_adres; } set { _kontrahent_adres = value; } }
        public string Kontrahent_pesel { get { return _kontrahent_pesel; } set { _kontrahent_pesel = value; } }
        public string Uwagi { get { return _uwagi; } set { _uwagi = value; } }
        public string Osoba { get { return _osoba; } set { _osoba = value; } }
        public string Osoba_telefon { get { return _osoba_telefon; } set { _osoba_telefon = value; } }
        public string Osoba_email { get { return _osoba_email; } set { _osoba_email = value; } }
        public string Komputer { get { return _komputer; } set { _komputer = value; } }
        public string Usr_ins { get { return _usr_ins; } set { _usr_ins = value; } }
        public DateTime Data_ins { get { return _data_ins; } set { _data_ins = value; } }
        public long Post_id { get { return _post_id; } set { _post_id = value; } }
        public string Post_nazwa { get { return _post_nazwa; } set { _post_nazwa = value; } }
        public string Email { get { return _email; } set { _email = value; } }
        /// <summary>
        /// Backing fields are written directly by Parse and by the constructor, bypassing the
        /// property setters.
        /// </summary>
        private long _zaowyc_id;
        private long _dokzao_id;
        private string _maska;
        private int _numer;
        private long _kontrahent_id;
        private bool _czy_brutto;
        private bool _czy_close;
        private long _waluta_id;
        private long _kurs_id;
        private string _kontrahent_symbol;
        private bool _kontrahent_czy_ue;
        private string _kolor;
        private string _status;
        private string _symbol;
        private string _nazwa;
        private bool _czy_plik;
        private bool _czy_nota;
        private string _kontrahent_nazwa;
        private string _kontrahent_nip;
        private DateTime _data;
        private DateTime _data_end;
        private string _dokzao;
        private decimal _kurs;
        private string _kurs_tabela;
        private decimal _netto;
        private decimal _vat;
        private decimal _brutto;
        private string _waluta_kod;
        private string _opis;
        private string _kontrahent_adres;
        private string _kontrahent_pesel;
        private string _uwagi;
        private string _osoba;
        private string _osoba_telefon;
        private string _osoba_email;
        private string _komputer;
        private string _usr_ins;
        private DateTime _data_ins;
        private long _post_id;
        private string _post_nazwa;
        private string _email;

        /// <summary>
        /// The private parameterless constructor lets Parse create an empty instance and fill its
        /// fields one at a time; outside the class, instances come only from the full constructor.
        /// </summary>
        private DokZaoWyc() { }
        /// <summary>
        /// Copies each of the 41 arguments into the field of the same name. Many neighbouring
        /// parameters share a type, for example kolor, status, symbol and nazwa, or netto, vat and
        /// brutto, or waluta_id and kurs_id, so swapping two arguments compiles and silently stores
        /// values in the wrong fields; check the order against the field list when calling.
        /// </summary>
        public DokZaoWyc(long zaowyc_id, long dokzao_id, string maska, int numer, long kontrahent_id, bool czy_brutto, bool czy_close, long waluta_id, long kurs_id, string kontrahent_symbol, bool kontrahent_czy_ue, string kolor, string status, string symbol, string nazwa, bool czy_plik, bool czy_nota, string kontrahent_nazwa, string kontrahent_nip, DateTime data, DateTime data_end, string dokzao, decimal kurs, string kurs_tabela, decimal netto, decimal vat, decimal brutto, string waluta_kod, string opis, string kontrahent_adres, string kontrahent_pesel, string uwagi, string osoba, string osoba_telefon, string osoba_email, string komputer, string usr_ins, DateTime data_ins, long post_id, string post_nazwa, string email)
        {
            _zaowyc_id = zaowyc_id;
            _dokzao_id = dokzao_id;
            _maska = maska;
            _numer = numer;
            _kontrahent_id = kontrahent_id;
            _czy_brutto = czy_brutto;
            _czy_close = czy_close;
            _waluta_id = waluta_id;
            _kurs_id = kurs_id;
            _kontrahent_symbol = kontrahent_symbol;
            _kontrahent_czy_ue = kontrahent_czy_ue;
            _kolor = kolor;
            _status = status;
            _symbol = symbol;
            _nazwa = nazwa;
            _czy_plik = czy_plik;
            _czy_nota = czy_nota;
            _kontrahent_nazwa = kontrahent_nazwa;
            _kontrahent_nip = kontrahent_nip;
            _data = data;
            _data_end = data_end;
            _dokzao = dokzao;
            _kurs = kurs;
            _kurs_tabela = kurs_tabela;
            _netto = netto;
            _vat = vat;
            _brutto = brutto;
            _waluta_kod = waluta_kod;
            _opis = opis;
            _kontrahent_adres = kontrahent_adres;
            _kontrahent_pesel = kontrahent_pesel;
            _uwagi = uwagi;
            _osoba = osoba;
            _osoba_telefon = osoba_telefon;
            _osoba_email = osoba_email;
            _komputer = komputer;
            _usr_ins = usr_ins;
            _data_ins = data_ins;
            _post_id = post_id;
            _post_nazwa = post_nazwa;
            _email = email;
        }

        public static void pDokZaoWyc(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long zaowyc_id, bool czy_close, long dokzao_id, bool czy_brutto, string nazwa, DateTime data, DateTime data_end, long kontrahent_id, string kontrahent_nazwa, string kontrahent_adres, string kontrahent_nip, string kontrahent_pesel, string opis, string uwagi, string osoba, string osoba_telefon, string osoba_email, long waluta_id, long kurs_id, decimal kurs, string usr_ins, DDokZaoWycPlat dPlatnosc, ref decimal brutto, ref short blad, ref string info)
        {
            // Only the command is disposed at the end of this block; the connection and
            // transaction stay open and owned by the caller.
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZaoWyc";
                // When the connection has a pending transaction, SqlClient refuses to run a
                // command whose Transaction is unset, so this assignment must precede execution
                // and must name a transaction of this same connection.
                cmd.Transaction = transakcja;
                // AddWithValue infers bigint from the long, and the InputOutput direction makes
                // the current id go in and the procedure's final value come back in the same
                // parameter object.
                cmd.Parameters.AddWithValue("@zaowyc_id", zaowyc_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@czy_close", czy_close);
                cmd.Parameters.AddWithValue("@dokzao_id", dokzao_id);
                cmd.Parameters.AddWithValue("@czy_brutto", czy_brutto);
                // A null string leaves the parameter's Value null, which SqlClient treats as not
                // supplied. The procedure then falls back to its declared default or fails with a
                // missing-parameter error, and the same holds for every string argument below.
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                // AddWithValue infers SqlDbType.DateTime, whose range starts in 1753, so passing
                // DateTime.MinValue raises an overflow before the call is sent. A date left at
                // Parse's default is such a value.
                cmd.Parameters.AddWithValue("@data", data);
                cmd.Parameters.AddWithValue("@data_end", data_end);
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                cmd.Parameters.AddWithValue("@kontrahent_nazwa", kontrahent_nazwa);
                cmd.Parameters.AddWithValue("@kontrahent_adres", kontrahent_adres);
                cmd.Parameters.AddWithValue("@kontrahent_nip", kontrahent_nip);
                cmd.Parameters.AddWithValue("@kontrahent_pesel", kontrahent_pesel);
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@uwagi", uwagi);
                cmd.Parameters.AddWithValue("@osoba", osoba);
                cmd.Parameters.AddWithValue("@osoba_telefon", osoba_telefon);
                cmd.Parameters.AddWithValue("@osoba_email", osoba_email);
                cmd.Parameters.AddWithValue("@waluta_id", waluta_id);
                cmd.Parameters.AddWithValue("@kurs_id", kurs_id);
                cmd.Parameters.AddWithValue("@kurs", kurs);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                // The table-valued parameter is added only for a non-null, non-empty set.
                // Otherwise it is left out of the call, and SQL Server gives the procedure an
                // empty table for an omitted table-valued parameter.
                if (dPlatnosc != null && dPlatnosc.Count > 0)
                {
                    SqlParameter pdPlatnosc = cmd.Parameters.AddWithValue("@dPlatnosc", dPlatnosc);
                    // TypeName must name the server's user-defined table type including its
                    // schema, and the rows in dPlatnosc must match that type's columns by
                    // position; SqlDbType must be Structured before execution.
                    pdPlatnosc.TypeName = "dbo.dDokZaoWycPlat";
                    pdPlatnosc.SqlDbType = SqlDbType.Structured;
                }
                // Output-only parameters need an explicit SqlDbType because they carry no value to
                // infer one from; Money comes back as decimal, which matches the cast further
                // down.
                cmd.Parameters.Add("@brutto", SqlDbType.Money);
                cmd.Parameters["@brutto"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                // @info is declared with size 250, so a longer message set by the procedure
                // arrives cut to 250 characters.
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                // Output parameter values are filled only once the reader is closed, so the reads
                // after this block depend on the Close. Read advances at most to the first row,
                // and Close discards any rows the procedure selects.
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // The casts unbox exactly. If the procedure leaves any of these outputs NULL,
                // Value is DBNull and the cast throws InvalidCastException, so the procedure must
                // set all four on every path. Because the assignments run in this order, a NULL
                // @blad throws after zaowyc_id and brutto have already been updated.
                zaowyc_id = (long)cmd.Parameters["@zaowyc_id"].Value;
                brutto = (decimal)cmd.Parameters["@brutto"].Value;
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        public static void pDokZaoWyc_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long zaowyc_id, string nazwa, long usr_id, string usr_del, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZaoWyc_del";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@zaowyc_id", zaowyc_id);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_del", usr_del);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                // Closing the reader is what makes @blad and @info readable after this block.
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        public static void pDokZaoWycCopy(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long zaowyc_id, long usr_ins_id, string usr_ins, DDane dZaoWycDane, bool czy_pozycje, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZaoWycCopy";
                cmd.Transaction = transakcja;
                // Declared as BigInt explicitly because an output-only parameter has no value for
                // AddWithValue to infer a type from; the (long) cast below depends on it.
                cmd.Parameters.Add("@zaowyc_id", SqlDbType.BigInt);
                cmd.Parameters["@zaowyc_id"].Direction = ParameterDirection.Output;
                cmd.Parameters.AddWithValue("@usr_ins_id", usr_ins_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                // With null or empty dZaoWycDane, the structured parameter is omitted and the
                // procedure sees an empty table, so the outcome for no rows is decided by the
                // procedure and reported only through @blad and @info.
                if (dZaoWycDane != null && dZaoWycDane.Count > 0)
                {
                    SqlParameter pdZaoWycDane = cmd.Parameters.AddWithValue("@dZaoWycDane", dZaoWycDane);
                    pdZaoWycDane.TypeName = "dbo.dDane";
                    pdZaoWycDane.SqlDbType = SqlDbType.Structured;
                }
                // czy_pozycje comes after the optional table parameter. Stored-procedure
                // parameters are matched by name, so their position in the collection does not
                // matter.
                cmd.Parameters.AddWithValue("@czy_pozycje", czy_pozycje);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // Assigned in this order, so if a later cast throws, zaowyc_id has already been
                // updated while blad and info keep the values the caller passed in.
                zaowyc_id = (long)cmd.Parameters["@zaowyc_id"].Value;
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
        public static DataTable pDokZaoWyc_close(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane DokZaoWyc, long usr_id, string usr_ins, ref short blad, ref string info)
        {
            // The table starts empty and takes its columns from the first result set; if the
            // procedure selects nothing, it is returned with no columns and no rows.
            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                // The timeout is raised from SqlCommand's default of 30 seconds to 300. If it is
                // exceeded, Fill throws SqlException and blad and info stay as the caller passed
                // them.
                cmd.CommandTimeout = 300;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZaoWyc_close";
                cmd.Transaction = transakcja;
                // With null or an empty set, @DokZaoWyc is omitted and the procedure receives an
                // empty table.
                if (DokZaoWyc != null && DokZaoWyc.Count > 0)
                {
                    SqlParameter pDokZaoWyc = cmd.Parameters.AddWithValue("@DokZaoWyc", DokZaoWyc);
                    pDokZaoWyc.TypeName = "dbo.dDane";
                    pDokZaoWyc.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                // Fill leaves an already open connection open, and if the connection was closed it
                // opens it and closes it again. Output parameters become readable only after Fill
                // has consumed and closed its reader, which is why blad and info are read after
                // this block.
                using (SqlDataAdapter ap = new SqlDataAdapter(cmd))
                {
                    ap.Fill(dt);
                }
                // A NULL @blad or @info throws here even though dt has been filled, and dt is then
                // not returned.
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
            return dt;
        }
        /// <summary>
        /// Mirrors pDokZaoWyc_close but calls pDokZaoWyc_close_undo, with the same parameters,
        /// timeout and output handling. Again the DokZaoWyc parameter hides the class name.
        /// </summary>
        public static DataTable pDokZaoWyc_close_undo(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane DokZaoWyc, long usr_id, string usr_ins, ref short blad, ref string info)
        {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                // Uses the same 300-second limit as pDokZaoWyc_close, so a long run fails only
                // after five minutes.
                cmd.CommandTimeout = 300;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZaoWyc_close_undo";
                cmd.Transaction = transakcja;
                if (DokZaoWyc != null && DokZaoWyc.Count > 0)
                {
                    SqlParameter pDokZaoWyc = cmd.Parameters.AddWithValue("@DokZaoWyc", DokZaoWyc);
                    pDokZaoWyc.TypeName = "dbo.dDane";
                    pDokZaoWyc.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataAdapter ap = new SqlDataAdapter(cmd))
                {
                    ap.Fill(dt);
                }
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
            return dt;
        }
        public static void pDokZaoWycPoz(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long zaowyc_poz_id, long zaowyc_id, long zaowyc_poz_id_nad, short numer, long towar_id, string towar, decimal ilosc, long jm_id, decimal cenbaz, decimal cena, decimal rabat, decimal cenan, decimal cenab, long vat_id, decimal vat_prc, decimal netto, decimal vat, decimal brutto, string opis, ref decimal wartosc_sum, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZaoWycPoz";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@zaowyc_poz_id", zaowyc_poz_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@zaowyc_id", zaowyc_id);
                cmd.Parameters.AddWithValue("@zaowyc_poz_id_nad", zaowyc_poz_id_nad);
                // numer is a short, so AddWithValue sends it as smallint, and values above 32767
                // cannot be passed.
                cmd.Parameters.AddWithValue("@numer", numer);
                cmd.Parameters.AddWithValue("@towar_id", towar_id);
                cmd.Parameters.AddWithValue("@towar", towar);
                cmd.Parameters.AddWithValue("@ilosc", ilosc);
                cmd.Parameters.AddWithValue("@jm_id", jm_id);
                cmd.Parameters.AddWithValue("@cenbaz", cenbaz);
                cmd.Parameters.AddWithValue("@cena", cena);
                cmd.Parameters.AddWithValue("@rabat", rabat);
                cmd.Parameters.AddWithValue("@cenan", cenan);
                cmd.Parameters.AddWithValue("@cenab", cenab);
                cmd.Parameters.AddWithValue("@vat_id", vat_id);
                cmd.Parameters.AddWithValue("@vat_prc", vat_prc);
                cmd.Parameters.AddWithValue("@netto", netto);
                cmd.Parameters.AddWithValue("@vat", vat);
                cmd.Parameters.AddWithValue("@brutto", brutto);
                cmd.Parameters.AddWithValue("@opis", opis);
                // @wartosc_sum is an output-only Money parameter, typed explicitly so it can be
                // unboxed as decimal afterwards.
                cmd.Parameters.Add("@wartosc_sum", SqlDbType.Money);
                cmd.Parameters["@wartosc_sum"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // The output order differs from pDokZaoWyc: @wartosc_sum is unboxed last, so a
                // NULL sum throws after zaowyc_poz_id, blad and info have already been written.
                zaowyc_poz_id = (long)cmd.Parameters["@zaowyc_poz_id"].Value;
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
                wartosc_sum = (decimal)cmd.Parameters["@wartosc_sum"].Value;
            }
        }
        public static void pDokZaoWycPoz_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long zaowyc_poz_id, long zaowyc_id, long zaowyc_poz_id_nad, ref decimal wartosc_sum, ref short blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZaoWycPoz_del";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@zaowyc_poz_id", zaowyc_poz_id);
                cmd.Parameters.AddWithValue("@zaowyc_id", zaowyc_id);
                cmd.Parameters.AddWithValue("@zaowyc_poz_id_nad", zaowyc_poz_id_nad);
                cmd.Parameters.Add("@wartosc_sum", SqlDbType.Money);
                cmd.Parameters["@wartosc_sum"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // As in pDokZaoWycPoz, blad and info are assigned before wartosc_sum, so a NULL
                // sum throws after they are set.
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
                wartosc_sum = (decimal)cmd.Parameters["@wartosc_sum"].Value;
            }
        }

        /// <summary>
        /// Runs pDokZaoWyc_lst as a filter query and returns its first result set as a DataTable.
        /// It has no output parameters, so errors surface only as exceptions. Every id filter is
        /// sent as given, including 0, and the two dates are the only arguments that can go as SQL
        /// NULL.
        /// </summary>
        public static DataTable pDokZaoWyc_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long zaowyc_id, long usr_id, long dokzao_id, long kontrahent_id, DateTime? data_od, DateTime? data_do, long towar_id, string towar, string opis)
        {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZaoWyc_lst";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@zaowyc_id", zaowyc_id);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@dokzao_id", dokzao_id);
                cmd.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                // An empty DateTime? is sent as DBNull so the procedure receives SQL NULL; boxing
                // the empty nullable would give null and count as a missing parameter. For
                // example, data_od null with data_do set sends @data_od as NULL and @data_do as
                // its value.
                if (data_od.HasValue)
                {
                    cmd.Parameters.AddWithValue("@data_od", data_od);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@data_od", DBNull.Value);
                }
                if (data_do.HasValue)
                {
                    cmd.Parameters.AddWithValue("@data_do", data_do);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@data_do", DBNull.Value);
                }
                // Unlike the dates, null strings in towar and opis are not converted to DBNull, so
                // they count as not supplied.
                cmd.Parameters.AddWithValue("@towar_id", towar_id);
                cmd.Parameters.AddWithValue("@towar", towar);
                cmd.Parameters.AddWithValue("@opis", opis);
                using (SqlDataAdapter ap = new SqlDataAdapter(cmd))
                {
                    ap.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Returns the first result set of pDokZaoWyc_lst_plat for zaowyc_id and zaowyc_plat_id.
        /// Both ids are sent unchanged, including 0, and there are no outputs.
        /// </summary>
        public static DataTable pDokZaoWyc_lst_plat(RalberiaSQLConnection connection, SqlTransaction transakcja, long zaowyc_id, long zaowyc_plat_id)
        {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZaoWyc_lst_plat";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@zaowyc_id", zaowyc_id);
                cmd.Parameters.AddWithValue("@zaowyc_plat_id", zaowyc_plat_id);
                using (SqlDataAdapter ap = new SqlDataAdapter(cmd))
                {
                    ap.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Returns the rows of pDokZaoWyc_lst_poz for zaowyc_poz_id and, when it is non-empty, the
        /// dZaoWyc set as a dbo.dDane table. With null or no rows the table parameter is omitted
        /// and the procedure sees an empty table.
        /// </summary>
        public static DataTable pDokZaoWyc_lst_poz(RalberiaSQLConnection connection, SqlTransaction transakcja, long zaowyc_poz_id, DDane dZaoWyc)
        {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZaoWyc_lst_poz";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@zaowyc_poz_id", zaowyc_poz_id);
                if (dZaoWyc != null && dZaoWyc.Count > 0)
                {
                    SqlParameter pdZaoWyc = cmd.Parameters.AddWithValue("@dZaoWyc", dZaoWyc);
                    pdZaoWyc.TypeName = "dbo.dDane";
                    pdZaoWyc.SqlDbType = SqlDbType.Structured;
                }
                using (SqlDataAdapter ap = new SqlDataAdapter(cmd))
                {
                    ap.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Returns the rows of pDokZaoWycCopy_lst for the records in dDokZaoWyc. That set is the
        /// only argument, so a null or empty set calls the procedure with no parameters at all.
        /// </summary>
        public static DataTable pDokZaoWycCopy_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, DDane dDokZaoWyc)
        {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZaoWycCopy_lst";
                cmd.Transaction = transakcja;
                if (dDokZaoWyc != null && dDokZaoWyc.Count > 0)
                {
                    SqlParameter pdDokZaoWyc = cmd.Parameters.AddWithValue("@dDokZaoWyc", dDokZaoWyc);
                    pdDokZaoWyc.TypeName = "dbo.dDane";
                    pdDokZaoWyc.SqlDbType = SqlDbType.Structured;
                }
                using (SqlDataAdapter ap = new SqlDataAdapter(cmd))
                {
                    ap.Fill(dt);
                }
            }
            return dt;
        }
        public static DataTable pDokZaoWycDokZlc(RalberiaSQLConnection connection, SqlTransaction transakcja, short tryb, long zaowyc_id, DDane dDokZaoWycPoz, long rodzaj_id, string usr_ins, long usr_id, ref short blad, ref string info)
        {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pDokZaoWycDokZlc";
                cmd.Transaction = transakcja;
                // tryb is a short, so it goes as smallint.
                cmd.Parameters.AddWithValue("@tryb", tryb);
                cmd.Parameters.AddWithValue("@zaowyc_id", zaowyc_id);
                if (dDokZaoWycPoz != null && dDokZaoWycPoz.Count > 0)
                {
                    SqlParameter pdDokZaoWycPoz = cmd.Parameters.AddWithValue("@dDokZaoWycPoz", dDokZaoWycPoz);
                    pdDokZaoWycPoz.TypeName = "dbo.dDane";
                    pdDokZaoWycPoz.SqlDbType = SqlDbType.Structured;
                }
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                cmd.Parameters.AddWithValue("@usr_ins", usr_ins);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataAdapter ap = new SqlDataAdapter(cmd))
                {
                    ap.Fill(dt);
                }
                // These are read only after Fill has closed its reader. A NULL @blad or @info
                // throws InvalidCastException here and dt is not returned.
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
            return dt;
        }
        /// <summary>
        /// Turns the reader's current result set into DokZaoWyc objects, one per remaining row. It
        /// first maps the known column names to ordinals from the schema. Then, for each row, it
        /// copies every found non-NULL column into the matching field and uses a default otherwise
        /// (0, 0L, 0m, false, empty string or DateTime.MinValue). The reader is neither closed nor
        /// moved to a next result set, so it stays with the caller.
        /// </summary>
        public static List<DokZaoWyc> Parse(IDataReader reader)
        {
            List<DokZaoWyc> lst = new List<DokZaoWyc>();
            // Each index starts at -1, meaning the column is absent. Any index still at -1 after
            // the schema pass gives every row the default for that field.
            int ziZaoWyc = -1;
            int idDokZao = -1;
            int iMaska = -1;
            int iNumer = -1;
            int idKontrahent = -1;
            int iCzy_brutto = -1;
            int iCzy_close = -1;
            int idWaluta = -1;
            int idKurs = -1;
            int iKontrahent_symbol = -1;
            int iKontrahent_czy_ue = -1;
            int iKolor = -1;
            int iStatus = -1;
            int iSymbol = -1;
            int iNazwa = -1;
            int iCzy_plik = -1;
            int iCzy_nota = -1;
            int iKontrahent_nazwa = -1;
            int iKontrahent_nip = -1;
            int iData = -1;
            int iData_end = -1;
            int iDokZao = -1;
            int iWaluta_kod = -1;
            int iKurs = -1;
            int iKurs_tabela = -1;
            int iNetto = -1;
            int iVat = -1;
            int iBrutto = -1;
            int iOpis = -1;
            int iKontrahent_adres = -1;
            int iKontrahent_pesel = -1;
            int iUwagi = -1;
            int iOsoba = -1;
            int iOsoba_telefon = -1;
            int iOsoba_email = -1;
            int iKomputer = -1;
            int iUsr_ins = -1;
            int iData_ins = -1;
            int iPost_id = -1;
            int iPost_nazwa = -1;
            int iEmail = -1;
            // With SqlClient's schema table, column 0 is ColumnName and column 1 is ColumnOrdinal,
            // and row[0] and row[1] rely on that layout. Names are matched exactly and
            // case-sensitively, so a column named Zaowyc_id is ignored. If two columns share a
            // name, the later one's ordinal wins.
            foreach (DataRow row in reader.GetSchemaTable().Rows)
            {
                string columnName = row[0].ToString();
                switch (columnName)
                {
                    case "zaowyc_id":
                        // The cast unboxes ColumnOrdinal as an int. For example, if the select
                        // returns zaowyc_id first and brutto fourth, ziZaoWyc becomes 0 and
                        // iBrutto becomes 3.
                        ziZaoWyc = (int)row[1];
                        break;
                    case "dokzao_id":
                        idDokZao = (int)row[1];
                        break;
                    case "maska":
                        iMaska = (int)row[1];
                        break;
                    case "numer":
                        iNumer = (int)row[1];
                        break;
                    case "kontrahent_id":
                        idKontrahent = (int)row[1];
                        break;
                    case "czy_brutto":
                        iCzy_brutto = (int)row[1];
                        break;
                    case "czy_close":
                        iCzy_close = (int)row[1];
                        break;
                    case "waluta_id":
                        idWaluta = (int)row[1];
                        break;
                    case "kurs_id":
                        idKurs = (int)row[1];
                        break;
                    case "kontrahent_symbol":
                        iKontrahent_symbol = (int)row[1];
                        break;
                    case "kontrahent_czy_ue":
                        iKontrahent_czy_ue = (int)row[1];
                        break;
                    case "kolor":
                        iKolor = (int)row[1];
                        break;
                    case "status":
                        iStatus = (int)row[1];
                        break;
                    case "symbol":
                        iSymbol = (int)row[1];
                        break;
                    case "nazwa":
                        iNazwa = (int)row[1];
                        break;
                    case "czy_plik":
                        iCzy_plik = (int)row[1];
                        break;
                    case "czy_nota":
                        iCzy_nota = (int)row[1];
                        break;
                    case "kontrahent_nazwa":
                        iKontrahent_nazwa = (int)row[1];
                        break;
                    case "kontrahent_nip":
                        iKontrahent_nip = (int)row[1];
                        break;
                    case "data":
                        iData = (int)row[1];
                        break;
                    case "data_end":
                        iData_end = (int)row[1];
                        break;
                    case "dokzao":
                        iDokZao = (int)row[1];
                        break;
                    case "waluta_kod":
                        iWaluta_kod = (int)row[1];
                        break;
                    case "kurs":
                        iKurs = (int)row[1];
                        break;
                    case "kurs_tabela":
                        iKurs_tabela = (int)row[1];
                        break;
                    case "netto":
                        iNetto = (int)row[1];
                        break;
                    case "vat":
                        iVat = (int)row[1];
                        break;
                    case "brutto":
                        iBrutto = (int)row[1];
                        break;
                    case "opis":
                        iOpis = (int)row[1];
                        break;
                    case "kontrahent_adres":
                        iKontrahent_adres = (int)row[1];
                        break;
                    case "kontrahent_pesel":
                        iKontrahent_pesel = (int)row[1];
                        break;
                    case "uwagi":
                        iUwagi = (int)row[1];
                        break;
                    case "osoba":
                        iOsoba = (int)row[1];
                        break;
                    case "osoba_telefon":
                        iOsoba_telefon = (int)row[1];
                        break;
                    case "osoba_email":
                        iOsoba_email = (int)row[1];
                        break;
                    case "komputer":
                        iKomputer = (int)row[1];
                        break;
                    case "usr_ins":
                        iUsr_ins = (int)row[1];
                        break;
                    case "data_ins":
                        iData_ins = (int)row[1];
                        break;
                    case "post_id":
                        iPost_id = (int)row[1];
                        break;
                    case "post_nazwa":
                        iPost_nazwa = (int)row[1];
                        break;
                    case "email":
                        iEmail = (int)row[1];
                        break;
                }
            }
            // Each Read advances before a row is copied, so the list covers rows from the reader's
            // current position onward, and a reader with no rows yields an empty list.
            while (reader.Read())
            {
                DokZaoWyc item = new DokZaoWyc();
                // Each cast unboxes exactly, so the column's SQL type must match: id columns must
                // be bigint (an int column throws InvalidCastException), numer must be int and the
                // czy_ flags must be bit. For example, with iBrutto = 3 and that row's brutto
                // NULL, _brutto gets 0m; with brutto missing from the select, iBrutto stays -1 and
                // every row gets 0m.
                item._zaowyc_id = (ziZaoWyc >= 0 && !reader.IsDBNull(ziZaoWyc) ? (long)reader[ziZaoWyc] : 0L);
                item._dokzao_id = (idDokZao >= 0 && !reader.IsDBNull(idDokZao) ? (long)reader[idDokZao] : 0L);
                // Strings default to an empty string rather than null, so a NULL value and an
                // empty value look the same afterwards.
                item._maska = (iMaska >= 0 && !reader.IsDBNull(iMaska) ? (string)reader[iMaska] : "");
                item._numer = (iNumer >= 0 && !reader.IsDBNull(iNumer) ? (int)reader[iNumer] : 0);
                item._kontrahent_id = (idKontrahent >= 0 && !reader.IsDBNull(idKontrahent) ? (long)reader[idKontrahent] : 0L);
                item._czy_brutto = (iCzy_brutto >= 0 && !reader.IsDBNull(iCzy_brutto) ? (bool)reader[iCzy_brutto] : false);
                item._czy_close = (iCzy_close >= 0 && !reader.IsDBNull(iCzy_close) ? (bool)reader[iCzy_close] : false);
                item._waluta_id = (idWaluta >= 0 && !reader.IsDBNull(idWaluta) ? (long)reader[idWaluta] : 0L);
                item._kurs_id = (idKurs >= 0 && !reader.IsDBNull(idKurs) ? (long)reader[idKurs] : 0L);
                item._kontrahent_symbol = (iKontrahent_symbol >= 0 && !reader.IsDBNull(iKontrahent_symbol) ? (string)reader[iKontrahent_symbol] : "");
                item._kontrahent_czy_ue = (iKontrahent_czy_ue >= 0 && !reader.IsDBNull(iKontrahent_czy_ue) ? (bool)reader[iKontrahent_czy_ue] : false);
                item._kolor = (iKolor >= 0 && !reader.IsDBNull(iKolor) ? (string)reader[iKolor] : "");
                item._status = (iStatus >= 0 && !reader.IsDBNull(iStatus) ? (string)reader[iStatus] : "");
                item._symbol = (iSymbol >= 0 && !reader.IsDBNull(iSymbol) ? (string)reader[iSymbol] : "");
                item._nazwa = (iNazwa >= 0 && !reader.IsDBNull(iNazwa) ? (string)reader[iNazwa] : "");
                item._czy_plik = (iCzy_plik >= 0 && !reader.IsDBNull(iCzy_plik) ? (bool)reader[iCzy_plik] : false);
                item._czy_nota = (iCzy_nota >= 0 && !reader.IsDBNull(iCzy_nota) ? (bool)reader[iCzy_nota] : false);
                item._kontrahent_nazwa = (iKontrahent_nazwa >= 0 && !reader.IsDBNull(iKontrahent_nazwa) ? (string)reader[iKontrahent_nazwa] : "");
                item._kontrahent_nip = (iKontrahent_nip >= 0 && !reader.IsDBNull(iKontrahent_nip) ? (string)reader[iKontrahent_nip] : "");
                // Missing or NULL dates become DateTime.MinValue. Such a value overflows if it is
                // passed back through pDokZaoWyc's datetime parameters.
                item._data = (iData >= 0 && !reader.IsDBNull(iData) ? (DateTime)reader[iData] : DateTime.MinValue);
                item._data_end = (iData_end >= 0 && !reader.IsDBNull(iData_end) ? (DateTime)reader[iData_end] : DateTime.MinValue);
                item._dokzao = (iDokZao >= 0 && !reader.IsDBNull(iDokZao) ? (string)reader[iDokZao] : "");
                item._waluta_kod = (iWaluta_kod >= 0 && !reader.IsDBNull(iWaluta_kod) ? (string)reader[iWaluta_kod] : "");
                // kurs, netto, vat and brutto must be returned as money or decimal so that the
                // reader yields decimal; a float column yields double and the cast throws.
                item._kurs = (iKurs >= 0 && !reader.IsDBNull(iKurs) ? (decimal)reader[iKurs] : 0m);
                item._kurs_tabela = (iKurs_tabela >= 0 && !reader.IsDBNull(iKurs_tabela) ? (string)reader[iKurs_tabela] : "");
                item._netto = (iNetto >= 0 && !reader.IsDBNull(iNetto) ? (decimal)reader[iNetto] : 0m);
                item._vat = (iVat >= 0 && !reader.IsDBNull(iVat) ? (decimal)reader[iVat] : 0m);
                item._brutto = (iBrutto >= 0 && !reader.IsDBNull(iBrutto) ? (decimal)reader[iBrutto] : 0m);
                item._opis = (iOpis >= 0 && !reader.IsDBNull(iOpis) ? (string)reader[iOpis] : "");
                item._kontrahent_adres = (iKontrahent_adres >= 0 && !reader.IsDBNull(iKontrahent_adres) ? (string)reader[iKontrahent_adres] : "");
                item._kontrahent_pesel = (iKontrahent_pesel >= 0 && !reader.IsDBNull(iKontrahent_pesel) ? (string)reader[iKontrahent_pesel] : "");
                item._uwagi = (iUwagi >= 0 && !reader.IsDBNull(iUwagi) ? (string)reader[iUwagi] : "");
                item._osoba = (iOsoba >= 0 && !reader.IsDBNull(iOsoba) ? (string)reader[iOsoba] : "");
                item._osoba_telefon = (iOsoba_telefon >= 0 && !reader.IsDBNull(iOsoba_telefon) ? (string)reader[iOsoba_telefon] : "");
                item._osoba_email = (iOsoba_email >= 0 && !reader.IsDBNull(iOsoba_email) ? (string)reader[iOsoba_email] : "");
                item._komputer = (iKomputer >= 0 && !reader.IsDBNull(iKomputer) ? (string)reader[iKomputer] : "");
                item._usr_ins = (iUsr_ins >= 0 && !reader.IsDBNull(iUsr_ins) ? (string)reader[iUsr_ins] : "");
                item._data_ins = (iData_ins >= 0 && !reader.IsDBNull(iData_ins) ? (DateTime)reader[iData_ins] : DateTime.MinValue);
                // post_id falls back to 0L like the other ids, so a zero id cannot be told apart
                // from a missing or NULL one.
                item._post_id = (iPost_id >= 0 && !reader.IsDBNull(iPost_id) ? (long)reader[iPost_id] : 0L);
                item._post_nazwa = (iPost_nazwa >= 0 && !reader.IsDBNull(iPost_nazwa) ? (string)reader[iPost_nazwa] : "");
                item._email = (iEmail >= 0 && !reader.IsDBNull(iEmail) ? (string)reader[iEmail] : "");
                // Items are added in reader order, with no sorting or de-duplication, so repeated
                // zaowyc_id rows give repeated items.
                lst.Add(item);
            }
            return lst;
        }
    }
}
