/*
 * Generates T-SQL batches that list the databases registered in dbo.SysBaza with their version and
 * folders, read the server's default backup folder, list a backup folder, back up or restore one
 * database, read the newest ParametryLic row and test whether a database exists.
 * Scripts.ExecuteScript runs any of these texts on a given connection, optionally appends it to
 * LogFile, and returns every result set in a DataSet. DatabaseDetails.Parse turns the table from
 * GetDbInfoScript into one object per registered database. ParametryLic.Parse turns a one-row
 * table into typed flags by finding its columns by name. Names passed to the builders are quoted
 * with EscapeLiteral or EscapeName before they are spliced into the text.
 */
using ZenriBex;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;

namespace sBiznes.Tools.SQL
{
    #region Parametry licencji wg bazy danych
    /// <summary>
    /// Read-only view of a single ParametryLic row; only Parse assigns the properties, since their
    /// setters are private or protected.
    /// </summary>
    internal class ParametryLic
    {
        /// <summary>
        /// Works in two passes: it first maps column names to ordinals through the schema, then
        /// reads Rows[0] by ordinal. A missing column or a NULL value gives the default ("" for
        /// klucz, DateTime.MinValue, false, 0). With no rows nothing is assigned, so klucz stays
        /// null rather than "", the flags stay false and data_abn is default(DateTime). Rows after
        /// the first are ignored.
        /// </summary>
        public static ParametryLic Parse(DataTable datatable)
        {
            ParametryLic par = new ParametryLic();
            // An index of -1 marks a column that is absent from the table; every read below tests
            // for it before touching the row.
            int i_klucz = -1; int i_data_abn = -1; int i_czy_sprzedaz = -1; int i_czy_zakupy = -1; int i_czy_zamowienia = -1;
            int i_czy_magazyn = -1; int i_czy_ksiegowosc = -1; int i_czy_finanse = -1; int i_czy_majatek = -1; int i_czy_personel = -1;
            int i_czy_ezla = -1; int i_czy_task = -1; int i_czy_produkcja = -1; int i_czy_jpk = -1; int i_czy_xls = -1;
            int i_czy_samkarta = -1; int i_czy_gastronomia = -1; int i_czy_rezerwacje = -1; int i_czy_bilety = -1; int i_czy_hotel = -1;
            int i_czy_arena = -1; int i_czy_sklep = -1;

            // In a schema table each row describes one column, with ColumnName in position 0 and
            // ColumnOrdinal in position 1, which is why row[1] is cast to int. Column names the
            // switch does not list are skipped.
            foreach (DataRow row in datatable.CreateDataReader().GetSchemaTable().Rows)
            {
                // The match is exact and case-sensitive, so a column named "Klucz" would not be
                // found and would fall back to its default.
                switch (row[0].ToString())
                {
                    case "klucz": i_klucz = (int)row[1]; break;
                    case "data_abn": i_data_abn = (int)row[1]; break;
                    case "czy_sprzedaz": i_czy_sprzedaz = (int)row[1]; break;
                    case "czy_zakupy": i_czy_zakupy = (int)row[1]; break;
                    case "czy_zamowienia": i_czy_zamowienia = (int)row[1]; break;
                    case "czy_magazyn": i_czy_magazyn = (int)row[1]; break;
                    case "czy_ksiegowosc": i_czy_ksiegowosc = (int)row[1]; break;
                    case "czy_finanse": i_czy_finanse = (int)row[1]; break;
                    case "czy_majatek": i_czy_majatek = (int)row[1]; break;
                    case "czy_personel": i_czy_personel = (int)row[1]; break;
                    case "czy_ezla": i_czy_ezla = (int)row[1]; break;
                    case "czy_task": i_czy_task = (int)row[1]; break;
                    case "czy_produkcja": i_czy_produkcja = (int)row[1]; break;
                    case "czy_jpk": i_czy_jpk = (int)row[1]; break;
                    case "czy_xls": i_czy_xls = (int)row[1]; break;
                    case "czy_samkarta": i_czy_samkarta = (int)row[1]; break;
                    case "czy_gastronomia": i_czy_gastronomia = (int)row[1]; break;
                    case "czy_rezerwacje": i_czy_rezerwacje = (int)row[1]; break;
                    case "czy_bilety": i_czy_bilety = (int)row[1]; break;
                    case "czy_hotel": i_czy_hotel = (int)row[1]; break;
                    case "czy_arena": i_czy_arena = (int)row[1]; break;
                    case "czy_sklep": i_czy_sklep = (int)row[1]; break;
                }
            }

            if (datatable.Rows.Count > 0)
            {
                DataRow datarow = datatable.Rows[0];

                // The casts need the matching SQL types: klucz must come back as a string and
                // data_abn as a DateTime. Any other type throws InvalidCastException instead of
                // falling back to the default.
                par.klucz = i_klucz >= 0 && !datarow.IsNull(i_klucz) ? (string)datarow[i_klucz] : "";
                par.data_abn = i_data_abn >= 0 && !datarow.IsNull(i_data_abn) ? (DateTime)datarow[i_data_abn] : DateTime.MinValue;
                // Every czy_* flag except czy_xls is cast to bool, so it must be a bit column; a
                // tinyint or int value would throw here.
                par.czy_sprzedaz = i_czy_sprzedaz >= 0 && !datarow.IsNull(i_czy_sprzedaz) ? (bool)datarow[i_czy_sprzedaz] : false;
                par.czy_zakupy = i_czy_zakupy >= 0 && !datarow.IsNull(i_czy_zakupy) ? (bool)datarow[i_czy_zakupy] : false;
                par.czy_zamowienia = i_czy_zamowienia >= 0 && !datarow.IsNull(i_czy_zamowienia) ? (bool)datarow[i_czy_zamowienia] : false;
                par.czy_magazyn = i_czy_magazyn >= 0 && !datarow.IsNull(i_czy_magazyn) ? (bool)datarow[i_czy_magazyn] : false;
                par.czy_ksiegowosc = i_czy_ksiegowosc >= 0 && !datarow.IsNull(i_czy_ksiegowosc) ? (bool)datarow[i_czy_ksiegowosc] : false;
                par.czy_finanse = i_czy_finanse >= 0 && !datarow.IsNull(i_czy_finanse) ? (bool)datarow[i_czy_finanse] : false;
                par.czy_majatek = i_czy_majatek >= 0 && !datarow.IsNull(i_czy_majatek) ? (bool)datarow[i_czy_majatek] : false;
                par.czy_personel = i_czy_personel >= 0 && !datarow.IsNull(i_czy_personel) ? (bool)datarow[i_czy_personel] : false;
                par.czy_ezla = i_czy_ezla >= 0 && !datarow.IsNull(i_czy_ezla) ? (bool)datarow[i_czy_ezla] : false;
                par.czy_task = i_czy_task >= 0 && !datarow.IsNull(i_czy_task) ? (bool)datarow[i_czy_task] : false;
                par.czy_produkcja = i_czy_produkcja >= 0 && !datarow.IsNull(i_czy_produkcja) ? (bool)datarow[i_czy_produkcja] : false;
                par.czy_jpk = i_czy_jpk >= 0 && !datarow.IsNull(i_czy_jpk) ? (bool)datarow[i_czy_jpk] : false;
                // czy_xls is the only flag read as a short, so it needs a smallint column. It
                // holds a number rather than yes/no, and 0 means absent or NULL.
                par.czy_xls = i_czy_xls >= 0 && !datarow.IsNull(i_czy_xls) ? (short)datarow[i_czy_xls] : (short)0;
                par.czy_samkarta = i_czy_samkarta >= 0 && !datarow.IsNull(i_czy_samkarta) ? (bool)datarow[i_czy_samkarta] : false;
                par.czy_gastronomia = i_czy_gastronomia >= 0 && !datarow.IsNull(i_czy_gastronomia) ? (bool)datarow[i_czy_gastronomia] : false;
                par.czy_rezerwacje = i_czy_rezerwacje >= 0 && !datarow.IsNull(i_czy_rezerwacje) ? (bool)datarow[i_czy_rezerwacje] : false;
                par.czy_bilety = i_czy_bilety >= 0 && !datarow.IsNull(i_czy_bilety) ? (bool)datarow[i_czy_bilety] : false;
                par.czy_hotel = i_czy_hotel >= 0 && !datarow.IsNull(i_czy_hotel) ? (bool)datarow[i_czy_hotel] : false;
                par.czy_arena = i_czy_arena >= 0 && !datarow.IsNull(i_czy_arena) ? (bool)datarow[i_czy_arena] : false;
                par.czy_sklep = i_czy_sklep >= 0 && !datarow.IsNull(i_czy_sklep) ? (bool)datarow[i_czy_sklep] : false;

            }

            return par;
        }

