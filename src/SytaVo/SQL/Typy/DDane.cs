/*
 * Keeps a bindable list of id and text pairs that can be built from a data reader and streamed as
 * two-column SQL Server records for a table-valued parameter. Rows are added through the Add
 * overloads, the constructor or Poz.Parse. Contains looks rows up by id. The rows can be
 * enumerated as Poz items for binding or, through the explicit interface, as records.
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
    public class DDane : BindingList<DDane.Poz>, IEnumerable<SqlDataRecord>, IEnumerable<DDane.Poz>
    {
        public void Add(long dane_id)
        {
            base.Add(new DDane.Poz(dane_id, ""));
        }

        public void Add(long dane_id, string opis)
        {
            base.Add(new DDane.Poz(dane_id, opis));
        }

        /// <summary>
        /// Linear scan in list order that returns true at the first row with a matching id; an
        /// empty list returns false.
        /// </summary>
        public bool Contains(long dane_id)
        {
            foreach (DDane.Poz poz in this)
                if (poz.Dane_id.Equals(dane_id))
                    return true;
            return false;
        }

        public DDane() : base()
        {

        }

        /// <summary>
        /// Starts the list with one row; the Add overloads use the same Poz constructor, with "" as
        /// the default text.
        /// </summary>
        public DDane(long dane_id, string opis)
            : this()
        {
            base.Add(new DDane.Poz(dane_id, opis));
        }


        #region IEnumerable<SqlDataRecord> Members

        /// <summary>
        /// Implemented explicitly, so a plain foreach over a DDane still yields Poz items, and only
        /// callers using the collection as IEnumerable&lt;SqlDataRecord&gt; get records. One record
        /// is reused and overwritten for each row, and its "dane" column is filled from Opis.
        /// </summary>
        IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator()
        {
            SqlDataRecord ret = new SqlDataRecord(
                new SqlMetaData("dane_id", SqlDbType.BigInt),
                new SqlMetaData("dane", SqlDbType.VarChar, 100)
                );

            foreach (DDane.Poz poz in this)
            {
                ret.SetValue(0, poz.Dane_id);
                ret.SetValue(1, poz.Opis);

                yield return ret;
            }
            yield break;
        }

        #endregion

        public class Poz : INotifyPropertyChanged, IComparer<DDane.Poz>
        {
            public event PropertyChangedEventHandler PropertyChanged;

            internal long _dane_id;

            public long Dane_id 
            {
                get { return this._dane_id; }
                set
                {
                    this._dane_id = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Dane_id"));
                }
            }
            internal string _opis = "";
            public string Opis 
            {
                get { return this._opis; }
                set
                {
                    this._opis = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Opis"));
                }
            }


            /// <summary>
            /// Used only by Parse, which writes the fields directly so no change events fire.
            /// </summary>
            private Poz() { }

            public Poz(long dane_id, string opis)
            {
                this._dane_id = dane_id;
                this._opis = opis;
            }
            
            /// <summary>
            /// Reads the column name and ordinal from the first two columns of each schema row, so
            /// result columns may come in any order. A missing "dane_id" or "opis" column leaves
            /// its index at -1 and the field at 0 or "". The reader is read to its end.
            /// </summary>
            public static DDane Parse(IDataReader reader)
            {
                DDane res = new DDane();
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
                    DDane.Poz poz = new DDane.Poz();
                    // Unboxing needs the exact type, so dane_id must arrive as bigint, and an int
                    // column throws InvalidCastException; NULL becomes 0, and a NULL opis becomes
                    // "".
                    poz._dane_id = dane_idIndex >= 0 && !reader.IsDBNull(dane_idIndex) ? (long)reader[dane_idIndex] : (long)0;
                    poz._opis = opisIndex >= 0 && !reader.IsDBNull(opisIndex) ? (string)reader[opisIndex] : "";

                    res.Add(poz);
                }

                return res;
            }

            private void OnPropertyChanged(PropertyChangedEventArgs e)
            {
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, e);
            }


            #region IComparer<Poz> Members

            /// <summary>
            /// Orders rows by Dane_id only and ignores the instance it is called on; for ids 5 and
            /// 9 it returns a negative value.
            /// </summary>
            public int Compare(DDane.Poz x, DDane.Poz y)
            {
                return x.Dane_id.CompareTo(y.Dane_id);
            }

            #endregion
        }

    }
}
