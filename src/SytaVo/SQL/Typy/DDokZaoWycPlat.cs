/*
 * Holds payment rows as a bindable list and streams them to SQL Server as SqlDataRecord rows, as
 * ADO.NET expects for a table-valued parameter. Parse builds the same rows back from a data
 * reader. Poz carries one row and raises PropertyChanged from every setter, so bound controls see
 * edits. The enumerator writes the six properties by position, in the order of its SqlMetaData
 * columns. Parse first maps result columns by name to ordinals and then reads them, so the two
 * directions share only the column names, not their positions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

using Microsoft.SqlServer.Server;
using System.Data.SqlClient;

namespace SytaVo.SQL.Typy {
    /// <summary>
    /// Typ tabelaryczny platnosci.
    /// </summary>
    internal class DDokZaoWycPlat : BindingList<DDokZaoWycPlat.Poz>, IEnumerable<SqlDataRecord>, IEnumerable {

        /// <summary>
        /// Implemented explicitly, so foreach over the list itself still yields Poz, while code
        /// asking for IEnumerable&lt;SqlDataRecord&gt; gets records. One SqlDataRecord is built
        /// once and refilled for each item, so every yield returns the same object: a consumer must
        /// read its values before advancing, and stored references would all show the last row. An
        /// empty list yields no records.
        /// </summary>
        IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator() {
            SqlDataRecord ret = new SqlDataRecord(new SqlMetaData[] {
                new SqlMetaData("zaowyc_plat_id", SqlDbType.BigInt),
                new SqlMetaData("zaowyc_plat_id_nad", SqlDbType.BigInt),
                new SqlMetaData("platnosc_typ_id", SqlDbType.BigInt),
                new SqlMetaData("kwota", SqlDbType.Money),
                new SqlMetaData("data", SqlDbType.DateTime),
                new SqlMetaData("opis", SqlDbType.VarChar,250)
            });

            int i = 0;
            foreach (var item in this) {
                // i restarts at 0 for each item, so the six SetValue calls fill ordinals 0 to 5;
                // their order must match the SqlMetaData array above.
                i = 0;
                ret.SetValue(i++, item.ZaoWyc_plat_id);
                ret.SetValue(i++, item.ZaoWyc_plat_id_nad);
                ret.SetValue(i++, item.Platnosc_typ_id);
                ret.SetValue(i++, item.Kwota);
                ret.SetValue(i++, item.Data);
                ret.SetValue(i++, item.Opis);
                yield return ret;
            }
        }

        #region klasa
        public class Poz : INotifyPropertyChanged {

            #region _

            protected long _zaowyc_plat_id;
            /// <summary>
            /// Wartosc symuluje ID nadrzedne
            /// </summary>
            protected long _zaowyc_plat_id_nad;
            protected long _platnosc_typ_id;
            protected decimal _kwota;
            protected DateTime _data;
            #endregion

            #region public

            public long ZaoWyc_plat_id {
                set {
                    this._zaowyc_plat_id = value;
                    OnPropertyChanged("ZaoWyc_plat_id");
                }
                get {
                    return this._zaowyc_plat_id;
                }
            }

            /// <summary>
            /// Wartosc symuluje ID nadrzedne
            /// </summary>
            public long ZaoWyc_plat_id_nad {
                set {
                    this._zaowyc_plat_id_nad = value;
                    OnPropertyChanged("ZaoWyc_plat_id_nad");
                }
                get {
                    return this._zaowyc_plat_id_nad;
                }
            }

            public long Platnosc_typ_id {
                set {
                    this._platnosc_typ_id = value;
                    OnPropertyChanged("Platnosc_typ_id");
                }
                get {
                    return this._platnosc_typ_id;
                }
            }

            public decimal Kwota {
                set {
                    this._kwota = value;
                    OnPropertyChanged("Kwota");
                }
                get {
                    return this._kwota;
                }
            }

            public DateTime Data {
                set {
                    this._data = value;
                    OnPropertyChanged("Data");
                }
                get {
                    return this._data;
                }
            }


            private string _opis;
            public string Opis {
                set {
                    this._opis = value;
                    OnPropertyChanged("Opis");
                }
                get {
                    return this._opis;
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

                // Each ordinal starts at -1, meaning the column is absent. It stays -1 when the
                // result has no column of exactly that name, since the switch compares
                // case-sensitively, and the field then takes its default below.
                int zaowyc_plat_id = -1;
                int zaowyc_plat_id_nad = -1;
                int platnosc_typ_id = -1;
                int kwota = -1;
                int data = -1;
                int opis = -1;

                // Przypisuje kolejnosc zwracanych pol.
                foreach (DataRow row in reader.GetSchemaTable().Rows) {
                    // In the table from GetSchemaTable, item 0 of a row is ColumnName and item 1
                    // is ColumnOrdinal. For example, a result whose fourth column is kwota sets
                    // kwota to 3. Columns with other names are ignored.
                    switch (row[0].ToString()) {
                        case "zaowyc_plat_id":
                            zaowyc_plat_id = (int)row[1];
                            break;
                        case "zaowyc_plat_id_nad":
                            zaowyc_plat_id_nad = (int)row[1];
                            break;
                        case "platnosc_typ_id":
                            platnosc_typ_id = (int)row[1];
                            break;
                        case "kwota":
                            kwota = (int)row[1];
                            break;
                        case "data":
                            data = (int)row[1];
                            break;
                        case "opis":
                            opis = (int)row[1];
                            break;
                    }
                }

                // Fields are assigned directly rather than through the setters, so no
                // PropertyChanged is raised while rows are read. Each cast unboxes, so the column
                // must arrive as exactly that CLR type (bigint as long, money as decimal, datetime
                // as DateTime, varchar as string), or an InvalidCastException is thrown.
                while (reader.Read()) {
                    Poz item = new Poz();
                    item._zaowyc_plat_id = (!(zaowyc_plat_id < 0) && !reader.IsDBNull(zaowyc_plat_id)) ? (long)reader[zaowyc_plat_id] : 0;
                    item._zaowyc_plat_id_nad = (!(zaowyc_plat_id_nad < 0) && !reader.IsDBNull(zaowyc_plat_id_nad)) ? (long)reader[zaowyc_plat_id_nad] : 0;
                    item._platnosc_typ_id = (!(platnosc_typ_id < 0) && !reader.IsDBNull(platnosc_typ_id)) ? (long)reader[platnosc_typ_id] : 0;
                    item._kwota = (!(kwota < 0) && !reader.IsDBNull(kwota)) ? (decimal)reader[kwota] : 0;
                    // A missing or NULL data column becomes today's date at midnight, not
                    // DateTime.MinValue.
                    item._data = (!(data < 0) && !reader.IsDBNull(data)) ? (DateTime)reader[data] : DateTime.Today;
                    // A missing or NULL opis becomes an empty string rather than null.
                    item._opis = (!(opis < 0) && !reader.IsDBNull(opis)) ? (string)reader[opis] : "";
                    list.Add(item);
                }
                return list;
            }


            #region MyRegion

            /// <summary>
            /// Raises PropertyChanged only when at least one handler is attached. The setters pass
            /// their property name as a string literal, so renaming a property means changing that
            /// string too.
            /// </summary>
            protected void OnPropertyChanged(string propertyName) {
                if (this.PropertyChanged != null)
                    this.PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            } 


            #endregion
        }
        #endregion
    }
}