        /// <summary>
        /// Only klucz has a private setter; the other properties have protected setters.
        /// </summary>
        public string klucz { get; private set; }
        public bool czy_sprzedaz { get; protected set; }
        public bool czy_zakupy { get; protected set; }
        public bool czy_zamowienia { get; protected set; }
        public bool czy_magazyn { get; protected set; }
        public bool czy_ksiegowosc { get; protected set; }
        public bool czy_finanse { get; protected set; }
        public bool czy_majatek { get; protected set; }
        public bool czy_personel { get; protected set; }
        public bool czy_ezla { get; protected set; }
        public bool czy_task { get; protected set; }
        public bool czy_produkcja { get; protected set; }
        public bool czy_jpk { get; protected set; }
        public short czy_xls { get; protected set; }
        public bool czy_samkarta { get; protected set; }
        public bool czy_gastronomia { get; protected set; }
        public bool czy_rezerwacje { get; protected set; }
        public bool czy_bilety { get; protected set; }
        public bool czy_hotel { get; protected set; }
        public bool czy_arena { get; protected set; }
        public bool czy_sklep { get; protected set; }
        public DateTime data_abn { get; protected set; }
    }
    #endregion

    #region Scripts analizy stanu serwera
    /// <summary>
    /// Static builders for script text plus one executor. The shared LogFile setting applies to
    /// every ExecuteScript call.
    /// </summary>
    class Scripts
    {
        /// <summary>
        /// When null or empty, nothing is logged. Otherwise each executed script is appended to
        /// this path.
        /// </summary>
        public static string LogFile { get; set; }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' T-SQL literal, e.g. O'Brien
        /// becomes O''Brien. Null passes through, and C# string concatenation then inserts nothing.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Doubles closing brackets so a value can sit inside [...] as an identifier, e.g. a]b
        /// becomes a]]b. Single quotes are left untouched, so this only suits bracketed names.
        /// </summary>
        private static string EscapeName(string value)
        {
            return value == null ? null : value.Replace("]", "]]");
        }

