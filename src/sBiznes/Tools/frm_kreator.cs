using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using JalvaDex.Primitives;
using Konfigurator.Objects;
using sBiznes.Tools.SQL;
using SytaVo.SQL;
using ZenriBex;

namespace sBiznes.Tools
{
    /// <summary>
    /// Kreator aktualizacji sBiznesu: pakiet aktualizacji, połączenie z serwerem, kopia i odtworzenie bazy,
    /// aktualizacja wybranej bazy, moduły wg licencji oraz instalacja programów wymaganych
    /// </summary>
    class frm_kreator : Form
    {
        private readonly ListBox aktualizacje = new ListBox();
        private readonly TextBox opis = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        private readonly TextBox serwer = new TextBox();
        private readonly TextBox baza = new TextBox();
        private readonly TextBox uzytkownik = new TextBox { Text = Installer.SERWER_USER };
        private readonly TextBox haslo = new TextBox { UseSystemPasswordChar = true };
        private readonly ComboBox bazy = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ProgressBar postep = new ProgressBar();
        private readonly Label komunikat = new Label();
        private readonly PanelModulesSelector moduly = new PanelModulesSelector { Text = "Moduły w licencji" };
        private readonly RalberiaPanelButton kopia, odtworz, aktualizuj;
        private RalberiaSQLConnection polaczenie;

        public frm_kreator()
        {
            Text = "sBiznes - kreator aktualizacji";
            ClientSize = new Size(760, 670);

            Przycisk("Pakiet...", 10, 10, (s, e) => { string plik = WybierzPlik("Pakiet aktualizacji (*.exe;*.dll)|*.exe;*.dll"); if (plik != null) WczytajPakiet(plik); });
            Umiesc(aktualizacje, 10, 50, 360, 120);
            Umiesc(opis, 10, 175, 360, 150);
            aktualizacje.SelectedIndexChanged += (s, e) => opis.Text = StaryPakiet != null
                ? StaryPakiet.GetNotkaText() + Environment.NewLine + StaryPakiet.GetInfoText()
                : Wybrana.Notka + Environment.NewLine + Wybrana.Info;

            Pole("Serwer", serwer, 10);
            Pole("Baza", baza, 40);
            Pole("Użytkownik", uzytkownik, 70);
            Pole("Hasło", haslo, 100);
            if (File.Exists(oStandard.FileName))
            {
                oStandard config = oStandard.Load();
                serwer.Text = config.Serwer;
                baza.Text = config.Baza;
                uzytkownik.Text = config.Uzytkownik;
                haslo.Text = config.Haslo;
            }
            Przycisk("Połącz", 390, 130, (s, e) => Polacz());
            Umiesc(bazy, 390, 175, 360, 25);
            bazy.SelectedIndexChanged += (s, e) => Pokaz(Licencja((DatabaseDetails)bazy.SelectedItem));
            kopia = Przycisk("Kopia bazy", 390, 210, (s, e) => Kopia());
            odtworz = Przycisk("Odtwórz bazę...", 515, 210, (s, e) => { string plik = WybierzPlik("Kopia bazy (*.bak)|*.bak"); if (plik != null) Odtworz(plik); });
            aktualizuj = Przycisk("Aktualizuj", 390, 250, (s, e) => Aktualizuj());
            kopia.Enabled = odtworz.Enabled = aktualizuj.Enabled = false;
            Umiesc(postep, 390, 290, 360, 25);

            Umiesc(moduly, 10, 335, 740, 260);
            Przycisk("SQL Server", 10, 600, (s, e) => Zainstaluj(Installer.InstallatorProgram.SQLServer));
            Przycisk("ReportViewer", 135, 600, (s, e) => Zainstaluj(Installer.InstallatorProgram.ReportViewer));
            Umiesc(komunikat, 10, 635, 740, 30);

            osBiznesLicencjaV2 licencja = null;
            string powod = "plik licencji jest nieprawidłowy";
            try
            {
                licencja = osBiznesLicencjaV2.Load();
            }
            catch (Exception ex)
            {
                powod = ex.Message;
            }
            if (licencja != null)
            {
                moduly.SelectByLicense(licencja);
            }
            else
            {
                moduly.Enabled = false;
                moduly.Text = "Moduły w licencji: brak licencji (" + powod + ")";
            }
        }

