/*
 * Holds rows of two ids, a flag, a component id, a quantity and a price as a bindable list, and
 * streams them to SQL Server as SqlDataRecord rows. Parse builds the rows back from a data reader
 * by column name. Poz carries one row and raises PropertyChanged from each setter. The class lists
 * IEnumerable<Poz> and IEnumerable again and implements them explicitly over the base enumerator,
 * so those interfaces yield Poz while IEnumerable<SqlDataRecord> yields records.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;

using Microsoft.SqlServer.Server;

namespace SytaVo.SQL.Typy {
	/// <summary>
    /// Typ tabelaryczny skladnikow dokumentu.
    /// </summary>
	internal class DTransItemSkl : BindingList<DTransItemSkl.Poz>, IEnumerable<SqlDataRecord>, IEnumerable, IEnumerable<DTransItemSkl.Poz> {
        /// <summary>
        /// Locks on the list instance around the base Add. Because it is private, it replaces Add
        /// only for calls written inside this class; code outside still reaches the public
        /// BindingList Add, which takes no lock.
        /// </summary>
        new private void Add(Poz item) {
            lock (this) {
                base.Add(item);
            }
        }

        /// <summary>
        /// Builds one record and refills it for every item, so each yield returns the same object
        /// and its values must be read before advancing. An empty list yields nothing.
        /// </summary>
        IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator() {
            // ilosc is declared as decimal with precision 10 and scale 3, which leaves 7 digits
            // before the point; cena is sent as Money.
            SqlDataRecord ret = new SqlDataRecord(new SqlMetaData[] {
                new SqlMetaData("trans_item_skl_id", SqlDbType.BigInt),
                new SqlMetaData("trans_item_id", SqlDbType.BigInt),
                new SqlMetaData("czy_komplet", SqlDbType.Bit),
                new SqlMetaData("skladnik_id", SqlDbType.BigInt),
                new SqlMetaData("ilosc", SqlDbType.Decimal, 10, 3),
                new SqlMetaData("cena", SqlDbType.Money)
            });
            
            int i = 0;
            foreach (var item in this) {
                // i restarts for each item, so the six SetValue calls fill ordinals 0 to 5; their
                // order must match the metadata array.
                i = 0;
                ret.SetValue(i++, item.Trans_item_skl_id);
                ret.SetValue(i++, item.Trans_item_id);
                ret.SetValue(i++, item.Czy_komplet);
                ret.SetValue(i++, item.Skladnik_id);
                ret.SetValue(i++, item.Ilosc);
                ret.SetValue(i++, item.Cena);
                yield return ret;
            }
        }

        /// <summary>
        /// Returns the base Collection enumerator, so enumerating through IEnumerable&lt;Poz&gt;
        /// gives the items themselves rather than records.
        /// </summary>
        IEnumerator<Poz> IEnumerable<Poz>.GetEnumerator() {
            return base.GetEnumerator();
        }

        /// <summary>
        /// The non-generic interface also hands back the base enumerator, so untyped enumeration
        /// yields Poz objects.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() {
            return base.GetEnumerator();
        }

        #region klasa
        public class Poz : INotifyPropertyChanged {

            #region _

            protected long _trans_item_skl_id;
            protected long _trans_item_id;
            /// <summary>
            /// Skladnik
            /// </summary>
            protected long _skladnik_id;
            protected decimal _cena;
            protected decimal _ilosc;
            private bool _czy_komplet;

            #endregion

            #region public

            public long Trans_item_skl_id {
                set {
                    this._trans_item_skl_id = value;
                    OnPropertyChanged("Trans_item_skl_id");
                }
                get {
                    return this._trans_item_skl_id;
                }
            }

            public long Trans_item_id {
                set {
                    this._trans_item_id = value;
                    OnPropertyChanged("Trans_item_id");
                }
                get {
                    return this._trans_item_id;
                }
            }

            public long Skladnik_id {
                set {
                    this._skladnik_id = value;
                    OnPropertyChanged("Skladnik_id");
                }
                get {
                    return this._skladnik_id;
                }
            }

            public decimal Cena {
                set {
                    this._cena = value;
                    OnPropertyChanged("Cena");
                }
                get {
                    return this._cena;
                }
            }

            public decimal Ilosc {
                set {
                    this._ilosc = value;
                    OnPropertyChanged("Ilosc");
                }
                get {
                    return this._ilosc;
                }
            }

            public bool Czy_komplet {
                set {
                    this._czy_komplet = value;
                    OnPropertyChanged("Czy_komplet");
                }
                get {
                    return this._czy_komplet;
                }
            }
            #endregion
            #region interface

            public event PropertyChangedEventHandler PropertyChanged;

            #endregion

            /// <summary>
            /// Pobiera liste pozycji na podstawie dostarczonego obiektu IDataReader.
            /// </summary>
            /// <param name="reader">IDataReader.</param>
            /// <returns>Lista pozycji.</returns>
            public static List<Poz> Parse(IDataReader reader) {
                List<Poz> list = new List<Poz>();

                // Each ordinal stays -1 if the result lacks that column, and the field then gets 0
                // or false.
                int trans_item_skl_id = -1;
                int trans_item_id = -1;
                int czy_komplet = -1;
                int skladnik_id = -1;
                int ilosc = -1;
                int cena = -1;

                // Przypisuje kolejnosc zwracanych pol.
                foreach (DataRow row in reader.GetSchemaTable().Rows) {
                    // Item 0 of each schema row is the column name and item 1 its ordinal; for
                    // example, cena as the sixth column gives cena = 5. Matching is exact, and
                    // unknown columns are skipped.
                    switch (row[0].ToString()) {
                        case "trans_item_skl_id":
                            trans_item_skl_id = (int)row[1];
                            break;
                        case "trans_item_id":
                            trans_item_id = (int)row[1];
                            break;
                        case "czy_komplet":
                            czy_komplet = (int)row[1];
                            break;
                        case "skladnik_id":
                            skladnik_id = (int)row[1];
                            break;
                        case "ilosc":
                            ilosc = (int)row[1];
                            break;
                        case "cena":
                            cena = (int)row[1];
                            break;                   
                    }
                }

                // Fields are assigned directly, so no PropertyChanged fires. ids must arrive as
                // long and ilosc and cena as decimal, or the unboxing cast throws.
                while (reader.Read()) {
                    Poz item = new Poz();
                    item._trans_item_skl_id = (!(trans_item_skl_id < 0) && !reader.IsDBNull(trans_item_skl_id)) ? (long)reader[trans_item_skl_id] : 0;
                    item._trans_item_id = (!(trans_item_id < 0) && !reader.IsDBNull(trans_item_id)) ? (long)reader[trans_item_id] : 0;
                    // && short-circuits, so a missing or NULL czy_komplet gives false without
                    // reading the value; otherwise the bit column is unboxed as bool.
                    item._czy_komplet = (!(czy_komplet < 0) && !reader.IsDBNull(czy_komplet)) && (bool)reader[czy_komplet];
                    item._skladnik_id = (!(skladnik_id < 0) && !reader.IsDBNull(skladnik_id)) ? (long)reader[skladnik_id] : 0;
                    item._ilosc = (!(ilosc < 0) && !reader.IsDBNull(ilosc)) ? (decimal)reader[ilosc] : 0;
                    item._cena = (!(cena < 0) && !reader.IsDBNull(cena)) ? (decimal)reader[cena] : 0;
                    list.Add(item);
                }
                return list;
            }


            #region MyRegion

            /// <summary>
            /// Takes any number of names and raises one event per name, in the given order, only
            /// when a handler is attached. The setters pass one name each. Being virtual, it can be
            /// overridden to change how notifications are raised.
            /// </summary>
            protected virtual void OnPropertyChanged(params string[] propertyNames) {
                if (PropertyChanged != null) {
                    foreach (string item in propertyNames) {
                        PropertyChanged.Invoke(this, new PropertyChangedEventArgs(item));
                    }
                }
            } 

            #endregion
        }
        #endregion
    }
}
