/*
 * Wraps the stored procedures pTowarRodzaj, pTowarRodzaj_del and pTowarRodzaj_lst, and turns rows
 * from a data reader into TowarRodzaj records. The save and delete calls pass their arguments as
 * named parameters and run the procedure on the caller's connection and transaction. They return
 * the procedure's status code and message through the ref arguments blad and info, and the save
 * call also writes the key from @rodzaj_id back into its ref argument. The list call returns the
 * raw result as a DataTable. Parse works from any IDataReader: it finds each column by name once,
 * then copies every row into a new record, using defaults where a column is missing or NULL. A
 * record is a plain value holder, filled either by the public constructor or by Parse through the
 * private one.
 */
#pragma warning disable 1591

namespace SytaVo.SQL
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    
    
    /// <summary>
    /// There are no comments for TowarRodzaj in the schema.
    /// </summary>
    internal class TowarRodzaj
    {
        
        /// <summary>
        /// Key read from the rodzaj_id column; Parse leaves it at 0 when that column is missing or
        /// NULL, so 0 can mean either a stored 0 or no data.
        /// </summary>
        private long _rodzaj_id;
        
        private long _rodzaj_id_nad;
        
        /// <summary>
        /// The flag fields read as false in Parse when their column is missing or NULL, so false
        /// does not tell a stored false apart from an absent value.
        /// </summary>
        private bool _czy_towar;
        
        private bool _czy_usluga;
        
        private bool _czy_partia_add;
        
        private bool _czy_stw;
        
        private bool _czy_cennik;
        
        private bool _aktywny;
        
        /// <summary>
        /// String fields become an empty string in Parse when the column is missing or NULL, while
        /// the public constructor stores whatever it is given, null included.
        /// </summary>
        private string _rodzaj;
        
        private string _symbol;
        
        private string _nazwa;
        
        private string _konto;
        
        private long _magazyn_id;
        
        private string _magazyn;
        
        private long _typ_id_zak;
        
        /// <summary>
        /// Set only through the constructor or the property; Parse has no case for a typ_zak
        /// column, so records built by Parse keep null here.
        /// </summary>
        private string _typ_zak;
        
        /// <summary>
        /// Parse unboxes the column value straight to decimal, so the column must come back as a
        /// SQL decimal or numeric for the read to succeed.
        /// </summary>
        private decimal _narzut;
        
        private long _gwarancja_id;
        
        /// <summary>
        /// Parse unboxes this value straight to short, so the sort column must arrive as smallint;
        /// an int column would throw rather than narrow.
        /// </summary>
        private short _sort;
        
        private string _maska;
        
        private string _numer_zn;
        
        /// <summary>
        /// Same rule as sort: numer_dl must arrive as smallint, or the unboxing cast in Parse
        /// throws.
        /// </summary>
        private short _numer_dl;
        
        private string _maska_t;
        
        private string _maska_u;
        
        private string _maska_k;

        /// <summary>
        /// There are no comments for Property Rodzaj_id in the schema.
        /// </summary>
        public long Rodzaj_id
        {
            get
            {
                return this._rodzaj_id;
            }
            set
            {
                this._rodzaj_id = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Property Rodzaj_id_nad in the schema.
        /// </summary>
        public long Rodzaj_id_nad
        {
            get
            {
                return this._rodzaj_id_nad;
            }
            set
            {
                this._rodzaj_id_nad = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Property Czy_towar in the schema.
        /// </summary>
        public bool Czy_towar
        {
            get
            {
                return this._czy_towar;
            }
            set
            {
                this._czy_towar = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Property Czy_usluga in the schema.
        /// </summary>
        public bool Czy_usluga
        {
            get
            {
                return this._czy_usluga;
            }
            set
            {
                this._czy_usluga = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Property Czy_partia_add in the schema.
        /// </summary>
        public bool Czy_partia_add
        {
            get
            {
                return this._czy_partia_add;
            }
            set
            {
                this._czy_partia_add = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Property Czy_stw in the schema.
        /// </summary>
        public bool Czy_stw
        {
            get
            {
                return this._czy_stw;
            }
            set
            {
                this._czy_stw = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Property Czy_cennik in the schema.
        /// </summary>
        public bool Czy_cennik
        {
            get
            {
                return this._czy_cennik;
            }
            set
            {
                this._czy_cennik = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Property Aktywny in the schema.
        /// </summary>
        public bool Aktywny
        {
            get
            {
                return this._aktywny;
            }
            set
            {
                this._aktywny = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Property Rodzaj in the schema.
        /// </summary>
        public string Rodzaj
        {
            get
            {
                return this._rodzaj;
            }
            set
            {
                this._rodzaj = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Property Symbol in the schema.
        /// </summary>
        public string Symbol
        {
            get
            {
                return this._symbol;
            }
            set
            {
                this._symbol = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Property Nazwa in the schema.
        /// </summary>
        public string Nazwa
        {
            get
            {
                return this._nazwa;
            }
            set
            {
                this._nazwa = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Property Konto in the schema.
        /// </summary>
        public string Konto
        {
            get
            {
                return this._konto;
            }
            set
            {
                this._konto = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Property Magazyn_id in the schema.
        /// </summary>
        public long Magazyn_id
        {
            get
            {
                return this._magazyn_id;
            }
            set
            {
                this._magazyn_id = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Property Magazyn in the schema.
        /// </summary>
        public string Magazyn
        {
            get
            {
                return this._magazyn;
            }
            set
            {
                this._magazyn = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Property Typ_id_zak in the schema.
        /// </summary>
        public long Typ_id_zak
        {
            get
            {
                return this._typ_id_zak;
            }
            set
            {
                this._typ_id_zak = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Property Typ_zak in the schema.
        /// </summary>
        public string Typ_zak
        {
            get
            {
                return this._typ_zak;
            }
            set
            {
                this._typ_zak = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Property Narzut in the schema.
        /// </summary>
        public decimal Narzut
        {
            get
            {
                return this._narzut;
            }
            set
            {
                this._narzut = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Property Gwarancja_id in the schema.
        /// </summary>
        public long Gwarancja_id
        {
            get
            {
                return this._gwarancja_id;
            }
            set
            {
                this._gwarancja_id = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Property Sort in the schema.
        /// </summary>
        public short Sort
        {
            get
            {
                return this._sort;
            }
            set
            {
                this._sort = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Property Maska in the schema.
        /// </summary>
        public string Maska
        {
            get
            {
                return this._maska;
            }
            set
            {
                this._maska = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Property Numer_zn in the schema.
        /// </summary>
        public string Numer_zn
        {
            get
            {
                return this._numer_zn;
            }
            set
            {
                this._numer_zn = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Property Numer_dl in the schema.
        /// </summary>
        public short Numer_dl
        {
            get
            {
                return this._numer_dl;
            }
            set
            {
                this._numer_dl = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Property Maska_t in the schema.
        /// </summary>
        public string Maska_t
        {
            get
            {
                return this._maska_t;
            }
            set
            {
                this._maska_t = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Property Maska_u in the schema.
        /// </summary>
        public string Maska_u
        {
            get
            {
                return this._maska_u;
            }
            set
            {
                this._maska_u = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Property Maska_k in the schema.
        /// </summary>
        public string Maska_k
        {
            get
            {
                return this._maska_k;
            }
            set
            {
                this._maska_k = value;
            }
        }

        /// <summary>
        /// There are no comments for Property Partia_cecha in the schema.
        /// </summary>
        public string Partia_cecha { get; private set; }

        /// <summary>
        /// There are no comments for Property Czy_partia_cecha in the schema.
        /// </summary>
        public bool Czy_partia_cecha { get; private set; }

        /// <summary>
        /// There are no comments for Property Partia_data in the schema.
        /// </summary>
        public string Partia_data { get; private set; }

        /// <summary>
        /// There are no comments for Property Czy_partia_data in the schema.
        /// </summary>
        public bool Czy_partia_data { get; private set; }

        /// <summary>
        /// Leaves every field at its type default so Parse can fill the fields one by one; because
        /// it is private, code outside the class must use the full constructor.
        /// </summary>
        private TowarRodzaj()
        {
        }
        
        /// <summary>
        /// Copies each argument into its field or property without any checks. The argument order
        /// differs from the field order: czy_stw and czy_cennik come before czy_partia_add, and
        /// sort comes after maska_k. Positional calls must therefore follow this signature, not the
        /// field list.
        /// </summary>
        public TowarRodzaj(long rodzaj_id, long rodzaj_id_nad, bool czy_towar, 
                    bool czy_usluga, bool czy_stw, bool czy_cennik, 
                    bool czy_partia_add, bool aktywny, string rodzaj, 
                    string symbol, string nazwa, string konto, long magazyn_id, 
                    string magazyn, long typ_id_zak, string typ_zak, decimal narzut, 
                    long gwarancja_id, string maska, string numer_zn, short numer_dl, 
                    string maska_t, string maska_u, string maska_k, short sort, 
                    string partia_cecha, bool czy_partia_cecha, string partia_data, bool czy_partia_data)
        {
            this._rodzaj_id = rodzaj_id;
            this._rodzaj_id_nad = rodzaj_id_nad;
            this._czy_towar = czy_towar;
            this._czy_usluga = czy_usluga;
            this._czy_stw = czy_stw;
            this._czy_cennik = czy_cennik;
            this._czy_partia_add = czy_partia_add;
            this._aktywny = aktywny;
            this._rodzaj = rodzaj;
            this._symbol = symbol;
            this._nazwa = nazwa;
            this._konto = konto;
            this._magazyn_id = magazyn_id;
            this._magazyn = magazyn;
            this._typ_id_zak = typ_id_zak;
            this._typ_zak = typ_zak;
            this._narzut = narzut;
            this._gwarancja_id = gwarancja_id;
            this._maska = maska;
            this._numer_zn = numer_zn;
            this._numer_dl = numer_dl;
            this._maska_t = maska_t;
            this._maska_u = maska_u;
            this._maska_k = maska_k;
            this._sort = sort;
            // These four values are auto-properties, so they are set through their private setters
            // instead of through backing fields like the values above.
            this.Partia_cecha = partia_cecha;
            this.Czy_partia_cecha = czy_partia_cecha;
            this.Partia_data = partia_data;
            this.Czy_partia_data = czy_partia_data;
        }
        
        public static void pTowarRodzaj(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, ref long rodzaj_id, long rodzaj_id_tmp, bool czy_podrzedny, string symbol, string nazwa, string konto, long magazyn_id, long typ_ksi_id, long typ_id_zak, long? gtu_id, long? odp, short sort, bool czy_usluga, bool czy_towar, bool czy_stw, bool czy_karta, bool czy_cennik, bool czy_partia_add, bool czy_rabat_brak, long cenaz_get_id, decimal narzut, long gwarancja_id, string maska, string numer_zn, short numer_dl, string maska_t, string maska_u, string maska_k, string partia_cecha, bool czy_partia_cecha, string partia_data, bool czy_partia_data, bool aktywny, ref short blad, ref string info)
        {
            // The using block disposes the command only after the output values are copied out, so
            // the reads at the end must stay inside it.
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                // CommandText is the procedure name alone because CommandType is StoredProcedure;
                // parameters bind by name, so the order in which they are added need not match the
                // procedure's declaration.
                command.CommandText = "pTowarRodzaj";
                // The command must carry the transaction whenever the connection has a pending
                // local transaction, or SqlCommand refuses to execute.
                command.Transaction = transakcja;
                // AddWithValue infers bigint from the long; InputOutput sends the caller's current
                // value and lets the procedure replace it.
                command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@rodzaj_id_tmp", rodzaj_id_tmp);
                command.Parameters.AddWithValue("@czy_podrzedny", czy_podrzedny);
                command.Parameters.AddWithValue("@symbol", symbol);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@konto", konto);
                command.Parameters.AddWithValue("@magazyn_id", magazyn_id);
                command.Parameters.AddWithValue("@typ_ksi_id", typ_ksi_id);
                command.Parameters.AddWithValue("@typ_id_zak", typ_id_zak);
                // A null nullable boxes to a null reference, and a parameter whose Value is null
                // is not sent as SQL NULL, so DBNull.Value is supplied explicitly; a present value
                // goes as bigint.
                if (gtu_id.HasValue)
                {
                    command.Parameters.AddWithValue("@gtu_id", gtu_id);
                }
                else
                {
                    command.Parameters.AddWithValue("@gtu_id", DBNull.Value);
                }
                // Same NULL handling for odp: a null argument reaches the procedure as NULL.
                if (odp.HasValue)
                {
                    command.Parameters.AddWithValue("@odp", odp);
                }
                else
                {
                    command.Parameters.AddWithValue("@odp", DBNull.Value);
                }
                command.Parameters.AddWithValue("@sort", sort);
                command.Parameters.AddWithValue("@czy_usluga", czy_usluga);
                command.Parameters.AddWithValue("@czy_towar", czy_towar);
                command.Parameters.AddWithValue("@czy_stw", czy_stw);
                command.Parameters.AddWithValue("@czy_karta", czy_karta);
                command.Parameters.AddWithValue("@czy_cennik", czy_cennik);
                command.Parameters.AddWithValue("@czy_partia_add", czy_partia_add);
                command.Parameters.AddWithValue("@czy_rabat_brak", czy_rabat_brak);
                command.Parameters.AddWithValue("@cenaz_get_id", cenaz_get_id);
                command.Parameters.AddWithValue("@narzut", narzut);
                command.Parameters.AddWithValue("@gwarancja_id", gwarancja_id);
                command.Parameters.AddWithValue("@maska", maska);
                command.Parameters.AddWithValue("@numer_zn", numer_zn);
                command.Parameters.AddWithValue("@numer_dl", numer_dl);
                command.Parameters.AddWithValue("@maska_t", maska_t);
                command.Parameters.AddWithValue("@maska_u", maska_u);
                command.Parameters.AddWithValue("@maska_k", maska_k);
                command.Parameters.AddWithValue("@partia_cecha", partia_cecha);
                command.Parameters.AddWithValue("@czy_partia_cecha", czy_partia_cecha);
                command.Parameters.AddWithValue("@partia_data", partia_data);
                command.Parameters.AddWithValue("@czy_partia_data", czy_partia_data);
                command.Parameters.AddWithValue("@aktywny", aktywny);
                // The two output parameters are declared with explicit types because there is no
                // input value from which AddWithValue could infer one. The 250 size on @info
                // limits how long the returned message can be.
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                // A reader is opened even though only the output parameters are wanted. Read
                // advances past at most one row and its result is ignored, so any rows the
                // procedure selects are discarded.
                using (SqlDataReader _dataReader = command.ExecuteReader())
                {
                    _dataReader.Read();
                    // Output parameter values are filled in only once the reader is closed, so the
                    // close has to happen before the reads below.
                    _dataReader.Close();
                }
                // These casts unbox directly. The procedure must leave @rodzaj_id and @blad
                // non-NULL, because a DBNull value makes the cast throw InvalidCastException; the
                // same applies to @info and its string cast.
                rodzaj_id = ((long)(command.Parameters["@rodzaj_id"].Value));
                blad = ((short)(command.Parameters["@blad"].Value));
                info = ((string)(command.Parameters["@info"].Value));
            }
        }
        
        /// <summary>
        /// Runs pTowarRodzaj_del for one key within the given transaction, passing nazwa and
        /// usr_nazwa with it, and returns only the procedure's status code and message; no record
        /// in memory is touched.
        /// </summary>
        public static void pTowarRodzaj_del(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long rodzaj_id, string nazwa, string usr_nazwa, ref short blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowarRodzaj_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                // Same pattern as the save call: the reader is closed before the output parameters
                // are read, because their values are populated only after the close.
                using (SqlDataReader _dataReader = command.ExecuteReader())
                {
                    _dataReader.Read();
                    _dataReader.Close();
                }
                // Both outputs must be non-NULL, or the unboxing casts throw InvalidCastException.
                blad = ((short)(command.Parameters["@blad"].Value));
                info = ((string)(command.Parameters["@info"].Value));
            }
        }
        
        /// <summary>
        /// Returns the result of pTowarRodzaj_lst for the given key as a new DataTable, run within
        /// the caller's transaction.
        /// </summary>
        public static DataTable pTowarRodzaj_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long rodzaj_id)
        {
            DataTable dt = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pTowarRodzaj_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                // Fill opens the connection if it is closed and restores the earlier state
                // afterwards, so this call works whether or not the caller opened the connection.
                using (SqlDataAdapter ada = new SqlDataAdapter(command))
                {
                    // Filling a single DataTable keeps only the first result set; a result with no
                    // rows gives a table with no rows.
                    ada.Fill(dt);
                }
            }
            return dt;
        }
        
        /// <summary>
        /// Builds one TowarRodzaj for each remaining row of the reader. It reads the schema first
        /// to map column names to ordinals, so the result may list its columns in any order, carry
        /// extra columns or lack some. The reader is read to its end but is not closed, disposed or
        /// moved to a next result; that is left to the caller.
        /// </summary>
        public static List<TowarRodzaj> Parse(IDataReader reader)
        {
            List<TowarRodzaj> _result = new List<TowarRodzaj>();
            // Every ordinal starts at -1, meaning the column was not found, and the row loop
            // checks for it before reading. ordrodzaj holds the rodzaj_id column and ordrodzaj1
            // holds the rodzaj column.
            int ordrodzaj = -1;
            int ordrodzaj_id_nad = -1;
            int ordczy_towar = -1;
            int ordczy_usluga = -1;
            int ordczy_stw = -1;
            int ordczy_cennik = -1;
            int ordczy_partia_add = -1;
            int ordaktywny = -1;
            int ordrodzaj1 = -1;
            int ordsymbol = -1;
            int ordnazwa = -1;
            int ordkonto = -1;
            int ordmagazyn_id = -1;
            int ordmagazyn = -1;
            int ordtyp_id_zak = -1;
            int ordnarzut = -1;
            int ordgwarancja_id = -1;
            int ordmaska = -1;
            int ordnumer_zn = -1;
            int ordnumer_dl = -1;
            int ordmaska_t = -1;
            int ordmaska_u = -1;
            int ordmaska_k = -1;
            int ordsort = -1;
            int ordpartia_cecha = -1;
            int ordczy_partia_cecha = -1;
            int ordpartia_data = -1;
            int ordczy_partia_data = -1;

            // The schema table has one row per result column. The first schema value is compared
            // as the column name, and the second is unboxed to int as that column's ordinal. If a
            // name appears twice, the later ordinal wins.
            foreach (DataRow schemaRow in reader.GetSchemaTable().Rows)
            {
                // The string switch matches exactly and is case-sensitive: a column named Symbol
                // rather than symbol stays unmapped, and names with no case here, typ_zak among
                // them, are ignored.
                switch (schemaRow[0].ToString())
                {
                    case "rodzaj_id":
                        ordrodzaj = ((int)(schemaRow[1]));
                        break;
                    case "rodzaj_id_nad":
                        ordrodzaj_id_nad = ((int)(schemaRow[1]));
                        break;
                    case "czy_towar":
                        ordczy_towar = ((int)(schemaRow[1]));
                        break;
                    case "czy_usluga":
                        ordczy_usluga = ((int)(schemaRow[1]));
                        break;
                    case "czy_stw":
                        ordczy_stw = ((int)(schemaRow[1]));
                        break;
                    case "czy_cennik":
                        ordczy_cennik = ((int)(schemaRow[1]));
                        break;
                    case "czy_partia_add":
                        ordczy_partia_add = ((int)(schemaRow[1]));
                        break;
                    case "aktywny":
                        ordaktywny = ((int)(schemaRow[1]));
                        break;
                    case "rodzaj":
                        ordrodzaj1 = ((int)(schemaRow[1]));
                        break;
                    case "symbol":
                        ordsymbol = ((int)(schemaRow[1]));
                        break;
                    case "nazwa":
                        ordnazwa = ((int)(schemaRow[1]));
                        break;
                    case "konto":
                        ordkonto = ((int)(schemaRow[1]));
                        break;
                    case "magazyn_id":
                        ordmagazyn_id = ((int)(schemaRow[1]));
                        break;
                    case "magazyn":
                        ordmagazyn = ((int)(schemaRow[1]));
                        break;
                    case "typ_id_zak":
                        ordtyp_id_zak = ((int)(schemaRow[1]));
                        break;
                    case "narzut":
                        ordnarzut = ((int)(schemaRow[1]));
                        break;
                    case "gwarancja_id":
                        ordgwarancja_id = ((int)(schemaRow[1]));
                        break;
                    case "maska":
                        ordmaska = ((int)(schemaRow[1]));
                        break;
                    case "numer_zn":
                        ordnumer_zn = ((int)(schemaRow[1]));
                        break;
                    case "numer_dl":
                        ordnumer_dl = ((int)(schemaRow[1]));
                        break;
                    case "maska_t":
                        ordmaska_t = ((int)(schemaRow[1]));
                        break;
                    case "maska_u":
                        ordmaska_u = ((int)(schemaRow[1]));
                        break;
                    case "maska_k":
                        ordmaska_k = ((int)(schemaRow[1]));
                        break;
                    case "partia_cecha":
                        ordpartia_cecha = ((int)(schemaRow[1]));
                        break;
                    case "czy_partia_cecha":
                        ordczy_partia_cecha = ((int)(schemaRow[1]));
                        break;
                    case "partia_data":
                        ordpartia_data = ((int)(schemaRow[1]));
                        break;
                    case "czy_partia_data":
                        ordczy_partia_data = ((int)(schemaRow[1]));
                        break;
                    case "sort":
                        ordsort = ((int)(schemaRow[1]));
                        break;
                }
            }
            // Each pass reads one row. A field takes the column value only when the column was
            // found and is not NULL; otherwise it gets 0, false or an empty string. For example, a
            // row with symbol NULL and no narzut column yields Symbol as an empty string and
            // Narzut as 0.
            while (reader.Read())
            {
                TowarRodzaj item = new TowarRodzaj();
                // Unboxing succeeds only for the exact boxed type, so the id columns must arrive
                // as bigint; an int column throws InvalidCastException here instead of widening.
                item._rodzaj_id = ((ordrodzaj >= 0) && !reader.IsDBNull(ordrodzaj) ? ((long)(reader[ordrodzaj])) : 0L);
                item._rodzaj_id_nad = ((ordrodzaj_id_nad >= 0) && !reader.IsDBNull(ordrodzaj_id_nad) ? ((long)(reader[ordrodzaj_id_nad])) : 0L);
                // The flag columns must arrive as bit so that the boxed value is a bool.
                item._czy_towar = ((ordczy_towar >= 0) && !reader.IsDBNull(ordczy_towar) ? ((bool)(reader[ordczy_towar])) : false);
                item._czy_usluga = ((ordczy_usluga >= 0) && !reader.IsDBNull(ordczy_usluga) ? ((bool)(reader[ordczy_usluga])) : false);
                item._czy_stw = ((ordczy_stw >= 0) && !reader.IsDBNull(ordczy_stw) ? ((bool)(reader[ordczy_stw])) : false);
                item._czy_cennik = ((ordczy_cennik >= 0) && !reader.IsDBNull(ordczy_cennik) ? ((bool)(reader[ordczy_cennik])) : false);
                item._czy_partia_add = ((ordczy_partia_add >= 0) && !reader.IsDBNull(ordczy_partia_add) ? ((bool)(reader[ordczy_partia_add])) : false);
                item._aktywny = ((ordaktywny >= 0) && !reader.IsDBNull(ordaktywny) ? ((bool)(reader[ordaktywny])) : false);
                // String columns must arrive as character types; the cast fails for any other
                // boxed type.
                item._rodzaj = ((ordrodzaj1 >= 0) && !reader.IsDBNull(ordrodzaj1) ? ((string)(reader[ordrodzaj1])) : "");
                item._symbol = ((ordsymbol >= 0) && !reader.IsDBNull(ordsymbol) ? ((string)(reader[ordsymbol])) : "");
                item._nazwa = ((ordnazwa >= 0) && !reader.IsDBNull(ordnazwa) ? ((string)(reader[ordnazwa])) : "");
                item._konto = ((ordkonto >= 0) && !reader.IsDBNull(ordkonto) ? ((string)(reader[ordkonto])) : "");
                item._magazyn_id = ((ordmagazyn_id >= 0) && !reader.IsDBNull(ordmagazyn_id) ? ((long)(reader[ordmagazyn_id])) : 0L);
                item._magazyn = ((ordmagazyn >= 0) && !reader.IsDBNull(ordmagazyn) ? ((string)(reader[ordmagazyn])) : "");
                item._typ_id_zak = ((ordtyp_id_zak >= 0) && !reader.IsDBNull(ordtyp_id_zak) ? ((long)(reader[ordtyp_id_zak])) : 0L);
                // (decimal)(0) is simply zero; the column itself must be decimal or numeric for
                // the unboxing to work.
                item._narzut = ((ordnarzut >= 0) && !reader.IsDBNull(ordnarzut) ? ((decimal)(reader[ordnarzut])) : ((decimal)(0)));
                item._gwarancja_id = ((ordgwarancja_id >= 0) && !reader.IsDBNull(ordgwarancja_id) ? ((long)(reader[ordgwarancja_id])) : 0L);
                // Needs smallint for the same unboxing reason as numer_dl below.
                item._sort = ((ordsort >= 0) && !reader.IsDBNull(ordsort) ? ((short)(reader[ordsort])) : ((short)(0)));
                item._maska = ((ordmaska >= 0) && !reader.IsDBNull(ordmaska) ? ((string)(reader[ordmaska])) : "");
                item._numer_zn = ((ordnumer_zn >= 0) && !reader.IsDBNull(ordnumer_zn) ? ((string)(reader[ordnumer_zn])) : "");
                item._numer_dl = ((ordnumer_dl >= 0) && !reader.IsDBNull(ordnumer_dl) ? ((short)(reader[ordnumer_dl])) : ((short)(0)));
                item._maska_t = ((ordmaska_t >= 0) && !reader.IsDBNull(ordmaska_t) ? ((string)(reader[ordmaska_t])) : "");
                item._maska_u = ((ordmaska_u >= 0) && !reader.IsDBNull(ordmaska_u) ? ((string)(reader[ordmaska_u])) : "");
                item._maska_k = ((ordmaska_k >= 0) && !reader.IsDBNull(ordmaska_k) ? ((string)(reader[ordmaska_k])) : "");
                // Parse may use the private setters of these auto-properties because it is
                // declared inside the class.
                item.Partia_cecha = ((ordpartia_cecha >= 0) && !reader.IsDBNull(ordpartia_cecha) ? ((string)(reader[ordpartia_cecha])) : "");
                item.Czy_partia_cecha = ((ordczy_partia_cecha >= 0) && !reader.IsDBNull(ordczy_partia_cecha) ? ((bool)(reader[ordczy_partia_cecha])) : false);
                item.Partia_data = ((ordpartia_data >= 0) && !reader.IsDBNull(ordpartia_data) ? ((string)(reader[ordpartia_data])) : "");
                item.Czy_partia_data = ((ordczy_partia_data >= 0) && !reader.IsDBNull(ordczy_partia_data) ? ((bool)(reader[ordczy_partia_data])) : false);

                // Records are added in reader order; a reader with no rows gives an empty list,
                // never null.
                _result.Add(item);
            }
            return _result;
        }
    }
}
#pragma warning restore 1591
