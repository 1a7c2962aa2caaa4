/*
 * Holds the single row of fiscal-register settings and wraps the procedures that list, save and
 * delete register definitions and their departments. Get reads dbo.ParametryFis into a read-only
 * object and rejects any row count but one. Load returns the same table raw, and Update rewrites
 * the settings with inline SQL inside the caller's transaction. The other methods share one
 * pattern: a command bound to the caller's transaction runs a stored procedure. List calls return
 * its first result set as a DataTable, while save and delete calls pass their outcome back through
 * the @blad and @info output parameters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL
{
    /// <summary>
    /// Every property has only a getter, so a changed setting reaches the program through Update
    /// followed by a fresh Get.
    /// </summary>
    class ParametryFis
    {
        private Int64 _dane_id;
        private Int16 _nazwa_dl;
        private bool _czy_kasa_fis;
        private Int16 _kodplu_dl;
        private Int64 _rodzaj_id;
        private Int64 _jm_id;
        private bool _czy_kodplu_ean;
        private bool _czy_kodplu_edit;
        private bool _czy_edit_kodplu;
        private bool _czy_edit_nazwa;
        private bool _czy_edit_cena;
        private bool _czy_edit_ean;
        
        public long    Dane_id          { get { return _dane_id;          }}
        public Int16   Nazwa_dl         { get { return _nazwa_dl;         }}
        public bool    Czy_kasa_fis     { get { return _czy_kasa_fis;     }}
        public Int16   Kodplu_dl        { get { return _kodplu_dl;        }}
        public long    Rodzaj_id        { get { return _rodzaj_id;        }}
        public long    Jm_id            { get { return _jm_id;            }}
        public bool    Czy_kodplu_ean   { get { return _czy_kodplu_ean;   }}
        public bool    Czy_kodplu_edit  { get { return _czy_kodplu_edit;  }}
        public bool    Czy_edit_kodplu  { get { return _czy_edit_kodplu;  }}
        public bool    Czy_edit_nazwa   { get { return _czy_edit_nazwa;   }}
        public bool    Czy_edit_cena    { get { return _czy_edit_cena;    }}
        public bool    Czy_edit_ean     { get { return _czy_edit_ean;     }}
        
        public ParametryFis(long dane_id, Int16 nazwa_dl, bool czy_kasa_fis, Int16 kodplu_dl, long rodzaj_id, 
                            long jm_id, bool czy_kodplu_ean, bool czy_kodplu_edit, bool czy_edit_kodplu, 
                            bool czy_edit_nazwa, bool czy_edit_cena, bool czy_edit_ean)
        {
            _dane_id         = dane_id;
            _nazwa_dl        = nazwa_dl;
            _czy_kasa_fis    = czy_kasa_fis;
            _kodplu_dl       = kodplu_dl;
            _rodzaj_id       = rodzaj_id;
            _jm_id           = jm_id;
            _czy_kodplu_ean  = czy_kodplu_ean;
            _czy_kodplu_edit = czy_kodplu_edit;
            _czy_edit_kodplu = czy_edit_kodplu;
            _czy_edit_nazwa  = czy_edit_nazwa;
            _czy_edit_cena   = czy_edit_cena;
            _czy_edit_ean    = czy_edit_ean;
        }

        /// <summary>
        /// Writes the eleven settings other than dane_id and leaves dane_id as it is.
        /// </summary>
        public static void Update(RalberiaSQLConnection connection, SqlTransaction transakcja, 
                                  Int16 nazwa_dl, bool czy_kasa_fis, Int16 kodplu_dl, long rodzaj_id, Int64 jm_id, 
                                  bool czy_kodplu_ean, bool czy_kodplu_edit, bool czy_edit_kodplu, 
                                  bool czy_edit_nazwa, bool czy_edit_cena, bool czy_edit_ean)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                // With no WHERE clause the statement sets every row, which fits Get's rule that
                // the table holds exactly one row.
                cmd.CommandText = @"
UPDATE dbo.ParametryFis
SET 
    nazwa_dl = @nazwa_dl,
    czy_kasa_fis = @czy_kasa_fis,
    kodplu_dl = @kodplu_dl,
    rodzaj_id = @rodzaj_id,
    jm_id = @jm_id,
    czy_kodplu_ean = @czy_kodplu_ean,
    czy_kodplu_edit = @czy_kodplu_edit,
    czy_edit_kodplu = @czy_edit_kodplu,
    czy_edit_nazwa = @czy_edit_nazwa,
    czy_edit_cena = @czy_edit_cena,
    czy_edit_ean = @czy_edit_ean";
                // Joining the caller's transaction makes this change commit or roll back together
                // with the caller's other work.
                cmd.Transaction = transakcja;
                // AddWithValue infers smallint for the Int16 lengths, bigint for the ids and bit
                // for the flags.
                cmd.Parameters.AddWithValue("@nazwa_dl", nazwa_dl);
                cmd.Parameters.AddWithValue("@czy_kasa_fis", czy_kasa_fis);
                cmd.Parameters.AddWithValue("@kodplu_dl", kodplu_dl);
                cmd.Parameters.AddWithValue("@rodzaj_id", rodzaj_id);
                cmd.Parameters.AddWithValue("@jm_id", jm_id);
                cmd.Parameters.AddWithValue("@czy_kodplu_ean", czy_kodplu_ean);
                cmd.Parameters.AddWithValue("@czy_kodplu_edit", czy_kodplu_edit);
                cmd.Parameters.AddWithValue("@czy_edit_kodplu", czy_edit_kodplu);
                cmd.Parameters.AddWithValue("@czy_edit_nazwa", czy_edit_nazwa);
                cmd.Parameters.AddWithValue("@czy_edit_cena", czy_edit_cena);
                cmd.Parameters.AddWithValue("@czy_edit_ean", czy_edit_ean);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the raw contents of dbo.ParametryFis with no row-count check and no conversion.
        /// No transaction is set, so SqlClient rejects this command while a local transaction is
        /// open on the connection; the same holds for Get.
        /// </summary>
        public static DataTable Load(RalberiaSQLConnection connection)
        {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM dbo.ParametryFis";
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                    da.Fill(dt);
            }
            return dt;
        }

        public static ParametryFis Get(RalberiaSQLConnection connection)
        {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM dbo.ParametryFis";
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                    da.Fill(dt);
            }

            // Both zero rows and several rows fail here, with the count in the message; an empty
            // table, for example, reports (0).
            if (dt.Rows.Count != 1)
                throw new Exception("Pobranie parametrów fiskalnych zwróciło nieprawidłową liczbę wierszy (" + dt.Rows.Count + ")");

            // Every value is unboxed, so the columns must be bigint, smallint or bit exactly as
            // each cast expects. A NULL in any of them throws InvalidCastException.
            return new ParametryFis(
                (Int64)dt.Rows[0]["dane_id"], 
                (Int16)dt.Rows[0]["nazwa_dl"],
                (bool)dt.Rows[0]["czy_kasa_fis"],
                (Int16)dt.Rows[0]["kodplu_dl"],
                (Int64)dt.Rows[0]["rodzaj_id"],
                (Int64)dt.Rows[0]["jm_id"],
                (bool)dt.Rows[0]["czy_kodplu_ean"],
                (bool)dt.Rows[0]["czy_kodplu_edit"],
                (bool)dt.Rows[0]["czy_edit_kodplu"],
                (bool)dt.Rows[0]["czy_edit_nazwa"],
                (bool)dt.Rows[0]["czy_edit_cena"],
                (bool)dt.Rows[0]["czy_edit_ean"]);
        }

        /// <summary>
        /// Fill(DataTable) keeps only the first result set the procedure returns.
        /// </summary>
        public static DataTable pKasyFisDef_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 kasyfis_def_id)
        {
            DataTable dt = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKasyFisDef_lst";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@kasyfis_def_id", kasyfis_def_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
            }

            return dt;
        }
        
        /// <summary>
        /// Like pKasyFisDef_lst, this returns only the first result set, and both ids are sent as
        /// bigint.
        /// </summary>
        public static DataTable pKasyFisDzial_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 dzial_id, Int64 kasyfis_def_id)
        {
            DataTable dt = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKasyFisDzial_lst";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@dzial_id", dzial_id);
                cmd.Parameters.AddWithValue("@kasyfis_def_id", kasyfis_def_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
            }

            return dt;
        }

        /// <summary>
        /// Saves one register definition. AddWithValue sends kf_com and kf_protokol as smallint,
        /// blokada as bit, and the strings as nvarchar.
        /// </summary>
        public static void pKasyFisDef(RalberiaSQLConnection connection, SqlTransaction transakcja, 
                                       Int64 kasyfis_def_id, Int64 kasyfis_id, string kf_unikat, Int16 kf_com, 
                                       Int16 kf_protokol, bool blokada, string opis, 
                                       ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKasyFisDef";
                cmd.Parameters.AddWithValue("@kasyfis_def_id", kasyfis_def_id);
                cmd.Parameters.AddWithValue("@kasyfis_id", kasyfis_id);
                cmd.Parameters.AddWithValue("@kf_unikat", kf_unikat);
                cmd.Parameters.AddWithValue("@kf_com", kf_com);
                cmd.Parameters.AddWithValue("@kf_protokol", kf_protokol);
                cmd.Parameters.AddWithValue("@blokada", blokada);
                cmd.Parameters.AddWithValue("@opis", opis);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                
                // The reader has to close before the output parameters are read, because SqlClient
                // fills them only then. Any returned rows are dropped.
                using (SqlDataReader r = cmd.ExecuteReader())
                {
                    r.Read();
                    r.Close();
                }
                
                // The procedure must set both outputs, since a NULL would reach these casts as
                // DBNull.Value and throw.
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Saves one department under a register definition, identified by kasyfis_def_id and
        /// dzial_id. It handles output exactly as pKasyFisDef does.
        /// </summary>
        public static void pKasyFisDzial(RalberiaSQLConnection connection, SqlTransaction transakcja,
                                         Int64 kasyfis_def_id, Int64 dzial_id, Int16 numer, string nazwa, 
                                         ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transakcja;
                cmd.CommandType = CommandType.StoredProcedure; 
                cmd.CommandText = "pKasyFisDzial";
                cmd.Parameters.AddWithValue("@kasyfis_def_id", kasyfis_def_id);
                cmd.Parameters.AddWithValue("@dzial_id", dzial_id);
                cmd.Parameters.AddWithValue("@numer", numer);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                
                using (SqlDataReader r = cmd.ExecuteReader())
                {
                    r.Read();
                    r.Close();
                }
                
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// tryb is passed through unchanged as smallint, and what each value does is decided by the
        /// procedure. nazwa and usr_del are sent as nvarchar.
        /// </summary>
        public static void pKasyFisDef_del(RalberiaSQLConnection connection, SqlTransaction transakcja, Int16 tryb, 
                                           Int64 kasyfis_def_id, string nazwa, string usr_del, 
                                           ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKasyFisDef_del";
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@tryb", tryb);
                cmd.Parameters.AddWithValue("@kasyfis_def_id", kasyfis_def_id);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@usr_del", usr_del);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                
                using (SqlDataReader r = cmd.ExecuteReader())
                {
                    r.Read();
                    r.Close();
                }
                
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }

        /// <summary>
        /// Works like pKasyFisDef_del, but for one department keyed by dzial_id alone.
        /// </summary>
        public static void pKasyFisDzial_del(RalberiaSQLConnection connection, SqlTransaction transakcja,
                                             Int16 tryb, Int64 dzial_id, string nazwa, string usr_del,
                                             ref Int16 blad, ref string info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pKasyFisDzial_del"; 
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@tryb", tryb);
                cmd.Parameters.AddWithValue("@dzial_id", dzial_id);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@usr_del", usr_del);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                
                using (SqlDataReader r = cmd.ExecuteReader())
                {
                    r.Read();
                    r.Close();
                }
                
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (string)cmd.Parameters["@info"].Value;
            }
        }
    }
}
