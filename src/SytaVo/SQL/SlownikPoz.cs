/*
 * Represents one Slownik position row (uid, Slownik id, position id and name) and wraps the stored
 * procedures that save, delete and list positions. Save and delete mirror the Slownik ones: fixed
 * input parameters, plus @blad and a 250-character @info returned through ref arguments. On save,
 * the position id is also written back from an input-output parameter. Two overloads list
 * positions into a DataTable, one through pSlownikPoz_lst and one by running caller-supplied
 * command text. Parse maps an IDataReader to instances, filling only the four fields the class
 * declares.
 */
using ZenriBex;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    internal class SlownikPoz
    {
        private Int64 _slownik_uid;
        public Int64 Slownik_uid
        {
            get { return _slownik_uid; }
            set { _slownik_uid = value; }
        }
        private Int64 _slownik_id;
        public Int64 Slownik_id
        {
            get { return _slownik_id; }
            set { _slownik_id = value; }
        }
        private Int64 _slownik_poz_id;
        public Int64 Slownik_poz_id
        {
            get { return _slownik_poz_id; }
            set { _slownik_poz_id = value; }
        }
        private string _nazwa;
        public string Nazwa
        {
            get { return _nazwa; }
            set { _nazwa = value; }
        }

        #region pSlownikPoz
        /// <summary>
        /// Sends the owning slownik_id, the name, konto and the active flag. slownik_poz_id goes
        /// in, and the procedure's value is copied back to the caller. A null nazwa or konto string
        /// is treated by SqlClient as a parameter not supplied.
        /// </summary>
        public static void pSlownikPoz(RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 slownik_poz_id, Int64 slownik_id, string nazwa, string konto, bool czy_aktywny, ref Int16 blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pSlownikPoz";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@slownik_poz_id", slownik_poz_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@slownik_id", slownik_id);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@konto", konto);
                command.Parameters.AddWithValue("@czy_aktywny", czy_aktywny);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                // Output values become available only after the reader is closed, so the reads
                // below follow this block.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // Non-NULL outputs are required: a DBNull here makes the cast throw
                // InvalidCastException, and the ref arguments not yet assigned keep their old
                // values.
                slownik_poz_id = (Int64)command.Parameters["@slownik_poz_id"].Value;
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }
        #endregion pSlownikPoz

        #region pSlownikPoz_del
        public static void pSlownikPoz_del(RalberiaSQLConnection connection, SqlTransaction transakcja, Int16 tryb, Int64 slownik_poz_id, string nazwa, Int64 usr_id, string usr_del, ref Int16 blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pSlownikPoz_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@tryb", tryb);
                command.Parameters.AddWithValue("@slownik_poz_id", slownik_poz_id);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@usr_id", usr_id);
                command.Parameters.AddWithValue("@usr_del", usr_del);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }
        #endregion pSlownikPoz_del

        #region pSlownikPoz_lst
        /// <summary>
        /// Lists positions filtered by both ids; how values such as 0 act as filters is decided
        /// inside pSlownikPoz_lst.
        /// </summary>
        public static DataTable pSlownikPoz_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 slownik_poz_id, Int64 slownik_id)
        {
            DataTable dataTable = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pSlownikPoz_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@slownik_poz_id", slownik_poz_id);
                command.Parameters.AddWithValue("@slownik_id", slownik_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
					adapter.Fill(dataTable);
				}
			}
            return dataTable;
        }
        #endregion pSlownikPoz_lst
        #region pSlownikPoz_lst
        /// <summary>
        /// Runs the given text as a plain SQL command and returns the rows it produces. No
        /// transaction is set on the command, so it cannot be used while the connection has a
        /// pending local transaction.
        /// </summary>
        public static DataTable pSlownikPoz_lst(RalberiaSQLConnection connection, string command)
        {
            using (SqlCommand sqlCommand = connection.CreateCommand())
            {
                DataTable dataTable = new DataTable();
                sqlCommand.CommandType = CommandType.Text;
                sqlCommand.CommandText = command;
                sqlCommand.ExecuteNonQuery();
                using (SqlDataAdapter adapter = new SqlDataAdapter(sqlCommand))
                {
                    adapter.Fill(dataTable);
                }

                return dataTable;
            }
        }
        #endregion pSlownikPoz_lst

        #region Parse
        /// <summary>
        /// Parse IDataReader to SlownikPoz
        /// </summary>
        public static List<SlownikPoz> Parse(IDataReader reader)
        {
            List<SlownikPoz> lista = new List<SlownikPoz>();
            #region Zmienne
            int iSlownik_uid = -1;
            int iSlownik_id = -1;
            int iSlownik_poz_id = -1;
            int iNazwa = -1;
            #endregion Zmienne
            // Same lookup as the other Parse methods: schema rows give name and ordinal, matched
            // case-sensitively, and absent columns stay at -1.
            foreach (DataRow row in reader.GetSchemaTable().Rows)
            {
                switch (row[0].ToString())
                {
                    #region Ordy
                    case "slownik_uid": { iSlownik_uid = (int)row[1]; break; }
                    case "slownik_id": { iSlownik_id = (int)row[1]; break; }
                    case "slownik_poz_id": { iSlownik_poz_id = (int)row[1]; break; }
                    case "nazwa": { iNazwa = (int)row[1]; break; }
                    #endregion Ordy
                }
            }
            #region Odczyt kolumn
            while (reader.Read())
            {
                // Created through the implicit public parameterless constructor, since SlownikPoz
                // declares no other.
                SlownikPoz rekord = new SlownikPoz();
                // All three ids must come back as bigint to be cast to Int64. Missing or NULL ids
                // become 0, and a missing or NULL nazwa becomes an empty string.
                rekord._slownik_uid = iSlownik_uid >= 0 && !reader.IsDBNull(iSlownik_uid) ? (Int64)reader[iSlownik_uid] : default(Int64);
                rekord._slownik_id = iSlownik_id >= 0 && !reader.IsDBNull(iSlownik_id) ? (Int64)reader[iSlownik_id] : default(Int64);
                rekord._slownik_poz_id = iSlownik_poz_id >= 0 && !reader.IsDBNull(iSlownik_poz_id) ? (Int64)reader[iSlownik_poz_id] : default(Int64);
                rekord._nazwa = iNazwa >= 0 && !reader.IsDBNull(iNazwa) ? (string)reader[iNazwa] : "";
                lista.Add(rekord);
            }
            #endregion Odczyt kolumn

            return lista;
        }
        #endregion Parse
    }
}
