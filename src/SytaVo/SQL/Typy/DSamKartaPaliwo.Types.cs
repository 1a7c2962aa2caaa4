/*
 * Moves rows of fifteen named columns between ADO.NET and SQL Server in both directions. Poz holds
 * one row in private fields behind plain properties. DSamKartaPaliwo is a list of Poz that can
 * also be enumerated as SqlDataRecord objects, so the list itself can be passed as the value of a
 * table-valued parameter. Going the other way, Poz.Parse reads a data reader to its end, finds
 * each known column by name through the schema table, and builds one Poz per result row, using
 * type defaults for missing columns and nulls. The fifteen columns keep the same order in the
 * metadata, the SetValue calls, the fields and the full constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.SqlServer.Server;

namespace SytaVo.SQL.Typy
{
    /// <summary>
    /// Inherits List&lt;Poz&gt; so it can be filled like a list, and implements
    /// IEnumerable&lt;SqlDataRecord&gt; explicitly. Only code that sees the object as
    /// IEnumerable&lt;SqlDataRecord&gt;, such as a structured SqlParameter value, gets records; an
    /// ordinary foreach over the list still yields Poz items.
    /// </summary>
    [Serializable()]
    class DSamKartaPaliwo : List<DSamKartaPaliwo.Poz>, IEnumerable<SqlDataRecord>
    {
        #region -= Enumerator =-
        /// <summary>
        /// One SqlDataRecord is built once and refilled for each item, so every yield hands out the
        /// same object with new values. A consumer that keeps references instead of reading each
        /// record before moving on sees only the last row's values. An empty list yields no records
        /// at all. Values are placed by position, so the metadata names, types, lengths and order
        /// must match the table type on the server.
        /// </summary>
        IEnumerator<SqlDataRecord> System.Collections.Generic.IEnumerable<SqlDataRecord>.GetEnumerator()
        {
            //  wykonaj inicjlizację obiektu SqlDataRecord zgodnie z definicją typu tablicowego parametru
            SqlDataRecord rekord = new SqlDataRecord(
                    new SqlMetaData("karta_paliwo_id", SqlDbType.BigInt),
                    new SqlMetaData("karta_id", SqlDbType.BigInt),
                    new SqlMetaData("karta", SqlDbType.VarChar, 30),
                    new SqlMetaData("pojazd_id", SqlDbType.BigInt),
                    new SqlMetaData("pojazd", SqlDbType.VarChar, 30),
                    new SqlMetaData("dokument", SqlDbType.VarChar, 30),
                    new SqlMetaData("data", SqlDbType.Date),
                    new SqlMetaData("stacja", SqlDbType.VarChar, 30),
                    new SqlMetaData("miejsce", SqlDbType.VarChar, 60),
                    new SqlMetaData("produkt", SqlDbType.VarChar, 60),
                    new SqlMetaData("paliwo", SqlDbType.VarChar, 20),
                    new SqlMetaData("ilosc", SqlDbType.Decimal, 10, 3),
                    new SqlMetaData("wartosc", SqlDbType.Money),
                    new SqlMetaData("czy_blad", SqlDbType.Bit),
                    new SqlMetaData("info", SqlDbType.VarChar, 200));
            // na podstawie składowych list wypełnij tablicę wartościami
            foreach (var item in this)
            {
                // Indexes 0 to 14 follow the metadata order above. Adding or moving a column means
                // changing the metadata, these calls, the fields, the constructor and Parse
                // together.
                rekord.SetValue(0, item.Karta_paliwo_id);
                rekord.SetValue(1, item.Karta_id);
                rekord.SetValue(2, item.Karta);
                rekord.SetValue(3, item.Pojazd_id);
                rekord.SetValue(4, item.Pojazd);
                rekord.SetValue(5, item.Dokument);
                // The column is SqlDbType.Date, so only the date part is sent. DateTime.MinValue,
                // which Parse uses for a missing date, still lies within the Date range.
                rekord.SetValue(6, item.Data);
                rekord.SetValue(7, item.Stacja);
                rekord.SetValue(8, item.Miejsce);
                rekord.SetValue(9, item.Produkt);
                rekord.SetValue(10, item.Paliwo);
                // Ilosc is declared with precision 10 and scale 3, so it holds at most seven
                // digits before the point and three after, for example 1234567.891. Wartosc goes
                // out as money.
                rekord.SetValue(11, item.Ilosc);
                rekord.SetValue(12, item.Wartosc);
                rekord.SetValue(13, item.Czy_blad);
                rekord.SetValue(14, item.Info);
                // wyślij pozycję tablicy
                yield return rekord;
            }
        }
        #endregion
        #region -= Towarzysze =-
        /// <summary>
        /// Plain carrier for one row, marked Serializable like the outer list that holds it.
        /// </summary>
        [Serializable()]
        public class Poz
        {
            #region -= Pola =-
            /// <summary>
            /// Backing fields for the properties below; Parse writes them directly and bypasses the
            /// setters.
            /// </summary>
            private System.Int64 _karta_paliwo_id;
            private System.Int64 _karta_id;
            private System.String _karta;
            private System.Int64 _pojazd_id;
            private System.String _pojazd;
            private System.String _dokument;
            private System.DateTime _data;
            private System.String _stacja;
            private System.String _miejsce;
            private System.String _produkt;
            private System.String _paliwo;
            private System.Decimal _ilosc;
            private System.Decimal _wartosc;
            private System.Boolean _czy_blad;
            private System.String _info;
            #endregion
            #region -= Pola publiczne =-
            public System.Int64 Karta_paliwo_id
            {
                get { return _karta_paliwo_id; }
                set { _karta_paliwo_id = value; }
            }
            public System.Int64 Karta_id
            {
                get { return _karta_id; }
                set { _karta_id = value; }
            }
            public System.String Karta
            {
                get { return _karta; }
                set { _karta = value; }
            }
            public System.Int64 Pojazd_id
            {
                get { return _pojazd_id; }
                set { _pojazd_id = value; }
            }
            public System.String Pojazd
            {
                get { return _pojazd; }
                set { _pojazd = value; }
            }
            public System.String Dokument
            {
                get { return _dokument; }
                set { _dokument = value; }
            }
            public System.DateTime Data
            {
                get { return _data; }
                set { _data = value; }
            }
            public System.String Stacja
            {
                get { return _stacja; }
                set { _stacja = value; }
            }
            public System.String Miejsce
            {
                get { return _miejsce; }
                set { _miejsce = value; }
            }
            public System.String Produkt
            {
                get { return _produkt; }
                set { _produkt = value; }
            }
            public System.String Paliwo
            {
                get { return _paliwo; }
                set { _paliwo = value; }
            }
            public System.Decimal Ilosc
            {
                get { return _ilosc; }
                set { _ilosc = value; }
            }
            public System.Decimal Wartosc
            {
                get { return _wartosc; }
                set { _wartosc = value; }
            }
            public System.Boolean Czy_blad
            {
                get { return _czy_blad; }
                set { _czy_blad = value; }
            }
            public System.String Info
            {
                get { return _info; }
                set { _info = value; }
            }
            #endregion
            #region -= Konstruktory =-
            /// <summary>
            /// Leaves every field at its CLR default: 0, null strings, DateTime.MinValue and false.
            /// Parse differs here, since it puts an empty string in missing string columns.
            /// </summary>
            public Poz()
            {
            }
            /// <summary>
            /// Copies the arguments into the fields in the same order as the record columns, with
            /// no checks. Null strings are stored as given.
            /// </summary>
            public Poz(System.Int64 karta_paliwo_id, System.Int64 karta_id, System.String karta, System.Int64 pojazd_id, System.String pojazd, System.String dokument, System.DateTime data, System.String stacja, System.String miejsce, System.String produkt, System.String paliwo, System.Decimal ilosc, System.Decimal wartosc, System.Boolean czy_blad, System.String info)
            {
                _karta_paliwo_id = karta_paliwo_id;
                _karta_id = karta_id;
                _karta = karta;
                _pojazd_id = pojazd_id;
                _pojazd = pojazd;
                _dokument = dokument;
                _data = data;
                _stacja = stacja;
                _miejsce = miejsce;
                _produkt = produkt;
                _paliwo = paliwo;
                _ilosc = ilosc;
                _wartosc = wartosc;
                _czy_blad = czy_blad;
                _info = info;
            }
            /// <summary>
            /// Works in two passes. First it maps each known column name to its ordinal from the
            /// reader's schema table, then it reads every remaining row and copies the values. The
            /// reader is left positioned after its last row and is not closed here.
            /// </summary>
            public static List<Poz> Parse(IDataReader reader)
            {
                const System.String KARTA_PALIWO_ID = "karta_paliwo_id";
                const System.String KARTA_ID = "karta_id";
                const System.String KARTA = "karta";
                const System.String POJAZD_ID = "pojazd_id";
                const System.String POJAZD = "pojazd";
                const System.String DOKUMENT = "dokument";
                const System.String DATA = "data";
                const System.String STACJA = "stacja";
                const System.String MIEJSCE = "miejsce";
                const System.String PRODUKT = "produkt";
                const System.String PALIWO = "paliwo";
                const System.String ILOSC = "ilosc";
                const System.String WARTOSC = "wartosc";
                const System.String CZY_BLAD = "czy_blad";
                const System.String INFO = "info";

                List<Poz> lista = new List<Poz>();
                // -1 marks a column that the result set does not have. Every read below tests for
                // it, so absent columns get defaults instead of throwing.
                int 
                    i_karta_paliwo_id = -1,
                    i_karta_id = -1,
                    i_karta = -1,
                    i_pojazd_id = -1,
                    i_pojazd = -1,
                    i_dokument = -1,
                    i_data = -1,
                    i_stacja = -1,
                    i_miejsce = -1,
                    i_produkt = -1,
                    i_paliwo = -1,
                    i_ilosc = -1,
                    i_wartosc = -1,
                    i_czy_blad = -1,
                    i_info = -1;
                // In the schema table returned by GetSchemaTable, the first column is ColumnName
                // and the second is ColumnOrdinal, and these are what row[0] and row[1] read here.
                foreach (DataRow row in reader.GetSchemaTable().Rows)
                {
                    // Matching is exact and case-sensitive, so a column named Karta_ID is ignored.
                    // Names not listed are skipped, and if a name repeats, the later ordinal wins.
                    switch (row[0].ToString())
                    {
                        case KARTA_PALIWO_ID:
                            i_karta_paliwo_id = (int)row[1];
                            break;
                        case KARTA_ID:
                            i_karta_id = (int)row[1];
                            break;
                        case KARTA:
                            i_karta = (int)row[1];
                            break;
                        case POJAZD_ID:
                            i_pojazd_id = (int)row[1];
                            break;
                        case POJAZD:
                            i_pojazd = (int)row[1];
                            break;
                        case DOKUMENT:
                            i_dokument = (int)row[1];
                            break;
                        case DATA:
                            i_data = (int)row[1];
                            break;
                        case STACJA:
                            i_stacja = (int)row[1];
                            break;
                        case MIEJSCE:
                            i_miejsce = (int)row[1];
                            break;
                        case PRODUKT:
                            i_produkt = (int)row[1];
                            break;
                        case PALIWO:
                            i_paliwo = (int)row[1];
                            break;
                        case ILOSC:
                            i_ilosc = (int)row[1];
                            break;
                        case WARTOSC:
                            i_wartosc = (int)row[1];
                            break;
                        case CZY_BLAD:
                            i_czy_blad = (int)row[1];
                            break;
                        case INFO:
                            i_info = (int)row[1];
                            break;
                    }
                }
                // Each Read advances to the next row. An empty result gives an empty list, never
                // null.
                while (reader.Read())
                {
                    Poz poz = new Poz();
                    // Values are unboxed with a direct cast, so the database type must match
                    // exactly: bigint for the long columns, a string type for text, date or
                    // datetime for Data, decimal or money for the decimals and bit for Czy_blad.
                    // An int column here, for example, would throw InvalidCastException. A missing
                    // column or DBNull gives 0.
                    poz._karta_paliwo_id = (i_karta_paliwo_id >= 0 && !reader.IsDBNull(i_karta_paliwo_id)) ? (long)((IDataRecord)reader)[i_karta_paliwo_id] : 0;
                    poz._karta_id = (i_karta_id >= 0 && !reader.IsDBNull(i_karta_id)) ? (long)((IDataRecord)reader)[i_karta_id] : 0;
                    // Null or missing text becomes an empty string, so string fields filled by
                    // Parse are never null.
                    poz._karta = (i_karta >= 0 && !reader.IsDBNull(i_karta)) ? (string)((IDataRecord)reader)[i_karta] : "";
                    poz._pojazd_id = (i_pojazd_id >= 0 && !reader.IsDBNull(i_pojazd_id)) ? (long)((IDataRecord)reader)[i_pojazd_id] : 0;
                    poz._pojazd = (i_pojazd >= 0 && !reader.IsDBNull(i_pojazd)) ? (string)((IDataRecord)reader)[i_pojazd] : "";
                    poz._dokument = (i_dokument >= 0 && !reader.IsDBNull(i_dokument)) ? (string)((IDataRecord)reader)[i_dokument] : "";
                    // A null or missing date becomes DateTime.MinValue rather than a nullable
                    // value, so callers cannot tell a missing date from 0001-01-01.
                    poz._data = (i_data >= 0 && !reader.IsDBNull(i_data)) ? (DateTime)((IDataRecord)reader)[i_data] : DateTime.MinValue;
                    poz._stacja = (i_stacja >= 0 && !reader.IsDBNull(i_stacja)) ? (string)((IDataRecord)reader)[i_stacja] : "";
                    poz._miejsce = (i_miejsce >= 0 && !reader.IsDBNull(i_miejsce)) ? (string)((IDataRecord)reader)[i_miejsce] : "";
                    poz._produkt = (i_produkt >= 0 && !reader.IsDBNull(i_produkt)) ? (string)((IDataRecord)reader)[i_produkt] : "";
                    poz._paliwo = (i_paliwo >= 0 && !reader.IsDBNull(i_paliwo)) ? (string)((IDataRecord)reader)[i_paliwo] : "";
                    poz._ilosc = (i_ilosc >= 0 && !reader.IsDBNull(i_ilosc)) ? (decimal)((IDataRecord)reader)[i_ilosc] : 0M;
                    poz._wartosc = (i_wartosc >= 0 && !reader.IsDBNull(i_wartosc)) ? (decimal)((IDataRecord)reader)[i_wartosc] : 0M;
                    // A null or missing bit reads as false, the same as a stored 0.
                    poz._czy_blad = (i_czy_blad >= 0 && !reader.IsDBNull(i_czy_blad)) ? (bool)((IDataRecord)reader)[i_czy_blad] : false;
                    poz._info = (i_info >= 0 && !reader.IsDBNull(i_info)) ? (string)((IDataRecord)reader)[i_info] : "";
                    lista.Add(poz);
                }
                // Returns a plain List<Poz>, not a DSamKartaPaliwo. To send the rows back as a
                // table-valued parameter, they must first be added to a DSamKartaPaliwo.
                return lista;
            }
            #endregion
        }
        #endregion
    }
}
