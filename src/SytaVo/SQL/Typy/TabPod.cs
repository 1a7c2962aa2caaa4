/*
 * Packs rows of a tax table into SqlDataRecords for a table-valued SQL parameter. Add wraps its
 * arguments in a Poz and appends it. The explicit IEnumerable<SqlDataRecord> enumerator then emits
 * one six-column record per Poz, in list order. Poz properties raise PropertyChanged on every set,
 * while its internal fields can be written directly without notification.
 */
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
    internal class dTabPod : System.ComponentModel.BindingList<dTabPod.Poz>, System.Collections.Generic.IEnumerable<SqlDataRecord>
    {
        /// <summary>
        /// The argument order matches both the Poz constructor and the record columns.
        /// </summary>
        public void Add(long dane_id, int rok, decimal dochod_od, decimal? dochod_do, decimal stawka, decimal podatek)
        {
            base.Add(new Poz(dane_id, rok, dochod_od, dochod_do, stawka, podatek));
        }

        /// <summary>
        /// Reuses a single record for all rows, so a consumer must use each one before advancing.
        /// An empty list yields no records.
        /// </summary>
        IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator()
        {
            // Rok is sent as int and every amount, including Stawka, as money. The SetValue
            // positions below must stay in this order.
            SqlDataRecord ret = new SqlDataRecord(new SqlMetaData("dane_id", SqlDbType.BigInt),
            new SqlMetaData("rok", SqlDbType.Int),
            new SqlMetaData("dochod_od", SqlDbType.Money),
            new SqlMetaData("dochod_do", SqlDbType.Money),
            new SqlMetaData("stawka", SqlDbType.Money),
            new SqlMetaData("podatek", SqlDbType.Money));

            foreach (Poz item in this)
            {
                // Restarts at 0 for each item, so Dane_id lands in column 0 and Podatek in column
                // 5.
                int i = 0;
                ret.SetValue(i++, item.Dane_id);
                ret.SetValue(i++, item.Rok);
                ret.SetValue(i++, item.Dochod_od);
                // When Dochod_do has no value, a null reference is passed here rather than a
                // number.
                ret.SetValue(i++, item.Dochod_do);
                ret.SetValue(i++, item.Stawka);
                ret.SetValue(i++, item.Podatek);

                yield return ret;
            }
        }

        public class Poz : INotifyPropertyChanged
        {
            internal long _dane_id;
            internal int _rok;
            internal decimal _dochod_od;
            /// <summary>
            /// Nullable; the only optional value in a row.
            /// </summary>
            internal decimal? _dochod_do;
            internal decimal _stawka;
            internal decimal _podatek;

            public long Dane_id
            {
                get { return _dane_id; }
                set { _dane_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Dane_id")); }
            }

            public int Rok
            {
                get { return _rok; }
                set { _rok = value; OnPropertyChanged(new PropertyChangedEventArgs("Rok")); }
            }

            public decimal Dochod_od
            {
                get { return _dochod_od; }
                set { _dochod_od = value; OnPropertyChanged(new PropertyChangedEventArgs("Dochod_od")); }
            }

            public decimal? Dochod_do
            {
                get { return _dochod_do; }
                set { _dochod_do = value; OnPropertyChanged(new PropertyChangedEventArgs("Dochod_do")); }
            }

            public decimal Stawka
            {
                get { return _stawka; }
                set { _stawka = value; OnPropertyChanged(new PropertyChangedEventArgs("Stawka")); }
            }

            public decimal Podatek
            {
                get { return _podatek; }
                set { _podatek = value; OnPropertyChanged(new PropertyChangedEventArgs("Podatek")); }
            }

            private Poz() { }

            public Poz(long dane_id, int rok, decimal dochod_od, decimal? dochod_do, decimal stawka, decimal podatek)
            {
                _dane_id = dane_id;
                _rok = rok;
                _dochod_od = dochod_od;
                _dochod_do = dochod_do;
                _stawka = stawka;
                _podatek = podatek;
            }

            /// <summary>
            /// Raises PropertyChanged with the given args when a subscriber exists.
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
