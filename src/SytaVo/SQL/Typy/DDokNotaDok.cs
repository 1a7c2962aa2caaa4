/*
 * Keeps a bindable list of document rows, each a Poz whose setters raise change notifications, and
 * can also stream those rows as SqlDataRecord objects with eight typed columns. Edits made through
 * a bound UI reach the list through those notifications. When the list is used as
 * IEnumerable<SqlDataRecord>, which is the form ADO.NET accepts for a table-valued parameter
 * value, each Poz is copied into one reused record in a fixed column order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace SytaVo.SQL.Typy
{    internal class DDokNotaDok : BindingList<DDokNotaDok.Poz>, IEnumerable<Microsoft.SqlServer.Server.SqlDataRecord>
    {
        /// <summary>
        /// This is an explicit implementation, so a plain foreach over the list still yields Poz
        /// objects, and records come out only when the list is used through
        /// IEnumerable&lt;SqlDataRecord&gt;. An empty list yields no records.
        /// </summary>
        IEnumerator<Microsoft.SqlServer.Server.SqlDataRecord> IEnumerable<Microsoft.SqlServer.Server.SqlDataRecord>.GetEnumerator()
        {
            // The record is built once and refilled for every row, so each yielded record is
            // overwritten on the next step and must be read before the enumerator advances. The
            // metadata order here, with data_wys before data_prz, is the column order the receiver
            // sees.
            Microsoft.SqlServer.Server.SqlDataRecord ret = new Microsoft.SqlServer.Server.SqlDataRecord(new Microsoft.SqlServer.Server.SqlMetaData[]{
                new Microsoft.SqlServer.Server.SqlMetaData("nota_dok_id",System.Data.SqlDbType.BigInt),
                new Microsoft.SqlServer.Server.SqlMetaData("nota_id",System.Data.SqlDbType.BigInt),
                new Microsoft.SqlServer.Server.SqlMetaData("dokzak_id",System.Data.SqlDbType.BigInt),
                new Microsoft.SqlServer.Server.SqlMetaData("symbol",System.Data.SqlDbType.VarChar,30),
                new Microsoft.SqlServer.Server.SqlMetaData("dokument",System.Data.SqlDbType.VarChar,30),
                new Microsoft.SqlServer.Server.SqlMetaData("data_dok",System.Data.SqlDbType.Date),
                new Microsoft.SqlServer.Server.SqlMetaData("data_wys",System.Data.SqlDbType.Date),
                new Microsoft.SqlServer.Server.SqlMetaData("data_prz",System.Data.SqlDbType.Date)
            });
            int nFid = 0;
            foreach (Poz p in this)
            {
                // The index is reset for each row so values go to ordinals 0 to 7 in the same
                // order as the metadata. For example, Data_wys lands at ordinal 6 and Data_prz at
                // 7, which differs from the field declaration order in Poz.
                nFid = 0;
                ret.SetValue(nFid++, p.Nota_dok_id);
                ret.SetValue(nFid++, p.Nota_id);
                ret.SetValue(nFid++, p.DokZak_id);
                ret.SetValue(nFid++, p.Symbol);
                ret.SetValue(nFid++, p.Dokument);
                ret.SetValue(nFid++, p.Data_dok);
                ret.SetValue(nFid++, p.Data_wys);
                ret.SetValue(nFid++, p.Data_prz);
                yield return ret;
            }
        }

        /// <summary>
        /// Represents a single row. Every setter stores the value and raises PropertyChanged with
        /// the property name, even when the value is unchanged, which lets the owning BindingList
        /// report an item change to bound controls. Dates that are never set stay
        /// DateTime.MinValue.
        /// </summary>
        public class Poz : System.ComponentModel.INotifyPropertyChanged
        {
            protected long _nota_dok_id;
            protected long _nota_id;
            protected long _dokZak_id;
            protected String _symbol="";
            protected String _dokument;
            protected DateTime _data_dok;
            protected DateTime _data_prz;
            protected DateTime _data_wys;

            public long Nota_dok_id
            {
                set
                {
                    _nota_dok_id = value;
                    this.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Nota_dok_id"));
                }
                get { return _nota_dok_id; }
            }

            public long Nota_id
            {
                set
                {
                    _nota_id = value;
                    this.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Nota_id"));
                }
                get { return _nota_id; }
            }

            public long DokZak_id
            {
                set
                {
                    _dokZak_id = value;
                    this.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("DokZak_id"));
                }
                get { return _dokZak_id; }
            }

            public String Symbol
            {
                set
                {
                    _symbol = value;
                    this.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Symbol"));
                }
                get { return _symbol; }
            }

            public String Dokument
            {
                set
                {
                    _dokument = value;
                    this.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Dokument"));
                }
                get { return _dokument; }
            }

            public DateTime Data_dok
            {
                set
                {
                    _data_dok = value;
                    this.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Data_dok"));
                }
                get { return _data_dok; }
            }

            public DateTime Data_prz
            {
                set
                {
                    _data_prz = value;
                    this.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Data_prz"));
                }
                get { return _data_prz; }
            }

            public DateTime Data_wys
            {
                set
                {
                    _data_wys = value;
                    this.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Data_wys"));
                }
                get { return _data_wys; }
            }



            /// <summary>
            /// Raises PropertyChanged only when a handler is attached, so with no subscribers the
            /// call does nothing. Derived classes can write the protected fields directly and skip
            /// notification.
            /// </summary>
            protected void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
            {
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, e);
                }
            }
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        }
    }
}
