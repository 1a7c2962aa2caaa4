/*
 * Runs the SQL upgrade scripts held by an SQLUpdaterData object against a given SqlConnection.
 * Each script is split into batches on GO lines, and the batches run one at a time. Upgrade runs
 * all scripts in turn and can report percentage progress through a handler. UpgradeCheck runs the
 * check script and returns the first non-empty scalar it yields. Batches and errors are appended
 * to the optional log file, and any failure is rethrown wrapped with the database name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;

namespace JalvaDex.Primitives
{
    public class SQLUpdaterMain
    {
        private SQLUpdaterData _data;

        /// <summary>
        /// Path of the text log; null or empty turns logging off.
        /// </summary>
        public String File_log { get; set; }

        public SQLUpdaterMain(SQLUpdaterData data)
        {
            this._data = data;
        }

        public void Upgrade(SqlConnection conn, String db_name, ProgressChangedEventHandler handler)
        {
            
            try
            {
                using (var sqlcmd = conn.CreateCommand())
                {
                    // Allows each batch up to 300 seconds.
                    sqlcmd.CommandTimeout = 300;
                    int scriptnr = 0;
                    // Copying the values into an array lets the loop address scripts by position.
                    var scripts = new String[this._data.Scripts.Count];
                    this._data.Scripts.Values.CopyTo(scripts, 0);
                    while (scriptnr < scripts.Length)
                    {
                        Log("------------------------ SCRIPT " + (scriptnr + 1) + " GO ------------------------" + Environment.NewLine);

                        int bathnr = 0;
                        var batchs = SplitScript(scripts[scriptnr]);
                        foreach (var script in batchs)
                        {
                            sqlcmd.CommandText = script;
                            Log(script + Environment.NewLine + "GO" + Environment.NewLine);
                            sqlcmd.ExecuteNonQuery();
                            bathnr++;
                            // Integer progress for the current batch, for example with 4 scripts,
                            // script index 1 and 2 batches, after the first batch: 100*1/4 +
                            // 100*1/4/2 = 25 + 12 = 37.
                            if (handler != null)
                                handler(this, new ProgressChangedEventArgs(100 * scriptnr / this._data.Scripts.Count + (100 * bathnr / this._data.Scripts.Count / batchs.Length), null));
                        }
                        scriptnr++;
                        // Reports the whole-script boundary, which reaches 100 after the last
                        // script.
                        if (handler != null)
                            handler(this, new ProgressChangedEventArgs(100 * scriptnr / this._data.Scripts.Count, null));
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex is SqlException)
                {
                    // The SqlException line number refers to the failing batch, not the whole
                    // script.
                    var sql_ex = ex as SqlException;
                    Log("Błąd " + sql_ex.Message + Environment.NewLine + "Linia: " + sql_ex.LineNumber + Environment.NewLine);
                }
                else
                {
                    Log("Błąd " + ex.Message + Environment.NewLine);
                }

                // The original exception stays attached as the inner exception.
                throw new Exception("Wystąpił błąd podczas wykonywania UPDATE na bazie '" + db_name + "' !" + Environment.NewLine + ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns an empty string when there is no check script or no batch returns a non-empty
        /// value. The first non-empty result returns at once, so the later batches do not run.
        /// </summary>
        public String UpgradeCheck(SqlConnection connection, String db_name)
        {
            if (!String.IsNullOrEmpty(this._data.CheckScript))
            {
                try
                {
                    Log("------------------------ CHECK SCRIPT ------------------------" + Environment.NewLine);
                    using (var sqlcmd = connection.CreateCommand())
                    {
                        sqlcmd.CommandTimeout = 300;
                        var scripts = SplitScript(this._data.CheckScript);
                        foreach (var script in scripts)
                        {
                            sqlcmd.CommandText = script;
                            Log(script + Environment.NewLine + "GO" + Environment.NewLine);
                            var check = sqlcmd.ExecuteScalar();

                            if (check != null && !String.IsNullOrEmpty(check.ToString()))
                            {
                                return check.ToString();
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

        /// <summary>
        /// Write failures are swallowed, so logging can never abort an upgrade or a check.
        /// </summary>
        private void Log(String message)
        {
            if (!String.IsNullOrEmpty(this.File_log))
            {
                try
                {
                    File.AppendAllText(this.File_log, message);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// A separator is a line holding only GO (any case), optionally surrounded by spaces or
        /// tabs and followed by a -- comment. Such lines are removed and whitespace-only pieces are
        /// dropped, so "A\nGO\n\nGO\nB" yields two batches. Lines like "GO 5" or text containing go
        /// are not separators.
        /// </summary>
        private String[] SplitScript(String script)
        {
            var batches = new List<String>();
            foreach (var batch in Regex.Split(script, @"^[ \t]*GO[ \t]*(?:--[^\r\n]*)?\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                if (!String.IsNullOrWhiteSpace(batch))
                    batches.Add(batch);
            return batches.ToArray();
        }
    }
}
