/*
 * Loads rows from a data reader into objects and streams those objects back out as SQL Server
 * records. Poz.Parse first finds each known column's position by name from the reader's schema,
 * then builds one Poz per row and returns a plain List<Poz>. Callers can copy that list into
 * DDokEwdSpr, the binding list. Enumerating the binding list as SqlDataRecord defines a 27-column
 * layout once and refills it for every Poz. The order of that layout and the order of the SetValue
 * calls must stay in step. Every Poz setter raises PropertyChanged, so bound views see edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace SytaVo.SQL.Typy{
   #region Parser
/// <summary>
/// A binding list of Poz rows that can also be enumerated as SqlDataRecord. Which enumerator runs
/// depends on the interface the caller enumerates through.
/// </summary>
internal class DDokEwdSpr : BindingList<DDokEwdSpr.Poz>, IEnumerable<Microsoft.SqlServer.Server.SqlDataRecord>, System.Collections.IEnumerable, IEnumerable<DDokEwdSpr.Poz>
{
  /// <summary>
  /// Streams one record per Poz in list order. An empty list yields no records.
  /// </summary>
  System.Collections.Generic.IEnumerator<Microsoft.SqlServer.Server.SqlDataRecord> System.Collections.Generic.IEnumerable<Microsoft.SqlServer.Server.SqlDataRecord>.GetEnumerator()
    {
      // The record and its 27 column definitions are built once per enumeration and reused for
      // every row. Columns are positional: the n-th SetValue below fills the n-th SqlMetaData
      // here, so inserting or reordering a column needs the same change in both places.
      Microsoft.SqlServer.Server.SqlDataRecord ret = new Microsoft.SqlServer.Server.SqlDataRecord(
        new Microsoft.SqlServer.Server.SqlMetaData("ewdpoz_id", SqlDbType.BigInt),
        new Microsoft.SqlServer.Server.SqlMetaData("status_id", SqlDbType.BigInt),
        new Microsoft.SqlServer.Server.SqlMetaData("okres_id", SqlDbType.BigInt),
        new Microsoft.SqlServer.Server.SqlMetaData("data_ewd", SqlDbType.Date),
        new Microsoft.SqlServer.Server.SqlMetaData("typ_id", SqlDbType.BigInt),
        new Microsoft.SqlServer.Server.SqlMetaData("typ_ksi_id", SqlDbType.BigInt),
        new Microsoft.SqlServer.Server.SqlMetaData("typ_rej_id", SqlDbType.BigInt),
        new Microsoft.SqlServer.Server.SqlMetaData("typ_vat_id", SqlDbType.BigInt),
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
        new Microsoft.SqlServer.Server.SqlMetaData("opis", SqlDbType.VarChar, 250),
        new Microsoft.SqlServer.Server.SqlMetaData("uwagi", SqlDbType.VarChar, 150),
        new Microsoft.SqlServer.Server.SqlMetaData("towar_rodzaj_id", SqlDbType.BigInt),
        new Microsoft.SqlServer.Server.SqlMetaData("magazyn_id", SqlDbType.BigInt),
        new Microsoft.SqlServer.Server.SqlMetaData("dokkas_rodzaj_id", SqlDbType.BigInt),
        new Microsoft.SqlServer.Server.SqlMetaData("czy_vat_marza", SqlDbType.Bit),
        new Microsoft.SqlServer.Server.SqlMetaData("gtu", SqlDbType.BigInt),
        new Microsoft.SqlServer.Server.SqlMetaData("odp", SqlDbType.BigInt),
        new Microsoft.SqlServer.Server.SqlMetaData("ods", SqlDbType.BigInt));

      // Running column index. It must end at 27 after each row, one step per SqlMetaData entry.
      int c = 0;
      foreach (Poz r in  this)
      {
        // Reset per row so each Poz starts writing at column 0 of the reused record.
        c = 0;
        // Non-nullable fields are written as they are. A field never set, or one Parse found
        // missing or NULL, goes out as 0, DateTime.MinValue or an empty string, never as NULL.
        ret.SetValue(c++, r.EwdPoz_id);
        ret.SetValue(c++, r.Status_id);
        ret.SetValue(c++, r.Okres_id);
        ret.SetValue(c++, r.DataEwd);
        ret.SetValue(c++, r.Typ_id);
        ret.SetValue(c++, r.Typ_ksi_id);
        ret.SetValue(c++, r.Typ_rej_id);
        ret.SetValue(c++, r.Typ_vat_id);
        ret.SetValue(c++, r.Vat_id);
        ret.SetValue(c++, r.Netto);
        ret.SetValue(c++, r.Vat);
        ret.SetValue(c++, r.Brutto);
        ret.SetValue(c++, r.Waluta_id);
        ret.SetValue(c++, r.Kurs_id);
        ret.SetValue(c++, r.Kurs);
        ret.SetValue(c++, r.Vat_pln);
        ret.SetValue(c++, r.Netto_pln);
        ret.SetValue(c++, r.Brutto_pln);
        // Opis and Uwagi start as "" and Parse turns NULL into "", so they normally carry text
        // here even when the source column was NULL.
        ret.SetValue(c++, r.Opis);
        ret.SetValue(c++, r.Uwagi);
        ret.SetValue(c++, r.Towar_rodzaj_id);
        ret.SetValue(c++, r.Magazyn_id);
        ret.SetValue(c++, r.Dokkas_rodzaj_id);

        // The four nullable fields are the only ones mapped to DBNull. A null in Czy_vat_marza,
        // Gtu, Odp or Ods becomes a SQL NULL rather than a boxed null.
        if(r.Czy_vat_marza == null)
          ret.SetValue(c++, DBNull.Value);
        else
          ret.SetValue(c++, r.Czy_vat_marza);

        if (r.Gtu == null)
         ret.SetValue(c++, DBNull.Value);
        else
          ret.SetValue(c++, r.Gtu);

        if (r.Odp == null)
          ret.SetValue(c++, DBNull.Value);
        else
          ret.SetValue(c++, r.Odp);

        if (r.Ods == null)
        ret.SetValue(c++, DBNull.Value);
        else
        ret.SetValue(c++, r.Ods);
        // Each step yields the same record instance with new values. A consumer must read a record
        // before advancing, because holding references gives several handles to the last row's
        // data.
        yield return ret;
      }
    }

  /// <summary>
  /// Generic Poz enumeration goes to the list's own public GetEnumerator, which walks the stored
  /// items.
  /// </summary>
  System.Collections.Generic.IEnumerator<Poz> System.Collections.Generic.IEnumerable<Poz>.GetEnumerator()
  {
    return this.GetEnumerator();
  }
  /// <summary>
  /// Non-generic enumeration also resolves to the Poz enumerator, so a plain foreach over
  /// IEnumerable sees Poz objects, not SqlDataRecord.
  /// </summary>
  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
  {
    return this.GetEnumerator();
  }
  public DDokEwdSpr()
  {
  }
  /// <summary>
  /// One row with 23 non-nullable fields and 4 nullable ones. Parse writes the fields directly, and
  /// the properties wrap them with change notification.
  /// </summary>
  public class Poz: INotifyPropertyChanged, System.Collections.Generic.IComparer<Poz>
  {
    #region Pola
    protected Int64 _ewdpoz_id;
    protected Int64 _status_id;
    protected DateTime _data_ewd;
    protected Int64 _okres_id;
    protected Int64 _typ_id;
    protected Int64 _typ_ksi_id;
    protected Int64 _typ_rej_id;
    protected Int64 _typ_vat_id;
    protected Int64 _vat_id;
    protected decimal _netto;
    protected decimal _vat;
    protected decimal _brutto;
    protected Int64 _waluta_id;
    protected Int64 _kurs_id;
    protected decimal _kurs;
    protected decimal _vat_pln;
    protected decimal _netto_pln;
    protected decimal _brutto_pln;
    /// <summary>
    /// Text fields default to "" to match what Parse assigns when a column is missing or NULL.
    /// </summary>
    protected string _opis = "";
    protected string _uwagi = "";
    protected Int64 _towar_rodzaj_id;
    protected Int64 _magazyn_id;
    protected Int64 _dokkas_rodzaj_id;
    /// <summary>
    /// The only nullable fields. Null here is what the record enumerator turns into DBNull.
    /// </summary>
    protected bool? _czy_vat_marza;
    protected Int64? _gtu;
    protected Int64? _odp;
    protected Int64? _ods;
    #endregion Pola
    public Poz()
{
}
    #region Wlasciwosci
    /// <summary>
    /// Each setter stores the value and then raises PropertyChanged with its own name. It raises
    /// the event even when the new value equals the old one.
    /// </summary>
    public Int64 EwdPoz_id
{
get { return _ewdpoz_id; }
set
{ _ewdpoz_id = value;OnPropertyChanged("EwdPoz_id");}
}

public Int64 Status_id
{
get { return _status_id; }
set
{ _status_id = value;OnPropertyChanged("Status_id");}
}

public DateTime DataEwd
{
get { return _data_ewd; }
set
{ _data_ewd = value;OnPropertyChanged("DataEwd");}
}

public Int64 Okres_id
{
get { return _okres_id; }
set
{ _okres_id = value;OnPropertyChanged("Okres_id");}
}

public Int64 Typ_id
{
get { return _typ_id; }
set
{ _typ_id = value;OnPropertyChanged("Typ_id");}
}

public Int64 Typ_ksi_id
{
get { return _typ_ksi_id; }
set
{ _typ_ksi_id = value;OnPropertyChanged("Typ_ksi_id");}
}

public Int64 Typ_rej_id
{
get { return _typ_rej_id; }
set
{ _typ_rej_id = value;OnPropertyChanged("Typ_rej_id");}
}

public Int64 Typ_vat_id
{
get { return _typ_vat_id; }
set
{ _typ_vat_id = value;OnPropertyChanged("Typ_vat_id");}
}

public Int64 Vat_id
{
get { return _vat_id; }
set
{ _vat_id = value;OnPropertyChanged("Vat_id");}
}

public decimal Netto
{
get { return _netto; }
set
{ _netto = value;OnPropertyChanged("Netto");}
}

public decimal Vat
{
	get { return _vat; }
	set
	{	_vat = value;OnPropertyChanged("Vat");}
}

public decimal Brutto
{
	get { return _brutto; }
	set
	{	_brutto = value;OnPropertyChanged("Brutto");}
}

public Int64 Waluta_id
{
	get { return _waluta_id; }
	set
	{	_waluta_id = value;OnPropertyChanged("Waluta_id");}
}

public Int64 Kurs_id
{
	get { return _kurs_id; }
	set
	{	_kurs_id = value;OnPropertyChanged("Kurs_id");}
}

public decimal Kurs
{
	get { return _kurs; }
	set
	{	_kurs = value;OnPropertyChanged("Kurs");}
}

public decimal Vat_pln
{
	get { return _vat_pln; }
	set
	{	_vat_pln = value;OnPropertyChanged("Vat_pln");}
}

public decimal Netto_pln
{
	get { return _netto_pln; }
	set
	{	_netto_pln = value;OnPropertyChanged("Netto_pln");}
}

public decimal Brutto_pln
{
	get { return _brutto_pln; }
	set
	{	_brutto_pln = value;OnPropertyChanged("Brutto_pln");}
}

public string Opis
{
	get { return _opis; }
	set
	{	_opis = value;OnPropertyChanged("Opis");}
}

public string Uwagi
{
	get { return _uwagi; }
	set
	{	_uwagi = value;OnPropertyChanged("Uwagi");}
}

public Int64 Towar_rodzaj_id
{
	get { return _towar_rodzaj_id; }
	set
	{	_towar_rodzaj_id = value;OnPropertyChanged("Towar_rodzaj_id");}
}

public Int64 Magazyn_id
{
	get { return _magazyn_id; }
	set
	{	_magazyn_id = value;OnPropertyChanged("Magazyn_id");}
}

public Int64 Dokkas_rodzaj_id
{
	get { return _dokkas_rodzaj_id; }
	set
	{	_dokkas_rodzaj_id = value;OnPropertyChanged("Dokkas_rodzaj_id");}
}

public bool? Czy_vat_marza
{
get { return _czy_vat_marza; }
set
{ _czy_vat_marza = value;OnPropertyChanged("Czy_vat_marza");}
}

public Int64? Gtu
{
get { return _gtu; }
set
{ _gtu = value;OnPropertyChanged("Gtu");}
}

public Int64? Odp
{
get { return _odp; }
set
{ _odp = value;OnPropertyChanged("Odp");}
}

public Int64? Ods
{
get { return _ods; }
set
{ _ods = value;OnPropertyChanged("Ods");}
}

    #endregion Wlasiciwosci  
  /// <summary>
  /// Reads the reader forward to its end and returns a new List&lt;Poz&gt;, one item per row,
  /// leaving the calling DDokEwdSpr untouched. Columns are matched by exact, case-sensitive name. A
  /// column absent from the result set keeps index -1, and its field gets the default below for
  /// every row.
  /// </summary>
  public static System.Collections.Generic.List<Poz> Parse(IDataReader reader)
  {
    System.Collections.Generic.List<Poz> ret = new System.Collections.Generic.List<Poz>();
    // -1 means the column was not found in the schema. The per-row reads test for it before
    // touching the reader.
    int c_ewdpoz_id = -1;
    int c_status_id = -1;
    int c_data_ewd = -1;
    int c_okres_id = -1;
    int c_typ_id = -1;
    int c_typ_ksi_id = -1;
    int c_typ_rej_id = -1;
    int c_typ_vat_id = -1;
    int c_vat_id = -1;
    int c_netto = -1;
    int c_vat = -1;
    int c_brutto = -1;
    int c_waluta_id = -1;
    int c_kurs_id = -1;
    int c_kurs = -1;
    int c_netto_pln = -1;
    int c_vat_pln = -1;
    int c_brutto_pln = -1;
    int c_opis = -1;
    int c_uwagi = -1;
    int c_towar_rodzaj_id = -1;
    int c_magazyn_id = -1;
    int c_dokkas_rodzaj_id = -1;
    int c_czy_vat_marza = -1;
    int c_gtu = -1;
    int c_odp = -1;
    int c_ods = -1;
    // In the schema table from GetSchemaTable, item 0 of each row is the column name and item 1
    // its ordinal. Unlisted column names fall through the switch and are ignored. If a name
    // appears twice, the later ordinal wins.
    foreach (DataRow row in reader.GetSchemaTable().Rows)
    {
      switch (row[0].ToString())
      {
        case "ewdpoz_id":
          c_ewdpoz_id = (int)row[1];
          break;
        case "status_id":
          c_status_id = (int)row[1];
          break;
        case "data_ewd":
          c_data_ewd = (int)row[1];
          break;
        case "okres_id":
          c_okres_id = (int)row[1];
          break;
        case "typ_id":
          c_typ_id = (int)row[1];
          break;
        case "typ_ksi_id":
          c_typ_ksi_id = (int)row[1];
          break;
        case "typ_rej_id":
          c_typ_rej_id = (int)row[1];
          break;
        case "typ_vat_id":
          c_typ_vat_id = (int)row[1];
          break;
        case "vat_id":
          c_vat_id = (int)row[1];
          break;
        case "netto":
          c_netto = (int)row[1];
          break;
        case "vat":
          c_vat = (int)row[1];
          break;
        case "brutto":
          c_brutto = (int)row[1];
          break;
        case "waluta_id":
          c_waluta_id = (int)row[1];
          break;
        case "kurs_id":
          c_kurs_id = (int)row[1];
          break;
        case "kurs":
          c_kurs = (int)row[1];
          break;
        case "netto_pln":
          c_netto_pln = (int)row[1];
          break;
        case "vat_pln":
          c_vat_pln = (int)row[1];
          break;
        case "brutto_pln":
          c_brutto_pln = (int)row[1];
          break;
        case "opis":
          c_opis = (int)row[1];
          break;
        case "uwagi":
          c_uwagi = (int)row[1];
          break;
        case "towar_rodzaj_id":
          c_towar_rodzaj_id = (int)row[1];
          break;
        case "magazyn_id":
          c_magazyn_id = (int)row[1];
          break;
        case "dokkas_rodzaj_id":
          c_dokkas_rodzaj_id = (int)row[1];
          break;
        case "czy_vat_marza":
          c_czy_vat_marza = (int)row[1];
          break;
        case "gtu":
          c_gtu = (int)row[1];
          break;
        case "odp":
          c_odp = (int)row[1];
          break;
        case "ods":
          c_ods = (int)row[1];
          break;
      }
    }
    // Fields are assigned directly rather than through properties, so no PropertyChanged events
    // fire while loading.
    while (reader.Read())
    {
      Poz tmp = new Poz();
      // Each value is unboxed with an exact cast. An Int64 field needs a bigint column, since an
      // int column would fail the (Int64) unbox with InvalidCastException. Likewise decimal fields
      // need money or decimal columns and DataEwd a date-typed column.
      tmp._ewdpoz_id = (c_ewdpoz_id >= 0 && !reader.IsDBNull(c_ewdpoz_id)) ? (Int64)reader[c_ewdpoz_id] : default(Int64);
      tmp._status_id = (c_status_id >= 0 && !reader.IsDBNull(c_status_id)) ? (Int64)reader[c_status_id] : default(Int64);
      tmp._okres_id = (c_okres_id >= 0 && !reader.IsDBNull(c_okres_id)) ? (Int64)reader[c_okres_id] : default(Int64);
      // A missing or NULL data_ewd becomes DateTime.MinValue, which the record enumerator later
      // sends as that date rather than as NULL.
      tmp._data_ewd = (c_data_ewd >= 0 && !reader.IsDBNull(c_data_ewd)) ? (DateTime)reader[c_data_ewd] : DateTime.MinValue;
      tmp._typ_id = (c_typ_id >= 0 && !reader.IsDBNull(c_typ_id)) ? (Int64)reader[c_typ_id] : default(Int64);
      tmp._typ_ksi_id = (c_typ_ksi_id >= 0 && !reader.IsDBNull(c_typ_ksi_id)) ? (Int64)reader[c_typ_ksi_id] : default(Int64);
      tmp._typ_rej_id = (c_typ_rej_id >= 0 && !reader.IsDBNull(c_typ_rej_id)) ? (Int64)reader[c_typ_rej_id] : default(Int64);
      tmp._typ_vat_id = (c_typ_vat_id >= 0 && !reader.IsDBNull(c_typ_vat_id)) ? (Int64)reader[c_typ_vat_id] : default(Int64);
      tmp._vat_id = (c_vat_id >= 0 && !reader.IsDBNull(c_vat_id)) ? (Int64)reader[c_vat_id] : default(Int64);
      tmp._netto = (c_netto >= 0 && !reader.IsDBNull(c_netto)) ? (decimal)reader[c_netto] : default(decimal);
      tmp._vat = (c_vat >= 0 && !reader.IsDBNull(c_vat)) ? (decimal)reader[c_vat] : default(decimal);
      tmp._brutto = (c_brutto >= 0 && !reader.IsDBNull(c_brutto)) ? (decimal)reader[c_brutto] : default(decimal);
      tmp._waluta_id = (c_waluta_id >= 0 && !reader.IsDBNull(c_waluta_id)) ? (Int64)reader[c_waluta_id] : default(Int64);
      tmp._kurs_id = (c_kurs_id >= 0 && !reader.IsDBNull(c_kurs_id)) ? (Int64)reader[c_kurs_id] : default(Int64);
      tmp._kurs = (c_kurs >= 0 && !reader.IsDBNull(c_kurs)) ? (decimal)reader[c_kurs] : default(decimal);
      tmp._netto_pln = (c_netto_pln >= 0 && !reader.IsDBNull(c_netto_pln)) ? (decimal)reader[c_netto_pln] : default(decimal);
      tmp._vat_pln = (c_vat_pln >= 0 && !reader.IsDBNull(c_vat_pln)) ? (decimal)reader[c_vat_pln] : default(decimal);
      tmp._brutto_pln = (c_brutto_pln >= 0 && !reader.IsDBNull(c_brutto_pln)) ? (decimal)reader[c_brutto_pln] : default(decimal);
      // A NULL or absent opis or uwagi becomes "", the same value a new Poz starts with.
      tmp._opis = (c_opis >= 0 && !reader.IsDBNull(c_opis)) ? (string)reader[c_opis] : "";
      tmp._uwagi = (c_uwagi >= 0 && !reader.IsDBNull(c_uwagi)) ? (string)reader[c_uwagi] : "";
      tmp._towar_rodzaj_id = (c_towar_rodzaj_id >= 0 && !reader.IsDBNull(c_towar_rodzaj_id)) ? (Int64)reader[c_towar_rodzaj_id] : default(Int64);
      tmp._magazyn_id = (c_magazyn_id >= 0 && !reader.IsDBNull(c_magazyn_id)) ? (Int64)reader[c_magazyn_id] : default(Int64);
      tmp._dokkas_rodzaj_id = (c_dokkas_rodzaj_id >= 0 && !reader.IsDBNull(c_dokkas_rodzaj_id)) ? (Int64)reader[c_dokkas_rodzaj_id] : default(Int64);
      // Nullable fields keep SQL NULL as null, so they round-trip to DBNull. For example, a NULL
      // gtu gives Gtu == null, which the enumerator writes back as NULL.
      tmp._czy_vat_marza = (c_czy_vat_marza >= 0 && !reader.IsDBNull(c_czy_vat_marza)) ? (bool?)reader[c_czy_vat_marza] : default(bool?);
      tmp._gtu = (c_gtu >= 0 && !reader.IsDBNull(c_gtu)) ? (Int64?)reader[c_gtu] : default(Int64?);
      tmp._odp = (c_odp >= 0 && !reader.IsDBNull(c_odp)) ? (Int64?)reader[c_odp] : default(Int64?);
      tmp._ods = (c_ods >= 0 && !reader.IsDBNull(c_ods)) ? (Int64?)reader[c_ods] : default(Int64?);
      // Rows are added in reader order, and the result is empty if the reader has no rows.
      ret.Add(tmp);
    }
    return ret;
  }
/// <summary>
/// Takes several names so one call can announce several properties. The setters here each pass a
/// single name. Nothing is raised when no handler is attached.
/// </summary>
protected virtual void OnPropertyChanged(params string[] propertyName)
    {
    if (PropertyChanged != null)
    {
    // One separate event per name, in the order given.
    foreach (var transNazwa in propertyName)
    PropertyChanged(this, new PropertyChangedEventArgs(transNazwa));
    }
    }
  /// <summary>
  /// Subscribed to by bindings such as the BindingList holding this Poz, which relays item changes.
  /// </summary>
  public event PropertyChangedEventHandler PropertyChanged;
        public int Compare(Poz x, Poz y)
        {
            return -1;
        }
    }
}
#endregion Parser
}
