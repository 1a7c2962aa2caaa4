/*
 * Maps rows of dbo.Komputer and the pKomputer procedures onto Komputer objects and back. Reads
 * take one of two paths. A direct query picks the first machine matching an IP address or a
 * case-insensitive symbol. The pKomputer_lst procedure returns rows that are copied into a list.
 * Writes and deletes call pKomputer and pKomputer_del inside a caller-supplied transaction and
 * hand the procedure's output parameters back through ref arguments.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using ZenriBex;

namespace SytaVo.SQL.Typy
{
    /// <summary>
    /// One machine record. Its ten properties have private setters, so outside code gets values
    /// only through the full constructor or the static readers below.
    /// </summary>
    class Komputer
    {
        public long Komputer_id { get; private set; }
        public string Symbol { get; private set; }
        public string Nazwa { get; private set; }
        public string Adres_ip { get; private set; }
        public string Numer { get; private set; }
        public bool Czy_fisk { get; private set; }
        public string Printer_bilet { get; private set; }
        public short Printer_bilet_width { get; private set; }
        /// <summary>
        /// Zero when the column is NULL, because both readers turn any non-long value into 0.
        /// </summary>
        public long Are_czytnik_id { get; private set; }
        public string Are_usr { get; private set; }


        /// <summary>
        /// Left empty so the static readers can fill the private setters after construction.
        /// </summary>
        public Komputer()
        {

        }

        public Komputer(long komputer_id, string symbol, string nazwa, string adres_ip, string numer, bool czy_fisk, string printer_bilet, short printer_bilet_width, long are_czytnik_id, string are_usr)
        {
            Komputer_id = komputer_id;
            Symbol = symbol;
            Nazwa = nazwa;
            Adres_ip = adres_ip;
            Numer = numer;
            Czy_fisk = czy_fisk;
            Printer_bilet = printer_bilet;
            Printer_bilet_width = printer_bilet_width;
            Are_czytnik_id = are_czytnik_id;
            Are_usr = are_usr;
        }

        /// <summary>
        /// Returns the first row the reader yields where adres_ip equals ip or the symbol matches
        /// nazwa, or null when nothing matches. Either condition alone is enough, so a machine
        /// found by symbol can have a different address. Every column except are_czytnik_id is cast
        /// directly, so a NULL in any of them throws InvalidCastException.
        /// </summary>
        public static Komputer GetKomputerFromIPNazwa(RalberiaSQLConnection connection, string ip, string nazwa)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.Parameters.AddWithValue("@ip", ip);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                // UPPER on both sides makes the symbol comparison case-insensitive, so nazwa
                // "kasa1" matches symbol "KASA1".
                command.CommandText = @"
                    select  *		                    
                    from dbo.Komputer
                    WHERE adres_ip = @ip OR UPPER(symbol) = UPPER(@nazwa)";
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    // Read() runs first and moves to the first row. When there is none it returns
                    // false and HasRows is not evaluated.
                    if (reader.Read() && reader.HasRows)
                    {
                        return new Komputer
                        {
                            Adres_ip = (string)reader["adres_ip"],
                            Czy_fisk = (bool)reader["czy_fisk"],
                            Komputer_id = (long)reader["komputer_id"],
                            Nazwa = (string)reader["nazwa"],
                            Numer = (string)reader["numer"],
                            Symbol = (string)reader["symbol"],
                            Printer_bilet = (string)reader["printer_bilet"],
                            Printer_bilet_width = (short)reader["printer_bilet_width"],
                            Are_czytnik_id = reader["are_czytnik_id"] is long ? (long)reader["are_czytnik_id"] : 0,
                            Are_usr = (string)reader["are_usr"]
                        };
                    }
                }
            }
            return
            null;
        }

        /// <summary>
        /// Buffers the whole result of pKomputer_lst in a DataTable, then builds one Komputer per
        /// row. An empty result gives an empty list, never null.
        /// </summary>
        public static List<Komputer> pKomputer_lst(RalberiaSQLConnection connection, long komputer_id)
        {
            List<Komputer> retVal = new List<Komputer>();

            System.Data.DataTable dsSrTrans = new System.Data.DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pKomputer_lst";
                command.Parameters.AddWithValue("@komputer_id", komputer_id);

                using (System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(command))
                {
                    adapter.Fill(dsSrTrans);
                }
                foreach (System.Data.DataRow dr in dsSrTrans.Rows)
                {
                    Komputer c = new Komputer();
                    // ToString turns a NULL text column into an empty string instead of throwing.
                    // are_usr at the end is cast instead, so a NULL there throws.
                    c.Adres_ip = dr["adres_ip"].ToString();
                    c.Czy_fisk = (bool)dr["czy_fisk"];
                    c.Komputer_id = (long)dr["komputer_id"];
                    c.Nazwa = dr["nazwa"].ToString();
                    c.Numer = dr["numer"].ToString();
                    c.Symbol = dr["symbol"].ToString();
                    c.Printer_bilet = dr["printer_bilet"].ToString();
                    c.Printer_bilet_width = (short)dr["printer_bilet_width"];
                    // A NULL are_czytnik_id arrives as DBNull, fails the is-long test and becomes
                    // 0.
                    c.Are_czytnik_id = dr["are_czytnik_id"] is long ? (long)dr["are_czytnik_id"] : 0;
                    c.Are_usr = (string)dr["are_usr"];

                    retVal.Add(c);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Runs pKomputer and copies its outputs into the ref arguments: the possibly changed
        /// komputer_id, the blad code and the info text.
        /// </summary>
        public static void pKomputer(RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, ref long komputer_id, string symbol, string nazwa, string adres_ip, string numer, bool czy_fisk, string printer_bilet, short printer_bilet_width, long are_czytnik_id, string are_usr, ref short blad, ref string info)
        {
            System.Data.SqlClient.SqlCommand cmd = connection.CreateCommand();
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.CommandText = "pKomputer";
            // SqlClient refuses a command on a connection with a pending local transaction unless
            // its Transaction is set, so this ties the call to the caller's transaction.
            cmd.Transaction = transakcja;
            // InputOutput sends the caller's id and lets the procedure overwrite it.
            cmd.Parameters.AddWithValue("@komputer_id", komputer_id).Direction = System.Data.ParameterDirection.InputOutput;
            cmd.Parameters.AddWithValue("@symbol", symbol);
            cmd.Parameters.AddWithValue("@nazwa", nazwa);
            cmd.Parameters.AddWithValue("@adres_ip", adres_ip);
            cmd.Parameters.AddWithValue("@numer", numer);
            cmd.Parameters.AddWithValue("@czy_fisk", czy_fisk);
            cmd.Parameters.AddWithValue("@printer_bilet", printer_bilet);
            cmd.Parameters.AddWithValue("@printer_bilet_width", printer_bilet_width);
            cmd.Parameters.AddWithValue("@are_czytnik_id", are_czytnik_id);
            cmd.Parameters.AddWithValue("@are_usr", are_usr);
            cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt).Direction = System.Data.ParameterDirection.Output;
            cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250).Direction = System.Data.ParameterDirection.Output;

            // Output parameter values are only filled in once the reader is closed, so the reads
            // below must come after this block.
            using (System.Data.SqlClient.SqlDataReader reader = cmd.ExecuteReader())
            {
                reader.Read();
                reader.Close();
            }
            // These casts throw if the procedure leaves any of the outputs NULL.
            komputer_id = (System.Int64)cmd.Parameters["@komputer_id"].Value;
            blad = (System.Int16)cmd.Parameters["@blad"].Value;
            info = (string)cmd.Parameters["@info"].Value;
        }

        /// <summary>
        /// Follows the same pattern as pKomputer, with only the id as input. Here the using block
        /// disposes the command after the outputs are read.
        /// </summary>
        public static void pKomputer_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long komputer_id, ref short blad, ref string info)
        {
            using (System.Data.SqlClient.SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pKomputer_del";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@komputer_id", komputer_id);
                cmd.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt).Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250).Direction = System.Data.ParameterDirection.Output;

                using (System.Data.SqlClient.SqlDataReader reader = cmd.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (System.Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
    }
}