        /// <summary>
        /// Pakiet w starym formacie (czyta go SQLUpdaterOptions), trzymany w Tag listy aktualizacji
        /// </summary>
        private SQLUpdaterOptions StaryPakiet
        {
            get { return aktualizacje.Tag as SQLUpdaterOptions; }
        }

        private SQLUpdaterData Wybrana
        {
            get { return (SQLUpdaterData)aktualizacje.SelectedItem; }
        }

        private string WybranaBaza
        {
            get { return bazy.SelectedItem != null ? ((DatabaseDetails)bazy.SelectedItem).DbName : baza.Text; }
        }

        private void WczytajPakiet(string plik)
        {
            aktualizacje.Items.Clear();
            aktualizacje.Tag = null;
            try
            {
                if (SQLUpdaterOptions.IsUpdater(plik))
                {
                    aktualizacje.Tag = SQLUpdaterOptions.Read(plik);
                    aktualizacje.Items.Add(Path.GetFileName(plik));
                }
                else
                {
                    aktualizacje.Items.AddRange(SQLUpdaterDataSBiznesProxy.LoadFromAssembly(plik));
                }
                Pokaz("Aktualizacje w pakiecie: " + aktualizacje.Items.Count);
            }
            catch (Exception ex)
            {
                Pokaz(ex.Message);
            }
            if (aktualizacje.Items.Count > 0)
                aktualizacje.SelectedIndex = 0;
            aktualizuj.Enabled = polaczenie != null && aktualizacje.Items.Count > 0;
        }

        private void Polacz()
        {
            bazy.Items.Clear();
            if (polaczenie != null)
                polaczenie.Dispose();
            polaczenie = null;
            try
            {
                polaczenie = new RalberiaSQLConnection(Polaczenie(baza.Text));
                new oStandard { Serwer = serwer.Text, Baza = baza.Text, Uzytkownik = uzytkownik.Text, Haslo = haslo.Text }.Zapisz();
                Pokaz("Połączono z serwerem " + serwer.Text);
                foreach (DatabaseDetails szczegoly in DatabaseDetails.Parse(Scripts.ExecuteScript(polaczenie, Scripts.GetDbInfoScript()).Tables[0]))
                {
                    szczegoly.Licencja = ParametryLic.Parse(Scripts.ExecuteScript(polaczenie, Scripts.GetParametryScript(szczegoly.DbName)).Tables[0]);
                    bazy.Items.Add(szczegoly);
                }
            }
            catch (Exception ex)
            {
                Pokaz(ex.Message);
            }
            kopia.Enabled = odtworz.Enabled = polaczenie != null;
            aktualizuj.Enabled = polaczenie != null && aktualizacje.Items.Count > 0;
        }

        private void Kopia()
        {
            try
            {
                string folder = Scripts.ExecuteScript(polaczenie, Scripts.GetDbBackupsDirectory()).Tables[0].Rows[0][0].ToString();
                Pokaz(Scripts.ExecuteScript(polaczenie, Scripts.GetDbBackupScript(WybranaBaza, folder)).Tables[0].Rows[0]["info"].ToString());
            }
            catch (Exception ex)
            {
                Pokaz(ex.Message);
            }
        }

        private void Odtworz(string plik)
        {
            try
            {
                Scripts.ExecuteScript(polaczenie, Scripts.GetDbRestoreScript(WybranaBaza, plik));
                Pokaz("Odtworzono bazę " + WybranaBaza + " z pliku " + plik);
            }
            catch (Exception ex)
            {
                Pokaz(ex.Message);
            }
        }

