/*
 * Holds currency rates as a bindable list that can also be streamed to SQL Server as three-column
 * SqlDataRecord rows. Poz.Parse builds items from an IDataReader by column name, and GetEnumerator
 * copies each item into one reused record.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Microsoft.SqlServer.Server;

namespace SytaVo.SQL.Typy
{
    internal class DWaluta : System.ComponentModel.BindingList<DWaluta.Poz>, IEnumerable<SqlDataRecord>
    {
        #region IEnumerable<SqlDataRecord> Members

        /// <summary>
        /// The new modifier hides the BindingList enumerator. So foreach over a DWaluta-typed
        /// variable yields SqlDataRecord, not Poz, and this public method also satisfies
        /// IEnumerable&lt;SqlDataRecord&gt;.
        /// </summary>
        public new IEnumerator<SqlDataRecord> GetEnumerator()
        {
            SqlDataRecord ret = new SqlDataRecord(
                    new SqlMetaData("waluta_id", SqlDbType.BigInt),
                new SqlMetaData("kurs_id", SqlDbType.BigInt),
                            new SqlMetaData("kurs", SqlDbType.Money)
                                    );
            int i = 0;
            // The cast selects the inherited Poz enumerator. Without it, foreach would bind to
            // this method itself.
            foreach (Poz item in (IEnumerable<Poz>)this)
            {
                // Post-increment from 0 writes ordinals 0, 1 and 2, in the same order as the
                // metadata above. The single record instance is overwritten for each item, so a
                // consumer must read it before advancing.
                i = 0;
                ret.SetValue(i++, item.Waluta_id);
                ret.SetValue(i++, item.Kurs_id);
                ret.SetValue(i++, item.Kusr);
                yield return ret;
            }
        }

        #endregion

        /// <summary>
        /// One rate entry. The fields are private, but Parse can set them directly because it is a
        /// member of the same class.
        /// </summary>
        public class Poz : System.ComponentModel.INotifyPropertyChanged
        {
            private long _waluta_id;
            private long _kurs_id;
            private decimal _kurs;

            public long Waluta_id { get { return _waluta_id; } set { _waluta_id = value; OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Waluta_id")); } }
            public long Kurs_id { get { return _kurs_id; } set { _kurs_id = value; OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Kurs_id")); } }
            public decimal Kusr { get { return _kurs; } set { _kurs = value; OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Kurs")); } }

            /// <summary>
            /// Columns named waluta_id, kurs_id and kurs are found by exact name. A missing column
            /// or NULL value gives 0. Values must already be long or decimal, since unboxing does
            /// not convert.
            /// </summary>
            public static List<Poz> Parse(IDataReader reader)
            {
                List<Poz> ret = new List<Poz>();

                int ordWaluta_id = -1;
                int ordKurs_id = -1;
                int ordKurs = -1;

                foreach (DataRow f in reader.GetSchemaTable().Rows)
                {
                    switch (f[0].ToString())
                    {
                        case "waluta_id":
                            ordWaluta_id = (int)f[1];
                            break;
                        case "kurs_id":
                            ordKurs_id = (int)f[1];
                            break;
                        case "kurs":
                            ordKurs = (int)f[1];
                            break;
                    }
                }

                while (reader.Read())
                {
                    Poz data = new Poz();
                    data._waluta_id = ordWaluta_id >= 0 && !reader.IsDBNull(ordWaluta_id) ? (long)reader[ordWaluta_id] : 0;
                    data._kurs_id = ordKurs_id >= 0 && !reader.IsDBNull(ordKurs_id) ? (long)reader[ordKurs_id] : 0;
                    data._kurs = ordKurs >= 0 && !reader.IsDBNull(ordKurs) ? (decimal)reader[ordKurs] : 0;
                    ret.Add(data);
                }

                return ret;
            }

            private void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, e);
            }

            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        }
    }
}