        /// <summary>
        /// The batch produces a result set only when dbo.SysBaza exists in the current database;
        /// otherwise the DataSet from ExecuteScript has no tables. Its columns czy_aktywna, symbol,
        /// nazwa, wersja, wersja_info, folder_backup, folder_update and sys_usr_mod are the names
        /// DatabaseDetails.Parse reads.
        /// </summary>
        public static string GetDbInfoScript()
        {
            var sb = new StringBuilder();
            sb.AppendLine("IF	EXISTS(SELECT TOP 1 1 FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[SysBaza]') AND type in (N'U'))");
            sb.AppendLine("    BEGIN");
            sb.AppendLine("    SET NOCOUNT ON");
            sb.AppendLine("");
            sb.AppendLine("    DECLARE @baza varchar(30) = ''-- symbol bazy danych...nazwa w MSSQL");
            sb.AppendLine("    DECLARE @baza_nazwa varchar(200) = ''-- nazwa klienta przypisana do bazy");
            sb.AppendLine("    DECLARE @czy_aktywna bit = 0");
            sb.AppendLine("    DECLARE @exeSQL nvarchar(1000)");
            sb.AppendLine("    DECLARE @param nvarchar(1000)");
            sb.AppendLine("    DECLARE @wersja varchar(40)");
            sb.AppendLine("    DECLARE @wersja_info varchar(40)");
            sb.AppendLine("    DECLARE @folder_backup varchar(255)");
            sb.AppendLine("    DECLARE @folder_update varchar(255)");
            sb.AppendLine("    DECLARE @sys_usr_mod varchar(MAX) = ''");
            sb.AppendLine("");
            sb.AppendLine("    IF OBJECT_ID(N'tempdb..#Baza', N'U') IS NOT NULL DROP TABLE #Baza");
            sb.AppendLine("	CREATE TABLE #Baza(");
            sb.AppendLine("        symbol varchar(30) NOT NULL,");
            sb.AppendLine("        nazwa varchar(200) NOT NULL,");
            sb.AppendLine("        wersja varchar(10) NOT NULL,");
            sb.AppendLine("        wersja_info varchar(40) NOT NULL,");
            sb.AppendLine("        czy_aktywna bit NOT NULL,");
            sb.AppendLine("        folder_backup varchar(255) NOT NULL,");
            sb.AppendLine("        folder_update varchar(255) NOT NULL,");
            sb.AppendLine("        sys_usr_mod varchar(MAX) NOT NULL,");
            sb.AppendLine("        PRIMARY KEY CLUSTERED(symbol ASC)WITH(IGNORE_DUP_KEY = OFF))");
            sb.AppendLine("");
            // For each registered symbol, three dynamic queries run against that database by
            // three-part name: the newest SysVer row, the ParametrySys folders, and a check on
            // SysVerModUsr. The cursor values are concatenated into the SQL without quoting.
            sb.AppendLine("	DECLARE cBaza CURSOR FOR SELECT symbol, nazwa, czy_aktywna FROM dbo.SysBaza ORDER BY symbol");
            sb.AppendLine("");
            sb.AppendLine("    OPEN cBaza FETCH NEXT FROM cBaza INTO @baza, @baza_nazwa, @czy_aktywna");
            sb.AppendLine("");
            sb.AppendLine("    WHILE @@FETCH_STATUS = 0");
            sb.AppendLine("");
            sb.AppendLine("        BEGIN");
            // wersja_info is the version followed by two spaces and the insert time in brackets;
            // style 120 cut to 16 characters gives yyyy-mm-dd hh:mi.
            sb.AppendLine("        SET @exeSQL = N'SELECT TOP 1 @wynik=wersja, @wynik_o=wersja + ''  ['' + CONVERT(varchar(16), data_ins, 120) + '']'' FROM ' + @baza + '.dbo.SysVer ORDER BY sysver_id DESC'");
            sb.AppendLine("");
            sb.AppendLine("        SET @param = N'@wynik varchar(40) OUT, @wynik_o varchar(40) OUT'");
            sb.AppendLine("");
            sb.AppendLine("        EXECUTE sp_executesql @exeSQL, @param, @wynik = @wersja OUTPUT, @wynik_o = @wersja_info OUTPUT");
            sb.AppendLine("");
            sb.AppendLine("            SET @exeSQL = N'SELECT @wynik=kopia_folder, @wynik_fu=folder_update FROM ' + @baza + '.dbo.ParametrySys'");
            sb.AppendLine("");
            sb.AppendLine("        SET @param = N'@wynik varchar(255) OUT, @wynik_fu varchar(255) OUT'");
            sb.AppendLine("");
            sb.AppendLine("        EXECUTE sp_executesql @exeSQL, @param, @wynik = @folder_backup OUTPUT, @wynik_fu = @folder_update OUTPUT");
            sb.AppendLine("");
            sb.AppendLine("            SET @exeSQL = N'");
            sb.AppendLine("            SET @wynik = ''''");
            sb.AppendLine("");
            // sys_usr_mod stays empty unless the SysVerModUsr table exists and holds at least one
            // row with czy_arch = 0, in which case it becomes a fixed warning text.
            sb.AppendLine("            IF EXISTS(SELECT TOP 1 * FROM ' + @baza +'.sys.objects WHERE name = (N''SysVerModUsr'') AND type in (N''U''))");
            sb.AppendLine("				SELECT @wynik = ''Istnieją zapisy w tabeli modyfikacji procedur'' FROM ' + @baza +'.dbo.SysVerModUsr WHERE czy_arch = 0'");
            sb.AppendLine("");
            sb.AppendLine("        SET @param = N'@wynik varchar(255) OUT'");
            sb.AppendLine("");
            sb.AppendLine("        EXECUTE sp_executesql @exeSQL, @param, @wynik = @sys_usr_mod OUTPUT");
            sb.AppendLine("");
            sb.AppendLine("          INSERT INTO #Baza(symbol, nazwa, wersja, wersja_info, czy_aktywna, folder_backup, folder_update, sys_usr_mod) ");
            sb.AppendLine("			VALUES(@baza, @baza_nazwa, @wersja, @wersja_info, @czy_aktywna, @folder_backup, @folder_update, @sys_usr_mod)");
            sb.AppendLine("");
            sb.AppendLine("");
            sb.AppendLine("        FETCH NEXT FROM cBaza INTO @baza, @baza_nazwa, @czy_aktywna");
            sb.AppendLine("");
            sb.AppendLine("        END");
            sb.AppendLine("    CLOSE cBaza");
            sb.AppendLine("    DEALLOCATE cBaza");
            sb.AppendLine("    ---------------------------------------------------------------------------------------------- -");
            sb.AppendLine("    --AKTUALIZACJA MOŻLIWOŚCI REINSTALACJI");
            sb.AppendLine("");
            sb.AppendLine("    --UPDATE #Baza SET czy_reinstal=NULL WHERE (czy_aktywna=0) OR (LEFT(wersja,5)<>'1.3.4')");
            sb.AppendLine("	---------------------------------------------------------------------------------------------- -");
            sb.AppendLine("    --SELECT BAZ DANYCH ...");
            sb.AppendLine("");
            sb.AppendLine("    --JEŚLI W WYBRANYCH BAZACH NIE MA BAZY ZGODNEJ Z BAZĄ ZADEKLAROWANĄ PRZY POŁĄCZENIU ... TO BŁĄD ... PRAWDOPODOBNIE BŁEDNE WPISY W SysBaza");
            // Both branches return the same rows and columns and differ only in info. If the
            // connection's own database is missing from SysBaza, every row carries the same error
            // text; otherwise only inactive databases get a note.
            sb.AppendLine("    IF  NOT EXISTS(SELECT TOP 1 1 FROM #Baza WHERE (symbol=DB_NAME()))");
            sb.AppendLine("		BEGIN");
            sb.AppendLine("");
            sb.AppendLine("        SELECT czy_aktywna, symbol, nazwa, wersja, wersja_info, 'Błędne zapisy SysBaza ... Konieczny kontakt z serwisem ...' as info, folder_backup, folder_update, sys_usr_mod FROM #Baza ORDER BY symbol");
            sb.AppendLine("		END");
            sb.AppendLine("    ELSE --IF   EXISTS(SELECT TOP 1 1 FROM #Baza WHERE (symbol<>DB_NAME()))");
            sb.AppendLine("		BEGIN");
            sb.AppendLine("");
            sb.AppendLine("        SELECT czy_aktywna, symbol, nazwa, wersja, wersja_info, CASE WHEN czy_aktywna = 0 THEN 'Baza nie jest aktywna !' ELSE '' END as info, folder_backup, folder_update, sys_usr_mod FROM #Baza ORDER BY symbol");
            sb.AppendLine("		END");
            sb.AppendLine("");
            sb.AppendLine("");
            sb.AppendLine("    IF OBJECT_ID(N'tempdb..#Baza', N'U') IS NOT NULL DROP TABLE #Baza");
            sb.AppendLine("	");
            sb.AppendLine("	---------------------------------------------------------------------------------------------- -");
            sb.Append("    END");

            return sb.ToString();
        }

