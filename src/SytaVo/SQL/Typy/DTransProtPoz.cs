/*
 * Keeps protocol line items in a bindable list and turns them into rows for SQL Server. Each Poz
 * holds eleven values and raises PropertyChanged from every setter, so bound views refresh.
 * Poz.Parse reads Poz objects from any IDataReader by finding columns by name, and returns a plain
 * List<Poz> without filling the binding list itself. Enumerating the list as
 * IEnumerable<SqlDataRecord> copies each item into one shared eleven-column SqlDataRecord, the
 * shape SqlClient accepts for a structured (table-valued) parameter.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Microsoft.SqlServer.Server;

namespace SytaVo.SQL.Typy
{
    /// <summary>
    /// The class has two enumerations: foreach on a DTransProtPoz variable uses the BindingList
    /// enumerator and yields Poz items, while a cast to IEnumerable&lt;SqlDataRecord&gt; yields
    /// records.
    /// </summary>
    internal class DTransProtPoz : System.ComponentModel.BindingList<DTransProtPoz.Poz>, IEnumerable<SqlDataRecord>
    {
        #region IEnumerable<SqlDataRecord> Members

        /// <summary>
        /// Because this is an explicit interface implementation, it runs only through an
        /// IEnumerable&lt;SqlDataRecord&gt; reference. An empty list yields no records.
        /// </summary>
        IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator ()
        {
            // The metadata order is the column contract. The SetValue indexes below must follow it
            // exactly, so adding or moving a column means changing both places in step.
            SqlDataRecord ret = new SqlDataRecord(
                    new SqlMetaData("protocol_poz_id", SqlDbType.BigInt),
                new SqlMetaData("protocol_id", SqlDbType.BigInt),
                                new SqlMetaData("obiekt_id", SqlDbType.BigInt),
                        new SqlMetaData("mtw_rodzaj_id", SqlDbType.BigInt),
                        new SqlMetaData("mtw_karta_id", SqlDbType.BigInt),
                        new SqlMetaData("mtw_symbol", SqlDbType.VarChar, 30),
                        new SqlMetaData("mtw_klucz", SqlDbType.VarChar, 20),
                        new SqlMetaData("mtw_nazwa", SqlDbType.VarChar, 150),
                            new SqlMetaData("ilosc", SqlDbType.SmallInt),
                    new SqlMetaData("cena", SqlDbType.Money),
                            new SqlMetaData("wartosc", SqlDbType.Money)
                                    );
            int i = 0;
            foreach (Poz item in this)
            {
                // The index is reset to -1 before each item, so the pre-increments write ordinals
                // 0 through 10. The first value lands in protocol_poz_id and the eleventh in
                // wartosc.
                i = -1;
                ret.SetValue(++i, item.Protocol_poz_id);
                        ret.SetValue(++i, item.Protocol_id);
                        ret.SetValue(++i, item.Obiekt_id);
                        ret.SetValue(++i, item.MtwRodzaj_id);
                        ret.SetValue(++i, item.MtwKarta_id);
                        ret.SetValue(++i, item.MtwSymbol);
                        ret.SetValue(++i, item.MtwKlucz);
                        ret.SetValue(++i, item.MtwNazwa);
                        ret.SetValue(++i, item.Ilosc);
                        ret.SetValue(++i, item.Cena);
                        ret.SetValue(++i, item.Wartosc);
                        // The same SqlDataRecord instance is yielded every time, with its values
                        // overwritten. A consumer must read each record before moving on, because
                        // holding on to earlier ones would show only the latest item's values.
                        yield return ret;
            }
            }

        #endregion

        /// <summary>
        /// A single protocol line. Setters notify listeners, while Parse fills the fields directly.
        /// </summary>
        public class Poz : System.ComponentModel.INotifyPropertyChanged
        {
            /// <summary>
            /// The backing fields are internal so that Parse can set them without raising a
            /// PropertyChanged event for each value.
            /// </summary>
            internal long _protocol_poz_id;
            internal long _protocol_id;
            internal long _obiekt_id;
            internal long _mtwRodzaj_id;
            internal long _mtwKarta_id;
            /// <summary>
            /// The string fields start as "" rather than null, and Parse also writes "" for missing
            /// or NULL columns. They stay non-null unless a caller assigns null.
            /// </summary>
            internal string _mtwSymbol = "";
            internal string _mtwKlucz = "";
            internal string _mtwNazwa = "";
            /// <summary>
            /// A short, which matches the SmallInt column in the record metadata.
            /// </summary>
            internal short _ilosc;
            internal decimal _cena;
            internal decimal _wartosc;

            /// <summary>
            /// Each setter raises PropertyChanged on every assignment, even when the new value
            /// equals the old one.
            /// </summary>
            public long Protocol_poz_id { get { return _protocol_poz_id; } set { _protocol_poz_id = value; OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Protocol_poz_id")); } }
            public long Protocol_id { get { return _protocol_id; } set { _protocol_id = value; OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Protocol_id")); } }
            public long Obiekt_id { get { return _obiekt_id; } set { _obiekt_id = value; OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Obiekt_id")); } }
            public long MtwRodzaj_id { get { return _mtwRodzaj_id; } set { _mtwRodzaj_id = value; OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("MtwRodzaj_id")); } }
            public long MtwKarta_id { get { return _mtwKarta_id; } set { _mtwKarta_id = value; OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("MtwKarta_id")); } }
            public string MtwSymbol { get { return _mtwSymbol; } set { _mtwSymbol = value; OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("MtwSymbol")); } }
            public string MtwKlucz { get { return _mtwKlucz; } set { _mtwKlucz = value; OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("MtwKlucz")); } }
            public string MtwNazwa { get { return _mtwNazwa; } set { _mtwNazwa = value; OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("MtwNazwa")); } }
            public short Ilosc { get { return _ilosc; } set { _ilosc = value; OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Ilosc")); } }
            public decimal Cena { get { return _cena; } set { _cena = value; OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Cena")); } }
            public decimal Wartosc { get { return _wartosc; } set { _wartosc = value; OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Wartosc")); } }

            /// <summary>
            /// The method first maps column names to ordinals, then reads every row. A column the
            /// reader lacks, or a NULL value, becomes 0 or "". The reader is read to its end but
            /// not closed here.
            /// </summary>
            public static List<Poz> Parse(IDataReader reader)
            {
                List<Poz> ret = new List<Poz>();

                int ordProtocol_poz_id = -1;
                int ordProtocol_id = -1;
                int ordObiekt_id = -1;
                int ordMtwRodzaj_id = -1;
                int ordMtwKarta_id = -1;
                int ordMtwSymbol = -1;
                int ordMtwKlucz = -1;
                int ordMtwNazwa = -1;
                int ordIlosc = -1;
                int ordCena = -1;
                int ordWartosc = -1;

                // In the schema table, item 0 of each row is the column name and item 1 is its
                // ordinal. If a name appears twice, the later ordinal overwrites the earlier one.
                foreach (DataRow f in reader.GetSchemaTable().Rows)
            {
                    // Matching uses exact, case-sensitive names. A column with any other name is
                    // ignored and leaves its ordinal at -1.
                    switch (f[0].ToString())
                    {
                        case "protocol_poz_id":
                            ordProtocol_poz_id = (int)f[1];
                            break;
                        case "protocol_id":
                            ordProtocol_id = (int)f[1];
                            break;
                        case "obiekt_id":
                            ordObiekt_id = (int)f[1];
                            break;
                        case "mtw_rodzaj_id":
                            ordMtwRodzaj_id = (int)f[1];
                            break;
                        case "mtw_karta_id":
                            ordMtwKarta_id = (int)f[1];
                            break;
                        case "mtw_symbol":
                            ordMtwSymbol = (int)f[1];
                            break;
                        case "mtw_klucz":
                            ordMtwKlucz = (int)f[1];
                            break;
                        case "mtw_nazwa":
                            ordMtwNazwa = (int)f[1];
                            break;
                        case "ilosc":
                            ordIlosc = (int)f[1];
                            break;
                        case "cena":
                            ordCena = (int)f[1];
                            break;
                        case "wartosc":
                            ordWartosc = (int)f[1];
                            break;
                    }
            }

                while (reader.Read())
            {
                    Poz data = new Poz();
                    // The conversion is an unboxing cast, so the column must already hold a long
                    // (bigint). An int column here would throw InvalidCastException instead of
                    // widening.
                    data._protocol_poz_id = ordProtocol_poz_id >= 0 && !reader.IsDBNull(ordProtocol_poz_id) ? (long)reader[ordProtocol_poz_id] : 0;
                    data._protocol_id = ordProtocol_id >= 0 && !reader.IsDBNull(ordProtocol_id) ? (long)reader[ordProtocol_id] : 0;
                    data._obiekt_id = ordObiekt_id >= 0 && !reader.IsDBNull(ordObiekt_id) ? (long)reader[ordObiekt_id] : 0;
                    data._mtwRodzaj_id = ordMtwRodzaj_id >= 0 && !reader.IsDBNull(ordMtwRodzaj_id) ? (long)reader[ordMtwRodzaj_id] : 0;
                    data._mtwKarta_id = ordMtwKarta_id >= 0 && !reader.IsDBNull(ordMtwKarta_id) ? (long)reader[ordMtwKarta_id] : 0;
                    data._mtwSymbol = ordMtwSymbol >= 0 && !reader.IsDBNull(ordMtwSymbol) ? (string)reader[ordMtwSymbol] : "";
                    data._mtwKlucz = ordMtwKlucz >= 0 && !reader.IsDBNull(ordMtwKlucz) ? (string)reader[ordMtwKlucz] : "";
                    data._mtwNazwa = ordMtwNazwa >= 0 && !reader.IsDBNull(ordMtwNazwa) ? (string)reader[ordMtwNazwa] : "";
                    // The (short)0 is needed so both branches of the conditional have type short.
                    // The column must hold a SmallInt value.
                    data._ilosc = ordIlosc >= 0 && !reader.IsDBNull(ordIlosc) ? (short)reader[ordIlosc] : (short)0;
                    // cena and wartosc must arrive as decimal, which is what SqlClient returns for
                    // money.
                    data._cena = ordCena >= 0 && !reader.IsDBNull(ordCena) ? (decimal)reader[ordCena] : 0;
                    data._wartosc = ordWartosc >= 0 && !reader.IsDBNull(ordWartosc) ? (decimal)reader[ordWartosc] : 0;
                    ret.Add(data);
                }

                return ret;
            }

            /// <summary>
            /// The event is raised only when there are subscribers. Poz objects fresh from Parse
            /// have none.
            /// </summary>
            private void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, e);
            }

            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        }
    }
}
