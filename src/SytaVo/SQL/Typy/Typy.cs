/*
 * Holds three in-memory lists of rows that can be shown in data-bound views and streamed to SQL
 * Server as SqlDataRecord sequences. Each list derives from BindingList of its own nested Poz row
 * type, whose property setters raise PropertyChanged so that edits made through properties reach
 * bound controls. Rows enter through typed Add overloads or, for DFinKonto and dKasyFisPoz,
 * through Parse methods that map columns by name and fall back to zero, false or empty strings
 * when a column is absent or NULL. The explicit IEnumerable<SqlDataRecord> implementations turn
 * each list back into records with a fixed column layout. Each of these enumerations reuses one
 * record object for all its rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using System.ComponentModel;
using System.Data.SqlClient;
using System.Data;

using Microsoft.SqlServer.Server;
using System.Runtime.CompilerServices;

namespace SytaVo.SQL.Typy {
    /// <summary>
    /// A list of Poz rows, each with a main id, a text and ten numbered ids. Besides the usual
    /// BindingList members it adds Add shortcuts and can be enumerated as SqlDataRecord rows, the
    /// shape SqlClient accepts for a structured (table-valued) parameter.
    /// </summary>
    internal class DFinKonto : BindingList<DFinKonto.Poz>, IEnumerable<SqlDataRecord> {
        /// <summary>
        /// One row. When the row sits in a BindingList, the list relays each PropertyChanged it
        /// raises to bound views as an item change.
        /// </summary>
        public class Poz : INotifyPropertyChanged {
            internal long _konto_id;
            /// <summary>
            /// Each property pairs an internal backing field with a setter that raises
            /// PropertyChanged under the property's own name. Parse writes the backing fields
            /// directly, so it sends no notifications.
            /// </summary>
            public long Konto_id { get { return _konto_id; } set { _konto_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Konto_id")); } }
            internal long _konto0_id;
            public long Konto0_id { get { return _konto0_id; } set { _konto0_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Konto0_id")); } }
            internal long _konto1_id;
            public long Konto1_id { get { return _konto1_id; } set { _konto1_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Konto1_id")); } }
            internal long _konto2_id;
            public long Konto2_id { get { return _konto2_id; } set { _konto2_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Konto2_id")); } }
            internal long _konto3_id;
            public long Konto3_id { get { return _konto3_id; } set { _konto3_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Konto3_id")); } }
            internal long _konto4_id;
            public long Konto4_id { get { return _konto4_id; } set { _konto4_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Konto4_id")); } }
            internal long _konto5_id;
            public long Konto5_id { get { return _konto5_id; } set { _konto5_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Konto5_id")); } }
            internal long _konto6_id;
            public long Konto6_id { get { return _konto6_id; } set { _konto6_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Konto6_id")); } }
            internal long _konto7_id;
            public long Konto7_id { get { return _konto7_id; } set { _konto7_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Konto7_id")); } }
            internal long _konto8_id;
            public long Konto8_id { get { return _konto8_id; } set { _konto8_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Konto8_id")); } }
            internal long _konto9_id;
            public long Konto9_id { get { return _konto9_id; } set { _konto9_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Konto9_id")); } }

            /// <summary>
            /// Starts as an empty string, so a row from Parse(DataRow) without a usable konto
            /// column keeps an empty text rather than null.
            /// </summary>
            internal string _konto = "";
            public string Konto { get { return _konto; } set { _konto = value; OnPropertyChanged(new PropertyChangedEventArgs("Konto")); } }

            /// <summary>
            /// Gives positional access to the ten numbered ids: index 0 maps to Konto0_id and index
            /// 9 to Konto9_id, so row[3] reads _konto3_id. Konto_id itself cannot be reached here,
            /// and any index outside 0..9 throws ArgumentOutOfRangeException.
            /// </summary>
            public long this[int index] {
                get {
                    switch (index) {
                        case 0: { return _konto0_id; }
                        case 1: { return _konto1_id; }
                        case 2: { return _konto2_id; }
                        case 3: { return _konto3_id; }
                        case 4: { return _konto4_id; }
                        case 5: { return _konto5_id; }
                        case 6: { return _konto6_id; }
                        case 7: { return _konto7_id; }
                        case 8: { return _konto8_id; }
                        case 9: { return _konto9_id; }
                        default: { throw new ArgumentOutOfRangeException("index"); }
                    }
                }
                // Writes the backing field directly, so unlike the named setters it raises no
                // PropertyChanged and bound views are not told of the change.
                set {
                    switch (index) {
                        case 0: { _konto0_id = value; return; }
                        case 1: { _konto1_id = value; return; }
                        case 2: { _konto2_id = value; return; }
                        case 3: { _konto3_id = value; return; }
                        case 4: { _konto4_id = value; return; }
                        case 5: { _konto5_id = value; return; }
                        case 6: { _konto6_id = value; return; }
                        case 7: { _konto7_id = value; return; }
                        case 8: { _konto8_id = value; return; }
                        case 9: { _konto9_id = value; return; }
                        default: { throw new ArgumentOutOfRangeException("index"); }
                    }
                }
            }

            /// <summary>
            /// Private, so within the shown code only the Parse methods use it, and they fill the
            /// fields afterwards.
            /// </summary>
            private Poz() {}
            /// <summary>
            /// Sets only the main id and text, which is stored as given. The ten numbered ids stay
            /// 0 until set through their properties or the indexer.
            /// </summary>
            public Poz(long konto_id, string konto) {
                _konto_id = konto_id;
                _konto = konto;
            }
            /// <summary>
            /// Builds a whole DFinKonto from the current result set in two passes. It first maps
            /// column names to ordinals from the reader's schema table, then reads every remaining
            /// row into a new Poz. Rows the caller has already consumed are not revisited, and the
            /// reader is left after the last row.
            /// </summary>
            public static DFinKonto Parse(IDataReader reader) {
                var RET = new DFinKonto();

                // Each ordinal starts at -1, meaning the column is absent. The read loop tests for
                // >= 0 before touching the reader, so missing columns simply yield defaults.
                var konto_id = -1;
                var konto0_id = -1;
                var konto1_id = -1;
                var konto2_id = -1;
                var konto3_id = -1;
                var konto4_id = -1;
                var konto5_id = -1;
                var konto6_id = -1;
                var konto7_id = -1;
                var konto8_id = -1;
                var konto9_id = -1;
                var konto = -1;

                // The code takes item 0 of each schema row as the column name and item 1, cast to
                // int, as its ordinal. Names are matched exactly and case-sensitively, so a column
                // named Konto_ID is ignored, and a repeated name keeps the later ordinal. Example:
                // a query returning konto_id and konto sets konto_id = 0 and konto = 1, while the
                // ten numbered ordinals stay -1.
                foreach (DataRow row in reader.GetSchemaTable().Rows) {
                    var col = row[0].ToString();

                    switch (col) {
                        case "konto_id": { konto_id = ((int)row[1]); break; }
                        case "konto0_id": { konto0_id = ((int)row[1]); break; }
                        case "konto1_id": { konto1_id = ((int)row[1]); break; }
                        case "konto2_id": { konto2_id = ((int)row[1]); break; }
                        case "konto3_id": { konto3_id = ((int)row[1]); break; }
                        case "konto4_id": { konto4_id = ((int)row[1]); break; }
                        case "konto5_id": { konto5_id = ((int)row[1]); break; }
                        case "konto6_id": { konto6_id = ((int)row[1]); break; }
                        case "konto7_id": { konto7_id = ((int)row[1]); break; }
                        case "konto8_id": { konto8_id = ((int)row[1]); break; }
                        case "konto9_id": { konto9_id = ((int)row[1]); break; }
                        case "konto": { konto = ((int)row[1]); break; }
                    }
                }

                // Fields are written directly, so building a row raises no PropertyChanged.
                // Appending the finished row raises the list's ListChanged event once per row.
                while (reader.Read()) {
                    var pozit = new Poz();
                    // These casts are unboxing conversions, so the stored value must be exactly a
                    // long (a bigint column); an int or decimal value throws InvalidCastException.
                    // An absent or NULL column gives 0, as it does for the ten numbered ids below.
                    pozit._konto_id = konto_id >= 0 && !reader.IsDBNull(konto_id) ? ((long)reader[konto_id]) : 0;
                    // The value must be a string; a missing or NULL konto becomes an empty string.
                    pozit._konto = konto >= 0 && !reader.IsDBNull(konto) ? ((string)reader[konto]) : "";
                    pozit._konto0_id = konto0_id >= 0 && !reader.IsDBNull(konto0_id) ? ((long)reader[konto0_id]) : 0;
                    pozit._konto1_id = konto1_id >= 0 && !reader.IsDBNull(konto1_id) ? ((long)reader[konto1_id]) : 0;
                    pozit._konto2_id = konto2_id >= 0 && !reader.IsDBNull(konto2_id) ? ((long)reader[konto2_id]) : 0;
                    pozit._konto3_id = konto3_id >= 0 && !reader.IsDBNull(konto3_id) ? ((long)reader[konto3_id]) : 0;
                    pozit._konto4_id = konto4_id >= 0 && !reader.IsDBNull(konto4_id) ? ((long)reader[konto4_id]) : 0;
                    pozit._konto5_id = konto5_id >= 0 && !reader.IsDBNull(konto5_id) ? ((long)reader[konto5_id]) : 0;
                    pozit._konto6_id = konto6_id >= 0 && !reader.IsDBNull(konto6_id) ? ((long)reader[konto6_id]) : 0;
                    pozit._konto7_id = konto7_id >= 0 && !reader.IsDBNull(konto7_id) ? ((long)reader[konto7_id]) : 0;
                    pozit._konto8_id = konto8_id >= 0 && !reader.IsDBNull(konto8_id) ? ((long)reader[konto8_id]) : 0;
                    pozit._konto9_id = konto9_id >= 0 && !reader.IsDBNull(konto9_id) ? ((long)reader[konto9_id]) : 0;

                    RET.Add(pozit);
                }

                return RET;
            }

            /// <summary>
            /// Reads one DataRow into a single Poz rather than a list. For each column it checks
            /// that the table has the column and that the value is not DBNull. Anything skipped
            /// keeps its default: 0 for the ids, an empty string for konto.
            /// </summary>
            public static Poz Parse(DataRow row) {
                var RET = new Poz();

                // The id columns are unboxed to long, so the DataColumn must hold Int64 values.
                // Konto below goes through ToString and accepts any column type.
                if (row.Table.Columns.Contains("konto_id") && !row.IsNull("konto_id")) { RET._konto_id = ((long)row["konto_id"]); }
                if (row.Table.Columns.Contains("konto") && !row.IsNull("konto")) { RET._konto = (row["konto"]).ToString(); }
                if (row.Table.Columns.Contains("konto0_id") && !row.IsNull("konto0_id")) { RET._konto0_id = ((long)row["konto0_id"]); }
                if (row.Table.Columns.Contains("konto1_id") && !row.IsNull("konto1_id")) { RET._konto1_id = ((long)row["konto1_id"]); }
                if (row.Table.Columns.Contains("konto2_id") && !row.IsNull("konto2_id")) { RET._konto2_id = ((long)row["konto2_id"]); }
                if (row.Table.Columns.Contains("konto3_id") && !row.IsNull("konto3_id")) { RET._konto3_id = ((long)row["konto3_id"]); }
                if (row.Table.Columns.Contains("konto4_id") && !row.IsNull("konto4_id")) { RET._konto4_id = ((long)row["konto4_id"]); }
                if (row.Table.Columns.Contains("konto5_id") && !row.IsNull("konto5_id")) { RET._konto5_id = ((long)row["konto5_id"]); }
                if (row.Table.Columns.Contains("konto6_id") && !row.IsNull("konto6_id")) { RET._konto6_id = ((long)row["konto6_id"]); }
                if (row.Table.Columns.Contains("konto7_id") && !row.IsNull("konto7_id")) { RET._konto7_id = ((long)row["konto7_id"]); }
                if (row.Table.Columns.Contains("konto8_id") && !row.IsNull("konto8_id")) { RET._konto8_id = ((long)row["konto8_id"]); }
                if (row.Table.Columns.Contains("konto9_id") && !row.IsNull("konto9_id")) { RET._konto9_id = ((long)row["konto9_id"]); }
                return RET;
            }

            /// <summary>
            /// Checks for subscribers first, because invoking an event that has no handlers would
            /// throw NullReferenceException.
            /// </summary>
            private void OnPropertyChanged(PropertyChangedEventArgs e) {
                if (PropertyChanged != null) { PropertyChanged(this, e); }
            }
            public event PropertyChangedEventHandler PropertyChanged;
           
        }

        /// <summary>
        /// Appends a row with only the main id set; its text is empty and all ten numbered ids are
        /// 0.
        /// </summary>
        public void Add(long dane_id) {
            base.Add(new Poz(dane_id, ""));
        }
        public void Add(long dane_id, string opis) {
            base.Add(new Poz(dane_id, opis));
        }

        /// <summary>
        /// Yields one record per Poz, in list order; an empty list yields nothing. A single
        /// SqlDataRecord is created and its values are overwritten before each yield, so every item
        /// returned is the same object. A consumer must read each record before moving on, and kept
        /// references all show the last row.
        /// </summary>
        IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator() {
            // The order of the SqlMetaData entries sets the record's column order, and the
            // SetValue indexes below must follow it. Konto is declared as varchar(100) and the
            // other columns as bigint.
            var ret = new SqlDataRecord(
                new SqlMetaData("konto_id", SqlDbType.BigInt),
                new SqlMetaData("konto", SqlDbType.VarChar, 100),
                new SqlMetaData("konto0_id", SqlDbType.BigInt),
                new SqlMetaData("konto1_id", SqlDbType.BigInt),
                new SqlMetaData("konto2_id", SqlDbType.BigInt),
                new SqlMetaData("konto3_id", SqlDbType.BigInt),
                new SqlMetaData("konto4_id", SqlDbType.BigInt),
                new SqlMetaData("konto5_id", SqlDbType.BigInt),
                new SqlMetaData("konto6_id", SqlDbType.BigInt),
                new SqlMetaData("konto7_id", SqlDbType.BigInt),
                new SqlMetaData("konto8_id", SqlDbType.BigInt),
                new SqlMetaData("konto9_id", SqlDbType.BigInt));

            // The cast makes it explicit that the loop runs over the Poz items, not over the
            // SqlDataRecord view being produced.
            foreach (Poz c in (IEnumerable<Poz>)this) {
                // Konto goes to index 1 and the numbered ids fill indexes 2 to 11, so KontoN_id
                // lands at index N + 2; for example, Konto7_id is set at 9.
                ret.SetValue(0, c.Konto_id);
                ret.SetValue(1, c.Konto);
                ret.SetValue(2, c.Konto0_id);
                ret.SetValue(3, c.Konto1_id);
                ret.SetValue(4, c.Konto2_id);
                ret.SetValue(5, c.Konto3_id);
                ret.SetValue(6, c.Konto4_id);
                ret.SetValue(7, c.Konto5_id);
                ret.SetValue(8, c.Konto6_id);
                ret.SetValue(9, c.Konto7_id);
                ret.SetValue(10, c.Konto8_id);
                ret.SetValue(11, c.Konto9_id);
                yield return ret;
            }
        }

    }
    /// <summary>
    /// A list of Poz rows with fourteen fields: ids, codes, texts, smallint numbers, a decimal sent
    /// as money and two flags. Like DFinKonto, it is filled from a data reader or through Add and
    /// streamed out as SqlDataRecord rows.
    /// </summary>
    internal class dKasyFisPoz : BindingList<dKasyFisPoz.Poz>, IEnumerable<SqlDataRecord> {
        /// <summary>
        /// Unlike DFinKonto.Poz, this row has no field initializers.
        /// </summary>
        public class Poz : INotifyPropertyChanged {
            internal long _towar_id;
            public long Towar_id { get { return _towar_id; } set { _towar_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Towar_id")); } }
            internal string _kodplu;
            public string Kodplu { get { return _kodplu; } set { _kodplu = value; OnPropertyChanged(new PropertyChangedEventArgs("Kodplu")); } }
            internal string _nazwa;
            public string Nazwa { get { return _nazwa; } set { _nazwa = value; OnPropertyChanged(new PropertyChangedEventArgs("Nazwa")); } }
            internal short _dzial_nr;
            public short Dzial_nr { get { return _dzial_nr; } set { _dzial_nr = value; OnPropertyChanged(new PropertyChangedEventArgs("Dzial_nr")); } }
            internal short _jm_nr;
            public short Jm_nr { get { return _jm_nr; } set { _jm_nr = value; OnPropertyChanged(new PropertyChangedEventArgs("Jm_nr")); } }
            internal string _jm;
            public string Jm { get { return _jm; } set { _jm = value; OnPropertyChanged(new PropertyChangedEventArgs("Jm")); } }
            internal short _precyzja;
            public short Precyzja { get { return _precyzja; } set { _precyzja = value; OnPropertyChanged(new PropertyChangedEventArgs("Precyzja")); } }
            internal string _ean;
            public string Ean { get { return _ean; } set { _ean = value; OnPropertyChanged(new PropertyChangedEventArgs("Ean")); } }
            internal string _kod_df;
            public string Kod_df { get { return _kod_df; } set { _kod_df = value; OnPropertyChanged(new PropertyChangedEventArgs("Kod_df")); } }
            internal decimal _cena;
            public decimal Cena { get { return _cena; } set { _cena = value; OnPropertyChanged(new PropertyChangedEventArgs("Cena")); } }
            internal bool _czy_stala_cena;
            public bool Czy_stala_cena { get { return _czy_stala_cena; } set { _czy_stala_cena = value; OnPropertyChanged(new PropertyChangedEventArgs("Czy_stala_cena")); } }
            internal string _info;
            public string Info { get { return _info; } set { _info = value; OnPropertyChanged(new PropertyChangedEventArgs("Info")); } }
            internal bool _czy_opakowanie;
            public bool Czy_opakowanie { get { return _czy_opakowanie; } set { _czy_opakowanie = value; OnPropertyChanged(new PropertyChangedEventArgs("Czy_opakowanie")); } }
            internal string _opakowanie_kodplu;
            public string Opakowanie_kodplu { get { return _opakowanie_kodplu; } set { _opakowanie_kodplu = value; OnPropertyChanged(new PropertyChangedEventArgs("Opakowanie_kodplu")); } }

            /// <summary>
            /// Public, and leaves every string field null until it is set; Parse and the full
            /// constructor instead fill every field.
            /// </summary>
            public Poz() { }
            /// <summary>
            /// Sets every field from its arguments. Nazwa comes before kodplu here, while the
            /// record puts kodplu first, so positional callers must follow this signature.
            /// </summary>
            public Poz(long towar_id, string nazwa, string kodplu, short dzial_nr, short jm_nr, string jm, short precyzja, string ean, string kod_df, decimal cena, bool czy_stala_cena, bool czy_opakowanie, string opakowanie_kodplu, string info) {
                _towar_id = towar_id;
                _nazwa = nazwa;
                _kodplu = kodplu;
                _dzial_nr = dzial_nr;
                _jm_nr = jm_nr;
                _jm = jm;
                _precyzja = precyzja;
                _ean = ean;
                _kod_df = kod_df;
                _cena = cena;
                _czy_stala_cena = czy_stala_cena;
                _czy_opakowanie = czy_opakowanie;
                _opakowanie_kodplu = opakowanie_kodplu;
                _info = info;
            }
            private void OnPropertyChanged(PropertyChangedEventArgs e) {
                if (PropertyChanged != null) { PropertyChanged(this, e); }
            }
            public event PropertyChangedEventHandler PropertyChanged;
        }
        /// <summary>
        /// Wraps the full constructor with the same argument order and appends the row, raising
        /// ListChanged.
        /// </summary>
        public void Add(long towar_id, string nazwa, string kodplu, short dzial_nr, short jm_nr, string jm, short precyzja, string ean, string kod_df, decimal cena, bool czy_stala_cena, bool czy_opakowanie, string opakowanie_kodplu, string info) {
            base.Add(new Poz(towar_id, nazwa, kodplu, dzial_nr, jm_nr, jm, precyzja, ean, kod_df, cena, czy_stala_cena, czy_opakowanie, opakowanie_kodplu, info));
        }
        /// <summary>
        /// Uses the same two passes as DFinKonto.Poz.Parse. Ordinals are found by exact column name
        /// in the schema table, then each remaining row becomes a Poz, with defaults for absent or
        /// NULL columns.
        /// </summary>
        public static dKasyFisPoz Parse(IDataReader reader) {
            var RET = new dKasyFisPoz();

            var towar_id = -1;
            var nazwa = -1;
            var kodplu = -1;
            var dzial_nr = -1;
            var jm_nr = -1;
            var jm = -1;
            var precyzja = -1;
            var ean = -1;
            var kod_df = -1;
            var cena = -1;
            var czy_stala_cena = -1;
            var info = -1;
            var czy_opakowanie = -1;
            var opakowanie_kodplu = -1;

            // Only the fourteen listed names are recognised; any other column in the result set is
            // ignored.
            foreach (DataRow row in reader.GetSchemaTable().Rows) {
                var col = row[0].ToString();

                switch (col) {
                    case "towar_id": { towar_id = ((int)row[1]); break; }
                    case "nazwa": { nazwa = ((int)row[1]); break; }
                    case "kodplu": { kodplu = ((int)row[1]); break; }
                    case "dzial_nr": { dzial_nr = ((int)row[1]); break; }
                    case "jm_nr": { jm_nr = ((int)row[1]); break; }
                    case "jm": { jm = ((int)row[1]); break; }
                    case "precyzja": { precyzja = ((int)row[1]); break; }
                    case "ean": { ean = ((int)row[1]); break; }
                    case "kod_df": { kod_df = ((int)row[1]); break; }
                    case "cena": { cena = ((int)row[1]); break; }
                    case "czy_stala_cena": { czy_stala_cena = ((int)row[1]); break; }
                    case "czy_opakowanie": { czy_opakowanie = ((int)row[1]); break; }
                    case "opakowanie_kodplu": { opakowanie_kodplu = ((int)row[1]); break; }
                    case "info": { info = ((int)row[1]); break; }
                }
            }

            // Strings default to an empty string here, so rows from Parse never hold null strings,
            // unlike rows from the parameterless constructor.
            while (reader.Read()) {
                var pozit = new Poz();
                // Each cast is an unboxing conversion and needs the exact stored type: long for
                // towar_id, short (smallint) for dzial_nr, jm_nr and precyzja, decimal for cena
                // and bool for the two flags. A tinyint or int value in a short field throws
                // InvalidCastException.
                pozit._towar_id = towar_id >= 0 && !reader.IsDBNull(towar_id) ? ((long)reader[towar_id]) : 0;
                pozit._nazwa = nazwa >= 0 && !reader.IsDBNull(nazwa) ? ((string)reader[nazwa]) : "";
                pozit._kodplu = kodplu >= 0 && !reader.IsDBNull(kodplu) ? ((string)reader[kodplu]) : "";
                pozit._dzial_nr = dzial_nr >= 0 && !reader.IsDBNull(dzial_nr) ? ((short)reader[dzial_nr]) : (short)0;
                pozit._jm_nr = jm_nr >= 0 && !reader.IsDBNull(jm_nr) ? ((short)reader[jm_nr]) : (short)0;
                pozit._jm = jm >= 0 && !reader.IsDBNull(jm) ? ((string)reader[jm]) : "";
                pozit._precyzja = precyzja >= 0 && !reader.IsDBNull(precyzja) ? ((short)reader[precyzja]) : (short)0;
                pozit._ean = ean >= 0 && !reader.IsDBNull(ean) ? ((string)reader[ean]) : "";
                pozit._kod_df = kod_df >= 0 && !reader.IsDBNull(kod_df) ? ((string)reader[kod_df]) : "";
                // A missing or NULL cena becomes decimal zero, and missing or NULL flags below
                // become false.
                pozit._cena = cena >= 0 && !reader.IsDBNull(cena) ? ((decimal)reader[cena]) : decimal.Zero;
                pozit._czy_stala_cena = czy_stala_cena >= 0 && !reader.IsDBNull(czy_stala_cena) ? ((bool)reader[czy_stala_cena]) : false;
                pozit._czy_opakowanie = czy_opakowanie >= 0 && !reader.IsDBNull(czy_opakowanie) ? ((bool)reader[czy_opakowanie]) : false;
                pozit._opakowanie_kodplu = opakowanie_kodplu >= 0 && !reader.IsDBNull(opakowanie_kodplu) ? ((string)reader[opakowanie_kodplu]) : "";
                pozit._info = info >= 0 && !reader.IsDBNull(info) ? ((string)reader[info]) : "";

                RET.Add(pozit);
            }

            return RET;
        }

        /// <summary>
        /// Enumerates the list as SqlDataRecord rows, reusing one record exactly as DFinKonto does,
        /// so each record must be consumed before the next is requested. An empty list yields no
        /// records.
        /// </summary>
        IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator() {
            // Columns run towar_id, kodplu, nazwa and so on, and the SetValue indexes below follow
            // this order. Each entry also fixes how its value is declared: varchar with the given
            // length (20 for kodplu, 13 for ean, 1 for kod_df, 250 for info), money for cena, and
            // bit for the flags.
            var ret = new SqlDataRecord(
                new SqlMetaData("towar_id", SqlDbType.BigInt),
                new SqlMetaData("kodplu", SqlDbType.VarChar, 20),
                new SqlMetaData("nazwa", SqlDbType.VarChar, 100),
                new SqlMetaData("dzial_nr", SqlDbType.SmallInt),
                new SqlMetaData("jm_nr", SqlDbType.SmallInt),
                new SqlMetaData("jm", SqlDbType.VarChar, 10),
                new SqlMetaData("precyzja", SqlDbType.SmallInt),
                new SqlMetaData("ean", SqlDbType.VarChar, 13),
                new SqlMetaData("kod_df", SqlDbType.VarChar, 1),
                new SqlMetaData("cena", SqlDbType.Money),
                new SqlMetaData("czy_stala_cena", SqlDbType.Bit),
                new SqlMetaData("czy_opakowanie", SqlDbType.Bit),
                new SqlMetaData("opakowanie_kodplu", SqlDbType.VarChar, 20),
                new SqlMetaData("info", SqlDbType.VarChar, 250));

            // Each index matches the metadata position above; for example, Kodplu is set at 1 and
            // Nazwa at 2, the reverse of their order in the constructor.
            foreach (Poz c in (IEnumerable<Poz>)this) {
                ret.SetValue(0, c.Towar_id);
                ret.SetValue(1, c.Kodplu);
                ret.SetValue(2, c.Nazwa);
                ret.SetValue(3, c.Dzial_nr);
                ret.SetValue(4, c.Jm_nr);
                ret.SetValue(5, c.Jm);
                ret.SetValue(6, c.Precyzja);
                ret.SetValue(7, c.Ean);
                ret.SetValue(8, c.Kod_df);
                ret.SetValue(9, c.Cena);
                ret.SetValue(10, c.Czy_stala_cena);
                ret.SetValue(11, c.Czy_opakowanie);
                ret.SetValue(12, c.Opakowanie_kodplu);
                ret.SetValue(13, c.Info);
                yield return ret;
            }
        }
    }
    /// <summary>
    /// A two-column list of id pairs with no Parse method. Rows are built through the two-argument
    /// constructor, as Add does, and leave as SqlDataRecord rows.
    /// </summary>
    internal class dMtwKartaKls : BindingList<dMtwKartaKls.Poz>, IEnumerable<SqlDataRecord> {
        public class Poz : INotifyPropertyChanged {
            internal long _mtwkls_poz_id;
            public long Mtwkls_poz_id { get { return _mtwkls_poz_id; } set { _mtwkls_poz_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Mtwkls_poz_id")); } }
            internal long _mtwkls_id;
            public long Mtwkls_id { get { return _mtwkls_id; } set { _mtwkls_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Mtwkls_id")); } }

            private Poz() { }
            /// <summary>
            /// Takes mtwkls_id first and mtwkls_poz_id second, the same order as Add and as the
            /// record columns, even though the fields are assigned the other way round.
            /// </summary>
            public Poz(long mtwkls_id, long mtwkls_poz_id) {
                _mtwkls_poz_id = mtwkls_poz_id;
                _mtwkls_id = mtwkls_id;
            }

            private void OnPropertyChanged(PropertyChangedEventArgs e) {
                if (PropertyChanged != null) { PropertyChanged(this, e); }
            }
            public event PropertyChangedEventHandler PropertyChanged;
        }
        public void Add(long mtwkls_id, long mtwkls_poz_id) {
            base.Add(new Poz(mtwkls_id, mtwkls_poz_id));
        }

        /// <summary>
        /// Yields one reused record per row, with mtwkls_id at index 0 and mtwkls_poz_id at index
        /// 1. Each record must be read before advancing, and an empty list yields no records.
        /// </summary>
        IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator() {
            var ret = new SqlDataRecord(
                new SqlMetaData("mtwkls_id", SqlDbType.BigInt),
                new SqlMetaData("mtwkls_poz_id", SqlDbType.BigInt));

            foreach (Poz c in (IEnumerable<Poz>)this) {
                ret.SetValue(0, c.Mtwkls_id);
                ret.SetValue(1, c.Mtwkls_poz_id);
                yield return ret;
            }
        }

    }
}
