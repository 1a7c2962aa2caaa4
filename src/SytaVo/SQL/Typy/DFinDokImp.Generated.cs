/*
 * Keeps an editable list of 23-field row objects and converts it to and from database rows.
 * Enumerating the list as SqlDataRecord streams each row into one record shaped as 23 columns, in
 * the form SqlClient accepts for a structured (table-valued) parameter. Poz.Parse goes the other
 * way: it maps an IDataReader's columns by name and builds one Poz per result row. Each Poz raises
 * PropertyChanged on every property set, so the BindingList base can report item edits to bound
 * controls.
 */
namespace SytaVo.SQL.Typy
{
	using System;
	using System.Data;
	using System.Data.SqlTypes;
	using Microsoft.SqlServer.Server;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.Collections;
	
	#region DFinDokImp
	
	/// <summary>
	/// The base BindingList holds the Poz items; the second interface turns the same items into
	/// SqlDataRecord rows. The two enumerators are separate, so a plain foreach over the list still
	/// yields Poz objects.
	/// </summary>
	internal class DFinDokImp : BindingList<DFinDokImp.Poz>, IEnumerable<SqlDataRecord>
	{
		
		/// <summary>
		/// Builds the column schema once per enumeration, then refills that one record for each Poz
		/// and yields it. Rows are produced lazily, so items added or removed during enumeration
		/// affect the stream.
		/// </summary>
		IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator()
		{
			// The SqlMetaData order fixes each column's ordinal, from 0 for dane_id to 22 for
			// opisp. The SetValue calls below depend on that order, so a column inserted here must
			// be inserted at the same place below.
			var rec = new SqlDataRecord(
				new SqlMetaData("dane_id",System.Data.SqlDbType.BigInt,true,false,System.Data.SqlClient.SortOrder.Unspecified, -1),
				new SqlMetaData("import_id",System.Data.SqlDbType.BigInt),
				new SqlMetaData("folder",System.Data.SqlDbType.VarChar,60L),
				new SqlMetaData("dowod_typ",System.Data.SqlDbType.VarChar,60L),
				new SqlMetaData("dowod",System.Data.SqlDbType.VarChar,30L),
				new SqlMetaData("identyfikator",System.Data.SqlDbType.VarChar,30L),
				new SqlMetaData("opisn",System.Data.SqlDbType.VarChar,150L),
				new SqlMetaData("data_dow",System.Data.SqlDbType.Date),
				new SqlMetaData("data_ksi",System.Data.SqlDbType.Date),
				new SqlMetaData("data_dok",System.Data.SqlDbType.Date),
				new SqlMetaData("data_ope",System.Data.SqlDbType.Date),
				new SqlMetaData("nrpoz",System.Data.SqlDbType.SmallInt),
				new SqlMetaData("konto_wn",System.Data.SqlDbType.VarChar,150L),
				new SqlMetaData("konto_ma",System.Data.SqlDbType.VarChar,150L),
				new SqlMetaData("kwota",System.Data.SqlDbType.Money),
				new SqlMetaData("kwota_pln",System.Data.SqlDbType.Money),
				new SqlMetaData("waluta",System.Data.SqlDbType.VarChar,3L),
				new SqlMetaData("kurs",System.Data.SqlDbType.Money),
				new SqlMetaData("identpoz",System.Data.SqlDbType.VarChar,30L),
				new SqlMetaData("dokument",System.Data.SqlDbType.VarChar,150L),
				new SqlMetaData("data_pla",System.Data.SqlDbType.Date),
				new SqlMetaData("ilosc",System.Data.SqlDbType.Money),
				new SqlMetaData("opisp",System.Data.SqlDbType.VarChar,150L)
			);
			// Column cursor, reset at the start of each row.
			int i = 0;

			foreach (var row in this)
			{
				// The bare increment after this reset skips ordinal 0 (dane_id), so Import_id
				// lands in ordinal 1 and Opisp in ordinal 22.
				i = 0;
					// dane_id
				i++;
					// import_id
				rec.SetValue(i++, row.Import_id);
					// folder
				rec.SetValue(i++, row.Folder);
					// dowod_typ
				rec.SetValue(i++, row.Dowod_typ);
					// dowod
				rec.SetValue(i++, row.Dowod);
					// identyfikator
				rec.SetValue(i++, row.Identyfikator);
					// opisn
				rec.SetValue(i++, row.Opisn);
					// data_dow
				rec.SetValue(i++, row.Data_dow);
					// data_ksi
				rec.SetValue(i++, row.Data_ksi);
					// data_dok
				rec.SetValue(i++, row.Data_dok);
					// data_ope
				rec.SetValue(i++, row.Data_ope);
					// nrpoz
				rec.SetValue(i++, row.Nrpoz);
					// konto_wn
				rec.SetValue(i++, row.Konto_wn);
					// konto_ma
				rec.SetValue(i++, row.Konto_ma);
					// kwota
				rec.SetValue(i++, row.Kwota);
					// kwota_pln
				rec.SetValue(i++, row.Kwota_pln);
					// waluta
				rec.SetValue(i++, row.Waluta);
					// kurs
				rec.SetValue(i++, row.Kurs);
					// identpoz
				rec.SetValue(i++, row.Identpoz);
					// dokument
				rec.SetValue(i++, row.Dokument);
					// data_pla
				rec.SetValue(i++, row.Data_pla);
					// ilosc
				rec.SetValue(i++, row.Ilosc);
					// opisp
				rec.SetValue(i++, row.Opisp);
				// The same record instance is yielded for every row and overwritten on the next
				// step. A consumer must read or copy its values before advancing; storing the
				// yielded objects leaves 23 references to whatever the last row held.
				yield return rec;
			}
		}
		
