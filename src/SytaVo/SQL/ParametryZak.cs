using System;
using System.Data;
using System.Data.SqlClient;
using ZenriBex;

namespace SytaVo.SQL
{
    class ParametryZak
    {
        public long Dane_id
        {
            get;
            private set;
            
        }
        public Boolean Czy_edit_ceny_tow
        {
            get;
            private set;

        }
        public Boolean Czy_ceny_tow_ost
        {
            get;
            private set;

        }
        public Boolean Czy_ceny_tow_sre
        {
            get;
            private set;

        }
        public Boolean Czy_ceny_tow_cennik
        {
            get;
            private set;

        }
        public Boolean Czy_edit_tow_nazwa
        {
            get;
            private set;

        }
        public Decimal Wsp_fpprs
        {
            get;
            private set;

        }
        public bool Czy_dokwew_zak
        {
            get;
            private set;
        }
        public bool Czy_kontrahent_uwaga_alert
        {
            get;
            private set;
        }
        public bool Czy_maska_data_wys
        {
            get;
            private set;
        }
        public bool Czy_pozycja_ujemna
        {
            get;
            private set;
        }
        public bool Czy_przelew_tylko_raz
        {
            get;
            private set;
        }
        public bool Czy_przelew_data_plat
        {
            get;
            private set;
        }

        public ParametryZak(long dane_id
            ,Boolean czy_edit_ceny_tow
            ,Boolean czy_ceny_tow_ost
            ,Boolean czy_ceny_tow_sre
            ,Boolean czy_ceny_tow_cennik
            ,Boolean czy_edit_tow_nazwa
            ,decimal wsp_fpprs
            ,bool czy_dokwew_gen
            , bool czy_kontrahent_uwaga_alert
            , bool czy_maska_data_wys
            , bool czy_pozycja_ujemna
            , bool czy_przelew_tylko_raz
            , bool czy_przelew_data_plat)
        {
            this.Dane_id = dane_id;
            this.Czy_edit_ceny_tow = czy_edit_ceny_tow;
            this.Czy_ceny_tow_ost = czy_ceny_tow_ost;
            this.Czy_ceny_tow_sre = czy_ceny_tow_sre;
            this.Czy_ceny_tow_cennik = czy_ceny_tow_cennik;
            this.Czy_edit_tow_nazwa = czy_edit_tow_nazwa;
            this.Wsp_fpprs = wsp_fpprs;
            this.Czy_dokwew_zak = czy_dokwew_gen;
            this.Czy_kontrahent_uwaga_alert = czy_kontrahent_uwaga_alert;
            this.Czy_maska_data_wys = czy_maska_data_wys;
            this.Czy_pozycja_ujemna = czy_pozycja_ujemna;
            this.Czy_przelew_tylko_raz = czy_przelew_tylko_raz;
            this.Czy_przelew_data_plat = czy_przelew_data_plat;
        }

        public static ParametryZak Get(RalberiaSQLConnection connection)
        {
            DataTable dataTable = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandText = "SELECT * FROM dbo.ParametryZak";
                using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(command))
                {
                    sqlDataAdapter.Fill(dataTable);
                }
            }
            if (dataTable.Rows.Count != 1)
            {
                throw new Exception("Pobranie parametrów zakupu zwróciło nieprawidłową liczbę wierszy (" + dataTable.Rows.Count + ")");
            }
            DataRow dr = dataTable.Rows[0];
            return new ParametryZak((long)dr["dane_id"]
                ,(Boolean)dr["czy_edit_ceny_tow"]
                ,(Boolean)dr["czy_ceny_tow_ost"]
                ,(Boolean)dr["czy_ceny_tow_sre"]
                ,(Boolean)dr["czy_ceny_tow_cennik"]
                ,(Boolean)dr["czy_edit_tow_nazwa"]
                ,(decimal)dr["wsp_fpprs"]
                ,(bool)dr["czy_dokwew_gen"]
                ,(bool)dr["czy_kontrahent_uwaga_alert"]
                ,(bool)dr["czy_maska_data_wys"]
                ,(bool)dr["czy_pozycja_ujemna"]
                , (bool)dr["czy_przelew_tylko_raz"], (bool)dr["czy_przelew_data_plat"]
                );
        }
        public static void Update(RalberiaSQLConnection connection,
            SqlTransaction transakcja, Boolean czy_edit_ceny_tow, Boolean czy_ceny_tow_ost, Boolean czy_ceny_tow_sre, Boolean czy_ceny_tow_cennik, Boolean czy_edit_tow_nazwa, Decimal wsp_fpprs
            ,bool czy_dokwew_gen
            ,bool czy_kontrahent_uwaga_alert
            ,bool czy_maska_data_wys
            ,bool czy_pozycja_ujemna
            , bool czy_przelew_tylko_raz, bool czy_przelew_data_plat
            )
        {
            using (SqlCommand sqlCommand = connection.CreateCommand())
            {
                sqlCommand.CommandText =
                    @"
UPDATE dbo.ParametryZak
SET 
    czy_edit_ceny_tow = @czy_edit_ceny_tow,
    czy_ceny_tow_ost = @czy_ceny_tow_ost,
    czy_ceny_tow_sre = @czy_ceny_tow_sre,
    czy_ceny_tow_cennik = @czy_ceny_tow_cennik,
    czy_edit_tow_nazwa = @czy_edit_tow_nazwa,
    wsp_fpprs = @wsp_fpprs,
    czy_dokwew_gen = @czy_dokwew_gen,
    czy_kontrahent_uwaga_alert = @czy_kontrahent_uwaga_alert,
    czy_maska_data_wys = @czy_maska_data_wys,
    czy_pozycja_ujemna = @czy_pozycja_ujemna,
    czy_przelew_tylko_raz = @czy_przelew_tylko_raz,
    czy_przelew_data_plat = @czy_przelew_data_plat";
                sqlCommand.Transaction = transakcja;
                sqlCommand.Parameters.AddWithValue("@czy_edit_ceny_tow", czy_edit_ceny_tow);
                sqlCommand.Parameters.AddWithValue("@czy_ceny_tow_ost", czy_ceny_tow_ost);
                sqlCommand.Parameters.AddWithValue("@czy_ceny_tow_sre", czy_ceny_tow_sre);
                sqlCommand.Parameters.AddWithValue("@czy_ceny_tow_cennik", czy_ceny_tow_cennik);
                sqlCommand.Parameters.AddWithValue("@czy_edit_tow_nazwa", czy_edit_tow_nazwa);
                sqlCommand.Parameters.AddWithValue("@wsp_fpprs", wsp_fpprs);
                sqlCommand.Parameters.AddWithValue("@czy_dokwew_gen", czy_dokwew_gen);
                sqlCommand.Parameters.AddWithValue("@czy_kontrahent_uwaga_alert", czy_kontrahent_uwaga_alert);
                sqlCommand.Parameters.AddWithValue("@czy_maska_data_wys", czy_maska_data_wys);
                sqlCommand.Parameters.AddWithValue("@czy_pozycja_ujemna", czy_pozycja_ujemna);
                sqlCommand.Parameters.AddWithValue("@czy_przelew_tylko_raz", czy_przelew_tylko_raz);
                sqlCommand.Parameters.AddWithValue("@czy_przelew_data_plat", czy_przelew_data_plat);
                sqlCommand.ExecuteNonQuery();
            }
        }
    }
}
