/*
 * Wraps the save, delete and list stored procedures for one record type, plus a lookup keyed by
 * typ_id and towar_id. Each wrapper returns its result as a DataTable or through ref parameters.
 * The class also holds one row of data in instance fields. An instance is built either through the
 * public constructor or by Parse. Parse first resolves each known column's ordinal from the
 * reader's schema, then reads every row. It fills in 0, false or an empty string wherever a column
 * is missing or NULL. The static wrappers and the instance fields share no state.
 */
using ZenriBex;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    class DokZakTyp
    {
        /// <summary>
        /// typ_id is sent as InputOutput, while typ_id_tmp, czy_podrzedny and the other arguments
        /// are plain inputs. On return, typ_id, blad and info hold what the procedure wrote.
        /// Nothing changes in the caller if execution throws.
        /// </summary>
        public static void pDokZakTyp(RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 typ_id, Int64 typ_id_tmp, bool czy_podrzedny, bool aktywny, string nazwa, Int64 typ_rej_id, Int64 typ_ksi_id, Int64 typ_vat_id, Int64 grupa_id, bool czy_brutto, string opis, bool czy_dom_w_rej, Int64 vat_id, string konto, Int16 sort, ref Int16 blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pDokZakTyp";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@typ_id", typ_id).Direction = System.Data.ParameterDirection.InputOutput;
                command.Parameters.AddWithValue("@typ_id_tmp", typ_id_tmp);
                command.Parameters.AddWithValue("@czy_podrzedny", czy_podrzedny);
                command.Parameters.AddWithValue("@aktywny", aktywny);
                command.Parameters.AddWithValue("@nazwa", nazwa);
                command.Parameters.AddWithValue("@typ_rej_id", typ_rej_id);
                command.Parameters.AddWithValue("@typ_ksi_id", typ_ksi_id);
                command.Parameters.AddWithValue("@typ_vat_id", typ_vat_id);
                command.Parameters.AddWithValue("@grupa_id", grupa_id);
                command.Parameters.AddWithValue("@czy_brutto", czy_brutto);
                command.Parameters.AddWithValue("@opis", opis);
                command.Parameters.AddWithValue("@czy_dom_w_rej", czy_dom_w_rej);
                command.Parameters.AddWithValue("@vat_id", vat_id);
                command.Parameters.AddWithValue("@konto", konto);
                command.Parameters.AddWithValue("@sort", sort);
                command.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                command.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                command.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;

                // Output parameters are filled only once the reader is closed, so this close must
                // come before the three reads below. Returned rows are ignored.
                using (SqlDataReader dr = command.ExecuteReader())
                {
                    dr.Read();
                    dr.Close();
                }

                // A NULL output turns Value into DBNull, and the unboxing cast then throws
                // InvalidCastException instead of returning a default.
                typ_id = (Int64)command.Parameters["@typ_id"].Value;            
                blad = (Int16)command.Parameters["@blad"].Value;
                info = (string)command.Parameters["@info"].Value;            
            }
        }

       
        /// <summary>
        /// Reports the outcome only through blad and info. The id is input only and is not written
        /// back.
        /// </summary>
        public static void pDokZakTyp_del(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 typ_id, string nazwa, string usr_nazwa, ref Int16 blad, ref string info)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pDokZakTyp_del";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@typ_id", typ_id);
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
        /// No transaction is attached, so the call fails while the connection has a pending local
        /// transaction. With no matching rows the table has columns but no rows.
        /// </summary>
        public static System.Data.DataTable pDokZakTyp_lst(RalberiaSQLConnection connection, Int64 typ_id)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pDokZakTyp_lst";
                command.Parameters.AddWithValue("@typ_id", typ_id);

                using (SqlDataAdapter da = new SqlDataAdapter(command))
                {
                    da.Fill(dt);
                }
            }
            return dt;
        }


        /// <summary>
        /// Passes both ids as bigint inputs and returns the procedure's rows unchanged. Like the
        /// list call, it runs outside any transaction.
        /// </summary>
        public static System.Data.DataTable pDokZakTypTowarGet(RalberiaSQLConnection connection, Int64 typ_id, Int64 towar_id)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "pDokZakTypTowarGet";
                command.Parameters.AddWithValue("@typ_id", typ_id);
                command.Parameters.AddWithValue("@towar_id", towar_id);

                using (SqlDataAdapter da = new SqlDataAdapter(command))
                {
                    da.Fill(dt);
                }
            }
            return dt;
        }    

        /// <summary>
        /// These fields hold one row. Parse writes them directly, without going through the public
        /// properties.
        /// </summary>
        private Int64 _typ_id;
        private Int64 _typ_id_nad;
        private bool _aktywny;
        private bool _czy_grupa;
        private Int64 _typ_kp_id;
        private Int64 _typ_vat_id;
        private string _konto;
        private bool _czy_brutto;
        private string _nazwa;
        private string _nazwa_kpir;
        private string _nazwa_vat;
        private string _opis;
        private string _vat;
        /// <summary>
        /// Sort is private, so outside code can set it only through the constructor and cannot read
        /// it back.
        /// </summary>
        private Int16 Sort { get; set; }

        public Int64 Typ_id { get { return _typ_id; } set { _typ_id = value; } }
        public Int64 Typ_id_nad { get { return _typ_id_nad; } set { _typ_id_nad = value; } }
        public bool Aktywny { get { return _aktywny; } set { _aktywny = value; } }
        public bool Czy_grupa { get { return _czy_grupa; } set { _czy_grupa = value; } }
        public Int64 Typ_kp_id { get { return _typ_kp_id; } set { _typ_kp_id = value; } }
        public Int64 Typ_vat_id { get { return _typ_vat_id; } set { _typ_vat_id = value; } }
        public string Konto { get { return _konto; } set { _konto = value; } }
        public bool Czy_brutto { get { return _czy_brutto; } set { _czy_brutto = value; } }
        public string Nazwa { get { return _nazwa; } set { _nazwa = value; } }
        public string Nazwa_kpir { get { return _nazwa_kpir; } set { _nazwa_kpir = value; } }
        public string Nazwa_vat { get { return _nazwa_vat; } set { _nazwa_vat = value; } }
        public string Opis { get { return _opis; } set { _opis = value; } }
        public string Vat { get { return _vat; } set { _vat = value; } }


        /// <summary>
        /// Used only by Parse, which creates a blank object and then assigns every field from the
        /// current row.
        /// </summary>
        private DokZakTyp()
        {
        }

        /// <summary>
        /// Copies each argument into its field as given, with no checks, so null strings stay null.
        /// Parse, by contrast, replaces them with empty strings.
        /// </summary>
        public DokZakTyp(Int64 typ_id, Int64 typ_id_nad, bool aktywny, bool czy_grupa, Int64 typ_kp_id, Int64 typ_vat_id,
            bool czy_brutto, string nazwa, string nazwa_kpir, string nazwa_vat, string opis, string vat, string konto, Int16 sort)
        {
            _typ_id = typ_id;
            _typ_id_nad = typ_id_nad;
            _aktywny = aktywny;
            _czy_grupa = czy_grupa;
            _typ_kp_id = typ_kp_id;
            _typ_vat_id = typ_vat_id;
            _czy_brutto = czy_brutto;
            _nazwa = nazwa;
            _nazwa_kpir = nazwa_kpir;
            _nazwa_vat = nazwa_vat;
            _opis = opis;
            _vat = vat;
            _konto = konto;
            this.Sort = sort;
        }

        /// <summary>
        /// Reads every remaining row of the reader's current result set into a new list. The reader
        /// is not closed. An empty result set gives an empty list.
        /// </summary>
        public static List<DokZakTyp> Parse(System.Data.IDataReader reader)
        {
            List<DokZakTyp> result = new List<DokZakTyp>();

            // -1 means the result set has no such column. The row reads below test for it before
            // touching the reader.
            int _typ_idOrdinal = -1;
            int _typ_id_nadOrdinal = -1;
            int _aktywnyOrdinal = -1;
            int _czy_grupaOrdinal = -1;
            int _typ_kp_idOrdinal = -1;
            int _typ_vat_idOrdinal = -1;
            int _czy_bruttoOrdinal = -1;
            int _nazwaOrdinal = -1;
            int _nazwa_kpirOrdinal = -1;
            int _nazwa_vatOrdinal = -1;
            int _opisOrdinal = -1;
            int _vatOrdinal = -1;
            int _kontoOrdinal = -1;
            int SortOrdinal = -1;

            // In the schema table, column 0 is ColumnName and column 1 is ColumnOrdinal. Names
            // match case-sensitively. Unknown columns are skipped, and with a duplicate name the
            // last one wins. Example: columns typ_id, nazwa, sort give ordinals 0, 1 and 2, and
            // the rest stay -1.
            foreach (System.Data.DataRow dr in reader.GetSchemaTable().Rows)
            {
                string ordName = dr[0].ToString();

							              	
               	switch(ordName)
            	{
									case "typ_id":
										_typ_idOrdinal = (int)dr[1];
										break;
									case "typ_id_nad":
										_typ_id_nadOrdinal = (int)dr[1];
										break;
									case "aktywny":
										_aktywnyOrdinal = (int)dr[1];
										break;
									case "czy_grupa":
										_czy_grupaOrdinal = (int)dr[1];
										break;
									case "typ_kp_id":
										_typ_kp_idOrdinal = (int)dr[1];
										break;
									case "typ_vat_id":
										_typ_vat_idOrdinal = (int)dr[1];
										break;
									case "czy_brutto":
										_czy_bruttoOrdinal = (int)dr[1];
										break;
									case "nazwa":
										_nazwaOrdinal = (int)dr[1];
										break;
									case "nazwa_kpir":
										_nazwa_kpirOrdinal = (int)dr[1];
										break;
									case "nazwa_vat":
										_nazwa_vatOrdinal = (int)dr[1];
										break;
									case "opis":
										_opisOrdinal = (int)dr[1];
										break;
									case "vat":
										_vatOrdinal = (int)dr[1];
										break;
									case "konto":
										_kontoOrdinal = (int)dr[1];
										break;
									case "sort":
										SortOrdinal = (int)dr[1];
										break;								
                                
                
                }
            
            }
            
            // wlasciwy odczyt danych z datareader
            while (reader.Read())
            {
                DokZakTyp obj = new DokZakTyp();

						// Unboxing needs exact types: bigint for ids, bit for flags and a
						// character type for text. An int column here throws InvalidCastException.
						// Example: the row (7, NULL, 3) under typ_id, nazwa, sort gives _typ_id 7,
						// _nazwa "", Sort 3, and 0, false or "" everywhere else.
						obj._typ_id = _typ_idOrdinal >= 0 && !reader.IsDBNull(_typ_idOrdinal) ? (Int64)reader[_typ_idOrdinal] : (Int64)0;
						obj._typ_id_nad = _typ_id_nadOrdinal >= 0 && !reader.IsDBNull(_typ_id_nadOrdinal) ? (Int64)reader[_typ_id_nadOrdinal] : (Int64)0;
						obj._aktywny = _aktywnyOrdinal >= 0 && !reader.IsDBNull(_aktywnyOrdinal) ? (bool)reader[_aktywnyOrdinal] : false;
						obj._czy_grupa = _czy_grupaOrdinal >= 0 && !reader.IsDBNull(_czy_grupaOrdinal) ? (bool)reader[_czy_grupaOrdinal] : false;
						obj._typ_kp_id = _typ_kp_idOrdinal >= 0 && !reader.IsDBNull(_typ_kp_idOrdinal) ? (Int64)reader[_typ_kp_idOrdinal] : (Int64)0;
						obj._typ_vat_id = _typ_vat_idOrdinal >= 0 && !reader.IsDBNull(_typ_vat_idOrdinal) ? (Int64)reader[_typ_vat_idOrdinal] : (Int64)0;
						obj._czy_brutto = _czy_bruttoOrdinal >= 0 && !reader.IsDBNull(_czy_bruttoOrdinal) ? (bool)reader[_czy_bruttoOrdinal] : false;
						obj._nazwa = _nazwaOrdinal >= 0 && !reader.IsDBNull(_nazwaOrdinal) ? (string)reader[_nazwaOrdinal] : "";
						obj._nazwa_kpir = _nazwa_kpirOrdinal >= 0 && !reader.IsDBNull(_nazwa_kpirOrdinal) ? (string)reader[_nazwa_kpirOrdinal] : "";
						obj._nazwa_vat = _nazwa_vatOrdinal >= 0 && !reader.IsDBNull(_nazwa_vatOrdinal) ? (string)reader[_nazwa_vatOrdinal] : "";
						obj._opis = _opisOrdinal >= 0 && !reader.IsDBNull(_opisOrdinal) ? (string)reader[_opisOrdinal] : "";
						obj._vat = _vatOrdinal >= 0 && !reader.IsDBNull(_vatOrdinal) ? (string)reader[_vatOrdinal] : "";
						obj._konto = _kontoOrdinal >= 0 && !reader.IsDBNull(_kontoOrdinal) ? (string)reader[_kontoOrdinal] : "";
                    	// The sort column must be smallint, because the cast to short unboxes and
                    	// does not convert.
                    	obj.Sort = SortOrdinal >= 0 && !reader.IsDBNull(SortOrdinal) ? (short)reader[SortOrdinal] : (short)0;
                result.Add(obj);
            }
            return result;
        }
    }
}
