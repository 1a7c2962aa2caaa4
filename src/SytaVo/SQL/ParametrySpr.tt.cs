/*
 * Holds the ParametrySpr settings in an immutable object and reads or writes them in
 * dbo.ParametrySpr. Get loads the table into a DataTable, takes its first row and passes each
 * column, looked up by name, positionally into the constructor. It does no schema lookup and
 * applies no NULL defaults, so every column it names must exist and hold the expected type. Update
 * is static and instance-free: it takes the editable values as separate arguments and writes them
 * inside the caller's transaction. All properties have private setters, so a changed setting
 * reaches code by calling Update and then Get again.
 */
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL {
    /// <summary>
    /// Table data access class for:<br/>
    /// Table: [ParametrySpr]
    /// </summary>
    internal class ParametrySpr {
        /// <summary>
        /// Field dane_id: <b><i>long </i></b><br/>
        /// PK: dane_id
        /// </summary>
        public long Dane_id { get; private set; }
        /// <summary>
        /// Field wdr_oryginal: <b><i>bool </i></b>
        /// </summary>
        public bool Wdr_oryginal { get; private set; }
        /// <summary>
        /// Field wdr_przed_fv: <b><i>string </i></b>
        /// </summary>
        public string Wdr_przed_fv { get; private set; }
        /// <summary>
        /// Field wdr_uwaga_fv: <b><i>string </i></b>
        /// </summary>
        public string Wdr_uwaga_fv { get; private set; }
        /// <summary>
        /// Field wdr_przed_fv_kor: <b><i>string </i></b>
        /// </summary>
        public string Wdr_przed_fv_kor { get; private set; }
        /// <summary>
        /// Field wdr_duplikat: <b><i>string </i></b>
        /// </summary>
        public string Wdr_duplikat { get; private set; }
        /// <summary>
        /// Field wdr_ile_kopii_fv: <b><i>short </i></b>
        /// </summary>
        public short Wdr_ile_kopii_fv { get; private set; }
        /// <summary>
        /// Field wdr_stopka1_fv: <b><i>string </i></b>
        /// </summary>
        public string Wdr_stopka1_fv { get; private set; }
        /// <summary>
        /// Field wdr_stopka2_fv: <b><i>string </i></b>
        /// </summary>
        public string Wdr_stopka2_fv { get; private set; }
        /// <summary>
        /// Field wdr_stopka1_par: <b><i>string </i></b>
        /// </summary>
        public string Wdr_stopka1_par { get; private set; }
        /// <summary>
        /// Field wdr_stopka2_par: <b><i>string </i></b>
        /// </summary>
        public string Wdr_stopka2_par { get; private set; }
        /// <summary>
        /// Field wdr_bez_rabat: <b><i>bool </i></b>
        /// </summary>
        public bool Wdr_bez_rabat { get; private set; }
        /// <summary>
        /// Field wdr_fv_kor_poz_all: <b><i>bool </i></b>
        /// </summary>
        public bool Wdr_fv_kor_poz_all { get; private set; }
        /// <summary>
        /// Field wdr_fv_czy_sumvat_pln: <b><i>bool </i></b>
        /// </summary>
        public bool Wdr_fv_czy_sumvat_pln { get; private set; }
        /// <summary>
        /// Field wdr_fv_czy_pkwiu: <b><i>bool </i></b>
        /// </summary>
        public bool Wdr_fv_czy_pkwiu { get; private set; }
        /// <summary>
        /// Field wdr_fv_czy_kodcn: <b><i>bool </i></b>
        /// </summary>
        public bool Wdr_fv_czy_kodcn { get; private set; }
        /// <summary>
        /// Field wdr_fv_czy_gtu: <b><i>bool </i></b>
        /// </summary>
        public bool Wdr_fv_czy_gtu { get; private set; }
        /// <summary>
        /// Field wdr_fv_czy_gtu_opis: <b><i>bool </i></b>
        /// </summary>
        public bool Wdr_fv_czy_gtu_opis { get; private set; }
        /// <summary>
        /// Field czy_blokada_cenzak: <b><i>bool </i></b>
        /// </summary>
        public bool Czy_blokada_cenzak { get; private set; }
        /// <summary>
        /// Field min_marza_cenzak: <b><i>short </i></b>
        /// </summary>
        public short Min_marza_cenzak { get; private set; }
        /// <summary>
        /// Field czy_spr_fast: <b><i>bool </i></b>
        /// </summary>
        public bool Czy_spr_fast { get; private set; }
        /// <summary>
        /// Field czy_edit_tow_nazwa: <b><i>bool </i></b>
        /// </summary>
        public bool Czy_edit_tow_nazwa { get; private set; }
        /// <summary>
        /// Field czy_fv_fisk: <b><i>bool </i></b>
        /// </summary>
        public bool Czy_fv_fisk { get; private set; }
        /// <summary>
        /// Field czy_rezerwacja: <b><i>bool </i></b>
        /// </summary>
        public bool Czy_rezerwacja { get; private set; }
        /// <summary>
        /// Field czy_zaliczka_rodzaj: <b><i>bool </i></b>
        /// </summary>
        public bool Czy_zaliczka_rodzaj { get; private set; }
        /// <summary>
        /// Field czy_kontrahent_uwaga_alert: <b><i>bool </i></b>
        /// </summary>
        public bool Czy_kontrahent_uwaga_alert { get; private set; }
        /// <summary>
        /// Field czy_lista_towar_stan: <b><i>bool </i></b>
        /// </summary>
        public bool Czy_lista_towar_stan { get; private set; }
        /// <summary>
        /// Field czy_fisk_close: <b><i>bool </i></b>
        /// </summary>
        public bool Czy_fisk_close { get; private set; }
        /// <summary>
        /// Field czy_dok_close_all: <b><i>bool </i></b>
        /// </summary>
        public bool Czy_dok_close_all { get; private set; }
        /// <summary>
        /// Constructor for ParametrySpr table data access class.
        /// </summary>
        public ParametrySpr(long dane_id, 
                    bool wdr_oryginal, 
                    string wdr_przed_fv, 
                    string wdr_przed_fv_kor, 
                    string wdr_duplikat, 
                    short wdr_ile_kopii_fv, 
                    string wdr_uwaga_fv, 
                    string wdr_stopka1_fv, 
                    string wdr_stopka2_fv, 
                    string wdr_stopka1_par, 
                    string wdr_stopka2_par, 
                    bool wdr_bez_rabat, 
                    bool wdr_fv_kor_poz_all, 
                    bool wdr_fv_czy_sumvat_pln, 
                    bool wdr_fv_czy_pkwiu, 
                    bool wdr_fv_czy_kodcn, 
                    bool wdr_fv_czy_gtu, 
                    bool wdr_fv_czy_gtu_opis, 
                    bool czy_blokada_cenzak, 
                    short min_marza_cenzak, 
                    bool czy_spr_fast, 
                    bool czy_edit_tow_nazwa, 
                    bool czy_fv_fisk, 
                    bool czy_rezerwacja, 
                    bool czy_zaliczka_rodzaj, 
                    bool czy_kontrahent_uwaga_alert, 
                    bool czy_lista_towar_stan, 
                    bool czy_fisk_close, 
                    bool czy_dok_close_all) {
            // Parameter order differs from the property declarations: wdr_przed_fv_kor,
            // wdr_duplikat and wdr_ile_kopii_fv come before wdr_uwaga_fv, so positional callers
            // such as Get must follow this list. Most neighbouring parameters share a type, so a
            // swapped pair of strings or bools compiles and silently stores values in the wrong
            // properties.
            this.Dane_id = dane_id;
            this.Wdr_oryginal = wdr_oryginal;
            this.Wdr_przed_fv = wdr_przed_fv;
            this.Wdr_przed_fv_kor = wdr_przed_fv_kor;
            this.Wdr_duplikat = wdr_duplikat;
            this.Wdr_ile_kopii_fv = wdr_ile_kopii_fv;
            this.Wdr_uwaga_fv = wdr_uwaga_fv;
            this.Wdr_stopka1_fv = wdr_stopka1_fv;
            this.Wdr_stopka2_fv = wdr_stopka2_fv;
            this.Wdr_stopka1_par = wdr_stopka1_par;
            this.Wdr_stopka2_par = wdr_stopka2_par;
            this.Wdr_bez_rabat = wdr_bez_rabat;
            this.Wdr_fv_kor_poz_all = wdr_fv_kor_poz_all;
            this.Wdr_fv_czy_sumvat_pln = wdr_fv_czy_sumvat_pln;
            this.Wdr_fv_czy_pkwiu = wdr_fv_czy_pkwiu;
            this.Wdr_fv_czy_kodcn = wdr_fv_czy_kodcn;
            this.Wdr_fv_czy_gtu = wdr_fv_czy_gtu;
            this.Wdr_fv_czy_gtu_opis = wdr_fv_czy_gtu_opis;
            this.Czy_blokada_cenzak = czy_blokada_cenzak;
            this.Min_marza_cenzak = min_marza_cenzak;
            this.Czy_spr_fast = czy_spr_fast;
            this.Czy_edit_tow_nazwa = czy_edit_tow_nazwa;
            this.Czy_fv_fisk = czy_fv_fisk;
            this.Czy_rezerwacja = czy_rezerwacja;
            this.Czy_zaliczka_rodzaj = czy_zaliczka_rodzaj;
            this.Czy_kontrahent_uwaga_alert = czy_kontrahent_uwaga_alert;
            this.Czy_lista_towar_stan = czy_lista_towar_stan;
            this.Czy_fisk_close = czy_fisk_close;
            this.Czy_dok_close_all = czy_dok_close_all;
        }
        #region SQL
        /// <summary>
        /// Update data row in table [ParametrySpr] in MSSQL DB <br />
        /// </summary>
        public static void Update(RalberiaSQLConnection connection, SqlTransaction transakcja, bool wdr_oryginal, string wdr_przed_fv, string wdr_przed_fv_kor, string wdr_duplikat, short wdr_ile_kopii_fv, string wdr_uwaga_fv, string wdr_stopka1_fv, string wdr_stopka2_fv, string wdr_stopka1_par, string wdr_stopka2_par, bool wdr_bez_rabat, bool wdr_fv_kor_poz_all, bool wdr_fv_czy_sumvat_pln, bool wdr_fv_czy_pkwiu, bool wdr_fv_czy_kodcn, bool wdr_fv_czy_gtu, bool wdr_fv_czy_gtu_opis, bool czy_blokada_cenzak, short min_marza_cenzak, bool czy_edit_tow_nazwa, bool czy_fv_fisk, bool czy_rezerwacja, bool czy_zaliczka_rodzaj, bool czy_kontrahent_uwaga_alert, bool czy_lista_towar_stan, bool czy_fisk_close, bool czy_dok_close_all) {
            // Accepts every setting except dane_id and czy_spr_fast. The SET list below also omits
            // czy_spr_fast, so that column keeps whatever value the table already holds, and Get
            // still reads it.
            using (SqlCommand cmd = connection.CreateCommand()) {
                // The statement has no WHERE clause, so every row in dbo.ParametrySpr receives
                // these values. The affected row count is ignored.
                cmd.CommandText = @"
UPDATE dbo.ParametrySpr
SET 
    wdr_oryginal = @wdr_oryginal,
    wdr_przed_fv = @wdr_przed_fv,
    wdr_przed_fv_kor = @wdr_przed_fv_kor,
    wdr_duplikat = @wdr_duplikat,
    wdr_ile_kopii_fv = @wdr_ile_kopii_fv,
    wdr_uwaga_fv = @wdr_uwaga_fv,
    wdr_stopka1_fv = @wdr_stopka1_fv,
    wdr_stopka2_fv = @wdr_stopka2_fv,
    wdr_stopka1_par = @wdr_stopka1_par,
    wdr_stopka2_par = @wdr_stopka2_par,
    wdr_bez_rabat = @wdr_bez_rabat,
    wdr_fv_kor_poz_all = @wdr_fv_kor_poz_all,
    wdr_fv_czy_sumvat_pln = @wdr_fv_czy_sumvat_pln,
    wdr_fv_czy_pkwiu = @wdr_fv_czy_pkwiu,
    wdr_fv_czy_kodcn = @wdr_fv_czy_kodcn,
    wdr_fv_czy_gtu = @wdr_fv_czy_gtu,
    wdr_fv_czy_gtu_opis = @wdr_fv_czy_gtu_opis,
    czy_blokada_cenzak = @czy_blokada_cenzak,
    min_marza_cenzak = @min_marza_cenzak,
    czy_edit_tow_nazwa = @czy_edit_tow_nazwa,
    czy_fv_fisk = @czy_fv_fisk,
    czy_rezerwacja = @czy_rezerwacja,
    czy_zaliczka_rodzaj = @czy_zaliczka_rodzaj,
    czy_kontrahent_uwaga_alert = @czy_kontrahent_uwaga_alert,
    czy_lista_towar_stan = @czy_lista_towar_stan,
    czy_fisk_close = @czy_fisk_close,
    czy_dok_close_all = @czy_dok_close_all";
                // The command must be enlisted when the connection has a pending local
                // transaction, otherwise SqlClient refuses to execute it. A passed transaction
                // decides whether the write commits.
                cmd.Transaction = transakcja;
                // Each SQL type is inferred from the .NET value: bool to bit, short to smallint
                // and string to nvarchar. A null in any string argument, for example
                // wdr_stopka2_par, is sent as no value, and SQL Server rejects the statement for
                // the missing parameter.
                cmd.Parameters.AddWithValue("@wdr_oryginal", wdr_oryginal);
                cmd.Parameters.AddWithValue("@wdr_przed_fv", wdr_przed_fv);
                cmd.Parameters.AddWithValue("@wdr_przed_fv_kor", wdr_przed_fv_kor);
                cmd.Parameters.AddWithValue("@wdr_duplikat", wdr_duplikat);
                cmd.Parameters.AddWithValue("@wdr_ile_kopii_fv", wdr_ile_kopii_fv);
                cmd.Parameters.AddWithValue("@wdr_uwaga_fv", wdr_uwaga_fv);
                cmd.Parameters.AddWithValue("@wdr_stopka1_fv", wdr_stopka1_fv);
                cmd.Parameters.AddWithValue("@wdr_stopka2_fv", wdr_stopka2_fv);
                cmd.Parameters.AddWithValue("@wdr_stopka1_par", wdr_stopka1_par);
                cmd.Parameters.AddWithValue("@wdr_stopka2_par", wdr_stopka2_par);
                cmd.Parameters.AddWithValue("@wdr_bez_rabat", wdr_bez_rabat);
                cmd.Parameters.AddWithValue("@wdr_fv_kor_poz_all", wdr_fv_kor_poz_all);
                cmd.Parameters.AddWithValue("@wdr_fv_czy_sumvat_pln", wdr_fv_czy_sumvat_pln);
                cmd.Parameters.AddWithValue("@wdr_fv_czy_pkwiu", wdr_fv_czy_pkwiu);
                cmd.Parameters.AddWithValue("@wdr_fv_czy_kodcn", wdr_fv_czy_kodcn);
                cmd.Parameters.AddWithValue("@wdr_fv_czy_gtu", wdr_fv_czy_gtu);
                cmd.Parameters.AddWithValue("@wdr_fv_czy_gtu_opis", wdr_fv_czy_gtu_opis);
                cmd.Parameters.AddWithValue("@czy_blokada_cenzak", czy_blokada_cenzak);
                // min_marza_cenzak goes as smallint, so only values within short's range can be
                // written, as the parameter type already enforces.
                cmd.Parameters.AddWithValue("@min_marza_cenzak", min_marza_cenzak);
                cmd.Parameters.AddWithValue("@czy_edit_tow_nazwa", czy_edit_tow_nazwa);
                cmd.Parameters.AddWithValue("@czy_fv_fisk", czy_fv_fisk);
                cmd.Parameters.AddWithValue("@czy_rezerwacja", czy_rezerwacja);
                cmd.Parameters.AddWithValue("@czy_zaliczka_rodzaj", czy_zaliczka_rodzaj);
                cmd.Parameters.AddWithValue("@czy_kontrahent_uwaga_alert", czy_kontrahent_uwaga_alert);
                cmd.Parameters.AddWithValue("@czy_lista_towar_stan", czy_lista_towar_stan);
                cmd.Parameters.AddWithValue("@czy_fisk_close", czy_fisk_close);
                cmd.Parameters.AddWithValue("@czy_dok_close_all", czy_dok_close_all);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs without a transaction, so it fails on a SqlConnection that has a pending local
        /// transaction. It reads the whole table but builds the object only from the first row.
        /// </summary>
        public static ParametrySpr Get(RalberiaSQLConnection connection)
        {
            DataTable result = new DataTable();
            using (SqlCommand cmd = connection.CreateCommand())
            {
                // SELECT * returns every column. The constructor call below needs each listed
                // column by name, including czy_spr_fast, which Update never writes.
                cmd.CommandText = "SELECT * FROM dbo.ParametrySpr";
                using (SqlDataAdapter adp = new SqlDataAdapter(cmd))
                {
                    adp.Fill(result);
                }

                // Rows[0] throws when the table has no rows. Any rows after the first are ignored.
                DataRow row = result.Rows[0];

                // A missing column name throws ArgumentException. String columns go through
                // ToString, which turns a NULL (DBNull) into an empty string before the cast.
                // Bool, short and long columns are unboxed directly, so a NULL in any of them, or
                // a different numeric type, throws InvalidCastException. For example, a NULL
                // wdr_stopka1_fv gives "", but a NULL min_marza_cenzak throws.
                return new ParametrySpr((long)row["dane_id"],
                    (bool)row["wdr_oryginal"],
                    (string)row["wdr_przed_fv"].ToString(),
                    (string)row["wdr_przed_fv_kor"].ToString(),
                    (string)row["wdr_duplikat"].ToString(),
                    (short)row["wdr_ile_kopii_fv"],
                    (string)row["wdr_uwaga_fv"].ToString(),
                    (string)row["wdr_stopka1_fv"].ToString(),
                    (string)row["wdr_stopka2_fv"].ToString(),
                    (string)row["wdr_stopka1_par"].ToString(),
                    (string)row["wdr_stopka2_par"].ToString(),
                    (bool)row["wdr_bez_rabat"],
                    (bool)row["wdr_fv_kor_poz_all"],
                    (bool)row["wdr_fv_czy_sumvat_pln"],
                    (bool)row["wdr_fv_czy_pkwiu"],
                    (bool)row["wdr_fv_czy_kodcn"],
                    (bool)row["wdr_fv_czy_gtu"],
                    (bool)row["wdr_fv_czy_gtu_opis"],
                    (bool)row["czy_blokada_cenzak"],
                    (short)row["min_marza_cenzak"],
                    (bool)row["czy_spr_fast"],
                    (bool)row["czy_edit_tow_nazwa"],
                    (bool)row["czy_fv_fisk"],
                    (bool)row["czy_rezerwacja"],
                    (bool)row["czy_zaliczka_rodzaj"],
                    (bool)row["czy_kontrahent_uwaga_alert"],
                    (bool)row["czy_lista_towar_stan"],
                    (bool)row["czy_fisk_close"],
                    (bool)row["czy_dok_close_all"]);
            }
        }

        #endregion SQL
    }
}
#pragma warning restore 1591
