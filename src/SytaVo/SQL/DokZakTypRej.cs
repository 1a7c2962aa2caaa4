/*
 * Wraps the save, delete and list stored procedures for one record type and holds one row of its
 * data, an id and a name. Save and delete join the caller's transaction and return blad and info.
 * Save also writes back the id. The list call runs outside any transaction. Parse turns an open
 * reader into a list of instances. It finds column ordinals by name from the schema, then reads
 * each row, with 0 or an empty string for missing or NULL values.
 */
using ZenriBex;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    class DokZakTypRej
    {
        /// <summary>
        /// typ_rej_id is InputOutput, so the procedure can replace it. nazwa and aktywny are
        /// inputs, and blad and info are output only.
        /// </summary>
        public static void pDokZakTypRej(RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 typ_rej_id, string nazwa, bool aktywny, ref Int16 blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pDokZakTypRej";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@typ_rej_id", typ_rej_id).Direction = System.Data.ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@aktywny", aktywny);
                command.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                // Closing the reader here is what makes the output parameter values available to
                // the reads that follow.
                using (SqlDataReader dr = command.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                // These casts unbox exactly, so a NULL output arrives as DBNull and throws
                // InvalidCastException.
                typ_rej_id = (Int64)command.Parameters["@typ_rej_id"].Value;            
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;            
            }
        }




        /// <summary>
        /// The id goes in as input only. The outcome comes back solely through blad and info.
        /// </summary>
        public static void pDokZakTypRej_del(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 typ_rej_id, string nazwa, string usr_nazwa, ref Int16 blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pDokZakTypRej_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@typ_rej_id", typ_rej_id);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                command.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                using (SqlDataReader dr = command.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }
            
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;
            }
        }


        /// <summary>
        /// No transaction is set, so this cannot run while the connection has a pending local
        /// transaction. An empty result gives a table with columns and no rows.
        /// </summary>
        public static System.Data.DataTable pDokZakTypRej_lst(RalberiaSQLConnection connection, Int64 typ_rej_id)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pDokZakTypRej_lst";
                command.Parameters.AddWithValue("@typ_rej_id", typ_rej_id);

                using (SqlDataAdapter da = new SqlDataAdapter(command))
                {
                    da.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Parse fills these fields directly through the private constructor.
        /// </summary>
        private Int64 _typ_rej_id;
        private string _nazwa;

        public Int64 Typ_rej_id { get { return _typ_rej_id; } set { _typ_rej_id = value; } }
        public string Nazwa { get { return _nazwa; } set { _nazwa = value; } }

        private DokZakTypRej()
        {
        }

        /// <summary>
        /// Stores both arguments unchanged. A null name stays null here, unlike in Parse.
        /// </summary>
        public DokZakTypRej(Int64 typ_rej_id, string nazwa)
        {
            _typ_rej_id = typ_rej_id;
            _nazwa = nazwa;
        }

        /// <summary>
        /// Consumes the remaining rows of the reader's current result set without closing the
        /// reader. Example: columns typ_rej_id and nazwa give ordinals 0 and 1, and the row (4,
        /// NULL) becomes _typ_rej_id 4 and _nazwa "". If nazwa is absent, its ordinal stays -1 and
        /// every name is "".
        /// </summary>
        public static List<DokZakTypRej> Parse(System.Data.IDataReader reader)
        {
            List<DokZakTypRej> result = new List<DokZakTypRej>();

            int _typ_rej_idOrdinal = -1;
            int _nazwaOrdinal = -1;

            foreach (System.Data.DataRow dr in reader.GetSchemaTable().Rows)
            {
                // Schema column 0 is ColumnName and column 1 is ColumnOrdinal. Matching is
                // case-sensitive, and any other column is ignored.
                string ordName = dr[0].ToString();

							              	
               	switch(ordName)
            	{
									case "typ_rej_id":
										_typ_rej_idOrdinal = (int)dr[1];
										break;
									case "nazwa":
										_nazwaOrdinal = (int)dr[1];
										break;
                                
                
                }
            
            }
            
            // wlasciwy odczyt danych z datareader
            while (reader.Read())
            {
                DokZakTypRej obj = new DokZakTypRej();

						// typ_rej_id must be bigint, because an int column fails the Int64
						// unboxing with InvalidCastException.
						obj._typ_rej_id = _typ_rej_idOrdinal >= 0 && !reader.IsDBNull(_typ_rej_idOrdinal) ? (Int64)reader[_typ_rej_idOrdinal] : (Int64)0;
						obj._nazwa = _nazwaOrdinal >= 0 && !reader.IsDBNull(_nazwaOrdinal) ? (string)reader[_nazwaOrdinal] : "";
                result.Add(obj);
            }
            return result;
        }
    }
}
