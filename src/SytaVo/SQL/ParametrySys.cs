using System;
using System.Data;
using ZenriBex;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace SytaVo.SQL
{
    class ParametrySys
    {
        private long _dane_id;
        private Int32 _skrklaw_podp_tow;
        private Boolean _czy_kopia;
        private String _kopia_folder;
        private DateTime _kopia_data;
        private Int16 _kopia_dni;
        private Color _nie_aktywny_kolor;
        private Boolean _nie_aktywny_italic;
        private Boolean _czy_kontrahent;
        private String _plik_folder;
        private String _plik_usr;
        private String _plik_haslo;
        private String _kurs_walut_path;
        private String _kurs_walut_path_old;
        private String _folder_update;
        private Boolean _czy_ikona_simple;
        private Int16 _usrinfo_czas_add;

        private Boolean _czy_haslo_silne;
        private Int16 _haslo_ile_dni;

        private Boolean _towar_find_nazwa;
        private Boolean _towar_czy_ean;

        private Boolean _czy_kontrahent_usr;
        private Boolean _czy_usr_login;

        private int _kontrahent_symbol;
        private Boolean _kontrahent_symbol_kreska_del;

        private String _wdr_koperta_nag;

        public long Dane_id
        {
            get { return _dane_id; }
        }
        public Int32 Skrklaw_podp_tow
        {
            get { return _skrklaw_podp_tow; }
        }
        public Boolean Czy_kopia
        {
            get { return _czy_kopia; }
        }
        public String Kopia_folder
        {
            get { return _kopia_folder; }
        }
        public DateTime Kopia_data
        {
            get { return _kopia_data; }
        }
        public Int16 Kopia_dni
        {
            get { return _kopia_dni; }
        }
        public Color Nie_aktywny_kolor
        {
            get { return _nie_aktywny_kolor; }
        }
        public Boolean Nie_aktywny_italic
        {
            get { return _nie_aktywny_italic; }
        }
        public Boolean Czy_kontrahent
        {
            get { return _czy_kontrahent; }
        }
        public String Plik_folder
        {
            get { return _plik_folder; }
        }
        public String Plik_usr
        {
            get { return _plik_usr; }
        }
        public String Plik_haslo
        {
            get { return _plik_haslo; }
        }
        public String Kurs_walut_path
        {
            get { return _kurs_walut_path; }
        }
        public String Kurs_walut_path_old
        {
            get { return _kurs_walut_path_old; }
            
        }
        public String Folder_update
        {
            get { return _folder_update; }
            set{ _folder_update = value; }
        }
        public bool Czy_ikona_simple
        {
            get { return _czy_ikona_simple; }
            set { _czy_ikona_simple = value; }
        }
        public short Usrinfo_czas_add
        {
            get { return _usrinfo_czas_add; }
            set { _usrinfo_czas_add = value; }
        }
        public Boolean Czy_haslo_silne
        {
            get { return _czy_haslo_silne; }
            set { _czy_haslo_silne = value; }
        }
        public Int16 Haslo_ile_dni
        {
            get { return _haslo_ile_dni; }
            set { _haslo_ile_dni = value; }
        }
        public Boolean Towar_find_nazwa
        {
            get { return _towar_find_nazwa; }
            set { _towar_find_nazwa = value; }
        }
        public Boolean Towar_czy_ean
        {
            get { return _towar_czy_ean; }
            set { _towar_czy_ean = value; }
        }
        public Int32 Towar_cennik_sort
        {
            get;
            private set;
        }
        public Boolean Czy_towar_cennik_update
        {
            get;
            private set;
        }
        public Boolean Czy_kontrahent_usr
        {
            get { return _czy_kontrahent_usr; }
            set { _czy_kontrahent_usr = value; }
        }
        public Boolean Czy_usr_login
        {
            get { return _czy_usr_login; }
            set { _czy_usr_login = value; }
        }
        public Int32 Kontrahent_symbol
        {
            get { return _kontrahent_symbol; }
            set { _kontrahent_symbol = value; }
        }
        public Boolean Kontrahent_symbol_kreska_del
        {
            get { return _kontrahent_symbol_kreska_del; }
            set { _kontrahent_symbol_kreska_del = value; }
        }
        public string Wdr_koperta_nag
        {
            get { return _wdr_koperta_nag; }
            set{_wdr_koperta_nag = value;}
        }
        public Boolean Czy_towar_dieta
        {
            get;
            private set;
        }
        public Boolean Czy_towar_mater
        {
            get;
            private set;
        }
        public String Mail_serwer
        {
            get;
            private set;
        }
        public int Mail_port
        {
            get;
            private set;
        }
        public Boolean Mail_ssl
        {
            get;
            private set;
        }
        public String Mail_adres
        {
            get;
            private set;
        }
        public String Mail_haslo
        {
            get;
            private set;
        }
        public String Mail_user
        {
            get;
            private set;
        }
        public short Mail_potw
        {
            get;
            private set;
        }
        public Boolean Czy_find_symbol_start
        {
            get;
            private set;
        }
        public short AppInfo_czas
        {
            get;
            private set;
        }
        public String AppInfo_select
        {
            get;
            private set;
        }
        public DateTime AppInfo_data
        {
            get;
            private set;
        }
        public ParametrySys(long dane_id, Int32 skrklaw_podp_tow, Boolean czy_kopia, String kopia_folder, DateTime kopia_data, Int16 kopia_dni, Color nie_aktywny_kolor, Boolean nie_aktywny_italic, Boolean czy_kontrahent,
            String plik_folder, String plik_usr, String plik_haslo, String kurs_walut_path, String kurs_walut_path_old, String folder_update, Int16 usrinfo_czas_add, Boolean czy_ikona_simple, Boolean czy_haslo_silne, short haslo_ile_dni,
            Boolean towar_find_nazwa, Boolean towar_czy_ean, int towar_cennik_sort, Boolean czy_towar_cennik_update, Boolean czy_kontrahent_usr, Boolean czy_usr_login,int kontrahent_symbol, bool kontrahent_symbol_kreska_del,string wdr_koperta_nag
            , Boolean czy_towar_dieta, Boolean czy_towar_mater
            ,String mail_serwer, String mail_adres, String mail_user, String mail_haslo, int mail_port, Boolean mail_ssl, short mail_potw, Boolean czy_find_symbol_start
            ,short appinfo_czas,String appinfo_select,DateTime appinfo_data)
        {
            _dane_id = dane_id;
            _skrklaw_podp_tow = skrklaw_podp_tow;
            _czy_kopia = czy_kopia;
            _kopia_folder = kopia_folder;
            _kopia_data = kopia_data;
            _kopia_dni = kopia_dni;
            _nie_aktywny_kolor = nie_aktywny_kolor;
            _nie_aktywny_italic = nie_aktywny_italic;
            _czy_kontrahent = czy_kontrahent;
            _plik_folder = plik_folder;
            _plik_usr = plik_usr;
            _plik_haslo = plik_haslo;
            _kurs_walut_path = kurs_walut_path;
            _kurs_walut_path_old = kurs_walut_path_old;
            _folder_update = folder_update;
            _usrinfo_czas_add = usrinfo_czas_add;
            _czy_ikona_simple = czy_ikona_simple;
            _czy_haslo_silne = czy_haslo_silne;
            _haslo_ile_dni = haslo_ile_dni;
            _towar_find_nazwa = towar_find_nazwa;
            _towar_czy_ean = towar_czy_ean;
            Towar_cennik_sort = towar_cennik_sort;
            Czy_towar_cennik_update = czy_towar_cennik_update;
            _czy_kontrahent_usr = czy_kontrahent_usr;
            _czy_usr_login = czy_usr_login;
            _kontrahent_symbol = kontrahent_symbol;
            _kontrahent_symbol_kreska_del = kontrahent_symbol_kreska_del;
            _wdr_koperta_nag = wdr_koperta_nag;
            Czy_towar_dieta = czy_towar_dieta;
            Czy_towar_mater = czy_towar_mater;
            Mail_serwer = mail_serwer;
            Mail_adres = mail_adres;
            Mail_user = mail_user;
            Mail_haslo = mail_haslo;
            Mail_port = mail_port;
            Mail_ssl = mail_ssl;
            Mail_potw = mail_potw;
            Czy_find_symbol_start = czy_find_symbol_start;
            AppInfo_czas = appinfo_czas;
            AppInfo_select = appinfo_select;
            AppInfo_data = appinfo_data;
        }
        public static void Update(RalberiaSQLConnection connection,
            SqlTransaction transakcja, Keys skrklaw_podp_tow, Boolean czy_kopia, String kopia_folder, Int16 kopia_dni, Color nie_aktywny_kolor, Boolean nie_aktywny_italic,String plik_folder, String kurs_walut_path, String folder_update
            ,Boolean czy_haslo_silne, Int16 usrinfo_czas_add, short haslo_ile_dni, Boolean towar_find_nazwa, Boolean towar_czy_ean, int towar_cennik_sort, Boolean czy_towar_cennik_update, Boolean czy_kontrahent_usr, Boolean czy_usr_login, int kontrahent_symbol, bool kontrahent_symbol_kreska_del, string wdr_koperta_nag
            , Boolean czy_towar_dieta, Boolean czy_towar_mater
            ,String mail_serwer, String mail_adres, String mail_user, String mail_haslo, int mail_port, Boolean mail_ssl, short mail_potw, Boolean czy_find_symbol_start
            , short appinfo_czas, String appinfo_select
            )
        {
            using (SqlCommand sqlCommand = connection.CreateCommand())
            {
                sqlCommand.CommandText =
                    @"
UPDATE dbo.ParametrySys
SET 
    skrklaw_podp_tow = @skrklaw_podp_tow,
    czy_kopia = @czy_kopia,
    kopia_folder = @kopia_folder,
    kopia_dni = @kopia_dni,
    nie_aktywny_kolor = @nie_aktywny_kolor,
    nie_aktywny_italic = @nie_aktywny_italic,
    plik_folder = @plik_folder,
    kurs_walut_path = @kurs_walut_path,
    folder_update = @folder_update,
    czy_haslo_silne = @czy_haslo_silne,
    usrinfo_czas_add = @usrinfo_czas_add,
    haslo_ile_dni = @haslo_ile_dni,
    towar_find_nazwa = @towar_find_nazwa,
    towar_czy_ean = @towar_czy_ean,
    towar_cennik_sort = @towar_cennik_sort,
    czy_towar_cennik_update = @czy_towar_cennik_update,
    czy_kontrahent_usr = @czy_kontrahent_usr,
    czy_usr_login = @czy_usr_login,
    kontrahent_symbol = @kontrahent_symbol,
    kontrahent_symbol_kreska_del = @kontrahent_symbol_kreska_del,
    wdr_koperta_nag = @wdr_koperta_nag,
    czy_towar_dieta = @czy_towar_dieta,
    czy_towar_mater = @czy_towar_mater,
    mail_serwer = @mail_serwer,
    mail_adres = @mail_adres,
    mail_user = @mail_user,
    mail_haslo = @mail_haslo,
    mail_port = @mail_port,
    mail_ssl = @mail_ssl,
    mail_potw = @mail_potw,
    czy_find_symbol_start = @czy_find_symbol_start,
    appinfo_czas = @appinfo_czas,
    appinfo_select = @appinfo_select";
                sqlCommand.Transaction = transakcja;
                sqlCommand.Parameters.AddWithValue("@skrklaw_podp_tow", (Int32)skrklaw_podp_tow);
                sqlCommand.Parameters.AddWithValue("@czy_kopia", czy_kopia);
                sqlCommand.Parameters.AddWithValue("@kopia_folder", kopia_folder);
                sqlCommand.Parameters.AddWithValue("@kopia_dni", kopia_dni);
                sqlCommand.Parameters.AddWithValue("@nie_aktywny_kolor", ColorTranslator.ToHtml(nie_aktywny_kolor));
                sqlCommand.Parameters.AddWithValue("@nie_aktywny_italic", nie_aktywny_italic);
                sqlCommand.Parameters.AddWithValue("@plik_folder", plik_folder);
                sqlCommand.Parameters.AddWithValue("@kurs_walut_path", kurs_walut_path);
                sqlCommand.Parameters.AddWithValue("@folder_update", folder_update);
                sqlCommand.Parameters.AddWithValue("@czy_haslo_silne", czy_haslo_silne);
                sqlCommand.Parameters.AddWithValue("@usrinfo_czas_add", usrinfo_czas_add);
                sqlCommand.Parameters.AddWithValue("@haslo_ile_dni", haslo_ile_dni);
                sqlCommand.Parameters.AddWithValue("@towar_find_nazwa", towar_find_nazwa);
                sqlCommand.Parameters.AddWithValue("@towar_czy_ean", towar_czy_ean);
                sqlCommand.Parameters.AddWithValue("@towar_cennik_sort", towar_cennik_sort);
                sqlCommand.Parameters.AddWithValue("@czy_towar_cennik_update", czy_towar_cennik_update);
                sqlCommand.Parameters.AddWithValue("@czy_kontrahent_usr", czy_kontrahent_usr);
                sqlCommand.Parameters.AddWithValue("@czy_usr_login", czy_usr_login);
                sqlCommand.Parameters.AddWithValue("@kontrahent_symbol", kontrahent_symbol);
                sqlCommand.Parameters.AddWithValue("@kontrahent_symbol_kreska_del", kontrahent_symbol_kreska_del);
                sqlCommand.Parameters.AddWithValue("@wdr_koperta_nag", wdr_koperta_nag);
                sqlCommand.Parameters.AddWithValue("@czy_towar_dieta", czy_towar_dieta);
                sqlCommand.Parameters.AddWithValue("@czy_towar_mater", czy_towar_mater);
                sqlCommand.Parameters.AddWithValue("@mail_serwer", mail_serwer);
                sqlCommand.Parameters.AddWithValue("@mail_adres", mail_adres);
                sqlCommand.Parameters.AddWithValue("@mail_user", mail_user);
                sqlCommand.Parameters.AddWithValue("@mail_haslo", mail_haslo);
                sqlCommand.Parameters.AddWithValue("@mail_port", mail_port);
                sqlCommand.Parameters.AddWithValue("@mail_ssl", mail_ssl);
                sqlCommand.Parameters.AddWithValue("@mail_potw", mail_potw);
                sqlCommand.Parameters.AddWithValue("@czy_find_symbol_start", czy_find_symbol_start);
                sqlCommand.Parameters.AddWithValue("@appinfo_czas", appinfo_czas);
                sqlCommand.Parameters.AddWithValue("@appinfo_select", appinfo_select);
                sqlCommand.ExecuteNonQuery();
            }
        }

        public static ParametrySys Get(RalberiaSQLConnection connection)
        {
            DataTable _params = new DataTable();
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandText = "SELECT * FROM dbo.ParametrySys";
                using (SqlDataAdapter sda = new SqlDataAdapter(command))
                {
                    sda.Fill(_params);
                }
            }
            if (_params.Rows.Count != 1)
            {
                throw new Exception("Pobranie parametrów systemowych zwróciło nieprawidłową liczbę wierszy (" + _params.Rows.Count + ")");
            }
            return new ParametrySys((long)_params.Rows[0]["dane_id"], (Int32)_params.Rows[0]["skrklaw_podp_tow"], (Boolean)_params.Rows[0]["czy_kopia"], (String)_params.Rows[0]["kopia_folder"]
                , (DateTime)_params.Rows[0]["kopia_data"], (Int16)_params.Rows[0]["kopia_dni"], ColorTranslator.FromHtml((String)_params.Rows[0]["nie_aktywny_kolor"]), (Boolean)_params.Rows[0]["nie_aktywny_italic"], (Boolean)_params.Rows[0]["czy_kontrahent"],
                (String)_params.Rows[0]["plik_folder"], (String)_params.Rows[0]["plik_usr"], (String)_params.Rows[0]["plik_haslo"], (String)_params.Rows[0]["kurs_walut_path"], (String)_params.Rows[0]["kurs_walut_path_old"], (String)_params.Rows[0]["folder_update"], 
                (Int16)_params.Rows[0]["usrinfo_czas_add"], (Boolean)_params.Rows[0]["czy_ikona_simple"],(bool)_params.Rows[0]["czy_haslo_silne"], 
                (_params.Columns.Contains("haslo_ile_dni") ? (Int16)_params.Rows[0]["haslo_ile_dni"] : (Int16)0), 
                (Boolean)_params.Rows[0]["towar_find_nazwa"], (Boolean)_params.Rows[0]["towar_czy_ean"], (Int32)_params.Rows[0]["towar_cennik_sort"], (Boolean)_params.Rows[0]["czy_towar_cennik_update"], (Boolean)_params.Rows[0]["czy_kontrahent_usr"], (Boolean)_params.Rows[0]["czy_usr_login"], (Int32)_params.Rows[0]["kontrahent_symbol"], (Boolean)_params.Rows[0]["kontrahent_symbol_kreska_del"], (String)_params.Rows[0]["wdr_koperta_nag"],
                (Boolean)_params.Rows[0]["czy_towar_dieta"], (Boolean)_params.Rows[0]["czy_towar_mater"],
                (String)_params.Rows[0]["mail_serwer"], (String)_params.Rows[0]["mail_adres"], (String)_params.Rows[0]["mail_user"], (String)_params.Rows[0]["mail_haslo"], (Int32)_params.Rows[0]["mail_port"], (_params.Columns.Contains("mail_ssl")?(Boolean)_params.Rows[0]["mail_ssl"]:false), (Int16)_params.Rows[0]["mail_potw"], (_params.Columns.Contains("czy_find_symbol_start") ? (Boolean)_params.Rows[0]["czy_find_symbol_start"] : false),
                (_params.Columns.Contains("appinfo_czas")?(Int16)_params.Rows[0]["appinfo_czas"]:(Int16)0),(_params.Columns.Contains("appinfo_select") ? (String)_params.Rows[0]["appinfo_select"] : ""),(_params.Columns.Contains("appinfo_data") ? (DateTime)_params.Rows[0]["appinfo_data"] : DateTime.Today));
        }
    }
}
