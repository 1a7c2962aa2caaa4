/*
 * Stores transport settings per computer and wraps the stored procedures that save, delete, list,
 * fetch and log them. The save, delete and log calls join the caller's transaction and return
 * output parameters, such as the row id, @blad and @info, through ref arguments. Fetching fills a
 * DataTable and passes it to Parse through a DataTableReader, so KomputerTP objects come only from
 * Parse or Get. Get builds its result in code rather than from the connection.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Microsoft.SqlServer.Server;

namespace SytaVo.SQL.Typy
{
    internal class KomputerTP
    {
        public long Komputer_id { get; set; }
        public long Komputer_tp_id { get; set; }
        public bool Blokada { get; set; }
        public string Nazwa { get; set; }
        public int Protokol { get; set; }
        public string Port { get; set; }

        /// <summary>
        /// The private constructor means instances come only from this class's Parse and Get.
        /// </summary>
        private KomputerTP() { }

        public static void pKomputerTP(ZenriBex.RalberiaSQLConnection connection,
            SqlTransaction transakcja, ref long komputer_tp_id,
                long komputer_id,
            bool blokada,
            string nazwa,
            int protokol,
            string port,
            ref short blad, ref string info)
        {
            SqlCommand cmd = connection.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "pKomputerTP";
            cmd.Transaction = transakcja;
            cmd.Parameters.AddWithValue("@komputer_tp_id", komputer_tp_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@komputer_id", komputer_id);
            cmd.Parameters.AddWithValue("@blokada", blokada);
            cmd.Parameters.AddWithValue("@nazwa", nazwa);
            cmd.Parameters.AddWithValue("@protokol", protokol);
            cmd.Parameters.AddWithValue("@port", port);
            cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
            cmd.Parameters["@blad"].Direction = ParameterDirection.Output;

            cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
            cmd.Parameters["@info"].Direction = ParameterDirection.Output;

            // Output parameters are filled only after the reader is closed, which is why the
            // results are read after this line.
            using (SqlDataReader dr = cmd.ExecuteReader()) { dr.Read(); dr.Close(); }
            // These are direct casts, so a DBNull in any output parameter throws
            // InvalidCastException.
            komputer_tp_id = (long)cmd.Parameters["@komputer_tp_id"].Value;
            blad = (short)cmd.Parameters["@blad"].Value;
            info = (string)cmd.Parameters["@info"].Value;
        }

        public static void pKomputerTP_del(ZenriBex.RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            long komputer_tp_id,
            ref short blad, ref string info)
        {
            SqlCommand cmd = connection.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "pKomputerTP_del";
            cmd.Transaction = transakcja;
            cmd.Parameters.AddWithValue("@komputer_tp_id", komputer_tp_id);
            // The SqlDbType is inferred from the short value, which gives SmallInt.
            cmd.Parameters.AddWithValue("@blad", blad).Direction = ParameterDirection.Output;
            cmd.Parameters.Add("@info", SqlDbType.VarChar, 250).Direction = ParameterDirection.Output;

            using (SqlDataReader dr = cmd.ExecuteReader()) { dr.Read(); dr.Close(); }

            blad = (short)cmd.Parameters["@blad"].Value;
            // ToString turns a DBNull message into "" instead of throwing, unlike the cast in
            // pKomputerTP.
            info = cmd.Parameters["@info"].Value.ToString();
        }

        /// <summary>
        /// Returns the procedure's result as an untyped DataTable. No transaction is set, so it
        /// runs outside any open transaction.
        /// </summary>
        public static DataTable pKomputerTP_lst(ZenriBex.RalberiaSQLConnection connection,
            long komputer_tp_id)
        {
            DataTable ret = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKomputerTP_lst";
                cmd.Parameters.AddWithValue("@komputer_tp_id", komputer_tp_id);
                using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                {
                    sda.Fill(ret);
                }
            }
            return ret;
        }

        /// <summary>
        /// The result set is buffered in a DataTable first, then mapped by column name through
        /// Parse. An empty result gives an empty list.
        /// </summary>
        public static List<KomputerTP> pKomputerTP_get(ZenriBex.RalberiaSQLConnection connection)
        {
            DataTable ret = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKomputerTP_get";
                using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                {
                    sda.Fill(ret);
                }
            }
            return Parse(ret.CreateDataReader());
        }

        /// <summary>
        /// Writes one log entry inside the caller's transaction and returns the new id through
        /// komputer_tp_log_id. The SQL type of dane is inferred by AddWithValue from its runtime
        /// type.
        /// </summary>
        public static void pKomputerTPLog(ZenriBex.RalberiaSQLConnection connection,
            SqlTransaction transakcja, ref long komputer_tp_log_id,
                long naglowek_id,
            long komputer_tp_id,
            string okno,
            string usr,
            object dane,
            bool czy_blad,
            string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKomputerTPLog";
                cmd.Transaction = transakcja;
                // The value passed in is ignored because the direction is Output. Only the value
                // set by the procedure is read back.
                cmd.Parameters.AddWithValue("@komputer_tp_log_id", komputer_tp_log_id).Direction = ParameterDirection.Output;
                    cmd.Parameters.AddWithValue("@naglowek_id", naglowek_id);
                cmd.Parameters.AddWithValue("@komputer_tp_id", komputer_tp_id);
                cmd.Parameters.AddWithValue("@okno", okno);
                cmd.Parameters.AddWithValue("@usr", usr);
                cmd.Parameters.AddWithValue("@dane", dane);
                cmd.Parameters.AddWithValue("@czy_blad", czy_blad);
                cmd.Parameters.AddWithValue("@info", info);

                // The reader is closed before the output id is read, since it is available only
                // then.
                using (SqlDataReader dr = cmd.ExecuteReader()) { dr.Read(); dr.Close(); }
                komputer_tp_log_id = (long)cmd.Parameters["@komputer_tp_log_id"].Value;
            }
        }

        /// <summary>
        /// The connection is not used. The result has one fixed entry when komputer_id equals 5,
        /// and is empty for any other id.
        /// </summary>
        public static List<KomputerTP> Get(ZenriBex.RalberiaSQLConnection connection,
            long komputer_id)
        {
            List<KomputerTP> ret = new List<KomputerTP>();

            if(komputer_id == 5)
            {
                ret.Add(new KomputerTP() { Komputer_id = 1, Komputer_tp_id = 0, Protokol = 100, Nazwa = "PS", Port = "192.168.100.46:5002" });
            }

            return ret;
        }

        /// <summary>
        /// Finds the six columns by exact name through the schema table (item 0 is the name, item 1
        /// the ordinal). Then it builds one KomputerTP per row using unboxing casts, so the types
        /// must match exactly: bigint, bit, int and strings.
        /// </summary>
        public static List<KomputerTP> Parse(IDataReader reader)
        {
            List<KomputerTP> ret = new List<KomputerTP>();

            int ordKomputer_tp_id = -1;
            int ordKomputer_id = -1;
            int ordBlokada = -1;
            int ordNazwa = -1;
            int ordProtokol = -1;
            int ordPort = -1;

            foreach (DataRow f in reader.GetSchemaTable().Rows)
            {
                switch (f[0].ToString())
                {
                    case "komputer_tp_id":
                        ordKomputer_tp_id = (int)f[1];
                        break;
                    case "komputer_id":
                        ordKomputer_id = (int)f[1];
                        break;
                    case "blokada":
                        ordBlokada = (int)f[1];
                        break;
                    case "nazwa":
                        ordNazwa = (int)f[1];
                        break;
                    case "protokol":
                        ordProtokol = (int)f[1];
                        break;
                    case "port":
                        ordPort = (int)f[1];
                        break;
                }
            }

            while (reader.Read())
            {
                KomputerTP data = new KomputerTP();
                data.Komputer_id = ordKomputer_id >= 0 && !reader.IsDBNull(ordKomputer_id) ? (long)reader[ordKomputer_id] : 0;
                data.Komputer_tp_id = ordKomputer_tp_id >= 0 && !reader.IsDBNull(ordKomputer_tp_id) ? (long)reader[ordKomputer_tp_id] : 0;
                // Unlike the other columns, a missing or NULL blokada gives true, not false.
                data.Blokada = ordBlokada >= 0 && !reader.IsDBNull(ordBlokada) ? (bool)reader[ordBlokada] : true;
                data.Nazwa = ordNazwa >= 0 && !reader.IsDBNull(ordNazwa) ? (string)reader[ordNazwa] : "";
                data.Protokol = ordProtokol >= 0 && !reader.IsDBNull(ordProtokol) ? (int)reader[ordProtokol] : 0;
                data.Port = ordPort >= 0 && !reader.IsDBNull(ordPort) ? (string)reader[ordPort] : "";
                ret.Add(data);
            }

            return ret;
        }
    }
}
