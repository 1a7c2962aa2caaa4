/*
 * Holds the copied goods lines of a document as a bindable list and sends them to SQL Server as a
 * table-valued parameter, one SqlDataRecord per line. Each nested Poz carries one line's values
 * and raises PropertyChanged from its setters, which the binding list can listen to. Poz.Parse
 * builds lines from an IDataReader by looking up column ordinals by name, so missing columns
 * simply get defaults. Lists and lines compare field by field, and Clone gives a detached copy of
 * a line.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.SqlServer.Server;
using System.Data;

namespace SytaVo.SQL.Typy
{
	/// <summary>
	/// Typ parametru tabelowego: Pozycja dokumentu kopiowania towarów
	/// </summary>
	internal class DDokKopPoz : BindingList<DDokKopPoz.Poz>, System.Collections.Generic.IEnumerable<SqlDataRecord>, System.Collections.Generic.IEnumerable<DDokKopPoz.Poz>, IComparable
	{
		/// <summary>
		/// Hides the inherited Add and locks on the list while adding, but it is private, so only
		/// calls made inside this class reach it; calls through a BindingList or IList reference
		/// still go to the base method without the lock.
		/// </summary>
		private new void Add(DDokKopPoz.Poz item)
		{
			lock (this)
			{
				base.Add(item);
			}
		}

		/// <summary>
		/// Ogólne - wymagane do wysłania parametru tabelarycznego
		/// </summary>
		/// <returns></returns>
		System.Collections.Generic.IEnumerator<SqlDataRecord> System.Collections.Generic.IEnumerable<SqlDataRecord>.GetEnumerator()
		{
			// The column names, types and order here must match the server's table type and the
			// SetValue calls below; ilosc is decimal(10,3) and both text columns are limited to
			// 250 characters.
			SqlDataRecord rec = new SqlDataRecord(
				new SqlMetaData("dokpoz_id_nad", SqlDbType.BigInt),
				new SqlMetaData("dokpoz_id", SqlDbType.BigInt),
				new SqlMetaData("doknag_id", SqlDbType.BigInt),
				new SqlMetaData("nrpoz", SqlDbType.SmallInt),
				new SqlMetaData("towar_id", SqlDbType.BigInt),
				new SqlMetaData("towar", SqlDbType.VarChar, 250),
				new SqlMetaData("data", SqlDbType.SmallDateTime),
				new SqlMetaData("ilosc", SqlDbType.Decimal, 10, 3),
				new SqlMetaData("jm_id", SqlDbType.BigInt),
				new SqlMetaData("opis", SqlDbType.VarChar, 250)
			);

			// One record instance is reused for every line, so each column is overwritten in place
			// instead of allocating a record per row.
			int ord = 0;
			foreach (DDokKopPoz.Poz p in this)
			{
				// The index restarts at 0 for every line, so positions 0 to 9 line up with the ten
				// metadata entries in declaration order.
				ord = 0;
				rec.SetValue(ord++, p.DokPoz_id_nad);
				rec.SetValue(ord++, p.DokPoz_id);
				rec.SetValue(ord++, p.DokNag_id);
				rec.SetValue(ord++, p.NrPoz);
				rec.SetValue(ord++, p.Towar_id);
				rec.SetValue(ord++, p.Towar);
				// DateTime.MinValue cannot be stored in smalldatetime, whose range starts in 1900,
				// so an unset date, which Parse produces for a missing or null column, is sent as
				// 1 January 2000.
				rec.SetValue(ord++, p.Data == DateTime.MinValue ? new DateTime(2000, 1, 1) : p.Data);
				
				rec.SetValue(ord++, p.Ilosc);
				rec.SetValue(ord++, p.Jm_id);
				rec.SetValue(ord++, p.Opis);

				// The same record object is yielded each time, so a consumer must read it before
				// advancing; holding on to earlier records only shows the latest line's values.
				yield return rec;
			}
		}

		System.Collections.Generic.IEnumerator<DDokKopPoz.Poz> System.Collections.Generic.IEnumerable<DDokKopPoz.Poz>.GetEnumerator()
		{
			return base.GetEnumerator();
		}

		/// <summary>
		/// Resolves to the public generic enumerator inherited from the base collection, so
		/// non-generic enumeration yields Poz items, not SqlDataRecords.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		#region IComparable i inne

		/// <summary>
		/// Returns 0 for the same instance or for lists whose lines all compare equal, -1 for a
		/// non-list argument or a different line count, otherwise the first non-zero line
		/// comparison.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj is DDokKopPoz)
			{
				DDokKopPoz obj2 = obj as DDokKopPoz;

				if (obj2 != this)
				{
					if (obj2.Count != this.Count)
						return -1;

					for (int i = 0; i < obj2.Count; i++)
					{
						// Because Poz.CompareTo compares the argument's fields against its own,
						// this yields this list's line against the other's: if this[0].NrPoz is 1
						// and obj2[0].NrPoz is 2, the result is -1.
						int r = obj2[i].CompareTo(this[i]);
						if (r != 0)
							return r;
					}
				}

				return 0;
			}

			return -1;

		}

		#endregion

		/// <summary>
		/// Klasa odzwierciedlająca typ pozycji
		/// </summary>
		public class Poz : INotifyPropertyChanged, IComparable, ICloneable
		{
			public const int RABAT_DECIMAL_PLACES = 1;

			/// <summary>
			/// Odwołanie do pozycji nadrzędnej (albo null)
			/// </summary>
			protected Int64 _dokPoz_id_nad;
			/// <summary>
			/// ID pozycji dokumentu
			/// </summary>
			protected Int64 _dokPoz_id;
			/// <summary>
			/// ID nagłówka dokumentu
			/// </summary>
			protected Int64 _dokNag_id;
			/// <summary>
			/// Numer pozycji
			/// </summary>
			protected Int16 _nrPoz;
			/// <summary>
			/// ID towaru
			/// </summary>
			protected Int64 _towar_id;
			/// <summary>
			/// Towar
			/// </summary>
			protected string _towar = "";
			/// <summary>
			/// Data określająca kiedy towar był pobrany lub kiedy qty jest bilansem końcowym - drugie znaczenie
			/// </summary>
			protected DateTime _data;
			/// <summary>
			/// Ilość
			/// </summary>
			protected decimal _ilosc;
			/// <summary>
			/// ID jednostki miary
			/// </summary>
			protected Int64 _jm_id = 1; // SZTUKI standardowo
			/// <summary>
			/// Jednostka
			/// </summary>
			protected string _jm;
			/// <summary>
			/// Opis pozycji
			/// </summary>
			protected string _opis = "";

			#region property
			/// <summary>
			/// Pobranie ID nadpozycji / ustawienie ID nadpozycji
			/// </summary>
			public Int64 DokPoz_id_nad
			{
				get { return _dokPoz_id_nad; }
				set { _dokPoz_id_nad = value;  this.OnPropertyChanged(new string[] { "DokPoz_id_nad" }); }
			}

			public Int64 DokPoz_id
			{
				get { return _dokPoz_id; }
				set { _dokPoz_id = value;  this.OnPropertyChanged(new string[] { "DokPoz_id" }); }
			}

			public Int64 DokNag_id
			{
				get { return _dokNag_id; }
				set { _dokNag_id = value;  this.OnPropertyChanged(new string[] { "DokNag_id" }); }
			}

			public Int16 NrPoz
			{
				get { return _nrPoz; }
				set { _nrPoz = value;  this.OnPropertyChanged(new string[] { "NrPoz" }); }
			}

			public Int64 Towar_id
			{
				get { return _towar_id; }
				set { _towar_id = value;  this.OnPropertyChanged(new string[] { "Towar_id" }); }
			}

			public string Towar
			{
				get { return _towar; }
				set { _towar = value;  this.OnPropertyChanged(new string[] { "Towar" }); }
			}

			public DateTime Data
			{
				get { return _data; }
				set { _data = value;  this.OnPropertyChanged(new string[] { "Data" }); }
			}

			public decimal Ilosc
			{
				get { return _ilosc; }
				// Unlike the other setters, which notify even when the value is unchanged, this
				// one raises PropertyChanged only on a real change.
				set { if (_ilosc != value) { _ilosc = value;  this.OnPropertyChanged(new string[] { "Ilosc" }); } }
			}

			public Int64 Jm_id
			{
				get { return _jm_id; }
				set { _jm_id = value;  this.OnPropertyChanged(new string[] { "Jm_id" }); }
			}

			public string Jm
			{
				get { return _jm; }
				set { _jm = value;  this.OnPropertyChanged(new string[] { "Jm" }); }
			}

			public string Opis
			{
				get { return _opis; }
				set { _opis = value;  this.OnPropertyChanged(new string[] { "Opis" }); }
			}

			#endregion

			#region parse

			/// <summary>
			/// Metoda statyczna do odczytywania przekazanego reader i parsowania
			/// </summary>
			/// <returns></returns>
			public static List<Poz> Parse(IDataReader reader)
			{
				List<DDokKopPoz.Poz> _list = new List<DDokKopPoz.Poz>();
				// An ordinal of -1 marks a column absent from the result set; every such field
				// then falls back to its default below.
				Int32 OD_dokpoz_id_nad = -1;
				Int32 OD_dokpoz_id = -1;
				Int32 OD_doknag_id = -1;
				Int32 OD_nrpoz = -1;
				Int32 OD_towar_id = -1;
				Int32 OD_towar = -1;
				Int32 OD_jm_id = -1;
				Int32 OD_Jm = -1;
				Int32 OD_data = -1;
				Int32 OD_ilosc = -1;
				Int32 OD_opis = -1;

				// In a schema table, column 0 holds the column name and column 1 its ordinal;
				// names are matched case-sensitively and unknown columns are ignored.
				foreach (DataRow drow in reader.GetSchemaTable().Rows)
				{
					switch (drow[0].ToString())
					{
						case "dokpoz_id_nad":
							OD_dokpoz_id_nad = (Int32)drow[1];
							break;
						case "dokpoz_id":
							OD_dokpoz_id = (Int32)drow[1];
							break;
						case "doknag_id":
							OD_doknag_id = (Int32)drow[1];
							break;
						case "towar_id":
							OD_towar_id = (Int32)drow[1];
							break;
						case "jm_id":
							OD_jm_id = (Int32)drow[1];
							break;
						case "jm":
							OD_Jm = (Int32)drow[1];
							break;
						case "nrpoz":
							OD_nrpoz = (Int32)drow[1];
							break;
						case "towar":
							OD_towar = (Int32)drow[1];
							break;
						case "data":
							OD_data = (Int32)drow[1];
							break;
						case "ilosc":
							OD_ilosc = (Int32)drow[1];
							break;
						case "opis":
							OD_opis = (Int32)drow[1];
							break;
					}
				}
	
				while(reader.Read())
				{
					DDokKopPoz.Poz p = new DDokKopPoz.Poz();
					// The casts unbox, so the column types must match exactly: bigint to Int64,
					// smallint to Int16, decimal to decimal; a different type throws
					// InvalidCastException.
					p._dokPoz_id = OD_dokpoz_id >= 0 && !reader.IsDBNull(OD_dokpoz_id) ? (Int64)reader[OD_dokpoz_id] : 0;
					p._dokPoz_id_nad = OD_dokpoz_id_nad >= 0 && !reader.IsDBNull(OD_dokpoz_id_nad) ? (Int64)reader[OD_dokpoz_id_nad] : 0;
					p._dokNag_id = OD_doknag_id >= 0 && !reader.IsDBNull(OD_doknag_id) ? (Int64)reader[OD_doknag_id] : 0;
					p._towar_id = OD_towar_id >= 0 && !reader.IsDBNull(OD_towar_id) ? (Int64)reader[OD_towar_id] : 0;
					// A missing or null jm_id becomes 0 here, not the default of 1 that a newly
					// constructed Poz has.
					p._jm_id = OD_jm_id >= 0 && !reader.IsDBNull(OD_jm_id) ? (Int64)reader[OD_jm_id] : 0;
					p._jm = OD_Jm >= 0 && !reader.IsDBNull(OD_Jm) ? (string)reader[OD_Jm] : "";
					p._nrPoz = OD_nrpoz >= 0 && !reader.IsDBNull(OD_nrpoz) ? (Int16)reader[OD_nrpoz] : (Int16)0;
					p._towar = OD_towar >= 0 && !reader.IsDBNull(OD_towar) ? (string)reader[OD_towar] : "";
					// An absent or null date becomes DateTime.MinValue, which the table-parameter
					// enumerator later maps to 2000-01-01.
					p._data = OD_data >= 0 && !reader.IsDBNull(OD_data) ? (DateTime)reader[OD_data] : DateTime.MinValue;
					p._ilosc = OD_ilosc >= 0 && !reader.IsDBNull(OD_ilosc) ? (decimal)reader[OD_ilosc] : 0;
					p._opis = OD_opis >= 0 && !reader.IsDBNull(OD_opis) ? (string)reader[OD_opis] : "";

					_list.Add(p);
				}
				
				return _list;
			}


			#endregion
			
			#region ogólne

			/// <summary>
			/// Raises one PropertyChanged event per name passed, and does nothing when there are no
			/// subscribers.
			/// </summary>
			protected virtual void OnPropertyChanged(params string[] propertyNames)
			{
				if (this.PropertyChanged != null)
					foreach (string pr in propertyNames)
						this.PropertyChanged(this, new PropertyChangedEventArgs(pr));
			}

			public event PropertyChangedEventHandler PropertyChanged;

			#endregion

			#region IComparable, IClonable

			public int CompareTo(object obj)
			{
				if (obj is DDokKopPoz.Poz)
				{
					DDokKopPoz.Poz obj1 = obj as DDokKopPoz.Poz;

					if (obj1 == this)
						return 0;

					int r = -1;

					// Fields are compared as the argument's value against this line's, so if this
					// NrPoz is 3 and the argument's is 5 the result is 1; the chain runs NrPoz,
					// DokNag_id, DokPoz_id, DokPoz_id_nad, Ilosc, Jm_id, Opis, Towar, Towar_id,
					// and Data and Jm play no part.
					r = obj1._nrPoz.CompareTo(this._nrPoz);
					if (r != 0) return r;
					r = -1;

					r = obj1._dokNag_id.CompareTo(this._dokNag_id);
					if (r != 0) return r;
					r = -1;

					r = obj1._dokPoz_id.CompareTo(this._dokPoz_id);
					if (r != 0) return r;
					r = -1;

					r = obj1._dokPoz_id_nad.CompareTo(this._dokPoz_id_nad);
					if (r != 0) return r;
					r = -1;

					r = obj1._ilosc.CompareTo(this._ilosc);
					if (r != 0) return r;
					r = -1;

					r = obj1._jm_id.CompareTo(this._jm_id);
					if (r != 0) return r;
					r = -1;

					r = obj1._opis.CompareTo(this._opis);
					if (r != 0) return r;
					r = -1;

					r = obj1._towar.CompareTo(this._towar);
					if (r != 0) return r;
					r = -1;

					r = obj1._towar_id.CompareTo(this._towar_id);
					if (r != 0) return r;
					r = -1;
					
					return 0;
				}

				return -1;
			}

			public object Clone()
			{
				// Copies the backing fields directly, so the copy raises no change events while it
				// is built and starts with no PropertyChanged subscribers; the string fields share
				// the same immutable string instances.
				return new Poz()
				{
					_dokNag_id = this._dokNag_id,
					_dokPoz_id = this._dokPoz_id,
					_dokPoz_id_nad = this._dokPoz_id_nad,
					_data = this._data,
					_ilosc = this._ilosc,
					_jm_id = this._jm_id,
					_jm = this._jm,
					_nrPoz = this._nrPoz,
					_opis = this._opis,
					_towar = this._towar,
					_towar_id = this._towar_id
				};
			}

			#endregion
		}
	}
}
