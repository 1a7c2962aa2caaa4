/*
 * Loads and saves KomputerCzytnik records, each a port and a type with a blokada flag tied to one
 * komputer_id. GetKomputerDF queries dbo.KomputerCzytnik directly for all rows of one machine,
 * while pKomputerCzytnik_lst fills a list from a stored procedure. pKomputerCzytnik and
 * pKomputerCzytnik_del run inside a caller-supplied transaction. They return the procedure's blad
 * code and info text through ref arguments, and the save also returns the id.
 */
using ZenriBex;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace SytaVo.SQL.Typy
{
    class KomputerCzytnik
    {
        private long _komputer_czytnik_id;
        private long _komputer_id;
        private string _port;
        private short _typ;
        private bool _blokada;

        public long Komputer_czytnik_id { get { return _komputer_czytnik_id; } set { _komputer_czytnik_id = value; } }
        public long Komputer_id { get { return _komputer_id; } set { _komputer_id = value; } }
        public string Port { get { return _port; } set { _port = value; } }
        public short Typ { get { return _typ; } set { _typ = value; } }
        public bool Blokada { get { return _blokada; } set { _blokada = value; } }

        public KomputerCzytnik()
        {

        }

        public KomputerCzytnik(long komputer_czytnik_id, long komputer_id,  string port, short typ, bool blokada)
        {
            _komputer_czytnik_id = komputer_czytnik_id;
            _komputer_id = komputer_id;
            _port = port;
            _typ = typ;
            _blokada = blokada;
        }

        /// <summary>
        /// Returns every row for komputer_id. Rows with blokada false come first, because a false
        /// bit sorts before true, and each group is in ascending komputer_czytnik_id. For example,
        /// ids 7 (blocked), 3 and 5 come back as 3, 5, 7. No rows gives an empty list.
        /// </summary>
        public static List<KomputerCzytnik> GetKomputerDF(RalberiaSQLConnection connection, long komputer_id)
        {
            List<KomputerCzytnik> retVal = new List<KomputerCzytnik>();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.Parameters.AddWithValue("@komputer_id", komputer_id);
                command.CommandText = @"
SELECT  *                    
FROM dbo.KomputerCzytnik
WHERE komputer_id = @komputer_id
ORDER BY blokada, komputer_czytnik_id";
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    // HasRows only guards the loop; the while on Read() would stop at once on an
                    // empty result anyway.
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            KomputerCzytnik komputerCzytnik = new KomputerCzytnik();

                            komputerCzytnik._komputer_czytnik_id = (long)reader["komputer_czytnik_id"];
                            komputerCzytnik._komputer_id = (long)reader["komputer_id"];
                            komputerCzytnik._blokada = (bool)reader["blokada"];
                            // Direct casts throw on a NULL column, so port and typ must be
                            // non-NULL in the table.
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
        /// Saves through pKomputerCzytnik. The procedure may replace komputer_czytnik_id, and blad
        /// and info report its outcome.
        /// </summary>
        public static void pKomputerCzytnik(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long komputer_czytnik_id, long komputer_id, string port, short typ, bool blokada, ref short blad, ref string info)
        {
            System.Data.SqlClient.SqlCommand cmd = connection.CreateCommand();
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.CommandText = "pKomputerCzytnik";
            // Must be the transaction open on the connection, or SqlClient refuses to run the
            // command.
            cmd.Transaction = transakcja;
            cmd.Parameters.AddWithValue("@komputer_czytnik_id", komputer_czytnik_id).Direction = System.Data.ParameterDirection.InputOutput;
            cmd.Parameters.AddWithValue("@komputer_id", komputer_id);
            cmd.Parameters.AddWithValue("@port", port);
            cmd.Parameters.AddWithValue("@typ", typ);
            cmd.Parameters.AddWithValue("@blokada", blokada);
            // Passing the short blad makes AddWithValue infer SqlDbType SmallInt for this output.
            cmd.Parameters.AddWithValue("@blad", blad).Direction = System.Data.ParameterDirection.Output;
            cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250).Direction = System.Data.ParameterDirection.Output;

            // Reading and closing the reader before touching Parameters is what makes the output
            // values available.
            using (System.Data.SqlClient.SqlDataReader reader = cmd.ExecuteReader())
            {
                reader.Read();
                reader.Close();
            }
            komputer_czytnik_id = (System.Int64)cmd.Parameters["@komputer_czytnik_id"].Value;
            blad = (System.Int16)cmd.Parameters["@blad"].Value;
            // ToString turns a NULL @info into an empty string, while a NULL @blad or id still
            // makes its cast throw.
            info = cmd.Parameters["@info"].Value.ToString();
        }

        /// <summary>
        /// Deletes through pKomputerCzytnik_del in the caller's transaction; only blad and info
        /// come back.
        /// </summary>
        public static void pKomputerCzytnik_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long komputer_czytnik_id, ref short blad, ref string info)
        {
            System.Data.SqlClient.SqlCommand cmd = connection.CreateCommand();
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.CommandText = "pKomputerCzytnik_del";
            cmd.Transaction = transakcja;
            cmd.Parameters.AddWithValue("@komputer_czytnik_id", komputer_czytnik_id);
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
        /// Fills a DataTable from pKomputerCzytnik_lst with the given id and copies each row into a
        /// new object. No rows yields an empty list, and a NULL port or typ makes its cast throw.
        /// </summary>
        public static List<KomputerCzytnik> pKomputerCzytnik_lst(RalberiaSQLConnection connection, long komputer_czytnik_id)
        {
            List<KomputerCzytnik> retVal = new List<KomputerCzytnik>();

            System.Data.DataTable dsSrTrans = new System.Data.DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pKomputerCzytnik_lst";
                command.Parameters.AddWithValue("@komputer_czytnik_id", komputer_czytnik_id);

                using (System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(command))
                {
                    adapter.Fill(dsSrTrans);
                }
                foreach (System.Data.DataRow dr in dsSrTrans.Rows)
                {
                    KomputerCzytnik c = new KomputerCzytnik();
                    c._komputer_czytnik_id = (long)dr["komputer_czytnik_id"];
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
