using System;
using ZenriBex;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace SytaVo.SQL
{
    class ParametryUsr
    {
        private long _usr_id;
        private String _kalkulator_cen_kolor;
        private Boolean _czy_pit_real;

        public long Usr_id
        {
            get { return _usr_id; }
        }
        public String Kalkulator_cen_kolor
        {
            get { return _kalkulator_cen_kolor; }
        }
        public Boolean Czy_pit_real
        {
            get { return _czy_pit_real; }
        }
        public Boolean Czy_testowy
        {
            get { return true; }
        }
        public Boolean Czy_podpis
        {
            get { return true; }
        }
        public Boolean Czy_admin
        {
            get { return true; }
        }
        public Boolean Czy_wysylka
        {
            get { return true; }
        }
        private ParametryUsr()
        {
        }
        public ParametryUsr(long usr_id, String kalkulator_cen_kolor)
        {
            _usr_id = usr_id;
            _kalkulator_cen_kolor = kalkulator_cen_kolor;
        }
        public static void Update(RalberiaSQLConnection connection,
            SqlTransaction transakcja, ParametryUsr parametr)
        {
            using (SqlCommand sqlCommand = connection.CreateCommand())
            {
                sqlCommand.CommandText =
                    @"
UPDATE dbo.ParametryUsr
SET 
    kalkulator_cen_kolor = @kalkulator_cen_kolor
WHERE usr_id = @usr_id";
                sqlCommand.Transaction = transakcja;
                sqlCommand.Parameters.AddWithValue("@kalkulator_cen_kolor", parametr.Kalkulator_cen_kolor);
                sqlCommand.Parameters.AddWithValue("@usr_id", parametr.Usr_id);
                sqlCommand.ExecuteNonQuery();
            }
        }

        public static ParametryUsr Get(RalberiaSQLConnection connection, long usr_id)
        {
            ParametryUsr parametr = new ParametryUsr();
            using (SqlCommand sqlCommand = connection.CreateCommand())
            {
                sqlCommand.CommandText =
                    @"SELECT * FROM dbo.ParametryUsr WHERE usr_id = @usr_id";
                sqlCommand.Parameters.AddWithValue("@usr_id", usr_id);
                using (SqlDataReader dr = sqlCommand.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        parametr._usr_id = (long)dr["usr_id"];
                        parametr._kalkulator_cen_kolor = dr["kalkulator_cen_kolor"].ToString();
                    }
                    dr.Close();
                }
            }

            return parametr;
        }
    }
}
