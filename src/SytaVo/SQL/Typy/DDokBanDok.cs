/*
 * A bindable list of payment rows that is filled from an IDataReader and streamed back to SQL
 * Server as SqlDataRecord rows. Poz holds one row and raises PropertyChanged on every setter,
 * which BindingList turns into item-change notifications. Poz.Parse locates columns by name
 * through the reader's schema table and builds rows by writing fields directly. Enumerating the
 * list as IEnumerable<SqlDataRecord> projects each Poz onto a fixed eight-column layout that
 * leaves out DokBan_id, KwotaOld and Symbol.
 */
using System.ComponentModel;
using System.Data;
namespace SytaVo.SQL.Typy
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using Microsoft.SqlServer.Server;

    /// <summary>
    /// IEnumerable&lt;SqlDataRecord&gt; is implemented explicitly, so a plain foreach over the list
    /// still yields Poz items, and the record view is reached only through a cast to that
    /// interface, as SqlClient does when it is handed the list as a parameter value.
    /// </summary>
    class DDokBanDok : System.ComponentModel.BindingList<DDokBanDok.Poz>, IEnumerable<DDokBanDok.Poz>, IEnumerable<SqlDataRecord>
    {
        IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator()
        {
            // One record instance is reused for all rows, and each step overwrites its values. A
            // consumer must read a record before advancing; storing the records would leave every
            // stored reference showing the last row.
            SqlDataRecord ret = new SqlDataRecord(
                new SqlMetaData("dokban_dok_id", System.Data.SqlDbType.BigInt),
                new SqlMetaData("dokspr_id", System.Data.SqlDbType.BigInt),
                new SqlMetaData("dokzak_id", System.Data.SqlDbType.BigInt),
                new SqlMetaData("dokzao_id", System.Data.SqlDbType.BigInt),
                new SqlMetaData("dokzad_id", System.Data.SqlDbType.BigInt),
                new SqlMetaData("dokkas_id", System.Data.SqlDbType.BigInt),
                new SqlMetaData("kwota", System.Data.SqlDbType.Money),
                new SqlMetaData("dane", System.Data.SqlDbType.VarChar, 100));

            // The SetValue ordinals 0 to 7 must match the order of the SqlMetaData above. An empty
            // list yields no records.
            foreach (DDokBanDok.Poz p in this)
            {
                ret.SetValue(0, p.DokBan_dok_id);
                ret.SetValue(1, p.DokSpr_id);
                ret.SetValue(2, p.DokZak_id);
                ret.SetValue(3, p.DokZao_id);
                ret.SetValue(4, p.DokZad_id);
                ret.SetValue(5, p.DokKas_id);
                ret.SetValue(6, p.Kwota);
                ret.SetValue(7, p.Opis);
                yield return ret;
            }
        }

        /// <summary>
        /// One row. Parse leaves instances with no event subscribers, and the setters notify only
        /// once the row is in a bound list.
        /// </summary>
        public class Poz : System.ComponentModel.INotifyPropertyChanged, IComparer<DDokBanDok.Poz>
        {
            /// <summary>
            /// The fields are protected, and Parse assigns them directly so loading raises no
            /// PropertyChanged events.
            /// </summary>
            protected long _dokban_dok_id = 0;
            protected long _dokban_id = 0;
            protected long _dokSpr_id = 0;
            protected long _dokZak_id = 0;
            protected long _dokZao_id = 0;
            protected long _dokZad_id = 0;
            protected long _dokKas_id = 0;
            protected decimal _kwota = decimal.Zero;
            /// <summary>
            /// After Parse this holds the loaded Kwota unless a non-null kwota_old column supplies
            /// its own value.
            /// </summary>
            protected decimal _kwota_old = decimal.Zero;
            /// <summary>
            /// This is null on a new Poz, but Parse sets it to "" when the column is missing or
            /// null.
            /// </summary>
            protected string _symbol;

            public long DokBan_dok_id
            {
                get { return _dokban_dok_id; }
                // Each setter raises the event even when the value is unchanged, so any assignment
                // marks the item as changed.
                set
                {
                    _dokban_dok_id = value;
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("DokBan_dok_id"));
                }
            }
            public long DokBan_id
            {
                get { return _dokban_id; }
                set
                {
                    _dokban_id = value;
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("DokBan_id"));
                }
            }
            public long DokSpr_id
            {
                get { return _dokSpr_id; }
                set
                {
                    _dokSpr_id = value;
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("DokSpr_id"));
                }
            }
            public long DokZak_id
            {
                get { return _dokZak_id; }
                set
                {
                    _dokZak_id = value;
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("DokZak_id"));
                }
            }
            public long DokZao_id
            {
                get { return _dokZao_id; }
                set
                {
                    _dokZao_id = value;
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("DokZao_id"));
                }
            }
            public long DokZad_id
            {
                get { return _dokZad_id; }
                set
                {
                    _dokZad_id = value;
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("DokZad_id"));
                }
            }
            public long DokKas_id
            {
                get { return _dokKas_id; }
                set
                {
                    _dokKas_id = value;
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("DokKas_id"));
                }
            }

            public decimal Kwota
            {
                get { return _kwota; }
                set
                {
                    _kwota = value;
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Kwota"));
                }
            }
            public decimal KwotaOld
            {
                get { return _kwota_old; }
                set
                {
                    _kwota_old = value;
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("KwotaOld"));
                }
            }
            public string Symbol
            {
                get { return _symbol; }
                set
                {
                    _symbol = value;
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Symbol"));
                }
            }
            public string Opis
            {
                get { return _opis; }
                set
                {
                    _opis = value;
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Opis"));
                }
            }

            /// <summary>
            /// The handler is read once for the null check and again for the call.
            /// </summary>
            private void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, e);
                }
            }



            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// This orders rows ascending by DokBan_dok_id and ignores the instance it is called
            /// on; for example, ids 5 and 9 give a negative result. A null argument throws.
            /// </summary>
            public int Compare(DDokBanDok.Poz x, DDokBanDok.Poz y)
            {
                return x.DokBan_dok_id.CompareTo(y.DokBan_dok_id);
            }

            /// <summary>
            /// Opis starts as "", unlike _symbol, so a new row sends an empty string rather than
            /// null.
            /// </summary>
            protected string _opis = "";

            /// <summary>
            /// This reads every remaining row of the current result set. The caller keeps ownership
            /// of the reader and must close it. The rows come back as a List, not a DDokBanDok, so
            /// they must be added to the list before they can be enumerated as records.
            /// </summary>
            public static List<Poz> Parse(IDataReader reader)
            {
                List<Poz> ret = new List<Poz>();
                int ci_dokban_dok_id = -1;
                int ci_dokban_id = -1;
                int ci_dokspr_id = -1;
                int ci_dokzak_id = -1;
                int ci_dokzao_id = -1;
                int ci_dokzad_id = -1;
                int ci_dokkas_id = -1;
                int ci_kwota = -1;
                int ci_kwota_old = -1;
                int ci_symbol = -1;
                int ci_opis = -1;

                // Each schema row is read by position, with column 0 as the name and column 1 as
                // the ordinal, as in the standard schema table layout. Matching is exact and
                // case-sensitive, so "DokBan_Id" leaves its index at -1. If a name appears twice,
                // the later ordinal wins, and unlisted columns are ignored.
                DataTable schema = reader.GetSchemaTable();
                foreach (DataRow c in schema.Rows)
                {
                    switch (c[0].ToString())
                    {
                        case "dokban_dok_id":
                            ci_dokban_dok_id = (int)c[1];
                            break;
                        case "dokban_id":
                            ci_dokban_id = (int)c[1];
                            break;
                        case "dokspr_id":
                            ci_dokspr_id = (int)c[1];
                            break;
                        case "dokzak_id":
                            ci_dokzak_id = (int)c[1];
                            break;
                        case "dokzao_id":
                            ci_dokzao_id = (int)c[1];
                            break;
                        case "dokzad_id":
                            ci_dokzad_id = (int)c[1];
                            break;
                        case "dokkas_id":
                            ci_dokkas_id = (int)c[1];
                            break;
                        case "kwota":
                            ci_kwota = (int)c[1];
                            break;
                        case "kwota_old":
                            ci_kwota_old = (int)c[1];
                            break;
                        case "symbol":
                            ci_symbol = (int)c[1];
                            break;
                        case "opis":
                            ci_opis = (int)c[1];
                            break;
                    }
                }
                // An index of -1 or a DBNull value gives 0, 0m or "". The casts unbox, so an id
                // column must arrive as bigint and kwota as money or decimal; an int id column
                // throws InvalidCastException.
                while (reader.Read())
                {
                    Poz ich = new Poz();
                    ich._dokban_dok_id = ci_dokban_dok_id >= 0 && !reader.IsDBNull(ci_dokban_dok_id) ? (long)(reader[ci_dokban_dok_id]) : 0L;
                    ich._dokban_id = ci_dokban_id >= 0 && !reader.IsDBNull(ci_dokban_id) ? (long)(reader[ci_dokban_id]) : 0L;
                    ich._symbol = ci_symbol >= 0 && !reader.IsDBNull(ci_symbol) ? (string)(reader[ci_symbol]) : "";
                    ich._dokSpr_id = ci_dokspr_id >= 0 && !reader.IsDBNull(ci_dokspr_id) ? (long)(reader[ci_dokspr_id]) : 0L;
                    ich._dokZak_id = ci_dokzak_id >= 0 && !reader.IsDBNull(ci_dokzak_id) ? (long)(reader[ci_dokzak_id]) : 0L;
                    ich._dokZao_id = ci_dokzao_id >= 0 && !reader.IsDBNull(ci_dokzao_id) ? (long)(reader[ci_dokzao_id]) : 0L;
                    ich._dokZad_id = ci_dokzad_id >= 0 && !reader.IsDBNull(ci_dokzad_id) ? (long)(reader[ci_dokzad_id]) : 0L;
                    ich._dokKas_id = ci_dokkas_id >= 0 && !reader.IsDBNull(ci_dokkas_id) ? (long)(reader[ci_dokkas_id]) : 0L;
                    ich._kwota = ci_kwota >= 0 && !reader.IsDBNull(ci_kwota) ? (decimal)(reader[ci_kwota]) : 0m;
                    // This depends on _kwota being set on the previous line. For example, if kwota
                    // is 150.00 and kwota_old is missing, KwotaOld becomes 150.00.
                    ich._kwota_old = ci_kwota_old >= 0 && !reader.IsDBNull(ci_kwota_old) ? (decimal)(reader[ci_kwota_old]) : ich._kwota;
                    ich._opis = ci_opis >= 0 && !reader.IsDBNull(ci_opis) ? (string)(reader[ci_opis]) : "";
                    ret.Add(ich);
                }
                return ret;
            }
        }
    }
}
