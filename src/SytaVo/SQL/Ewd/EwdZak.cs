/*
 * Holds one EwdZak row as a plain object with one field per result-set column, and provides static
 * wrappers around SQL Server stored procedures of the same name stem. Each wrapper creates a
 * SqlCommand from the caller's RalberiaSQLConnection, binds parameters by name, runs the
 * procedure, and returns a DataTable, fills a caller's DataSet, or reports through the ref pair
 * blad and info. pEwdZakSplit is the only call that both returns a table and reports through that
 * pair. Table-valued arguments are attached only when they are non-null and non-empty. Parse
 * builds EwdZak objects from an IDataReader by finding columns by name, so the objects tolerate
 * result sets that carry only some of the columns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using ZenriBex;

namespace SytaVo.SQL.Ewd
{
    /// <summary> 
    ///  np EwdZak
    /// </summary> 
    internal class EwdZak
    {
        #region Prywatne metody klasy
        //Objects

        private long _ewdnag_id;
        /// <summary>
        /// Each field matches the result-set column with the same name minus the leading
        /// underscore, e.g. _okres_id is read from column okres_id in Parse. When a column is
        /// missing or NULL, Parse leaves the field at 0, an empty string, DateTime.MinValue or
        /// false, never null. Only the public constructor or a setter can store null in a string
        /// field.
        /// </summary>
        private long _ewdzak_id;
        private long _ewdpoz_id;
        private long _okres_id;
        private long _typ_id;
        private long _typ_rej_id;
        private long _typ_kp_id;
        private long _typ_vat_id;
        private long _dokzak_id;
        private long _vat_id;
        private long _kontrahent_id;
        /// <summary>
        /// The string fields must come from text columns. Parse unboxes them with a direct (string)
        /// cast, so a column of any other SQL type throws InvalidCastException rather than being
        /// converted.
        /// </summary>
        private string _kontrahent_nazwa;
        private string _kontrahent_adres;
        private string _kontrahent_nip;
        private string _kontrahent_pesel;
        private string _symbol;
        private string _symbol_dokzak;
        /// <summary>
        /// After Parse, DateTime.MinValue in any of the four date fields means the column was
        /// absent or NULL. Code that compares, sorts or displays these dates has to recognise that
        /// value, because nothing here turns it back into null.
        /// </summary>
        private DateTime _data_ewd;
        private DateTime _data_wys;
        private DateTime _data_prz;
        private DateTime _data_pla;
        /// <summary>
        /// netto, vat and brutto are stored exactly as received. Nothing in this class derives one
        /// from the others or checks that netto plus vat equals brutto. Parse requires the source
        /// columns to be SQL decimal or money, because the value is unboxed straight to decimal.
        /// </summary>
        private decimal _netto;
        private decimal _vat;
        private decimal _brutto;
        private long _platnosc_typ_id;
        /// <summary>
        /// When a column is missing or NULL, Parse sets these flags to false, so after parsing a
        /// false value cannot be told apart from an absent column. The source columns must be SQL
        /// bit, because the value is unboxed straight to bool.
        /// </summary>
        private bool _czy_zaksieg;
        private bool _czy_odrocz_vat;
        private string _typ_rejestr;
        private string _typ_kpir;
        private string _typ_vat_nazwa;
        private string _kontrahent;
        private string _nip_pesel;
        private string _dokument;
        /// <summary>
        /// _data, _wartosc and _wartosc_vat are held as strings, not DateTime or decimal. A
        /// procedure that returns these columns with a date or numeric SQL type makes Parse throw
        /// InvalidCastException for every row.
        /// </summary>
        private string _data;
        private string _wartosc;
        private string _wartosc_vat;
        /// <summary>
        /// These three decimals follow the same rules as netto, vat and brutto. Each is filled
        /// independently from its own column, and no sum or consistency with the other amounts is
        /// enforced here.
        /// </summary>
        private decimal _do_odliczenia;
        private decimal _bez_odliczenia;
        private decimal _nie_podlega;
        private string _opis;  
        /// <summary>
        /// Last of the 41 fields. The public constructor and Parse both assign every field, so a
        /// new column needs a field, a property, a constructor argument, an ordinal variable, a
        /// switch case and an initializer entry to stay consistent.
        /// </summary>
        private bool _czy_brutto;
        #endregion

        #region Public access methods
        //Retrieve the value

	    /// <summary> 
        ///  ewdnag_id
        /// </summary> 
		public long Ewdnag_id 
        { 
            // Every property in this region is a plain pass-through to its field. Setters do no
            // validation, trimming or change notification. Assigning a property changes only this
            // object; nothing in the class sends the new value back to the database.
            get { return this._ewdnag_id; }
            set { this._ewdnag_id = value; }
        }

	    /// <summary> 
        ///  ewdzak_id
        /// </summary> 
		public long Ewdzak_id 
        { 
            get { return this._ewdzak_id; }
            set { this._ewdzak_id = value; }
        }

	    /// <summary> 
        ///  ewdpoz_id
        /// </summary> 
		public long Ewdpoz_id 
        { 
            get { return this._ewdpoz_id; }
            set { this._ewdpoz_id = value; }
        }

	    /// <summary> 
        ///  okres_id
        /// </summary> 
		public long Okres_id 
        { 
            get { return this._okres_id; }
            set { this._okres_id = value; }
        }

	    /// <summary> 
        ///  typ_id
        /// </summary> 
		public long Typ_id 
        { 
            get { return this._typ_id; }
            set { this._typ_id = value; }
        }

	    /// <summary> 
        ///  typ_rej_id
        /// </summary> 
		public long Typ_rej_id 
        { 
            get { return this._typ_rej_id; }
            set { this._typ_rej_id = value; }
        }

	    /// <summary> 
        ///  typ_kp_id
        /// </summary> 
		public long Typ_kp_id 
        { 
            get { return this._typ_kp_id; }
            set { this._typ_kp_id = value; }
        }

	    /// <summary> 
        ///  typ_vat_id
        /// </summary> 
		public long Typ_vat_id 
        { 
            get { return this._typ_vat_id; }
            set { this._typ_vat_id = value; }
        }

	    /// <summary> 
        ///  dokzak_id
        /// </summary> 
		public long Dokzak_id 
        { 
            get { return this._dokzak_id; }
            set { this._dokzak_id = value; }
        }

	    /// <summary> 
        ///  vat_id
        /// </summary> 
		public long Vat_id 
        { 
            get { return this._vat_id; }
            set { this._vat_id = value; }
        }

	    /// <summary> 
        ///  kontrahent_id
        /// </summary> 
		public long Kontrahent_id 
        { 
            get { return this._kontrahent_id; }
            set { this._kontrahent_id = value; }
        }

	    /// <summary> 
        ///  kontrahent_nazwa
        /// </summary> 
		public string Kontrahent_nazwa 
        { 
            get { return this._kontrahent_nazwa; }
            set { this._kontrahent_nazwa = value; }
        }

	    /// <summary> 
        ///  kontrahent_adres
        /// </summary> 
		public string Kontrahent_adres 
        { 
            get { return this._kontrahent_adres; }
            set { this._kontrahent_adres = value; }
        }

	    /// <summary> 
        ///  kontrahent_nip
        /// </summary> 
		public string Kontrahent_nip 
        { 
            get { return this._kontrahent_nip; }
            set { this._kontrahent_nip = value; }
        }

	    /// <summary> 
        ///  kontrahent_pesel
        /// </summary> 
		public string Kontrahent_pesel 
        { 
            get { return this._kontrahent_pesel; }
            set { this._kontrahent_pesel = value; }
        }

	    /// <summary> 
        ///  symbol
        /// </summary> 
		public string Symbol 
        { 
            get { return this._symbol; }
            set { this._symbol = value; }
        }

	    /// <summary> 
        ///  symbol_dokzak
        /// </summary> 
		public string Symbol_dokzak 
        { 
            get { return this._symbol_dokzak; }
            set { this._symbol_dokzak = value; }
        }

	    /// <summary> 
        ///  data_ewd
        /// </summary> 
		public DateTime Data_ewd 
        { 
            // Reads DateTime.MinValue when the row came from Parse and the data_ewd column was
            // missing or NULL. Because the field is not nullable, that is the only signal for "no
            // date".
            get { return this._data_ewd; }
            set { this._data_ewd = value; }
        }

	    /// <summary> 
        ///  data_wys
        /// </summary> 
		public DateTime Data_wys 
        { 
            get { return this._data_wys; }
            set { this._data_wys = value; }
        }

	    /// <summary> 
        ///  data_prz
        /// </summary> 
		public DateTime Data_prz 
        { 
            get { return this._data_prz; }
            set { this._data_prz = value; }
        }

	    /// <summary> 
        ///  data_pla
        /// </summary> 
		public DateTime Data_pla 
        { 
            get { return this._data_pla; }
            set { this._data_pla = value; }
        }

	    /// <summary> 
        ///  netto
        /// </summary> 
		public decimal Netto 
        { 
            get { return this._netto; }
            set { this._netto = value; }
        }

	    /// <summary> 
        ///  vat
        /// </summary> 
		public decimal Vat 
        { 
            get { return this._vat; }
            set { this._vat = value; }
        }

	    /// <summary> 
        ///  brutto
        /// </summary> 
		public decimal Brutto 
        { 
            // Returns the stored value as is. It is never recalculated from Netto and Vat, so
            // setting those two leaves Brutto unchanged.
            get { return this._brutto; }
            set { this._brutto = value; }
        }

	    /// <summary> 
        ///  platnosc_typ_id
        /// </summary> 
		public long Platnosc_typ_id 
        { 
            get { return this._platnosc_typ_id; }
            set { this._platnosc_typ_id = value; }
        }

	    /// <summary> 
        ///  czy_zaksieg
        /// </summary> 
		public bool Czy_zaksieg 
        { 
            get { return this._czy_zaksieg; }
            set { this._czy_zaksieg = value; }
        }

	    /// <summary> 
        ///  czy_odrocz_vat
        /// </summary> 
		public bool Czy_odrocz_vat 
        { 
            get { return this._czy_odrocz_vat; }
            set { this._czy_odrocz_vat = value; }
        }

	    /// <summary> 
        ///  typ_rejestr
        /// </summary> 
		public string Typ_rejestr 
        { 
            get { return this._typ_rejestr; }
            set { this._typ_rejestr = value; }
        }

	    /// <summary> 
        ///  typ_kpir
        /// </summary> 
		public string Typ_kpir 
        { 
            get { return this._typ_kpir; }
            set { this._typ_kpir = value; }
        }

	    /// <summary> 
        ///  typ_vat_nazwa
        /// </summary> 
		public string Typ_vat_nazwa 
        { 
            get { return this._typ_vat_nazwa; }
            set { this._typ_vat_nazwa = value; }
        }

	    /// <summary> 
        ///  kontrahent
        /// </summary> 
		public string Kontrahent 
        { 
            get { return this._kontrahent; }
            set { this._kontrahent = value; }
        }

	    /// <summary> 
        ///  nip_pesel
        /// </summary> 
		public string Nip_pesel 
        { 
            get { return this._nip_pesel; }
            set { this._nip_pesel = value; }
        }

	    /// <summary> 
        ///  dokument
        /// </summary> 
		public string Dokument 
        { 
            get { return this._dokument; }
            set { this._dokument = value; }
        }

	    /// <summary> 
        ///  data
        /// </summary> 
		public string Data 
        { 
            // Returns text, not a date. Whatever format the procedure produced is kept verbatim,
            // and an empty string means the column was missing or NULL in Parse.
            get { return this._data; }
            set { this._data = value; }
        }

	    /// <summary> 
        ///  wartosc
        /// </summary> 
		public string Wartosc 
        { 
            get { return this._wartosc; }
            set { this._wartosc = value; }
        }

	    /// <summary> 
        ///  wartosc_vat
        /// </summary> 
		public string Wartosc_vat 
        { 
            get { return this._wartosc_vat; }
            set { this._wartosc_vat = value; }
        }

	    /// <summary> 
        ///  do_odliczenia
        /// </summary> 
		public decimal Do_odliczenia 
        { 
            get { return this._do_odliczenia; }
            set { this._do_odliczenia = value; }
        }

	    /// <summary> 
        ///  bez_odliczenia
        /// </summary> 
		public decimal Bez_odliczenia 
        { 
            get { return this._bez_odliczenia; }
            set { this._bez_odliczenia = value; }
        }

	    /// <summary> 
        ///  nie_podlega
        /// </summary> 
		public decimal Nie_podlega 
        { 
            get { return this._nie_podlega; }
            set { this._nie_podlega = value; }
        }

	    /// <summary> 
        ///  opis
        /// </summary> 
		public string Opis 
        { 
            get { return this._opis; }
            set { this._opis = value; }
        }

	    /// <summary> 
        ///  czy_brutto
        /// </summary> 
		public bool Czy_brutto 
        { 
            get { return this._czy_brutto; }
            set { this._czy_brutto = value; }
        }

		#endregion
        #region Constructors, Parsers

        /// <summary>
        /// Used only by Parse, whose object initializer sets the private fields directly. The class
        /// is not partial, so no code outside this file can call this constructor.
        /// </summary>
        private EwdZak() { }

        /// <summary>
        /// EwdZak
        /// </summary>
        public EwdZak(long ewdnag_id, long ewdzak_id, long ewdpoz_id, long okres_id, long typ_id, long typ_rej_id, long typ_kp_id, long typ_vat_id, long dokzak_id, long vat_id, long kontrahent_id, string kontrahent_nazwa, string kontrahent_adres, string kontrahent_nip, string kontrahent_pesel, string symbol, string symbol_dokzak, DateTime data_ewd, DateTime data_wys, DateTime data_prz, DateTime data_pla, decimal netto, decimal vat, decimal brutto, long platnosc_typ_id, bool czy_zaksieg, bool czy_odrocz_vat, string typ_rejestr, string typ_kpir, string typ_vat_nazwa, string kontrahent, string nip_pesel, string dokument, string data, string wartosc, string wartosc_vat, decimal do_odliczenia, decimal bez_odliczenia, decimal nie_podlega, string opis, bool czy_brutto)
        {
            // Assigns the 41 arguments to their fields in declaration order. The parameters are
            // positional and many share a type (eleven longs in a row, several strings), so
            // swapping two neighbouring arguments compiles and silently stores values in the wrong
            // fields.
            _ewdnag_id = ewdnag_id;
            _ewdzak_id = ewdzak_id;
            _ewdpoz_id = ewdpoz_id;
            _okres_id = okres_id;
            _typ_id = typ_id;
            _typ_rej_id = typ_rej_id;
            _typ_kp_id = typ_kp_id;
            _typ_vat_id = typ_vat_id;
            _dokzak_id = dokzak_id;
            _vat_id = vat_id;
            _kontrahent_id = kontrahent_id;
            _kontrahent_nazwa = kontrahent_nazwa;
            _kontrahent_adres = kontrahent_adres;
            _kontrahent_nip = kontrahent_nip;
            _kontrahent_pesel = kontrahent_pesel;
            _symbol = symbol;
            _symbol_dokzak = symbol_dokzak;
            _data_ewd = data_ewd;
            _data_wys = data_wys;
            _data_prz = data_prz;
            _data_pla = data_pla;
            _netto = netto;
            _vat = vat;
            _brutto = brutto;
            _platnosc_typ_id = platnosc_typ_id;
            _czy_zaksieg = czy_zaksieg;
            _czy_odrocz_vat = czy_odrocz_vat;
            _typ_rejestr = typ_rejestr;
            _typ_kpir = typ_kpir;
            _typ_vat_nazwa = typ_vat_nazwa;
            _kontrahent = kontrahent;
            _nip_pesel = nip_pesel;
            _dokument = dokument;
            _data = data;
            _wartosc = wartosc;
            _wartosc_vat = wartosc_vat;
            _do_odliczenia = do_odliczenia;
            _bez_odliczenia = bez_odliczenia;
            _nie_podlega = nie_podlega;
            _opis = opis;
            _czy_brutto = czy_brutto;
        }
        #endregion

        #region Public Methods

        public static void pEwdZak(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long ewdnag_id, long dokzak_id, string symbol, string symbol_dokzak, DateTime data_prz, DateTime data_wys, decimal split_netto, decimal split_vat, decimal split_brutto, long kontrahent_id, string kontrahent_nazwa, string kontrahent_adres, string kontrahent_nip, string kontrahent_pesel, long sprzedawca_id, string sprzedawca_nazwa, string sprzedawca_adres, string sprzedawca_nip, string sprzedawca_info, long platnosc_typ_id, DateTime data_pla, long kasa_id, long pracownik_id, long usr_id, string usr_ins, SytaVo.SQL.Typy.DDokEwdZak dEwdZak, ref short blad, ref string info)
        {
            using (SqlCommand com = connection.CreateCommand())
            {
                com.CommandType = CommandType.StoredProcedure;
                com.CommandText = "pEwdZak";
                com.Transaction = transakcja;
                // @ewdnag_id is InputOutput: the caller's value is sent, and the value the
                // procedure leaves in the parameter overwrites the caller's variable afterwards.
                // For example, if the procedure assigns 57, ewdnag_id holds 57 on return.
                // AddWithValue infers BigInt from the long argument.
                com.Parameters.AddWithValue("@ewdnag_id",ewdnag_id).Direction = ParameterDirection.InputOutput;
                com.Parameters.AddWithValue("@dokzak_id",dokzak_id);
                com.Parameters.AddWithValue("@symbol",symbol);
                com.Parameters.AddWithValue("@symbol_dokzak",symbol_dokzak);
                com.Parameters.AddWithValue("@data_prz",data_prz);
                com.Parameters.AddWithValue("@data_wys",data_wys);
                com.Parameters.AddWithValue("@split_netto",split_netto);
                com.Parameters.AddWithValue("@split_vat",split_vat);
                com.Parameters.AddWithValue("@split_brutto",split_brutto);
                com.Parameters.AddWithValue("@kontrahent_id",kontrahent_id);
                com.Parameters.AddWithValue("@kontrahent_nazwa",kontrahent_nazwa);
                com.Parameters.AddWithValue("@kontrahent_adres",kontrahent_adres);
                com.Parameters.AddWithValue("@kontrahent_nip",kontrahent_nip);
                com.Parameters.AddWithValue("@kontrahent_pesel",kontrahent_pesel);
                com.Parameters.AddWithValue("@sprzedawca_id",sprzedawca_id);
                com.Parameters.AddWithValue("@sprzedawca_nazwa",sprzedawca_nazwa);
                com.Parameters.AddWithValue("@sprzedawca_adres",sprzedawca_adres);
                com.Parameters.AddWithValue("@sprzedawca_nip",sprzedawca_nip);
                com.Parameters.AddWithValue("@sprzedawca_info",sprzedawca_info);
                com.Parameters.AddWithValue("@platnosc_typ_id",platnosc_typ_id);
                com.Parameters.AddWithValue("@data_pla",data_pla);
                com.Parameters.AddWithValue("@kasa_id",kasa_id);
                com.Parameters.AddWithValue("@pracownik_id",pracownik_id);
                com.Parameters.AddWithValue("@usr_id",usr_id);
                com.Parameters.AddWithValue("@usr_ins",usr_ins);
                // The table-valued parameter is added only for a non-null table with at least one
                // row. Otherwise @dEwdZak is left out of the call entirely, so the procedure sees
                // its own default for it rather than an empty table.
                if (dEwdZak != null && dEwdZak.Count > 0)
                {
                    SqlParameter tvp0 = com.Parameters.AddWithValue("@dEwdZak", dEwdZak);
                    // AddWithValue cannot infer a user-defined table type. So TypeName must name
                    // the server's dbo.dDokEwdZak type exactly, and SqlDbType must be Structured,
                    // or the call fails when sent.
                    tvp0.TypeName = "dbo.dDokEwdZak";
                    tvp0.SqlDbType = SqlDbType.Structured;
                }
                // @blad and @info are declared Output only, so no value is sent. The @info text
                // returned by the procedure is limited to the declared 250 characters.
                com.Parameters.Add("@blad",SqlDbType.SmallInt);
                com.Parameters["@blad"].Direction = ParameterDirection.Output;
                com.Parameters.Add("@info",SqlDbType.VarChar,250);
                com.Parameters["@info"].Direction = ParameterDirection.Output;
                // The procedure is run through a reader that reads at most one row and is then
                // closed. SqlClient fills output parameter values only once the reader has been
                // closed, so this close must happen before the three parameter reads below.
                using (SqlDataReader dr = com.ExecuteReader()) { dr.Read(); dr.Close(); }
                // These unboxing casts expect the procedure to set @ewdnag_id, @blad and @info to
                // non-NULL values. A DBNull in any of them throws InvalidCastException here, after
                // the procedure has already run inside the transaction.
                ewdnag_id = (long)com.Parameters["@ewdnag_id"].Value;
                blad = (short)com.Parameters["@blad"].Value;
                info = (string)com.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Calls stored procedure pEwdZak_del inside the caller's transaction for the given
        /// ewdnag_id and symbol. tryb is passed through unchanged; its meaning is decided by the
        /// procedure. Unlike pEwdZak, the id is input only and is not written back. Outcome comes
        /// through blad and info only.
        /// </summary>
        public static void pEwdZak_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long ewdnag_id, string symbol, short tryb, long usr_id, string usr_del, ref short blad, ref string info)
        {
            using (SqlCommand com = connection.CreateCommand())
            {
                com.CommandType = CommandType.StoredProcedure;
                com.CommandText = "pEwdZak_del";
                com.Transaction = transakcja;
                com.Parameters.AddWithValue("@ewdnag_id",ewdnag_id);
                com.Parameters.AddWithValue("@symbol",symbol);
                com.Parameters.AddWithValue("@tryb",tryb);
                com.Parameters.AddWithValue("@usr_id",usr_id);
                com.Parameters.AddWithValue("@usr_del",usr_del);
                com.Parameters.Add("@blad",SqlDbType.SmallInt);
                com.Parameters["@blad"].Direction = ParameterDirection.Output;
                com.Parameters.Add("@info",SqlDbType.VarChar,250);
                com.Parameters["@info"].Direction = ParameterDirection.Output;
                // As in pEwdZak, the reader is opened and closed only so that the Output
                // parameters are populated before they are read below.
                using (SqlDataReader dr = com.ExecuteReader()) { dr.Read(); dr.Close(); }
                blad = (short)com.Parameters["@blad"].Value;
                info = (string)com.Parameters["@info"].Value;
            }
        }

        public static DataTable pEwdZakSplit(RalberiaSQLConnection connection, SqlTransaction transakcja, SytaVo.SQL.Typy.DDokEwdZak dEwdZak, ref short blad, ref string info)
        {
            DataTable dt = new DataTable();
            using (SqlCommand com = connection.CreateCommand())
            {
                com.CommandType = CommandType.StoredProcedure;
                com.CommandText = "pEwdZakSplit";
                com.Transaction = transakcja;
                if (dEwdZak != null && dEwdZak.Count > 0)
                {
                    SqlParameter tvp0 = com.Parameters.AddWithValue("@dEwdZak", dEwdZak);
                    tvp0.TypeName = "dbo.dDokEwdZak";
                    tvp0.SqlDbType = SqlDbType.Structured;
                }
                com.Parameters.Add("@blad",SqlDbType.SmallInt);
                com.Parameters["@blad"].Direction = ParameterDirection.Output;
                com.Parameters.Add("@info",SqlDbType.VarChar,250);
                com.Parameters["@info"].Direction = ParameterDirection.Output;
                // Fill loads only the first result set into dt and closes its reader when done,
                // which makes the Output values readable right after. The connection must already
                // be open for the transaction, and Fill leaves an open connection open.
                using (SqlDataAdapter da = new SqlDataAdapter(com)) { da.Fill(dt); }
                // blad and info are read after Fill. If Fill throws, they keep the caller's
                // previous values, because the exception propagates before these assignments.
                blad = (short)com.Parameters["@blad"].Value;
                info = (string)com.Parameters["@info"].Value;
            }
            return dt;
        }

        public static void pEwdZak_ksi(RalberiaSQLConnection connection, SqlTransaction transakcja, SytaVo.SQL.Typy.DDane DokNag, long usr_id, string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand com = connection.CreateCommand())
            {
                // Raises the command timeout to 300 seconds from SqlClient's default of 30. If the
                // procedure runs longer, SqlException is thrown and the open transaction is left
                // for the caller to roll back.
                com.CommandTimeout = 300;
                com.CommandType = CommandType.StoredProcedure;
                com.CommandText = "pEwdZak_ksi";
                com.Transaction = transakcja;
                // The parameter here is named @DokNag and uses type dbo.dDane, not dbo.dDokEwdZak.
                // An empty or null DokNag omits the parameter, just like the other table-valued
                // arguments in this class.
                if (DokNag != null && DokNag.Count > 0)
                {
                    SqlParameter tvp0 = com.Parameters.AddWithValue("@DokNag", DokNag);
                    tvp0.TypeName = "dbo.dDane";
                    tvp0.SqlDbType = SqlDbType.Structured;
                }
                com.Parameters.AddWithValue("@usr_id",usr_id);
                com.Parameters.AddWithValue("@usr_ins",usr_ins);
                com.Parameters.Add("@blad",SqlDbType.SmallInt);
                com.Parameters["@blad"].Direction = ParameterDirection.Output;
                com.Parameters.Add("@info",SqlDbType.VarChar,250);
                com.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader dr = com.ExecuteReader()) { dr.Read(); dr.Close(); }
                blad = (short)com.Parameters["@blad"].Value;
                info = (string)com.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Same signature, timeout and parameters as pEwdZak_ksi, but calls pEwdZak_ksi_undo. A
        /// caller can therefore pass the same DDane set to both, and any change to one method's
        /// parameter binding likely needs matching in the other.
        /// </summary>
        public static void pEwdZak_ksi_undo(RalberiaSQLConnection connection, SqlTransaction transakcja, SytaVo.SQL.Typy.DDane DokNag, long usr_id, string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand com = connection.CreateCommand())
            {
                // Shares the 300-second limit with pEwdZak_ksi. Both run in the caller's
                // transaction, so a timeout here leaves whatever the procedure had done pending
                // until the caller commits or rolls back.
                com.CommandTimeout = 300;
                com.CommandType = CommandType.StoredProcedure;
                com.CommandText = "pEwdZak_ksi_undo";
                com.Transaction = transakcja;
                if (DokNag != null && DokNag.Count > 0)
                {
                    SqlParameter tvp0 = com.Parameters.AddWithValue("@DokNag", DokNag);
                    tvp0.TypeName = "dbo.dDane";
                    tvp0.SqlDbType = SqlDbType.Structured;
                }
                com.Parameters.AddWithValue("@usr_id",usr_id);
                com.Parameters.AddWithValue("@usr_ins",usr_ins);
                com.Parameters.Add("@blad",SqlDbType.SmallInt);
                com.Parameters["@blad"].Direction = ParameterDirection.Output;
                com.Parameters.Add("@info",SqlDbType.VarChar,250);
                com.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader dr = com.ExecuteReader()) { dr.Read(); dr.Close(); }
                blad = (short)com.Parameters["@blad"].Value;
                info = (string)com.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Calls stored procedure pEwdZak_okres_vat inside the caller's transaction with one
        /// ewdnag_id, an okres_id and the user name. All inputs are plain values with no null
        /// handling, and results come back only through blad and info.
        /// </summary>
        public static void pEwdZak_okres_vat(RalberiaSQLConnection connection, SqlTransaction transakcja, long ewdnag_id, long okres_id, string usr_ins, ref short blad, ref string info)
        {
            using (SqlCommand com = connection.CreateCommand())
            {
                com.CommandType = CommandType.StoredProcedure;
                com.CommandText = "pEwdZak_okres_vat";
                com.Transaction = transakcja;
                com.Parameters.AddWithValue("@ewdnag_id",ewdnag_id);
                com.Parameters.AddWithValue("@okres_id",okres_id);
                com.Parameters.AddWithValue("@usr_ins",usr_ins);
                com.Parameters.Add("@blad",SqlDbType.SmallInt);
                com.Parameters["@blad"].Direction = ParameterDirection.Output;
                com.Parameters.Add("@info",SqlDbType.VarChar,250);
                com.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader dr = com.ExecuteReader()) { dr.Read(); dr.Close(); }
                blad = (short)com.Parameters["@blad"].Value;
                info = (string)com.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// pEwdZakAtrJPK
        /// </summary>
        public static void pEwdZakAtrJPK(RalberiaSQLConnection connection, SqlTransaction transakcja, SytaVo.SQL.Typy.DDane dEwdZak, bool? czy_vat_marza, bool? czy_mpp, bool? czy_imp, long? odn, string usr_ins, ref short blad, ref string info)
        {
            // Sends a DDane table as @dEwdZak, with type dbo.dDane, to stored procedure
            // pEwdZakAtrJPK. In pEwdZak and pEwdZakSplit the same parameter name carries a
            // DDokEwdZak of type dbo.dDokEwdZak, so the two signatures are not interchangeable.
            using (SqlCommand com = connection.CreateCommand())
            {
                com.CommandType = CommandType.StoredProcedure;
                com.CommandText = "pEwdZakAtrJPK";
                com.Transaction = transakcja;
                if (dEwdZak != null && dEwdZak.Count > 0)
                {
                    SqlParameter tvp0 = com.Parameters.AddWithValue("@dEwdZak", dEwdZak);
                    tvp0.TypeName = "dbo.dDane";
                    tvp0.SqlDbType = SqlDbType.Structured;
                }
                // Each nullable flag is always sent. A value becomes a bit, and no value becomes
                // an explicit DBNull, so the procedure receives NULL rather than a missing
                // parameter. For example, czy_mpp = null sends @czy_mpp = NULL, while czy_mpp =
                // false sends 0.
                if (czy_vat_marza.HasValue) { com.Parameters.AddWithValue("@czy_vat_marza",czy_vat_marza); } else { com.Parameters.AddWithValue("@czy_vat_marza",DBNull.Value); }
                if (czy_mpp.HasValue) { com.Parameters.AddWithValue("@czy_mpp",czy_mpp); } else { com.Parameters.AddWithValue("@czy_mpp",DBNull.Value); }
                if (czy_imp.HasValue) { com.Parameters.AddWithValue("@czy_imp",czy_imp); } else { com.Parameters.AddWithValue("@czy_imp",DBNull.Value); }
                // odn is long? here and is mapped the same way. null sends SQL NULL, and any
                // value, including 0, is sent as a bigint.
                if (odn.HasValue) { com.Parameters.AddWithValue("@odn",odn); } else { com.Parameters.AddWithValue("@odn",DBNull.Value); }
                com.Parameters.AddWithValue("@usr_ins",usr_ins);
                com.Parameters.Add("@blad",SqlDbType.SmallInt);
                com.Parameters["@blad"].Direction = ParameterDirection.Output;
                com.Parameters.Add("@info",SqlDbType.VarChar,250);
                com.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader dr = com.ExecuteReader()) { dr.Read(); dr.Close(); }
                blad = (short)com.Parameters["@blad"].Value;
                info = (string)com.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// pEwdZak_lst
        /// </summary>
        public static DataTable pEwdZak_lst(RalberiaSQLConnection connection, long ewdnag_id, long ewdzak_id, long okres_id, DateTime? data_ewd_od, DateTime? data_ewd_do, DateTime? data_wys_od, DateTime? data_wys_do, DateTime? data_prz_od, DateTime? data_prz_do, long typ_rej_id, long typ_id, long typ_ksi_id, long typ_vat_id, long vat_id, bool? czy_vat_korekta, bool? czy_dokwew, long opis_id, bool czy_waluta, bool? czy_vat_wsp_pre, bool? czy_vat_wsp, bool? czy_koszty_wsp, bool? czy_vat_marza, bool? czy_mpp, bool? czy_imp, long odn)
        {
            // Returns the first result set of stored procedure pEwdZak_lst for the given filters.
            // No transaction is attached. With SqlClient, this command can only run while the
            // connection has no pending local transaction, so the method cannot be called between
            // begin and commit on the same connection.
            DataTable dt = new DataTable();
            using (SqlCommand com = connection.CreateCommand())
            {
                com.CommandType = CommandType.StoredProcedure;
                com.CommandText = "pEwdZak_lst";
                // The id filters are plain longs with no null path. Whatever value a caller uses
                // to mean "any" is sent literally, and the procedure alone decides how to treat
                // it.
                com.Parameters.AddWithValue("@ewdnag_id",ewdnag_id);
                com.Parameters.AddWithValue("@ewdzak_id",ewdzak_id);
                com.Parameters.AddWithValue("@okres_id",okres_id);
                // data_ewd_od != null is the same test as HasValue. Each date bound is sent either
                // as a datetime or as DBNull, so an open-ended range is expressed by passing null
                // for that bound.
                if (data_ewd_od != null) { com.Parameters.AddWithValue("@data_ewd_od",data_ewd_od); } else { com.Parameters.AddWithValue("@data_ewd_od",DBNull.Value); }
                if (data_ewd_do != null) { com.Parameters.AddWithValue("@data_ewd_do",data_ewd_do); } else { com.Parameters.AddWithValue("@data_ewd_do",DBNull.Value); }
                if (data_wys_od != null) { com.Parameters.AddWithValue("@data_wys_od",data_wys_od); } else { com.Parameters.AddWithValue("@data_wys_od",DBNull.Value); }
                if (data_wys_do != null) { com.Parameters.AddWithValue("@data_wys_do",data_wys_do); } else { com.Parameters.AddWithValue("@data_wys_do",DBNull.Value); }
                if (data_prz_od != null) { com.Parameters.AddWithValue("@data_prz_od",data_prz_od); } else { com.Parameters.AddWithValue("@data_prz_od",DBNull.Value); }
                if (data_prz_do != null) { com.Parameters.AddWithValue("@data_prz_do",data_prz_do); } else { com.Parameters.AddWithValue("@data_prz_do",DBNull.Value); }
                com.Parameters.AddWithValue("@typ_rej_id",typ_rej_id);
                com.Parameters.AddWithValue("@typ_id",typ_id);
                com.Parameters.AddWithValue("@typ_ksi_id",typ_ksi_id);
                com.Parameters.AddWithValue("@typ_vat_id",typ_vat_id);
                com.Parameters.AddWithValue("@vat_id",vat_id);
                if (czy_vat_korekta.HasValue) { com.Parameters.AddWithValue("@czy_vat_korekta",czy_vat_korekta); } else { com.Parameters.AddWithValue("@czy_vat_korekta",DBNull.Value); }
                if (czy_dokwew.HasValue) { com.Parameters.AddWithValue("@czy_dokwew",czy_dokwew); } else { com.Parameters.AddWithValue("@czy_dokwew",DBNull.Value); }
                com.Parameters.AddWithValue("@opis_id",opis_id);
                // czy_waluta is a plain bool and is always sent as 0 or 1. Unlike the nullable
                // flags around it, it cannot express "no filter".
                com.Parameters.AddWithValue("@czy_waluta",czy_waluta);
                // @czy_vat_wsp is added before @czy_vat_wsp_pre, while the method signature lists
                // them the other way round. For a stored procedure call, SqlClient binds by
                // parameter name, so this order has no effect.
                if (czy_vat_wsp.HasValue) { com.Parameters.AddWithValue("@czy_vat_wsp",czy_vat_wsp); } else { com.Parameters.AddWithValue("@czy_vat_wsp",DBNull.Value); }
                if (czy_vat_wsp_pre.HasValue) { com.Parameters.AddWithValue("@czy_vat_wsp_pre",czy_vat_wsp_pre); } else { com.Parameters.AddWithValue("@czy_vat_wsp_pre",DBNull.Value); }
                if (czy_koszty_wsp.HasValue) { com.Parameters.AddWithValue("@czy_koszty_wsp",czy_koszty_wsp); } else { com.Parameters.AddWithValue("@czy_koszty_wsp",DBNull.Value); }
                if (czy_vat_marza.HasValue) { com.Parameters.AddWithValue("@czy_vat_marza",czy_vat_marza); } else { com.Parameters.AddWithValue("@czy_vat_marza",DBNull.Value); }
                if (czy_mpp.HasValue) { com.Parameters.AddWithValue("@czy_mpp",czy_mpp); } else { com.Parameters.AddWithValue("@czy_mpp",DBNull.Value); }
                if (czy_imp.HasValue) { com.Parameters.AddWithValue("@czy_imp",czy_imp); } else { com.Parameters.AddWithValue("@czy_imp",DBNull.Value); }
                // odn is a plain long in this method, while rEwdZak and pEwdZakAtrJPK take long?
                // and can send NULL. Here every call sends a concrete bigint.
                com.Parameters.AddWithValue("@odn",odn);
                // Fill loads the first result set only. If the procedure returns no rows, dt comes
                // back with columns but no rows. If it returns no result set at all, dt has
                // neither.
                using (SqlDataAdapter da = new SqlDataAdapter(com)) { da.Fill(dt); }
            }
            return dt;
        }

        /// <summary>
        /// Returns the first result set of stored procedure pEwdZak_lst_poz for one ewdnag_id and
        /// ewdzak_id pair. Like pEwdZak_lst, it runs with no transaction attached.
        /// </summary>
        public static DataTable pEwdZak_lst_poz(RalberiaSQLConnection connection, long ewdnag_id, long ewdzak_id)
        {
            DataTable dt = new DataTable();
            using (SqlCommand com = connection.CreateCommand())
            {
                com.CommandType = CommandType.StoredProcedure;
                com.CommandText = "pEwdZak_lst_poz";
                com.Parameters.AddWithValue("@ewdnag_id",ewdnag_id);
                com.Parameters.AddWithValue("@ewdzak_id",ewdzak_id);
                using (SqlDataAdapter da = new SqlDataAdapter(com)) { da.Fill(dt); }
            }
            return dt;
        }

        /// <summary>
        /// Returns the first result set of stored procedure pEwdZak_lst_poz_sum. It takes the same
        /// filter style as pEwdZak_lst, minus the id and the wys and prz date filters, plus two
        /// optional table-valued sets. No transaction is attached.
        /// </summary>
        public static DataTable pEwdZak_lst_poz_sum(RalberiaSQLConnection connection, long okres_id, DateTime? data_ewd_od, DateTime? data_ewd_do, long typ_rej_id, long typ_vat_id, long vat_id, long opis_id, long typ_id, long typ_ksi_id, bool? czy_vat_korekta, bool? czy_dokwew, bool czy_waluta, bool? czy_vat_wsp, bool? czy_vat_wsp_pre, bool? czy_koszty_wsp, bool? czy_vat_marza, bool? czy_mpp, bool? czy_imp, long odn, SytaVo.SQL.Typy.DDane dEwdNag, SytaVo.SQL.Typy.DDokEwdZak dEwdPoz)
        {
            DataTable dt = new DataTable();
            using (SqlCommand com = connection.CreateCommand())
            {
                com.CommandType = CommandType.StoredProcedure;
                com.CommandText = "pEwdZak_lst_poz_sum";
                com.Parameters.AddWithValue("@okres_id",okres_id);
                if (data_ewd_od != null) { com.Parameters.AddWithValue("@data_ewd_od",data_ewd_od); } else { com.Parameters.AddWithValue("@data_ewd_od",DBNull.Value); }
                if (data_ewd_do != null) { com.Parameters.AddWithValue("@data_ewd_do",data_ewd_do); } else { com.Parameters.AddWithValue("@data_ewd_do",DBNull.Value); }
                com.Parameters.AddWithValue("@typ_rej_id",typ_rej_id);
                com.Parameters.AddWithValue("@typ_vat_id",typ_vat_id);
                com.Parameters.AddWithValue("@vat_id",vat_id);
                com.Parameters.AddWithValue("@opis_id",opis_id);
                com.Parameters.AddWithValue("@typ_id",typ_id);
                com.Parameters.AddWithValue("@typ_ksi_id",typ_ksi_id);
                if (czy_vat_korekta.HasValue) { com.Parameters.AddWithValue("@czy_vat_korekta",czy_vat_korekta); } else { com.Parameters.AddWithValue("@czy_vat_korekta",DBNull.Value); }
                if (czy_dokwew.HasValue) { com.Parameters.AddWithValue("@czy_dokwew",czy_dokwew); } else { com.Parameters.AddWithValue("@czy_dokwew",DBNull.Value); }
                com.Parameters.AddWithValue("@czy_waluta",czy_waluta);
                if (czy_vat_wsp.HasValue) { com.Parameters.AddWithValue("@czy_vat_wsp",czy_vat_wsp); } else { com.Parameters.AddWithValue("@czy_vat_wsp",DBNull.Value); }
                if (czy_vat_wsp_pre.HasValue) { com.Parameters.AddWithValue("@czy_vat_wsp_pre",czy_vat_wsp_pre); } else { com.Parameters.AddWithValue("@czy_vat_wsp_pre",DBNull.Value); }
                if (czy_koszty_wsp.HasValue) { com.Parameters.AddWithValue("@czy_koszty_wsp",czy_koszty_wsp); } else { com.Parameters.AddWithValue("@czy_koszty_wsp",DBNull.Value); }
                if (czy_vat_marza.HasValue) { com.Parameters.AddWithValue("@czy_vat_marza",czy_vat_marza); } else { com.Parameters.AddWithValue("@czy_vat_marza",DBNull.Value); }
                if (czy_mpp.HasValue) { com.Parameters.AddWithValue("@czy_mpp",czy_mpp); } else { com.Parameters.AddWithValue("@czy_mpp",DBNull.Value); }
                if (czy_imp.HasValue) { com.Parameters.AddWithValue("@czy_imp",czy_imp); } else { com.Parameters.AddWithValue("@czy_imp",DBNull.Value); }
                com.Parameters.AddWithValue("@odn",odn);
                // dEwdNag is sent with type dbo.dDane and dEwdPoz with type dbo.dDokEwdZak. Each
                // is attached independently, so the call may carry both, either one, or neither,
                // depending on which tables are non-empty.
                if (dEwdNag != null && dEwdNag.Count > 0)
                {
                    SqlParameter tvp0 = com.Parameters.AddWithValue("@dEwdNag", dEwdNag);
                    tvp0.TypeName = "dbo.dDane";
                    tvp0.SqlDbType = SqlDbType.Structured;
                }
                // Uses its own parameter variable tvp1 so that the earlier Structured setting on
                // tvp0 stays untouched.
                if (dEwdPoz != null && dEwdPoz.Count > 0)
                {
                    SqlParameter tvp1 = com.Parameters.AddWithValue("@dEwdPoz", dEwdPoz);
                    tvp1.TypeName = "dbo.dDokEwdZak";
                    tvp1.SqlDbType = SqlDbType.Structured;
                }
                using (SqlDataAdapter da = new SqlDataAdapter(com)) { da.Fill(dt); }
            }
            return dt;
        }

        /// <summary>
        /// Returns the first result set of stored procedure rEwdZak. Unlike the list calls, it
        /// attaches the caller's transaction, so it can read within work pending on the same
        /// connection; passing null for transakcja is valid when none is open.
        /// </summary>
        public static DataTable rEwdZak(RalberiaSQLConnection connection, SqlTransaction transakcja, long okres_id, DateTime? data_ewd_od, DateTime? data_ewd_do, long typ_rej_id, long typ_vat_id, long vat_id, long opis_id, long typ_id, long typ_ksi_id, bool? czy_vat_korekta, bool? czy_dokwew, bool? czy_vat_wsp, bool? czy_vat_wsp_pre, bool? czy_vat_marza, bool? czy_mpp, bool? czy_imp, long? odn, bool czy_jpk_atr, SytaVo.SQL.Typy.DDane dEwdNag)
        {
            DataTable dt = new DataTable();
            using (SqlCommand com = connection.CreateCommand())
            {
                com.Transaction = transakcja;
                com.CommandType = CommandType.StoredProcedure;
                com.CommandText = "rEwdZak";
                com.Parameters.AddWithValue("@okres_id",okres_id);
                if (data_ewd_od != null) { com.Parameters.AddWithValue("@data_ewd_od",data_ewd_od); } else { com.Parameters.AddWithValue("@data_ewd_od",DBNull.Value); }
                if (data_ewd_do != null) { com.Parameters.AddWithValue("@data_ewd_do",data_ewd_do); } else { com.Parameters.AddWithValue("@data_ewd_do",DBNull.Value); }
                com.Parameters.AddWithValue("@typ_rej_id",typ_rej_id);
                com.Parameters.AddWithValue("@typ_id",typ_id);
                com.Parameters.AddWithValue("@typ_vat_id",typ_vat_id);
                com.Parameters.AddWithValue("@vat_id",vat_id);
                com.Parameters.AddWithValue("@opis_id",opis_id);
                com.Parameters.AddWithValue("@typ_ksi_id",typ_ksi_id);
                if (czy_vat_korekta.HasValue) { com.Parameters.AddWithValue("@czy_vat_korekta",czy_vat_korekta); } else { com.Parameters.AddWithValue("@czy_vat_korekta",DBNull.Value); }
                if (czy_dokwew.HasValue) { com.Parameters.AddWithValue("@czy_dokwew",czy_dokwew); } else { com.Parameters.AddWithValue("@czy_dokwew",DBNull.Value); }
                if (czy_vat_wsp.HasValue) { com.Parameters.AddWithValue("@czy_vat_wsp",czy_vat_wsp); } else { com.Parameters.AddWithValue("@czy_vat_wsp",DBNull.Value); }
                if (czy_vat_wsp_pre.HasValue) { com.Parameters.AddWithValue("@czy_vat_wsp_pre",czy_vat_wsp_pre); } else { com.Parameters.AddWithValue("@czy_vat_wsp_pre",DBNull.Value); }
                if (czy_vat_marza.HasValue) { com.Parameters.AddWithValue("@czy_vat_marza",czy_vat_marza); } else { com.Parameters.AddWithValue("@czy_vat_marza",DBNull.Value); }
                if (czy_mpp.HasValue) { com.Parameters.AddWithValue("@czy_mpp",czy_mpp); } else { com.Parameters.AddWithValue("@czy_mpp",DBNull.Value); }
                if (czy_imp.HasValue) { com.Parameters.AddWithValue("@czy_imp",czy_imp); } else { com.Parameters.AddWithValue("@czy_imp",DBNull.Value); }
                // odn is long? here: null sends SQL NULL, and a value, including 0, sends a
                // bigint. This differs from pEwdZak_lst and pEwdZak_lst_poz_sum, which always send
                // a number.
                if (odn.HasValue) { com.Parameters.AddWithValue("@odn",odn); } else { com.Parameters.AddWithValue("@odn",DBNull.Value); }
                // czy_jpk_atr is a plain bool and is always sent. There is no czy_waluta or
                // czy_koszty_wsp filter in this call, unlike the list methods.
                com.Parameters.AddWithValue("@czy_jpk_atr",czy_jpk_atr);
                if (dEwdNag != null && dEwdNag.Count > 0)
                {
                    SqlParameter tvp0 = com.Parameters.AddWithValue("@dEwdNag", dEwdNag);
                    tvp0.TypeName = "dbo.dDane";
                    tvp0.SqlDbType = SqlDbType.Structured;
                }
                using (SqlDataAdapter da = new SqlDataAdapter(com)) { da.Fill(dt); }
            }
            return dt;
        }

        /// <summary>
        /// Fills the caller's DataSet from stored procedure rEwdZakDok for one ewdnag_id, inside
        /// the caller's transaction. Nothing is returned; the caller owns ds and reads the results
        /// from it.
        /// </summary>
        public static void rEwdZakDok(RalberiaSQLConnection connection, SqlTransaction transakcja, long ewdnag_id, DataSet ds)
        {
            using (SqlCommand com = connection.CreateCommand())
            {
                com.CommandType = CommandType.StoredProcedure;
                com.CommandText = "rEwdZakDok";
                com.Transaction = transakcja;
                com.Parameters.AddWithValue("@ewdnag_id",ewdnag_id);
                // The mapping sends the first result set into a table named "dane". If ds already
                // holds a "dane" table, Fill adds rows to it rather than replacing it. Any further
                // result sets keep default names such as Table1, because only "Table" is mapped.
                using (SqlDataAdapter da = new SqlDataAdapter(com)) { da.TableMappings.Add("Table","dane"); da.Fill(ds); }
            }
        }

        /// <summary>
        /// Converts the remaining rows of the reader's current result set into EwdZak objects. It
        /// does not call NextResult and does not close or dispose the reader; the caller keeps
        /// ownership. An empty result set yields an empty list.
        /// </summary>
        public static List<EwdZak> Parse(IDataReader reader)
        {
            List<EwdZak> list = new List<EwdZak>();
            // -1 marks a column that the result set does not contain. Each initializer below tests
            // ordinal >= 0 before touching the reader, so a missing column never causes an
            // out-of-range read.
            int ordinal_ewdnag_id = -1;
            int ordinal_ewdzak_id = -1;
            int ordinal_ewdpoz_id = -1;
            int ordinal_okres_id = -1;
            int ordinal_typ_id = -1;
            int ordinal_typ_rej_id = -1;
            int ordinal_typ_kp_id = -1;
            int ordinal_typ_vat_id = -1;
            int ordinal_dokzak_id = -1;
            int ordinal_vat_id = -1;
            int ordinal_kontrahent_id = -1;
            int ordinal_kontrahent_nazwa = -1;
            int ordinal_kontrahent_adres = -1;
            int ordinal_kontrahent_nip = -1;
            int ordinal_kontrahent_pesel = -1;
            int ordinal_symbol = -1;
            int ordinal_symbol_dokzak = -1;
            int ordinal_data_ewd = -1;
            int ordinal_data_wys = -1;
            int ordinal_data_prz = -1;
            int ordinal_data_pla = -1;
            int ordinal_netto = -1;
            int ordinal_vat = -1;
            int ordinal_brutto = -1;
            int ordinal_platnosc_typ_id = -1;
            int ordinal_czy_zaksieg = -1;
            int ordinal_czy_odrocz_vat = -1;
            int ordinal_typ_rejestr = -1;
            int ordinal_typ_kpir = -1;
            int ordinal_typ_vat_nazwa = -1;
            int ordinal_kontrahent = -1;
            int ordinal_nip_pesel = -1;
            int ordinal_dokument = -1;
            int ordinal_data = -1;
            int ordinal_wartosc = -1;
            int ordinal_wartosc_vat = -1;
            int ordinal_do_odliczenia = -1;
            int ordinal_bez_odliczenia = -1;
            int ordinal_nie_podlega = -1;
            int ordinal_opis = -1;
            int ordinal_czy_brutto = -1;
            // GetSchemaTable gives one row per result-set column. Scanning it once before the row
            // loop avoids looking up names on every row.
            foreach (DataRow dr in reader.GetSchemaTable().Rows)
            {
                // In the standard schema table, column 0 is ColumnName and column 1 is
                // ColumnOrdinal (an int), which is why dr[1] is unboxed to int.
                string columnName = dr[0].ToString();
                // Matching is exact and case-sensitive: "Netto" would not match "netto" and would
                // be ignored, like any unknown column. If a name appears twice, the later ordinal
                // overwrites the earlier one.
                switch (columnName)
                {
                    case "ewdnag_id": ordinal_ewdnag_id = (int)dr[1]; break;
                    case "ewdzak_id": ordinal_ewdzak_id = (int)dr[1]; break;
                    case "ewdpoz_id": ordinal_ewdpoz_id = (int)dr[1]; break;
                    case "okres_id": ordinal_okres_id = (int)dr[1]; break;
                    case "typ_id": ordinal_typ_id = (int)dr[1]; break;
                    case "typ_rej_id": ordinal_typ_rej_id = (int)dr[1]; break;
                    case "typ_kp_id": ordinal_typ_kp_id = (int)dr[1]; break;
                    case "typ_vat_id": ordinal_typ_vat_id = (int)dr[1]; break;
                    case "dokzak_id": ordinal_dokzak_id = (int)dr[1]; break;
                    case "vat_id": ordinal_vat_id = (int)dr[1]; break;
                    case "kontrahent_id": ordinal_kontrahent_id = (int)dr[1]; break;
                    case "kontrahent_nazwa": ordinal_kontrahent_nazwa = (int)dr[1]; break;
                    case "kontrahent_adres": ordinal_kontrahent_adres = (int)dr[1]; break;
                    case "kontrahent_nip": ordinal_kontrahent_nip = (int)dr[1]; break;
                    case "kontrahent_pesel": ordinal_kontrahent_pesel = (int)dr[1]; break;
                    case "symbol": ordinal_symbol = (int)dr[1]; break;
                    case "symbol_dokzak": ordinal_symbol_dokzak = (int)dr[1]; break;
                    case "data_ewd": ordinal_data_ewd = (int)dr[1]; break;
                    case "data_wys": ordinal_data_wys = (int)dr[1]; break;
                    case "data_prz": ordinal_data_prz = (int)dr[1]; break;
                    case "data_pla": ordinal_data_pla = (int)dr[1]; break;
                    case "netto": ordinal_netto = (int)dr[1]; break;
                    case "vat": ordinal_vat = (int)dr[1]; break;
                    case "brutto": ordinal_brutto = (int)dr[1]; break;
                    case "platnosc_typ_id": ordinal_platnosc_typ_id = (int)dr[1]; break;
                    case "czy_zaksieg": ordinal_czy_zaksieg = (int)dr[1]; break;
                    case "czy_odrocz_vat": ordinal_czy_odrocz_vat = (int)dr[1]; break;
                    case "typ_rejestr": ordinal_typ_rejestr = (int)dr[1]; break;
                    case "typ_kpir": ordinal_typ_kpir = (int)dr[1]; break;
                    case "typ_vat_nazwa": ordinal_typ_vat_nazwa = (int)dr[1]; break;
                    case "kontrahent": ordinal_kontrahent = (int)dr[1]; break;
                    case "nip_pesel": ordinal_nip_pesel = (int)dr[1]; break;
                    case "dokument": ordinal_dokument = (int)dr[1]; break;
                    case "data": ordinal_data = (int)dr[1]; break;
                    case "wartosc": ordinal_wartosc = (int)dr[1]; break;
                    case "wartosc_vat": ordinal_wartosc_vat = (int)dr[1]; break;
                    case "do_odliczenia": ordinal_do_odliczenia = (int)dr[1]; break;
                    case "bez_odliczenia": ordinal_bez_odliczenia = (int)dr[1]; break;
                    case "nie_podlega": ordinal_nie_podlega = (int)dr[1]; break;
                    case "opis": ordinal_opis = (int)dr[1]; break;
                    case "czy_brutto": ordinal_czy_brutto = (int)dr[1]; break;
                }
            }
            // Each Read advances one row. Every row produces exactly one object, even when no
            // known column matched, in which case all fields take their default values.
            while (reader.Read())
            {
                 // For each field: if the column exists and is not NULL, the value is unboxed with
                 // a direct cast; otherwise the default is used. For example, with columns symbol
                 // (0) and netto (1) and the row ("A/1", NULL), _symbol becomes "A/1", _netto 0,
                 // the dates DateTime.MinValue and every other string "". Direct casts mean an int
                 // column feeding a long field throws.
                 list.Add(new EwdZak { _ewdnag_id = ordinal_ewdnag_id >= 0 && !reader.IsDBNull(ordinal_ewdnag_id) ? (long)reader[ordinal_ewdnag_id] : 0 , _ewdzak_id = ordinal_ewdzak_id >= 0 && !reader.IsDBNull(ordinal_ewdzak_id) ? (long)reader[ordinal_ewdzak_id] : 0 , _ewdpoz_id = ordinal_ewdpoz_id >= 0 && !reader.IsDBNull(ordinal_ewdpoz_id) ? (long)reader[ordinal_ewdpoz_id] : 0 , _okres_id = ordinal_okres_id >= 0 && !reader.IsDBNull(ordinal_okres_id) ? (long)reader[ordinal_okres_id] : 0 , _typ_id = ordinal_typ_id >= 0 && !reader.IsDBNull(ordinal_typ_id) ? (long)reader[ordinal_typ_id] : 0 , _typ_rej_id = ordinal_typ_rej_id >= 0 && !reader.IsDBNull(ordinal_typ_rej_id) ? (long)reader[ordinal_typ_rej_id] : 0 , _typ_kp_id = ordinal_typ_kp_id >= 0 && !reader.IsDBNull(ordinal_typ_kp_id) ? (long)reader[ordinal_typ_kp_id] : 0 , _typ_vat_id = ordinal_typ_vat_id >= 0 && !reader.IsDBNull(ordinal_typ_vat_id) ? (long)reader[ordinal_typ_vat_id] : 0 , _dokzak_id = ordinal_dokzak_id >= 0 && !reader.IsDBNull(ordinal_dokzak_id) ? (long)reader[ordinal_dokzak_id] : 0 , _vat_id = ordinal_vat_id >= 0 && !reader.IsDBNull(ordinal_vat_id) ? (long)reader[ordinal_vat_id] : 0 , _kontrahent_id = ordinal_kontrahent_id >= 0 && !reader.IsDBNull(ordinal_kontrahent_id) ? (long)reader[ordinal_kontrahent_id] : 0 , _kontrahent_nazwa = ordinal_kontrahent_nazwa >= 0 && !reader.IsDBNull(ordinal_kontrahent_nazwa) ? (string)reader[ordinal_kontrahent_nazwa] : "", _kontrahent_adres = ordinal_kontrahent_adres >= 0 && !reader.IsDBNull(ordinal_kontrahent_adres) ? (string)reader[ordinal_kontrahent_adres] : "", _kontrahent_nip = ordinal_kontrahent_nip >= 0 && !reader.IsDBNull(ordinal_kontrahent_nip) ? (string)reader[ordinal_kontrahent_nip] : "", _kontrahent_pesel = ordinal_kontrahent_pesel >= 0 && !reader.IsDBNull(ordinal_kontrahent_pesel) ? (string)reader[ordinal_kontrahent_pesel] : "", _symbol = ordinal_symbol >= 0 && !reader.IsDBNull(ordinal_symbol) ? (string)reader[ordinal_symbol] : "", _symbol_dokzak = ordinal_symbol_dokzak >= 0 && !reader.IsDBNull(ordinal_symbol_dokzak) ? (string)reader[ordinal_symbol_dokzak] : "", _data_ewd = ordinal_data_ewd >= 0 && !reader.IsDBNull(ordinal_data_ewd) ? (DateTime)reader[ordinal_data_ewd] : DateTime.MinValue , _data_wys = ordinal_data_wys >= 0 && !reader.IsDBNull(ordinal_data_wys) ? (DateTime)reader[ordinal_data_wys] : DateTime.MinValue , _data_prz = ordinal_data_prz >= 0 && !reader.IsDBNull(ordinal_data_prz) ? (DateTime)reader[ordinal_data_prz] : DateTime.MinValue , _data_pla = ordinal_data_pla >= 0 && !reader.IsDBNull(ordinal_data_pla) ? (DateTime)reader[ordinal_data_pla] : DateTime.MinValue , _netto = ordinal_netto >= 0 && !reader.IsDBNull(ordinal_netto) ? (decimal)reader[ordinal_netto] : 0 , _vat = ordinal_vat >= 0 && !reader.IsDBNull(ordinal_vat) ? (decimal)reader[ordinal_vat] : 0 , _brutto = ordinal_brutto >= 0 && !reader.IsDBNull(ordinal_brutto) ? (decimal)reader[ordinal_brutto] : 0 , _platnosc_typ_id = ordinal_platnosc_typ_id >= 0 && !reader.IsDBNull(ordinal_platnosc_typ_id) ? (long)reader[ordinal_platnosc_typ_id] : 0 , _czy_zaksieg = ordinal_czy_zaksieg >= 0 && !reader.IsDBNull(ordinal_czy_zaksieg) ? (bool)reader[ordinal_czy_zaksieg] : false, _czy_odrocz_vat = ordinal_czy_odrocz_vat >= 0 && !reader.IsDBNull(ordinal_czy_odrocz_vat) ? (bool)reader[ordinal_czy_odrocz_vat] : false, _typ_rejestr = ordinal_typ_rejestr >= 0 && !reader.IsDBNull(ordinal_typ_rejestr) ? (string)reader[ordinal_typ_rejestr] : "", _typ_kpir = ordinal_typ_kpir >= 0 && !reader.IsDBNull(ordinal_typ_kpir) ? (string)reader[ordinal_typ_kpir] : "", _typ_vat_nazwa = ordinal_typ_vat_nazwa >= 0 && !reader.IsDBNull(ordinal_typ_vat_nazwa) ? (string)reader[ordinal_typ_vat_nazwa] : "", _kontrahent = ordinal_kontrahent >= 0 && !reader.IsDBNull(ordinal_kontrahent) ? (string)reader[ordinal_kontrahent] : "", _nip_pesel = ordinal_nip_pesel >= 0 && !reader.IsDBNull(ordinal_nip_pesel) ? (string)reader[ordinal_nip_pesel] : "", _dokument = ordinal_dokument >= 0 && !reader.IsDBNull(ordinal_dokument) ? (string)reader[ordinal_dokument] : "", _data = ordinal_data >= 0 && !reader.IsDBNull(ordinal_data) ? (string)reader[ordinal_data] : "", _wartosc = ordinal_wartosc >= 0 && !reader.IsDBNull(ordinal_wartosc) ? (string)reader[ordinal_wartosc] : "", _wartosc_vat = ordinal_wartosc_vat >= 0 && !reader.IsDBNull(ordinal_wartosc_vat) ? (string)reader[ordinal_wartosc_vat] : "", _do_odliczenia = ordinal_do_odliczenia >= 0 && !reader.IsDBNull(ordinal_do_odliczenia) ? (decimal)reader[ordinal_do_odliczenia] : 0 , _bez_odliczenia = ordinal_bez_odliczenia >= 0 && !reader.IsDBNull(ordinal_bez_odliczenia) ? (decimal)reader[ordinal_bez_odliczenia] : 0 , _nie_podlega = ordinal_nie_podlega >= 0 && !reader.IsDBNull(ordinal_nie_podlega) ? (decimal)reader[ordinal_nie_podlega] : 0 , _opis = ordinal_opis >= 0 && !reader.IsDBNull(ordinal_opis) ? (string)reader[ordinal_opis] : "", _czy_brutto = ordinal_czy_brutto >= 0 && !reader.IsDBNull(ordinal_czy_brutto) ? (bool)reader[ordinal_czy_brutto] : false });
            }
            // Returns all collected rows at once; nothing is streamed. A cast exception on any row
            // discards the rows already parsed, because the list is never returned.
            return list;
        }
        #endregion
    }
}
