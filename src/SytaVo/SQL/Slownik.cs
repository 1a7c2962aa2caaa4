/*
 * Represents one Slownik row (two ids, the Slownik name, Nazwa, Konto and an active flag) and
 * wraps the stored procedures that save, delete and list such rows. Save and delete return the
 * procedure's @blad code and @info text through ref arguments. Save also writes back @slownik_id
 * as the procedure leaves it. Listing returns a DataTable, while Parse maps an open IDataReader to
 * typed instances by looking up column ordinals by name first. All database calls use the caller's
 * connection and transaction.
 */
using ZenriBex;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    internal class Slownik
    {
        #region Pola
        #region Slownik_id

        private Int64 _slownik_id;
        public Int64 Slownik_id
        {
            get { return _slownik_id; }
            set { _slownik_id = value; }
        }
        #endregion Slownik_id
        #region Slownik_poz_id

        private Int64 _slownik_poz_id;
        public Int64 Slownik_poz_id
        {
            get { return _slownik_poz_id; }
            set { _slownik_poz_id = value; }
        }
        #endregion Slownik_poz_id
        #region Slownik

        private string _slownik;
        /// <summary>
        /// Named with a trailing underscore because C# forbids a member with the same name as its
        /// enclosing class; it exposes the _slownik field.
        /// </summary>
        public string Slownik_
        {
            get { return _slownik; }
            set { _slownik = value; }
        }
        #endregion Slownik
        #region Nazwa

        private string _nazwa;
        public string Nazwa
        {
            get { return _nazwa; }
            set { _nazwa = value; }
        }
        #endregion Nazwa
        #region Konto

        private string _konto;
        public string Konto
        {
            get { return _konto; }
            set { _konto = value; }
        }
        #endregion Konto
        #region Czy_aktywny

        private bool _czy_aktywny;
        public bool Czy_aktywny
        {
            get { return _czy_aktywny; }
            set { _czy_aktywny = value; }
        }
        #endregion Czy_aktywny
        #endregion Pola

        /// <summary>
        /// Private so that only Parse can start from an empty instance, whose fields it then sets
        /// directly.
        /// </summary>
        private Slownik()
        {
        }

        /// <summary>
        /// Copy constructor that copies all six fields; the string fields end up referencing the
        /// same immutable string objects. A null argument throws NullReferenceException.
        /// </summary>
        public Slownik(Slownik slownik)
        {
            _slownik_id = slownik._slownik_id;
            _slownik_poz_id = slownik._slownik_poz_id;
            _slownik = slownik._slownik;
            _nazwa = slownik._nazwa;
            _konto = slownik._konto;
            _czy_aktywny = slownik._czy_aktywny;
        }
            
        public Slownik(
            Int64 slownik_id,
            Int64 slownik_poz_id,
            string slownik,
            string nazwa,
            string konto,
            bool czy_aktywny
        )
        {
            _slownik_id = slownik_id;
            _slownik_poz_id = slownik_poz_id;
            _slownik = slownik;
            _nazwa = nazwa;
            _konto = konto;
            _czy_aktywny = czy_aktywny;
        }

        #region pSlownik
        public static void pSlownik(RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 slownik_id, string nazwa, bool czy_sql, string sqlexe, Int64 obiekt_id, ref Int16 blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pSlownik";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@slownik_id", slownik_id).Direction = ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@czy_sql", czy_sql);
                command.Parameters.AddWithValue("@sqlexe", sqlexe);
                command.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                command.Parameters.Add("@blad", SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@info", SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = ParameterDirection.Output;
                // Any results are discarded. The reader must be closed before the output
                // parameters carry the procedure's values, so they are read only after this block.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
                // These casts require non-NULL outputs: a NULL comes back as DBNull and the cast
                // throws InvalidCastException, leaving the remaining ref arguments unchanged.
                slownik_id = (Int64)command.Parameters["@slownik_id"].Value;
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }
        #endregion pSlownik

        #region pSlownik_del
        public static void pSlownik_del(RalberiaSQLConnection connection, SqlTransaction transakcja, Int16 tryb, Int64 slownik_id, string nazwa, Int64 usr_id, string usr_del, ref Int16 blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pSlownik_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@tryb", tryb);
                command.Parameters.AddWithValue("@slownik_id", slownik_id);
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
        #endregion pSlownik_del

        #region pSlownik_lst
        /// <summary>
        /// Returns the first result set of pSlownik_lst for the given id as a DataTable. An empty
        /// result yields a table with its columns but no rows.
        /// </summary>
        public static DataTable pSlownik_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 slownik_id)
        {
            DataTable dataTable = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "pSlownik_lst";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@slownik_id", slownik_id);
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
					adapter.Fill(dataTable);
				}
			}
            return dataTable;
        }
        #endregion pSlownik_lst

        #region Parse
        /// <summary>
        /// Parse IDataReader to Slownik
        /// </summary>
        public static List<Slownik> Parse(IDataReader reader)
        {
            List<Slownik> lista = new List<Slownik>();
            #region Zmienne
            int iSlownik_id = -1;
            int iSlownik_poz_id = -1;
            int iSlownik = -1;
            int iNazwa = -1;
            int iKonto = -1;
            int iCzy_aktywny = -1;
            #endregion Zmienne
            // Column ordinals are resolved once from the schema, with the first field as the name
            // and the second as the ordinal. Names are case-sensitive, unknown columns are
            // ignored, and a repeated name keeps its last ordinal.
            foreach (DataRow row in reader.GetSchemaTable().Rows)
            {
                switch (row[0].ToString())
                {
                    #region Ordy
                    case "slownik_id": { iSlownik_id = (int)row[1]; break; }
                    case "slownik_poz_id": { iSlownik_poz_id = (int)row[1]; break; }
                    case "slownik": { iSlownik = (int)row[1]; break; }
                    case "nazwa": { iNazwa = (int)row[1]; break; }
                    case "konto": { iKonto = (int)row[1]; break; }
                    case "czy_aktywny": { iCzy_aktywny = (int)row[1]; break; }
							#endregion Ordy
                }
            }
            #region Odczyt kolumn
            while (reader.Read())
            {
                // The private constructor is used here, and fields are assigned directly,
                // bypassing the property setters.
                Slownik rekord = new Slownik();
                // Missing or NULL columns fall back to 0, an empty string or false. Present values
                // are cast directly, so slownik_id must come back as bigint: an int column would
                // throw InvalidCastException even though its value fits.
                rekord._slownik_id = iSlownik_id >= 0 && !reader.IsDBNull(iSlownik_id) ? (Int64)reader[iSlownik_id] : default(Int64);
                rekord._slownik_poz_id = iSlownik_poz_id >= 0 && !reader.IsDBNull(iSlownik_poz_id) ? (Int64)reader[iSlownik_poz_id] : default(Int64);
                rekord._slownik = iSlownik >= 0 && !reader.IsDBNull(iSlownik) ? (string)reader[iSlownik] : "";
                rekord._nazwa = iNazwa >= 0 && !reader.IsDBNull(iNazwa) ? (string)reader[iNazwa] : "";
                rekord._konto = iKonto >= 0 && !reader.IsDBNull(iKonto) ? (string)reader[iKonto] : "";
                rekord._czy_aktywny = iCzy_aktywny >= 0 && !reader.IsDBNull(iCzy_aktywny) ? (bool)reader[iCzy_aktywny] : default(bool);
                lista.Add(rekord);
            }
            #endregion Odczyt kolumn

            return lista;
        }
        #endregion Parse
    }
}