		/// <summary>
		/// Row object with one backing field per column. BindingList subscribes to PropertyChanged
		/// on items of this type, so a setter call on an item in the list also raises ListChanged
		/// for that item.
		/// </summary>
		public class Poz : INotifyPropertyChanged
		{
			private Int64 _dane_id_val;
			/// <summary>
			/// Every setter assigns and then raises PropertyChanged, even when the new value equals
			/// the old one. Code that writes the backing fields directly, as the constructor and
			/// Parse do, raises nothing.
			/// </summary>
			public Int64 Dane_id
			{
				get { return _dane_id_val;}
				set
				{
					_dane_id_val = value;
					OnPropertyChanged("Dane_id");
				}
			}

			private Int64 _import_id_val;
			public Int64 Import_id
			{
				get { return _import_id_val;}
				set
				{
					_import_id_val = value;
					OnPropertyChanged("Import_id");
				}
			}

			private String _folder_val;
			public String Folder
			{
				get { return _folder_val;}
				set
				{
					_folder_val = value;
					OnPropertyChanged("Folder");
				}
			}

			private String _dowod_typ_val;
			public String Dowod_typ
			{
				get { return _dowod_typ_val;}
				set
				{
					_dowod_typ_val = value;
					OnPropertyChanged("Dowod_typ");
				}
			}

			private String _dowod_val;
			public String Dowod
			{
				get { return _dowod_val;}
				set
				{
					_dowod_val = value;
					OnPropertyChanged("Dowod");
				}
			}

			private String _identyfikator_val;
			public String Identyfikator
			{
				get { return _identyfikator_val;}
				set
				{
					_identyfikator_val = value;
					OnPropertyChanged("Identyfikator");
				}
			}

			private String _opisn_val;
			public String Opisn
			{
				get { return _opisn_val;}
				set
				{
					_opisn_val = value;
					OnPropertyChanged("Opisn");
				}
			}

			/// <summary>
			/// The date properties are non-nullable DateTime. Parse stores DateTime.MinValue for a
			/// missing or NULL date, and the Date columns of the record can hold that value.
			/// </summary>
			private DateTime _data_dow_val;
			public DateTime Data_dow
			{
				get { return _data_dow_val;}
				set
				{
					_data_dow_val = value;
					OnPropertyChanged("Data_dow");
				}
			}

			private DateTime _data_ksi_val;
			public DateTime Data_ksi
			{
				get { return _data_ksi_val;}
				set
				{
					_data_ksi_val = value;
					OnPropertyChanged("Data_ksi");
				}
			}