        /// <summary>
        /// Reads the instance's default backup directory from the registry through
        /// xp_instance_regread and returns it as a single unnamed value, which is NULL if the key
        /// has no value.
        /// </summary>
        public static string GetDbBackupsDirectory()
        {
            var sb = new StringBuilder();

            sb.AppendLine("");
            sb.AppendLine("declare @DefaultBackup nvarchar(512)");
            sb.AppendLine("");
            sb.AppendLine("exec master.dbo.xp_instance_regread N'HKEY_LOCAL_MACHINE', N'Software\\Microsoft\\MSSQLServer\\MSSQLServer', N'BackupDirectory', @DefaultBackup output");
            sb.AppendLine("");
            sb.Append("select @DefaultBackup");

            return sb.ToString();
        }

        /// <summary>
        /// Returns two result sets in order: first the kopia_folder from the current database's
        /// ParametrySys (as backup_dir), then the xp_dirtree listing of that folder. The arguments
        /// 1, 1 limit it to one level and include files as well as folders.
        /// </summary>
        public static string GetDbBackupsListScript()
        {
            var sb = new StringBuilder();

            sb.AppendLine("");
            sb.AppendLine("DECLARE @backup_dir varchar(250)");
            sb.AppendLine("");
            sb.AppendLine("SELECT @backup_dir=kopia_folder FROM dbo.ParametrySys");
            sb.AppendLine("");
            sb.AppendLine("SELECT @backup_dir backup_dir");
            sb.AppendLine("");
            sb.Append("exec xp_dirtree @backup_dir, 1, 1");

            return sb.ToString();
        }

