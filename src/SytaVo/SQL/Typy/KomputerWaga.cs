/*
 * Maps dbo.KomputerWaga rows to KomputerWaga objects, each holding a port, a type and a blokada
 * flag for one komputer_id. GetKomputerWaga queries the table directly for one machine, and
 * pKomputerWaga_lst goes through a stored procedure. pKomputerWaga and pKomputerWaga_del change
 * data inside a caller-supplied transaction, passing the procedure's blad code and info text back
 * through ref arguments.
 */
using ZenriBex;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace SytaVo.SQL.Typy
{
    class KomputerWaga
    {
        private long _komputer_waga_id;
        private long _komputer_id;
        private string _port;
        private short _typ;
        private bool _blokada;

        public long Komputer_waga_id { get { return _komputer_waga_id; } set { _komputer_waga_id = value; } }
        public long Komputer_id { get { return _komputer_id; } set { _komputer_id = value; } }
        public string Port { get { return _port; } set { _port = value; } }
        public short Typ { get { return _typ; } set { _typ = value; } }
        public bool Blokada { get { return _blokada; } set { _blokada = value; } }

        public KomputerWaga()
        {

        }

        public KomputerWaga(long komputer_waga_id, long komputer_id, string port, short typ, bool blokada)
        {
            _komputer_waga_id = komputer_waga_id;
            _komputer_id = komputer_id;
            _port = port;
            _typ = typ;
            _blokada = blokada;
        }

        /// <summary>
        /// Collects every row of the machine, unblocked rows before blocked ones, each group by
        /// ascending komputer_waga_id. For example, ids 2 (blocked), 8 and 5 return as 5, 8, 2. No
        /// rows gives an empty list.
        /// </summary>
        public static List<KomputerWaga> GetKomputerWaga(RalberiaSQLConnection connection, long komputer_id)
        {
            List<KomputerWaga> retVal = new List<KomputerWaga>();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.Parameters.AddWithValue("@komputer_id", komputer_id);
                command.CommandText = @"
SELECT  *                    
FROM dbo.KomputerWaga
WHERE komputer_id = @komputer_id
ORDER BY blokada, komputer_waga_id";
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            KomputerWaga komputerCzytnik = new KomputerWaga();

                            komputerCzytnik._komputer_waga_id = (long)reader["komputer_waga_id"];
                            komputerCzytnik._komputer_id = (long)reader["komputer_id"];
                            komputerCzytnik._blokada = (bool)reader["blokada"];
                            // port and typ are cast directly, so a NULL in either throws.
                            komputerCzytnik._port = (string)reader["port"];
                            komputerCzytnik._typ = (short)reader["typ"];

                            retVal.Add(komputerCzytnik);
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Saves through pKomputerWaga. komputer_waga_id is InputOutput, so after the call the
        /// caller's variable holds the id the procedure left, together with blad and info.
        /// </summary>
        public static void pKomputerWaga(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long komputer_waga_id, long komputer_id, string port, short typ, bool blokada, ref short blad, ref string info)
        {
            System.Data.SqlClient.SqlCommand cmd = connection.CreateCommand();
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.CommandText = "pKomputerWaga";
            // Binds the command to the caller's transaction; nothing here commits or rolls back,
            // so that stays with the caller.
            cmd.Transaction = transakcja;
            cmd.Parameters.AddWithValue("@komputer_waga_id", komputer_waga_id).Direction = System.Data.ParameterDirection.InputOutput;
            cmd.Parameters.AddWithValue("@komputer_id", komputer_id);
            cmd.Parameters.AddWithValue("@port", port);
            cmd.Parameters.AddWithValue("@typ", typ);
            cmd.Parameters.AddWithValue("@blokada", blokada);
            cmd.Parameters.AddWithValue("@blad", blad).Direction = System.Data.ParameterDirection.Output;
            cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250).Direction = System.Data.ParameterDirection.Output;

            // Output parameters are filled only when the reader is closed, which is why the reads
            // follow this block.
            using (System.Data.SqlClient.SqlDataReader reader = cmd.ExecuteReader())
            {
                reader.Read();
                reader.Close();
            }
            komputer_waga_id = (System.Int64)cmd.Parameters["@komputer_waga_id"].Value;
            blad = (System.Int16)cmd.Parameters["@blad"].Value;
            // ToString maps a NULL info to an empty string; a NULL id or blad would make the casts
            // above throw.
            info = cmd.Parameters["@info"].Value.ToString();
        }

        /// <summary>
        /// Deletes by id inside the caller's transaction; no id comes back, only blad and info.
        /// </summary>
        public static void pKomputerWaga_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long komputer_waga_id, ref short blad, ref string info)
        {
            System.Data.SqlClient.SqlCommand cmd = connection.CreateCommand();
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.CommandText = "pKomputerWaga_del";
            cmd.Transaction = transakcja;
            cmd.Parameters.AddWithValue("@komputer_waga_id", komputer_waga_id);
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
        /// Runs pKomputerWaga_lst with no transaction set, buffers its rows in a DataTable and
        /// builds one object per row. An empty result gives an empty list.
        /// </summary>
        public static List<KomputerWaga> pKomputerWaga_lst(RalberiaSQLConnection connection, long komputer_waga_id)
        {
            List<KomputerWaga> retVal = new List<KomputerWaga>();

            System.Data.DataTable dsSrTrans = new System.Data.DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pKomputerWaga_lst";
                command.Parameters.AddWithValue("@komputer_waga_id", komputer_waga_id);

                using (System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(command))
                {
                    adapter.Fill(dsSrTrans);
                }
                foreach (System.Data.DataRow dr in dsSrTrans.Rows)
                {
                    KomputerWaga c = new KomputerWaga();
                    c._komputer_waga_id = (long)dr["komputer_waga_id"];
                    c._komputer_id = (long)dr["komputer_id"];
                    c._blokada = (bool)dr["blokada"];
                    c._port = (string)dr["port"];
                    c._typ = (short)dr["typ"];

                    retVal.Add(c);
                }
            }
            return retVal;
        }
    }
}