			private DateTime _data_dok_val;
			public DateTime Data_dok
			{
				get { return _data_dok_val;}
				set
				{
					_data_dok_val = value;
					OnPropertyChanged("Data_dok");
				}
			}

			private DateTime _data_ope_val;
			public DateTime Data_ope
			{
				get { return _data_ope_val;}
				set
				{
					_data_ope_val = value;
					OnPropertyChanged("Data_ope");
				}
			}

			private short _nrpoz_val;
			public short Nrpoz
			{
				get { return _nrpoz_val;}
				set
				{
					_nrpoz_val = value;
					OnPropertyChanged("Nrpoz");
				}
			}

			private String _konto_wn_val;
			public String Konto_wn
			{
				get { return _konto_wn_val;}
				set
				{
					_konto_wn_val = value;
					OnPropertyChanged("Konto_wn");
				}
			}

			private String _konto_ma_val;
			public String Konto_ma
			{
				get { return _konto_ma_val;}
				set
				{
					_konto_ma_val = value;
					OnPropertyChanged("Konto_ma");
				}
			}

			private Decimal _kwota_val;
			public Decimal Kwota
			{
				get { return _kwota_val;}
				set
				{
					_kwota_val = value;
					OnPropertyChanged("Kwota");
				}
			}

			private Decimal _kwota_pln_val;
			public Decimal Kwota_pln
			{
				get { return _kwota_pln_val;}
				set
				{
					_kwota_pln_val = value;
					OnPropertyChanged("Kwota_pln");
				}
			}

			private String _waluta_val;
			public String Waluta
			{
				get { return _waluta_val;}
				set
				{
					_waluta_val = value;
					OnPropertyChanged("Waluta");
				}
			}

			private Decimal _kurs_val;
			public Decimal Kurs
			{
				get { return _kurs_val;}
				set
				{
					_kurs_val = value;
					OnPropertyChanged("Kurs");
				}
			}

			private String _identpoz_val;
			public String Identpoz
			{
				get { return _identpoz_val;}
				set
				{
					_identpoz_val = value;
					OnPropertyChanged("Identpoz");
				}
			}

			private String _dokument_val;
			public String Dokument
			{
				get { return _dokument_val;}
				set
				{
					_dokument_val = value;
					OnPropertyChanged("Dokument");
				}
			}

			private DateTime _data_pla_val;
			public DateTime Data_pla
			{
				get { return _data_pla_val;}
				set
				{
					_data_pla_val = value;
					OnPropertyChanged("Data_pla");
				}
			}

			private Decimal _ilosc_val;
			public Decimal Ilosc
			{
				get { return _ilosc_val;}
				set
				{
					_ilosc_val = value;
					OnPropertyChanged("Ilosc");
				}
			}

			private String _opisp_val;
			public String Opisp
			{
				get { return _opisp_val;}
				set
				{
					_opisp_val = value;
					OnPropertyChanged("Opisp");
				}
			}

			public Poz() {}
			/// <summary>
			/// Assigns the backing fields directly, so building a Poz this way fires no
			/// PropertyChanged events.
			/// </summary>
			public Poz(Int64 dane_id, Int64 import_id, String folder, String dowod_typ, String dowod, String identyfikator, String opisn, DateTime data_dow, DateTime data_ksi, DateTime data_dok, DateTime data_ope, short nrpoz, String konto_wn, String konto_ma, Decimal kwota, Decimal kwota_pln, String waluta, Decimal kurs, String identpoz, String dokument, DateTime data_pla, Decimal ilosc, String opisp)
			{
				_dane_id_val = dane_id;
				_import_id_val = import_id;
				_folder_val = folder;
				_dowod_typ_val = dowod_typ;
				_dowod_val = dowod;
				_identyfikator_val = identyfikator;
				_opisn_val = opisn;
				_data_dow_val = data_dow;
				_data_ksi_val = data_ksi;
				_data_dok_val = data_dok;
				_data_ope_val = data_ope;
				_nrpoz_val = nrpoz;
				_konto_wn_val = konto_wn;
				_konto_ma_val = konto_ma;
				_kwota_val = kwota;
				_kwota_pln_val = kwota_pln;
				_waluta_val = waluta;
				_kurs_val = kurs;
				_identpoz_val = identpoz;
				_dokument_val = dokument;
				_data_pla_val = data_pla;
				_ilosc_val = ilosc;
				_opisp_val = opisp;
			}

