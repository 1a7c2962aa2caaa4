/*
 * Holds one metric definition in memory: ids, a linked dictionary and three description/format
 * pairs. It also offers a save procedure, a list procedure and a reader-to-object mapper. Parse
 * builds instances from any IDataReader by column name rather than by position. Columns it does
 * not find leave their fields at 0 or an empty string. pDokMetrykaDef_lst returns raw rows in a
 * DataTable, and pDokMetrykaDef writes a definition back and returns its id. The Slownik text is
 * filled by Parse but is not among the save arguments.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL.Dok
{
    class DokMetrykaDef
    {
        /// <summary>
        /// Each field backs the public property of the same name. Parse writes these fields
        /// directly, bypassing the setters.
        /// </summary>
        private long _metryka_def_id;
        private long _obiekt_id;
        private long _rodzaj_id;
        private long _slownik_id;
        private string _slownik;
        private string _opis1;
        private string _opis2;
        private string _opis3;
        private string _format1;
        private string _format2;
        private string _format3;

        #region Akcesory
        public long Metryka_def_id
        {
            get { return _metryka_def_id; }
            set { _metryka_def_id = value; }
        }
        public long Obiekt_id
        {
            get { return _obiekt_id; }
            set { _obiekt_id = value; }
        }
        public long Rodzaj_id
        {
            get { return _rodzaj_id; }
            set { _rodzaj_id = value; }
        }
        public long Slownik_id
        {
            get { return _slownik_id; }
            set { _slownik_id = value; }
        }
        public string Slownik
        {
            get { return _slownik; }
            set { _slownik = value; }
        }
        public string Opis1
        {
            get { return _opis1; }
            set { _opis1 = value; }
        }
        public string Opis2
        {
            get { return _opis2; }
            set { _opis2 = value; }
        }
        public string Opis3
        {
            get { return _opis3; }
            set { _opis3 = value; }
        }
        public string Format1
        {
            get { return _format1; }
            set { _format1 = value; }
        }
        public string Format2
        {
            get { return _format2; }
            set { _format2 = value; }
        }
        public string Format3
        {
            get { return _format3; }
            set { _format3 = value; }
        }
        #endregion

        #region Konstruktory
        public DokMetrykaDef()
        { }
        /// <summary>
        /// Copies all eleven fields one by one. The strings are immutable, so sharing their
        /// references gives an independent copy. A null argument throws NullReferenceException on
        /// the first access.
        /// </summary>
        public DokMetrykaDef(DokMetrykaDef metryka)
        {
            _metryka_def_id = metryka._metryka_def_id;
            _obiekt_id = metryka._obiekt_id;
            _rodzaj_id = metryka._rodzaj_id;
            _slownik_id = metryka._slownik_id;
            _slownik = metryka._slownik;
            _opis1 = metryka._opis1;
            _opis2 = metryka._opis2;
            _opis3 = metryka._opis3;
            _format1 = metryka._format1;
            _format2 = metryka._format2;
            _format3 = metryka._format3;
        }
        /// <summary>
        /// Assigns each argument to its field with no checks, so null strings stay null here.
        /// Parse, in contrast, uses "".
        /// </summary>
        public DokMetrykaDef(long metryka_def_id, long obiekt_id, long rodzaj_id, long slownik_id, string slownik, string opis1, string opis2, string opis3, string format1, string format2, string format3)
        {
            _metryka_def_id = metryka_def_id;
            _obiekt_id = obiekt_id;
            _rodzaj_id = rodzaj_id;
            _slownik_id = slownik_id;
            _slownik = slownik;
            _opis1 = opis1;
            _opis2 = opis2;
            _opis3 = opis3;
            _format1 = format1;
            _format2 = format2;
            _format3 = format3;
        }
        #endregion

        #region Metody statyczne
        /// <summary>
        /// Saves a definition through pDokMetrykaDef and writes the resulting id back into
        /// metryka_def_id. The procedure's status goes to blad and its message to info. The
        /// dictionary name is not sent; only slownik_id is.
        /// </summary>
        public static void pDokMetrykaDef(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, ref long metryka_def_id, long obiekt_id, long rodzaj_id, long slownik_id, string opis1, string opis2, string opis3, string format1, string format2, string format3, ref short blad, ref string info)
        {
            using (SqlCommand sqlCommand = connection.CreateCommand())
            {
                sqlCommand.CommandType = CommandType.StoredProcedure;
                sqlCommand.CommandText = "pDokMetrykaDef";
                sqlCommand.Transaction = transakcja;
                // The id is both sent and returned. The caller's variable is replaced by the value
                // the procedure leaves in @metryka_def_id.
                sqlCommand.Parameters.AddWithValue("@metryka_def_id", metryka_def_id).Direction = ParameterDirection.InputOutput;
                sqlCommand.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                sqlCommand.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                sqlCommand.Parameters.AddWithValue("@slownik_id", slownik_id);
                sqlCommand.Parameters.AddWithValue("@opis1", opis1);
                sqlCommand.Parameters.AddWithValue("@opis2", opis2);
                sqlCommand.Parameters.AddWithValue("@opis3", opis3);
                sqlCommand.Parameters.AddWithValue("@format1", format1);
                sqlCommand.Parameters.AddWithValue("@format2", format2);
                sqlCommand.Parameters.AddWithValue("@format3", format3);
                sqlCommand.Parameters.Add("@blad", SqlDbType.SmallInt);
                sqlCommand.Parameters["@blad"].Direction = ParameterDirection.Output;
                sqlCommand.Parameters.Add("@info", SqlDbType.VarChar, 250);
                sqlCommand.Parameters["@info"].Direction = ParameterDirection.Output;
                // Output parameters are populated only after the reader is closed. The single Read
                // and the Close must come before the three reads below.
                using (SqlDataReader dr = sqlCommand.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
                metryka_def_id = (long)sqlCommand.Parameters["@metryka_def_id"].Value;
                blad = (short)sqlCommand.Parameters["@blad"].Value;
                info = (string)sqlCommand.Parameters["@info"].Value;
            }
        }
        /// <summary>
        /// Returns the rows of pDokMetrykaDef_lst as a DataTable. Parse below works on an
        /// IDataReader instead, so the caller picks one path or the other.
        /// </summary>
        public static DataTable pDokMetrykaDef_lst(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, long metryka_def_id, long obiekt_id, long rodzaj_id)
        {
            DataTable dt = new DataTable();
            using (SqlCommand sqlCommand = connection.CreateCommand())
            {
                sqlCommand.CommandType = CommandType.StoredProcedure;
                sqlCommand.CommandText = "pDokMetrykaDef_lst";
                sqlCommand.Transaction = transakcja;
                sqlCommand.Parameters.AddWithValue("@metryka_def_id", metryka_def_id);
                sqlCommand.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                sqlCommand.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                using (SqlDataAdapter sda = new SqlDataAdapter(sqlCommand))
                {
                    sda.Fill(dt);
                }
            }

            return dt;
        }
        #endregion

        #region Parse
        /// <summary>
        /// Maps every remaining row of the reader to a new instance. It resolves each known column
        /// name to its ordinal once, before reading. The result is empty when the reader has no
        /// rows, and the reader is not closed here.
        /// </summary>
        public static List<DokMetrykaDef> Parse(IDataReader reader)
        {
            List<DokMetrykaDef> lista = new List<DokMetrykaDef>();
            int iMetryka_def_id = -1;
            int iObiekt_id = -1;
            int iRodzaj_id = -1;
            int iSlownik_id = -1;
            int iSlownik = -1;
            int iOpis1 = -1;
            int iOpis2 = -1;
            int iOpis3 = -1;
            int iFormat1 = -1;
            int iFormat2 = -1;
            int iFormat3 = -1;

            // In a reader's schema table, item 0 of each row is ColumnName and item 1 is
            // ColumnOrdinal. For example, rows ("metryka_def_id", 0) and ("opis1", 3) set
            // iMetryka_def_id to 0 and iOpis1 to 3, and every other index stays -1.
            foreach (DataRow nazwaKolumny in reader.GetSchemaTable().Rows)
            {
                // Matching is exact and case-sensitive, and names not in this list are ignored. If
                // a name occurs twice, the later ordinal overwrites the earlier one.
                switch (nazwaKolumny[0].ToString())
                {
                    case "metryka_def_id":
                        iMetryka_def_id = (int)nazwaKolumny[1];
                        break;
                    case "obiekt_id":
                        iObiekt_id = (int)nazwaKolumny[1];
                        break;
                    case "rodzaj_id":
                        iRodzaj_id = (int)nazwaKolumny[1];
                        break;
                    case "slownik_id":
                        iSlownik_id = (int)nazwaKolumny[1];
                        break;
                    case "slownik":
                        iSlownik = (int)nazwaKolumny[1];
                        break;
                    case "opis1":
                        iOpis1 = (int)nazwaKolumny[1];
                        break;
                    case "opis2":
                        iOpis2 = (int)nazwaKolumny[1];
                        break;
                    case "opis3":
                        iOpis3 = (int)nazwaKolumny[1];
                        break;
                    case "format1":
                        iFormat1 = (int)nazwaKolumny[1];
                        break;
                    case "format2":
                        iFormat2 = (int)nazwaKolumny[1];
                        break;
                    case "format3":
                        iFormat3 = (int)nazwaKolumny[1];
                        break;
                }
            }
            // A field whose index is -1, or whose value is DBNull, gets 0 for ids and "" for text.
            // Continuing the example above, a row with 7 and "abc" in columns 0 and 3 gives
            // Metryka_def_id 7 and Opis1 "abc". Every other text field becomes "" and every other
            // id becomes 0.
            while (reader.Read())
            {
                DokMetrykaDef obiekt = new DokMetrykaDef();
                // The casts unbox the column value exactly. An id column must therefore be bigint
                // and a text column a string, or InvalidCastException is thrown; an int id column
                // throws, for example.
                obiekt._metryka_def_id = iMetryka_def_id >= 0 && !reader.IsDBNull(iMetryka_def_id) ? (long)reader[iMetryka_def_id] : 0;
                obiekt._obiekt_id = iObiekt_id >= 0 && !reader.IsDBNull(iObiekt_id) ? (long)reader[iObiekt_id] : 0;
                obiekt._rodzaj_id = iRodzaj_id >= 0 && !reader.IsDBNull(iRodzaj_id) ? (long)reader[iRodzaj_id] : 0;
                obiekt._slownik_id = iSlownik_id >= 0 && !reader.IsDBNull(iSlownik_id) ? (long)reader[iSlownik_id] : 0;
                obiekt._slownik = iSlownik >= 0 && !reader.IsDBNull(iSlownik) ? (string)reader[iSlownik] : "";
                obiekt._opis1 = iOpis1 >= 0 && !reader.IsDBNull(iOpis1) ? (string)reader[iOpis1] : "";
                obiekt._opis2 = iOpis2 >= 0 && !reader.IsDBNull(iOpis2) ? (string)reader[iOpis2] : "";
                obiekt._opis3 = iOpis3 >= 0 && !reader.IsDBNull(iOpis3) ? (string)reader[iOpis3] : "";
                obiekt._format1 = iFormat1 >= 0 && !reader.IsDBNull(iFormat1) ? (string)reader[iFormat1] : "";
                obiekt._format2 = iFormat2 >= 0 && !reader.IsDBNull(iFormat2) ? (string)reader[iFormat2] : "";
                obiekt._format3 = iFormat3 >= 0 && !reader.IsDBNull(iFormat3) ? (string)reader[iFormat3] : "";
                lista.Add(obiekt);
            }

            return lista;
        }
        #endregion
    }
}
