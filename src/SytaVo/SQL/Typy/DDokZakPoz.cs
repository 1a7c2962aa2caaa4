/*
 * Carries document line items between SQL Server and the program in both directions. Parse turns
 * an IDataReader result into a List of Poz by finding columns by name in the schema table, so
 * absent or NULL columns fall back to defaults. The list class can also hand out its Poz items as
 * one reused SqlDataRecord, whose 35 columns follow a fixed metadata layout. Poz adds twelve
 * fields to DDokPoz.Poz, each with a notifying property, and extends the inherited comparison and
 * cloning to cover them. Both classes rank objects by comparing fields in turn and returning the
 * first difference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.SqlServer.Server;
using System.Data.SqlTypes;
using System.Data;
using SytaVo;
using SytaVo.SQL;
using DDokPoz = SytaVo.SQL.Typy.DDokPoz;

namespace SytaVo.SQL.Typy
{
    /// <summary>
    /// A bindable list of Poz items that can also be streamed as SQL records and compared as a
    /// whole. A foreach over a variable of this type yields SqlDataRecord, not Poz, because the
    /// public GetEnumerator below hides the inherited one.
    /// </summary>
    class DDokZakPoz : BindingList<DDokZakPoz.Poz>, System.Collections.Generic.IEnumerable<SqlDataRecord>, IComparable
    {
        new void Add(Poz item)
        {
            lock (this)
            {
                base.Add(item);
            }
        }

        #region IEnumerable implementation
        /// <summary>
        /// The iterator creates the record on the first MoveNext and returns that same
        /// SqlDataRecord instance for every item, overwriting its values each time. A consumer must
        /// read or copy a row before advancing. Collecting the yielded records into a list would
        /// leave every entry showing the last item's values. An empty list yields nothing.
        /// </summary>
        public new System.Collections.Generic.IEnumerator<SqlDataRecord> GetEnumerator()
        {
            // The metadata order fixes each column's ordinal, and the SetValue sequence below
            // relies on it, so adding, removing or moving a column here needs the same change
            // there. Types and sizes also bound the data: for example, ilosc allows 10 digits with
            // 3 after the point, and towar holds up to 100 characters.
            SqlDataRecord ret = new SqlDataRecord(
                new SqlMetaData ("dokpoz_id_nad", SqlDbType.BigInt),
                new SqlMetaData ("dokpoz_id", SqlDbType.BigInt),
                new SqlMetaData ("doknag_id", SqlDbType.BigInt),
                new SqlMetaData ("nrpoz", SqlDbType.SmallInt),
                new SqlMetaData ("partia_id", SqlDbType.BigInt),
                new SqlMetaData ("towar_id", SqlDbType.BigInt),
                new SqlMetaData ("towar", SqlDbType.VarChar, 100),
                new SqlMetaData ("ilosc", SqlDbType.Decimal, 10, 3),
                new SqlMetaData ("jm_id", SqlDbType.BigInt),
                new SqlMetaData ("cena", SqlDbType.Money),
                new SqlMetaData ("rabat", SqlDbType.Decimal, 5, 2),
                new SqlMetaData ("cenan", SqlDbType.Money),
                new SqlMetaData ("cenab", SqlDbType.Money),
                new SqlMetaData ("vat_id", SqlDbType.BigInt),
                new SqlMetaData ("vat_prc", SqlDbType.Decimal, 4, 2),
                new SqlMetaData ("netto", SqlDbType.Money),
                new SqlMetaData ("vat", SqlDbType.Money),
                new SqlMetaData ("brutto", SqlDbType.Money),
                new SqlMetaData ("opis_id", SqlDbType.BigInt),
                new SqlMetaData ("opis", SqlDbType.VarChar, 250),
                new SqlMetaData ("cecha", SqlDbType.VarChar, 40),
                new SqlMetaData ("cechad", SqlDbType.DateTime),
                new SqlMetaData ("magazyn_id", SqlDbType.BigInt),
                new SqlMetaData ("typ_id", SqlDbType.BigInt),
                new SqlMetaData ("typ_rej_id", SqlDbType.BigInt),
                new SqlMetaData ("typ_ksi_id", SqlDbType.BigInt),
                new SqlMetaData ("typ_vat_id", SqlDbType.BigInt),
                new SqlMetaData ("czy_brutto", SqlDbType.Bit),
                new SqlMetaData ("typ_vat_poz_id", SqlDbType.BigInt),
                new SqlMetaData ("vat_wsp_pre", SqlDbType.SmallInt),
                new SqlMetaData ("vat_wsp", SqlDbType.SmallInt),
                new SqlMetaData ("vat_nie", SqlDbType.Money),
                new SqlMetaData ("koszty_wsp", SqlDbType.Money),
                new SqlMetaData ("konto", SqlDbType.VarChar, 500),
                new SqlMetaData ("dane", SqlDbType.VarChar, 500)
           );
            int i = 0;

            // The cast selects the inherited enumerator over Poz items; calling this class's own
            // GetEnumerator here would yield records instead of items.
            foreach (Poz item in (System.Collections.Generic.IEnumerable<Poz>)this)
            {
                // Reset for each item so that the k-th SetValue always writes ordinal k. After the
                // last call i is 35, one past dane at ordinal 34.
                i = 0;
                ret.SetValue(i++, item.DokPoz_id_nad);
                ret.SetValue(i++, item.DokPoz_id);
                ret.SetValue(i++, item.DokNag_id);
                ret.SetValue(i++, item.NrPoz);
                ret.SetValue(i++, item.Partia_id);
                ret.SetValue(i++, item.Towar_id);
                ret.SetValue(i++, item.Towar);
                ret.SetValue(i++, item.Ilosc);
                ret.SetValue(i++, item.Jm_id);
                ret.SetValue(i++, item.Cena);
                ret.SetValue(i++, item.Rabat);
                ret.SetValue(i++, item.Cenan);
                ret.SetValue(i++, item.Cenab);
                ret.SetValue(i++, item.Vat_id);
                ret.SetValue(i++, item.Vat_prc);
                ret.SetValue(i++, item.Netto);
                ret.SetValue(i++, item.Vat);
                ret.SetValue(i++, item.Brutto);
                ret.SetValue(i++, item.Opis_id);
                ret.SetValue(i++, item.Opis);
                ret.SetValue(i++, item.Cecha);
                // A Cechad with no value is written as DBNull.Value, which the record holds as SQL
                // NULL; a present one is unwrapped to its DateTime.
                if (item.Cechad != null) ret.SetValue(i++, item.Cechad.Value); else ret.SetValue(i++, DBNull.Value);
                ret.SetValue(i++, item.Magazyn_id);
                ret.SetValue(i++, item.Typ_id);
                ret.SetValue(i++, item.Typ_rej_id);
                ret.SetValue(i++, item.Typ_ksi_id);
                ret.SetValue(i++, item.Typ_vat_id);
                ret.SetValue(i++, item.Czy_brutto);
                ret.SetValue(i++, item.Typ_vat_poz_id);
                ret.SetValue(i++, item.Vat_wsp_pre);
                ret.SetValue(i++, item.Vat_wsp);
                ret.SetValue(i++, item.Vat_nie);
                ret.SetValue(i++, item.Koszty_wsp);
                ret.SetValue(i++, item.Konto);
                ret.SetValue(i++, item.Dane);
                // Yields the shared record; the next pass of the loop overwrites it in place.
                yield return ret;
            }
         
        }
        #endregion

        #region IComparable support
        /// <summary>
        /// Orders two lists by size first, then item by item. Different Count values give -1
        /// whichever side is longer, so for lists of 2 and 3 items both a.CompareTo(b) and
        /// b.CompareTo(a) return -1. With equal counts, each pair is compared as the other list's
        /// item against this one's, and the first nonzero result is returned. Anything that is not
        /// a DDokZakPoz, null included, gives -1.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is DDokZakPoz)
            {
                DDokZakPoz cObj = obj as DDokZakPoz; 
                // Neither this class nor BindingList defines ==, so this is a reference test: a
                // list compared with itself returns 0 without walking its items.
                if ((DDokZakPoz)this != cObj)
                {
                    if (cObj.Count != this.Count)
                        return -1;
                    int i = 0;
                    int res = -1;
                    for (; i < cObj.Count; i++)
                    {
                        // Uses Poz.CompareTo, which checks the inherited fields before the twelve
                        // added ones. A positive result means the other list's item ranks higher.
                        res =  cObj[i].CompareTo(this[i]);
                        if (res != 0) return res;
                    }
                }
                // Reached for the same list, and for equal counts whose items all compare 0,
                // including two empty lists.
                return 0;
            }
            return -1;
        }    
        #endregion

        #region Poz class
        /// <summary>
        /// Item type of the list. Because IComparable and ICloneable are listed again here, calls
        /// through those interfaces reach the new CompareTo and Clone below. Calls made through a
        /// DDokPoz.Poz-typed reference reach the inherited versions instead.
        /// </summary>
        public class Poz : DDokPoz.Poz, System.ComponentModel.INotifyPropertyChanged, IComparable, ICloneable
        {
            protected Int64 _typ_rej_id;
            protected Int64 _typ_ksi_id;
            protected Int64 _typ_vat_id;
            protected Int64 _typ_vat_poz_id;
            protected Int16 _vat_wsp_pre;
            protected Int16 _vat_wsp;
            protected decimal _vat_nie;
            protected bool _czy_brutto;
            protected Int64 _opis_id;
            protected decimal _koszty_wsp;
            /// <summary>
            /// Starts as an empty string rather than null. CompareTo calls CompareTo on the
            /// argument item's _konto, so a null there would throw NullReferenceException.
            /// </summary>
            protected string _konto = "";
            /// <summary>
            /// Starts empty for the same reason as _konto: CompareTo calls CompareTo on the
            /// argument item's _dane.
            /// </summary>
            protected string _dane = "";
        #region Properties

            /// <summary>
            /// Each setter below stores the value and then calls OnPropertyChanged with its own
            /// name on every assignment, without checking whether the value changed. The name
            /// passed must match the property name, because INotifyPropertyChanged listeners match
            /// on it.
            /// </summary>
            public Int64 Typ_rej_id
            {
                get { return _typ_rej_id; }
                set 
                { 
                    _typ_rej_id = value; 
                    OnPropertyChanged("Typ_rej_id");
                }
            }

            public Int64 Typ_ksi_id
            {
                get { return _typ_ksi_id; }
                set 
                { 
                    _typ_ksi_id = value; 
                    OnPropertyChanged("Typ_ksi_id");
                }
            }

            public Int64 Typ_vat_id
            {
                get { return _typ_vat_id; }
                set 
                { 
                    _typ_vat_id = value; 
                    OnPropertyChanged("Typ_vat_id");
                }
            }
            public Int64 Typ_vat_poz_id
            {
                get { return _typ_vat_poz_id; }
                set
                {
                    _typ_vat_poz_id = value;
                    OnPropertyChanged("Typ_vat_poz_id");
                }
            }
            /// <summary>
            /// Parse fills this with 100 when the column is absent or NULL, while a Poz made with
            /// either constructor starts at 0.
            /// </summary>
            public Int16 Vat_wsp_pre
            {
                get { return _vat_wsp_pre; }
                set 
                { 
                    _vat_wsp_pre = value; 
                    OnPropertyChanged("Vat_wsp_pre");
                }
            }

            /// <summary>
            /// Gets the same defaults as Vat_wsp_pre: 100 from Parse and 0 from the constructors.
            /// </summary>
            public Int16 Vat_wsp
            {
                get { return _vat_wsp; }
                set 
                { 
                    _vat_wsp = value; 
                    OnPropertyChanged("Vat_wsp");
                }
            }

            public decimal Vat_nie
            {
                get { return _vat_nie; }
                set 
                { 
                    _vat_nie = value; 
                    OnPropertyChanged("Vat_nie");
                }
            }

            public bool Czy_brutto
            {
                get { return _czy_brutto; }
                set 
                { 
                    _czy_brutto = value; 
                    OnPropertyChanged("Czy_brutto");
                }
            }

            public Int64 Opis_id
            {
                get { return _opis_id; }
                set 
                { 
                    _opis_id = value; 
                    OnPropertyChanged("Opis_id");
                }
            }

            public decimal Koszty_wsp
            {
                get { return _koszty_wsp; }
                set 
                { 
                    _koszty_wsp = value; 
                    OnPropertyChanged("Koszty_wsp");
                }
            }

            /// <summary>
            /// This setter accepts null, which _konto's use in CompareTo cannot tolerate on the
            /// argument side.
            /// </summary>
            public string Konto
            {
                get { return _konto; }
                set 
                { 
                    _konto = value; 
                    OnPropertyChanged("Konto");
                }
            }
 
            public string Dane
            {
                get { return _dane; }
                set 
                { 
                    _dane = value; 
                    OnPropertyChanged("Dane");
                }
            }

        #endregion

        /// <summary>
        /// Leaves every added field at its type default (0 or false), except _konto and _dane,
        /// which start as empty strings.
        /// </summary>
        public Poz() : base() { }

        /// <summary>
        /// Copies the inherited fields it names from poz, including Cecha and Cechad. The twelve
        /// fields Poz adds are not read from poz even when it is a Poz, so they keep the defaults
        /// of a new instance. Inherited fields not named here, such as _jm and _dokNad_Typ that
        /// Parse fills, keep whatever the implicit base() call leaves. Clone sets the added fields
        /// afterwards.
        /// </summary>
        public Poz(DDokPoz.Poz poz)
        {
          _brutto = poz.Brutto;
          _cenbaz = poz.Cenbaz;
          _cena = poz.Cena;
          _cenab = poz.Cenab;
          _cenan = poz.Cenan;
          _czy_cena_brutto = poz.Czy_cena_brutto;
          _dokNag_id = poz.DokNag_id;
          _dokPoz_id = poz.DokPoz_id;
          _dokPoz_id_nad = poz.DokPoz_id_nad;
          _ilosc = poz.Ilosc;
          _jm_id = poz.Jm_id;
			    _magazyn_id = poz.Magazyn_id;
          _netto = poz.Netto;
          _nrPoz = poz.NrPoz;
          _opis = poz.Opis;
          _partia_id = poz.Partia_id;
          _rabat = poz.Rabat;
          _towar = poz.Towar;
          _towar_id = poz.Towar_id;
					_typ_id = poz.Typ_id;
					_vat = poz.Vat;
          _vat_id = poz.Vat_id;
          _vat_prc = poz.Vat_prc;
          _miejsce_id = poz.Miejsce_id;
          _miejsce = poz.Miejsce;
          _data_kon = poz.Data_kon;
          _czy_material = poz.Czy_material;
          _dane_id = poz.Dane_id;
          _symbol = poz.Symbol;
          _cecha = poz.Cecha;
          _cechad = poz.Cechad;
        }

        #region Parse 
        /// <summary>
        /// Reads every remaining row of the reader's current result set into new Poz objects and
        /// returns them in row order; an empty result gives an empty list. Columns are located by
        /// name first and each row is then converted field by field, so extra columns are ignored
        /// and an absent one yields its default. The reader is left advanced past the last row and
        /// is not closed here.
        /// </summary>
        public static List<Poz> Parse(IDataReader reader)
        {
            List<Poz> ret = new List<Poz>();
            // Each index stays -1 unless a column of that name appears in the schema. A -1 means
            // the field gets its default for every row.
            int idx_dokpoz_id_nad = -1;
            int idx_dokpoz_id = -1;
            int idx_doknag_id = -1;
            int idx_nrpoz = -1;
            int idx_doknag_typ = -1;
            int idx_towar_id = -1;
            int idx_partia_id = -1;
            int idx_czy_brutto = -1;
            int idx_typ_id = -1;
            int idx_typ_rej_id = -1;
            int idx_typ_ksi_id = -1;
            int idx_typ_vat_id = -1;
            int idx_typ_vat_poz_id = -1;
            int idx_magazyn_id = -1;
            int idx_jm_id = -1;
            int idx_jm = -1;
            int idx_towar = -1;
            int idx_symbol = -1;
            int idx_ilosc = -1;
            int idx_czy_cena_brutto = -1;
            int idx_cenbaz = -1;
            int idx_cena = -1;
            int idx_rabat = -1;
            int idx_cenan = -1;
            int idx_cenab = -1;
            int idx_vat_id = -1;
            int idx_vat_prc = -1;
            int idx_netto = -1;
            int idx_vat = -1;
            int idx_brutto = -1;
            int idx_opis = -1;
            int idx_opis_id = -1;
            int idx_data_kon = -1;
            int idx_czy_material = -1;
            int idx_dane_id = -1;
            int idx_miejsce_id = -1;
            int idx_miejsce = -1;
            int idx_vat_wsp_pre = -1;
            int idx_vat_wsp = -1;
            int idx_vat_nie = -1;
            int idx_cecha = -1;
            int idx_cechad = -1;
            int idx_koszty_wsp = -1;
            int idx_konto = -1;
            int idx_dane = -1;

            // Takes column 0 of each schema row as the column name and column 1 as its ordinal, as
            // in the standard schema table layout (ColumnName, ColumnOrdinal). The names match
            // exactly and case-sensitively, so a column called DokPoz_id would be ignored. If a
            // name occurs twice, the later ordinal wins.
            foreach (System.Data.DataRow row in reader.GetSchemaTable().Rows)
            {
                string colname = row[0].ToString();
                switch (colname)
                {
                    case "dokpoz_id_nad":
                        idx_dokpoz_id_nad = (int)row[1];
                        break;
                    case "dokpoz_id":
                        idx_dokpoz_id = (int)row[1];
                        break;
                    case "doknag_id":
                        idx_doknag_id = (int)row[1];
                        break;
                    case "nrpoz":
                        idx_nrpoz = (int)row[1];
                        break;
                    case "doknag_typ":
                        idx_doknag_typ = (int)row[1];
                        break;
                    case "towar_id":
                        idx_towar_id = (int)row[1];
                        break;
                    case "partia_id":
                        idx_partia_id = (int)row[1];
                        break;
                    case "czy_brutto":
                        idx_czy_brutto = (int)row[1];
                        break;
                    case "typ_id":
                        idx_typ_id = (int)row[1];
                        break;
                    case "typ_rej_id":
                        idx_typ_rej_id = (int)row[1];
                        break;
                    case "typ_ksi_id":
                        idx_typ_ksi_id = (int)row[1];
                        break;
                    case "typ_vat_id":
                        idx_typ_vat_id = (int)row[1];
                        break;
                    case "typ_vat_poz_id":
                        idx_typ_vat_poz_id = (int)row[1];
                        break;
                    case "magazyn_id":
                        idx_magazyn_id = (int)row[1];
                        break;
                    case "vat_id":
                        idx_vat_id = (int)row[1];
                        break;
                    case "jm_id":
                        idx_jm_id = (int)row[1];
                        break;
                    case "jm":
                        idx_jm = (int)row[1];
                        break;
                    case "towar":
                        idx_towar = (int)row[1];
                        break;
                    case "symbol":
                        idx_symbol = (int)row[1];
                        break;
                    case "ilosc":
                        idx_ilosc = (int)row[1];
                        break;
                    case "czy_cena_brutto":
                        idx_czy_cena_brutto = (int)row[1];
                        break;
                    case "cenbaz":
                        idx_cenbaz = (int)row[1];
                        break;
                    case "cena":
                        idx_cena = (int)row[1];
                        break;
                    case "rabat":
                        idx_rabat = (int)row[1];
                        break;
                    case "cenan":
                        idx_cenan = (int)row[1];
                        break;
                    case "cenab":
                        idx_cenab = (int)row[1];
                        break;
                    case "vat_prc":
                        idx_vat_prc = (int)row[1];
                        break;
                    case "netto":
                        idx_netto = (int)row[1];
                        break;
                    case "vat":
                        idx_vat = (int)row[1];
                        break;
                    case "brutto":
                        idx_brutto = (int)row[1];
                        break;
                    case "typ":
                        int idx = (int)row[1];
                        break;
                    case "opis":
                        idx_opis = (int)row[1];
                        break;
                    case "opis_id":
                        idx_opis_id = (int)row[1];
                        break;
                    case "data_kon":
                        idx_data_kon = (int)row[1];
                        break;
                    case "czy_material":
                        idx_czy_material = (int)row[1];
                        break;
                    case "dane_id":
                        idx_dane_id = (int)row[1];
                        break;
                    case "miejsce_id":
                        idx_miejsce_id = (int)row[1];
                        break;
                    case "miejsce":
                        idx_miejsce = (int)row[1];
                        break;
                    case "vat_wsp_pre":
                        idx_vat_wsp_pre = (int)row[1];
                        break;
                    case "vat_wsp":
                        idx_vat_wsp = (int)row[1];
                        break;
                    case "vat_nie":
                        idx_vat_nie = (int)row[1];
                        break;
                    case "cecha":
                        idx_cecha = (int)row[1];
                        break;
                    case "cechad":
                        idx_cechad = (int)row[1];
                        break;
                    case "koszty_wsp":
                        idx_koszty_wsp = (int)row[1];
                        break;
                    case "konto":
                        idx_konto = (int)row[1];
                        break;
                    case "dane":
                        idx_dane = (int)row[1];
                        break;
                    default: break;
                }
            }
            // Builds one Poz per row by writing fields directly, which bypasses the property
            // setters and so raises no change notifications. Every field uses the same test: a
            // known ordinal and a non-NULL value give the stored value; otherwise the field gets
            // 0, false, an empty string or null.
            while (reader.Read())
            {
                Poz item = new Poz();
                // Plain casts unbox, so the stored value must already have the exact CLR type:
                // bigint for Int64 fields, smallint for Int16, bit for bool, and decimal or money
                // for decimal. An int column here would throw InvalidCastException rather than
                // convert.
                item._dokPoz_id = idx_dokpoz_id >= 0 && !reader.IsDBNull(idx_dokpoz_id) ? (Int64)reader[idx_dokpoz_id] : 0;
                item._dokPoz_id_nad = idx_dokpoz_id_nad >= 0 && !reader.IsDBNull(idx_dokpoz_id_nad) ? (Int64)reader[idx_dokpoz_id_nad] : 0;
                item._dokNag_id = idx_doknag_id >= 0 && !reader.IsDBNull(idx_doknag_id) ? (Int64)reader[idx_doknag_id] : 0;
                // doknag_typ is unboxed as Int64 and narrowed to Int16 before the conversion to
                // Obiekt; an absent or NULL column gives (Obiekt)0.
                item._dokNad_Typ = (Obiekt)(idx_doknag_typ >= 0 && !reader.IsDBNull(idx_doknag_typ) ? (Int16)(Int64)reader[idx_doknag_typ] : 0);
                item._towar_id = idx_towar_id >= 0 && !reader.IsDBNull(idx_towar_id) ? (Int64)reader[idx_towar_id] : 0;
                item._partia_id = idx_partia_id >= 0 && !reader.IsDBNull(idx_partia_id) ? (Int64)reader[idx_partia_id] : 0;
                item._czy_brutto = idx_czy_brutto >= 0 && !reader.IsDBNull(idx_czy_brutto) ? (bool)reader[idx_czy_brutto] : false;
                item._magazyn_id = idx_magazyn_id >= 0 && !reader.IsDBNull(idx_magazyn_id) ? (Int64)reader[idx_magazyn_id] : 0;
                item._typ_id = idx_typ_id >= 0 && !reader.IsDBNull(idx_typ_id) ? (Int64)reader[idx_typ_id] : 0;
                item._typ_rej_id = idx_typ_rej_id >= 0 && !reader.IsDBNull(idx_typ_rej_id) ? (Int64)reader[idx_typ_rej_id] : 0;
                item._typ_ksi_id = idx_typ_ksi_id >= 0 && !reader.IsDBNull(idx_typ_ksi_id) ? (Int64)reader[idx_typ_ksi_id] : 0;
                item._typ_vat_id = idx_typ_vat_id >= 0 && !reader.IsDBNull(idx_typ_vat_id) ? (Int64)reader[idx_typ_vat_id] : 0;
                item._typ_vat_poz_id = idx_typ_vat_poz_id >= 0 && !reader.IsDBNull(idx_typ_vat_poz_id) ? (Int64)reader[idx_typ_vat_poz_id] : 0;
                item._vat_id = idx_vat_id >= 0 && !reader.IsDBNull(idx_vat_id) ? (Int64)reader[idx_vat_id] : 0;
                item._jm_id = idx_jm_id >= 0 && !reader.IsDBNull(idx_jm_id) ? (Int64)reader[idx_jm_id] : 0;
                item._jm = idx_jm >= 0 && !reader.IsDBNull(idx_jm) ? (string)reader[idx_jm] : "";
                item._nrPoz = idx_nrpoz >= 0 && !reader.IsDBNull(idx_nrpoz) ? (Int16)reader[idx_nrpoz] : (Int16)0;
                item._towar = idx_towar >= 0 && !reader.IsDBNull(idx_towar) ? (string)reader[idx_towar] : "";
                item._symbol = idx_symbol >= 0 && !reader.IsDBNull(idx_symbol) ? (string)reader[idx_symbol] : "";
                item._ilosc = idx_ilosc >= 0 && !reader.IsDBNull(idx_ilosc) ? (decimal)reader[idx_ilosc] : 0;
                item._czy_cena_brutto = idx_czy_cena_brutto >= 0 && !reader.IsDBNull(idx_czy_cena_brutto) ? (bool)reader[idx_czy_cena_brutto] : false;
                item._cenbaz = idx_cenbaz >= 0 && !reader.IsDBNull(idx_cenbaz) ? (decimal)reader[idx_cenbaz] : 0;
                item._cena = idx_cena >= 0 && !reader.IsDBNull(idx_cena) ? (decimal)reader[idx_cena] : 0;
                item._rabat = idx_rabat >= 0 && !reader.IsDBNull(idx_rabat) ? (decimal)reader[idx_rabat] : 0;
                item._cenan = idx_cenan >= 0 && !reader.IsDBNull(idx_cenan) ? (decimal)reader[idx_cenan] : 0;
                item._cenab = idx_cenab >= 0 && !reader.IsDBNull(idx_cenab) ? (decimal)reader[idx_cenab] : 0;
                // Unlike the other fields, vat_prc goes through Convert.ToDecimal, so an integer,
                // floating-point or decimal column is converted instead of needing an exact
                // decimal.
                item._vat_prc = idx_vat_prc >= 0 && !reader.IsDBNull(idx_vat_prc) ? Convert.ToDecimal(reader[idx_vat_prc]) : 0;
                item._netto = idx_netto >= 0 && !reader.IsDBNull(idx_netto) ? (decimal)reader[idx_netto] : 0;
                item._vat = idx_vat >= 0 && !reader.IsDBNull(idx_vat) ? (decimal)reader[idx_vat] : 0;
                item._brutto = idx_brutto >= 0 && !reader.IsDBNull(idx_brutto) ? (decimal)reader[idx_brutto] : 0;
                item._opis = idx_opis >= 0 && !reader.IsDBNull(idx_opis) ? (string)reader[idx_opis] : "";
                item._opis_id = idx_opis_id >= 0 && !reader.IsDBNull(idx_opis_id) ? (Int64)reader[idx_opis_id] : 0;
                // A stored DateTime unboxes into DateTime?, and an absent or NULL column leaves
                // the field null rather than a default date.
                item._data_kon = idx_data_kon >= 0 && !reader.IsDBNull(idx_data_kon) ? (DateTime?)reader[idx_data_kon] : null;
                item._czy_material = idx_czy_material >= 0 && !reader.IsDBNull(idx_czy_material) ? (bool)reader[idx_czy_material] : false;
                item._dane_id = idx_dane_id >= 0 && !reader.IsDBNull(idx_dane_id) ? (Int64)reader[idx_dane_id] : 0;
                item._miejsce_id = idx_miejsce_id >= 0 && !reader.IsDBNull(idx_miejsce_id) ? (Int64)reader[idx_miejsce_id] : 0;
                item._miejsce = idx_miejsce >= 0 && !reader.IsDBNull(idx_miejsce) ? (string)reader[idx_miejsce] : "";
                // These two are the only fields whose fallback is not zero-like: an absent or NULL
                // vat_wsp_pre or vat_wsp becomes 100.
                item._vat_wsp_pre = idx_vat_wsp_pre >= 0 && !reader.IsDBNull(idx_vat_wsp_pre) ? (Int16)reader[idx_vat_wsp_pre] : (Int16)100;
                item._vat_wsp = idx_vat_wsp >= 0 && !reader.IsDBNull(idx_vat_wsp) ? (Int16)reader[idx_vat_wsp] : (Int16)100;
                item._vat_nie = idx_vat_nie >= 0 && !reader.IsDBNull(idx_vat_nie) ? (decimal)reader[idx_vat_nie] : 0;
                item._cecha = idx_cecha >= 0 && !reader.IsDBNull(idx_cecha) ? (string)reader[idx_cecha] : "";
                item._cechad = idx_cechad >= 0 && !reader.IsDBNull(idx_cechad) ? (DateTime?)reader[idx_cechad] : null;
                item._koszty_wsp = idx_koszty_wsp >= 0 && !reader.IsDBNull(idx_koszty_wsp) ? (decimal)reader[idx_koszty_wsp] : 0;
                item._konto = idx_konto >= 0 && !reader.IsDBNull(idx_konto) ? (string)reader[idx_konto] : "";
                item._dane = idx_dane >= 0 && !reader.IsDBNull(idx_dane) ? (string)reader[idx_dane] : "";
                ret.Add(item);
            }
            return ret;
        }
        #endregion 

        #region IComparable support
        /// <summary>
        /// Hides the inherited CompareTo. It returns 0 at once when == reports the two as equal.
        /// Otherwise it runs the inherited comparison and, only if that finds no difference,
        /// compares the added fields in a fixed order, returning the first nonzero result. The
        /// argument's field is compared against this one's: if only _typ_rej_id differs, with 5 in
        /// obj and 3 here, the result is positive. Anything that is not a Poz, null included, gives
        /// -1.
        /// </summary>
        public new int CompareTo(object obj)
        {
            if (obj is Poz)
            {
                Poz cObj = obj as Poz;
                if ((Poz)this == cObj)
                    return 0;
                int res = -1;
                // The inherited comparison gets the original argument and decides the order
                // whenever the inherited fields differ.
                res = base.CompareTo(obj);
                if (res != 0)
                    return res;
                res = cObj._typ_rej_id.CompareTo(this._typ_rej_id);
                if (res != 0)
                    return res;
                res = cObj._typ_ksi_id.CompareTo(this._typ_ksi_id);
                if (res != 0)
                    return res;
                res = cObj._typ_vat_id.CompareTo(this._typ_vat_id);
                if (res != 0)
                    return res;
                res = cObj._typ_vat_poz_id.CompareTo(this._typ_vat_poz_id);
                if (res != 0)
                    return res;
                res = cObj._vat_wsp_pre.CompareTo(this._vat_wsp_pre);
                if (res != 0)
                    return res;
                res = cObj._vat_wsp.CompareTo(this._vat_wsp);
                if (res != 0)
                    return res;
                res = cObj._vat_nie.CompareTo(this._vat_nie);
                if (res != 0)
                    return res;
                res = cObj._czy_brutto.CompareTo(this._czy_brutto);
                if (res != 0)
                    return res;
                // String.CompareTo is culture-sensitive, so the order of texts can depend on the
                // current culture; _konto and _dane below compare the same way.
                res = cObj._cecha.CompareTo(this._cecha);
                if (res != 0)
                    return res;
                // A date with no value counts as DateTime.MinValue, so a null Cechad and one set
                // to DateTime.MinValue compare equal, and null ranks as the lowest date.
                res = cObj._cechad.GetValueOrDefault().CompareTo(this._cechad.GetValueOrDefault());
                if (res != 0)
                    return res;
                res = cObj._opis_id.CompareTo(this._opis_id);
                if (res != 0)
                    return res;
                res = cObj._koszty_wsp.CompareTo(this._koszty_wsp);
                if (res != 0)
                    return res;
                res = cObj._konto.CompareTo(this._konto);
                if (res != 0)
                    return res;
                res = cObj._dane.CompareTo(this._dane);
                if (res != 0)
                    return res;
                return 0;
            }
            return -1;
        }

        #endregion

        #region ICloneable support
        /// <summary>
        /// Hides the inherited Clone. It copies the inherited fields through the copy constructor,
        /// then sets all twelve fields Poz declares, plus Cecha and Cechad again, in the object
        /// initializer. Assigning fields directly raises no change notifications. Inherited fields
        /// that the copy constructor skips are not carried into the clone.
        /// </summary>
        public new object Clone()
        {
            return new Poz((DDokPoz.Poz)this) 
            { _typ_rej_id = this._typ_rej_id
            , _typ_ksi_id = this._typ_ksi_id
            , _typ_vat_id = this._typ_vat_id
            , _typ_vat_poz_id = this._typ_vat_poz_id
            , _czy_brutto = this._czy_brutto
            , _vat_wsp_pre = this._vat_wsp_pre
            , _vat_wsp = this._vat_wsp
            , _vat_nie = this._vat_nie
            , _cecha = this._cecha
            , _cechad = this._cechad
            , _opis_id = this._opis_id
            , _koszty_wsp = this._koszty_wsp
            , _konto = this._konto
            , _dane = this._dane
            };
        }
        #endregion
        }
        #endregion 
    }
}
