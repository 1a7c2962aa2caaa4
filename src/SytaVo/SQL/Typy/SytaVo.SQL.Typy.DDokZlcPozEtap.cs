/*
 * Keeps a bindable list of Poz records and converts it to and from ADO.NET data. Poz.Parse builds
 * records from an IDataReader or a DataTable by finding columns by name, and gives a fixed default
 * to any column that is missing or null. The list can also be enumerated as SqlDataRecord rows
 * with fourteen typed columns, so it can be passed to SQL Server as a table-valued parameter.
 * Every Poz setter raises PropertyChanged for data binding. The list and its items both compare
 * field by field through CompareTo.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.SqlServer.Server;

namespace SytaVo.SQL.Typy {
	/// <summary>
	/// The list is enumerable in two ways. As Poz it yields the items themselves. As SqlDataRecord
	/// it yields rows for a structured SQL parameter.
	/// </summary>
	internal class DDokZlcPozEtap:BindingList<DDokZlcPozEtap.Poz>, IEnumerable<DDokZlcPozEtap.Poz>, IEnumerable<SqlDataRecord>, IComparable {

		/// <summary>
		/// Hides the base Add and takes a lock on the list instance around the insert. Because it
		/// is private, code outside the class still reaches the unlocked base Add.
		/// </summary>
		new private void Add(Poz item) {
			lock (this) {
				base.Add(item);
			}
		}

		IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator() {
			// The column order and types here must match the SetValue calls below, index for
			// index. Fourteen columns are declared and Czy_zaznaczony is not among them, so that
			// flag is never sent. Each value must fit its declared SQL type: Nrpoz goes to
			// smallint, and the text fields go to varchar of 60, 500 or 250.
			SqlDataRecord ret = new SqlDataRecord(
				new SqlMetaData("dokzlc_poz_etap_id", SqlDbType.BigInt),
				new SqlMetaData("dokzlc_poz_id", SqlDbType.BigInt),
				new SqlMetaData("dokzlc_id", SqlDbType.BigInt),
				new SqlMetaData("nrpoz", SqlDbType.SmallInt),
				new SqlMetaData("numer", SqlDbType.Int),
				new SqlMetaData("nazwa", SqlDbType.VarChar, 60),
				new SqlMetaData("opis", SqlDbType.VarChar, 500),
				new SqlMetaData("kontrahent_id", SqlDbType.BigInt),
				new SqlMetaData("kooperant", SqlDbType.VarChar, 250),
				new SqlMetaData("kooperant_adres", SqlDbType.VarChar, 250),
				new SqlMetaData("czas", SqlDbType.Int),
				new SqlMetaData("data_start", SqlDbType.SmallDateTime),
				new SqlMetaData("data_end", SqlDbType.SmallDateTime),
				new SqlMetaData("data_stop", SqlDbType.SmallDateTime)
				);
			int pos = 0;
			foreach (Poz p in this) {
				// The index restarts at 0 for each item, so every item fills columns 0 to 13 in
				// the order declared above.
				pos = 0;
				ret.SetValue(pos++, p.Dokzlc_poz_etap_id);
				ret.SetValue(pos++, p.Dokzlc_poz_id);
				ret.SetValue(pos++, p.Dokzlc_id);
				ret.SetValue(pos++, p.Nrpoz);
				ret.SetValue(pos++, p.Numer);
				ret.SetValue(pos++, p.Nazwa);
				ret.SetValue(pos++, p.Opis);
				ret.SetValue(pos++, p.Kontrahent_id);
				ret.SetValue(pos++, p.Kooperant);
				ret.SetValue(pos++, p.Kooperant_adres);
				ret.SetValue(pos++, p.Czas);
				ret.SetValue(pos++, p.Data_start);
				ret.SetValue(pos++, p.Data_end);
				ret.SetValue(pos++, p.Data_stop);
				// The same SqlDataRecord instance is overwritten and yielded for every item. A
				// consumer has to read its values before it advances, and must not keep the
				// reference.
				yield return ret;
			}
		}

		/// <summary>
		/// Both non-generic and Poz enumeration go to the BindingList enumerator, so they yield the
		/// stored items in list order.
		/// </summary>
		IEnumerator<Poz> IEnumerable<Poz>.GetEnumerator() {
			return this.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return this.GetEnumerator();
		}

		/// <summary>
		/// A list is equal to itself or to another list with the same count whose items all compare
		/// as 0, position by position. Any object that is not a DDokZlcPozEtap, including null,
		/// gives -1.
		/// </summary>
		public int CompareTo(object obj) {
			if (obj is DDokZlcPozEtap) {
				DDokZlcPozEtap colVal = obj as DDokZlcPozEtap;
				if ((object)colVal != this) {
					// When the counts differ the result is always -1, whichever list is longer.
					// For example, lists of 2 and 3 items give -1 in both directions.
					if (colVal.Count != this.Count)
						return -1;
					int i = 0;
					int ret = -1;
					for(;i<colVal.Count;i++){
						// Items are compared at the same index, and the first non-zero result from
						// Poz.CompareTo is returned. This makes the result depend on item order as
						// well as item content.
						ret = colVal[i].CompareTo(this[i]);
						if (ret != 0)
							return ret;
					}
				}
				return 0;
			}
			else
				return -1;
		}

		/// <summary>
		/// One record with fourteen data fields plus the Czy_zaznaczony flag. Code in the class and
		/// in derived types can write the protected fields directly, which skips the
		/// PropertyChanged notification.
		/// </summary>
		public class Poz : INotifyPropertyChanged, IComparable
        {
//variables
            protected long _dokzlc_poz_etap_id = 0;
            /// <summary>
            /// These initial values match the defaults that Parse(IDataReader) gives to missing or
            /// null columns: 0 for numbers and an empty string for text.
            /// </summary>
            protected long _dokzlc_poz_id = 0;
            protected long _dokzlc_id = 0;
            protected short _nrpoz = 0;
            protected int _numer = 0;
            protected string _nazwa = "";
            protected string _opis = "";
            protected long _kontrahent_id = 0;
            protected string _kooperant = "";
            protected string _kooperant_adres = "";
            protected int _czas = 0;
            /// <summary>
            /// The three dates are nullable, and null stands for a missing or DBNull value rather
            /// than DateTime.MinValue.
            /// </summary>
            protected DateTime? _data_start = null;
            protected DateTime? _data_end = null;
            protected DateTime? _data_stop = null;

            public Boolean AutoCalculate { get; set; }

//properties
            public long Dokzlc_poz_etap_id {
                get {
                    return _dokzlc_poz_etap_id;
                }
                // Every setter stores the value and raises PropertyChanged without checking
                // whether the value changed. Assigning the same value still notifies.
                set {
                    _dokzlc_poz_etap_id = value;
                    OnPropertyChanged("Dokzlc_poz_etap_id");
                }
            }

            public long Dokzlc_poz_id {
                get {
                    return _dokzlc_poz_id;
                }
                set {
                    _dokzlc_poz_id = value;
                    OnPropertyChanged("Dokzlc_poz_id");
                }
            }

            public long Dokzlc_id {
                get {
                    return _dokzlc_id;
                }
                set {
                    _dokzlc_id = value;
                    OnPropertyChanged("Dokzlc_id");
                }
            }

            public short Nrpoz {
                get {
                    return _nrpoz;
                }
                set {
                    _nrpoz = value;
                    OnPropertyChanged("Nrpoz");
                }
            }

            public int Numer {
                get {
                    return _numer;
                }
                set {
                    _numer = value;
                    OnPropertyChanged("Numer");
                }
            }

            public string Nazwa {
                get {
                    return _nazwa;
                }
                set {
                    _nazwa = value;
                    OnPropertyChanged("Nazwa");
                }
            }

            public string Opis {
                get {
                    return _opis;
                }
                set {
                    _opis = value;
                    OnPropertyChanged("Opis");
                }
            }

            public long Kontrahent_id {
                get {
                    return _kontrahent_id;
                }
                set {
                    _kontrahent_id = value;
                    OnPropertyChanged("Kontrahent_id");
                }
            }

            public string Kooperant {
                get {
                    return _kooperant;
                }
                set {
                    _kooperant = value;
                    OnPropertyChanged("Kooperant");
                }
            }

            public string Kooperant_adres {
                get {
                    return _kooperant_adres;
                }
                set {
                    _kooperant_adres = value;
                    OnPropertyChanged("Kooperant_adres");
                }
            }

            public int Czas {
                get {
                    return _czas;
                }
                set {
                    _czas = value;
                    OnPropertyChanged("Czas");
                }
            }

            public DateTime? Data_start {
                get {
                    return _data_start;
                }
                set {
                    _data_start = value;
                    OnPropertyChanged("Data_start");
                }
            }

            public DateTime? Data_end {
                get {
                    return _data_end;
                }
                set {
                    _data_end = value;
                    OnPropertyChanged("Data_end");
                }
            }

            public DateTime? Data_stop {
                get {
                    return _data_stop;
                }
                set {
                    _data_stop = value;
                    OnPropertyChanged("Data_stop");
                }
            }

            /// <summary>
            /// This flag is parsed, copied and compared, but the SqlDataRecord enumeration does not
            /// include it.
            /// </summary>
            public bool Czy_zaznaczony {
                get {
                    return _czy_zaznaczony;
                }
                set {
                    _czy_zaznaczony = value;
                    OnPropertyChanged("Czy_zaznaczony");
                }
            }

            /// <summary>
            /// Defaults to true, and the parsers also fall back to true when the column is missing
            /// or null.
            /// </summary>
            protected bool _czy_zaznaczony = true;

//parsingi

            public Poz() {}

            /// <summary>
            /// Copies every field from the source, including Czy_zaznaczony, and reads through the
            /// properties. The new instance starts with no PropertyChanged subscribers and with
            /// AutoCalculate false.
            /// </summary>
            public Poz(Poz poz) {
				_dokzlc_poz_etap_id = poz.Dokzlc_poz_etap_id;
				_dokzlc_poz_id = poz.Dokzlc_poz_id;
				_dokzlc_id = poz.Dokzlc_id;
				_nrpoz = poz.Nrpoz;
				_numer = poz.Numer;
				_nazwa = poz.Nazwa;
				_opis = poz.Opis;
				_kontrahent_id = poz.Kontrahent_id;
				_kooperant = poz.Kooperant;
				_kooperant_adres = poz.Kooperant_adres;
				_czas = poz.Czas;
				_data_start = poz.Data_start;
				_data_end = poz.Data_end;
				_data_stop = poz.Data_stop;
				_czy_zaznaczony = poz.Czy_zaznaczony;
			}

            /// <summary>
            /// Works in two passes. First the table is read through a DataTableReader and every
            /// record is copied. Then the columns are located by name and the fields are
            /// overwritten from the rows. The second pass takes ret[i] to be the record for
            /// dt.Rows[i], so both passes must see the same rows in the same order.
            /// </summary>
            static public List<Poz> Parse(DataTable dt) {
                List<Poz> ret = new List<Poz>();
				// Parse(IDataReader) has already applied its defaults here, so the second pass
				// below only has to decide whether to keep or replace each value.
				foreach (Poz t in Parse(dt.CreateDataReader())) {
					ret.Add(new Poz(t));
				};
                // -1 means the column is not in the table. Every field assignment below tests for
                // it before indexing.
                int dokzlc_poz_etap_id = -1;
                int dokzlc_poz_id = -1;
                int dokzlc_id = -1;
                int nrpoz = -1;
                int numer = -1;
                int nazwa = -1;
                int opis = -1;
                int kontrahent_id = -1;
                int kooperant = -1;
                int kooperant_adres = -1;
                int czas = -1;
                int data_start = -1;
                int data_end = -1;
                int data_stop = -1;
                int czy_zaznaczony = -1;
                // Matching is exact and case-sensitive on ColumnName. If a name occurs more than
                // once, the last ordinal wins, and unknown columns are ignored.
                foreach (DataColumn column in dt.Columns) {
                    if (column.ColumnName == "dokzlc_poz_etap_id")
                        dokzlc_poz_etap_id = column.Ordinal;
                    else if (column.ColumnName == "dokzlc_poz_id")
                        dokzlc_poz_id = column.Ordinal;
                    else if (column.ColumnName == "dokzlc_id")
                        dokzlc_id = column.Ordinal;
                    else if (column.ColumnName == "nrpoz")
                        nrpoz = column.Ordinal;
                    else if (column.ColumnName == "numer")
                        numer = column.Ordinal;
                    else if (column.ColumnName == "nazwa")
                        nazwa = column.Ordinal;
                    else if (column.ColumnName == "opis")
                        opis = column.Ordinal;
                    else if (column.ColumnName == "kontrahent_id")
                        kontrahent_id = column.Ordinal;
                    else if (column.ColumnName == "kooperant")
                        kooperant = column.Ordinal;
                    else if (column.ColumnName == "kooperant_adres")
                        kooperant_adres = column.Ordinal;
                    else if (column.ColumnName == "czas")
                        czas = column.Ordinal;
                    else if (column.ColumnName == "data_start")
                        data_start = column.Ordinal;
                    else if (column.ColumnName == "data_end")
                        data_end = column.Ordinal;
                    else if (column.ColumnName == "data_stop")
                        data_stop = column.Ordinal;
                    else if (column.ColumnName == "czy_zaznaczony")
                        czy_zaznaczony = column.Ordinal;
                };
                // The loop runs over dt.Rows.Count, so ret must hold at least that many records or
                // indexing throws.
                for (int i = 0; i < dt.Rows.Count; i++) {
                    // For non-date fields, a missing or null column keeps the value already
                    // parsed. Casts such as (long) unbox, so the column's data type must match
                    // exactly. An Int32 column here would throw InvalidCastException.
                    ret[i]._dokzlc_poz_etap_id = (dokzlc_poz_etap_id < 0 || dt.Rows[i].IsNull(dokzlc_poz_etap_id)) ? ret[i]._dokzlc_poz_etap_id : (long)dt.Rows[i].ItemArray[dokzlc_poz_etap_id];
                    ret[i]._dokzlc_poz_etap_id = (dokzlc_poz_etap_id < 0 || dt.Rows[i].IsNull(dokzlc_poz_etap_id)) ? ret[i]._dokzlc_poz_etap_id : (long)dt.Rows[i].ItemArray[dokzlc_poz_etap_id];
                    ret[i]._dokzlc_poz_id = (dokzlc_poz_id < 0 || dt.Rows[i].IsNull(dokzlc_poz_id)) ? ret[i]._dokzlc_poz_id : (long)dt.Rows[i].ItemArray[dokzlc_poz_id];
                    ret[i]._dokzlc_id = (dokzlc_id < 0 || dt.Rows[i].IsNull(dokzlc_id)) ? ret[i]._dokzlc_id : (long)dt.Rows[i].ItemArray[dokzlc_id];
                    ret[i]._nrpoz = (nrpoz < 0 || dt.Rows[i].IsNull(nrpoz)) ? ret[i]._nrpoz : (short)dt.Rows[i].ItemArray[nrpoz];
                    ret[i]._numer = (numer < 0 || dt.Rows[i].IsNull(numer)) ? ret[i]._numer : (int)dt.Rows[i].ItemArray[numer];
                    ret[i]._nazwa = (nazwa < 0 || dt.Rows[i].IsNull(nazwa)) ? ret[i]._nazwa : (string)dt.Rows[i].ItemArray[nazwa];
                    ret[i]._opis = (opis < 0 || dt.Rows[i].IsNull(opis)) ? ret[i]._opis : (string)dt.Rows[i].ItemArray[opis];
                    ret[i]._kontrahent_id = (kontrahent_id < 0 || dt.Rows[i].IsNull(kontrahent_id)) ? ret[i]._kontrahent_id : (long)dt.Rows[i].ItemArray[kontrahent_id];
                    ret[i]._kooperant = (kooperant < 0 || dt.Rows[i].IsNull(kooperant)) ? ret[i]._kooperant : (string)dt.Rows[i].ItemArray[kooperant];
                    ret[i]._kooperant_adres = (kooperant_adres < 0 || dt.Rows[i].IsNull(kooperant_adres)) ? ret[i]._kooperant_adres : (string)dt.Rows[i].ItemArray[kooperant_adres];
                    ret[i]._czas = (czas < 0 || dt.Rows[i].IsNull(czas)) ? ret[i]._czas : (int)dt.Rows[i].ItemArray[czas];
                    // Date fields work the other way round from the fields above: a missing or
                    // null column sets them to null instead of keeping the earlier value.
                    ret[i]._data_start = (data_start >= 0 && !dt.Rows[i].IsNull(data_start)) ? new DateTime?((DateTime)dt.Rows[i].ItemArray[data_start]) : null;
                    ret[i]._data_end = (data_end >= 0 && !dt.Rows[i].IsNull(data_end)) ? new DateTime?((DateTime)dt.Rows[i].ItemArray[data_end]) : null;
                    ret[i]._data_stop = (data_stop >= 0 && !dt.Rows[i].IsNull(data_stop)) ? new DateTime?((DateTime)dt.Rows[i].ItemArray[data_stop]) : null;
                    // A missing or null Czy_zaznaczony is reset to true, whatever the first pass
                    // produced.
                    ret[i]._czy_zaznaczony = (czy_zaznaczony < 0 || dt.Rows[i].IsNull(czy_zaznaczony)) ? true : (bool)dt.Rows[i].ItemArray[czy_zaznaczony];
                };
                return ret;
            }


            /// <summary>
            /// Reads every remaining row of the reader into new records. The reader is not closed,
            /// and whoever opened it owns it.
            /// </summary>
            static public List<Poz> Parse(IDataReader reader)
            {
                List<Poz> ret = new List<Poz>();
                int dokzlc_poz_etap_id = -1;
                int dokzlc_poz_id = -1;
                int dokzlc_id = -1;
                int nrpoz = -1;
                int numer = -1;
                int nazwa = -1;
                int opis = -1;
                int kontrahent_id = -1;
                int kooperant = -1;
                int kooperant_adres = -1;
                int czas = -1;
                int data_start = -1;
                int data_end = -1;
                int data_stop = -1;
                int czy_zaznaczony = -1;
                // In the schema table, item 0 of each row is the column name and item 1 is its
                // ordinal, so each known name maps to the index used with reader[...].
                foreach (DataRow row in reader.GetSchemaTable().Rows) {
                    // Names are matched exactly. Columns that are not listed are skipped, and a
                    // field whose column never appears keeps -1.
                    switch (row[0].ToString()) {
                        case "dokzlc_poz_etap_id":
                            dokzlc_poz_etap_id = (int)row[1];
                            break;
                        case "dokzlc_poz_id":
                            dokzlc_poz_id = (int)row[1];
                            break;
                        case "dokzlc_id":
                            dokzlc_id = (int)row[1];
                            break;
                        case "nrpoz":
                            nrpoz = (int)row[1];
                            break;
                        case "numer":
                            numer = (int)row[1];
                            break;
                        case "nazwa":
                            nazwa = (int)row[1];
                            break;
                        case "opis":
                            opis = (int)row[1];
                            break;
                        case "kontrahent_id":
                            kontrahent_id = (int)row[1];
                            break;
                        case "kooperant":
                            kooperant = (int)row[1];
                            break;
                        case "kooperant_adres":
                            kooperant_adres = (int)row[1];
                            break;
                        case "czas":
                            czas = (int)row[1];
                            break;
                        case "data_start":
                            data_start = (int)row[1];
                            break;
                        case "data_end":
                            data_end = (int)row[1];
                            break;
                        case "data_stop":
                            data_stop = (int)row[1];
                            break;
                        case "czy_zaznaczony":
                            czy_zaznaczony = (int)row[1];
                            break;
                    }
                }
                // A fresh Poz is built for each row, so no value carries over from one row to the
                // next.
                while (reader.Read()) {
                    Poz item = new Poz();
                    // A missing or DBNull column gives 0. Otherwise the boxed value is unboxed,
                    // which needs a bigint column; any other type throws.
                    item._dokzlc_poz_etap_id = (dokzlc_poz_etap_id >= 0 && !reader.IsDBNull(dokzlc_poz_etap_id)) ? (long)reader[dokzlc_poz_etap_id] : 0;
                    item._dokzlc_poz_id = (dokzlc_poz_id >= 0 && !reader.IsDBNull(dokzlc_poz_id)) ? (long)reader[dokzlc_poz_id] : 0;
                    item._dokzlc_id = (dokzlc_id >= 0 && !reader.IsDBNull(dokzlc_id)) ? (long)reader[dokzlc_id] : 0;
                    // Both branches have to be short for the conditional expression, hence the
                    // explicit (short)0. The column must be smallint.
                    item._nrpoz = (nrpoz >= 0 && !reader.IsDBNull(nrpoz)) ? (short)reader[nrpoz] : (short)0;
                    item._numer = (numer >= 0 && !reader.IsDBNull(numer)) ? (int)reader[numer] : 0;
                    item._nazwa = (nazwa >= 0 && !reader.IsDBNull(nazwa)) ? (string)reader[nazwa] : "";
                    item._opis = (opis >= 0 && !reader.IsDBNull(opis)) ? (string)reader[opis] : "";
                    item._kontrahent_id = (kontrahent_id >= 0 && !reader.IsDBNull(kontrahent_id)) ? (long)reader[kontrahent_id] : 0;
                    item._kooperant = (kooperant >= 0 && !reader.IsDBNull(kooperant)) ? (string)reader[kooperant] : "";
                    item._kooperant_adres = (kooperant_adres >= 0 && !reader.IsDBNull(kooperant_adres)) ? (string)reader[kooperant_adres] : "";
                    item._czas = (czas >= 0 && !reader.IsDBNull(czas)) ? (int)reader[czas] : 0;
                    // A missing or null date stays null. Otherwise the value is unboxed into a
                    // DateTime?.
                    item._data_start = (data_start >= 0 && !reader.IsDBNull(data_start)) ? (DateTime?)reader[data_start] : null;
                    item._data_end = (data_end >= 0 && !reader.IsDBNull(data_end)) ? (DateTime?)reader[data_end] : null;
                    item._data_stop = (data_stop >= 0 && !reader.IsDBNull(data_stop)) ? (DateTime?)reader[data_stop] : null;
                    // With no usable column, the flag defaults to true, the same as the field
                    // initializer.
                    item._czy_zaznaczony = (czy_zaznaczony >= 0 && !reader.IsDBNull(czy_zaznaczony)) ? (bool)reader[czy_zaznaczony] : true;
                    ret.Add(item);
                }
                return ret;
            }

            /// <summary>
            /// Gives an independent Poz with the same field values. The copy constructor already
            /// sets every field, and the initializer assigns the same values again. Subscribers are
            /// not carried over.
            /// </summary>
            public Poz Clone() {
                return new Poz(this) {
					_dokzlc_poz_etap_id = this._dokzlc_poz_etap_id,
					_dokzlc_poz_id = this._dokzlc_poz_id,
					_dokzlc_id = this._dokzlc_id,
					_nrpoz = this._nrpoz,
					_numer = this._numer,
					_nazwa = this._nazwa,
					_opis = this._opis,
					_kontrahent_id = this._kontrahent_id,
					_kooperant = this._kooperant,
					_kooperant_adres = this._kooperant_adres,
					_czas = this._czas,
					_data_start = this._data_start,
					_data_end = this._data_end,
					_data_stop = this._data_stop,
					_czy_zaznaczony = this._czy_zaznaczony
				};
            }

			/// <summary>
			/// Raises one PropertyChanged event per name given, in order, and only when a handler
			/// is attached.
			/// </summary>
			protected virtual void OnPropertyChanged(params string[] propertyNames) {
				if (PropertyChanged != null) {
					foreach (string propertyName in propertyNames) {
						PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
					}
				}
			}

			public event PropertyChangedEventHandler PropertyChanged;

			/// <summary>
			/// Fields are checked in a fixed order, and the first difference decides the result.
			/// Any non-Poz object, including null, gives -1.
			/// </summary>
			public int CompareTo(object obj) {
				if (obj is Poz) {
					Poz t = obj as Poz;
					// The same instance is equal to itself without any field being checked.
					if ((object)t == this)
						return 0;
					int ret = -1;
					// The argument's value is compared against this one's. For example, an
					// argument id of 5 against this id of 3 gives 1, and 3 against 5 gives -1.
					ret = t.Dokzlc_poz_etap_id.CompareTo(this.Dokzlc_poz_etap_id);
					if (ret != 0) return ret;
					ret = -1;
					ret = t.Dokzlc_poz_id.CompareTo(this.Dokzlc_poz_id);
					if (ret != 0) return ret;
					ret = -1;
					ret = t.Dokzlc_id.CompareTo(this.Dokzlc_id);
					if (ret != 0) return ret;
					ret = -1;
					ret = t.Nrpoz.CompareTo(this.Nrpoz);
					if (ret != 0) return ret;
					ret = -1;
					ret = t.Numer.CompareTo(this.Numer);
					if (ret != 0) return ret;
					ret = -1;
					// The strings are compared with string.CompareTo on the argument's value, so
					// the culture-sensitive ordering of the current culture applies.
					ret = t.Nazwa.CompareTo(this.Nazwa);
					if (ret != 0) return ret;
					ret = -1;
					ret = t.Opis.CompareTo(this.Opis);
					if (ret != 0) return ret;
					ret = -1;
					ret = t.Kontrahent_id.CompareTo(this.Kontrahent_id);
					if (ret != 0) return ret;
					ret = -1;
					ret = t.Kooperant.CompareTo(this.Kooperant);
					if (ret != 0) return ret;
					ret = -1;
					// From here on, only equality is tested. Any difference in Kooperant_adres,
					// the dates or the flag returns 1, whichever side is larger.
					if (t.Kooperant_adres != this.Kooperant_adres)
						return 1;
					ret = -1;
					ret = t.Czas.CompareTo(this.Czas);
					if (ret != 0) return ret;
					ret = -1;
					DateTime? date0 = t.Data_start;
					DateTime? date1 = this.Data_start;
					// Two dates are equal when both are null or both hold the same value. If only
					// one is null, or the values differ, the result is 1.
					if ((date0.HasValue != date1.HasValue) || (date0.HasValue && date1.HasValue && date0.GetValueOrDefault() != date1.GetValueOrDefault()))
						return 1;
					ret = -1;
					date0 = t.Data_end;
					date1 = this.Data_end;
					if ((date0.HasValue != date1.HasValue) || (date0.HasValue && date1.HasValue && date0.GetValueOrDefault() != date1.GetValueOrDefault()))
						return 1;
					ret = -1;
					date0 = t.Data_stop;
					date1 = this.Data_stop;
					if ((date0.HasValue != date1.HasValue) || (date0.HasValue && date1.HasValue && date0.GetValueOrDefault() != date1.GetValueOrDefault()))
						return 1;
					ret = -1;
					// When every field matches, the records compare as 0.
					if (t.Czy_zaznaczony != this.Czy_zaznaczony)
						return 1;
					return 0;
				}
				else
					return -1;
			}
        }
    }

}
