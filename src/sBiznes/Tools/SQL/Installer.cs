/*
 * Builds command-line arguments for unattended SQL Server Express and ReportViewer installers,
 * finds the matching installer file in the current working directory, and runs it elevated.
 * GetLocalInstallerFile and CreateInstalatorArguments supply the path and argument string that
 * Install takes, and Install blocks until the process exits.
 */
namespace sBiznes.Tools.SQL
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Text.RegularExpressions;

    class Installer
    {
        public enum InstallatorProgram
        {
            SQLServer,
            ReportViewer
        }
        public const string INSTALLER_SQL_FILE_X86 = @"SQLEXPR_x86_ENU.exe";
        public const string INSTALLER_SQL_FILE_X64 = @"SQLEXPR_x64_ENU.exe";
        public const string INSTALLER_SQL_FILE_X86_WT = @"SQLEXPRWT_x86_ENU.exe";
        public const string INSTALLER_SQL_FILE_X64_WT = @"SQLEXPRWT_x64_ENU.exe";
        public const string INSTALLER_REPORTVIEWER_2010_SP1_FILE=@"ReportViewer 2010 SP1.exe";
        public const string INSTALLER_REPORTVIEWER_2010_FILE=@"ReportViewer 2010.exe";

        public const string SERWER_USER = "sa";
        public const string SERWER_PASSWORD = "<SA_PASSWORD>";
        public const string SERWER_INSTANCE = "SBIZNES";

        /// <summary>
        /// Only ReportViewer has arguments in this overload; any other value, including SQLServer,
        /// gets an empty string.
        /// </summary>
        public static string CreateInstalatorArguments(InstallatorProgram program)
        {
            switch (program)
            {
                case InstallatorProgram.ReportViewer:
                    return "/norestart /passive /showfinalerror";
            }
            return "";
        }
        /// <summary>
        /// Only SQLServer gives arguments here, and other programs get an empty string. The
        /// password is escaped and placed in quotes. A null or empty instance falls back to the
        /// default name MSSQLSERVER, while "SBIZNES" yields /INSTANCENAME=SBIZNES.
        /// </summary>
        public static string CreateInstalatorArguments(InstallatorProgram program, string saPassword, string instance)
        {
            switch (program)
            {
                case InstallatorProgram.SQLServer:
                    return @"/QS /hideconsole /ACTION=Install /SkipRules=RebootRequiredCheck /FEATURES=SQL /SQLCOLLATION=SQL_Polish_CP1250_CS_AS /SQLSVCACCOUNT=""NT AUTHORITY\Network Service"" /SQLSVCStartupType=Automatic /AddCurrentUserAsSqlAdmin=True /ENABLERANU=1 /SECURITYMODE=SQL /AGTSVCSTARTUPTYPE=Manual /IACCEPTSQLSERVERLICENSETERMS=True /BROWSERSVCSTARTUPTYPE=Manual /SAPWD=""" + EscapeQuotedArgument(saPassword) + "\" /INSTANCENAME=" + (string.IsNullOrEmpty(instance) ? "MSSQLSERVER" : instance);
            }
            return "";
        }

        /// <summary>
        /// Prepares a value for use inside double quotes on a Windows command line. Backslashes
        /// directly before a quote are doubled and the quote gets its own backslash. A trailing run
        /// of backslashes is doubled so it cannot escape the closing quote. For example, a\"b
        /// becomes a\\\"b and c:\ becomes c:\\; null or empty is returned unchanged.
        /// </summary>
        private static string EscapeQuotedArgument(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            return Regex.Replace(Regex.Replace(value, @"(\\*)""", @"$1$1\"""), @"(\\+)$", "$1$1");
        }


        /// <summary>
        /// Looks only in the current working directory. For SQL Server it chooses the file matching
        /// the operating system's bitness, preferring the WT variant over the plain one. For
        /// ReportViewer only the SP1 file is checked. Returns null when no candidate exists.
        /// </summary>
        public static string GetLocalInstallerFile(InstallatorProgram program)
        {
            string root = Path.GetFullPath(".");
            switch (program)
            {
                case InstallatorProgram.SQLServer:
                    if (Environment.Is64BitOperatingSystem)
                    {
                        if (File.Exists(Path.Combine(root, INSTALLER_SQL_FILE_X64_WT))) return Path.Combine(root, INSTALLER_SQL_FILE_X64_WT);
                        if (File.Exists(Path.Combine(root, INSTALLER_SQL_FILE_X64))) return Path.Combine(root, INSTALLER_SQL_FILE_X64);
                    }
                    else
                    {
                        if (File.Exists(Path.Combine(root, INSTALLER_SQL_FILE_X86_WT))) return Path.Combine(root, INSTALLER_SQL_FILE_X86_WT);
                        if (File.Exists(Path.Combine(root, INSTALLER_SQL_FILE_X86))) return Path.Combine(root, INSTALLER_SQL_FILE_X86);
                    }
                    break;
                case InstallatorProgram.ReportViewer:
                    if (File.Exists(Path.Combine(root, INSTALLER_REPORTVIEWER_2010_SP1_FILE))) return Path.Combine(root, INSTALLER_REPORTVIEWER_2010_SP1_FILE);
            
                    break;
            }
            return null;
        }

        public static void Install(string instalatorPath, string arguments)
        {
            // Shell execution with the runas verb asks Windows to start the installer elevated.
            var proc = new Process
            {
                StartInfo =
                {
                    FileName = instalatorPath,
                    Arguments = arguments,
                    UseShellExecute = true,
                    CreateNoWindow = true,
                    Verb="runas"
                                               
                }
            };

            proc.Start();
            // Blocks the calling thread until the installer exits; the exit code is not read here.
            proc.WaitForExit();
        }
    }
}
