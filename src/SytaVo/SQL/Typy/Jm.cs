/*
 * Keeps a process-wide cache of units of measure keyed by id. Load replaces the cache from the Jm
 * table by filling a DataTable and parsing it with Parse. Get answers lookups from that cache and
 * falls back to Default for unknown ids. Until Load has run the cache is empty, so Get returns
 * null.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace SytaVo.SQL.Typy
{
    /// <summary>
    /// Klasa jednostki miary dla towarów
    /// </summary>
    /// <remarks>*</remarks>
    internal class Jm
    {
        /// <summary>
        /// Static and shared by all callers; Load clears and refills it without any locking.
        /// </summary>
        private static Dictionary<Int64, Jm> _lista = new Dictionary<long, Jm>();
        private Int64 _jm_id;
        private string _symbol;
        private string _nazwa;

        public Int64 Jm_id
        {
            get { return _jm_id; }
            set { _jm_id = value; }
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

        /// <summary>
        /// Returns whichever entry the dictionary enumerates first, or null when the cache is
        /// empty.
        /// </summary>
        public static Jm Default
        {
            get
            {
                foreach (Jm item in _lista.Values)
                {
                    return item;
                }
                return null;
            }
        }

        /// <summary>
        /// Used by Parse, which sets the fields through an object initializer.
        /// </summary>
        private Jm() { }

        public Jm(Int64 jm_id, string symbol, string nazwa)
        {
            _jm_id = jm_id;
            _symbol = symbol;
            _nazwa = nazwa;
        }

        /// <summary>
        /// Zwraca jm z zadanym ID jm_id lub pierwszą na liście jeśli takiej nie znajdzie.
        /// </summary>
        /// <remarks>*</remarks>
        public static Jm Get(Int64 jm_id)
        {
            if (_lista != null)
            {
                if (_lista.ContainsKey(jm_id))
                {
                    return _lista[jm_id];
                }
                else
                {
                    // An unknown id does not throw. It yields Default, which is null if nothing
                    // has been loaded.
                    return Default;
                }
            }
            else
            {
                throw new System.InvalidOperationException("Jednostki miary nie zainicjowane");
            }
        }


        /// <summary>
        /// Pobiera jednostki miary z serwera.
        /// </summary>
        /// <remarks>*</remarks>
        public static void Load(ZenriBex.RalberiaSQLConnection connection)
        {
            // The whole result is read into this in-memory table before the cache is touched, and
            // the cache is then parsed from the table rather than from the server.
            System.Data.DataTable tmpTable = new System.Data.DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM Jm";
                using (SqlDataAdapter adp = new SqlDataAdapter(cmd))
                {
                    adp.Fill(tmpTable);
                }
                using (System.Data.IDataReader reader = tmpTable.CreateDataReader())
                {
                    // Cleared before parsing. A duplicate jm_id makes Dictionary.Add throw, which
                    // leaves the cache partly filled.
                    _lista.Clear();
                    foreach (Jm item in Jm.Parse(reader))
                    {
                        _lista.Add(item.Jm_id, item);
                    }
                }
            }
        }

        /// <summary>
        /// Finds columns by the name and ordinal in each schema row's first two fields, then reads
        /// the rows. jm_id must be bigint. Missing or NULL values become 0 or an empty string, so
        /// in Load any rows lacking an id would all be keyed as 0.
        /// </summary>
        public static List<Jm> Parse(System.Data.IDataReader reader)
        {
            List<Jm> ret = new List<Jm>();

            int jm_id = -1;
            int symbol = -1;
            int nazwa = -1;

            foreach (System.Data.DataRow schema in reader.GetSchemaTable().Rows)
            {
                switch (schema[0].ToString())
                {
                    case "jm_id":
                        jm_id = (int)schema[1];
                        break;
                    case "symbol":
                        symbol = (int)schema[1];
                        break;
                    case "nazwa":
                        nazwa = (int)schema[1];
                        break;
                }
            }

            while (reader.Read())
            {
                Jm Item = new Jm()
                {
                    _jm_id = jm_id >= 0 && !reader.IsDBNull(jm_id) ? (long)reader[jm_id] : 0,
                    _symbol = symbol >= 0 && !reader.IsDBNull(symbol) ? (string)reader[symbol] : "",
                    _nazwa = nazwa >= 0 && !reader.IsDBNull(nazwa) ? (string)reader[nazwa] : "",
                };

                ret.Add(Item);
            }
            return ret;
        }
    }
}
