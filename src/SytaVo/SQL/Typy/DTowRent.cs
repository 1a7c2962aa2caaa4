/*
 * Holds rental line items as a list that a form can bind to, and can stream the same items to SQL
 * Server as table-valued rows. Each Poz raises PropertyChanged from every setter, so the
 * BindingList can pass edits on to bound controls. Enumerating the list through
 * IEnumerable<SqlDataRecord> turns each Poz into one record, with sixteen columns in a fixed
 * order.
 */
using Microsoft.SqlServer.Server;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace SytaVo.SQL.Typy
{
	#region datadictionary

	/// <summary>
	/// Enumerating as IEnumerable&lt;Poz&gt; gives the items themselves. Only code that treats the
	/// list as IEnumerable&lt;SqlDataRecord&gt; gets the record form.
	/// </summary>
	internal class DMtwRentPoz: BindingList<DMtwRentPoz.Poz>, IEnumerable<SqlDataRecord> {
		
		/// <summary>
		/// Implemented explicitly, so a plain foreach over the list still yields Poz objects. An
		/// empty list yields no records.
		/// </summary>
		IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator()
		{
			// One record object is built once and overwritten for every item. A consumer must read
			// each yielded record before asking for the next, because kept references all show the
			// latest item's values. The names, types, lengths and precisions here must match the
			// server-side table type column by column.
			SqlDataRecord ret = new SqlDataRecord(	
				new SqlMetaData("rent_id", System.Data.SqlDbType.BigInt),
				new SqlMetaData("towar_id", System.Data.SqlDbType.BigInt),
				new SqlMetaData("cennik_id", System.Data.SqlDbType.BigInt),
				new SqlMetaData("czy_stala_cena", System.Data.SqlDbType.Bit),
				new SqlMetaData("cena", System.Data.SqlDbType.Decimal, 10, 2),
				new SqlMetaData("ilosc", System.Data.SqlDbType.SmallInt),
				new SqlMetaData("czas_end", System.Data.SqlDbType.SmallDateTime),
				new SqlMetaData("stan_przed", System.Data.SqlDbType.Decimal, 10, 3),
				new SqlMetaData("stan_po", System.Data.SqlDbType.Decimal, 10, 3),
				new SqlMetaData("kaucja", System.Data.SqlDbType.Money),
				new SqlMetaData("wartosc", System.Data.SqlDbType.Money),
			    new SqlMetaData("mtw_karta_id", System.Data.SqlDbType.BigInt),
			    new SqlMetaData("mtw_symbol", System.Data.SqlDbType.VarChar, 30),
			    new SqlMetaData("mtw_klucz", System.Data.SqlDbType.VarChar, 20),
			    new SqlMetaData("mtw_nazwa", System.Data.SqlDbType.VarChar, 150),
			    new SqlMetaData("opis", System.Data.SqlDbType.VarChar, 100));
			
			// Column ordinal cursor, shared by all the SetValue calls below.
			int c = 0;
			foreach(Poz r in this) {
				// Reset to -1 for each item so that the first ++c writes ordinal 0 (rent_id) and
				// the sixteenth writes ordinal 15 (opis). A column added to the metadata needs a
				// SetValue at the same position, or every later value shifts into the wrong
				// column.
				c=-1;
				ret.SetValue(++c, r.Rent_id);
				ret.SetValue(++c, r.Towar_id);
				ret.SetValue(++c, r.Cennik_id);
				ret.SetValue(++c, r.Czy_stala_cena);
				ret.SetValue(++c, r.Cena);
				ret.SetValue(++c, r.Ilosc);
				ret.SetValue(++c, r.Czas_end);
				ret.SetValue(++c, r.Stan_przed);
				ret.SetValue(++c, r.Stan_po);
				ret.SetValue(++c, r.Kaucja);
				ret.SetValue(++c, r.Wartosc);
			    ret.SetValue(++c, r.MtwKarta_id);
			    ret.SetValue(++c, r.MtwSymbol);
			    ret.SetValue(++c, r.MtwKlucz);
			    ret.SetValue(++c, r.MtwNazwa);
			    ret.SetValue(++c, r.Opis);

				// Yields the same record instance each time, now holding this item's values.
				yield return ret;
			}
		}

		/// <summary>
		/// One rental line. Its properties map one-to-one onto the record columns built above.
		/// </summary>
		public class Poz: INotifyPropertyChanged
		{
			internal long _rent_id;
			internal long _towar_id;
			internal long _cennik_id;
			internal decimal _kaucja;
			internal short _ilosc;
			internal decimal _cena;
			internal bool _czy_stala_cena;
			internal DateTime _czas_end;
			internal decimal _stan_przed;
			internal decimal _stan_po;
			internal decimal _wartosc;
			internal long _mtwKarta_id; 
			/// <summary>
			/// String fields start as empty strings rather than null.
			/// </summary>
			internal string _mtwSymbol="";
			internal string _mtwKlucz="";
			internal string _mtwNazwa="";
			internal string _opis="";
		
			public long Rent_id {
				get { return this._rent_id; }
				set {
					// Setters raise the event even when the new value equals the old one, so bound
					// controls refresh on every assignment.
					this._rent_id = value;
					OnPropertyChanged(new PropertyChangedEventArgs("Rent_id"));
				}
			}
		
			public long Towar_id {
				get { return this._towar_id; }
				set {
					this._towar_id = value;
					OnPropertyChanged(new PropertyChangedEventArgs("Towar_id"));
				}
			}
		
			public long Cennik_id {
				get { return this._cennik_id; }
				set {
					this._cennik_id = value;
					OnPropertyChanged(new PropertyChangedEventArgs("Cennik_id"));
				}
			}
		
			public decimal Kaucja {
				get { return this._kaucja; }
				set {
					this._kaucja = value;
					OnPropertyChanged(new PropertyChangedEventArgs("Kaucja"));
				}
			}
			
			public short Ilosc {
				get { return this._ilosc; }
				set {
					this._ilosc = value;
					OnPropertyChanged(new PropertyChangedEventArgs("Ilosc"));
				}
			}
		
			public decimal Cena {
				get { return this._cena; }
				set {
					this._cena = value;
					OnPropertyChanged(new PropertyChangedEventArgs("Cena"));
				}
			}
		
			public bool Czy_stala_cena {
				get { return this._czy_stala_cena; }
				set {
					this._czy_stala_cena = value;
					OnPropertyChanged(new PropertyChangedEventArgs("Czy_stala_cena"));
				}
			}
			
			public System.DateTime Czas_end {
				get { return this._czas_end; }
				set {
					this._czas_end = value;
					OnPropertyChanged(new PropertyChangedEventArgs("Czas_end"));
				}
			}
			
			public decimal Stan_przed {
				get { return this._stan_przed; }
				set {
					this._stan_przed = value;
					OnPropertyChanged(new PropertyChangedEventArgs("Stan_przed"));
				}
			}
			
			public decimal Stan_po {
				get { return this._stan_po; }
				set {
					this._stan_po = value;
					OnPropertyChanged(new PropertyChangedEventArgs("Stan_po"));
				}
			}
			
			public decimal Wartosc {
				get { return this._wartosc; }
				set {
					this._wartosc = value;
					OnPropertyChanged(new PropertyChangedEventArgs("Wartosc"));
				}
			}
		
			public long MtwKarta_id
			{
				get { return this._mtwKarta_id; }
				set
				{
					this._mtwKarta_id = value;
					OnPropertyChanged(new PropertyChangedEventArgs("MtwKarta_id"));
				}
			}
			public string MtwSymbol
			{
				get { return this._mtwSymbol; }
				set
				{
					this._mtwSymbol = value;
					OnPropertyChanged(new PropertyChangedEventArgs("MtwSymbol"));
				}
			}
			public string MtwKlucz
			{
				get { return this._mtwKlucz; }
				set
				{
					this._mtwKlucz = value;
					OnPropertyChanged(new PropertyChangedEventArgs("MtwKlucz"));
				}
			}
			public string MtwNazwa
			{
				get { return this._mtwNazwa; }
				set
				{
					this._mtwNazwa = value;
					OnPropertyChanged(new PropertyChangedEventArgs("MtwNazwa"));
				}
			}
			public string Opis
			{
				get { return this._opis; }
				set
				{
					this._opis = value;
					OnPropertyChanged(new PropertyChangedEventArgs("Opis"));
				}
			}
			

			/// <summary>
			/// Raises the event only when there is at least one subscriber. With no handlers
			/// attached, setters just store the value.
			/// </summary>
			private void OnPropertyChanged(PropertyChangedEventArgs e)
			{
				if (this.PropertyChanged != null)
				  this.PropertyChanged(this, e);
			}

			/// <summary>
			/// The BindingList subscribes to this event on items it holds, so it can report
			/// per-item changes to the bound UI.
			/// </summary>
			public event PropertyChangedEventHandler PropertyChanged;
		}
	}
	
	#endregion
}
