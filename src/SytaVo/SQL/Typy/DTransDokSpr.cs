/*
 * Carries transaction document line items to SQL Server as a table-valued parameter, and builds
 * them from query results. The outer list holds Poz rows for data binding and, through its
 * explicit IEnumerable<SqlDataRecord> implementation, streams them as records in a fixed
 * thirteen-column layout. Poz.Parse maps result columns by name to ordinals once, then fills one
 * Poz per row. A caller can parse a reader, add the items, and hand the list to a command
 * parameter. Each Poz raises PropertyChanged when a bound property changes.
 */
using Microsoft.SqlServer.Server;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
namespace SytaVo.SQL.Typy
{
    /// <summary>
    /// Klasa parametru wejściowego dla sql
    /// </summary>
    /// <remarks>*</remarks>
    internal class DTransDokSpr : BindingList<DTransDokSpr.Poz>, IEnumerable<SqlDataRecord>, IEnumerable<DTransDokSpr.Poz>
    {

        /// <summary>
        /// Private, so callers outside the class reach the inherited public Add instead, and only
        /// this overload takes the lock.
        /// </summary>
        private void Add(Poz item)
        {
            // Locks on the list instance itself, so other code locking the same object is
            // serialized with this insert.
            lock (this)
            {
                base.Add(item);
            }
        }

        /// <summary>
        /// Reuses one SqlDataRecord for every row and overwrites its fields before each yield, so a
        /// consumer must use a record before advancing. An empty list yields no records.
        /// </summary>
        IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator()
        {
            // Column 0 is flagged to use the server default, so no value is sent for it and
            // Pozycja_id never reaches the server. The SetValue calls below must follow this
            // metadata order and these types: Towar is declared varchar(100), Rabat decimal(5,2)
            // and Ilosc decimal(10,3).
            SqlDataRecord ret = new SqlDataRecord(new SqlMetaData("pozycja_id", SqlDbType.BigInt, true, false, SortOrder.Unspecified, -1),
            new SqlMetaData("trans_zam_poz_id", SqlDbType.BigInt),
            new SqlMetaData("towar_id", SqlDbType.BigInt),
            new SqlMetaData("towar", SqlDbType.VarChar, 100),
            new SqlMetaData("cenap", SqlDbType.Money),
            new SqlMetaData("cenac", SqlDbType.Money),
            new SqlMetaData("cena", SqlDbType.Money),
            new SqlMetaData("rabat", SqlDbType.Decimal, 5, 2),
            new SqlMetaData("rabat_kw_pd", SqlDbType.Money),
            new SqlMetaData("rabat_kw_do", SqlDbType.Money),
            new SqlMetaData("cenab", SqlDbType.Money),
            new SqlMetaData("ilosc", SqlDbType.Decimal, 10, 3),
            new SqlMetaData("brutto", SqlDbType.Money));
            int j = 0; 

            foreach (Poz item in this)
            {
                // Restarts at ordinal 1 for each row, skipping the server-default column. For
                // example, Trans_zam_poz_id goes to column 1, Cenap to 4 and Brutto to 12.
                j = 1;
                ret.SetValue(j++, item.Trans_zam_poz_id);
                ret.SetValue(j++, item.Towar_id);
                ret.SetValue(j++, item.Towar);
                ret.SetValue(j++, item.Cenap);
                ret.SetValue(j++, item.Cenac);
                ret.SetValue(j++, item.Cena);
                ret.SetValue(j++, item.Rabat);
                ret.SetValue(j++, item.Rabat_kw_pd);
                ret.SetValue(j++, item.Rabat_kw_do);
                ret.SetValue(j++, item.Cenab);
                ret.SetValue(j++, item.Ilosc);
                ret.SetValue(j++, item.Brutto);

                yield return ret;
            }
        }

