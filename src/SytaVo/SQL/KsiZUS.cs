/*
 * Maps reader rows into KsiZUS objects and wraps three stored procedures for the same records:
 * pKsiZUS saves one and returns its key, pKsiZUS_del removes one, and pKsiZUS_lst returns rows as
 * a DataTable. Parse finds each known column by name in the reader's schema before reading any
 * row, so column order does not matter and extra or missing columns are tolerated. The save and
 * delete wrappers run inside a caller-supplied transaction and report status through the @blad and
 * @info output parameters. They read those parameters only after the reader is closed, because
 * SqlClient fills output parameters at that point.
 */
namespace SytaVo.SQL
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using ZenriBex;

    /// <summary>
    /// Plain holder for one row's values. Parse replaces missing or NULL columns with 0, an empty
    /// string or DateTime.MinValue, so its objects never hold null strings.
    /// </summary>
    class KsiZUS
    {
        /// <summary>
        /// Record key; Parse leaves it 0 when the column is absent or NULL, so 0 cannot be told
        /// apart from a missing key.
        /// </summary>
        private Int64 _ksizus_id = 0;
        private Int64 _podatnik_id = 0;
        private String _podatnik;
        private String _okres_zus;
        private String _symbol;
        private Int32 _rok = 0;
        private Int32 _msc = 0;
        /// <summary>
        /// Parse sets DateTime.MinValue when no date was read, since DateTime cannot be null.
        /// </summary>
        private DateTime _data_zap;
        private Decimal _kwota_ubs = 0;
        private Decimal _kwota_ubs_n = 0;
        private Decimal _kwota_ubz = 0;
        private Decimal _kwota_ubz_n = 0;
        private Decimal _kwota_ubz_odl = 0;
        private Decimal _kwota_ubz_odl_n = 0;

        #region Properties

        public Int64 Ksizus_id { get { return _ksizus_id; } set { _ksizus_id = value; } }
        public Int64 Podatnik_id { get { return _podatnik_id; } set { _podatnik_id = value; } }
        public String Podatnik { get { return _podatnik; } set { _podatnik = value; } }
        public String Okres_zus { get { return _okres_zus; } set { _okres_zus = value; } }
        public String Symbol { get { return _symbol; } set { _symbol = value; } }
        public Int32 Rok { get { return _rok; } set { _rok = value; } }
        public Int32 Msc { get { return _msc; } set { _msc = value; } }
        public DateTime Data_zap { get { return _data_zap; } set { _data_zap = value; } }
        public Decimal Kwota_ubs { get { return _kwota_ubs; } set { _kwota_ubs = value; } }
        public Decimal Kwota_ubs_n { get { return _kwota_ubs_n; } set { _kwota_ubs_n = value; } }
        public Decimal Kwota_ubz { get { return _kwota_ubz; } set { _kwota_ubz = value; } }
        public Decimal Kwota_ubz_n { get { return _kwota_ubz_n; } set { _kwota_ubz_n = value; } }
        public Decimal Kwota_ubz_odl { get { return _kwota_ubz_odl; } set { _kwota_ubz_odl = value; } }
        public Decimal Kwota_ubz_odl_n { get { return _kwota_ubz_odl_n; } set { _kwota_ubz_odl_n = value; } }
        #endregion
        /// <summary>
        /// Used only by Parse, which assigns the fields directly; outside code has to use the full
        /// constructor.
        /// </summary>
        private KsiZUS()
        {
        }

        /// <summary>
        /// Copies every argument into its field unchanged and validates nothing. A null string
        /// stays null here, unlike in Parse, which substitutes an empty string.
        /// </summary>
        public KsiZUS(Int64 ksizus_id, Int64 podatnik_id, String podatnik, String okres_zus, String symbol, Int32 rok, Int32 msc, DateTime data_zap,
                    Decimal kwota_ubs, Decimal kwota_ubs_n, Decimal kwota_ubz, Decimal kwota_ubz_n, Decimal kwota_ubz_odl, Decimal kwota_ubz_odl_n)
        {
            this._ksizus_id = ksizus_id;
            this._podatnik_id = podatnik_id;
            this._podatnik = podatnik;
            this._okres_zus = okres_zus;
            this._symbol = symbol;
            this._rok = rok;
            this._msc = msc;
            this._data_zap = data_zap;
            this._kwota_ubs = kwota_ubs;
            this._kwota_ubs_n = kwota_ubs_n;
            this._kwota_ubz = kwota_ubz;
            this._kwota_ubz_n = kwota_ubz_n;
            this._kwota_ubz_odl = kwota_ubz_odl;
            this._kwota_ubz_odl_n = kwota_ubz_odl_n;
            
        }

        /// <summary>
        /// Reads every remaining row of the reader into a new list and returns an empty list when
        /// there are none. The reader is neither closed nor disposed here, so it stays the caller's
        /// to release.
        /// </summary>
        public static List<KsiZUS> Parse(IDataReader reader)
        {
            List<KsiZUS> daneList = new List<KsiZUS>();
        
            // -1 marks a column that was not found; any field whose index stays -1 gets its
            // default in the read loop.
            int indexKsizus_id = -1;
            int indexPodatnik_id = -1;
            int indexPodatnik = -1;
            int indexOkres_zus = -1;
            int indexSymbol = -1;
            int indexRok = -1;
            int indexMsc = -1;
            int indexData_zap = -1;
            int indexKwota_ubs = -1;
            int indexKwota_ubs_n = -1;
            int indexKwota_ubz = -1;
            int indexKwota_ubz_n = -1;
            int indexKwota_ubz_odl = -1;
            int indexKwota_ubz_odl_n = -1;
        
            // Each schema row describes one result column, with the column name as its first value
            // and the ordinal as its second, as in SqlClient's standard schema table. Matching is
            // exact and case-sensitive, so a column named Ksizus_ID is ignored and its field
            // defaulted. If a name appears twice, the later ordinal wins.
            foreach (DataRow r in reader.GetSchemaTable().Rows)
            {
                string name = r[0].ToString();

                switch (name)
                {
                    case "ksizus_id": indexKsizus_id = (int)r[1]; break;
                    case "podatnik_id": indexPodatnik_id = (int)r[1]; break;
                    case "podatnik": indexPodatnik = (int)r[1]; break;
                    case "okres_zus": indexOkres_zus = (int)r[1]; break;
                    case "symbol": indexSymbol = (int)r[1]; break;
                    case "rok": indexRok = (int)r[1]; break;
                    case "msc": indexMsc = (int)r[1]; break;
                    case "data_zap": indexData_zap = (int)r[1]; break;
                    case "kwota_ubs": indexKwota_ubs = (int)r[1]; break;
                    case "kwota_ubs_n": indexKwota_ubs_n = (int)r[1]; break;
                    case "kwota_ubz": indexKwota_ubz = (int)r[1]; break;
                    case "kwota_ubz_n": indexKwota_ubz_n = (int)r[1]; break;
                    case "kwota_ubz_odl": indexKwota_ubz_odl = (int)r[1]; break;
                    case "kwota_ubz_odl_n": indexKwota_ubz_odl_n = (int)r[1]; break;
                                        
                    default: break;
                }
            }

            // Each data row becomes a new object. A field takes the column's value only if the
            // column was found and is not NULL; otherwise it gets 0, an empty string or
            // DateTime.MinValue.
            while (reader.Read())
            {
                KsiZUS _dana = new KsiZUS();
                
                // These casts unbox, so the runtime type must match exactly. The Int64 fields need
                // bigint columns, rok and msc need int, and the amounts need decimal. Any other
                // type throws InvalidCastException in the middle of the loop, and the rows read so
                // far are not returned.
                _dana._ksizus_id = (indexKsizus_id >= 0 && !reader.IsDBNull(indexKsizus_id)) ? (Int64)reader[indexKsizus_id] : 0;
                _dana._podatnik_id = (indexPodatnik_id >= 0 && !reader.IsDBNull(indexPodatnik_id)) ? (Int64)reader[indexPodatnik_id] : 0;
                _dana._podatnik = (indexPodatnik >= 0 && !reader.IsDBNull(indexPodatnik)) ? (String)reader[indexPodatnik] : "";
                _dana._okres_zus = (indexOkres_zus >= 0 && !reader.IsDBNull(indexOkres_zus)) ? (String)reader[indexOkres_zus] : "";
                _dana._symbol = (indexSymbol >= 0 && !reader.IsDBNull(indexSymbol)) ? (String)reader[indexSymbol] : "";
                _dana._rok = (indexRok >= 0 && !reader.IsDBNull(indexRok)) ? (Int32)reader[indexRok] : 0;
                _dana._msc = (indexMsc >= 0 && !reader.IsDBNull(indexMsc)) ? (Int32)reader[indexMsc] : 0;
                _dana._data_zap = (indexData_zap >= 0 && !reader.IsDBNull(indexData_zap)) ? (DateTime)reader[indexData_zap] : DateTime.MinValue;
                _dana._kwota_ubs = (indexKwota_ubs >= 0 && !reader.IsDBNull(indexKwota_ubs)) ? (Decimal)reader[indexKwota_ubs] : 0;
                _dana._kwota_ubs_n = (indexKwota_ubs_n >= 0 && !reader.IsDBNull(indexKwota_ubs_n)) ? (Decimal)reader[indexKwota_ubs_n] : 0;
                _dana._kwota_ubz = (indexKwota_ubz >= 0 && !reader.IsDBNull(indexKwota_ubz)) ? (Decimal)reader[indexKwota_ubz] : 0;
                _dana._kwota_ubz_n = (indexKwota_ubz_n >= 0 && !reader.IsDBNull(indexKwota_ubz_n)) ? (Decimal)reader[indexKwota_ubz_n] : 0;
                _dana._kwota_ubz_odl = (indexKwota_ubz_odl >= 0 && !reader.IsDBNull(indexKwota_ubz_odl)) ? (Decimal)reader[indexKwota_ubz_odl] : 0;
                _dana._kwota_ubz_odl_n = (indexKwota_ubz_odl_n >= 0 && !reader.IsDBNull(indexKwota_ubz_odl_n)) ? (Decimal)reader[indexKwota_ubz_odl_n] : 0;
                
                daneList.Add(_dana);
            }

            return daneList;
        }

        /// <summary>
        /// Calls pKsiZUS within the given transaction. ksizus_id is sent in and overwritten with
        /// the value the procedure puts back. blad and info receive the procedure's status code and
        /// message. kwota_fp and kwota_fgsp are passed to the procedure only; the class has no
        /// fields for them.
        /// </summary>
        public static void pKsiZus(RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 ksizus_id
                                    , Int64 podatnik_id
                                    , String okres_zus
                                    , String symbol
                                    , DateTime data_zap
                                    , Decimal kwota_ubs
                                    , Decimal kwota_ubz
                                    , Decimal kwota_ubz_odl
                                    , Decimal kwota_fp
                                    , Decimal kwota_fgsp
                                    , String user_ins
                                    , ref Int16 blad, ref String info)
        {
            DataTable resultTable = new DataTable();

            using (SqlCommand command = connection.CreateCommand())
            {
                command.Transaction = transakcja;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pKsiZUS";
                // Declared explicitly as BigInt with InputOutput so the procedure can replace the
                // value and the reply comes back boxed as Int64 for the cast below.
                command.Parameters.Add("@ksizus_id", SqlDbType.BigInt);
                command.Parameters["@ksizus_id"].Value = ksizus_id;
                command.Parameters["@ksizus_id"].Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@podatnik_id", podatnik_id);
                command.Parameters.AddWithValue("@okres_zus", okres_zus);
                command.Parameters.AddWithValue("@symbol", symbol);
                command.Parameters.AddWithValue("@data_zap", data_zap);
                command.Parameters.AddWithValue("@kwota_ubs", kwota_ubs);
                command.Parameters.AddWithValue("@kwota_ubz", kwota_ubz);
                command.Parameters.AddWithValue("@kwota_ubz_odl", kwota_ubz_odl);
                command.Parameters.AddWithValue("@kwota_fp", kwota_fp);
                command.Parameters.AddWithValue("@kwota_fgsp", kwota_fgsp);
                command.Parameters.AddWithValue("@user_ins", user_ins);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                // Size 250 caps the message that can come back in info.
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                // The result set is only stepped into and then closed. Closing the reader is what
                // makes SqlClient populate the output parameters read just after it.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read(); reader.Close();
                }

                // Throws InvalidCastException if the procedure leaves an output parameter NULL,
                // because Value is then DBNull rather than a number or string.
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (String)command.Parameters["@info"].Value;
                ksizus_id = (Int64)command.Parameters["@ksizus_id"].Value;

            }
        }

        /// <summary>
        /// Calls pKsiZUS_del for the given key inside the transaction. Nothing is returned, so the
        /// outcome is visible only through blad and info.
        /// </summary>
        public static void pKsiZus_del(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 ksizus_id
                                    , String user_ins
                                    , ref Int16 blad, ref String info)
        {
            DataTable resultTable = new DataTable();

            using (SqlCommand command = connection.CreateCommand())
            {
                command.Transaction = transakcja;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pKsiZUS_del";
                command.Parameters.AddWithValue("@ksizus_id", ksizus_id);
                command.Parameters.AddWithValue("@user_ins", user_ins);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                // Closing the reader before the casts below is required for the output values to
                // be filled.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (String)command.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Runs pKsiZUS_lst without attaching a transaction and returns its rows in a new
        /// DataTable, which is empty if there are none. Columns come from the result set itself, so
        /// they follow the procedure rather than this class.
        /// </summary>
        public static DataTable pKsiZus_lst(RalberiaSQLConnection connection, Int64 ksizus_id)
        {
            DataTable resultTable = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pKsiZUS_lst";
                command.Parameters.AddWithValue("@ksizus_id", ksizus_id);
                // Fill executes the command and loads the first result set into the table.
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(resultTable);
                }
            }
            return resultTable;
        }
    }
}