        private void Aktualizuj()
        {
            string nazwa = WybranaBaza;
            string plikLogu = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Program.Name + ".log");
            ProgressChangedEventHandler postepZmiana = (s, e) => postep.Value = e.ProgressPercentage;
            try
            {
                string powod;
                using (SqlConnection sql = new SqlConnection(Polaczenie(nazwa)))
                {
                    sql.Open();
                    SQLUpdaterOptions staryPakiet = StaryPakiet;
                    if (staryPakiet != null)
                    {
                        staryPakiet.File_log = plikLogu;
                        powod = staryPakiet.UpgradeCheck(sql, nazwa);
                        if (powod == "")
                            staryPakiet.Upgrade(sql, nazwa, postepZmiana);
                    }
                    else
                    {
                        SQLUpdaterMain aktualizator = new SQLUpdaterMain(Wybrana) { File_log = plikLogu };
                        powod = aktualizator.UpgradeCheck(sql, nazwa);
                        if (powod == "")
                            aktualizator.Upgrade(sql, nazwa, postepZmiana);
                    }
                }
                if (powod != "")
                {
                    Pokaz(powod);
                    return;
                }
                using (RalberiaSQLConnection polaczenieBazy = new RalberiaSQLConnection(Polaczenie(nazwa)))
                    Pokaz("Baza " + nazwa + " zaktualizowana do wersji " + SysVer.Get(polaczenieBazy, null).Wersja);
            }
            catch (Exception ex)
            {
                Pokaz(ex.Message);
            }
        }

        private void Zainstaluj(Installer.InstallatorProgram program)
        {
            string plik = Installer.GetLocalInstallerFile(program);
            if (plik == null)
            {
                Pokaz("Nie znaleziono instalatora " + program + " w folderze " + Path.GetFullPath("."));
                return;
            }
            try
            {
                Installer.Install(plik, program == Installer.InstallatorProgram.SQLServer
                    ? Installer.CreateInstalatorArguments(program, haslo.Text, Installer.SERWER_INSTANCE)
                    : Installer.CreateInstalatorArguments(program));
            }
            catch (Exception ex)
            {
                Pokaz(ex.Message);
            }
        }

        private static string Licencja(DatabaseDetails szczegoly)
        {
            return szczegoly.DbName + ": wersja " + szczegoly.WersjaInfo + ", licencja " + szczegoly.Licencja.klucz + ", abonament do " + szczegoly.Licencja.data_abn.ToShortDateString();
        }

        private string Polaczenie(string nazwaBazy)
        {
            return new SqlConnectionStringBuilder { DataSource = serwer.Text, InitialCatalog = nazwaBazy, UserID = uzytkownik.Text, Password = haslo.Text, ApplicationName = Program.Name }.ConnectionString;
        }

        private void Pokaz(string tekst)
        {
            komunikat.Text = tekst;
        }

        private string WybierzPlik(string filtr)
        {
            using (OpenFileDialog okno = new OpenFileDialog { Filter = filtr, InitialDirectory = AppDomain.CurrentDomain.BaseDirectory })
                return okno.ShowDialog(this) == DialogResult.OK ? okno.FileName : null;
        }

        private void Pole(string etykieta, TextBox pole, int y)
        {
            Umiesc(new Label { Text = etykieta }, 390, y + 3, 100, 20);
            Umiesc(pole, 490, y, 260, 25);
        }

        private RalberiaPanelButton Przycisk(string tekst, int x, int y, EventHandler klik)
        {
            RalberiaPanelButton przycisk = new RalberiaPanelButton { Text = tekst };
            przycisk.Click += klik;
            Umiesc(przycisk, x, y, 120, 30);
            return przycisk;
        }

        private void Umiesc(Control kontrolka, int x, int y, int szerokosc, int wysokosc)
        {
            kontrolka.SetBounds(x, y, szerokosc, wysokosc);
            Controls.Add(kontrolka);
        }
    }
}
