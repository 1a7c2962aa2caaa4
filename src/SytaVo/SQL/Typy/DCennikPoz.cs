/*
 * Keeps editable rows in a binding list and streams them as SQL Server records for a table-valued
 * parameter. Each Poz raises PropertyChanged from its setters, and the list passes that on to
 * bound controls as item-change notifications. GetEnumerator walks the stored rows in list order.
 * It copies each row into one reusable SqlDataRecord whose nine columns follow a fixed schema.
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
    /// <summary>
    /// Two enumerators exist side by side: the inherited one yields Poz items for binding, and the
    /// hiding GetEnumerator below yields SqlDataRecord rows. Which one a foreach uses depends on
    /// the static type of the reference.
    /// </summary>
    class DCennikPoz : BindingList<DCennikPoz.Poz>, IEnumerable<SqlDataRecord>
    {
        #region IEnumerable<SqlDataRecord> Members

        public new IEnumerator<SqlDataRecord> GetEnumerator()
        {
            // One record instance is created and then overwritten for every row, so a consumer
            // must read each yielded record before advancing. The column order here must match the
            // SetValue order below and the target table type. Decimal(6,3) holds values up to
            // 999.999 and decimal(3,2) up to 9.99.
            SqlDataRecord ret = new SqlDataRecord(
                new SqlMetaData("cennik_poz_id", SqlDbType.BigInt),
                new SqlMetaData("rodzaj_id", SqlDbType.BigInt),
                new SqlMetaData("nazwa", SqlDbType.VarChar, 50),
                new SqlMetaData("marza", SqlDbType.Decimal, 6, 3),
                new SqlMetaData("zaokr", SqlDbType.Decimal, 3, 2),
                new SqlMetaData("zaokr_typ", SqlDbType.SmallInt),
                new SqlMetaData("czy_brutto", SqlDbType.Bit),
                new SqlMetaData("czy_detal", SqlDbType.Bit),
                new SqlMetaData("czy_towar", SqlDbType.Bit)
                );

            int i = 0;

            // The cast makes foreach use the list's Poz enumerator; without it, foreach would bind
            // to this method, which yields records rather than Poz items.
            foreach (Poz poz in (IEnumerable<Poz>)this)
            {
                // Resetting the ordinal for each row keeps every value in its own column; an empty
                // list yields no records at all.
                i = 0;
                ret.SetValue(i++, poz.Cennik_poz_id);
                ret.SetValue(i++, poz.Rodzaj_id);
                ret.SetValue(i++, poz.Nazwa);
                ret.SetValue(i++, poz.Marza);
                ret.SetValue(i++, poz.Zaokr);
                ret.SetValue(i++, poz.Zaokr_typ);
                ret.SetValue(i++, poz.Czy_brutto);
                ret.SetValue(i++, poz.Czy_detal);
                ret.SetValue(i++, poz.Czy_towar);

                yield return ret;
            }
            yield break;
        }

        #endregion

        /// <summary>
        /// Every setter stores the value and then raises PropertyChanged, even when the value is
        /// unchanged, and BindingList turns that into an ItemChanged notification for the row.
        /// </summary>
        public class Poz : INotifyPropertyChanged
        {

            public event PropertyChangedEventHandler PropertyChanged;

            public long Cennik_poz_id 
            {
                get { return this._cennik_poz_id; }
                set
                {
                    this._cennik_poz_id = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Cennik_poz_id"));
                }
            }
            public long Rodzaj_id 
            {
                get { return this._rodzaj_id; }
                set
                {
                    this._rodzaj_id = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Rodzaj_id"));
                }
            }
            public string Nazwa 
            {
                get { return this._nazwa; }
                set
                {
                    this._nazwa = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Nazwa"));
                }
            }
            public decimal Marza 
            {
                get { return this._marza; }
                set
                {
                    this._marza = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Marza"));
                }
            }
            public decimal Zaokr
            {
                get { return this._zaokr; }
                set
                {
                    this._zaokr = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Zaokr"));
                }
            }
            public short Zaokr_typ
            {
                get { return this._zaokr_typ; }
                set
                {
                    this._zaokr_typ = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Zaokr_typ"));
                }
            }
            public bool Czy_brutto
            {
                get { return this._czy_brutto; }
                set
                {
                    this._czy_brutto = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Czy_brutto"));
                }
            }
            public bool Czy_detal
            {
                get { return this._czy_detal; }
                set
                {
                    this._czy_detal = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Czy_detal"));
                }
            }
            public bool Czy_towar
            {
                get { return this._czy_towar; }
                set
                {
                    this._czy_towar = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Czy_towar"));
                }
            }
            /// <summary>
            /// Does nothing when no handler is attached, for example on a Poz not yet placed in a
            /// list.
            /// </summary>
            private void OnPropertyChanged(PropertyChangedEventArgs e)
            {
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, e);
            }

            /// <summary>
            /// Internal fields let code in the same assembly write values without raising change
            /// notifications; _nazwa starts as an empty string, so a new row sends "" rather than
            /// null.
            /// </summary>
            internal long _cennik_poz_id;
            internal long _rodzaj_id;
            internal string _nazwa = "";
            internal decimal _marza;
            internal decimal _zaokr;
            internal short _zaokr_typ;
            internal bool _czy_brutto;
            internal bool _czy_detal;
            internal bool _czy_towar;

        }
    }
}
