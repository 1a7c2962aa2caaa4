/*
 * Runs four stored procedures on the given connection and transaction, and maps result rows into
 * ObiektPlik records. pObiektPlik and pObiektPlik_del send their inputs, read and throw away any
 * returned row, and then hand back the @blad and @info output values through ref arguments.
 * pObiektPlik also returns @plik_id and @plik through ref arguments. pObiektPlik_get and
 * pObiektPlik_lst copy their whole result set into a DataTable. Parse builds typed records from
 * any IDataReader whose columns it can match by name.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using ZenriBex;

namespace SytaVo.SQL
{

    /// <summary>
    /// Read-only record of one file row. Instances are created only inside the class, by Parse,
    /// because the constructor is private.
    /// </summary>
    internal class ObiektPlik
    {
        #region properties

        /// <summary>
        /// Parse fills these fields. A column that is missing or NULL leaves 0 for ids, an empty
        /// string for text, or DateTime.MinValue for the date.
        /// </summary>
        private long _plik_id;
        private long _obiekt_id;
        private long _dane_id;
        private string _plik;
        private string _obiekt;
        private string _symbol;
        private string _nazwa;
        private string _plik_nazwa;
        private string _opis;
        private DateTime _data_ins;
        private string _usr_ins;

        public long Plik_id
        {
            get { return this._plik_id; }
            set { this._plik_id = value; }
        }
        public long Obiekt_id
        {
            get { return this._obiekt_id; }
            set { this._obiekt_id = value; }
        }
        public long Dane_id
        {
            get { return this._dane_id; }
            set { this._dane_id = value; }
        }
        public string Plik
        {
            get { return this._plik; }
            set { this._plik = value; }
        }
        public string Obiekt
        {
            get { return this._obiekt; }
            set { this._obiekt = value; }
        }
        public string Symbol
        {
            get { return this._symbol; }
            set { this._symbol = value; }
        }
        public string Nazwa
        {
            get { return this._nazwa; }
            set { this._nazwa = value; }
        }
        public string Plik_nazwa
        {
            get { return this._plik_nazwa; }
            set { this._plik_nazwa = value; }
        }
        public string Opis
        {
            get { return this._opis; }
            set { this._opis = value; }
        }
        public DateTime Data_ins
        {
            get { return this._data_ins; }
            set { this._data_ins = value; }
        }
        public string Usr_ins
        {
            get { return this._usr_ins; }
            set { this._usr_ins = value; }
        }
        #endregion properties

        /// <summary>
        /// Private so that rows are created only through Parse.
        /// </summary>
        private ObiektPlik() { }

        #region pObiektPlik
		
/// <summary>
/// Calls pObiektPlik with plik_id as an input/output value, and returns the procedure's id, file
/// string, error code and message through the ref arguments.
/// </summary>
public static void pObiektPlik(RalberiaSQLConnection connection, SqlTransaction transakcja ,ref long plik_id ,ref string plik ,string plik_roz ,long obiekt_id ,long dane_id ,string nazwa ,string opis ,string usr_ins ,ref short blad ,ref string info )
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pObiektPlik";
                command.Transaction = transakcja;

                // AddWithValue takes its type from the long value, and the InputOutput direction
                // lets the procedure send back a different id in the same parameter.
                command.Parameters.AddWithValue("@plik_id", plik_id);
                command.Parameters["@plik_id"].Direction = ParameterDirection.InputOutput;
                // Variable-length output parameters need an explicit size, so a returned @plik
                // value is cut to 30 characters.
                command.Parameters.Add("@plik", SqlDbType.VarChar,30);
                command.Parameters["@plik"].Direction = ParameterDirection.Output;
                command.Parameters.AddWithValue("@plik_roz", plik_roz);
                command.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                command.Parameters.AddWithValue("@dane_id", dane_id);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@opis", opis);
                command.Parameters.AddWithValue("@usr_ins", usr_ins);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar,250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                // SqlClient fills output parameter values only after the reader is closed, so the
                // reader is read and closed before any output is touched; the contents of any
                // returned row are not used.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    
                    reader.Read();
                    

                    reader.Close();
                }
                // These direct casts require the procedure to set every output to a non-NULL
                // value; a DBNull would throw InvalidCastException before any ref argument is
                // assigned.
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
                // The caller's plik_id is replaced by whatever the procedure left in @plik_id, for
                // example the id of a newly created row.
                plik_id = (long)command.Parameters["@plik_id"].Value;
                plik = (string)command.Parameters["@plik"].Value;

            }
        }		

		#endregion pObiektPlik
		#region pObiektPlik_del
		 
public static void pObiektPlik_del(RalberiaSQLConnection connection, SqlTransaction transakcja ,long plik_id ,string nazwa ,string plik ,long usr_id ,string usr_del ,ref short blad ,ref string info )
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pObiektPlik_del";
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@plik_id", plik_id);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@plik", plik);
                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.AddWithValue("@usr_del", usr_del);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar,250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;

                // As in pObiektPlik, the reader must be closed before the output parameters hold
                // their values.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    
                    reader.Read();
                    

                    reader.Close();
                }
                // Both outputs must be non-NULL, or these casts throw.
                blad = (short)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;

            }
        }		

		#endregion pObiektPlik_del
		#region pObiektPlik_get
		    
/// <summary>
/// Runs pObiektPlik_get with the three ids and returns its first result set as a new DataTable.
/// </summary>
public static DataTable pObiektPlik_get(RalberiaSQLConnection connection, SqlTransaction transakcja ,long plik_id ,long obiekt_id ,long dane_id )
        {       
            DataTable dt = new DataTable();

            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pObiektPlik_get";
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@plik_id", plik_id);
                command.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                command.Parameters.AddWithValue("@dane_id", dane_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    // Fill builds the table's columns from the result. If no result set comes
                    // back, the table stays without columns or rows.
                    adapter.Fill(dt);   
                }
            }
            return dt;
        }		

		#endregion pObiektPlik_get
		#region pObiektPlik_lst
		    
/// <summary>
/// Runs pObiektPlik_lst for one dane_id and returns its rows as a new DataTable.
/// </summary>
public static DataTable pObiektPlik_lst(RalberiaSQLConnection connection, SqlTransaction transakcja ,long dane_id )
        {       
            DataTable dt = new DataTable();

            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pObiektPlik_lst";
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@dane_id", dane_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(dt);   
                }
            }
            return dt;
        }		

		#endregion pObiektPlik_lst
			
        
        #region Parse

        /// <summary>
        /// Turns every remaining row of the reader into an ObiektPlik. It finds columns by name
        /// once, then reads each row by ordinal, so column order in the result does not matter.
        /// </summary>
        public static List<ObiektPlik> Parse(IDataReader reader)
        {
            List<ObiektPlik> lst = new List<ObiektPlik>();
            // -1 means the column was not found; every read below checks for this before using the
            // ordinal.
            int ordinal_plik_id = -1;
            int ordinal_obiekt_id = -1;
            int ordinal_dane_id = -1;
            int ordinal_plik = -1;
            int ordinal_obiekt = -1;
            int ordinal_symbol = -1;
            int ordinal_nazwa = -1;
            int ordinal_plik_nazwa = -1;
            int ordinal_opis = -1;
            int ordinal_data_ins = -1;
            int ordinal_usr_ins = -1;

     
            // Each schema row describes one result column. The code takes item 0 as the column
            // name and item 1 as its ordinal, which is the layout SqlDataReader's schema table
            // uses.
            DataTable schema = reader.GetSchemaTable();
            foreach (DataRow row in schema.Rows)
            {
                // Names must match exactly, including case. Columns with other names are ignored,
                // and if a name appears twice, the later ordinal wins.
                switch (row[0].ToString())
                {
                    case "plik_id":
                        ordinal_plik_id = (int)row[1];
                        break;
                    case "obiekt_id":
                        ordinal_obiekt_id = (int)row[1];
                        break;
                    case "dane_id":
                        ordinal_dane_id = (int)row[1];
                        break;
                    case "plik":
                        ordinal_plik = (int)row[1];
                        break;
                    case "obiekt":
                        ordinal_obiekt = (int)row[1];
                        break;
                    case "symbol":
                        ordinal_symbol = (int)row[1];
                        break;
                    case "nazwa":
                        ordinal_nazwa = (int)row[1];
                        break;
                    case "plik_nazwa":
                        ordinal_plik_nazwa = (int)row[1];
                        break;
                    case "opis":
                        ordinal_opis = (int)row[1];
                        break;
                    case "data_ins":
                        ordinal_data_ins = (int)row[1];
                        break;
                    case "usr_ins":
                        ordinal_usr_ins = (int)row[1];
                        break;

                }
            }

            // Consumes the reader to its end. The caller still owns the reader and must close it.
            while (reader.Read())
            {
                ObiektPlik item = new ObiektPlik();
                // The cast unboxes directly, so a present, non-NULL column must hold a long (SQL
                // bigint); an int value would throw. If dane_id is absent or NULL, for example,
                // the field becomes 0.
                item._plik_id = ordinal_plik_id >= 0 && !reader.IsDBNull(ordinal_plik_id) ? (long)reader[ordinal_plik_id] : default(long);
                item._obiekt_id = ordinal_obiekt_id >= 0 && !reader.IsDBNull(ordinal_obiekt_id) ? (long)reader[ordinal_obiekt_id] : default(long);
                item._dane_id = ordinal_dane_id >= 0 && !reader.IsDBNull(ordinal_dane_id) ? (long)reader[ordinal_dane_id] : default(long);
                // Text columns must hold strings. NULL or absent columns become string.Empty
                // rather than null.
                item._plik = ordinal_plik >= 0 && !reader.IsDBNull(ordinal_plik) ? (string)reader[ordinal_plik] : string.Empty;
                item._obiekt = ordinal_obiekt >= 0 && !reader.IsDBNull(ordinal_obiekt) ? (string)reader[ordinal_obiekt] : string.Empty;
                item._symbol = ordinal_symbol >= 0 && !reader.IsDBNull(ordinal_symbol) ? (string)reader[ordinal_symbol] : string.Empty;
                item._nazwa = ordinal_nazwa >= 0 && !reader.IsDBNull(ordinal_nazwa) ? (string)reader[ordinal_nazwa] : string.Empty;
                item._plik_nazwa = ordinal_plik_nazwa >= 0 && !reader.IsDBNull(ordinal_plik_nazwa) ? (string)reader[ordinal_plik_nazwa] : string.Empty;
                item._opis = ordinal_opis >= 0 && !reader.IsDBNull(ordinal_opis) ? (string)reader[ordinal_opis] : string.Empty;
                // A NULL or absent data_ins becomes DateTime.MinValue, which callers can check for
                // as "no date".
                item._data_ins = ordinal_data_ins >= 0 && !reader.IsDBNull(ordinal_data_ins) ? (DateTime)reader[ordinal_data_ins] : DateTime.MinValue;
                item._usr_ins = ordinal_usr_ins >= 0 && !reader.IsDBNull(ordinal_usr_ins) ? (string)reader[ordinal_usr_ins] : string.Empty;


                lst.Add(item);
            }
            // Returns an empty list when the reader has no more rows.
            return lst;
        }

        #endregion Parse
    }
}
