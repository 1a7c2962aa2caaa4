/*
 * Holds one dbo.Usr row and wraps the stored procedures and queries that write, delete and list
 * Usr data. The write calls (pUsr, pUsrHaslo, pUsr_del) run inside the caller's transaction and
 * report through the @blad and @info output parameters, which are read only after the reader is
 * closed. The GetUsr overloads build an instance from a single row and then call ReloadPrawa to
 * fill the _prawa list that both Prawo overloads consult. Parse instead builds instances from any
 * reader by column name and leaves that list empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using ZenriBex;

using SytaVo.SQL.Typy;

namespace SytaVo.SQL.User
{
    /// <summary>
    /// Holds the dbo.Usr columns plus the kasa name from a left join on dbo.Kasa, and the _prawa
    /// entries that Prawo checks against.
    /// </summary>
    internal class Usr
    {
        #region Private Variables
        private long _usr_id;
        private long _usrgrp_id;
        private string _symbol;
        private string _nazwa;
        private string _haslo;
        private DateTime _haslo_data;
        private string _telefon;
        private string _email;
        private long _kasa_id;
        private string _kasa;
        private bool _aktywny;
        /// <summary>
        /// Starts empty for every instance, including those built by Parse, and is filled only by
        /// ReloadPrawa; while it is empty, both Prawo overloads return true.
        /// </summary>
        private List<UsrPrawa> _prawa = new List<UsrPrawa>();
        #endregion

        #region Properties
        public long Usr_id
        {
            get { return _usr_id; }
            set { _usr_id = value; }
        }
        public long UsrGrp_id
        {
            get { return _usrgrp_id; }
            set { _usrgrp_id = value; }
        }
        public string Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }
        public string Nazwa
        {
            get { return _nazwa; }
            set { _nazwa = value; }
        }
        public string Haslo
        {
            get { return _haslo; }
            set { _haslo = value; }
        }
        public DateTime Haslo_data
        {
            get { return _haslo_data; }
            set { _haslo_data = value; }
        }
        public string Telefon
        {
            get { return _telefon; }
            set { _telefon = value; }
        }
        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }
        public long KasaId
        {
            get { return _kasa_id; }
            set { _kasa_id = value; }
        }
        public string Kasa
        {
            get { return _kasa; }
            set { _kasa = value; }
        }
        public bool Aktywny
        {
            get { return _aktywny; }
            set { _aktywny = value; }
        }
        #endregion Properties

        #region Public Methods
        /// <summary>
        /// Returns Czy_prawo of the first _prawa entry whose Prawo_id equals the enum value cast to
        /// long. With no matching entry the result is true, so an instance whose list was never
        /// loaded passes every check. For example, with a single entry {Prawo_id 5, Czy_prawo
        /// false}, a prawo that casts to 7 gives true and one that casts to 5 gives false.
        /// </summary>
        public bool Prawo(UsrPrawa.Uprawnienie prawo)
        {
            foreach (UsrPrawa up in _prawa)
            {
                if (up.Prawo_id == (long)prawo)
                    return up.Czy_prawo;
            }

            return true;
        }
        /// <summary>
        /// Same lookup keyed by Menu using ordinal string equality, so case and whitespace must
        /// match exactly; a menu string that appears in no entry yields true.
        /// </summary>
        public bool Prawo(string menu)
        {
            foreach (UsrPrawa up in _prawa)
            {
                if (up.Menu == menu)
                    return up.Czy_prawo;
            }

            return true;
        }
        #endregion Public Method

        #region Constructors
        /// <summary>
        /// Used by Parse, which assigns the fields directly after construction.
        /// </summary>
        private Usr()
        {
        }
        /// <summary>
        /// Copies each argument into its field; _prawa stays empty until ReloadPrawa runs, which
        /// GetUsr does right after calling this constructor.
        /// </summary>
        public Usr(long usr_id, string symbol, string nazwa, long usrgrp_id, string haslo, DateTime haslo_data, bool aktywny, string telefon, string email, long kasa_id, string kasa)
        {
            _usr_id = usr_id;
            _symbol = symbol;
            _nazwa = nazwa;
            _usrgrp_id = usrgrp_id;
            _haslo = haslo;
            _haslo_data = haslo_data;
            _aktywny = aktywny;
            _telefon = telefon;
            _email = email;
            _kasa_id = kasa_id;
            _kasa = kasa;
        }
        #endregion Constructors

        #region Static
        #region pUsr
        public static void pUsr(RalberiaSQLConnection connection, SqlTransaction transakcja, ref long usr_id, Boolean aktywny, String symbol, String nazwa, long usrgrp_id, String haslo, string telefon, string email, string kalkulator_cen_kolor, string symbol_old, bool czy_prawo_all, DDane dBaza, DDane dPrawo, DDaneDod dKasy, ref Int16 blad, ref String info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pUsr";
                cmd.Transaction = transakcja;

                // InputOutput, so the caller's value is sent and whatever the procedure leaves in
                // the parameter is read back after execution.
                cmd.Parameters.AddWithValue("@usr_id", usr_id).Direction = ParameterDirection.InputOutput; 
                cmd.Parameters.AddWithValue("@aktywny", aktywny);
                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@usrgrp_id", usrgrp_id);
                cmd.Parameters.AddWithValue("@haslo", haslo);
                cmd.Parameters.AddWithValue("@telefon", telefon);
                cmd.Parameters.AddWithValue("@email", email);
                cmd.Parameters.AddWithValue("@kalkulator_cen_kolor", kalkulator_cen_kolor);
                cmd.Parameters.AddWithValue("@symbol_old", symbol_old);
                cmd.Parameters.AddWithValue("@czy_prawo_all", czy_prawo_all);

                // A null or empty dBaza is left out of the call entirely rather than sent as an
                // empty table. A table that is sent must match the server type dbo.dDane, which is
                // why TypeName and Structured are set.
                if (dBaza != null && dBaza.Count > 0)
                {
                    SqlParameter parName = cmd.Parameters.AddWithValue("@dBaza", dBaza);
                    parName.TypeName = "dbo.dDane";
                    parName.SqlDbType = SqlDbType.Structured;
                }

                if (dPrawo != null && dPrawo.Count > 0)
                {
                    SqlParameter parName = cmd.Parameters.AddWithValue("@dPrawo", dPrawo);
                    parName.TypeName = "dbo.dDane";
                    parName.SqlDbType = SqlDbType.Structured;
                }

                // dKasy uses the other table type, dbo.dDaneDod, so its row shape is not the one
                // used by dBaza and dPrawo.
                if (dKasy != null && dKasy.Count > 0)
                {
                    SqlParameter parName = cmd.Parameters.AddWithValue("@dKasy", dKasy);
                    parName.TypeName = "dbo.dDaneDod";
                    parName.SqlDbType = SqlDbType.Structured;
                }

                // Output parameters are declared with an explicit SQL type and size because there
                // is no input value to infer them from; @info holds at most 250 characters.
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // The reader is read once and closed before the parameters are inspected, because
                // SqlClient fills output parameters only after the reader is closed.
                using (SqlDataReader reader = cmd.ExecuteReader())
                {                    
                    reader.Read();
                    reader.Close();
                }
                               
                // The direct casts assume the procedure sets all three outputs; a NULL comes back
                // as DBNull and the cast then throws InvalidCastException.
                usr_id = (long)cmd.Parameters["@usr_id"].Value;
                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }
        #endregion pUsr

        #region pUsrHaslo
        public static void pUsrHaslo(RalberiaSQLConnection connection, SqlTransaction transakcja, long usr_id, string haslo, string kalkulator_cen_kolor,ref Int16 blad, ref String info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pUsrHaslo";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@haslo", haslo);
                cmd.Parameters.AddWithValue("@kalkulator_cen_kolor", kalkulator_cen_kolor);
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                // As in pUsr, the reader is closed first so that @blad and @info are populated.
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }
        #endregion pUsrHaslo

        #region pUsr_del
        /// <summary>
        /// Calls pUsr_del in the transaction with the id and both names. The outcome is reported
        /// only through blad and info, and no exception is raised here for a non-zero blad.
        /// </summary>
        public static void pUsr_del(RalberiaSQLConnection connection, SqlTransaction transakcja, long usr_id, string nazwa, string usr_nazwa, ref Int16 blad, ref String info)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pUsr_del";
                cmd.Transaction = transakcja;

                cmd.Parameters.AddWithValue("@usr_id", usr_id);
                cmd.Parameters.AddWithValue("@nazwa", nazwa);
                cmd.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);
                
                cmd.Parameters.Add("@blad", SqlDbType.SmallInt);
                cmd.Parameters["@blad"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@info", SqlDbType.VarChar, 250);
                cmd.Parameters["@info"].Direction = ParameterDirection.Output;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }

                blad = (Int16)cmd.Parameters["@blad"].Value;
                info = (String)cmd.Parameters["@info"].Value;
            }
        }
        #endregion pUsr_del

        #region pUsr_lst
        /// <summary>
        /// Runs pUsr_lst without setting a transaction. Each result set the procedure returns
        /// becomes its own table in the DataSet, named Table, Table1 and so on in order.
        /// </summary>
        public static DataSet pUsr_lst(RalberiaSQLConnection connection, long usr_id_ins)
        {
            DataSet ds = new DataSet();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pUsr_lst";

                cmd.Parameters.AddWithValue("@usr_id_ins", usr_id_ins);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(ds);
                }

                return ds;
            }
        }
        #endregion pUsr_lst

        #region pUsr_lst_edit
        /// <summary>
        /// Passes both usr_id_ins and usr_id. As with pUsr_lst, every returned result set becomes a
        /// separate table in the DataSet.
        /// </summary>
        public static DataSet pUsr_lst_edit(RalberiaSQLConnection connection, long usr_id_ins, long usr_id)
        {
            DataSet ds = new DataSet();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pUsr_lst_edit";

                cmd.Parameters.AddWithValue("@usr_id_ins", usr_id_ins);
                cmd.Parameters.AddWithValue("@usr_id", usr_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(ds);
                }

                return ds;
            }
        }
        #endregion pUsr_lst_edit

        #region pUsrBaza_lst
        /// <summary>
        /// Fill(DataTable) loads only the first result set, so any further result sets from
        /// pUsrBaza_lst are dropped.
        /// </summary>
        public static DataTable pUsrBaza_lst(RalberiaSQLConnection connection, long usr_id)
        {
            DataTable tabela = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pUsrBaza_lst";

                cmd.Parameters.AddWithValue("@usr_id", usr_id);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(tabela);
                }
            }

            return tabela;
        }
        #endregion pUsrBaza_lst

        #region pUsrBazaLogin
        /// <summary>
        /// Sends symbol and haslo to pUsrBazaLogin and returns its first result set; no row check
        /// is made here, so the caller must test tabela.Rows.Count.
        /// </summary>
        public static DataTable pUsrBazaLogin(RalberiaSQLConnection connection, string symbol, string haslo)
        {
            DataTable tabela = new DataTable();

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pUsrBazaLogin";

                cmd.Parameters.AddWithValue("@symbol", symbol);
                cmd.Parameters.AddWithValue("@haslo", haslo);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(tabela);
                }
            }

            return tabela;
        }
        #endregion pUsrBazaLogin

        #region GetUsr
        /// <summary>
        /// Selects the dbo.Usr row whose symbol and haslo both equal the arguments and returns null
        /// when none does; with several matches, only the first row read is used.
        /// </summary>
        public static Usr GetUsr(RalberiaSQLConnection connection, string login, string haslo)
        {
            Usr result = null;

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.Parameters.AddWithValue("@symbol", login);
                cmd.Parameters.AddWithValue("@haslo", haslo);

                // usrgrp_id, kasa_id and kasa are wrapped in ISNULL so their casts below never see
                // DBNull; a Usr with no kasa gets kasa_id 0 and an empty kasa through the LEFT
                // JOIN. The other columns are cast as they are, so a NULL telefon, email or
                // haslo_data makes the constructor call throw.
                cmd.CommandText =
                    @"	
SELECT
	u.usr_id,
    ISNULL(u.usrgrp_id, 0)  as usrgrp_id,
    u.symbol,
    u.nazwa, 
    u.haslo,
    u.haslo_data,
    u.telefon,
    u.email,
    u.aktywny,
    ISNULL(u.kasa_id, 0)    as kasa_id,
    ISNULL(k.nazwa, '')     as kasa
FROM 	dbo.Usr u
LEFT JOIN dbo.Kasa k ON u.kasa_id = k.kasa_id
WHERE u.symbol = @symbol AND u.haslo = @haslo";
                // CommandType stays at its default of Text, so the string runs as an ad hoc batch
                // with the two bound parameters.
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        result = new Usr((long)reader["usr_id"], (string)reader["symbol"], (string)reader["nazwa"],(long)reader["usrgrp_id"],
                                         (string)reader["haslo"], (DateTime)reader["haslo_data"], (bool)reader["aktywny"], 
                                         (string)reader["telefon"], (string)reader["email"], (long)reader["kasa_id"], (string)reader["kasa"]);
                    }

                    reader.Close();
                }

                // ReloadPrawa runs only after the reader is disposed, because it issues a second
                // command on the same connection.
                if (result != null)
                {
                    result.ReloadPrawa(connection);
                }
            }

            return result;
        }

        /// <summary>
        /// Same query keyed by usr_id instead of symbol and haslo, with the same NULL handling and
        /// the same ReloadPrawa call when a row is found.
        /// </summary>
        public static Usr GetUsr(RalberiaSQLConnection connection, long usr_id)
        {
            Usr result = null;

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.Parameters.AddWithValue("@usr_id", usr_id);

                cmd.CommandText =
                    @"	
SELECT
	u.usr_id,
    ISNULL(u.usrgrp_id, 0)  as usrgrp_id,
    u.symbol,
    u.nazwa, 
    u.haslo,
    u.haslo_data,
    u.telefon,
    u.email,
    u.aktywny,
    ISNULL(u.kasa_id, 0)    as kasa_id,
    ISNULL(k.nazwa, '')     as kasa
FROM 	dbo.Usr u
LEFT JOIN dbo.Kasa k ON u.kasa_id = k.kasa_id
WHERE u.usr_id = @usr_id";
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        result = new Usr((long)reader["usr_id"], (string)reader["symbol"], (string)reader["nazwa"], (long)reader["usrgrp_id"],
                                         (string)reader["haslo"], (DateTime)reader["haslo_data"], (bool)reader["aktywny"],
                                         (string)reader["telefon"], (string)reader["email"], (long)reader["kasa_id"], (string)reader["kasa"]);
                    }

                    reader.Close();
                }

                if (result != null)
                {
                    result.ReloadPrawa(connection);
                }
            }

            return result;
        }
        #endregion GetUsr
        #endregion Static

        #region Prawa
        /// <summary>
        /// Reads every dbo.UsrPrawo row for this Usr_id, joined to its dbo.UsrPrawoDef row, and
        /// replaces _prawa with the parsed entries. The list is cleared only after FillTable
        /// returns, so if the query throws, the previous entries remain. An empty result leaves
        /// _prawa empty, and Prawo then returns true for everything.
        /// </summary>
        public void ReloadPrawa(RalberiaSQLConnection connection)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                // Usr_id is read at call time, so changing the property beforehand reloads the
                // entries for that other id.
                cmd.Parameters.AddWithValue("@usr_id", this.Usr_id);

                cmd.CommandText =
                @"
SELECT	
	p.prawo_id_nad,
	up.prawo_id,
	p.nazwa,				-- Prawo
	up.czy_prawo,
	p.menu
FROM dbo.UsrPrawo up 
INNER JOIN dbo.UsrPrawoDef p ON up.prawo_id=p.prawo_id
WHERE (usr_id=@usr_id) 
";

                DataTable tbPrawa = new DataTable();

                connection.FillTable(cmd, ref tbPrawa);

                if (_prawa != null)
                    _prawa.Clear();
                else
                    _prawa = new List<UsrPrawa>();

                // CreateDataReader exposes the filled table as an IDataReader for UsrPrawa.Parse.
                _prawa.AddRange(UsrPrawa.Parse(tbPrawa.CreateDataReader()));
            }
        }
        #endregion Prawa

        #region Parse
        /// <summary>
        /// Builds one Usr per row by locating columns by name, so column order and extra columns do
        /// not matter and missing columns fall back to defaults. The reader is read to the end but
        /// not closed, and _prawa is not loaded.
        /// </summary>
        public static List<Usr> Parse(IDataReader reader)
        {
            List<Usr> result = new List<Usr>();

            int indexUsr_ID = -1;
            int indexSymbol = -1;
            int indexNazwa = -1;
            int indexUsrGrp_Id = -1;
            int indexHaslo = -1;
            int indexHaslo_Data = -1;
            int indexTelefon = -1;
            int indexEmail = -1;
            int indexAktywny = -1;
            int indexKasa_ID = -1;
            int indexKasa = -1;

            // In the schema table, column 0 is ColumnName and column 1 is ColumnOrdinal. The
            // switch matches names case-sensitively, so a column named USR_ID would not be
            // recognised and its index would stay -1.
            foreach (DataRow row in reader.GetSchemaTable().Rows)
            {
                switch (row[0].ToString())
                {
                    case "usr_id":
                        indexUsr_ID = (int)row[1];
                        break;
                    case "symbol":
                        indexSymbol = (int)row[1];
                        break;
                    case "nazwa":
                        indexNazwa = (int)row[1];
                        break;
                    case "usrgrp_id":
                        indexUsrGrp_Id = (int)row[1];
                        break;
                    case "haslo":
                        indexHaslo = (int)row[1];
                        break;
                    case "haslo_data":
                        indexHaslo_Data = (int)row[1];
                        break;
                    case "telefon":
                        indexTelefon = (int)row[1];
                        break;
                    case "email":
                        indexEmail = (int)row[1];
                        break;
                    case "aktywny":
                        indexAktywny = (int)row[1];
                        break;
                    case "kasa_id":
                        indexKasa_ID = (int)row[1];
                        break;
                    case "kasa":
                        indexKasa = (int)row[1];
                        break;
                }
            }

            while (reader.Read())
            {
                Usr usr = new Usr();
                // Each field takes the reader value when its column exists and is not DBNull;
                // otherwise it gets 0, an empty string, DateTime.MinValue or false. For a reader
                // with only usr_id = 7 and symbol = NULL, the result has _usr_id 7, an empty
                // _symbol and every other field at its default. A column that is present but of
                // another type, such as int for usr_id, throws on the cast.
                usr._usr_id = indexUsr_ID >= 0 && !reader.IsDBNull(indexUsr_ID) ? (long)reader[indexUsr_ID] : 0;
                usr._symbol = indexSymbol >= 0 && !reader.IsDBNull(indexSymbol) ? (string)reader[indexSymbol] : "";
                usr._nazwa = indexNazwa >= 0 && !reader.IsDBNull(indexNazwa) ? (string)reader[indexNazwa] : "";
                usr._usrgrp_id = indexUsrGrp_Id >= 0 && !reader.IsDBNull(indexUsrGrp_Id) ? (long)reader[indexUsrGrp_Id] : 0;
                usr._haslo = indexHaslo >= 0 && !reader.IsDBNull(indexHaslo) ? (string)reader[indexHaslo] : "";
                usr._haslo_data = indexHaslo_Data >= 0 && !reader.IsDBNull(indexHaslo_Data) ? (DateTime)reader[indexHaslo_Data] : DateTime.MinValue;
                usr._telefon = indexTelefon >= 0 && !reader.IsDBNull(indexTelefon) ? (string)reader[indexTelefon] : "";
                usr._email = indexEmail >= 0 && !reader.IsDBNull(indexEmail) ? (string)reader[indexEmail] : "";
                usr._aktywny = indexAktywny >= 0 && !reader.IsDBNull(indexAktywny) ? (bool)reader[indexAktywny] : false;
                usr._kasa_id = indexKasa_ID >= 0 && !reader.IsDBNull(indexKasa_ID) ? (long)reader[indexKasa_ID] : 0;
                usr._kasa = indexKasa >= 0 && !reader.IsDBNull(indexKasa) ? (string)reader[indexKasa] : "";

                result.Add(usr);
            }

            return result;
        }
        #endregion
    }
}
