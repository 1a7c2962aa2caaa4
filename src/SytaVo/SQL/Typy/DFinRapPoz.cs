/*
 * Holds rows of nine values as a bindable list and streams them to SQL Server as SqlDataRecord
 * rows: two ids, one of them a parent id, a name, two money amounts and four small integers. Parse
 * reads such rows back from a data reader by column name. Poz carries one row, raises
 * PropertyChanged from every setter and has a fixed XML type name for XmlSerializer. GetEnumerator
 * here is public rather than explicit, so it hides the base enumerator of Poz, and a plain foreach
 * over an instance yields SqlDataRecord. Code that wants the Poz items has to go through
 * IEnumerable<Poz>, as the enumerator itself does.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Microsoft.SqlServer.Server;
namespace SytaVo.SQL.Typy {
    internal class DFinRapPoz : BindingList<DFinRapPoz.Poz>, IEnumerable<SqlDataRecord>, IEnumerable {
        /// <summary>
        /// Public and parameterless, this hides Collection&lt;T&gt;.GetEnumerator and also
        /// implements IEnumerable&lt;SqlDataRecord&gt;. The single record is refilled for every
        /// row, so each row's values must be consumed before MoveNext is called again. An empty
        /// list yields nothing.
        /// </summary>
        public IEnumerator<SqlDataRecord> GetEnumerator() {
            SqlDataRecord ret = new SqlDataRecord(new SqlMetaData[] {
                new SqlMetaData("finrap_poz_id", SqlDbType.BigInt),
                new SqlMetaData("finrap_poz_id_nad", SqlDbType.BigInt),
                new SqlMetaData("nazwa", SqlDbType.VarChar, 150),
                new SqlMetaData("czy_znak", SqlDbType.SmallInt),
                new SqlMetaData("wartosc_bo", SqlDbType.Money),
                new SqlMetaData("wartosc", SqlDbType.Money),
                new SqlMetaData("grupa_id", SqlDbType.SmallInt),
                new SqlMetaData("poziom", SqlDbType.SmallInt),
                new SqlMetaData("sort", SqlDbType.SmallInt)
            });

            int i = 0;
            // The cast is required: foreach over this alone would bind to this same method and
            // enumerate records instead of Poz items, calling itself again on every pass.
            foreach (var item in (IEnumerable<Poz>)this) {
                // i restarts for each item, so the nine SetValue calls fill ordinals 0 to 8 in the
                // order of the metadata array; adding a column means changing both in step.
                i = 0;
                ret.SetValue(i++, item.Finrap_poz_id);
                ret.SetValue(i++, item.Finrap_poz_id_nad);
                ret.SetValue(i++, item.Nazwa);
                ret.SetValue(i++, item.Czy_znak);
                ret.SetValue(i++, item.Wartosc_bo);
                ret.SetValue(i++, item.Wartosc);
                ret.SetValue(i++, item.Grupa_id);
                ret.SetValue(i++, item.Poziom);
                ret.SetValue(i++, item.Sort);
                yield return ret;
            }
        }

        #region klasa
        /// <summary>
        /// Sets the XML type name that XmlSerializer uses for this class to DFinRapPoz.Poz.
        /// </summary>
        [XmlType("DFinRapPoz.Poz")]
        public class Poz : INotifyPropertyChanged{
            /// <summary>
            /// Raises the event only when a handler is attached; every setter builds the event args
            /// with its own property name as a literal.
            /// </summary>
            void OnPropertyChanged(PropertyChangedEventArgs e) {
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, e);
            }
            private long _finrap_poz_id;
            public long Finrap_poz_id {
                set {
                    this._finrap_poz_id = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Finrap_poz_id"));
                }
                get {
                    return this._finrap_poz_id;
                }
            }


            private long _finrap_poz_id_nad;
            public long Finrap_poz_id_nad {
                set {
                    this._finrap_poz_id_nad = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Finrap_poz_id_nad"));
                }
                get {
                    return this._finrap_poz_id_nad;
                }
            }

            /// <summary>
            /// _nazwa starts as an empty string, so a Poz built in code sends an empty name, not
            /// null, until Nazwa is set.
            /// </summary>
            private string _nazwa = "";

            public string Nazwa {
                set {
                    this._nazwa = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Nazwa"));
                }
                get {
                    return this._nazwa;
                }
            }

            /// <summary>
            /// Int16 matches the SmallInt columns czy_znak, grupa_id, poziom and sort in the
            /// metadata, and Parse unboxes those columns as Int16.
            /// </summary>
            private Int16 _czy_znak;

            public Int16 Czy_znak {
                set {
                    this._czy_znak = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Czy_znak"));
                }
                get {
                    return this._czy_znak;
                }
            }

            private decimal _wartosc_bo;

            public decimal Wartosc_bo {
                set {
                    this._wartosc_bo = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Wartosc_bo"));
                }
                get {
                    return this._wartosc_bo;
                }
            }

            private decimal _wartosc;

            public decimal Wartosc {
                set {
                    this._wartosc = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Wartosc"));
                }
                get {
                    return this._wartosc;
                }
            }

            private Int16 _grupa_id;

            public Int16 Grupa_id {
                set {
                    this._grupa_id = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Grupa_id"));
                }
                get {
                    return this._grupa_id;
                }
            }

            private Int16 _poziom;

            public Int16 Poziom {
                set {
                    this._poziom = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Poziom"));
                }
                get {
                    return this._poziom;
                }
            }

            private Int16 _sort;

            public Int16 Sort {
                set {
                    this._sort = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Sort"));
                }
                get {
                    return this._sort;
                }
            }

            

            /// <summary>
            /// Pobiera liste pozycji na podstawie dostarczonego obiektu IDataReader.
            /// </summary>
            /// <param name="reader">IDataReader.</param>
            /// <returns>Lista pozycji.</returns>
            public static List<Poz> Parse(IDataReader reader) {
                List<Poz> list = new List<Poz>();

                // -1 marks a column not found in the result; the matching field then keeps the
                // default chosen below.
                int finrap_poz_id = -1;
                int finrap_poz_id_nad = -1;
                int nazwa = -1;
                int czy_znak = -1;
                int wartosc_bo = -1;
                int wartosc = -1;
                int grupa_id = -1;
                int poziom = -1;
                int sort = -1;

                // Przypisuje kolejnosc zwracanych pol.
                foreach (DataRow row in reader.GetSchemaTable().Rows) {
                    // Item 0 of each schema row is the column name and item 1 its ordinal. For
                    // example, if sort is the last of nine columns, sort becomes 8. The case order
                    // differs from the field order without effect, because each name sets only its
                    // own ordinal. Unknown names are skipped.
                    switch (row[0].ToString()) {
                        case "finrap_poz_id":
                            finrap_poz_id = (int)row[1];
                            break;
                        case "finrap_poz_id_nad":
                            finrap_poz_id_nad = (int)row[1];
                            break;                    
                        case "nazwa":
                            nazwa = (int)row[1];
                            break;
                        case "czy_znak":
                            czy_znak = (int)row[1];
                            break;
                        case "wartosc":
                            wartosc = (int)row[1];
                            break;
                        case "wartosc_bo":
                            wartosc_bo = (int)row[1];
                            break;
                        case "grupa_id":
                            grupa_id = (int)row[1];
                            break;
                        case "poziom":
                            poziom = (int)row[1];
                            break;
                        case "sort":
                            sort = (int)row[1];
                            break;                           

                    }
                }

                // Fields are written directly, so no PropertyChanged fires while reading. The
                // casts unbox, so bigint columns must come back as long, money as decimal and
                // varchar as string, or the cast throws.
                while (reader.Read()) {
                    Poz item = new Poz();
                    item._finrap_poz_id = (!(finrap_poz_id < 0) && !reader.IsDBNull(finrap_poz_id)) ? (long)reader[finrap_poz_id] : 0;
                    item._finrap_poz_id_nad = (!(finrap_poz_id_nad < 0) && !reader.IsDBNull(finrap_poz_id_nad)) ? (long)reader[finrap_poz_id_nad] : 0;
                    // The conditional mixes an Int16 with the int literal 0, so its type is int,
                    // and the outer cast brings the value back to Int16. A smallint column unboxes
                    // as Int16; a column of any other integer type makes the inner cast throw.
                    item._czy_znak = (Int16)((!(czy_znak < 0) && !reader.IsDBNull(czy_znak)) ? ((Int16)reader[czy_znak]) : 0);
                    item._nazwa = (!(nazwa < 0) && !reader.IsDBNull(nazwa)) ? (string)reader[nazwa] : "";
                    // Missing or NULL amounts become 0; the int literal converts implicitly to
                    // decimal, so no outer cast is needed here.
                    item._wartosc_bo = (!(wartosc_bo < 0) && !reader.IsDBNull(wartosc_bo)) ? ((decimal)reader[wartosc_bo]) : 0;
                    item._wartosc = (!(wartosc < 0) && !reader.IsDBNull(wartosc)) ? ((decimal)reader[wartosc]) : 0;
                    item._grupa_id = (Int16)((!(grupa_id < 0) && !reader.IsDBNull(grupa_id)) ? (Int16)reader[grupa_id] : 0);
                    item._poziom = (Int16)((!(poziom < 0) && !reader.IsDBNull(poziom)) ? (Int16)reader[poziom] : 0);
                    item._sort = (Int16)((!(sort < 0) && !reader.IsDBNull(sort)) ? (Int16)reader[sort] : 0);

                    list.Add(item);
                }
                return list;
            }
            #region interface

            /// <summary>
            /// Zdarzenie zmiany wartosci w polu.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;

            #endregion
        }
        #endregion
    }
}