        /// <summary>
        /// Builds the target path as directory + separator + dbName_ + timestamp + .bak, adding a
        /// separator only when directory does not already end with one. For example, directory
        /// D:\Kopie and database Firma give D:\Kopie\Firma_YYYY_MM_DD_HH_MI_SS.bak, with dashes,
        /// colons and the space of style 20 turned into underscores.
        /// </summary>
        public static string GetDbBackupScript(string dbName, string directory)
        {
            var sb = new StringBuilder();

            sb.AppendLine("USE [master]");
            sb.AppendLine("DECLARE @name varchar(200)		= ''");
            sb.AppendLine("DECLARE @file varchar(200)		= '" + EscapeLiteral(directory) + "'");
            sb.AppendLine("DECLARE @separator varchar(1)	= '\\'	--Separator plików Windows/Linux");
            sb.AppendLine("");
            // After USE [master], DB_NAME() is master, so this checks the physical path of
            // master's own file; a '/' in it switches the separator to the Linux form.
            sb.AppendLine("IF	EXISTS(SELECT TOP 1 1 FROM sys.master_files mf WHERE mf.[name] = DB_NAME() AND CHARINDEX('/', mf.physical_name)>0) ");
            sb.AppendLine("    SET @separator='/'");
            sb.AppendLine("");
            sb.AppendLine("SET @name = 'Backup bazy: " + EscapeLiteral(dbName) + " wykonany ' + CONVERT(varchar(30), GETDATE(), 20) + ' przez sBiznesTools'");
            sb.AppendLine("SET @file = @file + CASE WHEN RIGHT(RTRIM(@file),1)=@separator THEN '' ELSE @separator END + '" + EscapeLiteral(dbName) + "_' + REPLACE(REPLACE(REPLACE(Convert(varchar(30), GETDATE(), 20), '-', '_'), ':', '_'), ' ', '_') + '.bak'");
            sb.AppendLine("---------------------------------------------------------------------------------------------------");
            // INIT overwrites any backup sets already in the file and SKIP ignores their expiry.
            // STATS = 10 reports progress every 10 percent as messages, which do not reach the
            // DataSet.
            sb.AppendLine("BACKUP DATABASE [" + EscapeName(dbName) + "] TO DISK = @file ");
            sb.AppendLine("	WITH NOFORMAT, NO_COMPRESSION, INIT, NAME = @name, SKIP, STATS = 10;");
            sb.AppendLine("");
            sb.Append("SELECT @file as plik, 'Pomyślnie wykonano kopie do pliku :' + @file as info");

            return sb.ToString();
        }

