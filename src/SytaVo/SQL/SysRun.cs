/*
 * Maps rows of report definitions into SysRun objects and wraps the stored procedures that save,
 * list and run them. pSysRun sends one definition with run_id as an in-out value and returns the
 * id, an error code and a message. pSysRunForms, pSysRunProc, pSysRun_get and pSysRun_lst each
 * fill a DataTable from one procedure. Execute runs a procedure chosen by name with the user, the
 * period, optional id tables and a file value. Parse turns an open reader into SysRun objects by
 * column name. The static methods share no state: each builds its own command on the caller's
 * connection and transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL
{
    /// <summary>
    /// System - run
    /// </summary>	
    class SysRun 
    {
        #region Properties

        /// <summary>
        /// Backing fields are written only by the public constructor, by Parse and by the setters;
        /// the static database methods take their values as arguments and never touch an instance.
        /// </summary>
        private Int64 _run_id;
        /// <summary>
        /// Id system run
        /// </summary>
        public Int64 Run_id
        {
            get { return _run_id; }
            set { _run_id = value; }
        }	

        /// <summary>
        /// Must come from a smallint column: Parse unboxes it straight to Int16, so an int or
        /// tinyint column throws InvalidCastException.
        /// </summary>
        private Int16 _sort;
        /// <summary>
        /// Kolejność procedury
        /// </summary>
        public Int16 Sort
        {
            get { return _sort; }
            set { _sort = value; }
        }	

        /// <summary>
        /// Flags read by Parse default to false when their column is missing or NULL, so a result
        /// without aktywny gives an inactive entry.
        /// </summary>
        private Boolean _aktywny;
        /// <summary>
        /// Czy aktywny
        /// </summary>
        public Boolean Aktywny
        {
            get { return _aktywny; }
            set { _aktywny = value; }
        }	

        /// <summary>
        /// Set by the constructor, Parse or the setter; pSysRun takes no argument for this flag or
        /// for _czy_edi.
        /// </summary>
        private Boolean _czy_blad;
        /// <summary>
        /// Czy system generuje błąd
        /// </summary>
        public Boolean Czy_blad
        {
            get { return _czy_blad; }
            set { _czy_blad = value; }
        }	

        /// <summary>
        /// After Parse, _forms, _nazwa, _procedura and _program hold "" rather than null when the
        /// column is absent or NULL; the constructor stores whatever it is given, null included.
        /// </summary>
        private String _forms;
        /// <summary>
        /// Nazwa Formatki
        /// </summary>
        public String Forms
        {
            get { return _forms; }
            set { _forms = value; }
        }	

        private String _nazwa;
        /// <summary>
        /// Nazwa
        /// </summary>
        public String Nazwa
        {
            get { return _nazwa; }
            set { _nazwa = value; }
        }	

        private String _procedura;
        /// <summary>
        /// Procedura
        /// </summary>
        public String Procedura
        {
            get { return _procedura; }
            set { _procedura = value; }
        }	

        private String _program;
        /// <summary>
        /// Program uruchamiany w interfejsie SQL
        /// </summary>
        public String Program
        {
            get { return _program; }
            set { _program = value; }
        }	

        private Boolean _czy_doknag;
        /// <summary>
        /// Czy aktywny dla dokumentu nagłówka
        /// </summary>
        public Boolean Czy_doknag
        {
            get { return _czy_doknag; }
            set { _czy_doknag = value; }
        }	
        
        /// <summary>
        /// Czy raport dostępny dla nagłówków - wielostanowiskowy
        /// </summary>
        public Boolean Czy_nagmulti { get; set; }
        
        private Boolean _czy_dokpoz;
        /// <summary>
        /// Czy aktywny dla dokumentu pozycji
        /// </summary>
        public Boolean Czy_dokpoz
        {
            get { return _czy_dokpoz; }
            set { _czy_dokpoz = value; }
        }	

        private Boolean _czy_edi;
        /// <summary>
        /// Czy raport dostępny dla EDI
        /// </summary>
        public Boolean Czy_edi
        {
            get { return _czy_edi; }
            set { _czy_edi = value; }
        }	

        private Boolean _czy_plik_in;
        /// <summary>
        /// Czy uwzględniać plik wejściowy - IN
        /// </summary>
        public Boolean Czy_plik_in
        {
            get { return _czy_plik_in; }
            set { _czy_plik_in = value; }
        }	

        /// <summary>
        /// The encoding is kept as a plain name; nothing here turns it into an Encoding, and Parse
        /// sets it to "" when the column is missing.
        /// </summary>
        private String _strkod_in;
        /// <summary>
        /// Nazwa kodowania znaków wejściowych
        /// </summary>
        public String Strkod_in
        {
            get { return _strkod_in; }
            set { _strkod_in = value; }
        }	

        private Boolean _czy_plik_out;
        /// <summary>
        /// Czy uwzględnic plik wyjściowy - OUT
        /// </summary>
        public Boolean Czy_plik_out
        {
            get { return _czy_plik_out; }
            set { _czy_plik_out = value; }
        }	

        private String _strkod_out;
        /// <summary>
        /// Nazwa kodowania znaków wyjściowych
        /// </summary>
        public String Strkod_out
        {
            get { return _strkod_out; }
            set { _strkod_out = value; }
        }	

        private String _separator;
        /// <summary>
        /// Separator
        /// </summary>
        public String Separator
        {
            get { return _separator; }
            set { _separator = value; }
        }	
                #endregion

        /// <summary>
        /// Konstruktor prywatny
        /// </summary>
        private SysRun()
        {
        }

        /// <summary>
        /// Konstruktor publiczny.
        /// Służy do deklaracji zmiennych wykorzystywanych w procedurach korzystających z tablicy.
        /// </summary>
        public SysRun(
                Int64 run_id,
                Int16 sort,
                Boolean aktywny,
                Boolean czy_blad,
                String forms,
                String nazwa,
                String procedura,
                String program,
                Boolean czy_doknag,
                Boolean czy_nagmulti,
                Boolean czy_dokpoz,
                Boolean czy_edi,
                Boolean czy_plik_in,
                Boolean czy_plik_out,
                String strkod_in,
                String strkod_out,
                String separator)
        {
            // The parameter order differs from the field order: czy_plik_out comes before
            // strkod_in, so positional calls must follow the signature, not the property list.
            this._run_id = run_id;

            this._sort = sort;

            this._aktywny = aktywny;

            this._czy_blad = czy_blad;

            this._forms = forms;

            this._nazwa = nazwa;

            this._procedura = procedura;

            this._program = program;

            this._czy_doknag = czy_doknag;

            // Czy_nagmulti is an auto-property with no named backing field, so it is set through
            // its setter here and in Parse.
            this.Czy_nagmulti = czy_nagmulti;

            this._czy_dokpoz = czy_dokpoz;

            this._czy_edi = czy_edi;

            this._czy_plik_in = czy_plik_in;

            this._czy_plik_out = czy_plik_out;

            this._strkod_in = strkod_in;

            this._strkod_out = strkod_out;

            this._separator = separator;
        }
    
        /// <summary>
        /// Wywołanie procedury składowanej pSysRun
        /// Dodanie/Edycja spisu raportów
        /// </summary>
        /// <param name="connection">Połączenie do bazy danych</param>
        /// <param name="transakcja">Zmienna odpowiedzialna za transakcję</param>
        /// <param name="run_id">Id raportu</param>
        /// <param name="nazwa">Nazwa</param>
        /// <param name="forms">Forma wywołana</param>
        /// <param name="procedura">Nazwa procedury</param>
        /// <param name="program">Program w SQL</param>
        /// <param name="czy_doknag">Dostęp do nagłówków dokumentów</param>
        /// <param name="czy_nagmulti">Raport wielostanowiskowy na nagłówkach</param>
        /// <param name="czy_dokpoz">Dostęp do pozycji dokumentów</param>
        /// <param name="czy_plik_in">Plik wejściowy</param>
        /// <param name="strkod_in">Kodowanie pliku wejściowego</param>
        /// <param name="czy_plik_out">Plik wyjściowy</param>
        /// <param name="strkod_out">Kodowanie pliku wyjściowego</param>
        /// <param name="separator">Separator</param>
        /// <param name="sort">Kolejność</param>
        /// <param name="aktywny">Czy aktywny</param>
        /// <param name="usr_nazwa">Nazwa użytkownika</param>
        /// <param name="blad">Wartość błędu - jeżeli 0 brak błędu, -1 wystąpił błąd</param>
        /// <param name="info">Informacja o prawidłowym lub błędnym zakończeniu procedury</param>
        public static void pSysRun(RalberiaSQLConnection connection, SqlTransaction transakcja, ref Int64 run_id, String nazwa, String forms, String procedura, String program, Boolean czy_doknag, Boolean czy_nagmulti, Boolean czy_dokpoz, Boolean czy_plik_in, String strkod_in, Boolean czy_plik_out, String strkod_out, String separator, Int16 sort, Boolean aktywny, String usr_nazwa, ref Int16 blad, ref String info)
        {
            // The command is disposed at the end of this block, so the output values are copied
            // into the ref arguments before the block ends.
            using (SqlCommand mySqlCommand = connection.CreateCommand())
            {
                mySqlCommand.CommandType = CommandType.StoredProcedure;
                mySqlCommand.CommandText = "pSysRun";
                // Ties the save to the caller's transaction, so it commits or rolls back with
                // everything else in that transaction; the caller owns the commit and the
                // rollback.
                mySqlCommand.Transaction = transakcja;

                // run_id is sent in and read back. AddWithValue infers bigint from Int64, and
                // whatever the procedure leaves in @run_id is written back to the caller's
                // variable after the call.
                mySqlCommand.Parameters.AddWithValue("@run_id", run_id).Direction = ParameterDirection.InputOutput;

                // SqlClient does not send a parameter whose value is null, so a null string
                // reaches the procedure as a missing argument rather than SQL NULL; String values
                // go as nvarchar.
                mySqlCommand.Parameters.AddWithValue("@nazwa", nazwa);

                mySqlCommand.Parameters.AddWithValue("@forms", forms);

                mySqlCommand.Parameters.AddWithValue("@procedura", procedura);

                mySqlCommand.Parameters.AddWithValue("@program", program);

                mySqlCommand.Parameters.AddWithValue("@czy_doknag", czy_doknag);

                mySqlCommand.Parameters.AddWithValue("@czy_nagmulti", czy_nagmulti);

                mySqlCommand.Parameters.AddWithValue("@czy_dokpoz", czy_dokpoz);

                mySqlCommand.Parameters.AddWithValue("@czy_plik_in", czy_plik_in);

                mySqlCommand.Parameters.AddWithValue("@strkod_in", strkod_in);

                mySqlCommand.Parameters.AddWithValue("@czy_plik_out", czy_plik_out);

                mySqlCommand.Parameters.AddWithValue("@strkod_out", strkod_out);

                mySqlCommand.Parameters.AddWithValue("@separator", separator);

                mySqlCommand.Parameters.AddWithValue("@sort", sort);

                mySqlCommand.Parameters.AddWithValue("@aktywny", aktywny);

                mySqlCommand.Parameters.AddWithValue("@usr_nazwa", usr_nazwa);

                // @blad and @info are output-only. @info is sized to 250 characters, so a longer
                // message from the procedure comes back cut to that length.
                mySqlCommand.Parameters.Add("@blad", System.Data.SqlDbType.SmallInt);
                mySqlCommand.Parameters["@blad"].Direction = System.Data.ParameterDirection.Output;
                mySqlCommand.Parameters.Add("@info", System.Data.SqlDbType.VarChar, 250);
                mySqlCommand.Parameters["@info"].Direction = System.Data.ParameterDirection.Output;
 
                // Output parameters are filled only once the reader is closed, so the reader is
                // read once and closed before the values are fetched; any rows the procedure
                // returns are dropped.
                using (SqlDataReader reader = mySqlCommand.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }

                // These casts need the procedure to set all three outputs, because a NULL comes
                // back as DBNull.Value and the cast throws InvalidCastException. For example, if
                // @run_id returns 15 but @blad is NULL, run_id is already 15 when the exception
                // leaves the method.
                run_id = (Int64)mySqlCommand.Parameters["@run_id"].Value;
                blad = (Int16)mySqlCommand.Parameters["@blad"].Value;
                info = (String)mySqlCommand.Parameters["@info"].Value;
            }
        }
    
        /// <summary>
        /// Wywołanie procedury składowanej pSysRunForms
        /// Spisu raportów w formatkach
        /// </summary>
        public static DataTable pSysRunForms(RalberiaSQLConnection connection, SqlTransaction transakcja)
        {
            // Returns a new table on every call. Fill loads the first result set the procedure
            // returns, and a result with no rows gives a table with zero rows.
            DataTable data = new DataTable();
            
            using (SqlCommand mySqlCommand = connection.CreateCommand())
            {
                mySqlCommand.CommandType = CommandType.StoredProcedure;
                mySqlCommand.CommandText = "pSysRunForms";
                mySqlCommand.Transaction = transakcja;

                using (SqlDataAdapter adapter = new SqlDataAdapter(mySqlCommand))
                {
                    // Fill opens the connection itself if it is closed and closes it again
                    // afterwards; with a transaction set, the connection is already open and stays
                    // open.
                    adapter.Fill(data);
                }
            }
            
            return data;
        }
    
        /// <summary>
        /// Wywołanie procedury składowanej pSysRunProc
        /// Spisu procedur w formatkach
        /// </summary>
        public static DataTable pSysRunProc(RalberiaSQLConnection connection, SqlTransaction transakcja)
        {
            // Same pattern as pSysRunForms, with no input parameters; only the procedure name
            // differs.
            DataTable data = new DataTable();
            
            using (SqlCommand mySqlCommand = connection.CreateCommand())
            {
                mySqlCommand.CommandType = CommandType.StoredProcedure;
                mySqlCommand.CommandText = "pSysRunProc";
                mySqlCommand.Transaction = transakcja;

                using (SqlDataAdapter adapter = new SqlDataAdapter(mySqlCommand))
                {
                    adapter.Fill(data);
                }
            }
            
            return data;
        }
    
        /// <summary>
        /// Wywołanie procedury składowanej pSysRun_get
        /// Pobranie informacji o report.Raport
        /// </summary>
        /// <param name="connection">Połączenie do bazy danych</param>
        /// <param name="transakcja">Zmienna odpowiedzialna za transakcję</param>
        /// <param name="run_id">Numer raportu</param>
        public static DataTable pSysRun_get(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 run_id, String forms, Int64 usr_id)
        {
            DataTable data = new DataTable();
            
            using (SqlCommand mySqlCommand = connection.CreateCommand())
            {
                mySqlCommand.CommandType = CommandType.StoredProcedure;
                mySqlCommand.CommandText = "pSysRun_get";
                mySqlCommand.Transaction = transakcja;

                // The three inputs go as bigint, nvarchar and bigint, inferred by AddWithValue
                // from Int64 and String; a null forms is not sent at all.
                mySqlCommand.Parameters.AddWithValue("@run_id", run_id);

                mySqlCommand.Parameters.AddWithValue("@forms", forms);

                mySqlCommand.Parameters.AddWithValue("@usr_id", usr_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(mySqlCommand))
                {
                    adapter.Fill(data);
                }
            }
            
            return data;
        }
    
        /// <summary>
        /// Wywołanie procedury składowanej pSysRun_lst
        /// Spisu raportów wydruków
        /// </summary>
        /// <param name="connection">Połączenie do bazy danych</param>
        /// <param name="transakcja">Zmienna odpowiedzialna za transakcję</param>
        /// <param name="run_id">Numer wydruku</param>
        public static DataTable pSysRun_lst(RalberiaSQLConnection connection, SqlTransaction transakcja, Int64 run_id)
        {
            DataTable data = new DataTable();
            
            using (SqlCommand mySqlCommand = connection.CreateCommand())
            {
                mySqlCommand.CommandType = CommandType.StoredProcedure;
                mySqlCommand.CommandText = "pSysRun_lst";
                mySqlCommand.Transaction = transakcja;

                // run_id is the only input; the procedure decides how to filter, and this method
                // only passes the value and copies the first result set.
                mySqlCommand.Parameters.AddWithValue("@run_id", run_id);

                using (SqlDataAdapter adapter = new SqlDataAdapter(mySqlCommand))
                {
                    adapter.Fill(data);
                }
            }
            
            return data;
        }
    
        /// <summary>
        /// Wywołanie procedury składowanej o podanej nazwie
        /// </summary>
        /// <param name="connection">Połączenie do bazy danych</param>
        /// <param name="transakcja">Zmienna odpowiedzialna za transakcję</param>
        /// <param name="procedureName">Nazwa procedury składowanej</param>
        /// <param name="usr_id">Parametr</param>
        /// <param name="okres_id">Parametr</param>
        /// <param name="dDok">Parametr</param>
        /// <param name="dPoz">Parametr</param>
        /// <param name="plik">Parametr</param>
        /// <param name="blad">Wartość błędu - jeżeli 0 brak błędu, -1 wystąpił błąd</param>
        /// <param name="info">Informacja o prawidłowym lub błędnym zakończeniu procedury</param>
        public static DataTable Execute(RalberiaSQLConnection connection, SqlTransaction transakcja, String procedureName, Int64 usr_id, Int64 okres_id, Typy.DDane dDok, Typy.DDane dPoz, String plik, ref Int16 blad, ref String info) 
        {
            // Runs whatever procedure name is passed in. That procedure must declare @usr_id,
            // @okres_id, @plik, @blad and @info, and may declare @dDok and @dPoz as table
            // parameters of type dbo.dDane.
            DataTable data = new DataTable();

            using (SqlCommand mySqlCommand = connection.CreateCommand())
            {
                mySqlCommand.CommandType = CommandType.StoredProcedure;
                // procedureName is used as the command text unchanged; a wrong name fails with
                // SqlException at Fill.
                mySqlCommand.CommandText = procedureName;
                mySqlCommand.Transaction = transakcja;
                // A timeout of 0 means no limit: the call waits as long as the procedure runs,
                // instead of failing after the 30-second default.
                mySqlCommand.CommandTimeout = 0;

                mySqlCommand.Parameters.AddWithValue("@usr_id", usr_id);
                mySqlCommand.Parameters.AddWithValue("@okres_id", okres_id);

			    // The table parameter is added only when dDok holds rows. When dDok is null or
			    // empty it is left out, and the procedure sees an empty table for @dDok.
			    if (dDok != null && dDok.Count > 0)
			    {
				    SqlParameter mySqlPar = mySqlCommand.Parameters.AddWithValue("@dDok", dDok);
				    // TypeName must name the server's table type, and the rows in dDok must match
				    // its columns, or the call fails; Structured marks the value as a table-valued
				    // parameter.
				    mySqlPar.TypeName = "dbo.dDane";
				    mySqlPar.SqlDbType = System.Data.SqlDbType.Structured;
			    }

			    // The same rule applies to dPoz: it is sent only when it has rows, with the same
			    // dbo.dDane type.
			    if (dPoz != null && dPoz.Count > 0)
			    {
				    SqlParameter mySqlPar = mySqlCommand.Parameters.AddWithValue("@dPoz", dPoz);
				    mySqlPar.TypeName = "dbo.dDane";
				    mySqlPar.SqlDbType = System.Data.SqlDbType.Structured;
			    }

			    // A null plik is not sent, so the target procedure must give @plik a default or
			    // the call fails.
			    mySqlCommand.Parameters.AddWithValue("@plik", plik);
			    mySqlCommand.Parameters.Add("@blad", SqlDbType.SmallInt);
			    mySqlCommand.Parameters["@blad"].Direction = ParameterDirection.Output;
			    mySqlCommand.Parameters.Add("@info", SqlDbType.VarChar, 250);
			    mySqlCommand.Parameters["@info"].Direction = ParameterDirection.Output;

                // Fill reads the whole result and closes its reader, which is what makes @blad and
                // @info readable in the next lines.
                using (SqlDataAdapter adapter = new SqlDataAdapter(mySqlCommand))
                {
                    adapter.Fill(data);
                }

                // If the procedure leaves @blad or @info NULL, these casts throw and the filled
                // table is not returned.
                blad = (Int16)mySqlCommand.Parameters["@blad"].Value;
                info = (String)mySqlCommand.Parameters["@info"].Value;
            }

            return data;
        }

        /// <summary>
        /// Pobranie elementów w postaci listy. 
        /// </summary>
        /// <param name="reader">Obiekt z danymi</param>
        /// <returns>Lista pobranych elementów</returns>
        public static List<SysRun> Parse(IDataReader reader)
        {
            // The list stays empty when the reader has no rows; each row read becomes one new
            // SysRun.
            List<SysRun> dTable = new List<SysRun>();

            #region Nazwy kolumn i schemat

            // -1 marks a column the result does not have; its field then gets the default 0, false
            // or "" in the loop below.
            int ind_run_id = -1;
            int ind_sort = -1;
            int ind_aktywny = -1;
            int ind_czy_blad = -1;
            int ind_forms = -1;
            int ind_nazwa = -1;
            int ind_procedura = -1;
            int ind_program = -1;
            int ind_czy_doknag = -1;
            int ind_czy_nagmulti = -1;
            int ind_czy_dokpoz = -1;
            int ind_czy_edi = -1;
            int ind_czy_plik_in = -1;
            int ind_czy_plik_out = -1;
            int ind_strkod_in = -1;
            int ind_strkod_out = -1;
            int ind_separator = -1;

            // In the schema table, column 0 of each row is the column name and column 1 is its
            // ordinal, so this loop maps names to positions. Names must match exactly, including
            // case; unknown names are ignored, and a repeated name keeps the last position. For
            // columns (nazwa, run_id), ind_nazwa becomes 0, ind_run_id becomes 1 and the other
            // fifteen stay -1.
            DataTable schemaTable = reader.GetSchemaTable();
            foreach (DataRow Row in schemaTable.Rows)
            {
                string columnName = Row[0].ToString();
                switch (columnName)
                {
                    case "run_id":
                        ind_run_id = (Int32)Row[1];
                        break;
                    case "sort":
                        ind_sort = (Int32)Row[1];
                        break;
                    case "aktywny":
                        ind_aktywny = (Int32)Row[1];
                        break;
                    case "czy_blad":
                        ind_czy_blad = (Int32)Row[1];
                        break;
                    case "forms":
                        ind_forms = (Int32)Row[1];
                        break;
                    case "nazwa":
                        ind_nazwa = (Int32)Row[1];
                        break;
                    case "procedura":
                        ind_procedura = (Int32)Row[1];
                        break;
                    case "program":
                        ind_program = (Int32)Row[1];
                        break;
                    case "czy_doknag":
                        ind_czy_doknag = (Int32)Row[1];
                        break;
                    case "czy_nagmulti":
                        ind_czy_nagmulti = (Int32)Row[1];
                        break;
                    case "czy_dokpoz":
                        ind_czy_dokpoz = (Int32)Row[1];
                        break;
                    case "czy_edi":
                        ind_czy_edi = (Int32)Row[1];
                        break;
                    case "czy_plik_in":
                        ind_czy_plik_in = (Int32)Row[1];
                        break;
                    case "czy_plik_out":
                        ind_czy_plik_out = (Int32)Row[1];
                        break;
                    case "strkod_in":
                        ind_strkod_in = (Int32)Row[1];
                        break;
                    case "strkod_out":
                        ind_strkod_out = (Int32)Row[1];
                        break;
                    case "separator":
                        ind_separator = (Int32)Row[1];
                        break;
                }
            }

            #endregion

            // Reads from the reader's current position onward, so any row read before Parse is
            // called is not in the list; the reader is left past its last row but is not closed.
            while (reader.Read())
            {
                SysRun dRow = new SysRun();
                // Each field takes the value only when its column exists and is not NULL. The
                // casts unbox, so the column type must match exactly: bigint for run_id, bit for
                // the flags and a text type for the strings.
                dRow._run_id =  ind_run_id >= 0 && !reader.IsDBNull(ind_run_id) ? (Int64)reader[ind_run_id] : 0;
                dRow._sort = ind_sort >= 0 && !reader.IsDBNull(ind_sort) ? (Int16)reader[ind_sort] : (Int16)0;
                dRow._aktywny = ind_aktywny >= 0 && !reader.IsDBNull(ind_aktywny) ? (Boolean)reader[ind_aktywny] : false;
                dRow._czy_blad = ind_czy_blad >= 0 && !reader.IsDBNull(ind_czy_blad) ? (Boolean)reader[ind_czy_blad] : false;
                dRow._forms = ind_forms >= 0 && !reader.IsDBNull(ind_forms) ? (String)reader[ind_forms] : "";
                dRow._nazwa = ind_nazwa >= 0 && !reader.IsDBNull(ind_nazwa) ? (String)reader[ind_nazwa] : "";
                dRow._program = ind_program >= 0 && !reader.IsDBNull(ind_program) ? (String)reader[ind_program] : "";
                dRow._procedura = ind_procedura >= 0 && !reader.IsDBNull(ind_procedura) ? (String)reader[ind_procedura] : "";
                dRow._czy_doknag = ind_czy_doknag >= 0 && !reader.IsDBNull(ind_czy_doknag) ? (Boolean)reader[ind_czy_doknag] : false;
                dRow.Czy_nagmulti = ind_czy_nagmulti >= 0 && !reader.IsDBNull(ind_czy_nagmulti) ? (Boolean)reader[ind_czy_nagmulti] : false;
                dRow._czy_dokpoz = ind_czy_dokpoz >= 0 && !reader.IsDBNull(ind_czy_dokpoz) ? (Boolean)reader[ind_czy_dokpoz] : false;
                dRow._czy_edi = ind_czy_edi >= 0 && !reader.IsDBNull(ind_czy_edi) ? (Boolean)reader[ind_czy_edi] : false;
                dRow._czy_plik_in = ind_czy_plik_in >= 0 && !reader.IsDBNull(ind_czy_plik_in) ? (Boolean)reader[ind_czy_plik_in] : false;
                dRow._czy_plik_out = ind_czy_plik_out >= 0 && !reader.IsDBNull(ind_czy_plik_out) ? (Boolean)reader[ind_czy_plik_out] : false;
                dRow._strkod_in = ind_strkod_in >= 0 && !reader.IsDBNull(ind_strkod_in) ? (String)reader[ind_strkod_in] : "";
                dRow._strkod_out = ind_strkod_out >= 0 && !reader.IsDBNull(ind_strkod_out) ? (String)reader[ind_strkod_out] : "";
                dRow._separator = ind_separator >= 0 && !reader.IsDBNull(ind_separator) ? (String)reader[ind_separator] : "";
                dTable.Add(dRow);
            }

            return dTable;
        }
    }
}
