/*
 * Adds VersjaFrom and VersjaTo, empty unless a subclass sets them, and hides both base loaders
 * with versions returning this type. LoadFromAssembly loads the target into a new AppDomain and
 * checks that it references JalvaDex.Primitives and embeds that library as
 * "JalvaDex.JalvaDex.Primitives.dll". Only then does it load those bytes into the same domain,
 * resolve SQLUpdaterDataSBiznes there and create one instance of each type derived from it. The
 * domain is unloaded before the array is returned. LoadFromOldVersion repeats the base conversion
 * but constructs this subclass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace JalvaDex.Primitives
{
    public class SQLUpdaterDataSBiznes : SQLUpdaterData
    {
        public string VersjaFrom { get; protected set; }
        public string VersjaTo { get; protected set; }

        public SQLUpdaterDataSBiznes()
        {
            VersjaFrom = "";
            VersjaTo = "";
        }

        #region loading
        public static new SQLUpdaterDataSBiznes[] LoadFromAssembly(string filename)
        {
            List<SQLUpdaterDataSBiznes> results = new List<SQLUpdaterDataSBiznes>();

            AppDomain newDomain = AppDomain.CreateDomain("");
            newDomain.SetData("filename", filename);
            // GetAssemblyName reads the identity from the file's metadata; the domain then loads
            // the assembly by that name.
            AssemblyName name = AssemblyName.GetAssemblyName(filename);
            Assembly assembly = newDomain.Load(name);

            //ładowanie 
            Type typeReloaded = null;
            foreach (var _references in assembly.GetReferencedAssemblies())
            {
                if (_references.Name == "JalvaDex.Primitives")
                {
                    //wczytywanie "JalvaDex.Primitives" referencji z MainAssembly
                    using (System.IO.Stream stream = assembly.GetManifestResourceStream("JalvaDex.JalvaDex.Primitives.dll"))
                    {
                        if (stream != null)
                        {
                            byte[] asemblyData = new byte[stream.Length];
                            stream.Read(asemblyData, 0, asemblyData.Length);

                            // Types are matched against the copy of SQLUpdaterDataSBiznes loaded
                            // from the embedded bytes, not against typeof here. If that copy lacks
                            // the type, typeReloaded stays null and nothing is created.
                            typeReloaded = newDomain.Load(asemblyData).GetType(typeof(SQLUpdaterDataSBiznes).FullName);

                            if (typeReloaded != null)
                            {
                                foreach (var type in assembly.GetTypes())
                                {
                                    // BaseType matches direct children and IsSubclassOf deeper
                                    // ones; each match needs a public parameterless constructor.
                                    if (type.BaseType == typeReloaded || type.IsSubclassOf(typeReloaded))
                                    {
                                        //zainicjowanie typów   
                                        results.Add((SQLUpdaterDataSBiznes)Activator.CreateInstance(type));

                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reached after the scan whether or not anything matched, so a file without the
            // reference or the resource gives an empty array.
            AppDomain.Unload(newDomain); //odłądowanie assembly  

            return results.ToArray();
        }
        /// <summary>
        /// Stary plik konfiguracji w zipie zwraca nowa konfiguracje
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static new SQLUpdaterDataSBiznes LoadFromOldVersion(string filename)
        {
            SQLUpdaterOptions sqlUpdateData = SQLUpdaterOptions.Read(filename);


            // Only the created type differs from the base conversion, so VersjaFrom and VersjaTo
            // stay empty strings.
            SQLUpdaterDataSBiznes newSQLData = new SQLUpdaterDataSBiznes();
            newSQLData.Notka = sqlUpdateData.GetNotkaText();//czyszczene komentorzy

            newSQLData.Info = sqlUpdateData.GetInfoText();//czyszczene komentorzy

            newSQLData.ListDBScript = string.Join(Environment.NewLine + "GO", sqlUpdateData.GetDbListScripts());

            newSQLData.CheckScript = string.Join(Environment.NewLine + "GO", sqlUpdateData.GetDbCheckScripts());


            int i = 1;
            foreach (var item in sqlUpdateData.UpgradeScripts)
            {
                newSQLData.Scripts.Add(i.ToString(), item);
                i++;
            }
            return newSQLData;

        }


        #endregion
    }
}
