/*
 * Keeps a bindable, ordered list of Poz rows, builds those rows from ADO.NET data, streams them
 * back out as SqlDataRecord rows, and compares lists and rows field by field. Rows come in through
 * the two static Parse methods. The IDataReader overload maps columns by name to fields, and the
 * DataTable overload runs it first and then overwrites fields from the table's rows. The list has
 * two typed enumerations: a plain foreach yields Poz objects, while the IEnumerable<SqlDataRecord>
 * view yields one reused record per row with a fixed 18-column schema. Property setters on Poz
 * raise PropertyChanged, but parsing, copying and cloning write the backing fields directly, so
 * they raise no events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using SytaVo;
using Microsoft.SqlServer.Server;

namespace SytaVo.SQL.Typy
{
    /// <summary>
    /// Change notification for binding comes from BindingList. The record view and the Poz view are
    /// separate explicit interface implementations, so which one runs depends on the static type
    /// the caller enumerates through; a foreach on the class itself binds to the public Poz
    /// enumerator.
    /// </summary>
    internal class DDokZlcPoz : BindingList<DDokZlcPoz.Poz>, IEnumerable<SqlDataRecord>, IEnumerable, IEnumerable<DDokZlcPoz.Poz>, IComparable
    {
        /// <summary>
        /// This method is private, so it only serves code inside this class. Outside callers of Add
        /// reach the public base method, which takes no lock.
        /// </summary>
        private void Add(Poz item)
        {
            // The lock is on the list instance itself, so it only excludes other code that locks
            // the same object.
            lock (this)
            {
                base.Add(item);
            }
        }

        /// <summary>
        /// Builds the metadata once per enumeration, then fills the same SqlDataRecord instance for
        /// every item. Each yielded record is overwritten on the next MoveNext, so a consumer must
        /// read or copy its values before advancing. An empty list yields no records.
        /// IEnumerable&lt;SqlDataRecord&gt; is a shape SqlClient accepts as a table-valued
        /// parameter value.
        /// </summary>
        IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator()
        {
            // Column order here is the contract, because the SetValue calls below write by
            // position. Adding, removing or reordering a column needs the same change in both
            // places. Symbol and Jm of Poz have no column and are not sent; ilosc is declared as
            // decimal with precision 10 and scale 3.
            SqlDataRecord ret = new SqlDataRecord(new SqlMetaData[]{
            new SqlMetaData("dokzlc_poz_id", SqlDbType.BigInt),
            new SqlMetaData("dokzlc_id", SqlDbType.BigInt),
            new SqlMetaData("dokzao_poz_id", SqlDbType.BigInt),
            new SqlMetaData("dokzao_id", SqlDbType.BigInt),
            new SqlMetaData("zaowyc_poz_id", SqlDbType.BigInt),
            new SqlMetaData("zaowyc_id", SqlDbType.BigInt),
            new SqlMetaData("dokzad_poz_id", SqlDbType.BigInt),
            new SqlMetaData("dokzad_id", SqlDbType.BigInt),
            new SqlMetaData("nrpoz", SqlDbType.SmallInt),
            new SqlMetaData("czy_inne", SqlDbType.Bit),
            new SqlMetaData("towar_id", SqlDbType.BigInt),
            new SqlMetaData("towar", SqlDbType.VarChar, 100),
            new SqlMetaData("opis", SqlDbType.VarChar, 250),
            new SqlMetaData("ilosc", SqlDbType.Decimal, 10, 3),
            new SqlMetaData("jm_id", SqlDbType.BigInt),
            new SqlMetaData("data_dos", SqlDbType.Date),
            new SqlMetaData("dane_id", SqlDbType.BigInt),
            new SqlMetaData("dane_opis", SqlDbType.VarChar, 250)
            });
            int position = 0;
            foreach (Poz item in this)
            {
                // The position is reset for every item, so each row starts at ordinal 0. With 18
                // columns, the last write goes to ordinal 17.
                position = 0;
                ret.SetValue(position++, item.Dokzlc_poz_id);
                ret.SetValue(position++, item.Dokzlc_id);
                ret.SetValue(position++, item.Dokzao_poz_id);
                ret.SetValue(position++, item.Dokzao_id);
                ret.SetValue(position++, item.Zaowyc_poz_id);
                ret.SetValue(position++, item.Zaowyc_id);
                ret.SetValue(position++, item.Dokzad_poz_id);
                ret.SetValue(position++, item.Dokzad_id);
                ret.SetValue(position++, item.Nrpoz);
                ret.SetValue(position++, item.Czy_inne);
                ret.SetValue(position++, item.Towar_id);
                ret.SetValue(position++, item.Towar);
                ret.SetValue(position++, item.Opis);
                ret.SetValue(position++, item.Ilosc);
                ret.SetValue(position++, item.Jm_id);
                ret.SetValue(position++, item.Data_dos);
                ret.SetValue(position++, item.Dane_id);
                ret.SetValue(position++, item.Dane_opis);
                // Yields the shared record. The iterator resumes here only when the consumer asks
                // for the next row.
                yield return ret;
            }
        }

        /// <summary>
        /// Inside the class, the explicit implementations cannot be called by name.
        /// this.GetEnumerator() therefore binds to the public Collection&lt;Poz&gt; enumerator and
        /// does not recurse.
        /// </summary>
        IEnumerator<Poz> IEnumerable<Poz>.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Re-implemented so that non-generic enumeration yields Poz items rather than the
        /// SqlDataRecord view.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #region IComparable Members
        /// <summary>
        /// Returns 0 for the same instance, or for equal-length lists whose items all compare 0
        /// pairwise in index order; otherwise it returns the first non-zero item result. Any
        /// argument that is not a DDokZlcPoz, including null, returns -1.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is DDokZlcPoz)
            {
                DDokZlcPoz item = obj as DDokZlcPoz;
                if (item != this)
                {
                    // A length mismatch returns -1 from either side. For example, a 3-item list
                    // compared with a 2-item list gives -1, and the reverse call also gives -1.
                    if (item.Count != Count)
                    {
                        return -1;
                    }
                    else
                    {
                        // Index i is valid on both lists because the counts were found equal
                        // above.
                        for (int i = 0; i < item.Count; i++)
                        {
                            // The argument's item is the receiver, so the sign follows
                            // Poz.CompareTo with the argument on the left.
                            int result = item[i].CompareTo(this[i]);
                            if (result != 0)
                                return result;
                        }
                    }
                }
                return 0;
            }
            else
            {
                return -1;
            }
        }
        #endregion

        #region Poz
        /// <summary>
        /// One row of the list, holding ids, a position number, a flag, text fields, a quantity,
        /// unit data and an optional date. Every public setter writes its field and raises
        /// PropertyChanged under the property's own name. Ilosc is the only setter that checks for
        /// a change first.
        /// </summary>
        public class Poz : INotifyPropertyChanged, IComparable
        {
            protected long _dokzlc_poz_id;
            public long Dokzlc_poz_id { get { return _dokzlc_poz_id; } set { _dokzlc_poz_id = value; OnPropertyChanged("Dokzlc_poz_id"); } }
            protected long _dokzlc_id;
            public long Dokzlc_id { get { return _dokzlc_id; } set { _dokzlc_id = value; OnPropertyChanged("Dokzlc_id"); } }
            protected long _dokzao_poz_id;
            public long Dokzao_poz_id { get { return _dokzao_poz_id; } set { _dokzao_poz_id = value; OnPropertyChanged("Dokzao_poz_id"); } }
            protected long _dokzao_id;
            public long Dokzao_id { get { return _dokzao_id; } set { _dokzao_id = value; OnPropertyChanged("Dokzao_id"); } }
            protected long _zaowyc_poz_id;
            public long Zaowyc_poz_id { get { return _zaowyc_poz_id; } set { _zaowyc_poz_id = value; OnPropertyChanged("Zaowyc_poz_id"); } }
            protected long _zaowyc_id;
            public long Zaowyc_id { get { return _zaowyc_id; } set { _zaowyc_id = value; OnPropertyChanged("Zaowyc_id"); } }
            protected long _dokzad_poz_id;
            public long Dokzad_poz_id { get { return _dokzad_poz_id; } set { _dokzad_poz_id = value; OnPropertyChanged("Dokzad_poz_id"); } }
            protected long _dokzad_id;
            public long Dokzad_id { get { return _dokzad_id; } set { _dokzad_id = value; OnPropertyChanged("Dokzad_id"); } }
            protected short _nrpoz;
            public short Nrpoz { get { return _nrpoz; } set { _nrpoz = value; OnPropertyChanged("Nrpoz"); } }
            protected bool _czy_inne;
            public bool Czy_inne { get { return _czy_inne; } set { _czy_inne = value; OnPropertyChanged("Czy_inne"); } }
            protected long _towar_id;
            public long Towar_id { get { return _towar_id; } set { _towar_id = value; OnPropertyChanged("Towar_id"); } }
            /// <summary>
            /// String fields start as empty strings, so a fresh or parsed Poz has non-null text
            /// unless a setter assigns null. CompareTo below needs the argument's strings to be
            /// non-null.
            /// </summary>
            protected string _towar = "";
            public string Towar { get { return _towar; } set { _towar = value; OnPropertyChanged("Towar"); } }
            protected string _symbol = "";
            public string Symbol { get { return _symbol; } set { _symbol = value; OnPropertyChanged("Symbol"); } }
            protected string _opis = "";
            public string Opis { get { return _opis; } set { _opis = value; OnPropertyChanged("Opis"); } }
            protected decimal _ilosc;
            /// <summary>
            /// Assigning the same quantity again raises no event. The other setters notify on every
            /// assignment, including unchanged values.
            /// </summary>
            public decimal Ilosc { get { return _ilosc; } set { if (_ilosc != value) { _ilosc = value; OnPropertyChanged("Ilosc"); } } }
            public bool AutoCalculate { get; set; }
            protected long _jm_id;
            public long Jm_id { get { return _jm_id; } set { _jm_id = value; OnPropertyChanged("Jm_id"); } }
            protected string _jm = "";
            public string Jm { get { return _jm; } set { _jm = value; OnPropertyChanged("Jm"); } }
            /// <summary>
            /// Unlike the other value fields, this one is nullable. Both Parse methods store null
            /// when the column is absent or DB null.
            /// </summary>
            protected DateTime? _data_dos;
            public DateTime? Data_dos { get { return _data_dos; } set { _data_dos = value; OnPropertyChanged("Data_dos"); } }
            protected long _dane_id;
            public long Dane_id { get { return _dane_id; } set { _dane_id = value; OnPropertyChanged("Dane_id"); } }
            protected string _dane_opis = "";
            public string Dane_opis { get { return _dane_opis; } set { _dane_opis = value; OnPropertyChanged("Dane_opis"); } }

            /// <summary>
            /// Leaves numeric ids and the quantity at 0, the flag false, the date null and the
            /// strings empty.
            /// </summary>
            public Poz()
            {
            }
            /// <summary>
            /// Copies every backing field from poz without raising PropertyChanged, and poz must
            /// not be null. Handlers attached to poz are not carried over, and AutoCalculate keeps
            /// its default of false.
            /// </summary>
            public Poz(Poz poz)
            {
                _dokzlc_poz_id = poz.Dokzlc_poz_id;
                _dokzlc_id = poz.Dokzlc_id;
                _dokzao_poz_id = poz.Dokzao_poz_id;
                _dokzao_id = poz.Dokzao_id;
                _zaowyc_poz_id = poz.Zaowyc_poz_id;
                _zaowyc_id = poz.Zaowyc_id;
                _dokzad_poz_id = poz.Dokzad_poz_id;
                _dokzad_id = poz.Dokzad_id;
                _nrpoz = poz.Nrpoz;
                _czy_inne = poz.Czy_inne;
                _towar_id = poz.Towar_id;
                _towar = poz.Towar;
                _symbol = poz.Symbol;
                _opis = poz.Opis;
                _ilosc = poz.Ilosc;
                _jm_id = poz.Jm_id;
                _jm = poz.Jm;
                _data_dos = poz.Data_dos;
                _dane_id = poz.Dane_id;
                _dane_opis = poz.Dane_opis;
            }

            #region parsowanie danych
            /// <summary>
            /// Works in two passes over the same rows. First, the reader overload builds one Poz
            /// per row. Then the table's columns are looked up by name and every row is read again
            /// by ordinal, overwriting fields whose column is present and non-null. Finally, each
            /// row's unit id and unit symbol are replaced using Jm.Get.
            /// </summary>
            public static List<Poz> Parse(DataTable dt)
            {
                List<Poz> ret = new List<Poz>();
                // Each parsed item is copied into a new Poz. Below, ret[i] is paired with
                // dt.Rows[i], so this pass must produce exactly one entry per row, in row order.
                foreach (Poz item in Parse(dt.CreateDataReader()))
                {
                    ret.Add(new Poz(item));
                }
                #region stupid but usually faster
                // A value of -1 marks a column the table does not have; such fields keep the value
                // from the first pass.
                int dokzlc_poz_id_index = -1;
                int dokzlc_id_index = -1;
                int dokzao_poz_id_index = -1;
                int dokzao_id_index = -1;
                int zaowyc_poz_id_index = -1;
                int zaowyc_id_index = -1;
                int dokzad_poz_id_index = -1;
                int dokzad_id_index = -1;
                int nrpoz_index = -1;
                int czy_inne_index = -1;
                int towar_id_index = -1;
                int towar_index = -1;
                int symbol_index = -1;
                int opis_index = -1;
                int ilosc_index = -1;
                int jm_id_index = -1;
                int jm_index = -1;
                int data_dos_index = -1;
                int dane_id_index = -1;
                int dane_opis_index = -1;
                // Name matching uses == and is exact and case-sensitive. Columns with other names
                // are ignored.
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.ColumnName == "dokzlc_poz_id")
                        dokzlc_poz_id_index = dc.Ordinal;
                    else if (dc.ColumnName == "dokzlc_id")
                        dokzlc_id_index = dc.Ordinal;
                    else if (dc.ColumnName == "dokzao_poz_id")
                        dokzao_poz_id_index = dc.Ordinal;
                    else if (dc.ColumnName == "dokzao_id")
                        dokzao_id_index = dc.Ordinal;
                    else if (dc.ColumnName == "zaowyc_poz_id")
                        zaowyc_poz_id_index = dc.Ordinal;
                    else if (dc.ColumnName == "zaowyc_id")
                        zaowyc_id_index = dc.Ordinal;
                    else if (dc.ColumnName == "dokzad_poz_id")
                        dokzad_poz_id_index = dc.Ordinal;
                    else if (dc.ColumnName == "dokzad_id")
                        dokzad_id_index = dc.Ordinal;
                    else if (dc.ColumnName == "nrpoz")
                        nrpoz_index = dc.Ordinal;
                    else if (dc.ColumnName == "czy_inne")
                        czy_inne_index = dc.Ordinal;
                    else if (dc.ColumnName == "towar_id")
                        towar_id_index = dc.Ordinal;
                    else if (dc.ColumnName == "towar")
                        towar_index = dc.Ordinal;
                    else if (dc.ColumnName == "symbol")
                        symbol_index = dc.Ordinal;
                    else if (dc.ColumnName == "opis")
                        opis_index = dc.Ordinal;
                    else if (dc.ColumnName == "ilosc")
                        ilosc_index = dc.Ordinal;
                    else if (dc.ColumnName == "jm_id")
                        jm_id_index = dc.Ordinal;
                    else if (dc.ColumnName == "jm")
                        jm_index = dc.Ordinal;
                    else if (dc.ColumnName == "data_dos")
                        data_dos_index = dc.Ordinal;
                    else if (dc.ColumnName == "dane_id")
                        dane_id_index = dc.Ordinal;
                    else if (dc.ColumnName == "dane_opis")
                        dane_opis_index = dc.Ordinal;
                }

                // The casts unbox, so each column must hold exactly the CLR type named in the
                // cast: long, short, bool, string, decimal or DateTime. For example, an int column
                // mapped to a long field throws InvalidCastException. ItemArray builds a new array
                // on every access.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ret[i]._dokzlc_poz_id = dokzlc_poz_id_index < 0 || dt.Rows[i].IsNull(dokzlc_poz_id_index) ? ret[i]._dokzlc_poz_id : (long)dt.Rows[i].ItemArray[dokzlc_poz_id_index];
                    ret[i]._dokzlc_id = dokzlc_id_index < 0 || dt.Rows[i].IsNull(dokzlc_id_index) ? ret[i]._dokzlc_id : (long)dt.Rows[i].ItemArray[dokzlc_id_index];
                    ret[i]._dokzao_poz_id = dokzao_poz_id_index < 0 || dt.Rows[i].IsNull(dokzao_poz_id_index) ? ret[i]._dokzao_poz_id : (long)dt.Rows[i].ItemArray[dokzao_poz_id_index];
                    ret[i]._dokzao_id = dokzao_id_index < 0 || dt.Rows[i].IsNull(dokzao_id_index) ? ret[i]._dokzao_id : (long)dt.Rows[i].ItemArray[dokzao_id_index];
                    ret[i]._zaowyc_poz_id = zaowyc_poz_id_index < 0 || dt.Rows[i].IsNull(zaowyc_poz_id_index) ? ret[i]._zaowyc_poz_id : (long)dt.Rows[i].ItemArray[zaowyc_poz_id_index];
                    ret[i]._zaowyc_id = zaowyc_id_index < 0 || dt.Rows[i].IsNull(zaowyc_id_index) ? ret[i]._zaowyc_id : (long)dt.Rows[i].ItemArray[zaowyc_id_index];
                    ret[i]._dokzad_poz_id = dokzad_poz_id_index < 0 || dt.Rows[i].IsNull(dokzad_poz_id_index) ? ret[i]._dokzad_poz_id : (long)dt.Rows[i].ItemArray[dokzad_poz_id_index];
                    ret[i]._dokzad_id = dokzad_id_index < 0 || dt.Rows[i].IsNull(dokzad_id_index) ? ret[i]._dokzad_id : (long)dt.Rows[i].ItemArray[dokzad_id_index];
                    ret[i]._nrpoz = nrpoz_index < 0 || dt.Rows[i].IsNull(nrpoz_index) ? ret[i]._nrpoz : (short)dt.Rows[i].ItemArray[nrpoz_index];
                    ret[i]._czy_inne = czy_inne_index < 0 || dt.Rows[i].IsNull(czy_inne_index) ? ret[i]._czy_inne : (bool)dt.Rows[i].ItemArray[czy_inne_index];
                    // Unlike its neighbours, towar_id falls back to 0 rather than the first-pass
                    // value when the column is missing or null.
                    ret[i]._towar_id = towar_id_index < 0 || dt.Rows[i].IsNull(towar_id_index) ? 0 : (long)dt.Rows[i].ItemArray[towar_id_index];
                    ret[i]._towar = towar_index < 0 || dt.Rows[i].IsNull(towar_index) ? ret[i]._towar : (string)dt.Rows[i].ItemArray[towar_index];
                    ret[i]._symbol = symbol_index < 0 || dt.Rows[i].IsNull(symbol_index) ? ret[i]._symbol : (string)dt.Rows[i].ItemArray[symbol_index];
                    ret[i]._opis = opis_index < 0 || dt.Rows[i].IsNull(opis_index) ? ret[i]._opis : (string)dt.Rows[i].ItemArray[opis_index];
                    ret[i]._ilosc = ilosc_index < 0 || dt.Rows[i].IsNull(ilosc_index) ? ret[i]._ilosc : (decimal)dt.Rows[i].ItemArray[ilosc_index];
                    ret[i]._jm_id = jm_id_index < 0 || dt.Rows[i].IsNull(jm_id_index) ? ret[i]._jm_id : (long)dt.Rows[i].ItemArray[jm_id_index];
                    ret[i]._jm = jm_index < 0 || dt.Rows[i].IsNull(jm_index) ? ret[i]._jm : (string)dt.Rows[i].ItemArray[jm_index];
                    // Likewise, data_dos falls back to null rather than the earlier value.
                    ret[i]._data_dos = data_dos_index < 0 || dt.Rows[i].IsNull(data_dos_index) ? (DateTime?)null : (DateTime)dt.Rows[i].ItemArray[data_dos_index];
                    ret[i]._dane_id = dane_id_index < 0 || dt.Rows[i].IsNull(dane_id_index) ? ret[i]._dane_id : (long)dt.Rows[i].ItemArray[dane_id_index];
                    ret[i]._dane_opis = dane_opis_index < 0 || dt.Rows[i].IsNull(dane_opis_index) ? ret[i]._dane_opis : (string)dt.Rows[i].ItemArray[dane_opis_index];
                }
                #endregion stupid but usually faster
                // Runs after both passes, so the lookup sees the final unit id from the table. The
                // jm value read from the table is always overwritten here.
                foreach (Poz p in ret)
                {
                    // _jm_id is overwritten before the second call, so the symbol is fetched with
                    // the id returned here rather than the parsed one. If Jm.Get returned null,
                    // this would throw a NullReferenceException.
                    p._jm_id = SytaVo.SQL.Typy.Jm.Get(p._jm_id).Jm_id;
                    p._jm = SytaVo.SQL.Typy.Jm.Get(p._jm_id).Symbol;
                }

                return ret;
            }

            /// <summary>
            /// Maps columns by name once from the reader's schema, then reads rows until Read
            /// returns false, creating one Poz per row. A missing or DB null column gives 0, false
            /// or an empty string, or null for the date. The reader is advanced to the end but not
            /// closed, so the caller still owns it.
            /// </summary>
            public static List<Poz> Parse(IDataReader reader)
            {
                List<Poz> ret = new List<Poz>();

                int dokzlc_poz_id_index = -1;
                int dokzlc_id_index = -1;
                int dokzao_poz_id_index = -1;
                int dokzao_id_index = -1;
                int zaowyc_poz_id_index = -1;
                int zaowyc_id_index = -1;
                int dokzad_poz_id_index = -1;
                int dokzad_id_index = -1;
                int nrpoz_index = -1;
                int czy_inne_index = -1;
                int towar_id_index = -1;
                int towar_index = -1;
                int symbol_index = -1;
                int opis_index = -1;
                int ilosc_index = -1;
                int jm_id_index = -1;
                int jm_index = -1;
                int data_dos_index = -1;
                int dane_id_index = -1;
                int dane_opis_index = -1;

                // Each schema row describes one result column. The name is taken from the first
                // schema column and the ordinal from the second, which must be a boxed int.
                foreach (DataRow dr in reader.GetSchemaTable().Rows)
                {
                    // The switch matches names exactly and case-sensitively. A column named
                    // DOKZLC_ID, for example, stays unmapped, and its field gets the default.
                    switch (dr[0].ToString())
                    {
                        case "dokzlc_poz_id":
                            dokzlc_poz_id_index = (int)dr[1];
                            break;
                        case "dokzlc_id":
                            dokzlc_id_index = (int)dr[1];
                            break;
                        case "dokzao_poz_id":
                            dokzao_poz_id_index = (int)dr[1];
                            break;
                        case "dokzao_id":
                            dokzao_id_index = (int)dr[1];
                            break;
                        case "zaowyc_poz_id":
                            zaowyc_poz_id_index = (int)dr[1];
                            break;
                        case "zaowyc_id":
                            zaowyc_id_index = (int)dr[1];
                            break;
                        case "dokzad_poz_id":
                            dokzad_poz_id_index = (int)dr[1];
                            break;
                        case "dokzad_id":
                            dokzad_id_index = (int)dr[1];
                            break;
                        case "nrpoz":
                            nrpoz_index = (int)dr[1];
                            break;
                        case "czy_inne":
                            czy_inne_index = (int)dr[1];
                            break;
                        case "towar_id":
                            towar_id_index = (int)dr[1];
                            break;
                        case "towar":
                            towar_index = (int)dr[1];
                            break;
                        case "symbol":
                            symbol_index = (int)dr[1];
                            break;
                        case "opis":
                            opis_index = (int)dr[1];
                            break;
                        case "ilosc":
                            ilosc_index = (int)dr[1];
                            break;
                        case "jm_id":
                            jm_id_index = (int)dr[1];
                            break;
                        case "jm":
                            jm_index = (int)dr[1];
                            break;
                        case "data_dos":
                            data_dos_index = (int)dr[1];
                            break;
                        case "dane_id":
                            dane_id_index = (int)dr[1];
                            break;
                        case "dane_opis":
                            dane_opis_index = (int)dr[1];
                            break;
                    }
                }

                while (reader.Read())
                {
                    Poz poz = new Poz();
                    // The same unboxing rule applies as in the DataTable pass: the provider must
                    // return the exact type of each cast, such as a bigint column for the long
                    // fields.
                    poz._dokzlc_poz_id = dokzlc_poz_id_index < 0 || reader.IsDBNull(dokzlc_poz_id_index) ? 0 : (long)reader[dokzlc_poz_id_index];
                    poz._dokzlc_id = dokzlc_id_index < 0 || reader.IsDBNull(dokzlc_id_index) ? 0 : (long)reader[dokzlc_id_index];
                    poz._dokzao_poz_id = dokzao_poz_id_index < 0 || reader.IsDBNull(dokzao_poz_id_index) ? 0 : (long)reader[dokzao_poz_id_index];
                    poz._dokzao_id = dokzao_id_index < 0 || reader.IsDBNull(dokzao_id_index) ? 0 : (long)reader[dokzao_id_index];
                    poz._zaowyc_poz_id = zaowyc_poz_id_index < 0 || reader.IsDBNull(zaowyc_poz_id_index) ? 0 : (long)reader[zaowyc_poz_id_index];
                    poz._zaowyc_id = zaowyc_id_index < 0 || reader.IsDBNull(zaowyc_id_index) ? 0 : (long)reader[zaowyc_id_index];
                    poz._dokzad_poz_id = dokzad_poz_id_index < 0 || reader.IsDBNull(dokzad_poz_id_index) ? 0 : (long)reader[dokzad_poz_id_index];
                    poz._dokzad_id = dokzad_id_index < 0 || reader.IsDBNull(dokzad_id_index) ? 0 : (long)reader[dokzad_id_index];
                    // The (short)0 cast gives both branches of the conditional the type short.
                    poz._nrpoz = nrpoz_index < 0 || reader.IsDBNull(nrpoz_index) ? (short)0 : (short)reader[nrpoz_index];
                    poz._czy_inne = czy_inne_index < 0 || reader.IsDBNull(czy_inne_index) ? false : (bool)reader[czy_inne_index];
                    poz._towar_id = towar_id_index < 0 || reader.IsDBNull(towar_id_index) ? 0 : (long)reader[towar_id_index];
                    poz._towar = towar_index < 0 || reader.IsDBNull(towar_index) ? "" : (string)reader[towar_index];
                    poz._symbol = symbol_index < 0 || reader.IsDBNull(symbol_index) ? "" : (string)reader[symbol_index];
                    poz._opis = opis_index < 0 || reader.IsDBNull(opis_index) ? "" : (string)reader[opis_index];
                    poz._ilosc = ilosc_index < 0 || reader.IsDBNull(ilosc_index) ? 0 : (decimal)reader[ilosc_index];
                    poz._jm_id = jm_id_index < 0 || reader.IsDBNull(jm_id_index) ? 0 : (long)reader[jm_id_index];
                    poz._jm = jm_index < 0 || reader.IsDBNull(jm_index) ? "" : (string)reader[jm_index];
                    // Casting null to DateTime? gives the conditional a nullable type. A missing
                    // or null date therefore stays null instead of becoming DateTime.MinValue.
                    poz._data_dos = data_dos_index < 0 || reader.IsDBNull(data_dos_index) ? (DateTime?)null : (DateTime)reader[data_dos_index];
                    poz._dane_id = dane_id_index < 0 || reader.IsDBNull(dane_id_index) ? 0 : (long)reader[dane_id_index];
                    poz._dane_opis = dane_opis_index < 0 || reader.IsDBNull(dane_opis_index) ? "" : (string)reader[dane_opis_index];
                    ret.Add(poz);
                }
                return ret;
            }
            #endregion parsowanie danych

            /// <summary>
            /// Returns a field-for-field copy made by the copy constructor. The initializer sets
            /// the same fields again to this instance's values, so the result matches the copy
            /// constructor's output and, like it, has no PropertyChanged handlers.
            /// </summary>
            public Poz Clone()
            {
                return new Poz(this)
                {
                    _dokzlc_poz_id = this._dokzlc_poz_id,
                    _dokzlc_id = this._dokzlc_id,
                    _dokzao_poz_id = this._dokzao_poz_id,
                    _dokzao_id = this._dokzao_id,
                    _zaowyc_poz_id = this._zaowyc_poz_id,
                    _zaowyc_id = this._zaowyc_id,
                    _dokzad_poz_id = this._dokzad_poz_id,
                    _dokzad_id = this._dokzad_id,
                    _nrpoz = this._nrpoz,
                    _czy_inne = this._czy_inne,
                    _towar_id = this._towar_id,
                    _towar = this._towar,
                    _symbol = this._symbol,
                    _opis = this._opis,
                    _ilosc = this._ilosc,
                    _jm_id = this._jm_id,
                    _jm = this._jm,
                    _data_dos = this._data_dos,
                    _dane_id = this._dane_id,
                    _dane_opis = this._dane_opis
                };
            }

            #region INotifyPropertyChanged Members
            /// <summary>
            /// Raises one PropertyChanged event per name, in the order given, with this instance as
            /// sender. When no handler is attached, nothing happens.
            /// </summary>
            protected virtual void OnPropertyChanged(params string[] propertyNames)
            {
                if (PropertyChanged != null)
                {
                    foreach (string name in propertyNames)
                        PropertyChanged(this, new PropertyChangedEventArgs(name));
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;
            #endregion

            #region IComparable Members

            /// <summary>
            /// Compares field by field and stops at the first difference, in this order: nrpoz, the
            /// eight ids, czy_inne, towar_id, towar, symbol, opis, ilosc, jm_id, jm, data_dos,
            /// dane_id, dane_opis. Each step calls CompareTo on the argument's field with this
            /// instance's field, so the sign reflects the argument against this. For example, with
            /// this._nrpoz at 2 and the argument's at 5, the result is 5.CompareTo(2), a positive
            /// value. A non-Poz argument, including null, returns -1.
            /// </summary>
            public int CompareTo(object obj)
            {
                if (obj is DDokZlcPoz.Poz)
                {
                    DDokZlcPoz.Poz item = obj as DDokZlcPoz.Poz;
                    // Reference equality returns 0 before any field is read.
                    if (item == this)
                        return 0;
                    int result = -1;
                    result = item._nrpoz.CompareTo(this._nrpoz);
                    if (result != 0)
                        return result;
                    result = -1;
                    result = item._dokzlc_poz_id.CompareTo(this._dokzlc_poz_id);
                    if (result != 0)
                        return result;
                    result = -1;
                    result = item._dokzlc_id.CompareTo(this._dokzlc_id);
                    if (result != 0)
                        return result;
                    result = -1;
                    result = item._dokzao_poz_id.CompareTo(this._dokzao_poz_id);
                    if (result != 0)
                        return result;
                    result = -1;
                    result = item._dokzao_id.CompareTo(this._dokzao_id);
                    if (result != 0)
                        return result;
                    result = -1;
                    result = item._zaowyc_poz_id.CompareTo(this._zaowyc_poz_id);
                    if (result != 0)
                        return result;
                    result = -1;
                    result = item._zaowyc_id.CompareTo(this._zaowyc_id);
                    if (result != 0)
                        return result;
                    result = -1;
                    result = item._dokzad_poz_id.CompareTo(this._dokzad_poz_id);
                    if (result != 0)
                        return result;
                    result = -1;
                    result = item._dokzad_id.CompareTo(this._dokzad_id);
                    if (result != 0)
                        return result;
                    result = -1;
                    result = item._czy_inne.CompareTo(this._czy_inne);
                    if (result != 0)
                        return result;
                    result = -1;
                    result = item._towar_id.CompareTo(this._towar_id);
                    if (result != 0)
                        return result;
                    result = -1;
                    // String comparison here is culture-sensitive. The argument's string must be
                    // non-null or a NullReferenceException is thrown; a null on this side only
                    // makes the argument compare greater.
                    result = item._towar.CompareTo(this._towar);
                    if (result != 0)
                        return result;
                    result = -1;
                    result = item._symbol.CompareTo(this._symbol);
                    if (result != 0)
                        return result;
                    result = -1;
                    result = item._opis.CompareTo(this._opis);
                    if (result != 0)
                        return result;
                    result = -1;
                    result = item._ilosc.CompareTo(this._ilosc);
                    if (result != 0)
                        return result;
                    result = -1;
                    result = item._jm_id.CompareTo(this._jm_id);
                    if (result != 0)
                        return result;
                    result = -1;
                    result = item._jm.CompareTo(this._jm);
                    if (result != 0)
                        return result;
                    // The date has no ordering. Any difference, whether one side is null or both
                    // values differ, returns 1 from either side. Equal dates or two nulls fall
                    // through to the remaining fields.
                    DateTime? prawda = item._data_dos;
                    DateTime? klamstwo = this._data_dos;
                    if ((prawda.HasValue && (!klamstwo.HasValue || prawda.Value != klamstwo.Value)) ||
                        (!prawda.HasValue && klamstwo.HasValue))
                        return 1;
                    result = -1;
                    result = item._dane_id.CompareTo(this._dane_id);
                    if (result != 0)
                        return result;
                    result = -1;
                    result = item._dane_opis.CompareTo(this._dane_opis);
                    if (result != 0)
                        return result;
                    return 0;
                }
                else
                {
                    return -1;
                }
            }

            #endregion
        }
        #endregion Poz
    }
}
