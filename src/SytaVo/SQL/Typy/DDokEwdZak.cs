/*
 * Moves line items with net, VAT and gross amounts, exchange rates and related ids between the
 * application and SQL Server in both directions. The list derives from BindingList so it can be
 * data-bound, and it also offers an IEnumerable<SqlDataRecord> view that writes each item as one
 * 37-column row, the form ADO.NET takes for a structured (table-valued) parameter. In the other
 * direction, the static Poz.Parse maps a data reader's columns by name and builds one Poz per row.
 * Poz adds VAT, cost-share and account fields to DDokEwdSpr.Poz; each property setter calls
 * OnPropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace SytaVo.SQL.Typy
{
	/// <summary>Lista pozycji do przesłania do SQL</summary>
	internal class DDokEwdZak : BindingList<DDokEwdZak.Poz>, IEnumerable<Microsoft.SqlServer.Server.SqlDataRecord>, System.Collections.IEnumerable, IEnumerable<DDokEwdZak.Poz>
	{
		/// <summary>Metoda zwracająca kolejne rekordy</summary>
		/// <returns>Kolejne rekordy</returns>
		System.Collections.Generic.IEnumerator<Microsoft.SqlServer.Server.SqlDataRecord> IEnumerable<Microsoft.SqlServer.Server.SqlDataRecord>.GetEnumerator()
		{
			// One record with the full column layout is built once and reused for every item.
			// Column position, not name, is what a table-valued parameter matches, so this list
			// must keep the same order as the SQL table type and as the SetValue calls below. For
			// example, vat_pln is ordinal 17 and netto_pln is ordinal 18, and the writes follow
			// that order.
			var ret = new Microsoft.SqlServer.Server.SqlDataRecord(new Microsoft.SqlServer.Server.SqlMetaData[] {
				new Microsoft.SqlServer.Server.SqlMetaData("ewdpoz_id", SqlDbType.BigInt),
				new Microsoft.SqlServer.Server.SqlMetaData("status_id", SqlDbType.BigInt),
				new Microsoft.SqlServer.Server.SqlMetaData("okres_id", SqlDbType.BigInt),
				new Microsoft.SqlServer.Server.SqlMetaData("data_ewd", SqlDbType.Date),
				new Microsoft.SqlServer.Server.SqlMetaData("typ_id", SqlDbType.BigInt),
				new Microsoft.SqlServer.Server.SqlMetaData("typ_rej_id", SqlDbType.BigInt),
				new Microsoft.SqlServer.Server.SqlMetaData("typ_ksi_id", SqlDbType.BigInt),
				new Microsoft.SqlServer.Server.SqlMetaData("typ_vat_id", SqlDbType.BigInt),
				new Microsoft.SqlServer.Server.SqlMetaData("typ_vat_poz_id", SqlDbType.BigInt),
				new Microsoft.SqlServer.Server.SqlMetaData("czy_brutto", SqlDbType.Bit),
				new Microsoft.SqlServer.Server.SqlMetaData("vat_id", SqlDbType.BigInt),
				new Microsoft.SqlServer.Server.SqlMetaData("netto", SqlDbType.Money),
				new Microsoft.SqlServer.Server.SqlMetaData("vat", SqlDbType.Money),
				new Microsoft.SqlServer.Server.SqlMetaData("brutto", SqlDbType.Money),
				new Microsoft.SqlServer.Server.SqlMetaData("waluta_id", SqlDbType.BigInt),
				new Microsoft.SqlServer.Server.SqlMetaData("kurs_id", SqlDbType.BigInt),
				new Microsoft.SqlServer.Server.SqlMetaData("kurs", SqlDbType.Money),
				new Microsoft.SqlServer.Server.SqlMetaData("vat_pln", SqlDbType.Money),
				new Microsoft.SqlServer.Server.SqlMetaData("netto_pln", SqlDbType.Money),
				new Microsoft.SqlServer.Server.SqlMetaData("brutto_pln", SqlDbType.Money),
				new Microsoft.SqlServer.Server.SqlMetaData("opis_id", SqlDbType.BigInt),
				new Microsoft.SqlServer.Server.SqlMetaData("opis", SqlDbType.VarChar, 250),
				new Microsoft.SqlServer.Server.SqlMetaData("uwagi", SqlDbType.VarChar, 150),
				new Microsoft.SqlServer.Server.SqlMetaData("towar_rodzaj_id", SqlDbType.BigInt),
				new Microsoft.SqlServer.Server.SqlMetaData("magazyn_id", SqlDbType.BigInt),
				new Microsoft.SqlServer.Server.SqlMetaData("dokkas_rodzaj_id", SqlDbType.BigInt),
				new Microsoft.SqlServer.Server.SqlMetaData("vat_wsp_pre", SqlDbType.SmallInt),
				new Microsoft.SqlServer.Server.SqlMetaData("vat_wsp", SqlDbType.SmallInt),
				new Microsoft.SqlServer.Server.SqlMetaData("vat_nie", SqlDbType.Money),
				new Microsoft.SqlServer.Server.SqlMetaData("vat_nie_koryguj", SqlDbType.Bit),
				new Microsoft.SqlServer.Server.SqlMetaData("koszty_wsp", SqlDbType.Money),
				new Microsoft.SqlServer.Server.SqlMetaData("konto", SqlDbType.VarChar, 500),
				new Microsoft.SqlServer.Server.SqlMetaData("dane", SqlDbType.VarChar, 500),
				new Microsoft.SqlServer.Server.SqlMetaData("czy_vat_marza", SqlDbType.Bit),
				new Microsoft.SqlServer.Server.SqlMetaData("czy_mpp", SqlDbType.Bit),
				new Microsoft.SqlServer.Server.SqlMetaData("czy_imp", SqlDbType.Bit),
				new Microsoft.SqlServer.Server.SqlMetaData("odn", SqlDbType.BigInt),
			});
			// Ordinal cursor into the record. It is advanced by each SetValue, so the call order
			// alone decides which column a value lands in.
			int c = 0;

			// Dane
			foreach (var poz in this)
			{
				// Resetting the cursor for each item makes every row start at ordinal 0
				// (ewdpoz_id) and end at ordinal 36 (odn). One added or removed SetValue would
				// shift every later value into the wrong column.
				c = 0;
				ret.SetValue(c++, poz.EwdPoz_id);
				ret.SetValue(c++, poz.Status_id);
				ret.SetValue(c++, poz.Okres_id);
				ret.SetValue(c++, poz.DataEwd);
				ret.SetValue(c++, poz.Typ_id);
				ret.SetValue(c++, poz.Typ_rej_id);
				ret.SetValue(c++, poz.Typ_ksi_id);
				ret.SetValue(c++, poz.Typ_vat_id);
				ret.SetValue(c++, poz.Typ_vat_poz_id);
				ret.SetValue(c++, poz.Czy_brutto);
				ret.SetValue(c++, poz.Vat_id);
				ret.SetValue(c++, poz.Netto);
				ret.SetValue(c++, poz.Vat);
				ret.SetValue(c++, poz.Brutto);
				ret.SetValue(c++, poz.Waluta_id);
				ret.SetValue(c++, poz.Kurs_id);
				ret.SetValue(c++, poz.Kurs);
				ret.SetValue(c++, poz.Vat_pln);
				ret.SetValue(c++, poz.Netto_pln);
				ret.SetValue(c++, poz.Brutto_pln);
				ret.SetValue(c++, poz.Opis_id);
				ret.SetValue(c++, poz.Opis);
				ret.SetValue(c++, poz.Uwagi);
				ret.SetValue(c++, poz.Towar_rodzaj_id);
				ret.SetValue(c++, poz.Magazyn_id);
				ret.SetValue(c++, poz.Dokkas_rodzaj_id);
				ret.SetValue(c++, poz.Vat_wsp_pre);
				ret.SetValue(c++, poz.Vat_wsp);
				ret.SetValue(c++, poz.Vat_nie);
				ret.SetValue(c++, poz.Vat_nie_koryguj);
				ret.SetValue(c++, poz.Koszty_wsp);
				ret.SetValue(c++, poz.Konto);
				ret.SetValue(c++, poz.Dane);
				// The four nullable values are written as DBNull.Value when empty, so the column
				// is sent as SQL NULL. A present value goes in as its underlying bool or long.
				if (poz.Czy_vat_marza.HasValue) { ret.SetValue(c++, poz.Czy_vat_marza); } else { ret.SetValue(c++, DBNull.Value); }
				if (poz.Czy_mpp.HasValue) { ret.SetValue(c++, poz.Czy_mpp); } else { ret.SetValue(c++, DBNull.Value); }
				if (poz.Czy_imp.HasValue) { ret.SetValue(c++, poz.Czy_imp); } else { ret.SetValue(c++, DBNull.Value); }
				if (poz.Odn.HasValue) { ret.SetValue(c++, poz.Odn); } else { ret.SetValue(c++, DBNull.Value); }
				// The same record instance is yielded on every step and overwritten on the next
				// one. A consumer must read its values before advancing, and collecting the
				// yielded objects would leave every entry holding the last item's data.
				yield return ret;
			}
		}

		/// <summary>
		/// The class implements IEnumerable&lt;T&gt; for two element types, so each view is spelled
		/// out explicitly. This one hands back the list's public enumerator, which yields the Poz
		/// items themselves.
		/// </summary>
		System.Collections.Generic.IEnumerator<Poz> 
			IEnumerable<Poz>.GetEnumerator() 
		{
			return GetEnumerator();
		}

		/// <summary>
		/// Non-generic enumeration (for example plain foreach over an object or data binding) also
		/// yields Poz items. The SqlDataRecord rows come only through a reference typed as
		/// IEnumerable&lt;SqlDataRecord&gt;.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>Obiekt klasy pozycji przechowywujący informacje o pozycjach ewidencji</summary>
		public class Poz : DDokEwdSpr.Poz, System.ComponentModel.INotifyPropertyChanged, IComparer<Poz>
		{
			/// <summary>
			/// Backing fields of this class are protected so that Parse can fill them directly
			/// through the object initializer, bypassing the setters.
			/// </summary>
			protected long _typ_vat_poz_id = 0;

			/// <summary>
			/// Has no initializer, so a Poz created with new starts at 0. Parse instead falls back
			/// to 100 when the column is missing or NULL.
			/// </summary>
			protected short _vat_wsp_pre;

			/// <summary>
			/// Same defaults as _vat_wsp_pre: 0 for a new Poz, 100 from Parse when there is no
			/// value.
			/// </summary>
			protected short _vat_wsp;

			protected decimal _vat_nie = 0;

			protected bool _vat_nie_koryguj = false;

			protected bool _czy_brutto = false;

			/// <summary>
			/// Written to the opis_id column as a plain long, so 0 is sent rather than NULL when no
			/// id is set.
			/// </summary>
			protected long _opis_id = 0;

			/// <summary>
			/// Every setter in this class assigns the field and then calls OnPropertyChanged with
			/// the property's name, even when the new value equals the old one.
			/// </summary>
			public long Typ_vat_poz_id
			{
				get
				{
					return _typ_vat_poz_id;
				}

				set
				{
					_typ_vat_poz_id = value;
					OnPropertyChanged("Typ_vat_poz_id");
				}
			}

			/// <summary>Wspólczynnik w naliczaniu VAT</summary>
			public short Vat_wsp_pre
			{
				get
				{
					return _vat_wsp_pre;
				}

				set
				{
					_vat_wsp_pre = value;
					OnPropertyChanged("Vat_wsp_pre");
				}
			}

			/// <summary>Wspólczynnik w naliczaniu VAT</summary>
			public short Vat_wsp
			{
				get
				{
					return _vat_wsp;
				}

				set
				{
					_vat_wsp = value;
					OnPropertyChanged("Vat_wsp");
				}
			}

			/// <summary>Wartość nieobciążona VAT</summary>
			public decimal Vat_nie
			{
				get
				{
					return _vat_nie;
				}

				set
				{
					_vat_nie = value;
					OnPropertyChanged("Vat_nie");
				}
			}

			/// <summary>
			/// Sent as the vat_nie_koryguj bit column. Parse reads it only from a boxed bool and
			/// uses false otherwise.
			/// </summary>
			public bool Vat_nie_koryguj
			{
				get
				{
					return _vat_nie_koryguj;
				}

				set
				{
					_vat_nie_koryguj = value;
					OnPropertyChanged("Vat_nie_koryguj");
				}
			}

			/// <summary>Czy stawki brutto</summary>
			public bool Czy_brutto
			{
				get
				{
					return _czy_brutto;
				}

				set
				{
					_czy_brutto = value;
					OnPropertyChanged("Czy_brutto");
				}
			}

			/// <summary>Opis ID</summary>
			public long Opis_id
			{
				get
				{
					return _opis_id;
				}

				set
				{
					_opis_id = value;
					OnPropertyChanged("Opis_id");
				}
			}

			/// <summary>Koszty wspólne</summary>
			public decimal Koszty_wsp
			{
				// Reads _koszty_wsp, whose initial value differs between a new Poz (1) and one
				// built by Parse from a missing or NULL column (0).
				get
				{
					return _koszty_wsp;
				}

				set
				{
					_koszty_wsp = value;
					OnPropertyChanged("Koszty_wsp");
				}
			}

			/// <summary>Konto</summary>
			public string Konto
			{
				get
				{
					return _konto;
				}

				set
				{
					_konto = value;
					OnPropertyChanged("Konto");
				}
			}

			/// <summary>Dane</summary>
			public string Dane
			{
				get
				{
					return _dane;
				}

				set
				{
					_dane = value;
					OnPropertyChanged("Dane");
				}
			}

			/// <summary>Dane: czy dokument wymaga użycia MPP</summary>
			public bool? Czy_mpp
			{
				get
				{
					return _czy_mpp;
				}

				set
				{
					_czy_mpp = value;
					OnPropertyChanged("Czy_mpp");
				}
			}

			/// <summary>Dane: czy dokument wymaga oznaczenia IMP</summary>
			public bool? Czy_imp
			{
				get
				{
					return _czy_imp;
				}

				set
				{
					_czy_imp = value;
					OnPropertyChanged("Czy_imp");
				}
			}

			/// <summary>
			/// Null here means no value and is sent to SQL as NULL by the record enumerator.
			/// </summary>
			protected System.Nullable<bool> _czy_mpp;

			protected System.Nullable<bool> _czy_imp;

			/// <summary>
			/// Nullable like Czy_mpp and Czy_imp. It is the last column of the record (ordinal 36).
			/// </summary>
			public long? Odn
			{
				get
				{
					return _odn;
				}

				set
				{
					_odn = value;
					OnPropertyChanged("Odn");
				}
			}

			protected System.Nullable<long> _odn;

			/// <summary>
			/// A new Poz starts with 1, but Parse writes 0 when koszty_wsp is absent or NULL, so
			/// the two construction paths give different values.
			/// </summary>
			protected decimal _koszty_wsp = decimal.One;

			/// <summary>
			/// Empty strings rather than null are the starting value, and Parse uses the same ""
			/// fallback.
			/// </summary>
			protected string _konto = "";

			protected string _dane = "";

			/// <summary>
			/// Reads every remaining row of the reader's current result set into a new
			/// List&lt;Poz&gt;, not a DDokEwdZak. It neither closes the reader nor moves to the
			/// next result set. An empty result gives an empty list.
			/// </summary>
			public static List<Poz> Parse(IDataReader reader)
			{
				var tmp = new List<Poz>();

				// -1 marks a column not present in the result. Such a field then takes its
				// fallback value instead of being read.
				int cId = -1;
				int cStatusId = -1;
				int cDataEwd = -1;
				int cOkresId = -1;
				int cTypId = -1;
				int cTypRejId = -1;
				int cTypKsiId = -1;
				int cTypVatId = -1;
				int cTypVatPozId = -1;
				int cCzyBrutto = -1;
				int cVatId = -1;
				int cNetto = -1;
				int cVat = -1;
				int cBrutto = -1;
				int cWalutaId = -1;
				int cKursId = -1;
				int cKurs = -1;
				int cNettoPLN = -1;
				int cVatPLN = -1;
				int cBruttoPLN = -1;
				int cOpisId = -1;
				int cOpis = -1;
				int cUwagi = -1;
				int cTowarRodzajId = -1;
				int cMagazynId = -1;
				int cDokKasRodzajId = -1;
				int cVatWspPre = -1;
				int cVatWsp = -1;
				int cVatNie = -1;
				int cVatNieKoryguj = -1;
				int cKosztyWsp = -1;
				int cKonto = -1;
				int cDane = -1;
				int cCzyVatMarza = -1;
				int cGTU = -1;
				int cODP = -1;
				int cODS = -1;
				int cCzyMPP = -1;
				int cCzyIMP = -1;
				int cODN = -1;

				// Nagłówek
				foreach (System.Data.DataRow row in reader.GetSchemaTable().Rows) {
					// In a schema table from GetSchemaTable, the first two columns are ColumnName
					// and ColumnOrdinal. The name is taken from the first and the position from
					// the second.
					string col = row[0].ToString();
					// Matching is exact and case-sensitive. Unlisted columns are ignored, and if a
					// name occurs twice the later ordinal overwrites the earlier one.
					switch (col) {
						case "ewdpoz_id": cId = (int)row[1]; break;
						case "status_id": cStatusId = (int)row[1]; break;
						case "data_ewd": cDataEwd = (int)row[1]; break;
						case "okres_id": cOkresId = (int)row[1]; break;
						case "typ_id": cTypId = (int)row[1]; break;
						case "typ_rej_id": cTypRejId = (int)row[1]; break;
						case "typ_ksi_id": cTypKsiId = (int)row[1]; break;
						case "typ_vat_id": cTypVatId = (int)row[1]; break;
						case "typ_vat_poz_id": cTypVatPozId = (int)row[1]; break;
						case "czy_brutto": cCzyBrutto = (int)row[1]; break;
						case "vat_id": cVatId = (int)row[1]; break;
						case "netto": cNetto = (int)row[1]; break;
						case "vat": cVat = (int)row[1]; break;
						case "brutto": cBrutto = (int)row[1]; break;
						case "waluta_id": cWalutaId = (int)row[1]; break;
						case "kurs_id": cKursId = (int)row[1]; break;
						case "kurs": cKurs = (int)row[1]; break;
						case "netto_pln": cNettoPLN = (int)row[1]; break;
						case "vat_pln": cVatPLN = (int)row[1]; break;
						case "brutto_pln": cBruttoPLN = (int)row[1]; break;
						case "opis_id": cOpisId = (int)row[1]; break;
						case "opis": cOpis = (int)row[1]; break;
						case "uwagi": cUwagi = (int)row[1]; break;
						case "towar_rodzaj_id": cTowarRodzajId = (int)row[1]; break;
						case "magazyn_id": cMagazynId = (int)row[1]; break;
						case "dokkas_rodzaj_id": cDokKasRodzajId = (int)row[1]; break;
						case "vat_wsp_pre": cVatWspPre = (int)row[1]; break;
						case "vat_wsp": cVatWsp = (int)row[1]; break;
						case "vat_nie": cVatNie = (int)row[1]; break;
						case "vat_nie_koryguj": cVatNieKoryguj = (int)row[1]; break;
						case "koszty_wsp": cKosztyWsp = (int)row[1]; break;
						case "konto": cKonto = (int)row[1]; break;
						case "dane": cDane = (int)row[1]; break;
						case "czy_vat_marza": cCzyVatMarza = (int)row[1]; break;
						case "gtu": cGTU = (int)row[1]; break;
						case "odp": cODP = (int)row[1]; break;
						case "ods": cODS = (int)row[1]; break;
						case "czy_mpp": cCzyMPP = (int)row[1]; break;
						case "czy_imp": cCzyIMP = (int)row[1]; break;
						case "odn": cODN = (int)row[1]; break;
					}
				}

				// Dane
				while (reader.Read()) {
					// The casts unbox, so each column must arrive as exactly the CLR type named
					// here. A bigint gives a long, money a decimal and bit a bool, while an int
					// column read as Int64 throws InvalidCastException. Fallbacks are 0, "",
					// false, null, DateTime.MinValue for the date and 100 for both VAT factors.
					// The gtu, odp and ods values are loaded too, though the record enumerator
					// writes none of them. Setting fields here raises no change notifications.
					var rec = new Poz()
					{
						_ewdpoz_id = cId >= 0 && !reader.IsDBNull(cId) ? (System.Int64)reader[cId] : 0
						, _status_id = cStatusId >= 0 && !reader.IsDBNull(cStatusId) ? (System.Int64)reader[cStatusId] : 0
						, _okres_id = cOkresId >= 0 && !reader.IsDBNull(cOkresId) ? (System.Int64)reader[cOkresId] : 0
						, _data_ewd = cDataEwd >= 0 && !reader.IsDBNull(cDataEwd) ? (System.DateTime)reader[cDataEwd] : System.DateTime.MinValue
						, _typ_id = cTypId >= 0 && !reader.IsDBNull(cTypId) ? (System.Int64)reader[cTypId] : 0
						, _typ_rej_id = cTypRejId >= 0 && !reader.IsDBNull(cTypRejId) ? (System.Int64)reader[cTypRejId] : 0
						, _typ_ksi_id = cTypKsiId >= 0 && !reader.IsDBNull(cTypKsiId) ? (System.Int64)reader[cTypKsiId] : 0
						, _typ_vat_id = cTypVatId >= 0 && !reader.IsDBNull(cTypVatId) ? (System.Int64)reader[cTypVatId] : 0
						, _typ_vat_poz_id = cTypVatPozId >= 0 && !reader.IsDBNull(cTypVatPozId) ? (System.Int64)reader[cTypVatPozId] : 0
						, _czy_brutto = cCzyBrutto >= 0 && !reader.IsDBNull(cCzyBrutto) ? (System.Boolean)reader[cCzyBrutto] : false
						, _vat_id = cVatId >= 0 && !reader.IsDBNull(cVatId) ? (System.Int64)reader[cVatId] : 0
						, _netto = cNetto >= 0 && !reader.IsDBNull(cNetto) ? (System.Decimal)reader[cNetto] : 0
						, _vat = cVat >= 0 && !reader.IsDBNull(cVat) ? (System.Decimal)reader[cVat] : 0
						, _brutto = cBrutto >= 0 && !reader.IsDBNull(cBrutto) ? (System.Decimal)reader[cBrutto] : 0
						, _waluta_id = cWalutaId >= 0 && !reader.IsDBNull(cWalutaId) ? (System.Int64)reader[cWalutaId] : 0
						, _kurs_id = cKursId >= 0 && !reader.IsDBNull(cKursId) ? (System.Int64)reader[cKursId] : 0
						, _kurs = cKurs >= 0 && !reader.IsDBNull(cKurs) ? (System.Decimal)reader[cKurs] : 0
						, _netto_pln = cNettoPLN >= 0 && !reader.IsDBNull(cNettoPLN) ? (System.Decimal)reader[cNettoPLN] : 0
						, _vat_pln = cVatPLN >= 0 && !reader.IsDBNull(cVatPLN) ? (System.Decimal)reader[cVatPLN] : 0
						, _brutto_pln = cBruttoPLN >= 0 && !reader.IsDBNull(cBruttoPLN) ? (System.Decimal)reader[cBruttoPLN] : 0
						, _opis_id = cOpisId >= 0 && !reader.IsDBNull(cOpisId) ? (System.Int64)reader[cOpisId] : 0
						, _opis = cOpis >= 0 && !reader.IsDBNull(cOpis) ? (System.String)reader[cOpis] : ""
						, _uwagi = cUwagi >= 0 && !reader.IsDBNull(cUwagi) ? (System.String)reader[cUwagi] : ""
						, _towar_rodzaj_id = cTowarRodzajId >= 0 && !reader.IsDBNull(cTowarRodzajId) ? (System.Int64)reader[cTowarRodzajId] : 0
						, _magazyn_id = cMagazynId >= 0 && !reader.IsDBNull(cMagazynId) ? (System.Int64)reader[cMagazynId] : 0
						, _dokkas_rodzaj_id = cDokKasRodzajId >= 0 && !reader.IsDBNull(cDokKasRodzajId) ? (System.Int64)reader[cDokKasRodzajId] : 0
						, _vat_wsp_pre = cVatWspPre >= 0 && !reader.IsDBNull(cVatWspPre) ? (System.Int16)reader[cVatWspPre] : (System.Int16) 100
						, _vat_wsp = cVatWsp >= 0 && !reader.IsDBNull(cVatWsp) ? (System.Int16)reader[cVatWsp] : (System.Int16) 100
						, _vat_nie = cVatNie >= 0 && !reader.IsDBNull(cVatNie) ? (System.Decimal)reader[cVatNie] : 0
						, _vat_nie_koryguj = cVatNieKoryguj >= 0 && !reader.IsDBNull(cVatNieKoryguj) ? (System.Boolean)reader[cVatNieKoryguj] : false
						, _koszty_wsp = cKosztyWsp >= 0 && !reader.IsDBNull(cKosztyWsp) ? (System.Decimal)reader[cKosztyWsp] : 0
						, _konto = cKonto >= 0 && !reader.IsDBNull(cKonto) ? (System.String)reader[cKonto] : ""
						, _dane = cDane >= 0 && !reader.IsDBNull(cDane) ? (System.String)reader[cDane] : ""
						, _czy_vat_marza = cCzyVatMarza >= 0 && !reader.IsDBNull(cCzyVatMarza) ? (System.Nullable<bool>)reader[cCzyVatMarza] : null
						, _gtu = cGTU >= 0 && !reader.IsDBNull(cGTU) ? (System.Nullable<long>)reader[cGTU] : null
						, _odp = cODP >= 0 && !reader.IsDBNull(cODP) ? (System.Nullable<long>)reader[cODP] : null
						, _ods = cODS >= 0 && !reader.IsDBNull(cODS) ? (System.Nullable<long>)reader[cODS] : null
						, _czy_mpp = cCzyMPP >= 0 && !reader.IsDBNull(cCzyMPP) ? (System.Nullable<bool>)reader[cCzyMPP] : null
						, _czy_imp = cCzyIMP >= 0 && !reader.IsDBNull(cCzyIMP) ? (System.Nullable<bool>)reader[cCzyIMP] : null
						, _odn = cODN >= 0 && !reader.IsDBNull(cODN) ? (System.Nullable<long>)reader[cODN] : null
					};
					// Rows are added in the order the reader returns them, and no sorting or
					// de-duplication takes place.
					tmp.Add(rec);
				}

				return tmp;
			}

			/// <summary>
			/// Returns -1 for every pair of arguments, whatever they contain, including null or the
			/// same object passed twice.
			/// </summary>
			public int Compare(Poz x, Poz y) => -1;
		}
	}
}
