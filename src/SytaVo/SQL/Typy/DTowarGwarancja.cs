/*
 * Holds rows of an id, a number and a text as a bindable list and streams them to SQL Server as
 * SqlDataRecord rows. Parse reads the same rows back from a data reader. Poz carries one row and
 * raises PropertyChanged from each setter. Columns are written by position in metadata order, but
 * read by name through the reader's schema table.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

using Microsoft.SqlServer.Server;
using System.Data.SqlClient;


namespace SytaVo.SQL.Typy {
    /// <summary>
    /// Typ tabelaryczny gwarancji.
    /// </summary>
    internal class DTowarGwarancja : BindingList<DTowarGwarancja.Poz>, IEnumerable<SqlDataRecord>, IEnumerable {
        
        /// <summary>
        /// Implemented explicitly, so foreach over the list itself yields Poz, while code asking
        /// for IEnumerable&lt;SqlDataRecord&gt; gets records. The single record is refilled for
        /// each item, so its values must be read before the next item is requested.
        /// </summary>
        IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator() {
            SqlDataRecord ret = new SqlDataRecord(new SqlMetaData[] {
                new SqlMetaData("gwarancja_id", SqlDbType.BigInt),
                new SqlMetaData("numer", SqlDbType.Int),                
                new SqlMetaData("tekst", SqlDbType.VarChar, 500)
            });

            int i = 0;
            foreach (var item in this) {
                // i restarts per item, so the three SetValue calls fill ordinals 0, 1 and 2 in the
                // order of the metadata array.
                i = 0;
                ret.SetValue(i++, item.Gwarancja_id);
                ret.SetValue(i++, item.Numer);                
                ret.SetValue(i++, item.Tekst);
                yield return ret;
            }
        }

        #region klasa
        public class Poz : INotifyPropertyChanged {

            #region _

            protected long _gwarancja_id;
            protected int _numer;          
            #endregion

            #region public

            public long Gwarancja_id {
                set {
                    this._gwarancja_id = value;
                    OnPropertyChanged("Gwarancja_id");
                }
                get {
                    return this._gwarancja_id;
                }
            }

            public int Numer {
                set {
                    this._numer = value;
                    OnPropertyChanged("Numer");
                }
                get {
                    return this._numer;
                }
            }

            /// <summary>
            /// _tekst starts as null, so a Poz built in code has a null Tekst until it is set,
            /// while Parse gives an empty string for a missing or NULL tekst column.
            /// </summary>
            private string _tekst;
            public string Tekst {
                set {
                    this._tekst = value;
                    OnPropertyChanged("Tekst");
                }
                get {
                    return this._tekst;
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
                // -1 means the column was not found; such a field falls back to 0 or an empty
                // string below.
                int gwarancja_id = -1;
                int numer = -1;            
                int tekst = -1;
                // Przypisuje kolejnosc zwracanych pol.
                foreach (DataRow row in reader.GetSchemaTable().Rows) {
                    // Item 0 of each schema row is the column name and item 1 its ordinal; names
                    // must match exactly, and other columns are ignored.
                    switch (row[0].ToString()) {
                        case "gwarancja_id":
                            gwarancja_id = (int)row[1];
                            break;
                        case "numer":
                            numer = (int)row[1];
                            break;                   
                        case "tekst":
                            tekst = (int)row[1];
                            break;
                    }
                }

                // Fields are set directly, so no events fire. gwarancja_id must arrive as long
                // (bigint) and numer as int, or the unboxing cast throws.
                while (reader.Read()) {
                    Poz item = new Poz();
                    item._gwarancja_id = (!(gwarancja_id < 0) && !reader.IsDBNull(gwarancja_id)) ? (long)reader[gwarancja_id] : 0;
                    item._numer = (!(numer < 0) && !reader.IsDBNull(numer)) ? (int)reader[numer] : 0;
                    item._tekst = (!(tekst < 0) && !reader.IsDBNull(tekst)) ? (string)reader[tekst] : "";
                    list.Add(item);
                }
                return list;
            }


            #region MyRegion

            /// <summary>
            /// Raises PropertyChanged only when a handler is attached; the name comes from the
            /// calling setter.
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
