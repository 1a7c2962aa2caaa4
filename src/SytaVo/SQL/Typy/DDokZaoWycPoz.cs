/*
 * Carries rows of Poz items both as a bindable list and as records for a structured SQL parameter.
 * DDokZaoWycPoz is a BindingList of Poz, and its explicit IEnumerable<SqlDataRecord>
 * implementation streams those items as records with a fixed column layout. Each Poz setter raises
 * PropertyChanged, which BindingList turns into ItemChanged notifications for the list. Poz.Parse
 * builds items from an IDataReader by finding columns by name, so the reader may return extra
 * columns or leave some out.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Microsoft.SqlServer.Server;

namespace SytaVo.SQL.Typy
{
	internal class DDokZaoWycPoz : System.ComponentModel.BindingList<DDokZaoWycPoz.Poz>, IEnumerable<SqlDataRecord>
	{
		/// <summary>
		/// This enumerator is reached only through a cast to IEnumerable&lt;SqlDataRecord&gt;, the
		/// form SqlClient accepts as a structured parameter value. A plain foreach over the list
		/// yields Poz items instead.
		/// </summary>
		IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator()
		{
			// One record is created and reused, so each yield returns the same instance holding
			// new values. A consumer must read each record before advancing and cannot keep
			// earlier ones. Columns are matched by position to the SetValue calls below: for
			// example, index 3 is nrpoz and index 4 is nrpozp, which match NrPoz and then NrPozP.
			SqlDataRecord ret = new SqlDataRecord(
				new SqlMetaData("zaowyc_poz_id", SqlDbType.BigInt),
				new SqlMetaData("zaowyc_id", SqlDbType.BigInt),
				new SqlMetaData("zaowyc_poz_id_nad", SqlDbType.BigInt),
				new SqlMetaData("nrpoz", SqlDbType.SmallInt),
				new SqlMetaData("nrpozp", SqlDbType.SmallInt),
				new SqlMetaData("towar_id", SqlDbType.BigInt),
				new SqlMetaData("towar", SqlDbType.VarChar, 100),
				new SqlMetaData("ilosc", SqlDbType.Decimal, 10, 3),
				new SqlMetaData("tjm_id", SqlDbType.BigInt),
				new SqlMetaData("cenan", SqlDbType.Money),
				new SqlMetaData("netto", SqlDbType.Money),

				new SqlMetaData("opis", SqlDbType.VarChar, 250));

			int r;

			foreach (Poz poz in this)
			{
				// The index restarts for each item, so every row fills columns 0 to 11 in the
				// metadata order.
				r = 0;
				ret.SetValue(r++, poz.ZaoWyc_poz_id);
				ret.SetValue(r++, poz.ZaoWyc_id);
				ret.SetValue(r++, poz.ZaoWyc_poz_id_nad);
				ret.SetValue(r++, poz.NrPoz);
				ret.SetValue(r++, poz.NrPozP);
				ret.SetValue(r++, poz.Towar_id);
				ret.SetValue(r++, poz.Towar);
				ret.SetValue(r++, poz.Ilosc);
				ret.SetValue(r++, poz.Jm_id);
				ret.SetValue(r++, poz.CenaN);
				ret.SetValue(r++, poz.Netto);

				ret.SetValue(r++, poz.Opis);

				yield return ret;
			}
		}

		/// <summary>
		/// Holds one row. Every setter raises PropertyChanged, even when the new value equals the
		/// old one.
		/// </summary>
		public class Poz : INotifyPropertyChanged
		{
			/// <summary>
			/// Protected, so Parse and subclasses can set values without raising change events.
			/// </summary>
			protected long _zaoWyc_poz_id;
			protected long _zaoWyc_id;
			protected long _zaoWyc_poz_id_nad;
			protected short _nrpozp;
			protected short _nrpoz;
			protected long _towar_id;
			protected string _towar;
			protected decimal _ilosc;
			protected long _jm_id;
			protected decimal _cenan;
			protected decimal _netto;

			private string _opis;

			public long ZaoWyc_poz_id
			{
				get { return _zaoWyc_poz_id; }
				set
				{
					_zaoWyc_poz_id = value;
					OnPropertyChanged("ZaoWyc_poz_id");
				}
			}

			public long ZaoWyc_id
			{
				get { return _zaoWyc_id; }
				set
				{
					_zaoWyc_id = value;
					OnPropertyChanged("ZaoWyc_id");
				}
			}

			public long ZaoWyc_poz_id_nad
			{
				get { return _zaoWyc_poz_id_nad; }
				set
				{
					_zaoWyc_poz_id_nad = value;
					OnPropertyChanged("ZaoWyc_poz_id_nad");
				}
			}

			public short NrPozP
			{
				get { return _nrpozp; }
				set
				{
					_nrpozp = value;
					OnPropertyChanged("NrPozP");
				}
			}

			public short NrPoz
			{
				get { return _nrpoz; }
				set
				{
					_nrpoz = value;
					OnPropertyChanged("NrPoz");
				}
			}

			public long Towar_id
			{
				get { return _towar_id; }
				set
				{
					_towar_id = value;
					OnPropertyChanged("Towar_id");
				}
			}

			public string Towar
			{
				get { return _towar; }
				set
				{
					_towar = value;
					OnPropertyChanged("Towar");
				}
			}

			public decimal Ilosc
			{
				get { return _ilosc; }
				set
				{
					_ilosc = value;
					OnPropertyChanged("Ilosc");
				}
			}

			public long Jm_id
			{
				get { return _jm_id; }
				set
				{
					_jm_id = value;
					OnPropertyChanged("Jm_id");
				}
			}

			public decimal CenaN
			{
				get { return _cenan; }
				set
				{
					_cenan = value;
					OnPropertyChanged("CenaN");
				}
			}

			public decimal Netto
			{
				get { return _netto; }
				set
				{
					_netto = value;
					OnPropertyChanged("Netto");
				}
			}

			public string Opis
			{
				get { return _opis; }
				set
				{
					_opis = value;
					OnPropertyChanged("Opis");
				}
			}

			public event PropertyChangedEventHandler PropertyChanged;

			/// <summary>
			/// Returns a plain List rather than a DDokZaoWycPoz, so the caller has to add the items
			/// to a binding list. A reader with no rows gives an empty list.
			/// </summary>
			public static List<Poz> Parse(IDataReader reader)
			{
				List<Poz> list = new List<Poz>();

				int ord_zaowyc_poz_id = -1;
				int ord_zaowyc_id = -1;
				int ord_zaowyc_poz_id_nad = -1;
				int ord_towar_id = -1;
				int ord_towar = -1;
				int ord_nrpozp = -1;
				int ord_nrpoz = -1;
				int ord_ilosc = -1;
				int ord_jm_id = -1;
				int ord_cenan = -1;
				int ord_netto = -1;
				
				int ord_opis = -1;

				// Maps column names to ordinals. It reads the name at index 0 and the ordinal at
				// index 1 of each schema row, which is the standard schema table layout. Matching
				// is exact and case-sensitive, a repeated name keeps the last ordinal, and a
				// column that is not found keeps -1.
				foreach (DataRow schemaRow in reader.GetSchemaTable().Rows)
				{
					switch (schemaRow[0].ToString())
					{
						case "zaowyc_poz_id":
							ord_zaowyc_poz_id = (int)schemaRow[1];
							break;
						case "zaowyc_id":
							ord_zaowyc_id = (int)schemaRow[1];
							break;
						case "zaowyc_poz_id_nad":
							ord_zaowyc_poz_id_nad = (int)schemaRow[1];
							break;
						case "towar_id":
							ord_towar_id = (int)schemaRow[1];
							break;
						case "towar":
							ord_towar = (int)schemaRow[1];
							break;
						case "nrpoz":
							ord_nrpoz = (int)schemaRow[1];
							break;
						case "nrpozp":
							ord_nrpozp = (int)schemaRow[1];
							break;
						case "ilosc":
							ord_ilosc = (int)schemaRow[1];
							break;
						case "jm_id":
							ord_jm_id = (int)schemaRow[1];
							break;
						case "cenan":
							ord_cenan = (int)schemaRow[1];
							break;
						case "netto":
							ord_netto = (int)schemaRow[1];
							break;
						case "opis":
							ord_opis = (int)schemaRow[1];
							break;
					}
				}

				while (reader.Read())
				{
					Poz poz = new Poz();
					// A missing column (ordinal -1) or a NULL value gives 0 or an empty string.
					// Otherwise the value is unboxed exactly, so column types must match: bigint
					// for long, smallint for short, decimal or money for decimal. For example, an
					// int column read into a long field throws InvalidCastException.
					poz._zaoWyc_poz_id = ord_zaowyc_poz_id < 0 || reader.IsDBNull(ord_zaowyc_poz_id) == true ? 0 : (long)reader[ord_zaowyc_poz_id];
					poz._zaoWyc_id = ord_zaowyc_id < 0 || reader.IsDBNull(ord_zaowyc_id) == true ? 0 : (long)reader[ord_zaowyc_id];
					poz._zaoWyc_poz_id_nad = ord_zaowyc_poz_id_nad < 0 || reader.IsDBNull(ord_zaowyc_poz_id_nad) == true ? 0 : (long)reader[ord_zaowyc_poz_id_nad];

					poz._towar_id = ord_towar_id < 0 || reader.IsDBNull(ord_towar_id) == true ? 0 : (long)reader[ord_towar_id];
					poz._towar = ord_towar < 0 || reader.IsDBNull(ord_towar) == true ? "" : (string)reader[ord_towar];
					poz._nrpozp = ord_nrpozp < 0 || reader.IsDBNull(ord_nrpozp) == true ? (short)0 : (short)reader[ord_nrpozp];
					poz._nrpoz = ord_nrpoz < 0 || reader.IsDBNull(ord_nrpoz) == true ? (short)0 : (short)reader[ord_nrpoz];
					poz._ilosc = ord_ilosc < 0 || reader.IsDBNull(ord_ilosc) == true ? 0 : (decimal)reader[ord_ilosc];
					poz._jm_id = ord_jm_id < 0 || reader.IsDBNull(ord_jm_id) == true ? 0 : (long)reader[ord_jm_id];
					poz._cenan = ord_cenan < 0 || reader.IsDBNull(ord_cenan) == true ? 0 : (decimal)reader[ord_cenan];
					poz._netto = ord_netto < 0 || reader.IsDBNull(ord_netto) == true ? 0 : (decimal)reader[ord_netto];

					poz._opis = ord_opis < 0 || reader.IsDBNull(ord_opis) == true ? "" : (string)reader[ord_opis];

					list.Add(poz);
				}

				return list;
			}

			/// <summary>
			/// Raises the event only when a handler is attached; BindingList attaches one to each
			/// item it holds.
			/// </summary>
			protected void OnPropertyChanged(string propertyName)
			{
				if (PropertyChanged != null)
				{
					PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
				}
			}
		}
	}
}
