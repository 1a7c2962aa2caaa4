/*
 * Holds rows of imported time and attendance data in a bindable list and turns them into SQL
 * Server records. `Poz` is one row. `Poz.Parse` fills a `List<Poz>` from an `IDataReader`: it
 * matches column names to ordinals once, then reads every row and puts defaults in place of absent
 * or NULL columns. The outer list exposes its rows as `SqlDataRecord` values in a fixed 33-column
 * layout that must match the receiving table shape. Items raise `PropertyChanged` from their
 * setters, so the `BindingList` base can report edits to bound controls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using Microsoft.SqlServer.Server;


namespace SytaVo.SQL
{
  namespace Typy
  {
      /// <summary>
      /// Implements `IEnumerable&lt;SqlDataRecord&gt;` explicitly next to the inherited
      /// `IEnumerable&lt;Poz&gt;`, so the same instance can be enumerated either as row objects or
      /// as SQL Server records, depending on which interface the caller uses.
      /// </summary>
      internal class DPrcRCPImp : BindingList<DPrcRCPImp.Poz>, System.Collections.Generic.IEnumerable<Microsoft.SqlServer.Server.SqlDataRecord>, System.Collections.Generic.IEnumerable<DPrcRCPImp.Poz>
{
	/// <summary>
	/// Being private, this overload is reached only from inside the class; code outside calls the
	/// inherited public `Add`, which takes no lock. Here the lock on the list instance keeps
	/// concurrent adders from interleaving inside `BindingList`.
	/// </summary>
	private void Add(Poz item)
	{
		lock (this)
		{
			// `BindingList` raises `ListChanged` from within this call, so any handlers run while
			// the lock is still held.
			base.Add(item);
		}
	}

	/// <summary>
	/// An iterator, so nothing runs until the first `MoveNext`, and an empty list yields no
	/// records. A single `SqlDataRecord` instance is refilled and yielded for every row. A consumer
	/// must read or copy each record before advancing, because the next row overwrites the same
	/// object.
	/// </summary>
	IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator()
	{
		// The column order here is the contract for the `SetValue` calls below: index 0 is
		// `rcpimp_id` and index 32 is `godz_wng`. Adding, removing or reordering an entry needs
		// the matching change in the loop. `etat` is decimal(6,5), which leaves one digit before
		// the point (for example 1.00000). The hour columns are decimal(5,2), so they hold at most
		// 999.99.
		SqlDataRecord ret = new SqlDataRecord(new SqlMetaData[]
		{
			new SqlMetaData("rcpimp_id", SqlDbType.BigInt),
			new SqlMetaData("firma", SqlDbType.VarChar, 30),
			new SqlMetaData("pracownik_id", SqlDbType.BigInt),
			new SqlMetaData("identyfikator", SqlDbType.BigInt),
			new SqlMetaData("nazwisko", SqlDbType.VarChar, 50),
			new SqlMetaData("imie", SqlDbType.VarChar, 20),
			new SqlMetaData("stanowisko", SqlDbType.VarChar, 60),
			new SqlMetaData("etat", SqlDbType.Decimal, 6, 5),
			new SqlMetaData("wydzial", SqlDbType.VarChar, 10),
			new SqlMetaData("data_zatr", SqlDbType.Date),
			new SqlMetaData("data_zwol", SqlDbType.Date),
			new SqlMetaData("wydzial_nazwa", SqlDbType.VarChar, 250),
			new SqlMetaData("data", SqlDbType.Date),
			new SqlMetaData("zmiana", SqlDbType.VarChar, 3),
			new SqlMetaData("godz_prc", SqlDbType.Decimal, 5, 2),
			new SqlMetaData("godz_nadl", SqlDbType.Decimal, 5, 2),
			new SqlMetaData("godz_noc", SqlDbType.Decimal, 5, 2),
			new SqlMetaData("godz_uwy", SqlDbType.Decimal, 5, 2),
			new SqlMetaData("godz_cho", SqlDbType.Decimal, 5, 2),
			new SqlMetaData("godz_ube", SqlDbType.Decimal, 5, 2),
			new SqlMetaData("godz_ndw", SqlDbType.Decimal, 5, 2),
			new SqlMetaData("godz_nnr", SqlDbType.Decimal, 5, 2),
			new SqlMetaData("godz_uop", SqlDbType.Decimal, 5, 2),
			new SqlMetaData("godz_nni", SqlDbType.Decimal, 5, 2),
			new SqlMetaData("godz_prn", SqlDbType.Decimal, 5, 2),
			new SqlMetaData("godz_prp", SqlDbType.Decimal, 5, 2),
			new SqlMetaData("godz_nun", SqlDbType.Decimal, 5, 2),
			new SqlMetaData("godz_nup", SqlDbType.Decimal, 5, 2),
			new SqlMetaData("godz_uok", SqlDbType.Decimal, 5, 2),
			new SqlMetaData("godz_opr", SqlDbType.Decimal, 5, 2),
			new SqlMetaData("godz_opd", SqlDbType.Decimal, 5, 2),
			new SqlMetaData("godz_chw", SqlDbType.Decimal, 5, 2),
			new SqlMetaData("godz_wng", SqlDbType.Decimal, 5, 2)
		});

		// `c` is the running column index and matches the position in the metadata array above.
		int c = 0;
		// The cast routes iteration through the explicit `IEnumerable<Poz>` implementation, which
		// hands back the inherited `Collection` enumerator over the stored `Poz` items.
		foreach (Poz e in (IEnumerable<Poz>)this)
		{
			// Resetting to 0 makes every row start writing at the first column again; without it
			// the second row would index past column 32.
			c = 0;
			// The values go in exactly as stored. Rows loaded by `Parse` carry "" rather than NULL
			// for missing text and `DateTime.MinValue` for missing dates, and `MinValue`
			// (0001-01-01) still falls inside the SQL `date` range.
			ret.SetValue(c++, e.Rcpimp_id);
			ret.SetValue(c++, e.Firma);
			ret.SetValue(c++, e.Pracownik_id);
			ret.SetValue(c++, e.Identyfikator);
			ret.SetValue(c++, e.Nazwisko);
			ret.SetValue(c++, e.Imie);
			ret.SetValue(c++, e.Stanowisko);
			ret.SetValue(c++, e.Etat);
			ret.SetValue(c++, e.Wydzial);
			ret.SetValue(c++, e.Data_zatr);
			ret.SetValue(c++, e.Data_zwol);
			ret.SetValue(c++, e.Wydzial_nazwa);
			ret.SetValue(c++, e.Data);
			ret.SetValue(c++, e.Zmiana);
			ret.SetValue(c++, e.Godz_prc);
			ret.SetValue(c++, e.Godz_nadl);
			ret.SetValue(c++, e.Godz_noc);
			ret.SetValue(c++, e.Godz_uwy);
			ret.SetValue(c++, e.Godz_cho);
			ret.SetValue(c++, e.Godz_ube);
			ret.SetValue(c++, e.Godz_ndw);
			ret.SetValue(c++, e.Godz_nnr);
			ret.SetValue(c++, e.Godz_uop);
			ret.SetValue(c++, e.Godz_nni);
			ret.SetValue(c++, e.Godz_prn);
			ret.SetValue(c++, e.Godz_prp);
			ret.SetValue(c++, e.Godz_nun);
			ret.SetValue(c++, e.Godz_nup);
			ret.SetValue(c++, e.Godz_uok);
			ret.SetValue(c++, e.Godz_opr);
			ret.SetValue(c++, e.Godz_opd);
			ret.SetValue(c++, e.Godz_chw);
			ret.SetValue(c++, e.Godz_wng);
			// This yields the same record object on every pass; only its values differ between
			// rows.
			yield return ret;
		}
	}

	/// <summary>
	/// `this.GetEnumerator()` binds to the public method inherited from `Collection&lt;Poz&gt;`,
	/// not back to this explicit implementation, so there is no recursion.
	/// </summary>
	IEnumerator<Poz> IEnumerable<Poz>.GetEnumerator()
	{
		return this.GetEnumerator();
	}

	/// <summary>
	/// The non-generic enumerator walks the same `Poz` items, so untyped consumers such as data
	/// binding see rows, not `SqlDataRecord` values.
	/// </summary>
	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
	{
		return this.GetEnumerator();
	}

	public DPrcRCPImp() { }

  	/// <summary>
  	/// One imported row. Because it implements `INotifyPropertyChanged`, the `BindingList` base
  	/// hooks its event and turns property edits into `ItemChanged` list notifications.
  	/// </summary>
  	public class Poz : INotifyPropertyChanged
	{
		/// <summary>
		/// The backing fields are written directly by the long constructor and by `Parse`, so
		/// loading rows raises no `PropertyChanged` events; only the public setters notify.
		/// </summary>
		private long _rcpimp_id;
		private string _firma;
		private long _pracownik_id;
		private long _identyfikator;
		private string _nazwisko;
		private string _imie;
		private string _stanowisko;
		private decimal _etat;
		private string _wydzial;
		private DateTime _data_zatr;
		private DateTime _data_zwol;
		private string _wydzial_nazwa;
		private DateTime _data;
		private string _zmiana;
		private decimal _godz_prc;
		private decimal _godz_nadl;
		private decimal _godz_noc;
		private decimal _godz_uwy;
		private decimal _godz_cho;
		private decimal _godz_ube;
		private decimal _godz_ndw;
		private decimal _godz_nnr;
		private decimal _godz_uop;
		private decimal _godz_nni;
		private decimal _godz_prn;
		private decimal _godz_prp;
		private decimal _godz_nun;
		private decimal _godz_nup;
		private decimal _godz_uok;
		private decimal _godz_opr;
		private decimal _godz_opd;
		private decimal _godz_chw;
		private decimal _godz_wng;

		/// <summary>
		/// Each setter raises `PropertyChanged` even when the new value equals the old one, so
		/// every assignment produces a notification.
		/// </summary>
		public long Rcpimp_id
		{
			get { return _rcpimp_id; }
			set { _rcpimp_id = value; OnPropertyChanged(nameof(Rcpimp_id)); }
		}

		public string Firma
		{
			get { return _firma; }
			set { _firma = value; OnPropertyChanged(nameof(Firma)); }
		}

		public long Pracownik_id
		{
			get { return _pracownik_id; }
			set { _pracownik_id = value; OnPropertyChanged(nameof(Pracownik_id)); }
		}

		public long Identyfikator
		{
			get { return _identyfikator; }
			set { _identyfikator = value; OnPropertyChanged(nameof(Identyfikator)); }
		}

		public string Nazwisko
		{
			get { return _nazwisko; }
			set { _nazwisko = value; OnPropertyChanged(nameof(Nazwisko)); }
		}

		public string Imie
		{
			get { return _imie; }
			set { _imie = value; OnPropertyChanged(nameof(Imie)); }
		}
		public string Stanowisko
		{
			get { return _stanowisko; }
			set { _stanowisko = value; OnPropertyChanged(nameof(Stanowisko)); }
		}

		public decimal Etat
		{
			get { return _etat; }
			set { _etat = value; OnPropertyChanged(nameof(Etat)); }
		}

		public string Wydzial
		{
			get { return _wydzial; }
			set { _wydzial = value; OnPropertyChanged(nameof(Wydzial)); }
		}

		public DateTime Data_zatr
		{
			get { return _data_zatr; }
			set { _data_zatr = value; OnPropertyChanged(nameof(Data_zatr)); }
		}

		public DateTime Data_zwol
		{
			get { return _data_zwol; }
			set { _data_zwol = value; OnPropertyChanged(nameof(Data_zwol)); }
		}

		public string Wydzial_nazwa
		{
			get { return _wydzial_nazwa; }
			set { _wydzial_nazwa = value; OnPropertyChanged(nameof(Wydzial_nazwa)); }
		}

		public DateTime Data
		{
			get { return _data; }
			set { _data = value; OnPropertyChanged(nameof(Data)); }
		}

		public string Zmiana
		{
			get { return _zmiana; }
			set { _zmiana = value; OnPropertyChanged(nameof(Zmiana)); }
		}
		public decimal Godz_prc
		{
			get { return _godz_prc; }
			set { _godz_prc = value; OnPropertyChanged(nameof(Godz_prc)); }
		}
		public decimal Godz_nadl
		{
			get { return _godz_nadl; }
			set { _godz_nadl = value; OnPropertyChanged(nameof(Godz_nadl)); }
		}

		public decimal Godz_noc
		{
			get { return _godz_noc; }
			set { _godz_noc = value; OnPropertyChanged(nameof(Godz_noc)); }
		}

		public decimal Godz_uwy
		{
			get { return _godz_uwy; }
			set { _godz_uwy = value; OnPropertyChanged(nameof(Godz_uwy)); }
		}

		public decimal Godz_cho
		{
			get { return _godz_cho; }
			set { _godz_cho = value; OnPropertyChanged(nameof(Godz_cho)); }
		}

		public decimal Godz_ube
		{
			get { return _godz_ube; }
			set { _godz_ube = value; OnPropertyChanged(nameof(Godz_ube)); }
		}

		public decimal Godz_ndw
		{
			get { return _godz_ndw; }
			set { _godz_ndw = value; OnPropertyChanged(nameof(Godz_ndw)); }
		}

		public decimal Godz_nnr
		{
			get { return _godz_nnr; }
			set { _godz_nnr = value; OnPropertyChanged(nameof(Godz_nnr)); }
		}

		public decimal Godz_uop
		{
			get { return _godz_uop; }
			set { _godz_uop = value; OnPropertyChanged(nameof(Godz_uop)); }
		}

		public decimal Godz_nni
		{
			get { return _godz_nni; }
			set { _godz_nni = value; OnPropertyChanged(nameof(Godz_nni)); }
		}

		public decimal Godz_prn
		{
			get { return _godz_prn; }
			set { _godz_prn = value; OnPropertyChanged(nameof(Godz_prn)); }
		}

		public decimal Godz_prp
		{
			get { return _godz_prp; }
			set { _godz_prp = value; OnPropertyChanged(nameof(Godz_prp)); }
		}

		public decimal Godz_nun
		{
			get { return _godz_nun; }
			set { _godz_nun = value; OnPropertyChanged(nameof(Godz_nun)); }
		}

		public decimal Godz_nup
		{
			get { return _godz_nup; }
			set { _godz_nup = value; OnPropertyChanged(nameof(Godz_nup)); }
		}

		public decimal Godz_uok
		{
			get { return _godz_uok; }
			set { _godz_uok = value; OnPropertyChanged(nameof(Godz_uok)); }
		}

		public decimal Godz_opr
		{
			get { return _godz_opr; }
			set { _godz_opr = value; OnPropertyChanged(nameof(Godz_opr)); }
		}

		public decimal Godz_opd
		{
			get { return _godz_opd; }
			set { _godz_opd = value; OnPropertyChanged(nameof(Godz_opd)); }
		}

		public decimal Godz_chw
		{
			get { return _godz_chw; }
			set { _godz_chw = value; OnPropertyChanged(nameof(Godz_chw)); }
		}

		public decimal Godz_wng
		{
			get { return _godz_wng; }
			set { _godz_wng = value; OnPropertyChanged(nameof(Godz_wng)); }
		}

		public Poz() { }

		/// <summary>
		/// Copies the arguments straight into the backing fields without notification. `import_id`
		/// becomes `Rcpimp_id`. There are no parameters for `Firma` or `Pracownik_id`, so those
		/// stay at their defaults of null and 0.
		/// </summary>
		public Poz(long import_id, long identyfikator, string nazwisko, string imie, string stanowisko, decimal etat, string wydzial, DateTime data_zatr, DateTime data_zwol, string wydzial_nazwa, DateTime data, string zmiana, decimal godz_prc, decimal godz_nadl, decimal godz_noc, decimal godz_uwy, decimal godz_cho, decimal godz_ube, decimal godz_ndw, decimal godz_nnr, decimal godz_uop, decimal godz_nni, decimal godz_prn, decimal godz_prp, decimal godz_nun, decimal godz_nup, decimal godz_uok, decimal godz_opr, decimal godz_opd, decimal godz_chw, decimal godz_wng)
		{
			_rcpimp_id = import_id;
			_identyfikator = identyfikator;
			_nazwisko = nazwisko;
			_imie = imie;
			_stanowisko = stanowisko;
			_etat = etat;
			_wydzial = wydzial;
			_data_zatr = data_zatr;
			_data_zwol = data_zwol;
			_wydzial_nazwa = wydzial_nazwa;
			_data = data;
			_zmiana = zmiana;
			_godz_prc = godz_prc;
			_godz_nadl = godz_nadl;
			_godz_noc = godz_noc;
			_godz_uwy = godz_uwy;
			_godz_cho = godz_cho;
			_godz_ube = godz_ube;
			_godz_ndw = godz_ndw;
			_godz_nnr = godz_nnr;
			_godz_uop = godz_uop;
			_godz_nni = godz_nni;
			_godz_prn = godz_prn;
			_godz_prp = godz_prp;
			_godz_nun = godz_nun;
			_godz_nup = godz_nup;
			_godz_uok = godz_uok;
			_godz_opr = godz_opr;
			_godz_opd = godz_opd;
			_godz_chw = godz_chw;
			_godz_wng = godz_wng;
		}

		/// <summary>
		/// Works in two passes: it first reads the reader's schema to find where each known column
		/// sits, then reads every remaining row into a new `Poz`. The reader must not have been
		/// advanced past the rows wanted, and it is left exhausted on return. The result is a plain
		/// `List&lt;Poz&gt;`, not a `DPrcRCPImp`.
		/// </summary>
		public static List<Poz> Parse(IDataReader reader)
		{
			List<Poz> ret = new List<Poz>();

		// -1 marks a column that is absent from the result set. Each field whose ordinal stays -1
		// gets its default value for every row.
		int   ordinal_import_id = -1;
		int   ordinal_firma = -1;
		int   ordinal_pracownik_id = -1;
		int   ordinal_identyfikator = -1;
		int   ordinal_nazwisko = -1;
		int   ordinal_imie = -1;
		int   ordinal_stanowisko = -1;
		int   ordinal_etat = -1;
		int   ordinal_wydzial = -1;
		int   ordinal_data_zatr = -1;
		int   ordinal_data_zwol = -1;
		int   ordinal_wydzial_nazwa = -1;
		int   ordinal_data = -1;
		int   ordinal_zmiana = -1;
		int   ordinal_godz_prc = -1;
		int   ordinal_godz_nadl = -1;
		int   ordinal_godz_noc = -1;
		int   ordinal_godz_uwy = -1;
		int   ordinal_godz_cho = -1;
		int   ordinal_godz_ube = -1;
		int   ordinal_godz_ndw = -1;
		int   ordinal_godz_nnr = -1;
		int   ordinal_godz_uop = -1;
		int   ordinal_godz_nni = -1;
		int   ordinal_godz_prn = -1;
		int   ordinal_godz_prp = -1;
		int   ordinal_godz_nun = -1;
		int   ordinal_godz_nup = -1;
		int   ordinal_godz_uok = -1;
		int   ordinal_godz_opr = -1;
		int   ordinal_godz_opd = -1;
		int   ordinal_godz_chw = -1;
		int   ordinal_godz_wng = -1;
	


	// This relies on the first two columns of each schema row being the column name and its
	// ordinal, as `SqlDataReader` provides.
	foreach (System.Data.DataRow r in reader.GetSchemaTable().Rows)
	{
		var columnName = r[0].ToString();

		// Names are compared exactly and case-sensitively, and unknown columns are ignored. If a
		// name appears twice, the later ordinal wins.
		switch (columnName)
		{
			// The ordinal in the schema table is a boxed int, so a direct unboxing cast is used.
			case "rcpimp_id": ordinal_import_id = (int)r[1];  break;
			case "firma": ordinal_firma = (int)r[1];  break;
			case "pracownik_id": ordinal_pracownik_id = (int)r[1];  break;
			case "identyfikator": ordinal_identyfikator = (int)r[1];  break;
			case "nazwisko": ordinal_nazwisko = (int)r[1];  break;
			case "imie": ordinal_imie = (int)r[1];  break;
			case "stanowisko": ordinal_stanowisko = (int)r[1];  break;
			case "etat": ordinal_etat = (int)r[1];  break;
			case "wydzial": ordinal_wydzial = (int)r[1];  break;
			case "data_zatr": ordinal_data_zatr = (int)r[1];  break;
			case "data_zwol": ordinal_data_zwol = (int)r[1];  break;
			case "wydzial_nazwa": ordinal_wydzial_nazwa = (int)r[1];  break;
			case "data": ordinal_data = (int)r[1];  break;
			case "zmiana": ordinal_zmiana = (int)r[1];  break;
			case "godz_prc": ordinal_godz_prc = (int)r[1];  break;
			case "godz_nadl": ordinal_godz_nadl = (int)r[1];  break;
			case "godz_noc": ordinal_godz_noc = (int)r[1];  break;
			case "godz_uwy": ordinal_godz_uwy = (int)r[1];  break;
			case "godz_cho": ordinal_godz_cho = (int)r[1];  break;
			case "godz_ube": ordinal_godz_ube = (int)r[1];  break;
			case "godz_ndw": ordinal_godz_ndw = (int)r[1];  break;
			case "godz_nnr": ordinal_godz_nnr = (int)r[1];  break;
			case "godz_uop": ordinal_godz_uop = (int)r[1];  break;
			case "godz_nni": ordinal_godz_nni = (int)r[1];  break;
			case "godz_prn": ordinal_godz_prn = (int)r[1];  break;
			case "godz_prp": ordinal_godz_prp = (int)r[1];  break;
			case "godz_nun": ordinal_godz_nun = (int)r[1];  break;
			case "godz_nup": ordinal_godz_nup = (int)r[1];  break;
			case "godz_uok": ordinal_godz_uok = (int)r[1];  break;
			case "godz_opr": ordinal_godz_opr = (int)r[1];  break;
			case "godz_opd": ordinal_godz_opd = (int)r[1];  break;
			case "godz_chw": ordinal_godz_chw = (int)r[1];  break;
			case "godz_wng": ordinal_godz_wng = (int)r[1];  break;
		}
	}

	// The ordinals are resolved once above, so each row costs only indexed reads.
	while (reader.Read())
	{
		Poz row = new Poz();

		// The `>= 0` test short-circuits before `IsDBNull`, so an absent column never indexes the
		// reader. For example, with no `rcpimp_id` column the ordinal stays -1 and the field
		// becomes 0. The cast is an unboxing cast, so the column's CLR type must be exactly `long`
		// (SQL `bigint`); an `int` column would throw `InvalidCastException`.
		row._rcpimp_id = (ordinal_import_id >= 0 && !reader.IsDBNull(ordinal_import_id) ? (long)reader[ordinal_import_id] : 0);
		// An absent or NULL text column becomes "" rather than null, so string fields read by this
		// method are never null.
		row._firma = (ordinal_firma >= 0 && !reader.IsDBNull(ordinal_firma) ? (string)reader[ordinal_firma] : "");
		row._pracownik_id = (ordinal_pracownik_id >= 0 && !reader.IsDBNull(ordinal_pracownik_id) ? (long)reader[ordinal_pracownik_id] : 0);
		row._identyfikator = (ordinal_identyfikator >= 0 && !reader.IsDBNull(ordinal_identyfikator) ? (long)reader[ordinal_identyfikator] : 0);
		row._nazwisko = (ordinal_nazwisko >= 0 && !reader.IsDBNull(ordinal_nazwisko) ? (string)reader[ordinal_nazwisko] : "");
		row._imie = (ordinal_imie >= 0 && !reader.IsDBNull(ordinal_imie) ? (string)reader[ordinal_imie] : "");
		row._stanowisko = (ordinal_stanowisko >= 0 && !reader.IsDBNull(ordinal_stanowisko) ? (string)reader[ordinal_stanowisko] : "");
		// Decimal columns must arrive as `decimal`; a `float` or `money` source would need a
		// conversion, not this cast.
		row._etat = (ordinal_etat >= 0 && !reader.IsDBNull(ordinal_etat) ? (decimal)reader[ordinal_etat] : 0);
		row._wydzial = (ordinal_wydzial >= 0 && !reader.IsDBNull(ordinal_wydzial) ? (string)reader[ordinal_wydzial] : "");
		// A NULL or absent date becomes `DateTime.MinValue`, which later cannot be told apart from
		// a stored 0001-01-01.
		row._data_zatr = (ordinal_data_zatr >= 0 && !reader.IsDBNull(ordinal_data_zatr) ? (DateTime)reader[ordinal_data_zatr] : DateTime.MinValue);
		row._data_zwol = (ordinal_data_zwol >= 0 && !reader.IsDBNull(ordinal_data_zwol) ? (DateTime)reader[ordinal_data_zwol] : DateTime.MinValue);
		row._wydzial_nazwa = (ordinal_wydzial_nazwa >= 0 && !reader.IsDBNull(ordinal_wydzial_nazwa) ? (string)reader[ordinal_wydzial_nazwa] : "");
		row._data = (ordinal_data >= 0 && !reader.IsDBNull(ordinal_data) ? (DateTime)reader[ordinal_data] : DateTime.MinValue);
		row._zmiana = (ordinal_zmiana >= 0 && !reader.IsDBNull(ordinal_zmiana) ? (string)reader[ordinal_zmiana] : "");
		// All 19 hour fields follow the same rule: NULL or absent gives 0, so a missing value
		// reads the same as zero hours.
		row._godz_prc = (ordinal_godz_prc >= 0 && !reader.IsDBNull(ordinal_godz_prc) ? (decimal)reader[ordinal_godz_prc] : 0);
		row._godz_nadl = (ordinal_godz_nadl >= 0 && !reader.IsDBNull(ordinal_godz_nadl) ? (decimal)reader[ordinal_godz_nadl] : 0);
		row._godz_noc = (ordinal_godz_noc >= 0 && !reader.IsDBNull(ordinal_godz_noc) ? (decimal)reader[ordinal_godz_noc] : 0);
		row._godz_uwy = (ordinal_godz_uwy >= 0 && !reader.IsDBNull(ordinal_godz_uwy) ? (decimal)reader[ordinal_godz_uwy] : 0);
		row._godz_cho = (ordinal_godz_cho >= 0 && !reader.IsDBNull(ordinal_godz_cho) ? (decimal)reader[ordinal_godz_cho] : 0);
		row._godz_ube = (ordinal_godz_ube >= 0 && !reader.IsDBNull(ordinal_godz_ube) ? (decimal)reader[ordinal_godz_ube] : 0);
		row._godz_ndw = (ordinal_godz_ndw >= 0 && !reader.IsDBNull(ordinal_godz_ndw) ? (decimal)reader[ordinal_godz_ndw] : 0);
		row._godz_nnr = (ordinal_godz_nnr >= 0 && !reader.IsDBNull(ordinal_godz_nnr) ? (decimal)reader[ordinal_godz_nnr] : 0);
		row._godz_uop = (ordinal_godz_uop >= 0 && !reader.IsDBNull(ordinal_godz_uop) ? (decimal)reader[ordinal_godz_uop] : 0);
		row._godz_nni = (ordinal_godz_nni >= 0 && !reader.IsDBNull(ordinal_godz_nni) ? (decimal)reader[ordinal_godz_nni] : 0);
		row._godz_prn = (ordinal_godz_prn >= 0 && !reader.IsDBNull(ordinal_godz_prn) ? (decimal)reader[ordinal_godz_prn] : 0);
		row._godz_prp = (ordinal_godz_prp >= 0 && !reader.IsDBNull(ordinal_godz_prp) ? (decimal)reader[ordinal_godz_prp] : 0);
		row._godz_nun = (ordinal_godz_nun >= 0 && !reader.IsDBNull(ordinal_godz_nun) ? (decimal)reader[ordinal_godz_nun] : 0);
		row._godz_nup = (ordinal_godz_nup >= 0 && !reader.IsDBNull(ordinal_godz_nup) ? (decimal)reader[ordinal_godz_nup] : 0);
		row._godz_uok = (ordinal_godz_uok >= 0 && !reader.IsDBNull(ordinal_godz_uok) ? (decimal)reader[ordinal_godz_uok] : 0);
		row._godz_opr = (ordinal_godz_opr >= 0 && !reader.IsDBNull(ordinal_godz_opr) ? (decimal)reader[ordinal_godz_opr] : 0);
		row._godz_opd = (ordinal_godz_opd >= 0 && !reader.IsDBNull(ordinal_godz_opd) ? (decimal)reader[ordinal_godz_opd] : 0);
		row._godz_chw = (ordinal_godz_chw >= 0 && !reader.IsDBNull(ordinal_godz_chw) ? (decimal)reader[ordinal_godz_chw] : 0);
		row._godz_wng = (ordinal_godz_wng >= 0 && !reader.IsDBNull(ordinal_godz_wng) ? (decimal)reader[ordinal_godz_wng] : 0);

		ret.Add(row);
	}

			return ret;
		}

		/// <summary>
		/// Takes several names so that one call can announce more than one changed property,
		/// raising one event per name in the order given. With no subscribers, nothing is raised
		/// and no event arguments are created.
		/// </summary>
		protected virtual void OnPropertyChanged(params string[] propertyNames)
		{
			if (PropertyChanged != null)
				foreach (string propertyName in propertyNames)
					PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// `BindingList` subscribes to this event on each added item; other handlers can subscribe
		/// directly.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
	}

   }
}
}
