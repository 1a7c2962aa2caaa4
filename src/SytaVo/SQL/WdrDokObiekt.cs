/*
 * Holds one record of ids, a type, two flags, text fields and a quantity, and wraps the stored
 * procedures that save, delete and list such records. Each database method builds a stored
 * procedure command on the caller's connection and transaction. pWdrDokObiekt and
 * pWdrDokObiekt_del report back through ref arguments filled from output parameters. The three
 * list methods return the first result set as a DataTable. Parse turns an open reader into
 * instances through the private parameterless constructor and then fills their fields directly.
 */
using System.Data;
using System.Data.SqlClient;
using ZenriBex;
using System.Collections.Generic;

namespace SytaVo.SQL
    {
    class WdrDokObiekt
        {
        #region Pola

private long _wdrdokobiekt_id;  
        private long _obiekt_id;  
        private long _rodzaj_id;  
        private long _wdrdok_id;  
        /// <summary>
        /// _typ_id and _ilosc are short, so Parse expects smallint columns for them, and unboxing
        /// any other integer type throws.
        /// </summary>
        private short _typ_id;  
        private bool _czy_system;  
        private bool _czy_printer_bilet;  
        private string _raport;  
        private string _typ;  
        private string _nazwa;  
        private string _plik;  
        private string _opis;  
        private short _ilosc;  
     

        public const long WDR_TEKSTOWO_ID = -1;
        public const long WDR_DRUKARKA_FISKALNA_ID = -2;
        #endregion

        #region Propercje
        public long Wdrdokobiekt_id
            {
            get { return _wdrdokobiekt_id; }
            set { _wdrdokobiekt_id = value; }
            }

        public long Obiekt_id
            {
            get { return _obiekt_id; }
            set { _obiekt_id = value; }
            }

        public long Rodzaj_id
            {
            get { return _rodzaj_id; }
            set { _rodzaj_id = value; }
            }

        public long Wdrdok_id
            {
            get { return _wdrdok_id; }
            set { _wdrdok_id = value; }
            }

        public short Typ_id
            {
            get { return _typ_id; }
            set { _typ_id = value; }
            }

        public bool Czy_system
            {
            get { return _czy_system; }
            set { _czy_system = value; }
            }

        /// <summary>
        /// The setter is private, so outside code can set this flag only through the full
        /// constructor; Parse writes the field directly.
        /// </summary>
        public bool Czy_printer_bilet
            {
            get { return _czy_printer_bilet; }
            private set { _czy_printer_bilet = value; }
            }
                
        public string Raport
            {
            get { return _raport; }
            set { _raport = value; }
            }

        public string Typ
            {
            get { return _typ; }
            set { _typ = value; }
            }

        public string Nazwa
            {
            get { return _nazwa; }
            set { _nazwa = value; }
            }

        public string Plik
            {
            get { return _plik; }
            set { _plik = value; }
            }

        public string Opis
            {
            get { return _opis; }
            set { _opis = value; }
            }

        public short Ilosc
            {
            get { return _ilosc; }
            set { _ilosc = value; }
            }

        #endregion

        #region Konstruktory

        /// <summary>
        /// Private, so only code inside this class, which means Parse, can create an instance with
        /// every field at its default.
        /// </summary>
        private WdrDokObiekt() { }

        /// <summary>
        /// Assigns all thirteen fields exactly as given, with no validation.
        /// </summary>
        public WdrDokObiekt(long wdrdokobiekt_id, long obiekt_id, long rodzaj_id, long wdrdok_id, short typ_id, bool czy_system, bool czy_printer_bilet, string raport, string typ, string nazwa, string plik, string opis, short ilosc)
            {

_wdrdokobiekt_id = wdrdokobiekt_id;
            _obiekt_id = obiekt_id;
            _rodzaj_id = rodzaj_id;
            _wdrdok_id = wdrdok_id;
            _typ_id = typ_id;
            _czy_system = czy_system;
            _czy_printer_bilet = czy_printer_bilet;
            _raport = raport;
            _typ = typ;
            _nazwa = nazwa;
            _plik = plik;
            _opis = opis;
            _ilosc = ilosc;
            }

        /// <summary>
        /// The short form sets only five fields and fixes the quantity at 1. The ids, typ_id and
        /// czy_printer_bilet stay at 0 or false, and typ and plik stay null, unlike the empty
        /// strings Parse gives.
        /// </summary>
        public WdrDokObiekt(long wdrdok_id, string raport, string nazwa, string opis, bool czy_system)
            {
            this._wdrdok_id = wdrdok_id;
            this._raport = raport;
            this._nazwa = nazwa;
            this._opis = opis;
            this._czy_system = czy_system;
            this._ilosc = 1;
            }

        #endregion

        #region Metody
        /// <summary>
        /// wdrdokobiekt_id is sent to the procedure and then replaced by the value the procedure
        /// leaves in that parameter. blad and info receive the procedure's outputs; their incoming
        /// values are never sent.
        /// </summary>
        public static void pWdrDokObiekt(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long wdrdokobiekt_id, long obiekt_id, long rodzaj_id, long wdrdok_id, bool aktywny, string opis, short ilosc, ref short blad, ref string info)
            {
            using (SqlCommand cmd = (SqlCommand)connection.CreateCommand())
                {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pWdrDokObiekt";
                cmd.Transaction = transakcja;

                // AddWithValue infers bigint from the long value. Setting Direction on the
                // returned parameter lets the same parameter carry the id both in and out.
                cmd.Parameters.AddWithValue("@wdrdokobiekt_id", wdrdokobiekt_id).Direction = ParameterDirection.InputOutput;
                cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                cmd.Parameters.AddWithValue("@wdrdok_id", wdrdok_id);
                cmd.Parameters.AddWithValue("@aktywny", aktywny);
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.AddWithValue("@ilosc", ilosc);
                // @blad and @info are declared by type instead of by value because they start with
                // no value. @info is sized to 250, so at most 250 characters come back.
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // The reader is read once and closed before any output parameter is touched,
                // because SqlClient fills output values only after the reader is closed. Any rows
                // the procedure returns are discarded.
                using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                    reader.Read();
                    reader.Close();
                    }

                // These casts unbox directly, so the procedure must set every output. A DBNull in
                // any of them makes its cast throw InvalidCastException and leaves the ref
                // arguments after it unchanged.
                wdrdokobiekt_id = (long)cmd.Parameters["@wdrdokobiekt_id"].Value;
                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
                }
            }

        /// <summary>
        /// Calls the delete procedure for one id and passes the user name along. Unlike
        /// pWdrDokObiekt, the id is input only, and just blad and info come back.
        /// </summary>
        public static void pWdrDokObiekt_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long wdrdokobiekt_id, string usr_nazwa, ref short blad, ref string info)
            {
            using (SqlCommand cmd = (SqlCommand)connection.CreateCommand())
                {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pWdrDokObiekt_del";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@wdrdokobiekt_id", wdrdokobiekt_id);
                cmd.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // Same read-then-close order as in pWdrDokObiekt; it must come before the output
                // values below are read.
                using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                    reader.Read();
                    reader.Close();
                    }

                blad = (short)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
                }
            }

        /// <summary>
        /// Fills a DataTable from the first result set of the list procedure, filtered by four ids.
        /// How each filter value is applied is up to the procedure, and no matching rows gives an
        /// empty table.
        /// </summary>
        public static DataTable pWdrDokObiekt_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, long wdrdokobiekt_id, long obiekt_id, long rodzaj_id, long typ_id)
            {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = (SqlCommand)connection.CreateCommand())
                {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pWdrDokObiekt_lst";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@wdrdokobiekt_id", wdrdokobiekt_id);
                cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                cmd.Parameters.AddWithValue("@typ_id", typ_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                    {
                    da.Fill(dt);
                    }
                }

            return dt;
            }

        /// <summary>
        /// Same pattern as pWdrDokObiekt_lst with one filter fewer. The DataTable is created
        /// outside the using blocks, so it stays usable after the command and adapter are disposed.
        /// </summary>
        public static DataTable pWdrDokObiekt_lst_combo(RalberiaSQLConnection connection, SqlTransaction transakcja, long obiekt_id, long rodzaj_id, long typ_id)
            {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = (SqlCommand)connection.CreateCommand())
                {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pWdrDokObiekt_lst_combo";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                cmd.Parameters.AddWithValue("@typ_id", typ_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                    {
                    da.Fill(dt);
                    }
                }

            return dt;
            }

        /// <summary>
        /// Same shape as pWdrDokObiekt_lst_combo; only the procedure name differs, so any
        /// difference in the rows returned comes from the database side.
        /// </summary>
        public static DataTable pWdrDokObiekt_get(RalberiaSQLConnection connection, SqlTransaction transakcja, long obiekt_id, long rodzaj_id, long typ_id)
            {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = (SqlCommand)connection.CreateCommand())
                {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pWdrDokObiekt_get";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                cmd.Parameters.AddWithValue("@typ_id", typ_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                    {
                    da.Fill(dt);
                    }
                }

            return dt;
            }

        /// <summary>
        /// Builds objects from the reader's current result set and does not close the reader.
        /// Column positions are found once from the schema table before any row is read; ordinals
        /// stay fixed for the whole result set, so no name lookup is needed per row.
        /// </summary>
        public static List<WdrDokObiekt> Parse(IDataReader reader)
            {
            List<WdrDokObiekt> list = new List<WdrDokObiekt>();

            int dao_wdrdokobiekt_id = -1;
            int dao_obiekt_id = -1;
            int dao_rodzaj_id = -1;
            int dao_wdrdok_id = -1;
            int dao_typ_id = -1;
            int dao_czy_system = -1;
            int dao_czy_printer_bilet = -1;
            int dao_raport = -1;
            int dao_typ = -1;
            int dao_nazwa = -1;
            int dao_plik = -1;
            int dao_opis = -1;
            int dao_ilosc = -1;

            // The first schema value is matched as the column name and the second is taken as its
            // ordinal. Matching is case-sensitive, unknown columns are ignored and a repeated name
            // keeps the last ordinal. Example: columns wdrdokobiekt_id, nazwa, ilosc set those
            // three indexes to 0, 1 and 2 and leave the other ten at -1.
            foreach (DataRow row in reader.GetSchemaTable().Rows)
                {
                switch (row[0].ToString())
                    {
                    case "wdrdokobiekt_id":
                        dao_wdrdokobiekt_id = (int)row[1];
                        break;

                    case "obiekt_id":
                        dao_obiekt_id = (int)row[1];
                        break;

                    case "rodzaj_id":
                        dao_rodzaj_id = (int)row[1];
                        break;

                    case "wdrdok_id":
                        dao_wdrdok_id = (int)row[1];
                        break;

                    case "typ_id":
                        dao_typ_id = (int)row[1];
                        break;

                    case "czy_system":
                        dao_czy_system = (int)row[1];
                        break;

                    case "czy_printer_bilet":
                        dao_czy_printer_bilet = (int)row[1];
                        break;

                    case "raport":
                        dao_raport = (int)row[1];
                        break;

                    case "typ":
                        dao_typ = (int)row[1];
                        break;

                    case "nazwa":
                        dao_nazwa = (int)row[1];
                        break;

                    case "plik":
                        dao_plik = (int)row[1];
                        break;

                    case "opis":
                        dao_opis = (int)row[1];
                        break;

                    case "ilosc":
                        dao_ilosc = (int)row[1];
                        break;
                    }
                }

            // Each row becomes a new object. A field whose column is absent or NULL gets 0, false
            // or an empty string, so strings from Parse are never null. Present values are
            // unboxed, so ids must be bigint, typ_id and ilosc smallint and the flags bit, or the
            // cast throws.
            while (reader.Read())
                {
                WdrDokObiekt obj = new WdrDokObiekt();

                obj._wdrdokobiekt_id = dao_wdrdokobiekt_id >= 0 && !reader.IsDBNull(dao_wdrdokobiekt_id) ? (long)reader[dao_wdrdokobiekt_id] : (long)0;
                obj._obiekt_id = dao_obiekt_id >= 0 && !reader.IsDBNull(dao_obiekt_id) ? (long)reader[dao_obiekt_id] : (long)0;
                obj._rodzaj_id = dao_rodzaj_id >= 0 && !reader.IsDBNull(dao_rodzaj_id) ? (long)reader[dao_rodzaj_id] : (long)0;
                obj._wdrdok_id = dao_wdrdok_id >= 0 && !reader.IsDBNull(dao_wdrdok_id) ? (long)reader[dao_wdrdok_id] : (long)0;
                obj._typ_id = dao_typ_id >= 0 && !reader.IsDBNull(dao_typ_id) ? (short)reader[dao_typ_id] : (short)0;
                obj._czy_system = dao_czy_system >= 0 && !reader.IsDBNull(dao_czy_system) ? (bool)reader[dao_czy_system] : (bool)false;
                obj._czy_printer_bilet = dao_czy_printer_bilet >= 0 && !reader.IsDBNull(dao_czy_printer_bilet) ? (bool)reader[dao_czy_printer_bilet] : (bool)false;
                obj._raport = dao_raport >= 0 && !reader.IsDBNull(dao_raport) ? (string)reader[dao_raport] : "";
                obj._typ = dao_typ >= 0 && !reader.IsDBNull(dao_typ) ? (string)reader[dao_typ] : "";
                obj._nazwa = dao_nazwa >= 0 && !reader.IsDBNull(dao_nazwa) ? (string)reader[dao_nazwa] : "";
                obj._plik = dao_plik >= 0 && !reader.IsDBNull(dao_plik) ? (string)reader[dao_plik] : "";
                obj._opis = dao_opis >= 0 && !reader.IsDBNull(dao_opis) ? (string)reader[dao_opis] : "";
                obj._ilosc = dao_ilosc >= 0 && !reader.IsDBNull(dao_ilosc) ? (short)reader[dao_ilosc] : (short)0;

                list.Add(obj);
                }

            return list;
            }
        #endregion
        }
    }
