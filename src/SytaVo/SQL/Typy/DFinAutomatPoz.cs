/*
 * Converts accounting-automat entry rows between ADO.NET and in-memory objects. Poz.Parse maps
 * each result column to a field by its name, so column order in the query does not matter, and
 * builds one bindable Poz per row. The outer list holds those items for data binding. Its
 * GetEnumerator goes the other way and streams the items as SqlDataRecord rows, the shape ADO.NET
 * accepts for a table-valued parameter. Reading and writing share only the column names. The 15
 * SqlMetaData entries must stay in the same order as the SetValue calls that fill them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Xml.Serialization;
using Microsoft.SqlServer.Server;

namespace SytaVo.SQL.Typy
{
    /// <summary>
    /// Inherits BindingList so the items can be bound and edited, and also enumerates as
    /// SqlDataRecord. Its own GetEnumerator hides the inherited item enumerator, so a plain foreach
    /// over an instance yields records, not Poz items.
    /// </summary>
    class DFinAutomatPoz : BindingList<DFinAutomatPoz.Poz>, IEnumerable<SqlDataRecord>
    {
        #region deklaracje

        /// <summary>
        /// Gives the nested type a distinct XML type name, so it does not clash with the other
        /// nested class also called Poz (DFinAutomatZmn.Poz) when both go through XmlSerializer.
        /// </summary>
        [XmlType("DFinAutomatPoz.Poz")]
        public class Poz : INotifyPropertyChanged
        {
            long _automat_poz_id;
            /// <summary>
            /// Every setter stores the value and then raises PropertyChanged with the property's
            /// name, even when the value is unchanged. A name string that differs from its property
            /// would leave bound controls stale.
            /// </summary>
            public long Automat_poz_id { get { return _automat_poz_id; } set { _automat_poz_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Automat_poz_id")); } }
            #region Automat_poz_id

            #endregion Automat_poz_id
            #region Automat_id
            long _automat_id;
            public long Automat_id { get { return _automat_id; } set { _automat_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Automat_id")); } }
            #endregion Automat_id
            #region Konto_WN
            string _konto_wn = "";
            public string Konto_WN { get { return _konto_wn; } set { _konto_wn = value; OnPropertyChanged(new PropertyChangedEventArgs("Konto_WN")); } }
            #endregion Konto_WN
            #region Konto_wn_id
            long _konto_wn_id;
            public long Konto_wn_id { get { return _konto_wn_id; } set { _konto_wn_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Konto_wn_id")); } }
            #endregion Konto_wn_id
            #region Konto_MA
            string _konto_ma = "";
            public string Konto_MA { get { return _konto_ma; } set { _konto_ma = value; OnPropertyChanged(new PropertyChangedEventArgs("Konto_MA")); } }
            #endregion Konto_MA
            #region Konto_ma_id
            long _konto_ma_id;
            public long Konto_ma_id { get { return _konto_ma_id; } set { _konto_ma_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Konto_ma_id")); } }
            #endregion Konto_ma_id
            #region Opis
            string _opis = "";
            public string Opis { get { return _opis; } set { _opis = value; OnPropertyChanged(new PropertyChangedEventArgs("Opis")); } }
            #endregion Opis
            #region Wyrazenie
            string _wyrazenie = "";
            public string Wyrazenie { get { return _wyrazenie; } set { _wyrazenie = value; OnPropertyChanged(new PropertyChangedEventArgs("Wyrazenie")); } }
            #endregion Wyrazenie
            #region Wartosc
            decimal _wartosc;
            public decimal Wartosc { get { return _wartosc; } set { _wartosc = value; OnPropertyChanged(new PropertyChangedEventArgs("Wartosc")); } }
            #endregion Wartosc
            #region Zmienna
            string _zmienna = "";
            public string Zmienna { get { return _zmienna; } set { _zmienna = value; OnPropertyChanged(new PropertyChangedEventArgs("Zmienna")); } }
            #endregion Zmienna
            #region Czy_iteracja
            bool _czy_iteracja;
            public bool Czy_iteracja { get { return _czy_iteracja; } set { _czy_iteracja = value; OnPropertyChanged(new PropertyChangedEventArgs("Czy_iteracja")); } }
            #endregion Czy_iteracja
            #region Czy_dwustr
            bool _czy_dwustr;
            public bool Czy_dwustr { get { return _czy_dwustr; } set { _czy_dwustr = value; OnPropertyChanged(new PropertyChangedEventArgs("Czy_dwustr")); } }
            #endregion Czy_dwustr
            #region Czy_reszta
            bool _czy_reszta;
            public bool Czy_reszta { get { return _czy_reszta; } set { _czy_reszta = value; OnPropertyChanged(new PropertyChangedEventArgs("Czy_reszta")); } }
            #endregion Czy_reszta
            #region Blad
            bool _blad;
            public bool Blad { get { return _blad; } set { _blad = value; OnPropertyChanged(new PropertyChangedEventArgs("Blad")); } }
            #endregion Blad
            #region Blad_info
            /// <summary>
            /// Unlike the other string fields this one has no initializer, so a Poz created
            /// directly starts with null here, while Parse always sets "" at least.
            /// </summary>
            string _blad_info;
            public string Blad_info { get { return _blad_info; } set { _blad_info = value; OnPropertyChanged(new PropertyChangedEventArgs("Blad_info")); } }
            #endregion Blad_info
            /// <summary>
            /// Two passes over the reader. First it resolves each known column name to an ordinal
            /// from the schema table, then it reads every remaining row into a new Poz. The reader
            /// ends after its last row, is not closed, and NextResult is never called.
            /// </summary>
            public static List<Poz> Parse(IDataReader reader)
            {
                    List<Poz> ret = new List<Poz>();
                    // -1 marks a column absent from the result set. Every such field then keeps
                    // its default on every row: 0, "" or false.
                    int aautomat_poz_id = -1;
                    int aautomat_id = -1;
                    int akonto_wn = -1;
                    int akonto_wn_id = -1;
                    int akonto_ma = -1;
                    int akonto_ma_id = -1;
                    int aopis = -1;
                    int awyrazenie = -1;
                    int awartosc = -1;
                    int azmienna = -1;
                    int aczy_iteracja = -1;
                    int aczy_dwustr = -1;
                    int aczy_reszta = -1;
                    int ablad = -1;
                    int ablad_info = -1;

                // Each schema row describes one result column. Its first field is taken as the
                // column name and its second as the zero-based ordinal, cast to int.
                foreach (DataRow dataRowreader in reader.GetSchemaTable().Rows)
                    {
                        // Matching is exact and case-sensitive, so "Konto_WN" would fall to
                        // default and the field would stay empty. If two columns share a name, the
                        // later one's ordinal overwrites the earlier.
                        switch (dataRowreader[0].ToString())
                        {

                            case "automat_poz_id":
                                // For example, a query selecting automat_id, automat_poz_id gives
                                // automat_poz_id ordinal 1 here, and row reads use reader[1].
                                aautomat_poz_id = (int)dataRowreader[1];
                                break;
                    
                            case "automat_id":
                                aautomat_id = (int)dataRowreader[1];
                                break;
                    
                            case "konto_wn":
                                akonto_wn = (int)dataRowreader[1];
                                break;
                    
                            case "konto_wn_id":
                                akonto_wn_id = (int)dataRowreader[1];
                                break;
                    
                            case "konto_ma":
                                akonto_ma = (int)dataRowreader[1];
                                break;
                    
                            case "konto_ma_id":
                                akonto_ma_id = (int)dataRowreader[1];
                                break;
                    
                            case "opis":
                                aopis = (int)dataRowreader[1];
                                break;
                    
                            case "wyrazenie":
                                awyrazenie = (int)dataRowreader[1];
                                break;
                    
                            case "wartosc":
                                awartosc = (int)dataRowreader[1];
                                break;
                    
                            case "zmienna":
                                azmienna = (int)dataRowreader[1];
                                break;
                    
                            case "czy_iteracja":
                                aczy_iteracja = (int)dataRowreader[1];
                                break;
                    
                            case "czy_dwustr":
                                aczy_dwustr = (int)dataRowreader[1];
                                break;
                    
                            case "czy_reszta":
                                aczy_reszta = (int)dataRowreader[1];
                                break;
                    
                            case "blad":
                                ablad = (int)dataRowreader[1];
                                break;
                    
                            case "blad_info":
                                ablad_info = (int)dataRowreader[1];
                                break;
                    
                            // Columns the type does not know are ignored rather than rejected.
                            default:
                                break;
                        }
                    }
                

                // An empty result set yields an empty list, not null.
                while (reader.Read())
                    {
                        Poz poz = new Poz();
                        // Fields are written directly, so loading raises no PropertyChanged
                        // events. Unboxing needs the exact CLR type: a bigint column arrives as
                        // long, but an int column here would throw InvalidCastException.
                        poz._automat_poz_id = (aautomat_poz_id < 0) || (reader.IsDBNull(aautomat_poz_id)) ? (long)0 : (long)reader[aautomat_poz_id];
                        poz._automat_id = (aautomat_id < 0) || (reader.IsDBNull(aautomat_id)) ? (long)0 : (long)reader[aautomat_id];
                        poz._konto_wn = (akonto_wn < 0) || (reader.IsDBNull(akonto_wn)) ? "" : (string)reader[akonto_wn];
                        poz._konto_wn_id = (akonto_wn_id < 0) || (reader.IsDBNull(akonto_wn_id)) ? (long)0 : (long)reader[akonto_wn_id];
                        poz._konto_ma = (akonto_ma < 0) || (reader.IsDBNull(akonto_ma)) ? "" : (string)reader[akonto_ma];
                        poz._konto_ma_id = (akonto_ma_id < 0) || (reader.IsDBNull(akonto_ma_id)) ? (long)0 : (long)reader[akonto_ma_id];
                        poz._opis = (aopis < 0) || (reader.IsDBNull(aopis)) ? "" : (string)reader[aopis];
                        poz._wyrazenie = (awyrazenie < 0) || (reader.IsDBNull(awyrazenie)) ? "" : (string)reader[awyrazenie];
                        // SQL money and decimal columns arrive as decimal, so the unboxing cast
                        // matches them. A NULL or missing wartosc becomes 0, the same as a stored
                        // zero.
                        poz._wartosc = (awartosc < 0) || (reader.IsDBNull(awartosc)) ? 0 : (decimal)reader[awartosc];
                        poz._zmienna = (azmienna < 0) || (reader.IsDBNull(azmienna)) ? "" : (string)reader[azmienna];
                        // bit columns arrive as bool, and NULL collapses to false, the same as a
                        // stored 0.
                        poz._czy_iteracja = (aczy_iteracja < 0) || (reader.IsDBNull(aczy_iteracja)) ? false : (bool)reader[aczy_iteracja];
                        poz._czy_dwustr = (aczy_dwustr < 0) || (reader.IsDBNull(aczy_dwustr)) ? false : (bool)reader[aczy_dwustr];
                        poz._czy_reszta = (aczy_reszta < 0) || (reader.IsDBNull(aczy_reszta)) ? false : (bool)reader[aczy_reszta];
                        poz._blad = (ablad < 0) || (reader.IsDBNull(ablad)) ? false : (bool)reader[ablad];
                        poz._blad_info = (ablad_info < 0) || (reader.IsDBNull(ablad_info)) ? "" : (string)reader[ablad_info];
                        ret.Add(poz);
                    }

                    // Returns a plain List, not the BindingList type. Callers copy the items in
                    // themselves if they need records back.
                    return ret;
                
            }
                /// <summary>
                /// Reads the event delegate into nothing first, so a handler removed on another
                /// thread between the check and the call is not guarded against. On a single thread
                /// the null check skips the call when nothing is subscribed.
                /// </summary>
                private void OnPropertyChanged(PropertyChangedEventArgs e)
                {
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, e);
                    }
                }
                public event PropertyChangedEventHandler PropertyChanged;
            }
        #endregion deklaracje

        #region SQL
        /// <summary>
        /// Runs lazily: the metadata and record are built on the first MoveNext, and the items are
        /// read as enumeration advances. Changing the list mid-enumeration therefore makes the
        /// BindingList enumerator throw.
        /// </summary>
        public IEnumerator<SqlDataRecord> GetEnumerator()
        {
            // Column names, SQL types and lengths must match the table type on the server. Their
            // order is the order of the SetValue indexes below, so inserting a column here means
            // inserting a SetValue at the same position.
            var sqlDataRecord =
                new SqlDataRecord(
                    new SqlMetaData("automat_poz_id", SqlDbType.BigInt),
                    new SqlMetaData("automat_id", SqlDbType.BigInt),
                    new SqlMetaData("konto_wn", SqlDbType.VarChar, 150),
                    new SqlMetaData("konto_wn_id", SqlDbType.BigInt),
                    new SqlMetaData("konto_ma", SqlDbType.VarChar, 150),
                    new SqlMetaData("konto_ma_id", SqlDbType.BigInt),
                    new SqlMetaData("opis", SqlDbType.VarChar, 150),
                    new SqlMetaData("wyrazenie", SqlDbType.VarChar, 1000),
                    new SqlMetaData("wartosc", SqlDbType.Money),
                    new SqlMetaData("zmienna", SqlDbType.VarChar, 10),
                    new SqlMetaData("czy_iteracja", SqlDbType.Bit),
                    new SqlMetaData("czy_dwustr", SqlDbType.Bit),
                    new SqlMetaData("czy_reszta", SqlDbType.Bit),
                    new SqlMetaData("blad", SqlDbType.Bit),
                    new SqlMetaData("blad_info", SqlDbType.VarChar, 150)
                );

            Int32 x;

            // The cast selects the list's own item enumerator. Without it, foreach would resolve
            // to this method, whose elements are SqlDataRecord, not Poz.
            foreach (Poz poz in (IEnumerable<Poz>)this)
            {
                // Restarting the index at 0 for each item keeps SetValue positions aligned with
                // the metadata. After 15 calls x ends at 15 for every row.
                x = 0;
                sqlDataRecord.SetValue(x++, poz.Automat_poz_id);
                sqlDataRecord.SetValue(x++, poz.Automat_id);
                sqlDataRecord.SetValue(x++, poz.Konto_WN);
                sqlDataRecord.SetValue(x++, poz.Konto_wn_id);
                sqlDataRecord.SetValue(x++, poz.Konto_MA);
                sqlDataRecord.SetValue(x++, poz.Konto_ma_id);
                sqlDataRecord.SetValue(x++, poz.Opis);
                sqlDataRecord.SetValue(x++, poz.Wyrazenie);
                sqlDataRecord.SetValue(x++, poz.Wartosc);
                sqlDataRecord.SetValue(x++, poz.Zmienna);
                sqlDataRecord.SetValue(x++, poz.Czy_iteracja);
                sqlDataRecord.SetValue(x++, poz.Czy_dwustr);
                sqlDataRecord.SetValue(x++, poz.Czy_reszta);
                sqlDataRecord.SetValue(x++, poz.Blad);
                sqlDataRecord.SetValue(x++, poz.Blad_info);

                // The same SqlDataRecord instance is filled and yielded for every item. A consumer
                // must read each record before advancing, because keeping references leaves them
                // all showing the last item's values.
                yield return sqlDataRecord;
            }
        }
        #endregion SQL
    }
}
