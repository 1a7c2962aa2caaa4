/*
 * Maps rows of the Status table to objects holding an id, symbol, name and color, and writes color
 * changes back. Load reads the whole table into memory and hands a reader over it to Parse. Parse
 * finds each column's position by name once from the schema, then builds one object per row.
 * Update stores a color as an HTML color string, which Parse turns back into a Color with
 * ColorTranslator.FromHtml, so both sides must agree on that text format.
 */
using ZenriBex;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    class Status
    {
        long _status_id;
        string _symbol;
        string _nazwa;
        Color _kolor;

        public long Status_id
        {
            get { return _status_id; }
            set { _status_id = value; }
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
        public Color Kolor
        {
            get { return _kolor; }
            set { _kolor = value; }
        }


        /// <summary>
        /// Used only by Parse, which then sets the backing fields directly instead of going through
        /// the public constructor.
        /// </summary>
        private Status()
        {

        }

        /// <summary>
        /// Symbol is not set here, so it stays null until the property is assigned.
        /// </summary>
        public Status(long status_id, string nazwa, Color kolor)
        {
            this._status_id = status_id;
            this._nazwa = nazwa;
            this._kolor = kolor;
        }

        /// <summary>
        /// Changes only the kolor column of the matching row, inside the caller's transaction.
        /// ToHtml gives a name for named colors (Color.Red becomes "Red") and "#RRGGBB" text for
        /// other colors; FromHtml in Parse reads both forms back.
        /// </summary>
        public static void Update(RalberiaSQLConnection connection, SqlTransaction transakcja, long status_id, Color kolor)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandText =
@"
UPDATE Status
    SET kolor = @kolor
WHERE status_id = @status_id";
                command.Transaction = transakcja;
                command.Parameters.AddWithValue("@status_id", status_id);
                command.Parameters.AddWithValue("@kolor", ColorTranslator.ToHtml(kolor));
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// No transaction is set on this command. The adapter fills the table completely before
        /// Parse runs, so the reader Parse gets works over rows already in memory.
        /// </summary>
        public static List<Status> Load(RalberiaSQLConnection connection)
        {
            DataTable table = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandText = "SELECT * FROM Status";
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(table);
                }
                return Parse(table.CreateDataReader());
            }
        }

        public static List<Status> Parse(IDataReader reader)
        {
            List<Status> listaOut = new List<Status>();

            // A value of -1 means the column is absent from the result, and every row then gets
            // the default value for that field.
            int i_status_id = -1;
            int i_symbol = -1;
            int i_nazwa = -1;
            int i_kolor = -1;

            //ograniczam ilość sprawdzania parametru tabeli podczas czytania parametrów
            foreach (DataRow row in reader.GetSchemaTable().Rows)
            {
                // In a schema table, item 0 is the column name and item 1 is its ordinal. The
                // names must match exactly, so a column named "Kolor" would not be found.
                switch (row[0].ToString())
                {
                    case "status_id":
                        i_status_id = (int)row[1];
                        break;
                    case "symbol":
                        i_symbol = (int)row[1];
                        break;
                    case "nazwa":
                        i_nazwa = (int)row[1];
                        break;
                    case "kolor":
                        i_kolor = (int)row[1];
                        break;
                }
            }

            while (reader.Read())
            {
                Status outItem = new Status();
                // NULL or absent columns give 0, "", "" and Color.Empty. The casts expect a bigint
                // id and string text columns; another database type throws InvalidCastException.
                outItem._status_id = i_status_id >= 0 && !reader.IsDBNull(i_status_id) ? (long)reader[i_status_id] : 0;
                outItem._symbol = i_symbol >= 0 && !reader.IsDBNull(i_symbol) ? (string)reader[i_symbol] : "";
                outItem._nazwa = i_nazwa >= 0 && !reader.IsDBNull(i_nazwa) ? (string)reader[i_nazwa] : "";
                outItem._kolor = i_kolor >= 0 && !reader.IsDBNull(i_kolor) ? ColorTranslator.FromHtml((string)reader[i_kolor]) : Color.Empty;

                listaOut.Add(outItem);
            }

            return listaOut;
        }
    }
}