        /// <summary>
        /// Two paths. If the database does not exist yet, an empty one is created only to learn the
        /// server's default data and log file paths; the backup is then restored over it with MOVE
        /// to those paths and pBazaNazwa is run. If the database exists, it is replaced in place
        /// without MOVE and without running pBazaNazwa.
        /// </summary>
        public static string GetDbRestoreScript(string dbName, string backup_file)
        {
            var sb = new StringBuilder();

            sb.AppendLine("USE [master]");
            sb.AppendLine("");
            sb.AppendLine("IF (DB_ID('" + EscapeLiteral(dbName) + "') IS NULL)");
            sb.AppendLine("    BEGIN");
            sb.AppendLine("    DECLARE @file_mdf nvarchar(200)");
            sb.AppendLine("    DECLARE @file_ldf nvarchar(200)");
            sb.AppendLine("    DECLARE @backup nvarchar(200) = N'" + EscapeLiteral(backup_file) + "'");
            sb.AppendLine("");
            sb.AppendLine("    -- Zakładamy bazę aby wiedzieć gdzie znajdą się jej pliki i zapodać to potem do RESTORE");
            sb.AppendLine("    CREATE DATABASE [" + EscapeName(dbName) + "]");
            sb.AppendLine("");
            sb.AppendLine("    SELECT TOP 1 @file_mdf = physical_name FROM sys.master_files WHERE database_id=DB_ID('" + EscapeLiteral(dbName) + "') AND type=0");
            sb.AppendLine("    SELECT TOP 1 @file_ldf = physical_name FROM sys.master_files WHERE database_id=DB_ID('" + EscapeLiteral(dbName) + "') AND type=1");
            sb.AppendLine("");
            sb.AppendLine("    SET @file_mdf = N'' + @file_mdf");
            sb.AppendLine("    SET @file_ldf = N'' + @file_ldf");
            sb.AppendLine("");
            sb.AppendLine("    BEGIN TRY      ");
            sb.AppendLine("        RESTORE DATABASE [" + EscapeName(dbName) + "]");
            sb.AppendLine("	        FROM  DISK=@backup");
            sb.AppendLine("	        WITH  FILE=1, NOUNLOAD, STATS=10, RECOVERY, REPLACE,  ");
            // The MOVE clauses name the logical files sBiznes and sBiznes_log, so this path only
            // works for backups whose logical file names match those exactly.
            sb.AppendLine("	        MOVE N'sBiznes' TO @file_mdf,  ");
            sb.AppendLine("	        MOVE N'sBiznes_log' TO @file_ldf");
            sb.AppendLine("");
            sb.AppendLine("        -- Odpalamy procedure odbudowującą nazwę bazy w tabelach systemu sBiznes");
            sb.AppendLine("        exec [" + EscapeName(dbName) + "].dbo.pBazaNazwa");
            sb.AppendLine("    END TRY  ");
            sb.AppendLine("    BEGIN CATCH  ");
            // On failure the database is dropped only if it has no dbo.SysVer table, which means
            // the empty database created above. The original error is then raised again, so
            // SqlClient throws to the caller of ExecuteScript.
            sb.AppendLine("        -- Sprawdzamy czy siecoś udało ... jeśli nie ma podstawowej tabeli usuwamy bazę");
            sb.AppendLine("        IF (OBJECT_ID('" + EscapeLiteral(dbName) + ".dbo.SysVer') IS NULL)");
            sb.AppendLine("        BEGIN");
            sb.AppendLine("        DROP DATABASE [" + EscapeName(dbName) + "]");
            sb.AppendLine("        END");
            sb.AppendLine("");
            sb.AppendLine("        DECLARE @ErrorMessage NVARCHAR(4000);");
            sb.AppendLine("        DECLARE @ErrorSeverity INT;");
            sb.AppendLine("        DECLARE @ErrorState INT;");
            sb.AppendLine("");
            sb.AppendLine("        SELECT ");
            sb.AppendLine("            @ErrorMessage = ERROR_MESSAGE(),");
            sb.AppendLine("            @ErrorSeverity = ERROR_SEVERITY(),");
            sb.AppendLine("            @ErrorState = ERROR_STATE();");
            sb.AppendLine("");
            sb.AppendLine("        RAISERROR (@ErrorMessage, -- Message text.");
            sb.AppendLine("                   @ErrorSeverity, -- Severity.");
            sb.AppendLine("                   @ErrorState -- State.");
            sb.AppendLine("                   );");
            sb.AppendLine("    END CATCH  ");
            sb.AppendLine("    END");
            sb.AppendLine("ELSE");
            sb.AppendLine("    BEGIN");
            // @backup is declared in the IF branch, but T-SQL variables are scoped to the whole
            // batch, so the declaration also covers this SET.
            sb.AppendLine("    SET @backup = N'" + EscapeLiteral(backup_file) + "'");
            sb.AppendLine("    RESTORE DATABASE [" + EscapeName(dbName) + "] ");
            sb.AppendLine("	    FROM  DISK=@backup");
            sb.AppendLine("	    WITH  FILE=1, NOUNLOAD, STATS=10, RECOVERY, REPLACE");
            sb.Append("    END");

            return sb.ToString();
        }

