/*
 * Packs operation rows into SqlDataRecords for a table-valued SQL parameter. Add builds a Poz from
 * its arguments and appends it to the bindable list. The explicit IEnumerable<SqlDataRecord>
 * enumerator then turns each Poz into a five-column record. Each Poz raises PropertyChanged when a
 * property setter runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Microsoft.SqlServer.Server;
using System.ComponentModel;
using System.Data.SqlTypes;

namespace SytaVo.SQL.Typy
{
    /// <summary>
    /// Klasa parametru wejściowego dla sql
    /// </summary>
    /// <remarks>*</remarks>
    internal class dMtwOpe : System.ComponentModel.BindingList<dMtwOpe.Poz>, System.Collections.Generic.IEnumerable<SqlDataRecord>
    {
        /// <summary>
        /// The argument order puts doknag_id before data_ope, unlike the record layout.
        /// </summary>
        public void Add(long operacja_id, long okres_id, long doknag_id, DateTime data_ope, string symbol)
        {
            base.Add(new Poz(operacja_id, okres_id, doknag_id, data_ope, symbol));
        }

        /// <summary>
        /// One SqlDataRecord is reused and overwritten for each item, so each yielded record holds
        /// its values only until the next one is requested. An empty list yields none.
        /// </summary>
        IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator()
        {
            // The column order is operacja_id, okres_id, data_ope, doknag_id, symbol. The SetValue
            // indices below follow it, so the date goes to column 2 and DokNag_id to column 3.
            // Symbol is declared varchar(30).
            SqlDataRecord ret = new SqlDataRecord(new SqlMetaData("operacja_id", SqlDbType.BigInt),
            new SqlMetaData("okres_id", SqlDbType.BigInt),
            new SqlMetaData("data_ope", SqlDbType.Date),
            new SqlMetaData("doknag_id", SqlDbType.BigInt),
            new SqlMetaData("symbol", SqlDbType.VarChar, 30));

            foreach (Poz item in this)
            {
                ret.SetValue(0, item.Operacja_id);
                ret.SetValue(1, item.Okres_id);
                ret.SetValue(2, item.Data_ope);
                ret.SetValue(3, item.DokNag_id);
                ret.SetValue(4, item.Symbol);
                yield return ret;
            }
        }

        public class Poz : INotifyPropertyChanged
        {
            /// <summary>
            /// Internal fields let code in the same assembly write values without raising
            /// PropertyChanged.
            /// </summary>
            internal long _operacja_id;
            internal long _okres_id;
            internal long _dokNag_id;
            internal DateTime _data_ope;
            internal string _symbol;

            public long Operacja_id
            {
                get { return _operacja_id; }
                set { _operacja_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Operacja_id")); }
            }

            public long Okres_id
            {
                get { return _okres_id; }
                set { _okres_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Okres_id")); }
            }

            public long DokNag_id
            {
                get { return _dokNag_id; }
                set { _dokNag_id = value; OnPropertyChanged(new PropertyChangedEventArgs("DokNag_id")); }
            }

            public DateTime Data_ope
            {
                get { return _data_ope; }
                set { _data_ope = value; OnPropertyChanged(new PropertyChangedEventArgs("Data_ope")); }
            }

            public string Symbol
            {
                get { return _symbol; }
                set { _symbol = value; OnPropertyChanged(new PropertyChangedEventArgs("Symbol")); }
            }

            private Poz() { }

            public Poz(long operacja_id, long okres_id, long doknag_id, DateTime data_ope, string symbol)
            {
                _operacja_id = operacja_id;
                _okres_id = okres_id;
                _dokNag_id = doknag_id;
                _data_ope = data_ope;
                _symbol = symbol;
            }

            /// <summary>
            /// Forwards the given event args to subscribers, if there are any.
            /// </summary>
            private void OnPropertyChanged(PropertyChangedEventArgs e)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, e);
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;
        }
    }
}
