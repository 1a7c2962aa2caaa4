/*
 * Holds one row of dbo.ParametryJpk as a read-only object and moves it between the database and
 * code. Get reads the table and builds an instance from the first row, and Update writes the
 * caller's values back with a plain UPDATE. An instance is never changed after construction, so
 * after Update a caller needs a new Get to see the stored values.
 */
using System.Data;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    internal class ParametryJpk
    {
        private 
            long _dane_id;
        public long Dane_id  { get { return _dane_id; } }

        private  bool _czy_grp_detal_vat;
        public bool Czy_grp_detal_vat
        { get { return _czy_grp_detal_vat; } }

        private  long _grp_detal_vat;
        public long Grp_detal_vat
        { get { return _grp_detal_vat; } }

        private string _brak_nip;
        public string Brak_nip
        { get { return _brak_nip; } }

        private string _brak_nazwa;
        public string Brak_nazwa
        { get { return _brak_nazwa; } }

        private string _brak_adres;
        public string Brak_adres
        { get { return _brak_adres; } }

        private  short _grp_detal_ilznak;
        public short Grp_detal_ilznak
        { get { return _grp_detal_ilznak; } }

        private string _grp_detal_przed;
        public string Grp_detal_przed
        { get { return _grp_detal_przed; } }

        /// <summary>
        /// The argument order differs from the field order above: grp_detal_ilznak and
        /// grp_detal_przed come before the three brak_ values, and Get passes them in that order.
        /// </summary>
        public ParametryJpk(long dane_id, bool czy_grp_detal_vat,long grp_detal_vat, short grp_detal_ilznak, string grp_detal_przed, string brak_nip, string brak_nazwa, string brak_adres)
        {
            _dane_id = dane_id;
            _czy_grp_detal_vat = czy_grp_detal_vat;
            _grp_detal_vat = grp_detal_vat;
            _grp_detal_ilznak = grp_detal_ilznak;
            _grp_detal_przed = grp_detal_przed;
            _brak_nip = brak_nip;
            _brak_nazwa = brak_nazwa;
            _brak_adres = brak_adres;
        }

        /// <summary>
        /// The UPDATE has no WHERE clause, so the same values are written to every row of
        /// dbo.ParametryJpk, and dane_id is never changed. The command keeps the default
        /// CommandType.Text, and the affected-row count from ExecuteNonQuery is dropped.
        /// </summary>
        public static void Update(ZenriBex.RalberiaSQLConnection connection, SqlTransaction transakcja, bool czy_grp_detal_vat, long grp_detal_vat, short grp_detal_ilznak, string grp_detal_przed, string brak_nip, string brak_nazwa, string brak_adres)
        {
            using (SqlCommand cmdMain = connection.CreateCommand())
            {
                cmdMain.CommandText = @"
UPDATE dbo.ParametryJpk
SET 
    czy_grp_detal_vat = @czy_grp_detal_vat,
    grp_detal_vat = @grp_detal_vat,
    grp_detal_ilznak = @grp_detal_ilznak,
    grp_detal_przed = @grp_detal_przed,
    brak_nip = @brak_nip,
    brak_nazwa = @brak_nazwa,
    brak_adres = @brak_adres";
                cmdMain.Transaction = transakcja;
                cmdMain.Parameters.AddWithValue("@czy_grp_detal_vat", czy_grp_detal_vat);
                cmdMain.Parameters.AddWithValue("@grp_detal_vat", grp_detal_vat);
                cmdMain.Parameters.AddWithValue("@grp_detal_ilznak", grp_detal_ilznak);
                cmdMain.Parameters.AddWithValue("@grp_detal_przed", grp_detal_przed);
                cmdMain.Parameters.AddWithValue("@brak_nip", brak_nip);
                cmdMain.Parameters.AddWithValue("@brak_nazwa", brak_nazwa);
                cmdMain.Parameters.AddWithValue("@brak_adres", brak_adres);
                cmdMain.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Reads every column with SELECT * on the given connection. Unlike Update, this method
        /// sets no transaction on the command.
        /// </summary>
        public static ParametryJpk Get(ZenriBex.RalberiaSQLConnection connection)
        {
            DataTable dt = new DataTable();
            using (SqlCommand cmdMain = connection.CreateCommand())
            {
                cmdMain.CommandText = @"SELECT * FROM dbo.ParametryJpk";
                using (SqlDataAdapter sda = new SqlDataAdapter(cmdMain))
                {
                    sda.Fill(dt);
                }
            }
            // Only the first row is used. An empty table makes Rows[0] throw, and any extra rows
            // are ignored.
            DataRow r = dt.Rows[0];
            // The unboxing casts need dane_id and grp_detal_vat as bigint, czy_grp_detal_vat as
            // bit and grp_detal_ilznak as smallint, none of them NULL. The four text columns go
            // through ToString, so a NULL there becomes an empty string rather than null.
            return new ParametryJpk((long)r["dane_id"],(bool)r["czy_grp_detal_vat"], (long)r["grp_detal_vat"], (short)r["grp_detal_ilznak"], r["grp_detal_przed"].ToString(), r["brak_nip"].ToString(), r["brak_nazwa"].ToString(), r["brak_adres"].ToString());
        }
    }
}
