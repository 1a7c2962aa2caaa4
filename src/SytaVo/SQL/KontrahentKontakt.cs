/*
 * Defines a record with eight fields for contact data of a counterparty and the stored-procedure
 * calls that write, delete and list those records. Register and delete send their values to
 * pKontrahentKontakt and pKontrahentKontakt_del. They then read back the status code and message,
 * and register also reads the contact id. The list call returns an untyped DataTable, while Parse
 * turns any open IDataReader into a list of these records. Parse finds columns by name from the
 * reader's schema, so records can be built from any result set that has some or all of the
 * matching columns. Since the constructor is private, Parse is the only way shown to create
 * instances.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL
{
    /// <summary>
    /// Rekord tablicy 'KontrahentKontakt'
    /// </summary>
    class KontrahentKontakt{

        /// <summary>
        /// Backing fields that Parse assigns directly; columns absent from the reader, or NULL,
        /// leave 0 for numbers and "" for strings.
        /// </summary>
        private long _kontakt_id;
        private long _kontrahent_id;
        private string _kontakt;
        private string _telefon1;
        private string _telefon2;
        private string _email;
        private string _opis;
        private short _sort;

        /// <summary>
        /// Kontakt_id
        /// </summary>
        public long Kontakt_id
        {
            get { return _kontakt_id; }
            set { _kontakt_id = value; }
        }

        /// <summary>
        /// Kontrahent_id
        /// </summary>
        public long Kontrahent_id
        {
            get { return _kontrahent_id; }
            set { _kontrahent_id = value; }
        }

        /// <summary>
        /// Kontakt
        /// </summary>
        public string Kontakt
        {
            get { return _kontakt; }
            set { _kontakt = value; }
        }

        /// <summary>
        /// Telefon1
        /// </summary>
        public string Telefon1
        {
            get { return _telefon1; }
            set { _telefon1 = value; }
        }

        /// <summary>
        /// Telefon2
        /// </summary>
        public string Telefon2
        {
            get { return _telefon2; }
            set { _telefon2 = value; }
        }

        /// <summary>
        /// Email
        /// </summary>
        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        /// <summary>
        /// Opis
        /// </summary>
        public string Opis
        {
            get { return _opis; }
            set { _opis = value; }
        }

        /// <summary>
        /// Sort
        /// </summary>
        public short Sort
        {
            get { return _sort; }
            set { _sort = value; }
        }


        /// <summary>
        /// Private, so instances come only from Parse inside this class.
        /// </summary>
        private KontrahentKontakt()
        {

        }

        /// <summary>
        /// Rejestruj sposoby komunikowania się z kontrahentem
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="transakcja"></param>
        /// <param name="kontakt_id"></param>
        /// <param name="kontrahent_id"></param>
        /// <param name="kontakt"></param>
        /// <param name="telefon1"></param>
        /// <param name="telefon2"></param>
        /// <param name="email"></param>
        /// <param name="opis"></param>
        /// <param name="sort"></param>
        /// <param name="blad"></param>
        /// <param name="info"></param>
        public static void pKontrahentKontakt(RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, ref long kontakt_id, 
            long kontrahent_id, string kontakt, string telefon1, string telefon2, string email, string opis, short sort, ref short blad, ref string info)
        {
            // Same flow as the other register wrappers: build parameters, run the reader once,
            // close it, then copy outputs into the ref arguments.
            using (SqlCommand pCommand = connection.CreateCommand())
            {
                pCommand.CommandType = CommandType.StoredProcedure;
                pCommand.CommandText = "pKontrahentKontakt";
                pCommand.Transaction = transakcja;
                // AddWithValue returns the new parameter, so its direction is set in the same
                // statement; the caller's kontakt_id is sent and later replaced by the procedure's
                // value.
                pCommand.Parameters.AddWithValue("@kontakt_id", kontakt_id).Direction = ParameterDirection.InputOutput;
                pCommand.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);
                // String values get an NVarChar type sized to the value; a null string leaves
                // Value null, which SqlClient treats as the parameter not being supplied, unlike
                // DBNull.Value.
                pCommand.Parameters.AddWithValue("@kontakt", kontakt);
                pCommand.Parameters.AddWithValue("@telefon1", telefon1);
                pCommand.Parameters.AddWithValue("@telefon2", telefon2);
                pCommand.Parameters.AddWithValue("@email", email);
                pCommand.Parameters.AddWithValue("@opis", opis);
                pCommand.Parameters.AddWithValue("@sort", sort);
                pCommand.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                pCommand.Parameters["@blad"].Direction = ParameterDirection.Output;
                pCommand.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                pCommand.Parameters["@info"].Direction = ParameterDirection.Output;


                using (SqlDataReader pReader = pCommand.ExecuteReader())
                {
                    pReader.Read();
                    pReader.Close();
                }

                // The casts assume non-null outputs; a NULL from the procedure arrives as DBNull
                // and the cast throws.
                kontakt_id = (System.Int64)pCommand.Parameters["@kontakt_id"].Value;
                blad = (System.Int16)pCommand.Parameters["@blad"].Value;
                info = (System.String)pCommand.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Usuń 
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="transakcja"></param>
        /// <param name="kontakt_id"></param>
        /// <param name="symbol"></param>
        /// <param name="usr_id"></param>
        /// <param name="usr_del"></param>
        /// <param name="blad"></param>
        /// <param name="info"></param>
        public static void pKontrahentKontakt_del(RalberiaSQLConnection connection, System.Data.SqlClient.SqlTransaction transakcja, long kontakt_id, string symbol, long usr_id, string usr_del, ref short blad, ref string info)
        {
            using (SqlCommand pCommand = connection.CreateCommand())
            {
                pCommand.CommandType = CommandType.StoredProcedure;
                pCommand.CommandText = "pKontrahentKontakt_del";
                pCommand.Transaction = transakcja;
                // symbol, usr_id and usr_del go to the procedure alongside the id; their use is
                // decided there.
                pCommand.Parameters.AddWithValue("@kontakt_id", kontakt_id);
                pCommand.Parameters.AddWithValue("@symbol", symbol);
                pCommand.Parameters.AddWithValue("@usr_id", usr_id);
                pCommand.Parameters.AddWithValue("@usr_del", usr_del);
                pCommand.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                pCommand.Parameters["@blad"].Direction = ParameterDirection.Output;
                pCommand.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                pCommand.Parameters["@info"].Direction = ParameterDirection.Output;


                // Closing the reader before reading the outputs is what makes @blad and @info hold
                // the procedure's values.
                using (SqlDataReader pReader = pCommand.ExecuteReader())
                {
                    pReader.Read();
                    pReader.Close();
                }

                blad = (System.Int16)pCommand.Parameters["@blad"].Value;
                info = (System.String)pCommand.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Lista sposobów komunikowania się z kontrahentem
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="kontakt_id"></param>
        /// <param name="kontrahent_id"></param>
        /// <returns></returns>
        public static System.Data.DataTable pKontrahentKontakt_lst(RalberiaSQLConnection connection, long kontakt_id, long kontrahent_id)
        {
            DataTable pTable = new DataTable();

            // No transaction is set on this command here, unlike the write methods; the two ids
            // are sent as given as filters.
            using (SqlCommand pCommand = connection.CreateCommand())
            {
                pCommand.CommandType = CommandType.StoredProcedure;
                pCommand.CommandText = "pKontrahentKontakt_lst";
                pCommand.Parameters.AddWithValue("@kontakt_id", kontakt_id);
                pCommand.Parameters.AddWithValue("@kontrahent_id", kontrahent_id);

                using (SqlDataAdapter pAdapter = new SqlDataAdapter(pCommand))
                {
                    pAdapter.Fill(pTable);
                }
            }

            return pTable;
        }


        /// <summary>
        /// Wczytaj rekord tablicy 'KontrahentKontakt'
        /// </summary>
        /// <param name="reader"></param>
        public static List<KontrahentKontakt> Parse(IDataReader reader)
        {
            // Returns an empty list when the reader has no rows or no matching columns.
            List<KontrahentKontakt> listRec = new List<KontrahentKontakt>();

            // Ordinals of the eight expected columns; -1 marks a column the reader does not have.
            int
                iField0 = -1,
                iField1 = -1,
                iField2 = -1,
                iField3 = -1,
                iField4 = -1,
                iField5 = -1,
                iField6 = -1,
                iField7 = -1;

            // Each schema row describes one result column, with item 0 the column name and item 1
            // its ordinal. Matching is exact and case-sensitive, so "Email" would not map and that
            // field would stay "". For example, a result with columns kontakt_id, email, sort at
            // ordinals 0, 1 and 2 sets iField0=0, iField5=1 and iField7=2 and leaves the rest at
            // -1.
            foreach (System.Data.DataRow reader_Row in reader.GetSchemaTable().Rows)
            {
                switch (reader_Row[0].ToString())
                {
                    case "kontakt_id":
                        iField0 = (int)reader_Row[1];
                        break;

                    case "kontrahent_id":
                        iField1 = (int)reader_Row[1];
                        break;

                    case "kontakt":
                        iField2 = (int)reader_Row[1];
                        break;

                    case "telefon1":
                        iField3 = (int)reader_Row[1];
                        break;

                    case "telefon2":
                        iField4 = (int)reader_Row[1];
                        break;

                    case "email":
                        iField5 = (int)reader_Row[1];
                        break;

                    case "opis":
                        iField6 = (int)reader_Row[1];
                        break;

                    case "sort":
                        iField7 = (int)reader_Row[1];
                        break;
                }
            }

            // Consumes every remaining row of the current result set; the reader is neither
            // advanced to another result nor closed here.
            while (reader.Read())
            {
                KontrahentKontakt _item = new KontrahentKontakt();
                
                // Each field is read only if its column exists and is non-null. The casts need the
                // exact CLR types (bigint to Int64, smallint to Int16, character to String), so an
                // int column for kontakt_id would throw InvalidCastException. With the example
                // above, a row (7, NULL, 3) gives kontakt_id 7, email "", sort 3 and 0 or ""
                // elsewhere.
                _item._kontakt_id = iField0 >= 0 && !reader.IsDBNull(iField0) ? (System.Int64)reader[iField0] : (System.Int64)0;
                _item._kontrahent_id = iField1 >= 0 && !reader.IsDBNull(iField1) ? (System.Int64)reader[iField1] : (System.Int64)0;
                _item._kontakt = iField2 >= 0 && !reader.IsDBNull(iField2) ? (System.String)reader[iField2] : "";
                _item._telefon1 = iField3 >= 0 && !reader.IsDBNull(iField3) ? (System.String)reader[iField3] : "";
                _item._telefon2 = iField4 >= 0 && !reader.IsDBNull(iField4) ? (System.String)reader[iField4] : "";
                _item._email = iField5 >= 0 && !reader.IsDBNull(iField5) ? (System.String)reader[iField5] : "";
                _item._opis = iField6 >= 0 && !reader.IsDBNull(iField6) ? (System.String)reader[iField6] : "";
                _item._sort = iField7 >= 0 && !reader.IsDBNull(iField7) ? (System.Int16)reader[iField7] : (System.Int16)0;

                listRec.Add(_item);
            }

            return listRec;
        }
    }
}
