/*
 * Keeps a list of amount rows (net, VAT and gross, keyed by ids) that bound controls can edit, and
 * moves them between ADO.NET and SQL Server. Poz.Parse maps the reader's columns by name onto
 * fields and substitutes defaults for missing or null values. GetEnumerator streams the items as
 * SqlDataRecord rows, for example as a table-valued parameter. The two directions use different
 * column sets: Parse reads nazwa but never platnosc, and the outgoing records carry neither. A
 * round trip therefore keeps only the ids, the amounts, czy_edit and info.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using Microsoft.SqlServer.Server;

namespace SytaVo.SQL.Typy
{
    /// <summary>
    /// The public GetEnumerator hides the inherited Poz enumerator. A foreach over a DDokSum
    /// variable yields SqlDataRecord rows, while a cast to IEnumerable&lt;Poz&gt; still gives the
    /// items.
    /// </summary>
    class DDokSum : BindingList<DDokSum.Poz>, IEnumerable<SqlDataRecord>
    {
        /// <summary>
        /// Every property setter raises PropertyChanged, so the BindingList can pass edits to
        /// single rows on to bound controls.
        /// </summary>
        public class Poz : INotifyPropertyChanged
        {
            private long _dok_sum_id;
            private long _doknag_id;
            private long _vat_id;
            /// <summary>
            /// The string fields start as "", and Parse also writes "" for absent or null columns.
            /// These strings are therefore non-null unless a caller sets null through a property.
            /// </summary>
            private String _nazwa = "";
            private String _platnosc = "";
            private decimal _netto;
            private decimal _vat;
            private decimal _brutto;
            private bool _czy_edit;
            private decimal _vat_app;
            private String _info = "";

            public long Dok_sum_id { get { return _dok_sum_id; } set { _dok_sum_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Dok_sum_id")); } }
            public long Doknag_id { get { return _doknag_id; } set { _doknag_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Doknag_id")); } }
            public long Vat_id { get { return _vat_id; } set { _vat_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Vat_id")); } }
            public string Nazwa { get { return _nazwa; } set { _nazwa = value; OnPropertyChanged(new PropertyChangedEventArgs("Nazwa")); } }
            public string Platnosc { get { return _platnosc; } set { _platnosc = value; OnPropertyChanged(new PropertyChangedEventArgs("Platnosc")); } }
            public decimal Netto { get { return _netto; } set { _netto = value; OnPropertyChanged(new PropertyChangedEventArgs("Netto")); } }
            public decimal Vat { get { return _vat; } set { _vat = value; OnPropertyChanged(new PropertyChangedEventArgs("Vat")); } }
            public decimal Brutto { get { return _brutto; } set { _brutto = value; OnPropertyChanged(new PropertyChangedEventArgs("Brutto")); } }
            public bool Czy_edit { get { return _czy_edit; } set { _czy_edit = value; OnPropertyChanged(new PropertyChangedEventArgs("Czy_edit")); } }
            public decimal Vat_app { get { return _vat_app; } set { _vat_app = value; OnPropertyChanged(new PropertyChangedEventArgs("Vat_app")); } }
            public string Info { get { return _info; } set { _info = value; OnPropertyChanged(new PropertyChangedEventArgs("Info")); } }

            public static List<Poz> Parse(IDataReader reader)
            {
                var lista = new List<Poz>();
                // Each variable holds the ordinal of its column, or -1 if the result set lacks
                // that column. For example, a query without vat_app leaves -1 here, and every
                // parsed row gets Vat_app = 0.
                int dok_sum_id = -1;
                int doknag_id = -1;
                int vat_id = -1;
                int nazwa = -1;
                int netto = -1;
                int vat = -1;
                int brutto = -1;
                int czy_edit = -1;
                int vat_app = -1;
                int info = -1;
                foreach (DataRow schemarow in reader.GetSchemaTable().Rows)
                {
                    // The schema table gives the column name in column 0 and its ordinal in column
                    // 1. The match is exact and case-sensitive, and names not listed here are
                    // ignored.
                    var nazwa_kolumny = schemarow[0].ToString();
                    switch (nazwa_kolumny)
                    {
                        case "dok_sum_id": dok_sum_id = (int)schemarow[1]; break;
                        case "doknag_id": doknag_id = (int)schemarow[1]; break;
                        case "vat_id": vat_id = (int)schemarow[1]; break;
                        case "nazwa": nazwa = (int)schemarow[1]; break;
                        case "netto": netto = (int)schemarow[1]; break;
                        case "vat": vat = (int)schemarow[1]; break;
                        case "brutto": brutto = (int)schemarow[1]; break;
                        case "czy_edit": czy_edit = (int)schemarow[1]; break;
                        case "vat_app": vat_app = (int)schemarow[1]; break;
                        case "info": info = (int)schemarow[1]; break;
                    }
                }
                while (reader.Read())
                {
                    // Fields are assigned directly, so loading raises no PropertyChanged. Each
                    // cast unboxes the stored value, so types must match exactly: bigint ids to
                    // long, money or decimal amounts to decimal, a bit column for czy_edit, and a
                    // string type for nazwa and info. Any other type throws InvalidCastException.
                    // DBNull becomes 0, false or "".
                    lista.Add(new Poz()
                    {
                        _dok_sum_id = dok_sum_id >= 0 && !reader.IsDBNull(dok_sum_id) ? (long)reader[dok_sum_id] : 0,
                        _doknag_id = doknag_id >= 0 && !reader.IsDBNull(doknag_id) ? (long)reader[doknag_id] : 0,
                        _vat_id = vat_id >= 0 && !reader.IsDBNull(vat_id) ? (long)reader[vat_id] : 0,
                        _nazwa = nazwa >= 0 && !reader.IsDBNull(nazwa) ? (String)reader[nazwa] : "",
                        _netto = netto >= 0 && !reader.IsDBNull(netto) ? (decimal)reader[netto] : 0,
                        _vat = vat >= 0 && !reader.IsDBNull(vat) ? (decimal)reader[vat] : 0,
                        _brutto = brutto >= 0 && !reader.IsDBNull(brutto) ? (decimal)reader[brutto] : 0,
                        _czy_edit = czy_edit >= 0 && !reader.IsDBNull(czy_edit) ? (bool)reader[czy_edit] : false,
                        _vat_app = vat_app >= 0 && !reader.IsDBNull(vat_app) ? (decimal)reader[vat_app] : 0,
                        _info = info >= 0 && !reader.IsDBNull(info) ? (string)reader[info] : ""
                    });
                }
                return lista;
            }

            /// <summary>
            /// PropertyChanged is read twice, so a handler removed between the null check and the
            /// call would lead to a NullReferenceException.
            /// </summary>
            private void OnPropertyChanged(PropertyChangedEventArgs e)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, e);
            }

            public event PropertyChangedEventHandler PropertyChanged;
        }

        /// <summary>
        /// No work happens until enumeration starts. One SqlDataRecord is created and refilled for
        /// every item, so each yielded record is valid only until the next MoveNext.
        /// </summary>
        public System.Collections.Generic.IEnumerator<Microsoft.SqlServer.Server.SqlDataRecord> GetEnumerator()
        {
            // The metadata lists nine columns in the order the SQL table type must declare them.
            // The amounts are sent as money, czy_edit as bit and info as varchar of length 100.
            SqlDataRecord ret = new SqlDataRecord(
                new SqlMetaData("dok_sum_id", SqlDbType.BigInt),
                new SqlMetaData("doknag_id", SqlDbType.BigInt),
                new SqlMetaData("vat_id", SqlDbType.BigInt),
                new SqlMetaData("netto", SqlDbType.Money),
                new SqlMetaData("vat", SqlDbType.Money),
                new SqlMetaData("brutto", SqlDbType.Money),
                new SqlMetaData("czy_edit", SqlDbType.Bit),
                new SqlMetaData("vat_app", SqlDbType.Money),
                new SqlMetaData("info", SqlDbType.VarChar,100)
                );
            int oDok_Sum_Id;
            // Without the cast, foreach would bind to this GetEnumerator and recurse; the cast
            // makes it walk the stored Poz items.
            foreach (var e in (IEnumerable<Poz>)this)
            {
                // The index is reset for each item, so the nine SetValue calls fill positions 0 to
                // 8 in the same order as the metadata above.
                oDok_Sum_Id = 0;
                ret.SetValue(oDok_Sum_Id++, e.Dok_sum_id);
                ret.SetValue(oDok_Sum_Id++, e.Doknag_id);
                ret.SetValue(oDok_Sum_Id++, e.Vat_id);
                ret.SetValue(oDok_Sum_Id++, e.Netto);
                ret.SetValue(oDok_Sum_Id++, e.Vat);
                ret.SetValue(oDok_Sum_Id++, e.Brutto);
                ret.SetValue(oDok_Sum_Id++, e.Czy_edit);
                ret.SetValue(oDok_Sum_Id++, e.Vat_app);
                ret.SetValue(oDok_Sum_Id++, e.Info);
                yield return ret;
            }
        }
    }
}
