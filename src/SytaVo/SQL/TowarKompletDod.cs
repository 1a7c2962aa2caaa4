/*
 * Holds one additional kit component of a product and wraps the stored procedures that save, copy,
 * delete and list such components. Each write method builds a stored-procedure command on the
 * caller's connection and transaction and runs it. It then returns the procedure's status code and
 * message, plus any key, through ref parameters. The list method returns a DataTable. Parse turns
 * an open reader into objects by matching columns by name, so a result set may leave some columns
 * out. The static methods share no state and need no particular call order.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;

using ZenriBex;

namespace SytaVo.SQL
{
    class TowarKompletDod
    {
        /// <summary>
        /// Key of the component row; Parse fills it from the reader, and pTowarKompletDod hands a
        /// key back through its own ref argument rather than through this field.
        /// </summary>
        private long _komplet_dod_id;
        private long _towar_id;
        private long _skladnik_id;
        private string _symbol;
        private string _nazwa;
        private string _kodprod;
        private decimal _ilosc;
        /// <summary>
        /// The unit key sits beside the unit text in _jm; only Parse sets _jm_id, while the public
        /// constructor sets only _jm.
        /// </summary>
        private long _jm_id;
        private string _jm; 
        /// <summary>
        /// Tax key and both prices are set only by Parse; an object from the public constructor
        /// keeps them at zero.
        /// </summary>
        private long _vat_id;
        private decimal _cenan;
        private decimal _cenab;
        private bool _czy_towar;
        private bool _czy_dokspr;
        private bool _czy_mnoznik;
        private string _opis;

        #region Właściwości
        public long Komplet_dod_id
        {
            get { return _komplet_dod_id; }
            set { _komplet_dod_id = value; }
        }
        public long Towar_id
        {
            get { return _towar_id; }
            set { _towar_id = value; }
        }
        public long Skladnik_id
        {
            get { return _skladnik_id; }
            set { _skladnik_id = value; }
        }
        public string Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }
        public string Nazwa
        {
            get { return _nazwa; }
            set { _nazwa = value; }
        }
        public string Kodprod
        {
            get { return _kodprod; }
            set { _kodprod = value; }
        }
        public decimal Ilosc
        {
            get { return _ilosc; }
            set { _ilosc = value; }
        }
        public long Jm_id
        {
            get { return _jm_id; }
            set { _jm_id = value; }
        }
        public string Jm
        {
            get { return _jm; }
            set { _jm = value; }
        }
        public long Vat_id
        {
            get { return _vat_id; }
            set { _vat_id = value; }
        }
        public decimal Cenan
        {
            get { return _cenan; }
            set { _cenan = value; }
        }
        public decimal Cenab
        {
            get { return _cenab; }
            set { _cenab = value; }
        }
        public bool Czy_towar
        {
            get { return _czy_towar; }
            set { _czy_towar = value; }
        }
        public bool Czy_dokspr
        {
            get { return _czy_dokspr; }
            set { _czy_dokspr = value; }
        }
        public bool Czy_mnoznik
        {
            get { return _czy_mnoznik; }
            set { _czy_mnoznik = value; }
        }
        public string Opis
        {
            get { return _opis; }
            set { _opis = value; }
        } 
        #endregion       


        /// <summary>
        /// Used by Parse, which assigns every field directly afterwards, including the four that
        /// the public constructor does not take.
        /// </summary>
        private TowarKompletDod()
        { 
            //Domyślnie
        }
        /// <summary>
        /// Copies the given values into the fields; jm_id, vat_id, cenan and cenab are not
        /// parameters and stay at their default of zero.
        /// </summary>
        public TowarKompletDod(long komplet_dod_id, long towar_id, long skladnik_id, string symbol, string nazwa, string kodprod, decimal ilosc, string jm, bool czy_towar, bool czy_dokspr, bool czy_mnoznik, string opis)
        {
            _komplet_dod_id = komplet_dod_id;
            _towar_id = towar_id;
            _skladnik_id = skladnik_id; 
            _symbol = symbol;
            _nazwa = nazwa;
            _kodprod = kodprod;
            _ilosc = ilosc;
            _jm = jm;
            _czy_towar = czy_towar;
            _czy_dokspr = czy_dokspr;
            _czy_mnoznik = czy_mnoznik;
            _opis = opis;
        }

        #region Towary w zakładce komplety
        /// <summary>
        /// Saves one component through the procedure of the same name, inside the caller's
        /// transaction. komplet_dod_id is sent and then overwritten with whatever the procedure
        /// returns in it. blad and info carry the procedure's status code and message. A nonzero
        /// blad does not throw here, so the caller has to check it.
        /// </summary>
        public static void pTowarKompletDod(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long komplet_dod_id, long towar_id, long skladnik_id, string nazwa, string opis, decimal ilosc, bool czy_dokspr, bool czy_mnoznik, ref short blad, ref string info)
        {
            using (SqlCommand sc = connection.CreateCommand())
            {
                sc.CommandType = CommandType.StoredProcedure;
                sc.CommandText = "pTowarKompletDod";
                sc.Transaction = transakcja;
                // AddWithValue infers bigint from the long; marking the parameter InputOutput lets
                // the same parameter carry the key back.
                sc.Parameters.AddWithValue("@komplet_dod_id", komplet_dod_id).Direction = ParameterDirection.InputOutput;
                sc.Parameters.AddWithValue("@towar_id", towar_id);
                sc.Parameters.AddWithValue("@skladnik_id", skladnik_id);
                sc.Parameters.AddWithValue("@nazwa", nazwa);
                sc.Parameters.AddWithValue("@opis", opis);
                sc.Parameters.AddWithValue("@ilosc", ilosc);
                sc.Parameters.AddWithValue("@czy_dokspr", czy_dokspr);
                sc.Parameters.AddWithValue("@czy_mnoznik", czy_mnoznik);
                // Output parameters get an explicit type because they have no value to infer it
                // from; the size of 250 caps the length of the message that can come back.
                sc.Parameters.Add("@blad", SqlDbType.SmallInt);
                sc.Parameters["@blad"].Direction = ParameterDirection.Output;
                sc.Parameters.Add("@info", SqlDbType.VarChar, 250);
                sc.Parameters["@info"].Direction = ParameterDirection.Output;

                // The reader exists only to run the procedure and move past any row it returns.
                // SqlClient fills output parameters only once the reader is closed, so the reads
                // below must stay after this block.
                using (SqlDataReader reader = sc.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // These are unboxing casts, so the procedure must set all three outputs. A NULL
                // output arrives as DBNull and the cast throws InvalidCastException.
                komplet_dod_id = (long)sc.Parameters["@komplet_dod_id"].Value;                                
                blad = (short)sc.Parameters["@blad"].Value;
                info = (string)sc.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Runs pTowarKompletDodCopy in the caller's transaction with a mode and two product keys;
        /// what gets copied, and in which direction, is decided by the procedure, and only its
        /// status and message come back.
        /// </summary>
        public static void pTowarKompletDodCopy(RalberiaSQLConnection connection, SqlTransaction transakcja, short tryb, long towar_id, long towar_id_get, ref short blad, ref string info)
        {
            using (SqlCommand sc = connection.CreateCommand())
            {
                sc.CommandType = CommandType.StoredProcedure;
                sc.CommandText = "pTowarKompletDodCopy";
                sc.Transaction = transakcja;
                sc.Parameters.AddWithValue("@tryb", tryb);
                sc.Parameters.AddWithValue("@towar_id", towar_id);
                sc.Parameters.AddWithValue("@towar_id_get", towar_id_get);
                sc.Parameters.Add("@blad", SqlDbType.SmallInt);
                sc.Parameters["@blad"].Direction = ParameterDirection.Output;
                sc.Parameters.Add("@info", SqlDbType.VarChar, 250);
                sc.Parameters["@info"].Direction = ParameterDirection.Output;

                // Same pattern as the save method: run through a reader, close it, and only then
                // read the outputs.
                using (SqlDataReader reader = sc.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }                
                blad = (short)sc.Parameters["@blad"].Value;
                info = (string)sc.Parameters["@info"].Value;
            }
        }


        /// <summary>
        /// Deletes the component with the given key and sends nazwa and usr_nazwa along with it.
        /// Here the key is input only, so nothing is returned except blad and info.
        /// </summary>
        public static void pTowarKompletDod_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long komplet_dod_id, string nazwa, string usr_nazwa, ref short blad, ref string info)
        {
            using (SqlCommand sc = connection.CreateCommand())
            {
                sc.CommandType = CommandType.StoredProcedure;
                sc.CommandText = "pTowarKompletDod_del";
                sc.Transaction = transakcja;
                sc.Parameters.AddWithValue("@komplet_dod_id", komplet_dod_id);
                sc.Parameters.AddWithValue("@nazwa", nazwa);
                sc.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                sc.Parameters.Add("@blad", SqlDbType.SmallInt);
                sc.Parameters["@blad"].Direction = ParameterDirection.Output;
                sc.Parameters.Add("@info", SqlDbType.VarChar, 250);
                sc.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader reader = sc.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }                
                blad = (short)sc.Parameters["@blad"].Value;
                info = (string)sc.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Lists components by component key and product key. Unlike the write methods, it sets no
        /// transaction. It is therefore meant for a connection with no pending local transaction,
        /// because SqlClient rejects commands that leave a pending one unset.
        /// </summary>
        public static DataTable pTowarKompletDod_lst(RalberiaSQLConnection connection, long komplet_dod_id, long towar_id)
        {
            DataTable dt = new DataTable();

            using (SqlCommand sc = connection.CreateCommand())
            {
                sc.CommandType = CommandType.StoredProcedure;
                sc.CommandText = "pTowarKompletDod_lst";
                sc.Parameters.AddWithValue("@komplet_dod_id", komplet_dod_id);
                sc.Parameters.AddWithValue("@towar_id", towar_id);

                // Fill loads every row the procedure returns into dt. If it finds the connection
                // closed, it opens it and closes it again afterwards.
                using (SqlDataAdapter d_a = new SqlDataAdapter(sc))
                {
                    d_a.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Builds one object per row of an open reader. First it maps column names to ordinals from
        /// the schema table, where item 0 of each schema row is the column name and item 1 its
        /// ordinal. Column order and extra columns therefore do not matter. A name absent from the
        /// results leaves its index at -1.
        /// </summary>
        public static List<TowarKompletDod> Parse(System.Data.IDataReader reader)
        {
            List<TowarKompletDod> toReturn = new List<TowarKompletDod>();

            int idx_komplet_dod_id = -1;
            int idx_towar_id = -1;
            int idx_skladnik_id = -1;
            int idx_symbol = -1;
            int idx_nazwa = -1;
            int idx_kodprod = -1;
            int idx_ilosc = -1;
            int idx_jm_id = -1;
            int idx_jm = -1;

            int idx_vat_id = -1;
            int idx_cenan = -1;
            int idx_cenab = -1;

            int idx_czy_towar = -1;
            int idx_czy_dokspr = -1;
            int idx_czy_mnoznik = -1;
            int idx_opis = -1;

            foreach (DataRow dr in reader.GetSchemaTable().Rows)
            {
                string columnName = dr[0].ToString();                
                // Names must match exactly, because the switch on strings is case-sensitive; a
                // column named Nazwa, for example, matches no case and is ignored.
                switch (columnName)
                {
                    case "komplet_dod_id": idx_komplet_dod_id = (int)dr[1]; break;
                    case "towar_id": idx_towar_id = (int)dr[1]; break;
                    case "skladnik_id": idx_skladnik_id = (int)dr[1]; break;
                    case "symbol": idx_symbol = (int)dr[1]; break;
                    case "nazwa": idx_nazwa = (int)dr[1]; break;
                    case "kodprod": idx_kodprod = (int)dr[1]; break;
                    case "ilosc": idx_ilosc = (int)dr[1]; break;
                    case "jm_id": idx_jm_id = (int)dr[1]; break;
                    case "jm": idx_jm = (int)dr[1]; break;
                    case "vat_id": idx_vat_id = (int)dr[1]; break;
                    case "cenan": idx_cenan = (int)dr[1]; break;
                    case "cenab": idx_cenab = (int)dr[1]; break;
                    case "czy_towar": idx_czy_towar = (int)dr[1]; break;
                    case "czy_dokspr": idx_czy_dokspr = (int)dr[1]; break;
                    case "czy_mnoznik": idx_czy_mnoznik = (int)dr[1]; break;
                    case "opis": idx_opis = (int)dr[1]; break;                    
                }
            }
            // Reads to the end of the current result set and leaves the reader open for the caller
            // to dispose; an empty result returns an empty list.
            while (reader.Read())
            {
                TowarKompletDod dn = new TowarKompletDod();
                
                // Each field gets 0, an empty string or false when its column is missing or holds
                // NULL. Otherwise the value is unboxed exactly, so the column types must match:
                // bigint for keys, decimal for quantity and prices, bit for flags, and character
                // types for text. An int key column would throw InvalidCastException.
                dn._komplet_dod_id = idx_komplet_dod_id >= 0 && !reader.IsDBNull(idx_komplet_dod_id) ? (long)((IDataRecord)reader)[idx_komplet_dod_id] : 0;
                dn._towar_id = idx_towar_id >= 0 && !reader.IsDBNull(idx_towar_id) ? (long)((IDataRecord)reader)[idx_towar_id] : 0;
                dn._skladnik_id = idx_skladnik_id >= 0 && !reader.IsDBNull(idx_skladnik_id) ? (long)((IDataRecord)reader)[idx_skladnik_id] : 0;
                dn._symbol = idx_symbol >= 0 && !reader.IsDBNull(idx_symbol) ? (string)((IDataRecord)reader)[idx_symbol] : "";
                dn._nazwa = idx_nazwa >= 0 && !reader.IsDBNull(idx_nazwa) ? (string)((IDataRecord)reader)[idx_nazwa] : "";
                dn._kodprod = idx_kodprod >= 0 && !reader.IsDBNull(idx_kodprod) ? (string)((IDataRecord)reader)[idx_kodprod] : "";
                dn._ilosc = idx_ilosc >= 0 && !reader.IsDBNull(idx_ilosc) ? (decimal)((IDataRecord)reader)[idx_ilosc] : 0;
                dn._jm_id = idx_jm_id >= 0 && !reader.IsDBNull(idx_jm_id) ? (long)((IDataRecord)reader)[idx_jm_id] : 0;
                dn._jm = idx_jm >= 0 && !reader.IsDBNull(idx_jm) ? (string)((IDataRecord)reader)[idx_jm] : "";
                dn._vat_id = idx_vat_id >= 0 && !reader.IsDBNull(idx_vat_id) ? (long)((IDataRecord)reader)[idx_vat_id] : 0;
                dn._cenab = idx_cenab >= 0 && !reader.IsDBNull(idx_cenab) ? (decimal)((IDataRecord)reader)[idx_cenab] : 0;
                dn._cenan = idx_cenan >= 0 && !reader.IsDBNull(idx_cenan) ? (decimal)((IDataRecord)reader)[idx_cenan] : 0;
                dn._czy_towar = idx_czy_towar >= 0 && !reader.IsDBNull(idx_czy_towar) ? (bool)((IDataRecord)reader)[idx_czy_towar] : false;
                dn._czy_dokspr = idx_czy_dokspr >= 0 && !reader.IsDBNull(idx_czy_dokspr) ? (bool)((IDataRecord)reader)[idx_czy_dokspr] : false;
                dn._czy_mnoznik = idx_czy_mnoznik >= 0 && !reader.IsDBNull(idx_czy_mnoznik) ? (bool)((IDataRecord)reader)[idx_czy_mnoznik] : false;
                dn._opis = idx_opis >= 0 && !reader.IsDBNull(idx_opis) ? (string)((IDataRecord)reader)[idx_opis] : "";
                toReturn.Add(dn);
            }
            return toReturn;
        }
        #endregion
    }


}
