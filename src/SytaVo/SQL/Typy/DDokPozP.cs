/*
 * Keeps a list of line items that bound controls can edit, and moves those items between ADO.NET
 * and SQL Server. Poz.Parse builds items from a data reader, finding each column's position by its
 * name. GetEnumerator sends the items back out as SqlDataRecord rows in a fixed column layout.
 * Parse returns a separate List, and the caller copies its items into the collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using Microsoft.SqlServer.Server;

namespace SytaVo.SQL.Typy
{
    /// <summary>
    /// Implementing IEnumerable&lt;SqlDataRecord&gt; lets an instance be passed directly as a
    /// structured parameter value. The public GetEnumerator below hides the inherited one, so a
    /// foreach over a DDokPozP variable yields records, not Poz items.
    /// </summary>
    class DDokPozP : BindingList<DDokPozP.Poz>, IEnumerable<SqlDataRecord>
    {
        /// <summary>
        /// Each setter raises PropertyChanged with the property name, so the containing BindingList
        /// can report edits made to single items.
        /// </summary>
        public class Poz : INotifyPropertyChanged
        {
            protected Int64 _dokPoz_id;
            protected Int64 _magazyn_id;
            protected String _magazyn;
            protected Int64 _towar_id;
            protected String _towar;
            protected Int64 _partia_id;
            protected Decimal _ilosc;
            protected Decimal _cena;

            public Int64 DokPoz_id { get { return _dokPoz_id; } set { _dokPoz_id = value; OnPropertyChanged("DokPoz_id"); } }
            public Int64 Magazyn_id { get { return _magazyn_id; } set { _magazyn_id = value; OnPropertyChanged("Magazyn_id"); } }
            public String Magazyn { get { return _magazyn; } set { _magazyn = value; OnPropertyChanged("Magazyn"); } }
            public Int64 Towar_id { get { return _towar_id; } set { _towar_id = value; OnPropertyChanged("Towar_id"); } }
            public String Towar { get { return _towar; } set { _towar = value; OnPropertyChanged("Towar"); } }
            public Int64 Partia_id { get { return _partia_id; } set { _partia_id = value; OnPropertyChanged("Partia_id"); } }
            public Decimal Ilosc { get { return _ilosc; } set { _ilosc = value; OnPropertyChanged("Ilosc"); } }
            public Decimal Cena { get { return _cena; } set { _cena = value; OnPropertyChanged("Cena"); } }

            public static List<Poz> Parse(IDataReader reader)
            {
                var lista = new List<Poz>();
                // A value of -1 means the column is absent, and an absent column leaves its field
                // at 0 or "".
                int oPartiaId = -1, oTowarId = -1, oTowar = -1, oMagazynId = -1, oMagazyn = -1, oIlosc = -1, oCena = -1;
                foreach (DataRow schemarow in reader.GetSchemaTable().Rows)
                {
                    // In a GetSchemaTable result, column 0 holds ColumnName and column 1 holds
                    // ColumnOrdinal. Names must match exactly, including letter case.
                    var nazwa = schemarow[0].ToString();
                    switch (nazwa)
                    {
                        case "partia_id": oPartiaId = (int)schemarow[1]; break;
                        case "towar_id": oTowarId = (int)schemarow[1]; break;
                        case "towar": oTowar = (int)schemarow[1]; break;
                        case "magazyn_id": oMagazynId = (int)schemarow[1]; break;
                        case "magazyn": oMagazyn = (int)schemarow[1]; break;
                        case "ilosc": oIlosc = (int)schemarow[1]; break;
                        case "cena": oCena = (int)schemarow[1]; break;
                    }
                }
                while (reader.Read())
                {
                    // Fields are assigned directly, so loading raises no PropertyChanged. Each
                    // cast unboxes the raw value, so the column type must match exactly: bigint
                    // for the ids, a string type for the names, and decimal or money for the
                    // amounts. An int id column would throw InvalidCastException. DBNull becomes 0
                    // or "".
                    lista.Add(new Poz()
                    {
                        _partia_id = oPartiaId >= 0 && !reader.IsDBNull(oPartiaId) ? (Int64)reader[oPartiaId] : 0,
                        _towar_id = oTowarId >= 0 && !reader.IsDBNull(oTowarId) ? (Int64)reader[oTowarId] : 0,
                        _towar = oTowar >= 0 && !reader.IsDBNull(oTowar) ? (String)reader[oTowar] : "",
                        _magazyn_id = oMagazynId >= 0 && !reader.IsDBNull(oMagazynId) ? (Int64)reader[oMagazynId] : 0,
                        _magazyn = oMagazyn >= 0 && !reader.IsDBNull(oMagazyn) ? (String)reader[oMagazyn] : "",
                        _ilosc = oIlosc >= 0 && !reader.IsDBNull(oIlosc) ? (Decimal)reader[oIlosc] : 0,
                        _cena = oCena >= 0 && !reader.IsDBNull(oCena) ? (Decimal)reader[oCena] : 0,
                    });
                }
                return lista;
            }

            protected void OnPropertyChanged(String propertyName)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            public event PropertyChangedEventHandler PropertyChanged;
        }

        /// <summary>
        /// The iterator is lazy and reuses a single SqlDataRecord for every item. Each yielded
        /// record is overwritten on the next step, so a consumer must read its values before
        /// advancing.
        /// </summary>
        public System.Collections.Generic.IEnumerator<Microsoft.SqlServer.Server.SqlDataRecord> GetEnumerator()
        {
            // This metadata order sets the column positions and must match the target table type.
            // The Magazyn and Towar names are not sent.
            SqlDataRecord ret = new SqlDataRecord(
                new SqlMetaData("dokpoz_id", SqlDbType.BigInt),
                new SqlMetaData("magazyn_id", SqlDbType.BigInt),
                new SqlMetaData("towar_id", SqlDbType.BigInt),
                new SqlMetaData("partia_id", SqlDbType.BigInt),
                new SqlMetaData("ilosc", SqlDbType.Decimal, 10, 3),
                new SqlMetaData("cena", SqlDbType.Money));
            int oDokPozId;
            // The cast selects the inherited Poz enumeration. A plain foreach over this would bind
            // to this method and recurse.
            foreach (var e in (IEnumerable<Poz>)this)
            {
                oDokPozId = 0;
                ret.SetValue(oDokPozId++, e.DokPoz_id);
                ret.SetValue(oDokPozId++, e.Magazyn_id);
                ret.SetValue(oDokPozId++, e.Towar_id);
                ret.SetValue(oDokPozId++, e.Partia_id);
                ret.SetValue(oDokPozId++, e.Ilosc);
                ret.SetValue(oDokPozId++, e.Cena);
                yield return ret;
            }
        }
    }
}
