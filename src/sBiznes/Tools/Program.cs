/*
 * Starts a Windows Forms application and handles failed assembly loads so that JalvaDex.Primitives
 * can be loaded from a resource embedded in the entry assembly. It also wraps update-data objects
 * read by reflection from another assembly. LoadFromAssembly loads that file into a separate
 * application domain and finds the types deriving from SQLUpdaterDataSBiznes. It creates an
 * instance of each and copies its property values into a proxy through getter calls. The domain is
 * unloaded afterwards, so each proxy holds copied values plus a reference to the created object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace sBiznes.Tools
{
    internal static class Program
    {
        public const string Name = "sBiznes.Tools";

        /// <summary>
        /// Punkt wejścia dla takiej apliakcji.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Registered before Application.Run so that any assembly resolution failure raised
            // while the form runs reaches the handler.
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
            Application.Run(new frm_kreator());
        }

        /// <summary>
        /// Returns null for every assembly except JalvaDex.Primitives, so the runtime's normal load
        /// failure goes ahead. For that one it looks for a manifest resource named namespace + "."
        /// + name + ".dll", e.g. "sBiznes.Tools.JalvaDex.Primitives.dll", and loads its bytes into
        /// the requesting domain.
        /// </summary>
        private static System.Reflection.Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            AppDomain appDom = (AppDomain)sender;
            System.Reflection.AssemblyName asemblyName = new System.Reflection.AssemblyName(args.Name);

            if (asemblyName.Name == "JalvaDex.Primitives")
            {
                System.Reflection.Assembly assembly = null;
                string resourceName = "";
                assembly = System.Reflection.Assembly.GetEntryAssembly();
                foreach (string name in assembly.GetManifestResourceNames())
                    if (name == typeof(Program).Namespace + "." + asemblyName.Name + ".dll")
                    {
                        resourceName = name;
                        break;
                    }

                if (!string.IsNullOrEmpty(resourceName))
                    using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                    {
                        byte[] buffer = new byte[stream.Length];
                        stream.Read(buffer, 0, buffer.Length);
                        return appDom.Load(buffer);
                    }

                // Reached only when no resource name matched; the user sees the full and simple
                // names, and null is returned so the load still fails.
                MessageBox.Show("Nie moge znaleźć " + asemblyName.FullName + Environment.NewLine + asemblyName.Name);
            }

            return null;
        }
    }

    class SQLUpdaterDataSBiznesProxy : JalvaDex.Primitives.SQLUpdaterDataSBiznes
    {
        private object _obj;

        /// <summary>
        /// Each getter is called by name through InvokeMember, so the wrapped object needs only
        /// matching public getters, not this exact compiled type. The variable v holds the property
        /// being read, so the wrapping exception names the one that failed.
        /// </summary>
        public SQLUpdaterDataSBiznesProxy(object obj)
        {
            _obj = obj;
            string v = "";
            try
            {
                v = "CheckScript";
                this.CheckScript = (string)obj.GetType().InvokeMember("get_CheckScript", System.Reflection.BindingFlags.InvokeMethod, null, _obj, null);
                v = "Info";
                this.Info = (string)obj.GetType().InvokeMember("get_Info", System.Reflection.BindingFlags.InvokeMethod, null, _obj, null);
                v = "ListDBScript";
                this.ListDBScript = (string)obj.GetType().InvokeMember("get_ListDBScript", System.Reflection.BindingFlags.InvokeMethod, null, _obj, null);
                v = "Notka";
                this.Notka = (string)obj.GetType().InvokeMember("get_Notka", System.Reflection.BindingFlags.InvokeMethod, null, _obj, null);
                v = "Produkt";
                this.Produkt = (string)obj.GetType().InvokeMember("get_Produkt", System.Reflection.BindingFlags.InvokeMethod, null, _obj, null);
                v = "Scripts";
                // Scripts entries are copied one by one into this instance's own Scripts
                // collection rather than taking the returned dictionary itself.
                foreach (KeyValuePair<string, string> item in (Dictionary<string, string>)obj.GetType().InvokeMember("get_Scripts", System.Reflection.BindingFlags.InvokeMethod, null, _obj, null))
                    this.Scripts.Add(item.Key, item.Value);
                v = "VersjaFrom";
                this.VersjaFrom = (string)obj.GetType().InvokeMember("get_VersjaFrom", System.Reflection.BindingFlags.InvokeMethod, null, _obj, null);
                v = "VersjaTo";
                this.VersjaTo = (string)obj.GetType().InvokeMember("get_VersjaTo", System.Reflection.BindingFlags.InvokeMethod, null, _obj, null);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Błąd pobierania właściwości '{0}'.", v), ex);
            }
        }

        public static SQLUpdaterDataSBiznesProxy Create(object obj)
        {
            return new SQLUpdaterDataSBiznesProxy(obj);
        }


        /// <summary>
        /// Loads the named file into a new domain called "updater". For each reference to
        /// JalvaDex.Primitives it reads that assembly, and optional debug symbols, from the file's
        /// embedded resources and loads it into the same domain. It then takes every type whose
        /// base is SQLUpdaterDataSBiznes or that derives from it. Activator.CreateInstance needs a
        /// parameterless constructor on each such type. Returns an empty array when nothing
        /// matches.
        /// </summary>
        public static SQLUpdaterDataSBiznesProxy[] LoadFromAssembly(string filename)
        {
            List<SQLUpdaterDataSBiznesProxy> result = new List<SQLUpdaterDataSBiznesProxy>();
            System.Reflection.Assembly asm = null;
            AppDomain domain = AppDomain.CreateDomain("updater");
            try
            {
                domain.SetData("filename", filename);

                asm = domain.Load(System.Reflection.AssemblyName.GetAssemblyName(filename));

                Type t = null;

                foreach (var v in asm.GetReferencedAssemblies())
                    if (v.Name == "JalvaDex.Primitives")
                    {
                        byte[] a = null, pdb = null;
                        using (Stream stream = asm.GetManifestResourceStream("JalvaDex.JalvaDex.Primitives.dll"))
                        {
                            // Without the embedded copy this reference is skipped, and no types
                            // are collected through it.
                            if (stream == null) continue;
                            a = new byte[stream.Length];
                            stream.Read(a, 0, a.Length);
                        }
                        using (Stream stream = asm.GetManifestResourceStream("JalvaDex.JalvaDex.Primitives.pbd"))
                        {
                            if (stream != null)
                            {
                                pdb = new byte[stream.Length];
                                stream.Read(pdb, 0, pdb.Length);
                            }
                        }
                        t = domain.Load(a, pdb).GetType(typeof(JalvaDex.Primitives.SQLUpdaterDataSBiznes).FullName);
                        if (t != null)
                            foreach (Type kl in asm.GetTypes())
                                if (kl.BaseType == t || kl.IsSubclassOf(t))
                                {
                                    object obj = Activator.CreateInstance(kl);
                                    result.Add(SQLUpdaterDataSBiznesProxy.Create(obj));
                                }
                    }
            }
            finally
            {
                // Unload runs even when loading or construction throws, so the temporary domain
                // never outlives the call; the returned proxies keep only the values copied
                // earlier.
                AppDomain.Unload(domain);
            }
            return result.ToArray();
        }


        public override string ToString()
        {
            // Yields e.g. "Prod 1.0->1.1;" followed by the wrapped object's own ToString.
            return Produkt + " " + VersjaFrom + "->" + VersjaTo + ";" + _obj.ToString();
        }
    }
}
