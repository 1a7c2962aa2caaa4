/*
 * Holds a KomputerDF record for one machine. It stores either an IP and TCP port (used when
 * czy_srd is set) or a COM port number, plus protocol, test and flag values. GetKomputerDF reads
 * dbo.KomputerDF directly and keeps a single row. pKomputerDF_lst builds a list from a stored
 * procedure. pKomputerDF and pKomputerDF_del write or remove a record inside a caller-supplied
 * transaction, returning blad and info through ref arguments. Text turns the connection settings
 * into a short label.
 */
using ZenriBex;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace SytaVo.SQL.Typy
{
    class KomputerDF
    {
        private long _komputer_df_id;
        private long _komputer_id;
        private bool _czy_srd;
        private string _srd_ip;
        private short _srd_port_tcp;
        private string _df_unikat;
        private short _df_com;
        private short _df_protokol;
        private bool _df_czy_test;
        private bool _blokada;

        public long Komputer_df_id { get { return _komputer_df_id; } set { _komputer_df_id = value; } }
        public long Komputer_id { get { return _komputer_id; } set { _komputer_id = value; } }
        public bool Czy_srd { get { return _czy_srd; } set { _czy_srd = value; } }
        public string Srd_ip { get { return _srd_ip; } set { _srd_ip = value; } }
        public short Srd_port_tcp { get { return _srd_port_tcp; } set { _srd_port_tcp = value; } }
        public string Df_unikat { get { return _df_unikat; } set { _df_unikat = value; } }
        public short Df_com { get { return _df_com; } set { _df_com = value; } }
        public short Df_protokol { get { return _df_protokol; } set { _df_protokol = value; } }
        public bool Df_czy_test { get { return _df_czy_test; } set { _df_czy_test = value; } }
        /// <summary>
        /// Unlike the other values, these two have private setters, so outside code sets them only
        /// through the full constructor. The static readers inside the class assign them directly.
        /// </summary>
        public bool Czy_wdr_nip { get; private set; }
        public bool Czy_wdr_fv { get; private set; }
        public bool Blokada { get { return _blokada; } set { _blokada = value; } }

        /// <summary>
        /// Picks the label by czy_srd. True joins srd_ip and the port with a colon, so "srv" and
        /// 9100 give "srv:9100"; false gives "COM" plus df_com, so 3 gives "COM3". The unused
        /// setting is ignored. A null srd_ip concatenates as empty, giving ":9100".
        /// </summary>
        public string Text { get { return _czy_srd ? _srd_ip + ":" + _srd_port_tcp : "COM" + _df_com; } }

        public KomputerDF()
        {

        }

        public KomputerDF(long komputer_df_id, long komputer_id, bool czy_srd,
                           string srd_ip, short srd_port_tcp, string df_unikat,
                          short df_com, short df_protokol, bool df_czy_test, bool czy_wdr_nip, bool czy_wdr_fv, bool blokada)
        {
            _komputer_df_id = komputer_df_id;
            _komputer_id = komputer_id;
            _czy_srd = czy_srd;
            _srd_ip = srd_ip;
            _srd_port_tcp = srd_port_tcp;
            _df_unikat = df_unikat;
            _df_com = df_com;
            _df_protokol = df_protokol;
            _df_czy_test = df_czy_test;
            Czy_wdr_nip = czy_wdr_nip;
            Czy_wdr_fv = czy_wdr_fv;
            _blokada = blokada;
        }

        /// <summary>
        /// Returns only the first row for komputer_id, or null when there is none. The ORDER BY
        /// puts rows with blokada false first, then the lowest komputer_df_id. So with ids 4
        /// (blocked) and 9 (not blocked) the result is 9. A blocked row is returned only when every
        /// row is blocked.
        /// </summary>
        public static KomputerDF GetKomputerDF(RalberiaSQLConnection connection, long komputer_id)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.Parameters.AddWithValue("@komputer_id", komputer_id);
                command.CommandText = @"
SELECT  *                    
FROM dbo.KomputerDF 
WHERE komputer_id = @komputer_id
ORDER BY blokada, komputer_df_id";
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        // The return inside the loop ends after one row; any further rows are
                        // never read.
                        while (reader.Read())
                        {

                            // Every column is cast directly, so a NULL in any of them, srd_ip and
                            // df_unikat included, throws InvalidCastException.
                            KomputerDF komputerDF =
                                new KomputerDF
                                {
                                    _blokada = (bool)reader["blokada"],
                                    _czy_srd = (bool)reader["czy_srd"],
                                    _df_com = (short)reader["df_com"],
                                    _df_protokol = (short)reader["df_protokol"],
                                    _df_unikat = (string)reader["df_unikat"],
                                    _komputer_df_id = (long)reader["komputer_df_id"],
                                    _komputer_id = (long)reader["komputer_id"],
                                    _srd_ip = (string)reader["srd_ip"],
                                    _srd_port_tcp = (short)reader["srd_port_tcp"],
                                    _df_czy_test = (bool)reader["df_czy_test"],
                                    Czy_wdr_nip = (bool)reader["czy_wdr_nip"],
                                    Czy_wdr_fv = (bool)reader["czy_wdr_fv"]
                                };
                            return komputerDF;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Sends all twelve record values to pKomputerDF. komputer_df_id is InputOutput, so
        /// afterwards the caller's variable holds whatever id the procedure leaves in it.
        /// </summary>
        public static void pKomputerDF(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long komputer_df_id, long komputer_id, bool czy_srd, string srd_ip, short srd_port_tcp, string df_unikat, short df_com, short df_protokol, bool df_czy_test, bool czy_wdr_nip, bool czy_wdr_fv, bool blokada , ref short blad, ref string info)
        {
            System.Data.SqlClient.SqlCommand cmd = connection.CreateCommand();
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.CommandText = "pKomputerDF";
            cmd.Transaction = transakcja;
            cmd.Parameters.AddWithValue("@komputer_df_id", komputer_df_id).Direction = System.Data.ParameterDirection.InputOutput;
            cmd.Parameters.AddWithValue("@komputer_id", komputer_id);
            cmd.Parameters.AddWithValue("@czy_srd", czy_srd);
            cmd.Parameters.AddWithValue("@srd_ip", srd_ip);
            cmd.Parameters.AddWithValue("@srd_port_tcp", srd_port_tcp);
            cmd.Parameters.AddWithValue("@df_unikat", df_unikat);
            cmd.Parameters.AddWithValue("@df_com", df_com);
            cmd.Parameters.AddWithValue("@df_protokol", df_protokol);
            cmd.Parameters.AddWithValue("@df_czy_test", df_czy_test);
            cmd.Parameters.AddWithValue("@czy_wdr_nip", czy_wdr_nip);
            cmd.Parameters.AddWithValue("@czy_wdr_fv", czy_wdr_fv);            
            cmd.Parameters.AddWithValue("@blokada", blokada);
            cmd.Parameters.AddWithValue("@blad", blad).Direction = System.Data.ParameterDirection.Output;
            cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250).Direction = System.Data.ParameterDirection.Output;

            // The reader only runs the procedure and reads its first row. Output values become
            // readable once it closes.
            using (System.Data.SqlClient.SqlDataReader reader = cmd.ExecuteReader())
            {
                reader.Read();
                reader.Close();
            }
            // A NULL id or blad makes these casts throw; a NULL info becomes an empty string
            // through ToString.
            komputer_df_id = (System.Int64)cmd.Parameters["@komputer_df_id"].Value;
            blad = (System.Int16)cmd.Parameters["@blad"].Value;
            info = cmd.Parameters["@info"].Value.ToString();
        }

        /// <summary>
        /// Removes the record by id inside the caller's transaction and reports the result only
        /// through blad and info.
        /// </summary>
        public static void pKomputerDF_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long komputer_df_id, ref short blad, ref string info)
        {
            System.Data.SqlClient.SqlCommand cmd = connection.CreateCommand();
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.CommandText = "pKomputerDF_del";
            cmd.Transaction = transakcja;
            cmd.Parameters.AddWithValue("@komputer_df_id", komputer_df_id);
            cmd.Parameters.AddWithValue("@blad", blad).Direction = System.Data.ParameterDirection.Output;
            cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250).Direction = System.Data.ParameterDirection.Output;

            using (System.Data.SqlClient.SqlDataReader reader = cmd.ExecuteReader())
            {
                reader.Read();
                reader.Close();
            }
            blad = (System.Int16)cmd.Parameters["@blad"].Value;
            info = cmd.Parameters["@info"].Value.ToString();
        }

        /// <summary>
        /// Lists rows from pKomputerDF_lst for the given id, copying them from a filled DataTable
        /// into new objects. An empty result gives an empty list.
        /// </summary>
        public static List<KomputerDF> pKomputerDF_lst(RalberiaSQLConnection connection, long komputer_df_id)
        {
            List<KomputerDF> retVal = new List<KomputerDF>();

            System.Data.DataTable dsSrTrans = new System.Data.DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pKomputerDF_lst";
                command.Parameters.AddWithValue("@komputer_df_id", komputer_df_id);

                using (System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(command))
                {
                    adapter.Fill(dsSrTrans);
                }
                foreach (System.Data.DataRow dr in dsSrTrans.Rows)
                {
                    KomputerDF c = new KomputerDF();
                    c._blokada = (bool)dr["blokada"];
                    c._czy_srd = (bool)dr["czy_srd"];
                    c._df_com = (short)dr["df_com"];
                    c._df_protokol = (short)dr["df_protokol"];
                    // df_unikat and srd_ip use ToString here, so NULL becomes an empty string,
                    // while GetKomputerDF throws on the same NULL.
                    c._df_unikat = dr["df_unikat"].ToString();
                    c._komputer_df_id = (long)dr["komputer_df_id"];
                    c._komputer_id = (long)dr["komputer_id"];
                    c._srd_ip = dr["srd_ip"].ToString();
                    c._srd_port_tcp = (short)dr["srd_port_tcp"];
                    c._df_czy_test = (bool)dr["df_czy_test"];
                    c.Czy_wdr_nip = (bool)dr["czy_wdr_nip"];
                    c.Czy_wdr_fv = (bool)dr["czy_wdr_fv"];

                    retVal.Add(c);
                }
            }
            return retVal;
        }
    }
}
