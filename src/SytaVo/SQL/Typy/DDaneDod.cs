/*
 * Keeps a bindable list of rows with four ids, four money amounts and four texts, and streams them
 * as twelve-column SQL Server records for a table-valued parameter. Rows enter through the Add
 * overloads, AddNew or Poz.Parse. The Add overloads fill ids and texts but leave the amounts at
 * zero, and only the property setters change those. Enumeration through the explicit interface
 * reuses one record for every row, while plain enumeration yields Poz items for binding.
 */
using Microsoft.SqlServer.Server;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Data;

namespace SytaVo.SQL.Typy
{
    class DDaneDod : BindingList<DDaneDod.Poz>, IEnumerable<SqlDataRecord>, IEnumerable<DDaneDod.Poz>
    {
        /// <summary>
        /// Sets every value before base.Add, so the setters fire PropertyChanged while nothing is
        /// subscribed yet, and bound controls see only the single add notification.
        /// </summary>
        public void Add(long dane1, long dane2, long dane3, long dane4, string opis1, string opis2, string opis3, string opis4)
        {
            DDaneDod.Poz poz = new Poz(dane1, opis1);
            poz.Dane2 = dane2;
            poz.Dane3 = dane3;
            poz.Dane4 = dane4;
            poz.Opis1 = opis1;
            poz.Opis2 = opis2;
            poz.Opis3 = opis3;
            poz.Opis4 = opis4;

            base.Add(poz);
        }

        /// <summary>
        /// Works like the four-value overload but leaves Dane4 at 0 and Opis4 at "", which are then
        /// what the fourth id and text columns send.
        /// </summary>
        public void Add(long dane1, long dane2, long dane3, string opis1, string opis2, string opis3)
        {
            DDaneDod.Poz poz = new Poz(dane1, opis1);
            poz.Dane2 = dane2;
            poz.Dane3 = dane3;
            poz.Opis1 = opis1;
            poz.Opis2 = opis2;
            poz.Opis3 = opis3;

            base.Add(poz);
        }

        /// <summary>
        /// Hides BindingList.AddNew, so only calls through a DDaneDod-typed reference reach it,
        /// while calls through IBindingList still run the inherited logic. It adds a row with id 0
        /// and empty text and returns that row for editing.
        /// </summary>
        public new DDaneDod.Poz AddNew()
        {
            DDaneDod.Poz poz = new Poz(0, "");
            base.Add(poz);
            return poz;
        }

        #region IEnumerable<SqlDataRecord> Members

        /// <summary>
        /// Explicit implementation, so foreach over a DDaneDod yields Poz items, and callers asking
        /// for IEnumerable&lt;SqlDataRecord&gt; get one record overwritten for each row that they
        /// must read before advancing. The SetValue ordinals must follow the metadata order: 0 to 3
        /// are ids, 4 to 7 amounts, 8 to 11 texts.
        /// </summary>
        IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator()
        {
            SqlDataRecord ret = new SqlDataRecord(
                new SqlMetaData("dane1", SqlDbType.BigInt),
                new SqlMetaData("dane2", SqlDbType.BigInt),
                new SqlMetaData("dane3", SqlDbType.BigInt),
                new SqlMetaData("dane4", SqlDbType.BigInt),
                new SqlMetaData("wart1", SqlDbType.Money),
                new SqlMetaData("wart2", SqlDbType.Money),
                new SqlMetaData("wart3", SqlDbType.Money),
                new SqlMetaData("wart4", SqlDbType.Money),
                new SqlMetaData("opis1", SqlDbType.VarChar, 100),
                new SqlMetaData("opis2", SqlDbType.VarChar, 100),
                new SqlMetaData("opis3", SqlDbType.VarChar, 100),
                new SqlMetaData("opis4", SqlDbType.VarChar, 100)
                );

            foreach (DDaneDod.Poz poz in this)
            {
                ret.SetValue(0, poz.Dane1);
                ret.SetValue(1, poz.Dane2);
                ret.SetValue(2, poz.Dane3);
                ret.SetValue(3, poz.Dane4);
                ret.SetValue(4, poz.Wart1);
                ret.SetValue(5, poz.Wart2);
                ret.SetValue(6, poz.Wart3);
                ret.SetValue(7, poz.Wart4);
                ret.SetValue(8, poz.Opis1);
                ret.SetValue(9, poz.Opis2);
                ret.SetValue(10, poz.Opis3);
                ret.SetValue(11, poz.Opis4);

                yield return ret;
            }
            yield break;
        }

        #endregion

