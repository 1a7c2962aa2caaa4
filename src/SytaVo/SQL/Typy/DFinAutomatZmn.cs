/*
 * Carries the variable definitions of an accounting automat between query results and a
 * table-valued parameter. Poz.Parse finds columns by name in the reader's schema and fills a list
 * of bindable Poz objects, one per row. Each Poz holds ten numbered account id slots alongside its
 * flags and ids. The outer BindingList keeps the items editable, and its GetEnumerator turns them
 * back into SqlDataRecord rows using a fixed 19-column layout. Parse reads columns by name while
 * the record layout depends on position. That is why the two can list the columns in different
 * orders.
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
    /// A BindingList of Poz that also enumerates as SqlDataRecord. The record-producing
    /// GetEnumerator hides the inherited one, so foreach directly on an instance sees records, and
    /// code wanting items must cast to IEnumerable&lt;Poz&gt;.
    /// </summary>
    class DFinAutomatZmn : BindingList<DFinAutomatZmn.Poz>, IEnumerable<SqlDataRecord>
    {
        #region deklaracje

        /// <summary>
        /// A unique XML type name keeps this Poz apart from DFinAutomatPoz.Poz, since both nested
        /// classes share the simple name Poz.
        /// </summary>
        [XmlType("DFinAutomatZmn.Poz")]
        public class Poz : INotifyPropertyChanged
        {
            long _automat_zmn_id;
            /// <summary>
            /// Each setter assigns and then raises PropertyChanged unconditionally, naming the
            /// property by string. Renaming a property without its string breaks binding updates
            /// silently.
            /// </summary>
            public long Automat_zmn_id { get { return _automat_zmn_id; } set { _automat_zmn_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Automat_zmn_id")); } }
            #region Automat_zmn_id

            #endregion Automat_zmn_id
            #region Automat_id
            long _automat_id;
            public long Automat_id { get { return _automat_id; } set { _automat_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Automat_id")); } }
            #endregion Automat_id
            #region Zmienna
            string _zmienna = "";
            public string Zmienna { get { return _zmienna; } set { _zmienna = value; OnPropertyChanged(new PropertyChangedEventArgs("Zmienna")); } }
            #endregion Zmienna
            #region Strona
            bool _strona;
            /// <summary>
            /// Stored as a bool and sent as bit. Parse turns a NULL or missing strona column into
            /// false, the same as a stored 0.
            /// </summary>
            public bool Strona { get { return _strona; } set { _strona = value; OnPropertyChanged(new PropertyChangedEventArgs("Strona")); } }
            #endregion Strona
            #region Funkcja_id
            long _funkcja_id;
            public long Funkcja_id { get { return _funkcja_id; } set { _funkcja_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Funkcja_id")); } }
            #endregion Funkcja_id
            #region Konto
            string _konto = "";
            public string Konto { get { return _konto; } set { _konto = value; OnPropertyChanged(new PropertyChangedEventArgs("Konto")); } }
            #endregion Konto
            #region Czy_add_bo
            bool _czy_add_bo;
            public bool Czy_add_bo { get { return _czy_add_bo; } set { _czy_add_bo = value; OnPropertyChanged(new PropertyChangedEventArgs("Czy_add_bo")); } }
            #endregion Czy_add_bo
            #region Czy_robocze
            bool _czy_robocze;
            public bool Czy_robocze { get { return _czy_robocze; } set { _czy_robocze = value; OnPropertyChanged(new PropertyChangedEventArgs("Czy_robocze")); } }
            #endregion Czy_robocze
            #region Czy_iteracja
            bool _czy_iteracja;
            public bool Czy_iteracja { get { return _czy_iteracja; } set { _czy_iteracja = value; OnPropertyChanged(new PropertyChangedEventArgs("Czy_iteracja")); } }
            #endregion Czy_iteracja
            #region Konto0_id
            long _konto0_id;
            /// <summary>
            /// Konto0_id through Konto9_id are ten independent slots. Each is filled from its own
            /// column, konto0_id to konto9_id, and each defaults to 0 when that column is missing
            /// or NULL.
            /// </summary>
            public long Konto0_id { get { return _konto0_id; } set { _konto0_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Konto0_id")); } }
            #endregion Konto0_id
            #region Konto1_id
            long _konto1_id;
            public long Konto1_id { get { return _konto1_id; } set { _konto1_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Konto1_id")); } }
            #endregion Konto1_id
            #region Konto2_id
            long _konto2_id;
            public long Konto2_id { get { return _konto2_id; } set { _konto2_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Konto2_id")); } }
            #endregion Konto2_id
            #region Konto3_id
            long _konto3_id;
            public long Konto3_id { get { return _konto3_id; } set { _konto3_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Konto3_id")); } }
            #endregion Konto3_id
            #region Konto4_id
            long _konto4_id;
            public long Konto4_id { get { return _konto4_id; } set { _konto4_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Konto4_id")); } }
            #endregion Konto4_id
            #region Konto5_id
            long _konto5_id;
            public long Konto5_id { get { return _konto5_id; } set { _konto5_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Konto5_id")); } }
            #endregion Konto5_id
            #region Konto6_id
            long _konto6_id;
            public long Konto6_id { get { return _konto6_id; } set { _konto6_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Konto6_id")); } }
            #endregion Konto6_id
            #region Konto7_id
            long _konto7_id;
            public long Konto7_id { get { return _konto7_id; } set { _konto7_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Konto7_id")); } }
            #endregion Konto7_id
            #region Konto8_id
            long _konto8_id;
            public long Konto8_id { get { return _konto8_id; } set { _konto8_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Konto8_id")); } }
            #endregion Konto8_id
            #region Konto9_id
            long _konto9_id;
            public long Konto9_id { get { return _konto9_id; } set { _konto9_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Konto9_id")); } }
            #endregion Konto9_id
            /// <summary>
            /// First resolves names to ordinals from the reader's schema table, then reads all rows
            /// into new Poz objects. It consumes the reader to its end without closing it or moving
            /// to another result set.
            /// </summary>
            public static List<Poz> Parse(IDataReader reader)
            {
                    List<Poz> ret = new List<Poz>();
                    // Every ordinal starts at -1, meaning not found. A query that omits, say, the
                    // konto5_id column leaves Konto5_id at 0 in every returned Poz.
                    int aautomat_zmn_id = -1;
                    int aautomat_id = -1;
                    int astrona = -1;
                    int afunkcja_id = -1;
                    int azmienna = -1;
                    int aczy_add_bo = -1;
                    int aczy_iteracja = -1;
                    int aczy_robocze = -1;
                    int akonto = -1;
                    int akonto0_id = -1;
                    int akonto1_id = -1;
                    int akonto2_id = -1;
                    int akonto3_id = -1;
                    int akonto4_id = -1;
                    int akonto5_id = -1;
                    int akonto6_id = -1;
                    int akonto7_id = -1;
                    int akonto8_id = -1;
                    int akonto9_id = -1;

                // Each schema row stands for one result column. Its first field is used as the
                // name and its second, cast to int, as the ordinal.
                foreach (DataRow dataRowreader in reader.GetSchemaTable().Rows)
                    {
                        // Exact, case-sensitive name comparison. With a repeated column name the
                        // last occurrence's ordinal wins.
                        switch (dataRowreader[0].ToString())
                        {

                            case "automat_zmn_id":
                                aautomat_zmn_id = (int)dataRowreader[1];
                                break;
                    
                            case "automat_id":
                                aautomat_id = (int)dataRowreader[1];
                                break;
                    
                            case "strona":
                                astrona = (int)dataRowreader[1];
                                break;
                    
                            case "funkcja_id":
                                afunkcja_id = (int)dataRowreader[1];
                                break;
                    
                            case "zmienna":
                                azmienna = (int)dataRowreader[1];
                                break;
                    
                            case "czy_add_bo":
                                aczy_add_bo = (int)dataRowreader[1];
                                break;
                    
                            case "czy_iteracja":
                                aczy_iteracja = (int)dataRowreader[1];
                                break;
                    
                            case "czy_robocze":
                                aczy_robocze = (int)dataRowreader[1];
                                break;
                    
                            case "konto":
                                akonto = (int)dataRowreader[1];
                                break;
                    
                            // For example, SELECT automat_zmn_id, automat_id, konto0_id puts
                            // konto0_id at ordinal 2. Every row then reads reader[2], and the
                            // other nine slots stay 0.
                            case "konto0_id":
                                akonto0_id = (int)dataRowreader[1];
                                break;
                    
                            case "konto1_id":
                                akonto1_id = (int)dataRowreader[1];
                                break;
                    
                            case "konto2_id":
                                akonto2_id = (int)dataRowreader[1];
                                break;
                    
                            case "konto3_id":
                                akonto3_id = (int)dataRowreader[1];
                                break;
                    
                            case "konto4_id":
                                akonto4_id = (int)dataRowreader[1];
                                break;
                    
                            case "konto5_id":
                                akonto5_id = (int)dataRowreader[1];
                                break;
                    
                            case "konto6_id":
                                akonto6_id = (int)dataRowreader[1];
                                break;
                    
                            case "konto7_id":
                                akonto7_id = (int)dataRowreader[1];
                                break;
                    
                            case "konto8_id":
                                akonto8_id = (int)dataRowreader[1];
                                break;
                    
                            case "konto9_id":
                                akonto9_id = (int)dataRowreader[1];
                                break;
                    
                            // Unrecognised columns are skipped without error.
                            default:
                                break;
                        }
                    }
                

                // With no rows the returned list is empty, never null.
                while (reader.Read())
                    {
                        Poz poz = new Poz();
                        // Assigning the backing fields avoids PropertyChanged during loading. Each
                        // unboxing cast needs the column's exact CLR type: long for bigint, bool
                        // for bit and string for varchar. An int column cast to long here throws
                        // InvalidCastException.
                        poz._automat_zmn_id = (aautomat_zmn_id < 0) || (reader.IsDBNull(aautomat_zmn_id)) ? (long)0 : (long)reader[aautomat_zmn_id];
                        poz._automat_id = (aautomat_id < 0) || (reader.IsDBNull(aautomat_id)) ? (long)0 : (long)reader[aautomat_id];
                        // Reading order here differs from both the switch order and the record
                        // layout. That is harmless because each read uses the ordinal found by
                        // name.
                        poz._strona = (astrona < 0) || (reader.IsDBNull(astrona)) ? false : (bool)reader[astrona];
                        poz._funkcja_id = (afunkcja_id < 0) || (reader.IsDBNull(afunkcja_id)) ? (long)0 : (long)reader[afunkcja_id];
                        poz._zmienna = (azmienna < 0) || (reader.IsDBNull(azmienna)) ? "" : (string)reader[azmienna];
                        poz._czy_add_bo = (aczy_add_bo < 0) || (reader.IsDBNull(aczy_add_bo)) ? false : (bool)reader[aczy_add_bo];
                        poz._czy_iteracja = (aczy_iteracja < 0) || (reader.IsDBNull(aczy_iteracja)) ? false : (bool)reader[aczy_iteracja];
                        poz._czy_robocze = (aczy_robocze < 0) || (reader.IsDBNull(aczy_robocze)) ? false : (bool)reader[aczy_robocze];
                        // A NULL konto becomes "", so an empty string and NULL cannot be told
                        // apart afterwards.
                        poz._konto = (akonto < 0) || (reader.IsDBNull(akonto)) ? "" : (string)reader[akonto];
                        poz._konto0_id = (akonto0_id < 0) || (reader.IsDBNull(akonto0_id)) ? (long)0 : (long)reader[akonto0_id];
                        poz._konto1_id = (akonto1_id < 0) || (reader.IsDBNull(akonto1_id)) ? (long)0 : (long)reader[akonto1_id];
                        poz._konto2_id = (akonto2_id < 0) || (reader.IsDBNull(akonto2_id)) ? (long)0 : (long)reader[akonto2_id];
                        poz._konto3_id = (akonto3_id < 0) || (reader.IsDBNull(akonto3_id)) ? (long)0 : (long)reader[akonto3_id];
                        poz._konto4_id = (akonto4_id < 0) || (reader.IsDBNull(akonto4_id)) ? (long)0 : (long)reader[akonto4_id];
                        poz._konto5_id = (akonto5_id < 0) || (reader.IsDBNull(akonto5_id)) ? (long)0 : (long)reader[akonto5_id];
                        poz._konto6_id = (akonto6_id < 0) || (reader.IsDBNull(akonto6_id)) ? (long)0 : (long)reader[akonto6_id];
                        poz._konto7_id = (akonto7_id < 0) || (reader.IsDBNull(akonto7_id)) ? (long)0 : (long)reader[akonto7_id];
                        poz._konto8_id = (akonto8_id < 0) || (reader.IsDBNull(akonto8_id)) ? (long)0 : (long)reader[akonto8_id];
                        poz._konto9_id = (akonto9_id < 0) || (reader.IsDBNull(akonto9_id)) ? (long)0 : (long)reader[akonto9_id];
                        ret.Add(poz);
                    }

                    // The result is a List, not a DFinAutomatZmn. Callers add the items to a list
                    // instance themselves before sending them back as records.
                    return ret;
                
            }
                /// <summary>
                /// Invokes subscribers only when at least one is attached. A direct new Poz() has
                /// none until something binds to it.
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
        /// An iterator: nothing runs until the first MoveNext, and items are read as enumeration
        /// proceeds. Adding or removing items before it finishes makes the BindingList enumerator
        /// throw.
        /// </summary>
        public IEnumerator<SqlDataRecord> GetEnumerator()
        {
            // The order here, with zmienna third and strona fourth, is the positional contract
            // with the server table type. It must match the SetValue sequence below one for one,
            // and the names and sizes must match the table type's definition.
            var sqlDataRecord =
                new SqlDataRecord(
                    new SqlMetaData("automat_zmn_id", SqlDbType.BigInt),
                    new SqlMetaData("automat_id", SqlDbType.BigInt),
                    new SqlMetaData("zmienna", SqlDbType.VarChar, 10),
                    new SqlMetaData("strona", SqlDbType.Bit),
                    new SqlMetaData("funkcja_id", SqlDbType.BigInt),
                    new SqlMetaData("czy_add_bo", SqlDbType.Bit),
                    new SqlMetaData("czy_robocze", SqlDbType.Bit),
                    new SqlMetaData("czy_iteracja", SqlDbType.Bit),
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
                    new SqlMetaData("konto9_id", SqlDbType.BigInt)
                );

            // The index counter shared by the SetValue calls below.
            Int32 x;

            // Casting to IEnumerable<Poz> reaches the inherited item enumerator. Writing foreach
            // over this would bind to the record enumerator instead.
            foreach (Poz poz in (IEnumerable<Poz>)this)
            {
                // Reset per item so the 19 SetValue calls always fill positions 0 to 18 in
                // metadata order.
                x = 0;
                sqlDataRecord.SetValue(x++, poz.Automat_zmn_id);
                sqlDataRecord.SetValue(x++, poz.Automat_id);
                // Zmienna goes to position 2, declared VarChar(10), while strona follows at 3.
                // Moving either call without moving its metadata entry would swap the values
                // between columns.
                sqlDataRecord.SetValue(x++, poz.Zmienna);
                sqlDataRecord.SetValue(x++, poz.Strona);
                sqlDataRecord.SetValue(x++, poz.Funkcja_id);
                sqlDataRecord.SetValue(x++, poz.Czy_add_bo);
                sqlDataRecord.SetValue(x++, poz.Czy_robocze);
                sqlDataRecord.SetValue(x++, poz.Czy_iteracja);
                sqlDataRecord.SetValue(x++, poz.Konto);
                sqlDataRecord.SetValue(x++, poz.Konto0_id);
                sqlDataRecord.SetValue(x++, poz.Konto1_id);
                sqlDataRecord.SetValue(x++, poz.Konto2_id);
                sqlDataRecord.SetValue(x++, poz.Konto3_id);
                sqlDataRecord.SetValue(x++, poz.Konto4_id);
                sqlDataRecord.SetValue(x++, poz.Konto5_id);
                sqlDataRecord.SetValue(x++, poz.Konto6_id);
                sqlDataRecord.SetValue(x++, poz.Konto7_id);
                sqlDataRecord.SetValue(x++, poz.Konto8_id);
                // The last slot, Konto9_id, lands at position 18, which is the final metadata
                // entry. An added column therefore needs a metadata entry and a SetValue in the
                // same position.
                sqlDataRecord.SetValue(x++, poz.Konto9_id);

                // One SqlDataRecord instance is refilled and yielded for every item. A consumer
                // that stores records instead of reading them at once ends up with copies of the
                // last item.
                yield return sqlDataRecord;
            }
        }
        #endregion SQL
    }
}
