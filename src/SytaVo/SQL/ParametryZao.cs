/*
 * Holds the settings stored in dbo.ParametryZao as read-only properties and moves them between the
 * database and the program. Get selects every row into a DataTable and hands it to Parse as a
 * reader. It returns an object only when exactly one row came back. Update rewrites every column
 * except dane_id in every row of the table, because its statement has no WHERE clause, and it runs
 * inside the caller's transaction. Instances are created only by Parse, since both the constructor
 * and the property setters are private.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;


namespace SytaVo.SQL
{
	/// <summary>ParametryZao class.</summary>
	internal class ParametryZao
	{
		#region Properties
		/// <summary>
		/// Parse reads this value, but Update never writes it, so nothing in this class changes it.
		/// </summary>
		public long Dane_id { get; private set; }
		public bool Wdr_oryginal { get; private set; }
		public string Wdr_przed_pf { get; private set; }
		public string Wdr_duplikat { get; private set; }
		/// <summary>
		/// Parse unboxes this directly to short, so the column must be smallint; an int column
		/// would throw InvalidCastException.
		/// </summary>
		public short Wdr_ile_kopii_pf { get; private set; }
		public string Wdr_stopka1_pf { get; private set; }
		public string Wdr_stopka2_pf { get; private set; }
		public string Maska { get; private set; }
		public string Numer_zn { get; private set; }
		public short Numer_dl { get; private set; }
		public bool Czy_brutto { get; private set; }
		public bool Czy_kontrahent_uwaga_alert { get; private set; }
		public long WdrDok_id { get; private set; }
		public string Mail_temat { get; private set; }
		public string Mail_tresc { get; private set; }
		public string Wdr_opis { get; private set; }
		public string Filtr_status { get; private set; }
		public bool Czy_zaowyc_sumpoz { get; private set; }
        #endregion

        /// <summary>
        /// Private, so callers can obtain instances only through Get or Parse, never by building
        /// one by hand.
        /// </summary>
        private ParametryZao() { }

        /// <summary>
        /// All settings are replaced in one statement, so a caller changing a single setting must
        /// pass the current values for every other argument, for example values taken from Get.
        /// </summary>
        public static void Update(RalberiaSQLConnection connection, SqlTransaction transakcja, bool wdr_oryginal, string wdr_przed_pf, string wdr_duplikat, short wdr_ile_kopii_pf, string wdr_stopka1_pf, string wdr_stopka2_pf, string maska, string numer_zn, short numer_dl, bool czy_brutto, bool czy_kontrahent_uwaga_alert, long wdrdok_id, string mail_temat, string mail_tresc, string wdr_opis, string filtr_status, bool czy_zaowyc_sumpoz)
        {

            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = @"
UPDATE dbo.ParametryZao
SET 
    wdr_oryginal = @wdr_oryginal,
    wdr_przed_pf = @wdr_przed_pf,
    wdr_duplikat = @wdr_duplikat,
    wdr_ile_kopii_pf = @wdr_ile_kopii_pf,
    wdr_stopka1_pf = @wdr_stopka1_pf,
    wdr_stopka2_pf = @wdr_stopka2_pf,
    maska = @maska,
    numer_zn = @numer_zn,
    numer_dl = @numer_dl,
    czy_brutto = @czy_brutto,
    czy_kontrahent_uwaga_alert = @czy_kontrahent_uwaga_alert,
    wdrdok_id = @wdrdok_id,
    mail_temat = @mail_temat,
    mail_tresc = @mail_tresc,
    wdr_opis = @wdr_opis,
    filtr_status = @filtr_status,
    czy_zaowyc_sumpoz = @czy_zaowyc_sumpoz";
                // SqlClient requires the command's Transaction to match the transaction pending on
                // the connection; without this line, ExecuteNonQuery throws when a transaction is
                // open.
                cmd.Transaction = transakcja;
                cmd.Parameters.AddWithValue("@wdr_oryginal", wdr_oryginal);
                cmd.Parameters.AddWithValue("@wdr_przed_pf", wdr_przed_pf);
                cmd.Parameters.AddWithValue("@wdr_duplikat", wdr_duplikat);
                cmd.Parameters.AddWithValue("@wdr_ile_kopii_pf", wdr_ile_kopii_pf);
                cmd.Parameters.AddWithValue("@wdr_stopka1_pf", wdr_stopka1_pf);
                cmd.Parameters.AddWithValue("@wdr_stopka2_pf", wdr_stopka2_pf);
                cmd.Parameters.AddWithValue("@maska", maska);
                cmd.Parameters.AddWithValue("@numer_zn", numer_zn);
                cmd.Parameters.AddWithValue("@numer_dl", numer_dl);
                cmd.Parameters.AddWithValue("@czy_brutto", czy_brutto);
                cmd.Parameters.AddWithValue("@czy_kontrahent_uwaga_alert", czy_kontrahent_uwaga_alert);
                cmd.Parameters.AddWithValue("@wdrdok_id", wdrdok_id);
                cmd.Parameters.AddWithValue("@mail_temat", mail_temat);
                cmd.Parameters.AddWithValue("@mail_tresc", mail_tresc);
                cmd.Parameters.AddWithValue("@wdr_opis", wdr_opis);
                cmd.Parameters.AddWithValue("@filtr_status", filtr_status);
                cmd.Parameters.AddWithValue("@czy_zaowyc_sumpoz", czy_zaowyc_sumpoz);
                // The affected-row count is ignored: an empty table updates nothing and raises no
                // error.
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// There is no transaction parameter here; SqlDataAdapter.Fill opens the connection if it
        /// is closed and closes it again afterwards.
        /// </summary>
        public static ParametryZao Get(RalberiaSQLConnection connection)
        {
            DataTable data = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM dbo.ParametryZao";
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(data);
                }
            }
            // DataTable.CreateDataReader yields a DataTableReader, which lets Get reuse the same
            // column-by-name parsing as any live reader.
            List<ParametryZao> results = Parse(data.CreateDataReader());
            // Zero rows or two or more rows both give null, so every caller must check for null
            // before using the result.
            if (results.Count == 1)
                return results[0];
            return null;
        }

        /// <summary>
        /// Works in two passes: first it finds each known column's ordinal from the schema, then it
        /// reads every row using those ordinals. This means the query may return the columns in any
        /// order, add extra ones, or leave some out.
        /// </summary>
        public static List<ParametryZao> Parse(IDataReader reader)
        {
            List<ParametryZao> results = new List<ParametryZao>();
            // An index of -1 marks a column that is absent from the result; its property then gets
            // its default value in every row.
            int idx_dane_id = -1;
            int idx_wdr_oryginal = -1;
            int idx_wdr_przed_pf = -1;
            int idx_wdr_duplikat = -1;
            int idx_wdr_ile_kopii_pf = -1;
            int idx_wdr_stopka1_pf = -1;
            int idx_wdr_stopka2_pf = -1;
            int idx_maska = -1;
            int idx_numer_dl = -1;
            int idx_numer_zn = -1;
            int idx_czy_brutto = -1;
            int idx_czy_kontrahent_uwaga_alert = -1;
            int idx_wdrdok_id = -1;
            int idx_mail_temat = -1;
            int idx_mail_tresc = -1;
            int idx_wdr_opis = -1;
            int idx_filtr_status = -1;
            int idx_czy_zaowyc_sumpoz = -1;
            // Each schema row describes one result column: item 0 is ColumnName and item 1 is
            // ColumnOrdinal, boxed as int.
            foreach (DataRow row in reader.GetSchemaTable().Rows)
            {
                string columnName = row[0].ToString();
                // The match is case-sensitive; unknown names are skipped, and if a name appears
                // twice, the later ordinal wins.
                switch (columnName)
                {
                    case "dane_id":
                        idx_dane_id = (int)row[1];
                        break;
                    case "wdr_oryginal":
                        idx_wdr_oryginal = (int)row[1];
                        break;
                    case "wdr_przed_pf":
                        idx_wdr_przed_pf = (int)row[1];
                        break;
                    case "wdr_duplikat":
                        idx_wdr_duplikat = (int)row[1];
                        break;
                    case "wdr_ile_kopii_pf":
                        idx_wdr_ile_kopii_pf = (int)row[1];
                        break;
                    case "wdr_stopka1_pf":
                        idx_wdr_stopka1_pf = (int)row[1];
                        break;
                    case "wdr_stopka2_pf":
                        idx_wdr_stopka2_pf = (int)row[1];
                        break;
                    case "maska":
                        idx_maska = (int)row[1];
                        break;
                    case "numer_dl":
                        idx_numer_dl = (int)row[1];
                        break;
                    case "numer_zn":
                        idx_numer_zn = (int)row[1];
                        break;
                    case "czy_brutto":
                        idx_czy_brutto = (int)row[1];
                        break;
                    case "czy_kontrahent_uwaga_alert":
                        idx_czy_kontrahent_uwaga_alert = (int)row[1];
                        break;
                    case "wdrdok_id":
                        idx_wdrdok_id = (int)row[1];
                        break;
                    case "mail_temat":
                        idx_mail_temat = (int)row[1];
                        break;
                    case "mail_tresc":
                        idx_mail_tresc = (int)row[1];
                        break;
                    case "wdr_opis":
                        idx_wdr_opis = (int)row[1];
                        break;
                    case "filtr_status":
                        idx_filtr_status = (int)row[1];
                        break;
                    case "czy_zaowyc_sumpoz":
                        idx_czy_zaowyc_sumpoz = (int)row[1];
                        break;
                }
            }
            // One object per row; an empty reader gives an empty list, not null.
            while (reader.Read())
            {
                ParametryZao rr = new ParametryZao();
                // An absent column and a NULL value both become 0, false or "", so callers cannot
                // tell them apart. The casts unbox directly, so bigint, bit, smallint and
                // character columns are required; for example, an int dane_id would throw.
                rr.Dane_id = idx_dane_id < 0 || reader.IsDBNull(idx_dane_id) ? 0 : (long)reader[idx_dane_id];
                rr.Wdr_oryginal = idx_wdr_oryginal < 0 || reader.IsDBNull(idx_wdr_oryginal) ? false : (bool)reader[idx_wdr_oryginal];
                rr.Wdr_przed_pf = idx_wdr_przed_pf < 0 || reader.IsDBNull(idx_wdr_przed_pf) ? "" : (string)reader[idx_wdr_przed_pf];
                rr.Wdr_duplikat = idx_wdr_duplikat < 0 || reader.IsDBNull(idx_wdr_duplikat) ? "" : (string)reader[idx_wdr_duplikat];
                rr.Wdr_ile_kopii_pf = idx_wdr_ile_kopii_pf < 0 || reader.IsDBNull(idx_wdr_ile_kopii_pf) ? (short)0 : (short)reader[idx_wdr_ile_kopii_pf];
                rr.Wdr_stopka1_pf = idx_wdr_stopka1_pf < 0 || reader.IsDBNull(idx_wdr_stopka1_pf) ? "" : (string)reader[idx_wdr_stopka1_pf];
                rr.Wdr_stopka2_pf = idx_wdr_stopka2_pf < 0 || reader.IsDBNull(idx_wdr_stopka2_pf) ? "" : (string)reader[idx_wdr_stopka2_pf];
                rr.Maska = idx_maska < 0 || reader.IsDBNull(idx_maska) ? "" : (string)reader[idx_maska];
                rr.Numer_dl = idx_numer_dl < 0 || reader.IsDBNull(idx_numer_dl) ? (short)0 : (short)reader[idx_numer_dl];
                rr.Numer_zn = idx_numer_zn < 0 || reader.IsDBNull(idx_numer_zn) ? "" : (string)reader[idx_numer_zn];
                rr.Czy_brutto = idx_czy_brutto < 0 || reader.IsDBNull(idx_czy_brutto) ? false : (bool)reader[idx_czy_brutto];
                rr.Czy_kontrahent_uwaga_alert = idx_czy_kontrahent_uwaga_alert < 0 || reader.IsDBNull(idx_czy_kontrahent_uwaga_alert) ? false : (bool)reader[idx_czy_kontrahent_uwaga_alert];
                rr.WdrDok_id = idx_wdrdok_id < 0 || reader.IsDBNull(idx_wdrdok_id) ? 0 : (long)reader[idx_wdrdok_id];
                rr.Mail_temat = idx_mail_temat < 0 || reader.IsDBNull(idx_mail_temat) ? "" : (string)reader[idx_mail_temat];
                rr.Mail_tresc = idx_mail_tresc < 0 || reader.IsDBNull(idx_mail_tresc) ? "" : (string)reader[idx_mail_tresc];
                rr.Wdr_opis = idx_wdr_opis < 0 || reader.IsDBNull(idx_wdr_opis) ? "" : (string)reader[idx_wdr_opis];
                rr.Filtr_status = idx_filtr_status < 0 || reader.IsDBNull(idx_filtr_status) ? "" : (string)reader[idx_filtr_status];
                rr.Czy_zaowyc_sumpoz = idx_czy_zaowyc_sumpoz < 0 || reader.IsDBNull(idx_czy_zaowyc_sumpoz) ? false : (bool)reader[idx_czy_zaowyc_sumpoz];
                results.Add(rr);
            }
            return results;
        }
    }
} // namespace
