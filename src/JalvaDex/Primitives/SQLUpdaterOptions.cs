/*
 * Builds a standalone SQL updater executable and, inside that executable, runs what was embedded
 * in it. Compile copies the SQL scripts, the check script and the text files into a temporary
 * folder, writes embedded source files and libraries beside them, and runs the C# compiler so all
 * of them become resources of the new program. Read rebuilds an instance from an assembly's
 * resource names. The text getters, UpgradeCheck and Upgrade then read those resources back
 * through the remembered assembly. UpgradeCheck and Upgrade log each statement to File_log when it
 * is set and rethrow failures with the database name in the message.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;

namespace JalvaDex.Primitives
{
    /// <summary>
    /// Klasa zawiera wszystkie parametry aktualizatora
    /// </summary>
    public class SQLUpdaterOptions
    {
        /// <summary>
        /// Working folder relative to the current directory; Compile creates it, fills it, then
        /// deletes it with everything inside.
        /// </summary>
        const string FILE_TMP_dir = "Update";

        /// <summary>
        /// Lista skryptów sql wykonywanych przez aktualizator
        /// </summary>
        public List<string> UpgradeScripts { get; set; }
        /// <summary>
        /// Skrypt zawierający warunki wykonania
        /// </summary>
        public string ScriptTest { get; set; }
        /// <summary>
        /// Skrypt ze zwracający 1 jeżeli wykonawniem skryptu jest firma
        /// </summary>
        public string ScriptListDatabase { get; set; }
        /// <summary>
        /// In Compile, Notka and Info are paths of text files that get embedded; Read leaves them
        /// unset.
        /// </summary>
        public string Notka { get; set; }
        public string Info { get; set; }
        /// <summary>
        /// Path of the log file; when it is null or empty, Log writes nothing.
        /// </summary>
        public string File_log { get; set; }

        /// <summary>
        /// UpgradeScripts starts empty so Compile and Read can add to it without a null check.
        /// </summary>
        public SQLUpdaterOptions() { UpgradeScripts = new List<string>(); }

        /// <summary>
        /// These names must match the resource names Compile gives the copied files, because Read
        /// and the getters look them up by exact name.
        /// </summary>
        public const string RESOURCE_DB_LIST = MAIN_NAMESPACE + "@@DBList@@.sql";
        public const string RESOURCE_DB_TEST = MAIN_NAMESPACE + "@@CheckScript@@.sql";
        public const string RESOURCE_NOTKA = MAIN_NAMESPACE + "@@Notka@@.txt";
        public const string RESOURCE_INFO = MAIN_NAMESPACE + "@@Info@@.txt";
        public const string MAIN_NAMESPACE = "JalvaDex.";

        /// <summary>
        /// Assembly whose resources are read; only Read sets it, so the getters, UpgradeCheck and
        /// Upgrade need an instance obtained from Read.
        /// </summary>
        Assembly _assembly;
        /// <summary>
        /// Text resources are decoded with code page 1250, not UTF-8.
        /// </summary>
        readonly Encoding _encoding = Encoding.GetEncoding(1250);

        public string GetNotkaText()
        {
            return ReadResources(RESOURCE_NOTKA);
        }

        public string GetInfoText()
        {
            return ReadResources(RESOURCE_INFO);

        }

        /// <summary>
        /// Both script getters return the batches of a fixed resource; see ReadScriptResources for
        /// how they are split.
        /// </summary>
        public string[] GetDbCheckScripts()
        {
            return ReadScriptResources(RESOURCE_DB_TEST);
        }

        public string[] GetDbListScripts()
        {
            return ReadScriptResources(RESOURCE_DB_LIST);
        }

        /// <summary>
        /// Compiles the updater into output + ".exe" and takes ico_file as an entry-assembly
        /// resource name for its icon. Here UpgradeScripts, ScriptTest, Notka and Info must be
        /// paths of existing files, while ScriptListDatabase is optional.
        /// </summary>
        public void Compile(string output, string ico_file)
        {
            // The compiler and all references come from the .NET Framework 2.0 folder, so the
            // generated program targets that runtime on x86.
            string csc_path = @"C:\Windows\Microsoft.NET\Framework\v2.0.50727\csc.exe";
            string errors = "";

            if (Directory.Exists(FILE_TMP_dir) == false)
                Directory.CreateDirectory(FILE_TMP_dir);

            using (Process cs = new Process())
            {
                cs.StartInfo.FileName = csc_path;
                cs.StartInfo.Arguments = " " +
                    @"/noconfig /unsafe+ /nowarn:1701,1702 /nostdlib+ /platform:x86 /errorreport:prompt /warn:4 /define:TRACE /errorendlocation " +
                    @"/preferreduilang:pl-PL /highentropyva- /reference:C:\Windows\Microsoft.NET\Framework\v2.0.50727\mscorlib.dll " +
                    @"/reference:C:\Windows\Microsoft.NET\Framework\v2.0.50727\System.dll " +
                    @"/reference:C:\Windows\Microsoft.NET\Framework\v2.0.50727\System.Drawing.dll " +
                    @"/reference:C:\Windows\Microsoft.NET\Framework\v2.0.50727\System.Data.dll " +
                    @"/reference:C:\Windows\Microsoft.NET\Framework\v2.0.50727\System.Xml.dll " +
                    @"/reference:C:\Windows\Microsoft.NET\Framework\v2.0.50727\System.Windows.Forms.dll " +
                    @"/debug:pdbonly /filealign:512 /optimize+ /out:""" + output + @".exe"" /target:winexe /utf8output";

                foreach (string s in UpgradeScripts)
                {
                    string scr = Path.GetFileName(s);
                    File.Copy(s, Path.Combine(FILE_TMP_dir, scr), true);
                    cs.StartInfo.Arguments += " /resource:\"" + Path.Combine(FILE_TMP_dir, scr) + "\",\"" + MAIN_NAMESPACE + scr + "\"";
                }
                {
                    // Libraries the generated program compiles against are written out from this
                    // program's own resources, referenced and also embedded under the JalvaDex.
                    // prefix.
                    string fileName = writeResource(FILE_TMP_dir, "JalvaDex.Resources.KonfiguratorControls.dll", null);
                    cs.StartInfo.Arguments += " /reference:" + fileName;
                    cs.StartInfo.Arguments += " /resource:\"" + fileName + "\",\"" + MAIN_NAMESPACE + "KonfiguratorControls.dll\"";
                }
                {
                    // The same file is embedded under two resource names.
                    string fileName = writeResource(FILE_TMP_dir, "JalvaDex.Resources.JalvaDex.Primitives.dll", null);
                    cs.StartInfo.Arguments += " /reference:" + fileName;
                    cs.StartInfo.Arguments += " /resource:\"" + fileName + "\",\"" + MAIN_NAMESPACE + "JalvaDex.Primitives.dll\"";
                    cs.StartInfo.Arguments += " /resource:\"" + fileName + "\",\"" + MAIN_NAMESPACE + "JalvaDex.Primitives.pbd\"";
                }
                {
                    // The fixed resource names given here are exactly RESOURCE_DB_TEST,
                    // RESOURCE_NOTKA and RESOURCE_INFO, which Read and the getters look for.
                    File.Copy(this.ScriptTest, Path.Combine(FILE_TMP_dir, "dbTest.sql"), true);
                    cs.StartInfo.Arguments += " /resource:\"" + Path.Combine(FILE_TMP_dir, "dbTest.sql") + "\",\"" + MAIN_NAMESPACE + "@@CheckScript@@.sql\"";

                    File.Copy(this.Notka, Path.Combine(FILE_TMP_dir, "dbNotka.txt"), true);
                    cs.StartInfo.Arguments += " /resource:\"" + Path.Combine(FILE_TMP_dir, "dbNotka.txt") + "\",\"" + MAIN_NAMESPACE + "@@Notka@@.txt\"";

                    File.Copy(this.Info, Path.Combine(FILE_TMP_dir, "dbInfo.txt"), true);
                    cs.StartInfo.Arguments += " /resource:\"" + Path.Combine(FILE_TMP_dir, "dbInfo.txt") + "\",\"" + MAIN_NAMESPACE + "@@Info@@.txt\"";
                    // The database list script is embedded only when its path is set and the file
                    // exists. Otherwise GetDbListScripts in the updater returns an empty array,
                    // because the missing resource reads as "".
                    if (string.IsNullOrEmpty(ScriptListDatabase) == false && File.Exists(ScriptListDatabase) == true)
                    {
                        File.Copy(this.ScriptListDatabase, Path.Combine(FILE_TMP_dir, "dbBaza.sql"), true);
                        cs.StartInfo.Arguments += " /resource:\"" + Path.Combine(FILE_TMP_dir, "dbBaza.sql") + "\",\"" + MAIN_NAMESPACE + "@@DBList@@.sql\"";
                    }

                    {
                        // The icon resource is written out as ikona.ico and used both as the exe
                        // icon and as an embedded resource.
                        string fileName = writeResource(FILE_TMP_dir, ico_file, "ikona.ico");
                        cs.StartInfo.Arguments += " /win32icon:" + fileName;
                        cs.StartInfo.Arguments += " /resource:\"" + fileName + "\",\"" + MAIN_NAMESPACE + "ikona.ico\"";
                    }
                    // Source files are passed as plain arguments; the .resources file is embedded
                    // for the form.
                    cs.StartInfo.Arguments += " " + writeResource(FILE_TMP_dir, "JalvaDex.Resources.AssemblyInfo.cs", null);
                    cs.StartInfo.Arguments += " " + writeResource(FILE_TMP_dir, "JalvaDex.Resources.Program.cs", null);
                    cs.StartInfo.Arguments += " " + writeResource(FILE_TMP_dir, "JalvaDex.Resources.frm_update.cs", null);
                    cs.StartInfo.Arguments += " " + writeResource(FILE_TMP_dir, "JalvaDex.frm_update", null);
                    cs.StartInfo.Arguments += " /resource:" + writeResource(FILE_TMP_dir, "JalvaDex.frm_update.resources", null);
                    // Output can be redirected only with UseShellExecute off. Reading it to the
                    // end before WaitForExit keeps the child from blocking on a full pipe.
                    cs.StartInfo.UseShellExecute = false;
                    cs.StartInfo.RedirectStandardOutput = true;
                    cs.StartInfo.CreateNoWindow = true;
                    cs.Start();
                    // A fixed notice the compiler prints is removed before the output is searched
                    // for errors.
                    string csc_out = cs.StandardOutput.ReadToEnd().Replace("\r\r\n\r\r\nThis compiler is provided as part of the Microsoft (R) .NET Framework, but only supports language versions up to C# 5, which is no longer the latest version. For compilers that support newer versions of the C# programming language, see http://go.microsoft.com/fwlink/?LinkID=533240", "");
                    cs.WaitForExit();

                    if (string.IsNullOrEmpty(csc_out) == false)
                    {
                        string[] l = csc_out.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                        if (l.Length > 5)
                            for (int i = 4; i < l.Length; i++)
                                errors += l[i] + Environment.NewLine;
                    }
                }
            }
            // The folder goes before any error is thrown, and the .pdb made by /debug:pdbonly is
            // deleted so it is not left beside the exe.
            Directory.Delete(FILE_TMP_dir, true);
            if (File.Exists(output + ".pdb"))
                File.Delete(output + ".pdb");
            // Errors are raised only after cleanup, so a build that reaches this point leaves no
            // Update folder even when it failed.
            if (string.IsNullOrEmpty(errors) == false)
                throw new Exception(errors);
        }

        /// <summary>
        /// Runs the upgrade scripts in list order on conn, each split into GO batches, with a
        /// 300-second timeout per command. When handler is set, it receives an integer percentage
        /// across all scripts.
        /// </summary>
        public void Upgrade(SqlConnection conn, string db_name, ProgressChangedEventHandler handler)
        {
            try
            {
                using (SqlCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandTimeout = 300;
                    for (int i = 0; i < UpgradeScripts.Count; i++)
                    {
                        Log("------------------------ SCRIPT " + (i + 1) + " GO ------------------------" + Environment.NewLine);
                        int s = 0;
                        // A script with no batches skips the inner loop, so sqls.Length is never
                        // used as a zero divisor.
                        string[] sqls = ReadScriptResources(UpgradeScripts[i]);
                        foreach (string q in sqls)
                        {
                            cmd.CommandText = q;
                            Log(q + Environment.NewLine + "GO" + Environment.NewLine);
                            cmd.ExecuteNonQuery();
                            s++;
                            // Progress is the share of finished scripts plus this script's share
                            // scaled by batches done, in integer math. With 2 scripts, i = 1, 4
                            // batches and s = 2: 100*1/2 + 100*2/2/4 = 50 + 25 = 75.
                            if (handler != null)
                                handler(this, new ProgressChangedEventArgs(100 * i / UpgradeScripts.Count + 100 * s / UpgradeScripts.Count / sqls.Length, null));
                        }

                        // After each script, 100*(i+1)/Count lands exactly on that script's
                        // boundary, reaching 100 after the last one even where batch rounding fell
                        // short.
                        if (handler != null)
                            handler(this, new ProgressChangedEventArgs(100 * (i + 1) / UpgradeScripts.Count, null));
                    }
                }
            }
            catch (Exception ex)
            {
                // For a SqlException the server's line number within the failed batch is logged
                // too. Every failure is rethrown with the database name, keeping the original as
                // the inner exception.
                if (ex is SqlException)
                {
                    var sqlException = ex as SqlException;
                    Log("Błąd " + sqlException.Message + Environment.NewLine + "Linia: " + sqlException.LineNumber + Environment.NewLine);
                }
                else
                {
                    Log("Błąd " + ex.Message + Environment.NewLine);
                }
                throw new Exception("Wystąpił błąd podczas wykonywania UPDATE na bazie '" + db_name + "' !" + Environment.NewLine + ex.Message, ex);
            }
        }

        /// <summary>
        /// Runs the check batches in order and returns the first non-empty scalar result, stopping
        /// there. It returns "" when ScriptTest is unset or no batch yields text; null and DBNull
        /// results, whose text is empty, pass on to the next batch.
        /// </summary>
        public string UpgradeCheck(SqlConnection connection, string db_name)
        {
            if (string.IsNullOrEmpty(ScriptTest) == false)
            {
                try
                {
                    Log("------------------------ CHECK SCRIPT ------------------------" + Environment.NewLine);
                    using (SqlCommand cmd = connection.CreateCommand())
                    {
                        cmd.CommandTimeout = 300;
                        // The batches always come from RESOURCE_DB_TEST; ScriptTest only decides
                        // whether checking runs at all.
                        foreach (string q in GetDbCheckScripts())
                        {
                            cmd.CommandText = q;
                            Log(q + Environment.NewLine + "GO" + Environment.NewLine);
                            object o = cmd.ExecuteScalar();
                            if (o != null && string.IsNullOrEmpty(o.ToString()) == false)
                            {
                                return o.ToString();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Wystąpił błąd podczas sprawdzania warunków wykonania dla bazy '" + db_name + "' !" + Environment.NewLine + ex.Message, ex);
                }
            }
            return "";
        }

        public static SQLUpdaterOptions Read()
        {
            // The parameterless form reads the running program itself, as inside a compiled
            // updater.
            return Read(Assembly.GetEntryAssembly());
        }
        public static SQLUpdaterOptions Read(string fileName)
        {
            return Read(Assembly.LoadFrom(fileName));
        }

        /// <summary>
        /// Classifies each resource that starts with JalvaDex and ends in .sql, with the ending
        /// matched case-insensitively. The two fixed names become ScriptTest and
        /// ScriptListDatabase, and every other one becomes an upgrade script stored as a resource
        /// name, not a file path.
        /// </summary>
        private static SQLUpdaterOptions Read(Assembly assembly)
        {
            var o = new SQLUpdaterOptions();
            o._assembly = assembly;
            foreach (string n in assembly.GetManifestResourceNames())
                if (n.StartsWith("JalvaDex") && n.EndsWith(".sql", StringComparison.OrdinalIgnoreCase))
                {
                    if (n == RESOURCE_DB_TEST)
                    {
                        o.ScriptTest = n;
                    }
                    else if (n == RESOURCE_DB_LIST)
                    {
                        o.ScriptListDatabase = n;
                    }
                    else
                    {
                        o.UpgradeScripts.Add(n);
                    }
                }

            return o;
        }

        /// <summary>
        /// Returns true only when the file loads as an assembly with at least one upgrade script
        /// and a check script; any exception gives false.
        /// </summary>
        public static bool IsUpdater(string fileName)
        {
            try
            {
                SQLUpdaterOptions o = Read(Assembly.LoadFrom(fileName));
                if (o.UpgradeScripts.Count < 1)
                    return false;
                if (string.IsNullOrEmpty(o.ScriptTest))
                    return false;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Appends to File_log and ignores write errors, so a logging problem does not interrupt an
        /// upgrade or a check.
        /// </summary>
        void Log(string message)
        {
            if (string.IsNullOrEmpty(File_log) == false)
                try
                {
                    File.AppendAllText(File_log, message);
                }
                catch { }
        }

        /// <summary>
        /// Copies a resource of the entry assembly, not of _assembly, into directory and returns
        /// the file path. The file is named new_name, or the resource name itself when new_name is
        /// empty, so "JalvaDex.Resources.Program.cs" becomes Update\JalvaDex.Resources.Program.cs.
        /// </summary>
        string writeResource(string directory, string name, string new_name = null)
        {
            Assembly current = Assembly.GetEntryAssembly();
            using (Stream strm = current.GetManifestResourceStream(name))
            {
                // A missing resource throws with the list of every resource name the entry
                // assembly does have.
                if (strm == null)
                {
                    string log = "Nie znaleziono " + name + " w " + Environment.NewLine;
                    foreach (string l in current.GetManifestResourceNames())
                    {
                        log += l + Environment.NewLine;
                    }
                    throw new Exception(log);
                }
                byte[] file = new byte[strm.Length];
                strm.Read(file, 0, file.Length);
                if (string.IsNullOrEmpty(new_name))
                    new_name = name;
                string fileName = Path.Combine(directory, new_name);
                File.WriteAllBytes(fileName, file);
                return fileName;
            }
        }

        /// <summary>
        /// Returns the whole resource as text, or "" when the assembly has no resource of that
        /// name.
        /// </summary>
        private string ReadResources(string resource)
        {
            using (Stream strm = _assembly.GetManifestResourceStream(resource))
            {
                if (strm != null)
                {
                    using (StreamReader r = new StreamReader(strm, _encoding))
                    {
                        return r.ReadToEnd();
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Splits on a newline followed by GO and drops empty pieces. On Windows, "A\r\nGO\r\nB"
        /// gives "A" and "\r\nB", and a GO on the very first line is not treated as a separator.
        /// </summary>
        private string[] ReadScriptResources(string resource)
        {
            return ReadResources(resource).Split(new string[] { Environment.NewLine + "GO" }, StringSplitOptions.RemoveEmptyEntries);
        }
    }

}
