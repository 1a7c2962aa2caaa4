/*
 * Holds one kind of PPK operation as a procedure name, version, display name and flag, and loads
 * menu data from the database. Each of the two menu methods runs a fixed stored procedure, fills a
 * DataTable with its result set and returns the @info message through a ref parameter. Parse turns
 * any data reader with columns named procedura, wersja, nazwa and czy_ok into a list of objects,
 * matching columns by name rather than position.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace SytaVo.SQL
{
    class PPKRodzaj
    {
        public string Procedura { get; set; }
        public int Wersja { get; set; }
        public string Nazwa { get; set; }
        public bool Czy_ok { get; set; }

        /// <summary>
        /// Kept private so that only Parse can create an empty instance and then set its properties
        /// one by one.
        /// </summary>
        private PPKRodzaj() { }
        public PPKRodzaj(string procedura, int wersja, string nazwa, bool czy_ok) 
        {
            Procedura = procedura;
            Wersja = wersja;
            Nazwa = nazwa;
            Czy_ok = czy_ok;
        }


        public static DataTable pPrcPPKGenMenu(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja,
            ref string info)
        {
            DataTable ldane = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pPrcPPKGenMenu";
                cmd.Transaction = transakcja;

                cmd.Parameters.Add("@info", SqlDbType.VarChar, 500); cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                {
                    // Fill opens, reads and closes the reader itself, so the @info output is
                    // already set when it is read on the next step.
                    sda.Fill(ldane);
                }

                info = (string)cmd.Parameters["@info"].Value;
            }

            return ldane;
        }

        public static DataTable pPrcPPKImpMenu(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja,
            ref string info)
        {
            DataTable ldane = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pPrcPPKImpMenu";
                cmd.Transaction = transakcja;

                cmd.Parameters.Add("@info", SqlDbType.VarChar, 500); cmd.Parameters["@info"].Direction = ParameterDirection.Output;
                using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                {
                    sda.Fill(ldane);
                }

                info = (string)cmd.Parameters["@info"].Value;
            }

            return ldane;
        }

        public static List<PPKRodzaj> Parse(System.Data.IDataReader reader)
        {
            List<PPKRodzaj> ldane = new List<PPKRodzaj>();

            int idx_procedura = -1;
            int idx_wersja = -1;
            int idx_nazwa = -1;
            int idx_czy_ok = -1;

            // Each schema row describes one result column: column 0 holds its name and column 1
            // its ordinal, so the switch maps known names to positions. Names must match exactly,
            // including case.
            foreach (DataRow row in reader.GetSchemaTable().Rows)
            {
                switch (row[0].ToString())
                {
                    case "procedura":   idx_procedura = (int)row[1]; break;
                    case "wersja":      idx_wersja = (int)row[1]; break;
                    case "nazwa":       idx_nazwa = (int)row[1]; break;
                    case "czy_ok":      idx_czy_ok = (int)row[1]; break;
                }
            }

            // A column missing from the result keeps index -1 and, like a NULL value, yields the
            // default of empty string, 0 or false. For example, a reader with only (nazwa, czy_ok)
            // gives Procedura "" and Wersja 0 on every row.
            while (reader.Read())
            {
                PPKRodzaj dane = new PPKRodzaj();
                dane.Procedura =    idx_procedura >= 0 && !reader.IsDBNull(idx_procedura) ? (string)reader[idx_procedura] : "";
                dane.Wersja =       idx_wersja >= 0 && !reader.IsDBNull(idx_wersja) ? (int)reader[idx_wersja] : 0;
                dane.Nazwa =        idx_nazwa >= 0 && !reader.IsDBNull(idx_nazwa) ? (string)reader[idx_nazwa] : "";
                // The casts need exact column types, int for wersja and bit for czy_ok; any other
                // type throws InvalidCastException.
                dane.Czy_ok =       idx_czy_ok >= 0 && !reader.IsDBNull(idx_czy_ok) ? (bool)reader[idx_czy_ok] : false;

                ldane.Add(dane);
            }

            return ldane;
        }
    }
}