        /// <summary>
        /// Selects the newest ParametryLic row by highest dane_id, using the default schema of the
        /// named database. ParametryLic.Parse reads only the first row of such a table anyway.
        /// </summary>
        public static string GetParametryScript(string dbName)
        {
            return "SELECT TOP 1 * FROM [" + EscapeName(dbName) + "]..ParametryLic ORDER BY dane_id DESC";
        }

        /// <summary>
        /// Returns one row with one column: the database id, or DBNull when no database has that
        /// name.
        /// </summary>
        public static string GetDbExistsScript(string dbName)
        {
            return "SELECT DB_ID('" + EscapeLiteral(dbName) + "')";
        }

        /// <summary>
        /// CommandTimeout 0 lets the script run without a client-side time limit, which suits long
        /// backups and restores. Fill places each result set in its own table, in order (Table,
        /// Table1, ...), so callers read, for example, Tables[1] for the xp_dirtree listing.
        /// </summary>
        public static DataSet ExecuteScript(RalberiaSQLConnection connection, string script)
        {
            DataSet ds = new DataSet();

            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = script;
                command.CommandTimeout = 0;

                if (!String.IsNullOrEmpty(LogFile))
                {
                    try
                    {
                        // Appends the script followed by a GO line, so the log can be replayed
                        // batch by batch. Any I/O error is swallowed, so a failing log never stops
                        // the script from running.
                        File.AppendAllText(LogFile, script + Environment.NewLine + "GO" + Environment.NewLine);
                    }
                    catch { }
                }

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(ds);
                }
            }