        /// <summary>
        /// Delegates to the public enumerator inherited from the base collection, which walks the
        /// Poz items in list order.
        /// </summary>
        IEnumerator<Poz> IEnumerable<Poz>.GetEnumerator()
        {
            return GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Holds one line item. Precyzja and Limit_dnia are filled only by Parse or by direct
        /// assignment; they raise no change notification and are not sent in the SQL record.
        /// </summary>
        public class Poz : INotifyPropertyChanged
        {
            protected long _pozycja_id;
            protected long _trans_zam_poz_id;
            protected long _towar_id;
            protected string _towar = "";
            protected decimal _cenap;
            protected decimal _cenac;
            protected decimal _cena;
            protected decimal _rabat;
            protected decimal _rabat_kw_pd;
            protected decimal _rabat_kw_do;
            protected decimal _cenab;
            protected decimal _ilosc;
            protected decimal _brutto;
            private int _precyzja;
            private decimal? _limit_dnia;

            public long Pozycja_id
            {
                get { return _pozycja_id; }
                set { _pozycja_id = value; OnPropertyChanged("Pozycja_id"); }
            }

            public long Trans_zam_poz_id
            {
                get { return _trans_zam_poz_id; }
                set { _trans_zam_poz_id = value; OnPropertyChanged("Trans_zam_poz_id"); }
            }

            public long Towar_id
            {
                get { return _towar_id; }
                set { _towar_id = value; OnPropertyChanged("Towar_id"); }
            }

            public string Towar
            {
                get { return _towar; }
                set { _towar = value; OnPropertyChanged("Towar"); }
            }

            public decimal Cenap
            {
                get { return _cenap; }
                set { _cenap = value; OnPropertyChanged("Cenap"); }
            }

            public decimal Cenac
            {
                get { return _cenac; }
                set { _cenac = value; OnPropertyChanged("Cenac"); }
            }

            public decimal Cena
            {
                get { return _cena; }
                set { _cena = value; OnPropertyChanged("Cena"); }
            }

            public decimal Rabat
            {
                get { return _rabat; }
                set { _rabat = value; OnPropertyChanged("Rabat"); }
            }

            public decimal Rabat_kw_pd
            {
                get { return _rabat_kw_pd; }
                set { _rabat_kw_pd = value; OnPropertyChanged("Rabat_kw_pd"); }
            }

            public decimal Rabat_kw_do
            {
                get { return _rabat_kw_do; }
                set { _rabat_kw_do = value; OnPropertyChanged("Rabat_kw_do"); }
            }


            public decimal Cenab
            {
                get { return _cenab; }
                set { _cenab = value; OnPropertyChanged("Cenab"); }
            }

            public decimal Ilosc
            {
                get { return _ilosc; }
                set { _ilosc = value; OnPropertyChanged("Ilosc"); }
            }

            public decimal Brutto
            {
                get { return _brutto; }
                set { _brutto = value; OnPropertyChanged("Brutto"); }
            }


            public int Precyzja
            {
                get { return _precyzja; }
                set { _precyzja = value; }
            }

            public decimal? Limit_dnia
            {
                get { return _limit_dnia; }
                set { _limit_dnia = value; }
            }

            /// <summary>
            /// Builds one Poz per remaining reader row. Missing or NULL columns fall back to 0 or
            /// an empty string, Precyzja to 3 and Limit_dnia to null. Rabat_kw_pd and Rabat_kw_do
            /// are never read here and stay 0.
            /// </summary>
            public static List<Poz> Parse(IDataReader reader)
            {
                List<Poz> ret = new List<Poz>();

                // Ordinal -1 marks a column that the result does not contain.
                int pozycja_id = -1;
                int trans_zam_poz_id = -1;
                int towar_id = -1;
                int vat_id = -1;
                int towar = -1;
                int ilosc = -1;
                int cena = -1;
                int rabat = -1;
                int cenab = -1;
                int cenac = -1;
                int cenap = -1;
                int cenan = -1;
                int brutto = -1;
                int precyzja = -1;
                int limit_dnia = -1;

                // Reads each schema row's first field as the column name and its second as the
                // ordinal. Names match case-sensitively, and a name that appears twice keeps the
                // later ordinal.
                foreach (DataRow schema in reader.GetSchemaTable().Rows)
                {
                    switch (schema[0].ToString())
                    {
                        case "pozycja_id":
                            pozycja_id = (int)schema[1];
                            break;
                        case "trans_zam_poz_id":
                            trans_zam_poz_id = (int)schema[1];
                            break;
                        case "towar_id":
                            towar_id = (int)schema[1];
                            break;
                        case "vat_id":
                            vat_id = (int)schema[1];
                            break;
                        case "towar":
                            towar = (int)schema[1];
                            break;
                        case "ilosc":
                            ilosc = (int)schema[1];
                            break;
                        case "cena":
                            cena = (int)schema[1];
                            break;
                        case "rabat":
                            rabat = (int)schema[1];
                            break;
                        case "cenan":
                            cenan = (int)schema[1];
                            break;
                        case "cenab":
                            cenab = (int)schema[1];
                            break;
                        case "cenac":
                            cenac = (int)schema[1];
                            break;
                        case "cenap":
                            cenap = (int)schema[1];
                            break;
                        case "brutto":
                            brutto = (int)schema[1];
                            break;
                        case "precyzja":
                            precyzja = (int)schema[1];
                            break;
                        case "limit_dnia":
                            limit_dnia = (int)schema[1];
                            break;
                    }
                }

                while (reader.Read())
                {

                    // Values are unboxed directly, so the database types must match exactly:
                    // bigint for ids, varchar for towar, a decimal-mapped type for prices and
                    // quantities, and int for precyzja. Any other type throws
                    // InvalidCastException. Setting the protected fields directly also avoids
                    // raising PropertyChanged while loading.
                    Poz Item = new Poz()
                    {
                        _pozycja_id = pozycja_id >= 0 && !reader.IsDBNull(pozycja_id) ? (long)reader[pozycja_id] : 0,
                        _trans_zam_poz_id = trans_zam_poz_id >= 0 && !reader.IsDBNull(trans_zam_poz_id) ? (long)reader[trans_zam_poz_id] : 0,
                        _towar_id = towar_id >= 0 && !reader.IsDBNull(towar_id) ? (long)reader[towar_id] : 0,
                        _towar = towar >= 0 && !reader.IsDBNull(towar) ? (string)reader[towar] : "",
                        _ilosc = ilosc >= 0 && !reader.IsDBNull(ilosc) ? (decimal)reader[ilosc] : 0,
                        _cena = cena >= 0 && !reader.IsDBNull(cena) ? (decimal)reader[cena] : 0,
                        _rabat = rabat >= 0 && !reader.IsDBNull(rabat) ? (decimal)reader[rabat] : 0,
                        _cenab = cenab >= 0 && !reader.IsDBNull(cenab) ? (decimal)reader[cenab] : 0,
                        _cenac = cenac >= 0 && !reader.IsDBNull(cenac) ? (decimal)reader[cenac] : 0,
                        _cenap = cenap >= 0 && !reader.IsDBNull(cenap) ? (decimal)reader[cenap] : 0,
                        _brutto = brutto >= 0 && !reader.IsDBNull(brutto) ? (decimal)reader[brutto] : 0,
                        _precyzja = precyzja >= 0 && !reader.IsDBNull(precyzja) ? (int)reader[precyzja] : 3,
                        _limit_dnia = limit_dnia >= 0 && !reader.IsDBNull(limit_dnia) ? (decimal?)reader[limit_dnia] : null,
                    };

                    ret.Add(Item);
                }
                return ret;
            }
            /// <summary>
            /// Raises PropertyChanged once per given name, in order; with no subscribers nothing
            /// happens.
            /// </summary>
            protected virtual void OnPropertyChanged(params string[] propertyNames)
            {
                if (PropertyChanged != null)
                {
                    foreach (var propertyName in propertyNames)
                    {
                       PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                    }
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;
        }
    }
}