			/// <summary>
			///  Parse IDataReader to a list of DFinDokImp.Poz
			/// </summary>
			/// <param name="reader">
			///   IDataReader, 
			/// </param>
			public static List<Poz> Parse(IDataReader reader)
			{
				// Reads the schema first and the rows second, and leaves the reader open. Reading
				// stops at the end of the current result set.
				List<Poz> data = new List<Poz>();
				// -1 marks a column that the reader does not return. Every field read below tests
				// for >= 0 first, so absent columns fall back to a default instead of throwing.
				int dane_id = -1;
				int import_id = -1;
				int folder = -1;
				int dowod_typ = -1;
				int dowod = -1;
				int identyfikator = -1;
				int opisn = -1;
				int data_dow = -1;
				int data_ksi = -1;
				int data_dok = -1;
				int data_ope = -1;
				int nrpoz = -1;
				int konto_wn = -1;
				int konto_ma = -1;
				int kwota = -1;
				int kwota_pln = -1;
				int waluta = -1;
				int kurs = -1;
				int identpoz = -1;
				int dokument = -1;
				int data_pla = -1;
				int ilosc = -1;
				int opisp = -1;
				// Each schema row describes one result column. Item 0 is its ColumnName and item 1
				// is its ColumnOrdinal, which is how each name gets its position.
				foreach(DataRow row in reader.GetSchemaTable().Rows)
				{
					// Names must match exactly, including case. Unknown columns are ignored. If
					// two columns share a name, the later one in the schema wins.
					switch(row[0].ToString())
					{
						case "dane_id":
						// ColumnOrdinal is stored as a boxed int, so this unboxing cast is exact.
						dane_id = (int)row[1];
						break;
						case "import_id":
						import_id = (int)row[1];
						break;
						case "folder":
						folder = (int)row[1];
						break;
						case "dowod_typ":
						dowod_typ = (int)row[1];
						break;
						case "dowod":
						dowod = (int)row[1];
						break;
						case "identyfikator":
						identyfikator = (int)row[1];
						break;
						case "opisn":
						opisn = (int)row[1];
						break;
						case "data_dow":
						data_dow = (int)row[1];
						break;
						case "data_ksi":
						data_ksi = (int)row[1];
						break;
						case "data_dok":
						data_dok = (int)row[1];
						break;
						case "data_ope":
						data_ope = (int)row[1];
						break;
						case "nrpoz":
						nrpoz = (int)row[1];
						break;
						case "konto_wn":
						konto_wn = (int)row[1];
						break;
						case "konto_ma":
						konto_ma = (int)row[1];
						break;
						case "kwota":
						kwota = (int)row[1];
						break;
						case "kwota_pln":
						kwota_pln = (int)row[1];
						break;
						case "waluta":
						waluta = (int)row[1];
						break;
						case "kurs":
						kurs = (int)row[1];
						break;
						case "identpoz":
						identpoz = (int)row[1];
						break;
						case "dokument":
						dokument = (int)row[1];
						break;
						case "data_pla":
						data_pla = (int)row[1];
						break;
						case "ilosc":
						ilosc = (int)row[1];
						break;
						case "opisp":
						opisp = (int)row[1];
						break;
					}
				}
				// Example: a reader with only import_id at ordinal 0 and kwota at ordinal 1 gives
				// import_id=0 and kwota=1, while the other indexes stay -1. Each row then yields a
				// Poz with those two values, "" in every string, 0 in every number and
				// DateTime.MinValue in every date.
				while (reader.Read()) 
				{
					Poz r = new Poz();
					// Unboxing casts require the column's CLR type to match exactly. A BIGINT
					// column gives Int64, but an INT column here throws InvalidCastException
					// rather than converting.
					r._dane_id_val = (dane_id >= 0 && reader.IsDBNull(dane_id)==false ? (Int64)reader[dane_id] : 0);
					r._import_id_val = (import_id >= 0 && reader.IsDBNull(import_id)==false ? (Int64)reader[import_id] : 0);
					// A missing or NULL string column becomes "", not null, so parsed rows never
					// carry null strings.
					r._folder_val = (folder >= 0 && reader.IsDBNull(folder)==false ? (String)reader[folder] : "");
					r._dowod_typ_val = (dowod_typ >= 0 && reader.IsDBNull(dowod_typ)==false ? (String)reader[dowod_typ] : "");
					r._dowod_val = (dowod >= 0 && reader.IsDBNull(dowod)==false ? (String)reader[dowod] : "");
					r._identyfikator_val = (identyfikator >= 0 && reader.IsDBNull(identyfikator)==false ? (String)reader[identyfikator] : "");
					r._opisn_val = (opisn >= 0 && reader.IsDBNull(opisn)==false ? (String)reader[opisn] : "");
					r._data_dow_val = (data_dow >= 0 && reader.IsDBNull(data_dow)==false ? (DateTime)reader[data_dow] : DateTime.MinValue);
					r._data_ksi_val = (data_ksi >= 0 && reader.IsDBNull(data_ksi)==false ? (DateTime)reader[data_ksi] : DateTime.MinValue);
					r._data_dok_val = (data_dok >= 0 && reader.IsDBNull(data_dok)==false ? (DateTime)reader[data_dok] : DateTime.MinValue);
					r._data_ope_val = (data_ope >= 0 && reader.IsDBNull(data_ope)==false ? (DateTime)reader[data_ope] : DateTime.MinValue);
					// Requires a SMALLINT column, which arrives as a boxed short. The (short)0
					// literal keeps both branches of the conditional the same type.
					r._nrpoz_val = (nrpoz >= 0 && reader.IsDBNull(nrpoz)==false ? (short)reader[nrpoz] : (short)0);
					r._konto_wn_val = (konto_wn >= 0 && reader.IsDBNull(konto_wn)==false ? (String)reader[konto_wn] : "");
					r._konto_ma_val = (konto_ma >= 0 && reader.IsDBNull(konto_ma)==false ? (String)reader[konto_ma] : "");
					// MONEY and DECIMAL columns both arrive as boxed decimal, so either column
					// type unboxes here.
					r._kwota_val = (kwota >= 0 && reader.IsDBNull(kwota)==false ? (Decimal)reader[kwota] : decimal.Zero);
					r._kwota_pln_val = (kwota_pln >= 0 && reader.IsDBNull(kwota_pln)==false ? (Decimal)reader[kwota_pln] : decimal.Zero);
					r._waluta_val = (waluta >= 0 && reader.IsDBNull(waluta)==false ? (String)reader[waluta] : "");
					r._kurs_val = (kurs >= 0 && reader.IsDBNull(kurs)==false ? (Decimal)reader[kurs] : decimal.Zero);
					r._identpoz_val = (identpoz >= 0 && reader.IsDBNull(identpoz)==false ? (String)reader[identpoz] : "");
					r._dokument_val = (dokument >= 0 && reader.IsDBNull(dokument)==false ? (String)reader[dokument] : "");
					r._data_pla_val = (data_pla >= 0 && reader.IsDBNull(data_pla)==false ? (DateTime)reader[data_pla] : DateTime.MinValue);
					r._ilosc_val = (ilosc >= 0 && reader.IsDBNull(ilosc)==false ? (Decimal)reader[ilosc] : decimal.Zero);
					r._opisp_val = (opisp >= 0 && reader.IsDBNull(opisp)==false ? (String)reader[opisp] : "");
					data.Add(r);
				}
				return data;
			}
		
			/// <summary>
			/// The null test skips the call when no handler is attached. Otherwise every subscriber
			/// gets the property name as written in the setters.
			/// </summary>
			private void OnPropertyChanged(String info)
			{
				if (PropertyChanged != null)
				{
					PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
				}
			}
		
			/// <summary>
			/// Field-like event backing the INotifyPropertyChanged contract. It is raised only
			/// through OnPropertyChanged, after a value has already been stored.
			/// </summary>
			public event PropertyChangedEventHandler PropertyChanged;
		}
	}
	
	#endregion
}
