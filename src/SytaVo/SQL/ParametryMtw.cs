/*
 * Carries the settings stored in dbo.ParametryMtw and writes them back. Update overwrites the
 * editable columns inside the caller's transaction. Load returns the table as a raw DataTable
 * without checking the row count or building a ParametryMtw. dane_id is held by the object but has
 * no Update parameter, so its stored value is never changed here.
 */
using ZenriBex;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    /// <summary>
    /// Read-only after construction: the backing fields are set only in the constructor and exposed
    /// through getters, and Idn_dek_amo has a private setter.
    /// </summary>
    class ParametryMtw
    {
        private long _dane_id;
        private bool _czy_karta_add;
        private bool _czy_karta_grupa;
        /// <summary>
        /// _karta_grupa_dl and _inw_numer_dl are short, so AddWithValue in Update sends them as
        /// smallint.
        /// </summary>
        private short _karta_grupa_dl;
        private string _karta_grupa_sep;
        private string _czy_inne_amo_kolor;
        private string _inw_maska;
        private string _inw_numer_zn;
        private short _inw_numer_dl;

        public long Dane_id
        {
            get { return _dane_id; }
        }

        public bool Czy_karta_add
        {
            get { return _czy_karta_add; }
        }

        public bool Czy_karta_grupa
        {
            get { return _czy_karta_grupa; }
        }

        public short Karta_grupa_dl
        {
            get { return _karta_grupa_dl; }
        }

        public string Karta_grupa_sep
        {
            get { return _karta_grupa_sep; }
        }

        public string Czy_inne_amo_kolor
        {
            get { return _czy_inne_amo_kolor; }
        }

        public string Inw_maska
        {
            get { return _inw_maska; }
        }

        public string Inw_numer_zn
        {
            get { return _inw_numer_zn; }
        }

        public short Inw_numer_dl
        {
            get { return _inw_numer_dl; }
        }
        public string Idn_dek_amo { get; private set; }

        /// <summary>
        /// Stores each argument unchanged, with no null or range checks. Four string parameters sit
        /// side by side, from karta_grupa_sep to inw_numer_zn, so a swapped argument still compiles
        /// without any warning.
        /// </summary>
        public ParametryMtw
            (
            long dane_id,
            bool czy_karta_add,
            bool czy_karta_grupa,
            short karta_grupa_dl,
            string karta_grupa_sep,
            string czy_inne_amo_kolor,
            string inw_maska,
            string inw_numer_zn,
            short inw_numer_dl,
            string idn_dek_amo
            )
        {
            _dane_id = dane_id;
            _czy_karta_add = czy_karta_add;
            _czy_karta_grupa = czy_karta_grupa;
            _karta_grupa_dl = karta_grupa_dl;
            _karta_grupa_sep = karta_grupa_sep;
            _czy_inne_amo_kolor = czy_inne_amo_kolor;
            _inw_maska = inw_maska;
            _inw_numer_zn = inw_numer_zn;
            _inw_numer_dl = inw_numer_dl;
            Idn_dek_amo = idn_dek_amo;
        }

        /// <summary>
        /// With no WHERE clause, every row receives these values; dane_id is absent from the SET
        /// list and keeps its stored value. An empty table makes this a no-op without error.
        /// </summary>
        public static void Update
            (
            RalberiaSQLConnection connection,
            SqlTransaction transakcja,
            bool czy_karta_add,
            bool czy_karta_grupa,
            short karta_grupa_dl,
            string karta_grupa_sep,
            string czy_inne_amo_kolor,
            string inw_maska,
            string inw_numer_zn,
            short inw_numer_dl,
            string idn_dek_amo
            )
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandText = @"
UPDATE dbo.ParametryMtw
SET 
    czy_karta_add = @czy_karta_add,
    czy_karta_grupa = @czy_karta_grupa,
    karta_grupa_dl = @karta_grupa_dl,
    karta_grupa_sep = @karta_grupa_sep,
    czy_inne_amo_kolor = @czy_inne_amo_kolor,
    inw_maska = @inw_maska,
    inw_numer_zn = @inw_numer_zn,
    inw_numer_dl = @inw_numer_dl,
    idn_dek_amo = @idn_dek_amo";

                // Binding to transakcja is required when the connection has a pending local
                // transaction, and it lets the caller roll this write back together with its other
                // statements.
                command.Transaction = transakcja;

                command.Parameters.AddWithValue("@czy_karta_add", czy_karta_add);
                command.Parameters.AddWithValue("@czy_karta_grupa", czy_karta_grupa);
                command.Parameters.AddWithValue("@karta_grupa_dl", karta_grupa_dl);
                command.Parameters.AddWithValue("@karta_grupa_sep", karta_grupa_sep);
                command.Parameters.AddWithValue("@czy_inne_amo_kolor", czy_inne_amo_kolor);
                command.Parameters.AddWithValue("@inw_maska", inw_maska);
                command.Parameters.AddWithValue("@inw_numer_zn", inw_numer_zn);
                command.Parameters.AddWithValue("@inw_numer_dl", inw_numer_dl);
                command.Parameters.AddWithValue("@idn_dek_amo", idn_dek_amo);

                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Returns every row as read, zero rows included, and performs no casts, so NULL columns
        /// reach the caller as DBNull.Value. The command is given no transaction, so it throws if a
        /// local transaction is pending on the connection.
        /// </summary>
        public static System.Data.DataTable Load(RalberiaSQLConnection connection)
        {
            System.Data.DataTable dataTable = new System.Data.DataTable();

            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandText = @"SELECT * FROM dbo.ParametryMtw";

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(dataTable);
                }
            }

            return dataTable;
        }
    }
}
