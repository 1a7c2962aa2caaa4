/*
 * Reads and writes the settings held in dbo.ParametryZlc. Update overwrites the two flag columns,
 * and Get loads the table and returns its single row as an object. Get fills a DataTable and
 * passes a reader over it to Parse, which maps columns by name into instances built through the
 * private constructor. The properties have private setters, so to see new values after Update a
 * caller has to run Get again.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace SytaVo.SQL
{
    class ParametryZlc
    {
        public long Dane_id { get; private set; }
        public bool Czy_kooperacja { get; private set; }
        public bool Czy_jednopozycyjne { get; private set; }

        private ParametryZlc() { }

        public static void Update(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, bool czy_kooperacja, bool czy_jednopozycyjne)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                // The statement has no WHERE clause, so it sets both flags on every row in the
                // table.
                command.CommandText = @"
UPDATE dbo.ParametryZlc
SET 
    czy_kooperacja = @czy_kooperacja,
    czy_jednopozycyjne= @czy_jednopozycyjne";

                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@czy_kooperacja", czy_kooperacja);
                command.Parameters.AddWithValue("@czy_jednopozycyjne", czy_jednopozycyjne);

                command.ExecuteNonQuery();
            }
        }

        public static ParametryZlc Get(ZenriBex.RalberiaSQLConnection connection)
        {
            DataTable tabela = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandText = "SELECT * FROM dbo.ParametryZlc";

                using (SqlDataAdapter sda = new SqlDataAdapter(command)) { sda.Fill(tabela); }
            }

            List<ParametryZlc> lista = Parse(tabela.CreateDataReader());
            // Exactly one row is required: an empty table and a table with two or more rows both
            // return null, so callers must handle null.
            if (lista.Count == 1) return lista[0];
            else return null;
        }

        public static List<ParametryZlc> Parse(System.Data.IDataReader reader)
        {
            List<ParametryZlc> ldane = new List<ParametryZlc>();

            int idx_dane_id = -1;
            int idx_czy_kooperacja = -1;
            int idx_czy_jednopozycyjne = -1;

            // Schema rows carry the column name in column 0 and its ordinal in column 1; only the
            // three known names are mapped and any other column is ignored.
            foreach (DataRow row in reader.GetSchemaTable().Rows)
            {
                switch (row[0].ToString())
                {
                    case "dane_id":
                        idx_dane_id = (int)row[1];
                        break;
                    case "czy_kooperacja":
                        idx_czy_kooperacja = (int)row[1];
                        break;
                    case "czy_jednopozycyjne":
                        idx_czy_jednopozycyjne = (int)row[1];
                        break;


                }
            }

            while (reader.Read())
            {
                ParametryZlc dane = new ParametryZlc();
                // Missing columns and NULL values fall back to 0 and false; dane_id must be bigint
                // to unbox as long, or the cast throws.
                dane.Dane_id = idx_dane_id >= 0 && !reader.IsDBNull(idx_dane_id) ? (long)reader[idx_dane_id] : (long)0;
                dane.Czy_kooperacja = idx_czy_kooperacja >= 0 && !reader.IsDBNull(idx_czy_kooperacja) ? (bool)reader[idx_czy_kooperacja] : (bool)false;
                dane.Czy_jednopozycyjne = idx_czy_jednopozycyjne >= 0 && !reader.IsDBNull(idx_czy_jednopozycyjne) ? (bool)reader[idx_czy_jednopozycyjne] : (bool)false;


                ldane.Add(dane);
            }

            return ldane;
        }

    }
}