            return ds;
        }
    }
    #endregion

    #region Detale dot. bazy danych
    /// <summary>
    /// One database from the GetDbInfoScript result. LastBackup and Licencja have public setters
    /// because Parse does not fill them; they stay null until a caller assigns them.
    /// </summary>
    internal class DatabaseDetails
    {
        #region Properties
        public string DbName { get; protected set; }
        public string Nazwa { get; protected set; }
        public string Wersja { get; protected set; }
        public string WersjaInfo { get; protected set; }
        public Version VersionCompare { get; protected set; }
        public bool CzyAktywna { get; protected set;}
        public string FolderBackup { get; protected set; }
        public string FolderUpdate { get; protected set; }
        public string LastBackup { get; set; }
        public string SysUsrMod { get; protected set; }
        public ParametryLic Licencja { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Used only by Parse, which fills every protected property directly.
        /// </summary>
        protected DatabaseDetails() { }

        /// <summary>
        /// Sets DbName only; every other property, including VersionCompare, stays null.
        /// </summary>
        public DatabaseDetails(string dbName)
        {
            this.DbName = dbName;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Reads columns by name, so the DataTable must come from GetDbInfoScript. The array has
        /// one entry per row, in row order (by symbol); an empty table gives an empty array.
        /// </summary>
        public static DatabaseDetails[] Parse(DataTable dt)
        {
            DatabaseDetails[] details = new DatabaseDetails[dt.Rows.Count];

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DatabaseDetails detail = new DatabaseDetails();

                // Unboxes the bit column directly, so a DBNull here would throw
                // InvalidCastException.
                detail.CzyAktywna = (bool)dt.Rows[i]["czy_aktywna"];
                detail.DbName = dt.Rows[i]["symbol"].ToString();
                detail.FolderBackup = dt.Rows[i]["folder_backup"].ToString();
                detail.FolderUpdate = dt.Rows[i]["folder_update"].ToString();
                detail.Nazwa = dt.Rows[i]["nazwa"].ToString();
                detail.Wersja = dt.Rows[i]["wersja"].ToString();
                detail.WersjaInfo = dt.Rows[i]["wersja_info"].ToString();
                detail.SysUsrMod = dt.Rows[i]["sys_usr_mod"].ToString();
                detail.VersionCompare = new Version(new Version(detail.Wersja).ToString(3));

                details[i] = detail;
            }

            return details;
        }

        public override string ToString()
        {
            return DbName + ", " + WersjaInfo;
        }
        #endregion
    }
    #endregion
}
