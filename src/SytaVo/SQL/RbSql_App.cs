/*
 * Static wrappers that run stored procedures and a few inline queries over a RalberiaSQLConnection
 * and return DataTable, DataSet, scalar or string results. Each method creates its own SqlCommand
 * from the connection, binds parameters, runs it and disposes the command before returning. The
 * class has no fields, so nothing is kept between calls. Most methods take a SqlTransaction and
 * attach it to the command; pAppStart, sBackup, sBackupAll, rDruk and CreateUser run without one.
 * Procedures that report an outcome do so through @blad and @info output parameters, which are
 * copied into the caller's ref arguments only after execution has finished.
 */
using ZenriBex;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace SytaVo.SQL
{
    class App
    {
        #region pAppStart
        public static DataTable pAppStart(RalberiaSQLConnection connection, long usr_id, ref bool czy_frmInfo)
        {
            DataTable tabela = new DataTable();

            using (SqlCommand polecenie = connection.CreateCommand())
            {
                // Allows up to 300 seconds, instead of the 30-second default, before the command
                // times out.
                polecenie.CommandTimeout = 300;
                polecenie.CommandType = CommandType.StoredProcedure;
                polecenie.CommandText = "pAppStart";
                polecenie.Parameters.AddWithValue("@usr_id", usr_id);
                // AddWithValue infers bit from the bool. Marking the parameter InputOutput makes
                // the procedure's assignment travel back to the client.
                polecenie.Parameters.AddWithValue("@czy_frmInfo", czy_frmInfo).Direction = ParameterDirection.InputOutput;
                using (SqlDataAdapter adapter = new SqlDataAdapter(polecenie))
                    adapter.Fill(tabela);
                // This is read only after Fill has consumed and closed the results, because output
                // values are filled in once the reader is closed. A NULL returned here makes the
                // unboxing cast throw InvalidCastException.
                czy_frmInfo = (bool)polecenie.Parameters["@czy_frmInfo"].Value;
            }

            return tabela;
        }
        #endregion //pAppStart

        #region pAppCombo
        /// <summary>
        /// Returns the rows pAppCombo yields for the given user, forms and combo values. The
        /// transaction may be null. If the connection has a pending local transaction, that
        /// transaction must be passed here or execution throws.
        /// </summary>
        public static DataTable pAppCombo(RalberiaSQLConnection connection, SqlTransaction transakcja, string forms, string combo, long usr_id)
        {
            DataTable tabela = new DataTable();

            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = CommandType.StoredProcedure;
                polecenie.CommandText = "pAppCombo";
                polecenie.Transaction = transakcja;
                polecenie.Parameters.AddWithValue("@usr_id", usr_id);
                polecenie.Parameters.AddWithValue("@forms", forms);
                polecenie.Parameters.AddWithValue("@combo", combo);
                using (SqlDataAdapter adapter = new SqlDataAdapter(polecenie))
                    adapter.Fill(tabela);
            }

            return tabela;
        }
        #endregion //pAppCombo

        #region pAppWersja
        /// <summary>
        /// Parameterless call to pAppWersja that returns its first result set; pAppInfo below
        /// follows the same pattern.
        /// </summary>
        public static DataTable pAppWersja(RalberiaSQLConnection connection, SqlTransaction transakcja)
        {
            DataTable tabela = new DataTable();

            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = CommandType.StoredProcedure;
                polecenie.CommandText = "pAppWersja";
                polecenie.Transaction = transakcja;
                using (SqlDataAdapter adapter = new SqlDataAdapter(polecenie))
                    adapter.Fill(tabela);
            }

            return tabela;
        }
        #endregion //pAppWersja

        #region pAppInfo
        public static DataTable pAppInfo(RalberiaSQLConnection connection, SqlTransaction transakcja)
        {
            DataTable tabela = new DataTable();

            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = CommandType.StoredProcedure;
                polecenie.CommandText = "pAppInfo";
                polecenie.Transaction = transakcja;
                using (SqlDataAdapter adapter = new SqlDataAdapter(polecenie))
                    adapter.Fill(tabela);
            }

            return tabela;
        }
        #endregion //pAppInfo

        #region pAppWersjaGetDokument
        /// <summary>
        /// Inline text query, not a procedure. ExecuteScalar returns null when no row has the given
        /// wersja_id. It returns DBNull.Value when the row exists but dokument is NULL, so callers
        /// must check for both before casting.
        /// </summary>
        public static object AppWersjaGetDokument(RalberiaSQLConnection connection, SqlTransaction transakcja, long wersja_id)
        {
            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandText = @"SELECT dokument FROM dbo.AppWersja WHERE wersja_id = @wersja_id";
                polecenie.Transaction = transakcja;
                polecenie.Parameters.AddWithValue("@wersja_id", wersja_id);
                return polecenie.ExecuteScalar();
            }
        }
        #endregion //pAppWersjaGetDokument

        #region AppGetClientsCount
        /// <summary>
        /// Returns the distinct host names of the sessions sp_who2 lists under the program name
        /// filtered in the batch, one array element per host, so the array length is the count.
        /// Example: four sessions from two machines give a two-element array.
        /// </summary>
        public static string[] AppGetClientsCount(RalberiaSQLConnection connection, SqlTransaction transakcja)
        {
            DataTable tabela = new DataTable();

            using (SqlCommand polecenie = connection.CreateCommand())
            {
                // The batch drops any leftover #sp_who2 so CREATE TABLE does not fail on a session
                // that already has one. INSERT ... EXEC maps columns by position, so the 13
                // columns must match sp_who2's output in count and order. The explicit collations
                // keep the DBName comparison with SysBaza.symbol from depending on tempdb's
                // default. If ParametryLicF exists, the result is empty. Otherwise, when the
                // ParametryLic row with the highest dane_id has czy_biuro_rach = 1, hosts are
                // counted across databases listed in SysBaza; if not, only hosts on the current
                // database are counted.
                polecenie.CommandText = @"
IF OBJECT_ID(N'tempdb..#sp_who2', N'U') IS NOT NULL 
    DROP TABLE #sp_who2

CREATE TABLE #sp_who2 
(
    SPID INT,
    Status VARCHAR(1000) COLLATE SQL_Polish_CP1250_CS_AS NULL,  
	Login SYSNAME COLLATE SQL_Polish_CP1250_CS_AS NULL,  
	HostName SYSNAME COLLATE SQL_Polish_CP1250_CS_AS NULL,  
	BlkBy SYSNAME COLLATE SQL_Polish_CP1250_CS_AS NULL,  
	DBName SYSNAME COLLATE SQL_Polish_CP1250_CS_AS NULL,  
	Command VARCHAR(1000) COLLATE SQL_Polish_CP1250_CS_AS NULL,  
	CPUTime INT NULL,  
	DiskIO INT NULL,  
	LastBatch VARCHAR(1000) COLLATE SQL_Polish_CP1250_CS_AS NULL,  
	ProgramName VARCHAR(1000) COLLATE SQL_Polish_CP1250_CS_AS NULL,  
	SPID2 INT,
    REQUESTID INT
) 

INSERT INTO #sp_who2 exec sp_who2

IF OBJECT_ID(N'ParametryLicF', N'U') IS NOT NULL
    SELECT '' as HostName WHERE 0=1
ELSE IF EXISTS(SELECT TOP 1 1 FROM dbo.ParametryLic p INNER JOIN(SELECT MAX(dane_id) as dane_id FROM dbo.ParametryLic) pm ON p.dane_id = pm.dane_id WHERE p.czy_biuro_rach = 1)
    SELECT sp.HostName from #sp_who2 sp INNER JOIN dbo.SysBaza b ON sp.DBName=b.symbol WHERE sp.ProgramName = 'sBiznes' GROUP BY sp.HostName
ELSE
    SELECT HostName from #sp_who2 WHERE ProgramName = 'sBiznes' AND DBName=DB_NAME() GROUP BY HostName

DROP TABLE #sp_who2
";
                polecenie.Transaction = transakcja;
                using (SqlDataAdapter adapter = new SqlDataAdapter(polecenie))
                    adapter.Fill(tabela);

                {
                    // The first column of each row becomes one element. A NULL host name becomes
                    // an empty string, because DBNull.ToString() returns String.Empty.
                    string[] wynik = new string[tabela.Rows.Count];
                    for (int i = 0; i < tabela.Rows.Count; ++i)
                    {
                        wynik[i] = tabela.Rows[i][0].ToString();
                    }
                    return wynik;
                }
            }
        }
        #endregion //AppGetClientsCount

        #region pAppClose
        public static object pAppClose(RalberiaSQLConnection connection, SqlTransaction transakcja, long usr_id, string usr_ins, short tryb, ref short blad, ref string info)
        {
            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = CommandType.StoredProcedure;
                polecenie.CommandText = "pAppClose";
                polecenie.Transaction = transakcja;
                polecenie.Parameters.AddWithValue("@usr_id", usr_id);
                polecenie.Parameters.AddWithValue("@usr_ins", usr_ins);
                polecenie.Parameters.AddWithValue("@tryb", tryb);
                // Output-only and declared as smallint, so the value unboxes to short below.
                polecenie.Parameters.Add("@blad", SqlDbType.SmallInt);
                polecenie.Parameters["@blad"].Direction = ParameterDirection.Output;
                // With Size 250, at most 250 characters of the message come back.
                polecenie.Parameters.Add("@info", SqlDbType.VarChar, 250);
                polecenie.Parameters["@info"].Direction = ParameterDirection.Output;
                object value = polecenie.ExecuteScalar();
                // Both casts throw InvalidCastException if the procedure leaves the output NULL.
                blad = (short)polecenie.Parameters["@blad"].Value;
                info = (string)polecenie.Parameters["@info"].Value;
                return value;
            }
        }
        #endregion //pAppClose

        #region pAppBlock
        public static void pAppBlock(RalberiaSQLConnection connection, SqlTransaction transakcja, long usr_id, string usr_ins, bool czy_block, long obiekt_id, long dane_id, ref short blad, ref string info)
        {
            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = CommandType.StoredProcedure;
                polecenie.CommandText = "pAppBlock";
                polecenie.Transaction = transakcja;
                polecenie.Parameters.AddWithValue("@usr_id", usr_id);
                polecenie.Parameters.AddWithValue("@usr_ins", usr_ins);
                polecenie.Parameters.AddWithValue("@czy_block", czy_block);
                polecenie.Parameters.AddWithValue("@obiekt_id", obiekt_id);
                polecenie.Parameters.AddWithValue("@dane_id", dane_id);
                polecenie.Parameters.Add("@blad", SqlDbType.SmallInt);
                polecenie.Parameters["@blad"].Direction = ParameterDirection.Output;
                polecenie.Parameters.Add("@info", SqlDbType.VarChar, 250);
                polecenie.Parameters["@info"].Direction = ParameterDirection.Output;
                // ExecuteNonQuery returns only after the procedure completes, so the output
                // parameters are populated when they are read next.
                polecenie.ExecuteNonQuery();
                blad = (short)polecenie.Parameters["@blad"].Value;
                info = (string)polecenie.Parameters["@info"].Value;
            }
        }
        #endregion //pAppBlock

        #region sBackup
        public static DataTable sBackup(RalberiaSQLConnection connection, decimal usr_id, ref short blad, ref string info)
        {
            DataTable tabela = new DataTable();

            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = CommandType.StoredProcedure;
                polecenie.CommandText = "sBackup";
                // Zero removes the command timeout, so the call blocks until the procedure
                // finishes however long it takes.
                polecenie.CommandTimeout = 0;
                polecenie.Parameters.AddWithValue("@usr_id", usr_id);
                polecenie.Parameters.Add("@blad", SqlDbType.SmallInt);
                polecenie.Parameters["@blad"].Direction = ParameterDirection.Output;
                polecenie.Parameters.Add("@info", SqlDbType.VarChar, 250);
                polecenie.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataAdapter adapter = new SqlDataAdapter(polecenie))
                    adapter.Fill(tabela);
                blad = (short)polecenie.Parameters["@blad"].Value;
                info = (string)polecenie.Parameters["@info"].Value;
            }

            return tabela;
        }
        #endregion //sBackup

        #region sBackupAll
        /// <summary>
        /// Identical to sBackup except for the procedure name.
        /// </summary>
        public static DataTable sBackupAll(RalberiaSQLConnection connection, decimal usr_id, ref short blad, ref string info)
        {
            DataTable tabela = new DataTable();

            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = CommandType.StoredProcedure;
                polecenie.CommandText = "sBackupAll";
                polecenie.CommandTimeout = 0;
                polecenie.Parameters.AddWithValue("@usr_id", usr_id);
                polecenie.Parameters.Add("@blad", SqlDbType.SmallInt);
                polecenie.Parameters["@blad"].Direction = ParameterDirection.Output;
                polecenie.Parameters.Add("@info", SqlDbType.VarChar, 250);
                polecenie.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataAdapter adapter = new SqlDataAdapter(polecenie))
                    adapter.Fill(tabela);
                blad = (short)polecenie.Parameters["@blad"].Value;
                info = (string)polecenie.Parameters["@info"].Value;
            }

            return tabela;
        }
        #endregion //sBackupAll

        #region rDruk
        /// <summary>
        /// Fills a DataSet rather than a DataTable, so each result set rDruk returns becomes its
        /// own table, named Table, Table1 and so on in order.
        /// </summary>
        public static System.Data.DataSet rDruk(RalberiaSQLConnection connection, bool czy_wplata, long dane_id, long okres_id, decimal kwota, bool czy_zus, long ksi_zus_id, bool czy_ryczalt)
        {
            System.Data.DataSet dataset = new System.Data.DataSet();

            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandType = System.Data.CommandType.StoredProcedure;
                polecenie.CommandText = "rDruk";
                polecenie.Parameters.AddWithValue("@czy_wplata", czy_wplata);
                polecenie.Parameters.AddWithValue("@dane_id", dane_id);
                polecenie.Parameters.AddWithValue("@okres_id", okres_id);
                polecenie.Parameters.AddWithValue("@kwota", kwota);
                polecenie.Parameters.AddWithValue("@czy_zus", czy_zus);
                polecenie.Parameters.AddWithValue("@ksi_zus_id", ksi_zus_id);
                polecenie.Parameters.AddWithValue("@czy_ryczalt", czy_ryczalt);
                using (SqlDataAdapter adapter = new SqlDataAdapter(polecenie))
                    adapter.Fill(dataset);
            }

            return dataset;
        }
        #endregion //rDruk

        #region CreateUser
        /// <summary>
        /// Jeżeli treść zwrócona null to jest OK
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="nazwa"></param>
        /// <param name="haslo"></param>
        /// <returns></returns>
        public static string CreateUser(RalberiaSQLConnection connection, string nazwa, string haslo)
        {
            // One command object serves both queries below, and its @nazwa parameter stays bound
            // for the second. A C# null name or password is sent as SQL NULL through the ??
            // DBNull.Value guards.
            using (SqlCommand polecenie = connection.CreateCommand())
            {
                polecenie.CommandText = @"SELECT COUNT(*) FROM sys.server_principals WHERE name = @nazwa";
                polecenie.Parameters.AddWithValue("@nazwa", (object)nazwa ?? DBNull.Value);
                // COUNT(*) comes back as int, so the unboxing cast holds. Any match returns a
                // message naming the login before the password is ever sent.
                if ((int)polecenie.ExecuteScalar() > 0)
                {
                    return "Użytkownik o loginie " + nazwa + " już istnieje !";
                }

                polecenie.Parameters.AddWithValue("@haslo", (object)haslo ?? DBNull.Value);
                polecenie.Parameters.AddWithValue("@baza", (object)connection.Baza ?? DBNull.Value);
                // CREATE LOGIN accepts no variables for the name or password, so the statement is
                // built as dynamic SQL. QUOTENAME brackets the login and database names, and
                // REPLACE doubles each single quote so a quote in the password stays inside the
                // N'...' literal. IF NOT EXISTS repeats the check in case the login appeared after
                // the count. In that case nothing runs and the method still returns null. A newly
                // created login is then added to the sysadmin server role.
                polecenie.CommandText = @"IF NOT EXISTS (SELECT * FROM sys.server_principals WHERE name = @nazwa)
BEGIN
	DECLARE @sql NVARCHAR(MAX) = N'CREATE LOGIN ' + QUOTENAME(@nazwa) + N' 
		WITH PASSWORD=N''' + REPLACE(@haslo, N'''', N'''''') + N''', 
		DEFAULT_DATABASE=' + QUOTENAME(@baza) + N', 
		DEFAULT_LANGUAGE=[us_english]'
	EXEC (@sql)

	EXEC master.dbo.sp_addsrvrolemember @loginame = @nazwa, @rolename = N'sysadmin'
END";
                // ExecuteReader runs the whole batch. Server errors surface here as SqlException
                // rather than as a returned message.
                using (SqlDataReader reader = polecenie.ExecuteReader())
                {
                    reader.Read();
                    reader.Close();
                }
            }

            return null;
        }
        #endregion //CreateUser
    }
}
