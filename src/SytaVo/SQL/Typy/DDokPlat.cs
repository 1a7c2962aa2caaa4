/*
 * Holds a bindable list of payment rows (Poz) and can stream them to SQL Server as SqlDataRecord
 * rows, which is the shape ADO.NET accepts for a table-valued parameter. Poz.Parse fills rows from
 * an IDataReader, finding each column's ordinal by name from the schema table, so any column the
 * query does not return is left at its default. Property setters raise PropertyChanged, but Parse
 * writes the backing fields directly, so no events fire while loading. Only seven values per row
 * are sent to the server; Platnosc, Dok_kas, Kasa_id and Kasa are read but never written to a
 * record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.SqlServer.Server;
using System.Data;

namespace SytaVo.SQL.Typy
{
    /// <summary>
    /// BindingList supplies add/remove/item-change notifications for data binding, and the explicit
    /// IEnumerable&lt;SqlDataRecord&gt; implementation lets the same list be handed to ADO.NET as
    /// record rows without exposing a second public enumerator.
    /// </summary>
    class DDokPlat: BindingList<DDokPlat.Poz>, IEnumerable<SqlDataRecord>
    {

        IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator()
        {

            // A single record is created and reused for every row, so a consumer must read each
            // yielded record before advancing. The column order and types here must match the
            // server-side table type exactly. These names (dokplat_id, doknag_id, dokkas_id)
            // differ from the column names Parse looks for (dok_plat_id and so on).
            SqlDataRecord ret = new SqlDataRecord(new SqlMetaData("dokplat_id", SqlDbType.BigInt),
      new SqlMetaData("doknag_id", SqlDbType.BigInt),
      new SqlMetaData("platnosc_typ_id", SqlDbType.BigInt),
      new SqlMetaData("kwota", SqlDbType.Money),
      new SqlMetaData("data", SqlDbType.Date),
      new SqlMetaData("opis", SqlDbType.VarChar, 100),
      new SqlMetaData("dokkas_id", SqlDbType.BigInt));

            int c = 0;
           
            foreach (var el in this)
            {
                // Reset per row so the ordinals used below always run 0 to 6, matching the seven
                // metadata entries above.
                c = 0;
                ret.SetValue(c++, el.Dok_plat_id);
                ret.SetValue(c++, el.Dok_nag_id);
                ret.SetValue(c++, el.Platnosc_typ_id);
                ret.SetValue(c++, el.Kwota);
                ret.SetValue(c++, el.Data);
                // A null description is sent as an empty string rather than a database NULL.
                ret.SetValue(c++, (el.Opis == null) ? "" : el.Opis);
                 ret.SetValue(c++, el.Dok_kas_id);
                // Yields the same instance each time with its values overwritten, not a fresh
                // record per row.
                yield return ret; 
            }
        }



        /// <summary>
        /// One payment row; the description-type string fields default to empty so bound controls
        /// show blanks rather than nulls.
        /// </summary>
        public class Poz : INotifyPropertyChanged
        {
            public long Dok_plat_id
            {
                get { return _dok_plat_id; }
                // Each setter raises PropertyChanged even when the new value equals the old one.
                set { _dok_plat_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Dok_plat_id")); }
            }
            protected long _dok_plat_id;

            public long Dok_nag_id
            {
                get { return _dok_nag_id; }
                set { _dok_nag_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Dok_nag_id")); }
            }
            protected long _dok_nag_id;

            public long Platnosc_typ_id
            {
                get { return _platnosc_typ_id; }
                set { _platnosc_typ_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Platnosc_typ_id")); }
            }
            protected long _platnosc_typ_id;

           
            public string Platnosc
            {
                get { return _platnosc; }
                set { _platnosc = value; OnPropertyChanged(new PropertyChangedEventArgs("Platnosc")); }
            }

            protected string _platnosc = "";

            public decimal Kwota
            {
                get { return _kwota; }
                set { _kwota = value; OnPropertyChanged(new PropertyChangedEventArgs("Kwota")); }
            }

            protected decimal _kwota;

           

            public DateTime Data
            {
                get { return _data; }
                set { _data = value; OnPropertyChanged(new PropertyChangedEventArgs("Data")); }
            }
            protected DateTime _data;


            public string Opis
            {
                get { return _opis; }
                set { _opis = value; OnPropertyChanged(new PropertyChangedEventArgs("Opis")); }
            }
            protected string _opis = "";


            public long Dok_kas_id
            {
                get { return _dok_kas_id; }
                set { _dok_kas_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Dok_kas_id")); }
            }
            protected long _dok_kas_id;


            public string Dok_kas
            {
                get { return _dok_kas; }
                set { _dok_kas = value; OnPropertyChanged(new PropertyChangedEventArgs("Dok_kas")); }
            }
            protected string _dok_kas = "";


            public long Kasa_id
            {
                get { return _kasa_id; }
                set { _kasa_id = value; OnPropertyChanged(new PropertyChangedEventArgs("Kasa_id")); }
            }
            protected long _kasa_id;


            public string Kasa
            {
                get { return _kasa; }
                set { _kasa = value; OnPropertyChanged(new PropertyChangedEventArgs("Kasa")); }
            }
            /// <summary>
            /// Unlike the other string fields this one has no initializer, so a Poz built directly
            /// starts with null here; Parse sets it to an empty string when the column is missing
            /// or NULL.
            /// </summary>
            protected string _kasa;



            /// <summary>
            /// Consumes the reader to its end but does not close it; the caller keeps ownership. An
            /// empty result set returns an empty list, never null.
            /// </summary>
            public static List<DDokPlat.Poz> Parse(IDataReader reader)
            {
                List<Poz> ret = new List<Poz>();

                // An ordinal of -1 means the query did not return that column, and every read
                // below then falls back to a default.
                int pos_Dok_plat_id = -1;
                int pos_Dok_nag_id = -1;
                int pos_Platnosc_typ_id = -1;
                int pos_Platnosc = -1;
                int pos_Kwota = -1;
                int pos_Data = -1;
                int pos_Opis = -1;
                int pos_Dok_kas_id = -1;
                int pos_Dok_kas = -1;
                int pos_Kasa_id = -1;
                int pos_Kasa = -1;

                // In the standard schema table, column 0 is ColumnName and column 1 is
                // ColumnOrdinal. Matching is exact and case-sensitive, so a column aliased as
                // "Kwota" would not be found and would read as 0.
                foreach (System.Data.DataRow row in reader.GetSchemaTable().Rows)
                {
                    string col = row[0].ToString();
                    switch (col)
                    {
                        case "dok_plat_id":
                            // ColumnOrdinal is stored as a boxed int, so this unboxing cast
                            // matches it.
                            pos_Dok_plat_id = (int) row[1];
                            break;
                        case "dok_nag_id":
                            pos_Dok_nag_id = (int)row[1];
                            break;
                        case "platnosc_typ_id":
                            pos_Platnosc_typ_id = (int)row[1];
                            break;
                        case "platnosc":
                            pos_Platnosc = (int)row[1];
                            break;
                        case "kwota":
                            pos_Kwota = (int)row[1];
                            break;
                        case "data":
                            pos_Data = (int)row[1];
                            break;
                        case "opis":
                            pos_Opis = (int)row[1];
                            break;
                        case "dok_kas_id":
                            pos_Dok_kas_id = (int)row[1];
                            break;
                        case "dok_kas":
                            pos_Dok_kas = (int)row[1];
                            break;
                        case "kasa_id":
                            pos_Kasa_id = (int)row[1];
                            break;
                        case "kasa":
                            pos_Kasa = (int)row[1];
                            break;
                    }
                }

                while (reader.Read())
                {
                    Poz el = new Poz();
                    // These casts unbox, so the database types must match exactly: bigint for ids,
                    // money or decimal for kwota, date types for data, character types for text.
                    // For example an int id column would throw InvalidCastException here rather
                    // than be widened to long.
                    el._dok_plat_id = (pos_Dok_plat_id < 0 || reader.IsDBNull(pos_Dok_plat_id)) ? 0 : (long)reader[pos_Dok_plat_id];
                    el._dok_nag_id = (pos_Dok_nag_id < 0 || reader.IsDBNull(pos_Dok_nag_id)) ? 0 : (long)reader[pos_Dok_nag_id];
                    el._platnosc_typ_id = (pos_Platnosc_typ_id < 0 || reader.IsDBNull(pos_Platnosc_typ_id)) ? 0 : (long)reader[pos_Platnosc_typ_id];
                    el._platnosc = (pos_Platnosc < 0 || reader.IsDBNull(pos_Platnosc)) ? "" : (string)reader[pos_Platnosc];
                    el._kwota = (pos_Kwota < 0 || reader.IsDBNull(pos_Kwota)) ? 0 : (decimal)reader[pos_Kwota];
                    // A missing or NULL date becomes DateTime.MinValue, which still fits the SQL
                    // Date range when the row is sent back.
                    el._data = (pos_Data < 0 || reader.IsDBNull(pos_Data)) ? DateTime.MinValue : (DateTime)reader[pos_Data];
                    el._opis = (pos_Opis < 0 || reader.IsDBNull(pos_Opis)) ? "" : (string)reader[pos_Opis];
                    el._dok_kas_id = (pos_Dok_kas_id < 0 || reader.IsDBNull(pos_Dok_kas_id)) ? 0 : (long)reader[pos_Dok_kas_id];
                    el._dok_kas = (pos_Dok_kas < 0 || reader.IsDBNull(pos_Dok_kas)) ? "" : (string)reader[pos_Dok_kas];
                    el._kasa_id = (pos_Kasa_id < 0 || reader.IsDBNull(pos_Kasa_id)) ? 0 : (long)reader[pos_Kasa_id];
                    el._kasa = (pos_Kasa < 0 || reader.IsDBNull(pos_Kasa)) ? "" : (string)reader[pos_Kasa];
                    
                   ret.Add(el);
                }

                return ret;
            }

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Raises the event only when at least one handler is attached.
            /// </summary>
            protected void OnPropertyChanged(PropertyChangedEventArgs e)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, e);
                }
            }
        }
    }
}
