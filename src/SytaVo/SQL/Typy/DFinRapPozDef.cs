/*
 * Holds bindable rows of eleven values and streams them as SQL Server records for a table-valued
 * parameter, while Poz.Parse builds rows from a data reader. Parse matches reader columns by name
 * and returns a plain List<Poz>, so rows must go into a DFinRapPozDef before they can be
 * enumerated as records. Poz setters raise PropertyChanged, which the binding list passes on to
 * bound controls. Zaokr is the only nullable value, and SQL NULL maps to null when parsing and
 * back to NULL when streaming.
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
    /// Because GetEnumerator below hides the inherited one, a foreach over a DFinRapPozDef-typed
    /// reference yields records, while one over IEnumerable&lt;Poz&gt; or BindingList&lt;Poz&gt;
    /// yields rows.
    /// </summary>
    class DFinRapPozDef : BindingList<DFinRapPozDef.Poz>, IEnumerable<SqlDataRecord>
    {
        #region IEnumerable<SqlDataRecord> Members

        public new IEnumerator<SqlDataRecord> GetEnumerator()
        {
            // One record is reused and overwritten for each row, so each must be read before
            // advancing. The eleven columns must stay in the order the SetValue calls use and the
            // table type expects.
            SqlDataRecord ret = new SqlDataRecord(
                new SqlMetaData("finrap_def_id", SqlDbType.BigInt),
                new SqlMetaData("finrap_poz_id", SqlDbType.BigInt),
                new SqlMetaData("czy_minus", SqlDbType.Bit),
                new SqlMetaData("finrap_poz_id_get", SqlDbType.BigInt),
                new SqlMetaData("funkcja_id", SqlDbType.BigInt),
                new SqlMetaData("strona", SqlDbType.Bit),
                new SqlMetaData("konto", SqlDbType.VarChar, 100),
                new SqlMetaData("wartosc", SqlDbType.Money),
                new SqlMetaData("operator", SqlDbType.SmallInt),
                new SqlMetaData("stala", SqlDbType.Money),
                new SqlMetaData("zaokr", SqlDbType.SmallInt)
                );

            int i = 0;

            // Casting to IEnumerable<Poz> reaches the list's own enumerator; a plain foreach over
            // this would bind to this method, which yields records.
            foreach (Poz poz in (IEnumerable<Poz>)this)
            {
                i = 0;
                ret.SetValue(i++, poz.Finrap_def_id);
                ret.SetValue(i++, poz.Finrap_poz_id);
                ret.SetValue(i++, poz.Czy_minus);
                ret.SetValue(i++, poz.Finrap_poz_id_get);
                ret.SetValue(i++, poz.Funkcja_id);
                ret.SetValue(i++, poz.Strona);
                ret.SetValue(i++, poz.Konto);
                ret.SetValue(i++, poz.Wartosc);
                ret.SetValue(i++, poz.Operator);
                ret.SetValue(i++, poz.Stala);
                // SetValue needs DBNull.Value for SQL NULL, so a null Zaokr sends NULL while a
                // Zaokr of 2 sends 2.
                if (poz.Zaokr.HasValue)
                    ret.SetValue(i++, poz.Zaokr.Value);
                else
                    ret.SetValue(i++, DBNull.Value);

                yield return ret;
            }
            yield break;
        }

        #endregion

        /// <summary>
        /// Gives the nested type an explicit XML type name for XmlSerializer. It declares no
        /// constructor, so the implicit public parameterless one lets both Parse and serializers
        /// create instances.
        /// </summary>
        [XmlType("DFinRapPozDef.Poz")]
        public class Poz : INotifyPropertyChanged
        {

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Every setter stores its value and raises PropertyChanged, even when unchanged, and
            /// BindingList passes that on as an ItemChanged notification for the row.
            /// </summary>
            public long Finrap_def_id
            {
                get { return this._finrap_def_id; }
                set
                {
                    this._finrap_def_id = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Finrap_def_id"));
                }
            }
            public long Finrap_poz_id
            {
                get { return this._finrap_poz_id; }
                set
                {
                    this._finrap_poz_id = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Finrap_poz_id"));
                }
            }
            public bool Czy_minus
            {
                get { return this._czy_minus; }
                set
                {
                    this._czy_minus = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Czy_minus"));
                }
            }
            public long Finrap_poz_id_get
            {
                get { return this._finrap_poz_id_get; }
                set
                {
                    this._finrap_poz_id_get = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Finrap_poz_id_get"));
                }
            }
            public long Funkcja_id 
            {
                get { return this._funkcja_id; }
                set
                {
                    this._funkcja_id = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Funkcja_id"));
                }
            }
            public bool Strona 
            {
                get { return this._strona; }
                set
                {
                    this._strona = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Strona"));
                }
            }
            public string Konto 
            {
                get { return this._konto; }
                set
                {
                    this._konto = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Konto"));
                }
            }
            public decimal Wartosc
            {
                get { return this._wartosc; }
                set
                {
                    this._wartosc = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Wartosc"));
                }
            }
            public short Operator 
            {
                get { return this._operator; }
                set
                {
                    this._operator = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Operator"));
                }
            }
            public decimal Stala 
            {
                get { return this._stala; }
                set
                {
                    this._stala = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Stala"));
                }
            }
            /// <summary>
            /// Unlike the other values, this one can be null, which stands for NULL in the zaokr
            /// column.
            /// </summary>
            public short? Zaokr 
            {
                get { return this._zaokr; }
                set
                {
                    this._zaokr = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Zaokr"));
                }
            }

            #region Parse

            /// <summary>
            /// Reads the column name and ordinal from the first two columns of each schema row, so
            /// result columns may appear in any order. A duplicate name keeps the last ordinal, and
            /// a missing column leaves -1, which gives the field its default. Each Read yields one
            /// Poz, and the reader is read to its end.
            /// </summary>
            public static List<Poz> Parse(IDataReader reader)
            {
                List<Poz> res = new List<Poz>();
                int finrap_def_idIndex = -1;
                int finrap_poz_idIndex = -1;
                int czy_minusIndex = -1;
                int finrap_poz_id_getIndex = -1;
                int funkcja_idIndex = -1;
                int stronaIndex = -1;
                int kontoIndex = -1;
                int wartoscIndex = -1;
                int operatorIndex = -1;
                int stalaIndex = -1;
                int zaokrIndex = -1;

                foreach (System.Data.DataRow dr1 in reader.GetSchemaTable().Rows)
                {
                    switch (dr1[0].ToString())
                    {
                        case "finrap_def_id": finrap_def_idIndex = (int)dr1[1]; break;
                        case "finrap_poz_id": finrap_poz_idIndex = (int)dr1[1]; break;
                        case "czy_minus": czy_minusIndex = (int)dr1[1]; break;
                        case "finrap_poz_id_get": finrap_poz_id_getIndex = (int)dr1[1]; break;
                        case "funkcja_id": funkcja_idIndex = (int)dr1[1]; break;
                        case "strona": stronaIndex = (int)dr1[1]; break;
                        case "konto": kontoIndex = (int)dr1[1]; break;
                        case "wartosc": wartoscIndex = (int)dr1[1]; break;
                        case "operator": operatorIndex = (int)dr1[1]; break;
                        case "stala": stalaIndex = (int)dr1[1]; break;
                        case "zaokr": zaokrIndex = (int)dr1[1]; break;
                    }
                }

                // Unboxing needs exact types: bigint for ids, bit for flags, a string type for
                // konto, money or decimal for amounts, and smallint for operator and zaokr. Any
                // other type throws InvalidCastException, and NULL gives 0, false or "".
                while (reader.Read())
                {
                    Poz poz = new Poz();
                    poz._finrap_poz_id = finrap_poz_idIndex >= 0 && !reader.IsDBNull(finrap_poz_idIndex) ? (long)reader[finrap_poz_idIndex] : (long)0;
                    poz._finrap_def_id = finrap_def_idIndex >= 0 && !reader.IsDBNull(finrap_def_idIndex) ? (long)reader[finrap_def_idIndex] : (long)0;
                    poz._czy_minus = czy_minusIndex >= 0 && !reader.IsDBNull(czy_minusIndex) ? (bool)reader[czy_minusIndex] : false;
                    poz._finrap_poz_id_get = finrap_poz_id_getIndex >= 0 && !reader.IsDBNull(finrap_poz_id_getIndex) ? (long)reader[finrap_poz_id_getIndex] : (long)0;
                    poz._funkcja_id = funkcja_idIndex >= 0 && !reader.IsDBNull(funkcja_idIndex) ? (long)reader[funkcja_idIndex] : (long)0;
                    poz._strona = stronaIndex >= 0 && !reader.IsDBNull(stronaIndex) ? (bool)reader[stronaIndex] : false;
                    poz._konto = kontoIndex >= 0 && !reader.IsDBNull(kontoIndex) ? (string)reader[kontoIndex] : "";
                    poz._wartosc = wartoscIndex >= 0 && !reader.IsDBNull(wartoscIndex) ? (decimal)reader[wartoscIndex] : (decimal)0;
                    poz._operator = operatorIndex >= 0 && !reader.IsDBNull(operatorIndex) ? (short)reader[operatorIndex] : (short)0;
                    poz._stala = stalaIndex >= 0 && !reader.IsDBNull(stalaIndex) ? (decimal)reader[stalaIndex] : (decimal)0;
                    // Only Zaokr keeps NULL as null; a missing zaokr column gives 0 instead, so a
                    // result without that column streams back 0 rather than NULL.
                    poz._zaokr = zaokrIndex >= 0 ? (reader.IsDBNull(zaokrIndex) ? (short?)null : (short?)reader[zaokrIndex]) : new short?((short)0);

                    res.Add(poz);
                }

                return res;
            }

            #endregion
            /// <summary>
            /// Does nothing when no handler is attached.
            /// </summary>
            private void OnPropertyChanged(PropertyChangedEventArgs e)
            {
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, e);
            }

            /// <summary>
            /// Private, unlike the other types' fields, so only members of Poz such as Parse can
            /// write them without raising PropertyChanged; _konto starts as "", so an unset Konto
            /// sends an empty string.
            /// </summary>
            private long _finrap_def_id;
            private long _finrap_poz_id;
            private bool _czy_minus;
            private long _finrap_poz_id_get;
            private long _funkcja_id;
            private bool _strona;
            private string _konto = "";
            private decimal _wartosc;
            private short _operator;
            private decimal _stala;
            private short? _zaokr;
        }

    }
}
