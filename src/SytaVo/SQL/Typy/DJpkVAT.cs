/*
 * Keeps sales rows in a bindable list of Poz items and moves them between SQL Server and the
 * program in both directions. Poz.Parse fills a new DJpkVAT from an IDataReader. It finds each
 * known column by name in the reader's schema and puts zero, DateTime.MinValue or an empty string
 * in place of missing or NULL values. The explicit IEnumerable<SqlDataRecord> implementation
 * streams the list back out as 36-column records, the shape SqlClient accepts for a table-valued
 * parameter. Each Poz raises PropertyChanged when one of its setters runs, while Parse and the
 * full constructor write the backing fields directly and raise nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace SytaVo.SQL.Typy
{
    /// <summary>
    /// BindingList supplies list editing and ListChanged notifications for bound UI. The
    /// SqlDataRecord enumerator is an explicit interface member, so it runs only through an
    /// IEnumerable&lt;SqlDataRecord&gt; reference; a plain foreach over a DJpkVAT still yields Poz
    /// items.
    /// </summary>
    public class DJpkVAT : BindingList<DJpkVAT.Poz>, IEnumerable<Microsoft.SqlServer.Server.SqlDataRecord>
    {
        /// <summary>
        /// This is an iterator, so none of it runs until the first MoveNext. Each new enumeration
        /// builds fresh metadata and one new SqlDataRecord, and an empty list yields no records at
        /// all.
        /// </summary>
        IEnumerator<Microsoft.SqlServer.Server.SqlDataRecord> IEnumerable<Microsoft.SqlServer.Server.SqlDataRecord>.GetEnumerator()
        {
            // The order of these columns is the contract with the SQL table type, because SetValue
            // below writes by ordinal; adding, removing or reordering a column means changing both
            // lists the same way. Column 0, dane_id, is declared with useServerDefault set to
            // true, so the server supplies its value and nothing is written for it here. Ordinals
            // 1 to 35 carry the data, the strings are declared as varchar of 50 or 500, and the
            // amounts map decimal onto money.
            Microsoft.SqlServer.Server.SqlDataRecord ret = new Microsoft.SqlServer.Server.SqlDataRecord(
            new Microsoft.SqlServer.Server.SqlMetaData("dane_id", SqlDbType.BigInt, true, false, System.Data.SqlClient.SortOrder.Unspecified, -1),
        new Microsoft.SqlServer.Server.SqlMetaData("LpSprzedazy", SqlDbType.Int),
        new Microsoft.SqlServer.Server.SqlMetaData("DataSprzedazy", SqlDbType.Date),
        new Microsoft.SqlServer.Server.SqlMetaData("DataWystawienia", SqlDbType.Date),
        new Microsoft.SqlServer.Server.SqlMetaData("NrDokumentu", SqlDbType.VarChar, 50),
        new Microsoft.SqlServer.Server.SqlMetaData("NazwaNabywcy", SqlDbType.VarChar, 500),
        new Microsoft.SqlServer.Server.SqlMetaData("AdresNabywcy", SqlDbType.VarChar, 500),
        new Microsoft.SqlServer.Server.SqlMetaData("K_10", SqlDbType.Money),
        new Microsoft.SqlServer.Server.SqlMetaData("K_11", SqlDbType.Money),
        new Microsoft.SqlServer.Server.SqlMetaData("K_12", SqlDbType.Money),
        new Microsoft.SqlServer.Server.SqlMetaData("K_13", SqlDbType.Money),
        new Microsoft.SqlServer.Server.SqlMetaData("K_14", SqlDbType.Money),
        new Microsoft.SqlServer.Server.SqlMetaData("K_15", SqlDbType.Money),
        new Microsoft.SqlServer.Server.SqlMetaData("K_16", SqlDbType.Money),
        new Microsoft.SqlServer.Server.SqlMetaData("K_17", SqlDbType.Money),
        new Microsoft.SqlServer.Server.SqlMetaData("K_18", SqlDbType.Money),
        new Microsoft.SqlServer.Server.SqlMetaData("K_19", SqlDbType.Money),
        new Microsoft.SqlServer.Server.SqlMetaData("K_20", SqlDbType.Money),
        new Microsoft.SqlServer.Server.SqlMetaData("K_21", SqlDbType.Money),
        new Microsoft.SqlServer.Server.SqlMetaData("K_22", SqlDbType.Money),
        new Microsoft.SqlServer.Server.SqlMetaData("K_23", SqlDbType.Money),
        new Microsoft.SqlServer.Server.SqlMetaData("K_24", SqlDbType.Money),
        new Microsoft.SqlServer.Server.SqlMetaData("K_25", SqlDbType.Money),
        new Microsoft.SqlServer.Server.SqlMetaData("K_26", SqlDbType.Money),
        new Microsoft.SqlServer.Server.SqlMetaData("K_27", SqlDbType.Money),
        new Microsoft.SqlServer.Server.SqlMetaData("K_28", SqlDbType.Money),
        new Microsoft.SqlServer.Server.SqlMetaData("K_29", SqlDbType.Money),
        new Microsoft.SqlServer.Server.SqlMetaData("K_30", SqlDbType.Money),
        new Microsoft.SqlServer.Server.SqlMetaData("K_31", SqlDbType.Money),
        new Microsoft.SqlServer.Server.SqlMetaData("K_32", SqlDbType.Money),
        new Microsoft.SqlServer.Server.SqlMetaData("K_33", SqlDbType.Money),
        new Microsoft.SqlServer.Server.SqlMetaData("K_34", SqlDbType.Money),
        new Microsoft.SqlServer.Server.SqlMetaData("K_35", SqlDbType.Money),
        new Microsoft.SqlServer.Server.SqlMetaData("K_36", SqlDbType.Money),
        new Microsoft.SqlServer.Server.SqlMetaData("K_37", SqlDbType.Money),
        new Microsoft.SqlServer.Server.SqlMetaData("K_38", SqlDbType.Money)
    );
            // Walks the BindingList's items in list order. Changing the list while this
            // enumeration is under way makes the underlying List<T> enumerator throw
            // InvalidOperationException.
            foreach (var rec in this)
            {
                // Starts at 1 rather than 0 because ordinal 0 is the server-defaulted dane_id, so
                // Dane_id is never sent from here even though Parse fills it. Trace: LpSprzedazy
                // goes to 1, the two dates to 2 and 3, the three strings to 4 to 6, then K_10 to
                // 7.
                int i = 1;
                ret.SetValue(i++, rec.LpSprzedazy);
                ret.SetValue(i++, rec.DataSprzedazy);
                ret.SetValue(i++, rec.DataWystawienia);
                // Strings are passed as they stand. A Poz built by Parse holds string.Empty for
                // NULL text, but one made with the parameterless constructor holds null until it
                // is assigned.
                ret.SetValue(i++, rec.NrDokumentu);
                ret.SetValue(i++, rec.NazwaNabywcy);
                ret.SetValue(i++, rec.AdresNabywcy);
                // Each K_ property lands one ordinal after the one before it, so K_n goes to
                // ordinal n minus 3: K_10 to 7, K_20 to 17, and K_38 to 35.
                ret.SetValue(i++, rec.K_10);
                ret.SetValue(i++, rec.K_11);
                ret.SetValue(i++, rec.K_12);
                ret.SetValue(i++, rec.K_13);
                ret.SetValue(i++, rec.K_14);
                ret.SetValue(i++, rec.K_15);
                ret.SetValue(i++, rec.K_16);
                ret.SetValue(i++, rec.K_17);
                ret.SetValue(i++, rec.K_18);
                ret.SetValue(i++, rec.K_19);
                ret.SetValue(i++, rec.K_20);
                ret.SetValue(i++, rec.K_21);
                ret.SetValue(i++, rec.K_22);
                ret.SetValue(i++, rec.K_23);
                ret.SetValue(i++, rec.K_24);
                ret.SetValue(i++, rec.K_25);
                ret.SetValue(i++, rec.K_26);
                ret.SetValue(i++, rec.K_27);
                ret.SetValue(i++, rec.K_28);
                ret.SetValue(i++, rec.K_29);
                ret.SetValue(i++, rec.K_30);
                ret.SetValue(i++, rec.K_31);
                ret.SetValue(i++, rec.K_32);
                ret.SetValue(i++, rec.K_33);
                ret.SetValue(i++, rec.K_34);
                ret.SetValue(i++, rec.K_35);
                ret.SetValue(i++, rec.K_36);
                ret.SetValue(i++, rec.K_37);
                // K_38 is the 35th SetValue, which equals the 36 metadata columns minus the
                // server-defaulted one. Any new column needs a metadata entry and a SetValue call
                // at the same position.
                ret.SetValue(i++, rec.K_38);
                // Yields the same record instance for every Poz and overwrites it on the next
                // pass. A consumer must read each record before advancing, and any references it
                // keeps to earlier records would all show the last row's values.
                yield return ret;
            }
        }
        /// <summary>
        /// One sales row: seven descriptive fields plus 29 decimal amounts, K_10 to K_38. Each
        /// property raises PropertyChanged with its own name whenever it is set, even when the
        /// value does not change. Poz also hosts the static Parse, which builds a whole DJpkVAT
        /// rather than a single Poz.
        /// </summary>
        public class Poz : INotifyPropertyChanged
        {
            #region Model
            /// <summary>
            /// Filled by Parse from the reader's dane_id column and by the full constructor. The
            /// outgoing SqlDataRecord leaves this column to the server default, so the value never
            /// travels back from here.
            /// </summary>
            private long _dane_id;
            private int _LpSprzedazy;
            private DateTime _DataSprzedazy;
            private DateTime _DataWystawienia;
            /// <summary>
            /// Null on a Poz made with the parameterless constructor; Parse stores string.Empty
            /// instead when the column is missing or NULL.
            /// </summary>
            private string _NrDokumentu;
            private string _NazwaNabywcy;
            private string _AdresNabywcy;
            /// <summary>
            /// The amounts are decimal to match the decimal casts in Parse and the money columns
            /// used on output. Zero is both the field default and the value Parse stores for a NULL
            /// or missing column.
            /// </summary>
            private decimal _K_10;
            private decimal _K_11;
            private decimal _K_12;
            private decimal _K_13;
            private decimal _K_14;
            private decimal _K_15;
            private decimal _K_16;
            private decimal _K_17;
            private decimal _K_18;
            private decimal _K_19;
            private decimal _K_20;
            private decimal _K_21;
            private decimal _K_22;
            private decimal _K_23;
            private decimal _K_24;
            private decimal _K_25;
            private decimal _K_26;
            private decimal _K_27;
            private decimal _K_28;
            private decimal _K_29;
            private decimal _K_30;
            private decimal _K_31;
            private decimal _K_32;
            private decimal _K_33;
            private decimal _K_34;
            private decimal _K_35;
            private decimal _K_36;
            private decimal _K_37;
            private decimal _K_38;
            /// <summary>
            /// Every setter stores the value first and notifies second, so a handler that reads the
            /// property inside PropertyChanged sees the new value. The string passed must match the
            /// property name exactly, or bindings listening by name will not refresh.
            /// </summary>
            public long Dane_id
            {
                get { return _dane_id; }
                set
                {
                    _dane_id = value;
                    // There is no equality check, so assigning the same value still raises the
                    // event.
                    OnPropertyChanged("Dane_id");
                }
            }
            public int LpSprzedazy
            {
                get { return _LpSprzedazy; }
                set
                {
                    _LpSprzedazy = value;
                    OnPropertyChanged("LpSprzedazy");
                }
            }
            /// <summary>
            /// DateTime.MinValue here comes either from a property that was never set or from a
            /// missing or NULL column when Parse read the row.
            /// </summary>
            public DateTime DataSprzedazy
            {
                get { return _DataSprzedazy; }
                set
                {
                    _DataSprzedazy = value;
                    OnPropertyChanged("DataSprzedazy");
                }
            }
            public DateTime DataWystawienia
            {
                get { return _DataWystawienia; }
                set
                {
                    _DataWystawienia = value;
                    OnPropertyChanged("DataWystawienia");
                }
            }
            /// <summary>
            /// On output this value goes to a varchar(50) column and the buyer name and address go
            /// to varchar(500) columns; the setters themselves accept any length.
            /// </summary>
            public string NrDokumentu
            {
                get { return _NrDokumentu; }
                set
                {
                    _NrDokumentu = value;
                    OnPropertyChanged("NrDokumentu");
                }
            }
            public string NazwaNabywcy
            {
                get { return _NazwaNabywcy; }
                set
                {
                    _NazwaNabywcy = value;
                    OnPropertyChanged("NazwaNabywcy");
                }
            }
            public string AdresNabywcy
            {
                get { return _AdresNabywcy; }
                set
                {
                    _AdresNabywcy = value;
                    OnPropertyChanged("AdresNabywcy");
                }
            }
            /// <summary>
            /// K_10 to K_38 all follow the same store-then-notify pattern. Adding an amount means
            /// adding a field, a property, a constructor parameter, a schema case and a read line
            /// in Parse, plus a metadata entry and a SetValue call in the enumerator at matching
            /// positions.
            /// </summary>
            public decimal K_10
            {
                get { return _K_10; }
                set
                {
                    _K_10 = value;
                    OnPropertyChanged("K_10");
                }
            }
            public decimal K_11
            {
                get { return _K_11; }
                set
                {
                    _K_11 = value;
                    OnPropertyChanged("K_11");
                }
            }
            public decimal K_12
            {
                get { return _K_12; }
                set
                {
                    _K_12 = value;
                    OnPropertyChanged("K_12");
                }
            }
            public decimal K_13
            {
                get { return _K_13; }
                set
                {
                    _K_13 = value;
                    OnPropertyChanged("K_13");
                }
            }
            public decimal K_14
            {
                get { return _K_14; }
                set
                {
                    _K_14 = value;
                    OnPropertyChanged("K_14");
                }
            }
            public decimal K_15
            {
                get { return _K_15; }
                set
                {
                    _K_15 = value;
                    OnPropertyChanged("K_15");
                }
            }
            public decimal K_16
            {
                get { return _K_16; }
                set
                {
                    _K_16 = value;
                    OnPropertyChanged("K_16");
                }
            }
            public decimal K_17
            {
                get { return _K_17; }
                set
                {
                    _K_17 = value;
                    OnPropertyChanged("K_17");
                }
            }
            public decimal K_18
            {
                get { return _K_18; }
                set
                {
                    _K_18 = value;
                    OnPropertyChanged("K_18");
                }
            }
            public decimal K_19
            {
                get { return _K_19; }
                set
                {
                    _K_19 = value;
                    OnPropertyChanged("K_19");
                }
            }
            public decimal K_20
            {
                get { return _K_20; }
                set
                {
                    _K_20 = value;
                    OnPropertyChanged("K_20");
                }
            }
            public decimal K_21
            {
                get { return _K_21; }
                set
                {
                    _K_21 = value;
                    OnPropertyChanged("K_21");
                }
            }
            public decimal K_22
            {
                get { return _K_22; }
                set
                {
                    _K_22 = value;
                    OnPropertyChanged("K_22");
                }
            }
            public decimal K_23
            {
                get { return _K_23; }
                set
                {
                    _K_23 = value;
                    OnPropertyChanged("K_23");
                }
            }
            public decimal K_24
            {
                get { return _K_24; }
                set
                {
                    _K_24 = value;
                    OnPropertyChanged("K_24");
                }
            }
            public decimal K_25
            {
                get { return _K_25; }
                set
                {
                    _K_25 = value;
                    OnPropertyChanged("K_25");
                }
            }
            public decimal K_26
            {
                get { return _K_26; }
                set
                {
                    _K_26 = value;
                    OnPropertyChanged("K_26");
                }
            }
            public decimal K_27
            {
                get { return _K_27; }
                set
                {
                    _K_27 = value;
                    OnPropertyChanged("K_27");
                }
            }
            public decimal K_28
            {
                get { return _K_28; }
                set
                {
                    _K_28 = value;
                    OnPropertyChanged("K_28");
                }
            }
            public decimal K_29
            {
                get { return _K_29; }
                set
                {
                    _K_29 = value;
                    OnPropertyChanged("K_29");
                }
            }
            public decimal K_30
            {
                get { return _K_30; }
                set
                {
                    _K_30 = value;
                    OnPropertyChanged("K_30");
                }
            }
            public decimal K_31
            {
                get { return _K_31; }
                set
                {
                    _K_31 = value;
                    OnPropertyChanged("K_31");
                }
            }
            public decimal K_32
            {
                get { return _K_32; }
                set
                {
                    _K_32 = value;
                    OnPropertyChanged("K_32");
                }
            }
            public decimal K_33
            {
                get { return _K_33; }
                set
                {
                    _K_33 = value;
                    OnPropertyChanged("K_33");
                }
            }
            public decimal K_34
            {
                get { return _K_34; }
                set
                {
                    _K_34 = value;
                    OnPropertyChanged("K_34");
                }
            }
            public decimal K_35
            {
                get { return _K_35; }
                set
                {
                    _K_35 = value;
                    OnPropertyChanged("K_35");
                }
            }
            public decimal K_36
            {
                get { return _K_36; }
                set
                {
                    _K_36 = value;
                    OnPropertyChanged("K_36");
                }
            }
            public decimal K_37
            {
                get { return _K_37; }
                set
                {
                    _K_37 = value;
                    OnPropertyChanged("K_37");
                }
            }
            public decimal K_38
            {
                get { return _K_38; }
                set
                {
                    _K_38 = value;
                    OnPropertyChanged("K_38");
                }
            }
            #endregion Model

            /// <summary>
            /// Leaves every field at its CLR default: 0 for numbers, null for strings, and the
            /// default DateTime for dates. Parse creates rows this way and then fills the fields
            /// directly.
            /// </summary>
            public Poz() { }
            /// <summary>
            /// Sets all 36 backing fields straight from the arguments without raising
            /// PropertyChanged. The order is dane_id, the six descriptive values, then K_10 to
            /// K_38; because the 29 decimals are positional, swapping two arguments still compiles
            /// and silently puts amounts in the wrong fields.
            /// </summary>
            public Poz(
                long dane_id,
                int LpSprzedazy,
                DateTime DataSprzedazy,
                DateTime DataWystawienia,
                string NrDokumentu,
                string NazwaNabywcy,
                string AdresNabywcy,
                decimal K_10,
                decimal K_11,
                decimal K_12,
                decimal K_13,
                decimal K_14,
                decimal K_15,
                decimal K_16,
                decimal K_17,
                decimal K_18,
                decimal K_19,
                decimal K_20,
                decimal K_21,
                decimal K_22,
                decimal K_23,
                decimal K_24,
                decimal K_25,
                decimal K_26,
                decimal K_27,
                decimal K_28,
                decimal K_29,
                decimal K_30,
                decimal K_31,
                decimal K_32,
                decimal K_33,
                decimal K_34,
                decimal K_35,
                decimal K_36,
                decimal K_37,
                decimal K_38)
            {
                // The parameters share the property names and shadow them inside this constructor.
                // The assignments target the underscore fields, which is why no notifications
                // fire.
                _dane_id = dane_id;
                _LpSprzedazy = LpSprzedazy;
                _DataSprzedazy = DataSprzedazy;
                _DataWystawienia = DataWystawienia;
                _NrDokumentu = NrDokumentu;
                _NazwaNabywcy = NazwaNabywcy;
                _AdresNabywcy = AdresNabywcy;
                _K_10 = K_10;
                _K_11 = K_11;
                _K_12 = K_12;
                _K_13 = K_13;
                _K_14 = K_14;
                _K_15 = K_15;
                _K_16 = K_16;
                _K_17 = K_17;
                _K_18 = K_18;
                _K_19 = K_19;
                _K_20 = K_20;
                _K_21 = K_21;
                _K_22 = K_22;
                _K_23 = K_23;
                _K_24 = K_24;
                _K_25 = K_25;
                _K_26 = K_26;
                _K_27 = K_27;
                _K_28 = K_28;
                _K_29 = K_29;
                _K_30 = K_30;
                _K_31 = K_31;
                _K_32 = K_32;
                _K_33 = K_33;
                _K_34 = K_34;
                _K_35 = K_35;
                _K_36 = K_36;
                _K_37 = K_37;
                _K_38 = K_38;
            }

            /// <summary>
            /// Reads every remaining row of the reader's current result set into a new DJpkVAT, one
            /// Poz per row, and returns it even when there are no rows. Column positions are looked
            /// up once from the schema, and then each row is read by ordinal. The reader is not
            /// closed here and is left after its last row.
            /// </summary>
            public static DJpkVAT Parse(IDataReader reader)
            {
                // The list is local and is only returned at the end, so nothing is subscribed to
                // its ListChanged events while rows are being added.
                DJpkVAT ret = new DJpkVAT();
                // Every ordinal starts at -1, meaning "column not present". A column absent from
                // the result keeps -1, and then every row gets the default for that field without
                // the reader being touched.
                int c_Dane_id = -1;
                int c_LpSprzedazy = -1;
                int c_DataSprzedazy = -1;
                int c_DataWystawienia = -1;
                int c_NrDokumentu = -1;
                int c_NazwaNabywcy = -1;
                int c_AdresNabywcy = -1;
                int c_K_10 = -1;
                int c_K_11 = -1;
                int c_K_12 = -1;
                int c_K_13 = -1;
                int c_K_14 = -1;
                int c_K_15 = -1;
                int c_K_16 = -1;
                int c_K_17 = -1;
                int c_K_18 = -1;
                int c_K_19 = -1;
                int c_K_20 = -1;
                int c_K_21 = -1;
                int c_K_22 = -1;
                int c_K_23 = -1;
                int c_K_24 = -1;
                int c_K_25 = -1;
                int c_K_26 = -1;
                int c_K_27 = -1;
                int c_K_28 = -1;
                int c_K_29 = -1;
                int c_K_30 = -1;
                int c_K_31 = -1;
                int c_K_32 = -1;
                int c_K_33 = -1;
                int c_K_34 = -1;
                int c_K_35 = -1;
                int c_K_36 = -1;
                int c_K_37 = -1;
                int c_K_38 = -1;
                // GetSchemaTable returns one row per result column. Item 0 is read as the column
                // name and item 1 as its ordinal, matching the ColumnName and ColumnOrdinal order
                // of the standard schema table.
                foreach (DataRow col in reader.GetSchemaTable().Rows)
                {
                    // Matching is exact and case-sensitive: the id column must be spelled dane_id
                    // in lower case, and the others must match their property names. Columns with
                    // any other name are ignored, and if two columns share a name, the later one
                    // in schema order wins.
                    switch (col[0].ToString())
                    {
                        case "dane_id": c_Dane_id = (int)col[1]; break;
                        case "LpSprzedazy": c_LpSprzedazy = (int)col[1]; break;
                        case "DataSprzedazy": c_DataSprzedazy = (int)col[1]; break;
                        case "DataWystawienia": c_DataWystawienia = (int)col[1]; break;
                        case "NrDokumentu": c_NrDokumentu = (int)col[1]; break;
                        case "NazwaNabywcy": c_NazwaNabywcy = (int)col[1]; break;
                        case "AdresNabywcy": c_AdresNabywcy = (int)col[1]; break;
                        case "K_10": c_K_10 = (int)col[1]; break;
                        case "K_11": c_K_11 = (int)col[1]; break;
                        // Example: a schema row of ("K_12", 9) stores 9 in c_K_12, so each data
                        // row's K_12 is then read from ordinal 9.
                        case "K_12": c_K_12 = (int)col[1]; break;
                        case "K_13": c_K_13 = (int)col[1]; break;
                        case "K_14": c_K_14 = (int)col[1]; break;
                        case "K_15": c_K_15 = (int)col[1]; break;
                        case "K_16": c_K_16 = (int)col[1]; break;
                        case "K_17": c_K_17 = (int)col[1]; break;
                        case "K_18": c_K_18 = (int)col[1]; break;
                        case "K_19": c_K_19 = (int)col[1]; break;
                        case "K_20": c_K_20 = (int)col[1]; break;
                        case "K_21": c_K_21 = (int)col[1]; break;
                        case "K_22": c_K_22 = (int)col[1]; break;
                        case "K_23": c_K_23 = (int)col[1]; break;
                        case "K_24": c_K_24 = (int)col[1]; break;
                        case "K_25": c_K_25 = (int)col[1]; break;
                        case "K_26": c_K_26 = (int)col[1]; break;
                        case "K_27": c_K_27 = (int)col[1]; break;
                        case "K_28": c_K_28 = (int)col[1]; break;
                        case "K_29": c_K_29 = (int)col[1]; break;
                        case "K_30": c_K_30 = (int)col[1]; break;
                        case "K_31": c_K_31 = (int)col[1]; break;
                        case "K_32": c_K_32 = (int)col[1]; break;
                        case "K_33": c_K_33 = (int)col[1]; break;
                        case "K_34": c_K_34 = (int)col[1]; break;
                        case "K_35": c_K_35 = (int)col[1]; break;
                        case "K_36": c_K_36 = (int)col[1]; break;
                        case "K_37": c_K_37 = (int)col[1]; break;
                        case "K_38": c_K_38 = (int)col[1]; break;
                    }
                }
                // Each row creates its own Poz, so, unlike the outgoing enumerator, no instance is
                // shared between rows.
                while (reader.Read())
                {
                    var rec = new Poz();
                    // A field takes the reader value only if its column was found and the value is
                    // not DBNull; otherwise it falls back to a default. The cast unboxes, so the
                    // value must already be the exact CLR type: dane_id must arrive as long
                    // (bigint), and an int column here throws InvalidCastException instead of
                    // converting.
                    rec._dane_id = c_Dane_id >= 0 && !reader.IsDBNull(c_Dane_id) ? (long)reader[c_Dane_id] : 0;
                    // Must arrive as int. A NULL becomes 0, which cannot then be told apart from a
                    // real 0.
                    rec._LpSprzedazy = c_LpSprzedazy >= 0 && !reader.IsDBNull(c_LpSprzedazy) ? (int)reader[c_LpSprzedazy] : 0;
                    // Must arrive as a DateTime, which date, datetime and datetime2 columns do. A
                    // text or datetimeoffset column would fail the cast, and NULL or missing dates
                    // become DateTime.MinValue.
                    rec._DataSprzedazy = c_DataSprzedazy >= 0 && !reader.IsDBNull(c_DataSprzedazy) ? (DateTime)reader[c_DataSprzedazy] : DateTime.MinValue;
                    rec._DataWystawienia = c_DataWystawienia >= 0 && !reader.IsDBNull(c_DataWystawienia) ? (DateTime)reader[c_DataWystawienia] : DateTime.MinValue;
                    // NULL or missing text becomes string.Empty, so rows built by Parse never hold
                    // null strings.
                    rec._NrDokumentu = c_NrDokumentu >= 0 && !reader.IsDBNull(c_NrDokumentu) ? (string)reader[c_NrDokumentu] : string.Empty;
                    rec._NazwaNabywcy = c_NazwaNabywcy >= 0 && !reader.IsDBNull(c_NazwaNabywcy) ? (string)reader[c_NazwaNabywcy] : string.Empty;
                    rec._AdresNabywcy = c_AdresNabywcy >= 0 && !reader.IsDBNull(c_AdresNabywcy) ? (string)reader[c_AdresNabywcy] : string.Empty;
                    // Amounts must arrive as decimal, which money, smallmoney, decimal and numeric
                    // columns do in SqlClient; a float or int column fails the cast. NULL and
                    // missing amounts both become 0.
                    rec._K_10 = c_K_10 >= 0 && !reader.IsDBNull(c_K_10) ? (decimal)reader[c_K_10] : 0;
                    rec._K_11 = c_K_11 >= 0 && !reader.IsDBNull(c_K_11) ? (decimal)reader[c_K_11] : 0;
                    rec._K_12 = c_K_12 >= 0 && !reader.IsDBNull(c_K_12) ? (decimal)reader[c_K_12] : 0;
                    rec._K_13 = c_K_13 >= 0 && !reader.IsDBNull(c_K_13) ? (decimal)reader[c_K_13] : 0;
                    rec._K_14 = c_K_14 >= 0 && !reader.IsDBNull(c_K_14) ? (decimal)reader[c_K_14] : 0;
                    rec._K_15 = c_K_15 >= 0 && !reader.IsDBNull(c_K_15) ? (decimal)reader[c_K_15] : 0;
                    rec._K_16 = c_K_16 >= 0 && !reader.IsDBNull(c_K_16) ? (decimal)reader[c_K_16] : 0;
                    rec._K_17 = c_K_17 >= 0 && !reader.IsDBNull(c_K_17) ? (decimal)reader[c_K_17] : 0;
                    rec._K_18 = c_K_18 >= 0 && !reader.IsDBNull(c_K_18) ? (decimal)reader[c_K_18] : 0;
                    rec._K_19 = c_K_19 >= 0 && !reader.IsDBNull(c_K_19) ? (decimal)reader[c_K_19] : 0;
                    rec._K_20 = c_K_20 >= 0 && !reader.IsDBNull(c_K_20) ? (decimal)reader[c_K_20] : 0;
                    rec._K_21 = c_K_21 >= 0 && !reader.IsDBNull(c_K_21) ? (decimal)reader[c_K_21] : 0;
                    rec._K_22 = c_K_22 >= 0 && !reader.IsDBNull(c_K_22) ? (decimal)reader[c_K_22] : 0;
                    rec._K_23 = c_K_23 >= 0 && !reader.IsDBNull(c_K_23) ? (decimal)reader[c_K_23] : 0;
                    rec._K_24 = c_K_24 >= 0 && !reader.IsDBNull(c_K_24) ? (decimal)reader[c_K_24] : 0;
                    rec._K_25 = c_K_25 >= 0 && !reader.IsDBNull(c_K_25) ? (decimal)reader[c_K_25] : 0;
                    rec._K_26 = c_K_26 >= 0 && !reader.IsDBNull(c_K_26) ? (decimal)reader[c_K_26] : 0;
                    rec._K_27 = c_K_27 >= 0 && !reader.IsDBNull(c_K_27) ? (decimal)reader[c_K_27] : 0;
                    rec._K_28 = c_K_28 >= 0 && !reader.IsDBNull(c_K_28) ? (decimal)reader[c_K_28] : 0;
                    rec._K_29 = c_K_29 >= 0 && !reader.IsDBNull(c_K_29) ? (decimal)reader[c_K_29] : 0;
                    rec._K_30 = c_K_30 >= 0 && !reader.IsDBNull(c_K_30) ? (decimal)reader[c_K_30] : 0;
                    rec._K_31 = c_K_31 >= 0 && !reader.IsDBNull(c_K_31) ? (decimal)reader[c_K_31] : 0;
                    rec._K_32 = c_K_32 >= 0 && !reader.IsDBNull(c_K_32) ? (decimal)reader[c_K_32] : 0;
                    rec._K_33 = c_K_33 >= 0 && !reader.IsDBNull(c_K_33) ? (decimal)reader[c_K_33] : 0;
                    rec._K_34 = c_K_34 >= 0 && !reader.IsDBNull(c_K_34) ? (decimal)reader[c_K_34] : 0;
                    rec._K_35 = c_K_35 >= 0 && !reader.IsDBNull(c_K_35) ? (decimal)reader[c_K_35] : 0;
                    rec._K_36 = c_K_36 >= 0 && !reader.IsDBNull(c_K_36) ? (decimal)reader[c_K_36] : 0;
                    rec._K_37 = c_K_37 >= 0 && !reader.IsDBNull(c_K_37) ? (decimal)reader[c_K_37] : 0;
                    rec._K_38 = c_K_38 >= 0 && !reader.IsDBNull(c_K_38) ? (decimal)reader[c_K_38] : 0;
                    // The fields were written directly, so no PropertyChanged events fired during
                    // loading. BindingList does hook each added Poz, so later property edits
                    // surface as ListChanged item changes.
                    ret.Add(rec);
                }
                // Holds one entry per row read, in the order the reader returned them.
                return ret;
            }

            #region INotifyPropertyChanged Members
            /// <summary>
            /// BindingList attaches a handler here for every Poz it holds, and data bindings may
            /// attach their own.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// Raises one event per name, in the order given, and does nothing when no handler is
            /// attached. It accepts several names so one call can announce several changes, though
            /// every setter here passes exactly one.
            /// </summary>
            protected virtual void OnPropertyChanged(params string[] propertyNames)
            {
                if(PropertyChanged != null)
                    foreach (var propertyName in propertyNames)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                    }
            }
            #endregion INotifyPropertyChanged Members
        }
    }
}
