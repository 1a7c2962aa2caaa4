/*
 * Keeps a bindable list of id and text pairs that can be passed to SQL Server as a two-column
 * table-valued parameter, or filled from an IDataReader.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections;
using System.Data.SqlClient;
using SytaVo.SQL.Typy;
using Microsoft.SqlServer.Server;


namespace SytaVo.SQL.Typy {
	internal class DTekst:BindingList<DTekst.Poz>, IEnumerable<SqlDataRecord> {

		/// <summary>
		/// Adds an item whose text is an empty string.
		/// </summary>
		public void Add(long dane_id) {
			Add(new DTekst.Poz(dane_id,""));
		}

		public void Add(long dane_id, String opis) {
			Add(new DTekst.Poz(dane_id, opis));
		}

		public DTekst() { }

		public DTekst(long dane_id,String opis):this(){
			Add(new DTekst.Poz(dane_id, opis));
		}

		/// <summary>
		/// The record has a bigint column and a varchar(1000) column. The same record instance is
		/// filled and yielded for each item, so it must be read before the next step.
		/// </summary>
		IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator() {
			SqlDataRecord ret = new SqlDataRecord(
				new SqlMetaData("dane_id", SqlDbType.BigInt),
				new SqlMetaData("dane",System.Data.SqlDbType.VarChar,1000)
				);
			foreach (Poz p in this) {
				ret.SetValue(0, p.Dane_id);
				ret.SetValue(1, p.Opis);
				yield return ret;
			}
		}

		public class Poz : INotifyPropertyChanged, IComparer<Poz> {
			//variables
			internal long _dane_id = 0;
			public long Dane_id {
				get {
					return _dane_id;
				}
				set {
					_dane_id = value;
					OnPropertyChanged(new PropertyChangedEventArgs("Dane_id"));
				}
			}
			internal string _opis = "";
			public string Opis {
				get {
					return _opis;
				}
				set {
					_opis = value;
					OnPropertyChanged(new PropertyChangedEventArgs("Opis"));
				}
			}

			/// <summary>
			/// Private, so apart from the public two-argument constructor, records are created only
			/// by Parse.
			/// </summary>
			private Poz() {}

			public Poz(long dane_id, string opis) {
				_dane_id = dane_id;
				_opis = opis;
			}

			/// <summary>
			/// Gets the ordinal of dane_id and opis from the schema table, then reads every row. A
			/// missing or null id gives 0 and missing or null text gives an empty string.
			/// </summary>
			static public DTekst Parse(IDataReader reader) {
				DTekst Ret = new DTekst();
				int dane_id = -1;
				int opis = -1;
				foreach (DataRow row in reader.GetSchemaTable().Rows) {
					switch (row[0].ToString()) {
						case "dane_id":
							dane_id = (int)row[1];
							break;
						case "opis":
							opis = (int)row[1];
							break;
					}
				}
				while (reader.Read()) {
					Poz item = new Poz();
					item._dane_id = (dane_id >= 0 && !reader.IsDBNull(dane_id)) ? (long)reader[dane_id] : 0;
					item._opis = (opis >= 0 && !reader.IsDBNull(opis)) ? (string)reader[opis] : "";
					Ret.Add(item);
				}
				return Ret;
			}

			private void OnPropertyChanged(PropertyChangedEventArgs e) {
				if (PropertyChanged != null) {
					PropertyChanged(this, e);
				}
			}

			public event PropertyChangedEventHandler PropertyChanged;

			/// <summary>
			/// Orders two items by Dane_id only and ignores Opis.
			/// </summary>
			public int Compare(Poz x, Poz y) {
				return x.Dane_id.CompareTo(y.Dane_id);
			}
		}
	}

}
