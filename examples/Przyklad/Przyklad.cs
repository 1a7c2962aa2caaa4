using System;
using System.Data;
using System.Windows.Forms;
using SytaVo.SQL;
using ZenriBex;

namespace Przyklad
{
    /// <summary>
    /// Przykład: dodaje trzy kraje przez pKraj, czyta je przez pKraj_lst i pokazuje w oknie
    /// (RalberiaGrid z listą, RalberiaCombo z nieaktywnym krajem wyszarzonym, RalberiaPanelButton).
    /// Argument: parametry połączenia z bazą (np. z zastępczym SQL Serverem).
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            DataTable kraje;
            using (RalberiaSQLConnection polaczenie = new RalberiaSQLConnection(args[0]))
            {
                Dodaj(polaczenie, "PL", "Polska", true, true);
                Dodaj(polaczenie, "NO", "Norwegia", false, true);
                Dodaj(polaczenie, "YU", "Jugosławia", false, false);
                kraje = Kraj.pKraj_lst(polaczenie, null, 0, "");
            }

            Form okno = new Form { Text = "sBiznes - kraje (" + kraje.Rows.Count + ")", Width = 520, Height = 320 };
            RalberiaGrid lista = new RalberiaGrid { DataSource = kraje, Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
            RalberiaCombo wybor = new RalberiaCombo { DataSource = kraje, DisplayMember = "nazwa", ValueMember = "kraj_id", AktywnyMember = "aktywny", Dock = DockStyle.Top };
            RalberiaPanelButton zamknij = new RalberiaPanelButton { Typ = RalberiaPanelButton.PanelButtonType.Zamknij, Dock = DockStyle.Bottom };
            zamknij.Click += (s, e) => okno.Close();
            okno.Controls.Add(lista);
            okno.Controls.Add(wybor);
            okno.Controls.Add(zamknij);
            Application.Run(okno);
        }

        static void Dodaj(RalberiaSQLConnection polaczenie, string symbol, string nazwa, bool czy_ue, bool aktywny)
        {
            long kraj_id = 0;
            short blad = 0;
            string info = "";
            Kraj.pKraj(polaczenie, null, ref kraj_id, symbol, nazwa, czy_ue, aktywny, ref blad, ref info);
        }
    }
}