        /// <summary>
        /// Each setter stores its value and raises PropertyChanged even when the value is
        /// unchanged, and BindingList passes that on as an ItemChanged notification. The internal
        /// backing field beside each property lets same-assembly code write silently, as Parse
        /// does. Text fields start as "", so unset texts send empty strings.
        /// </summary>
        public class Poz : INotifyPropertyChanged, IComparer<DDaneDod.Poz>
        {
            public event PropertyChangedEventHandler PropertyChanged;

            internal long _dane1;
            public long Dane1
            {
                get { return this._dane1; }
                set
                {
                    this._dane1 = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Dane1"));
                }
            }

            internal long _dane2;
            public long Dane2
            {
                get { return this._dane2; }
                set
                {
                    this._dane2 = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Dane2"));
                }
            }

            internal long _dane3;
            public long Dane3
            {
                get { return this._dane3; }
                set
                {
                    this._dane3 = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Dane3"));
                }
            }

            internal long _dane4;
            public long Dane4
            {
                get { return this._dane4; }
                set
                {
                    this._dane4 = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Dane4"));
                }
            }

            internal decimal _wart1;
            public decimal Wart1
            {
                get { return this._wart1; }
                set
                {
                    this._wart1 = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Wart1"));
                }
            }

            internal decimal _wart2;
            public decimal Wart2
            {
                get { return this._wart2; }
                set
                {
                    this._wart2 = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Wart2"));
                }
            }

            internal decimal _wart3;
            public decimal Wart3
            {
                get { return this._wart3; }
                set
                {
                    this._wart3 = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Wart3"));
                }
            }

            internal decimal _wart4;
            public decimal Wart4
            {
                get { return this._wart4; }
                set
                {
                    this._wart4 = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Wart4"));
                }
            }

            internal string _opis1 = "";
            public string Opis1
            {
                get { return this._opis1; }
                set
                {
                    this._opis1 = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Opis1"));
                }
            }

            internal string _opis2 = "";
            public string Opis2
            {
                get { return this._opis2; }
                set
                {
                    this._opis2 = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Opis2"));
                }
            }

            internal string _opis3 = "";
            public string Opis3
            {
                get { return this._opis3; }
                set
                {
                    this._opis3 = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Opis3"));
                }
            }

            internal string _opis4 = "";
            public string Opis4
            {
                get { return this._opis4; }
                set
                {
                    this._opis4 = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Opis4"));
                }
            }


            /// <summary>
            /// Used only by Parse, which fills the fields directly without raising events.
            /// </summary>
            private Poz() { }

            /// <summary>
            /// Fills only the first id and text; the other ids and amounts stay 0 and the other
            /// texts "" until set.
            /// </summary>
            public Poz(long dane_id, string opis)
            {
                this._dane1 = dane_id;
                this._opis1 = opis;
            }
            
            /// <summary>
            /// Returns a whole DDaneDod, not a single row. It maps the reader's "dane_id" and
            /// "opis" columns, found by name through the schema table's name and ordinal columns,
            /// into Dane1 and Opis1 only, and every other field stays at 0 or "". A missing column
            /// leaves its index at -1 and the field at its default, and the reader is consumed to
            /// its end.
            /// </summary>
            public static DDaneDod Parse(IDataReader reader)
            {
                DDaneDod res = new DDaneDod();
                int dane_idIndex = -1;
                int opisIndex = -1;

                foreach (System.Data.DataRow dr1 in reader.GetSchemaTable().Rows)
                {
                    switch (dr1[0].ToString())
                    {
                        case "dane_id": dane_idIndex = (int)dr1[1]; break;
                        case "opis": opisIndex = (int)dr1[1]; break;
                    }
                }

                while (reader.Read())
                {
                    DDaneDod.Poz poz = new DDaneDod.Poz();
                    // Unboxing requires dane_id to be bigint and opis a string, otherwise
                    // InvalidCastException is thrown; NULL maps to 0 or "".
                    poz._dane1 = dane_idIndex >= 0 && !reader.IsDBNull(dane_idIndex) ? (long)reader[dane_idIndex] : (long)0;
                    poz._opis1 = opisIndex >= 0 && !reader.IsDBNull(opisIndex) ? (string)reader[opisIndex] : "";

                    res.Add(poz);
                }

                return res;
            }

            /// <summary>
            /// Does nothing when no handler is attached.
            /// </summary>
            private void OnPropertyChanged(PropertyChangedEventArgs e)
            {
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, e);
            }


            #region IComparer<Poz> Members

            /// <summary>
            /// Orders by Dane1 alone, so two rows with Dane1 of 3 compare equal whatever their
            /// other values are.
            /// </summary>
            public int Compare(DDaneDod.Poz x, DDaneDod.Poz y)
            {
                return x.Dane1.CompareTo(y.Dane1);
            }

            #endregion
        }

    }
}
