/*
 * Holds the single settings row of dbo.ParametryMag and writes it back. Get reads the whole table
 * into a DataTable, requires exactly one row and unboxes each column into the public constructor.
 * Update overwrites those same columns inside a transaction the caller owns. The column list
 * appears three times, in the SQL, in the parameters and in the constructor, so a new column must
 * be added in all three.
 */
using ZenriBex;
using System;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    /// <summary>
    /// Immutable once built: every property has a private setter that is assigned only in the
    /// public constructor.
    /// </summary>
    class ParametryMag
    {
        public bool Czy_stany { get; private set; }
        public string Finkonto { get; private set; }
        public bool Czy_pz_kor_cena { get; private set; }
        public bool Czy_dokmag_close { get; private set; }
        public bool Czy_lista_tow_stan { get; private set; }
        public bool Czy_kontrahent_uwaga_alert { get; private set; }
        public bool Czy_pz_dokzak_data_prz { get; private set; }

        private ParametryMag() { }

        public ParametryMag
            (
            bool czy_stany,
            string finkonto,
            bool czy_pz_kor_cena,
            bool czy_dokmag_close,
            bool czy_lista_tow_stan,
            bool czy_kontrahent_uwaga_alert,
            bool czy_pz_dokzak_data_prz
            )
        {
            Czy_stany = czy_stany;
            Finkonto = finkonto;
            Czy_pz_kor_cena = czy_pz_kor_cena;
            Czy_dokmag_close = czy_dokmag_close;
            Czy_lista_tow_stan = czy_lista_tow_stan;
            Czy_kontrahent_uwaga_alert = czy_kontrahent_uwaga_alert;
            Czy_pz_dokzak_data_prz = czy_pz_dokzak_data_prz;
        }

        /// <summary>
        /// The UPDATE has no WHERE clause, so every row of dbo.ParametryMag gets these values; on
        /// an empty table it changes nothing and raises no error.
        /// </summary>
        public static void Update
            (
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            bool czy_stany,
            string finkonto,
            bool czy_pz_kor_cena,
            bool czy_dokmag_close,
            bool czy_lista_tow_stan,
            bool czy_kontrahent_uwaga_alert,
            bool czy_pz_dokzak_data_prz
            )
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandText = @"
UPDATE dbo.ParametryMag
SET 
    czy_stany = @czy_stany,
    finkonto = @finkonto,
    czy_pz_kor_cena = @czy_pz_kor_cena,
    czy_dokmag_close = @czy_dokmag_close,
    czy_lista_tow_stan = @czy_lista_tow_stan,
    czy_kontrahent_uwaga_alert = @czy_kontrahent_uwaga_alert,
    czy_pz_dokzak_data_prz = @czy_pz_dokzak_data_prz";

                // The transaction must belong to this connection, otherwise SqlCommand throws on
                // execution; it lets the caller commit or roll back this write together with its
                // other statements.
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@czy_stany", czy_stany);
                command.Parameters.AddWithValue("@finkonto", finkonto);
                command.Parameters.AddWithValue("@czy_pz_kor_cena", czy_pz_kor_cena);
                command.Parameters.AddWithValue("@czy_dokmag_close", czy_dokmag_close);
                command.Parameters.AddWithValue("@czy_lista_tow_stan", czy_lista_tow_stan);
                command.Parameters.AddWithValue("@czy_kontrahent_uwaga_alert", czy_kontrahent_uwaga_alert);
                command.Parameters.AddWithValue("@czy_pz_dokzak_data_prz", czy_pz_dokzak_data_prz);

                command.ExecuteNonQuery();
            }
        }

        public static ParametryMag Get(RalberiaSQLConnection connection)
        {
            System.Data.DataTable dataTable = new System.Data.DataTable();

            // This command is given no transaction, so calling Get while a local transaction is
            // pending on the connection makes the adapter throw.
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandText = @"SELECT * FROM dbo.ParametryMag";
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(dataTable);
                }
            }
            // Zero rows or several rows would leave the settings ambiguous; an empty table, for
            // example, throws with (0) in the message.
            if (dataTable.Rows.Count != 1)
            {
                throw new Exception("Pobranie parametrów dokumentów magazynowych zwróciło nieprawidłową liczbę wierszy (" + dataTable.Rows.Count + ")");
            }

            System.Data.DataRow row = dataTable.Rows[0];

            // Direct casts unbox the values, so a NULL column arrives as DBNull and throws
            // InvalidCastException instead of becoming false or null.
            return new ParametryMag
                (
                (bool)row["czy_stany"],
                (string)row["finkonto"],
                (bool)row["czy_pz_kor_cena"],
                (bool)row["czy_dokmag_close"],
                (bool)row["czy_lista_tow_stan"],
                (bool)row["czy_kontrahent_uwaga_alert"],
                (bool)row["czy_pz_dokzak_data_prz"]
                );
        }


    }
}
