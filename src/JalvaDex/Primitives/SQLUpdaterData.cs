/*
 * Describes one SQL update package: note text, info text, a check script, a database list script
 * and upgrade scripts keyed by position. Instances come from one of two places. One is a compiled
 * assembly, where every subclass of this type is created through its parameterless constructor.
 * The other is an older options file read by SQLUpdaterOptions and copied field by field. A code
 * page 1250 Encoding is shared statically, and writeResource copies an embedded resource of the
 * entry assembly to disk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.IO;

namespace JalvaDex.Primitives
{
    public class SQLUpdaterData
    {
        #region Linux manage for sqlServer Script
        private static Encoding _encoding = Encoding.GetEncoding(1250);

        public static Encoding Encoding
        {
            get { return _encoding; }
        }
        #endregion

        /// <summary>
        /// Assigned only in the constructor here, so Scripts returns this same dictionary and
        /// loaders fill it through Add.
        /// </summary>
        protected Dictionary<string, string> _scripts;
        public string Notka { get; protected set; }

        public string Info { get; protected set; }

        public string Produkt { get; protected set; }

        /// <summary>
        /// podniesie wersji DB w uzytkownikach
        /// </summary>
        public Dictionary<string, string> Scripts
        {
            get
            {
                return _scripts;
            }
        }

        /// <summary>
        /// sprawdza dozwolonego tworzenie kopii
        /// </summary>
        public string CheckScript { get; protected set; }

        public string ListDBScript { get; protected set; }

        public SQLUpdaterData()
        {
            _scripts = new Dictionary<string, string>();
        }

        #region loading

        /// <summary>
        /// wertsja z tego assembly jest domyslna
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static SQLUpdaterData[] LoadFromAssembly(string filename)
        {
            // IsSubclassOf excludes SQLUpdaterData itself but matches subclasses at any depth, so
            // each derived type yields one instance. A file with none gives an empty array.
            // CreateInstance needs a public parameterless constructor and throws for an abstract
            // subclass.
            List<SQLUpdaterData> results = new List<SQLUpdaterData>();

            foreach (var type in Assembly.LoadFile(filename).GetTypes())
            {
                if (type.IsSubclassOf(typeof(SQLUpdaterData)))
                {
                    results.Add((SQLUpdaterData)Activator.CreateInstance(type));
                }
            }
            return results.ToArray();
        }


        /// <summary>
        /// Stary plik konfiguracji w zipie zwraca nowa konfiguracje
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static SQLUpdaterData LoadFromOldVersion(string filename)
        {
            // Builds a plain SQLUpdaterData, so Produkt is never assigned here and stays null.
            SQLUpdaterOptions sqlUpdateData = SQLUpdaterOptions.Read(filename);


            SQLUpdaterData newSQLData = new SQLUpdaterData();
            newSQLData.Notka = sqlUpdateData.GetNotkaText();//czyszczene komentorzy

            newSQLData.Info = sqlUpdateData.GetInfoText();//czyszczene komentorzy

            // The separator, a newline followed by GO, goes only between items, so one script
            // yields no GO and an empty list yields an empty string.
            newSQLData.ListDBScript = string.Join(Environment.NewLine + "GO", sqlUpdateData.GetDbListScripts());

            newSQLData.CheckScript = string.Join(Environment.NewLine + "GO", sqlUpdateData.GetDbCheckScripts());


            // Keys run "1", "2", ... in enumeration order, so they are unique and Add never sees a
            // duplicate; three scripts give keys 1 to 3.
            int i = 1;
            foreach (var item in sqlUpdateData.UpgradeScripts)
            {
                newSQLData.Scripts.Add(i.ToString(), item);
                i++;
            }
            return newSQLData;

        }

        private string writeResource(string directory, string name, string new_name = null)
        {

            Assembly assembly = Assembly.GetEntryAssembly();
            using (Stream stream = assembly.GetManifestResourceStream(name))
            {
                if (stream == null)
                {
                    // On a miss the exception text lists every resource name the entry assembly
                    // does have.
                    string error = "Nie znaleziono " + name + " w " + Environment.NewLine;
                    foreach (var item in assembly.GetManifestResourceNames())
                    {
                        error += item + Environment.NewLine;
                    }
                    throw new Exception(error);
                }
                byte[] asemblyData = new byte[stream.Length];
                stream.Read(asemblyData, 0, asemblyData.Length);
                // Without new_name the file takes the resource's own name. File.WriteAllBytes
                // replaces any file already at that path, and the combined path is returned.
                if (string.IsNullOrEmpty(new_name))
                {
                    new_name = name;
                }
                string s = Path.Combine(directory, new_name);
                File.WriteAllBytes(s, asemblyData);     
                return s;
            }
        }

        #endregion
    }
}
