using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZenriBex;
using static sBiznes.Tests.Okno;
using Typ = ZenriBex.RalberiaGridFiltr.FiltrTyp;

namespace sBiznes.Tests
{
    /// <summary>Pole filtru kolumny RalberiaGridFiltr.</summary>
    [Collection("Okna")]
    public class FiltrTests
    {
        /// <summary>Filtr kolumny dołożony do formy obok poprzednich.</summary>
        private static RalberiaGridFiltr Filtr(Form forma, string kolumna, Typ typ)
        {
            int x = 10 + 130 * forma.Controls.OfType<RalberiaGridFiltr>().Count();
            RalberiaGridFiltr filtr = new RalberiaGridFiltr { DataColumn = kolumna, Typ = typ, Location = new Point(x, 10) };
            forma.Controls.Add(filtr);
            Application.DoEvents();
            return filtr;
        }

        private static TextBox Pole(Control filtr)
        {
            return filtr.Controls.OfType<TextBox>().Single();
        }

        /// <summary>Wpisuje (wkleja) tekst do pola filtru i zwraca powstały filtr.</summary>
        private static string Wpisz(RalberiaGridFiltr filtr, string tekst)
        {
            Pole(filtr).Text = tekst;
            return filtr.Filter;
        }

        /// <summary>Klika przycisk filtru i zwraca pola "od" (Mniejszy) i "do" (Wiekszy) z panelu, który filtr kładzie na wierzch formy.</summary>
        private static Control[] OtworzZakres(RalberiaGridFiltr filtr)
        {
            filtr.Controls.OfType<Button>().Single().PerformClick();
            Control panel = filtr.Parent.Controls[0];
            return new[] { panel.Controls["Mniejszy"], panel.Controls["Wiekszy"] };
        }

        [Fact]
        public void Filtr_WpisanyTekstFiltrujeKolumneAComputeFilterLaczyFiltry()
        {
            Testuj(forma =>
            {
                RalberiaGridFiltr nazwisko = Filtr(forma, "Nazwisko", Typ.txt);
                RalberiaGridFiltr rok = Filtr(forma, "Rok", Typ.wartoscInt);
                List<string> zmiany = new List<string>();
                nazwisko.FilterChange += (s, e) => zmiany.Add(((FilterChangeEventArgs)e).Filter);

                Pole(nazwisko).Focus();
                Pisz(Pole(nazwisko), "kow");
                Pisz(Pole(rok), ">2019");

                Assert.Equal("Nazwisko LIKE '%kow%'", nazwisko.Filter);
                Assert.Equal("Nazwisko LIKE '%kow%'", zmiany.Last());
                Assert.Equal("Rok > 2019", rok.Filter);
                string filtr = RalberiaGridFiltr.ComputeFilter(nazwisko, Filtr(forma, "Kwota", Typ.wartoscDec2), rok);
                Assert.Equal("Nazwisko LIKE '%kow%' AND Rok > 2019", filtr.Trim());

                DataTable osoby = new DataTable();
                osoby.Columns.Add("Nazwisko");
                osoby.Columns.Add("Rok", typeof(int));
                osoby.Rows.Add("Kowalski", 2020);
                osoby.Rows.Add("Kowalczyk", 2018);
                osoby.Rows.Add("Nowak", 2021);
                Assert.Equal(new[] { "Kowalski" }, osoby.Select(filtr).Select(w => w["Nazwisko"]));
            });
        }

        [Fact]
        public void Filtr_TekstPoczatekKoniecIGwiazdka()
        {
            Testuj(forma =>
            {
                RalberiaGridFiltr filtr = Filtr(forma, "Nazwisko", Typ.txt);

                Assert.Equal("Nazwisko LIKE 'Kow%'", Wpisz(filtr, ">Kow"));
                Assert.Equal("Nazwisko LIKE '%ski'", Wpisz(filtr, "<ski"));
                Assert.Equal("Nazwisko LIKE '%an%' AND Nazwisko LIKE '%ski%'", Wpisz(filtr, "an*ski"));
                Assert.Equal("Nazwisko LIKE '%O''Brien%'", Wpisz(filtr, "O'Brien"));
                Assert.Equal("Nazwisko LIKE 'O''B%'", Wpisz(filtr, ">O'B"));
                Assert.Equal("", Wpisz(filtr, ""));
            });
        }

        [Fact]
        public void Filtr_LiczbyCalkowiteIZaokraglaneDoDwochITrzechMiejsc()
        {
            Testuj(forma =>
            {
                RalberiaGridFiltr rok = Filtr(forma, "Rok", Typ.wartoscInt);
                RalberiaGridFiltr kwota = Filtr(forma, "Kwota", Typ.wartoscDec2);
                RalberiaGridFiltr ilosc = Filtr(forma, "Ilosc", Typ.wartoscDec3);

                Assert.Equal("Rok < 5", Wpisz(rok, "<5"));
                Assert.Equal("Rok = 7", Wpisz(rok, "=7"));
                Assert.Equal("Rok = 12", Wpisz(rok, "12"));
                RalberiaGridFiltr ustawiony = Filtr(forma, "Rok", Typ.wartoscInt);
                ustawiony.Text = "9";
                Assert.Equal("Rok = 9", ustawiony.Filter);

                Assert.Equal("Kwota > 12.35", Wpisz(kwota, ">12,348"));
                Assert.Equal(">12,35", Pole(kwota).Text);
                Assert.Equal("Kwota = 3.5", Wpisz(kwota, "=3.5"));
                Assert.Equal("CONVERT(Kwota, System.String) LIKE '%12,5%'", Wpisz(kwota, "12,5"));

                Assert.Equal("Ilosc < 1.235", Wpisz(ilosc, "<1,23456"));
                Assert.Equal("<1,235", Pole(ilosc).Text);

                // Przecinek dziesiętny pisany po "<" albo ">" zostaje w polu, więc następne cyfry są częścią ułamka.
                foreach (var (filtr, tekst, wynik) in new[] { (kwota, "<410,55", "Kwota < 410.55"), (kwota, ">410,55", "Kwota > 410.55"),
                    (ilosc, "<0,125", "Ilosc < 0.125"), (ilosc, ">0,125", "Ilosc > 0.125") })
                {
                    Wpisz(filtr, "");
                    Pisz(Pole(filtr), tekst);
                    Assert.Equal(wynik, filtr.Filter);
                }
            });
        }

        [Fact]
        public void Filtr_PanelOdDoSkladaZakresLiczbIDat()
        {
            Testuj(forma =>
            {
                RalberiaGridFiltr rok = Filtr(forma, "Rok", Typ.wartoscInt);
                Control[] lata = OtworzZakres(rok);
                Pisz(Pole(lata[0]), "2010");
                Pisz(Pole(lata[1]), "2020\r");
                Assert.Equal("Rok > 2010 AND Rok < 2020", rok.Filter);
                Assert.Equal("ZAKRES", Pole(rok).Text);
                Assert.False(lata[0].Parent.Visible);

                foreach (Typ typ in new[] { Typ.wartoscDec2, Typ.wartoscDec3 })
                {
                    RalberiaGridFiltr kwota = Filtr(forma, "Kwota", typ);
                    Control[] kwoty = OtworzZakres(kwota);
                    Pisz(Pole(kwoty[0]), "100,5");
                    Pisz(Pole(kwoty[1]), "2500");
                    List<string> zmiany = new List<string>();
                    kwota.FilterChange += (s, e) => zmiany.Add(((FilterChangeEventArgs)e).Filter);
                    Pisz(Pole(kwoty[1]), "\r");
                    Assert.Equal(new[] { "Kwota > 100.5", "Kwota < 2500", "Kwota > 100.5 AND Kwota < 2500" }, zmiany.Take(3));
                }

                RalberiaGridFiltr data = Filtr(forma, "Data", Typ.data);
                Control[] daty = OtworzZakres(data);
                DateTimePicker od = daty[0].Controls.OfType<DateTimePicker>().Single();
                DateTimePicker doDaty = daty[1].Controls.OfType<DateTimePicker>().Single();
                Button przycisk = data.Controls.OfType<Button>().Single();
                od.Value = new DateTime(2024, 3, 15);
                od.Checked = true;
                przycisk.PerformClick();
                Assert.Equal("Data > #" + od.Text + "#", data.Filter);
                Assert.Equal(">" + od.Text, data.Text);

                przycisk.PerformClick();
                doDaty.Value = new DateTime(2024, 4, 1);
                doDaty.Checked = true;
                przycisk.PerformClick();
                Assert.Equal("Data > #" + od.Text + "# AND Data  < #" + doDaty.Text + "#", data.Filter);
                Assert.Equal("ZAKRES", data.Text);

                DataTable dni = new DataTable();
                dni.Columns.Add("Data", typeof(DateTime));
                foreach (int dzien in new[] { 1, 20, 40 })
                    dni.Rows.Add(new DateTime(2024, 3, 1).AddDays(dzien - 1));
                Assert.Equal(new object[] { new DateTime(2024, 3, 20) }, dni.Select(data.Filter).Select(w => w["Data"]));
            });
        }

        [Fact]
        public void Filtr_DataWpisanaZatwierdzonaEnterem()
        {
            Testuj(forma =>
            {
                RalberiaGridFiltr data = Filtr(forma, "Data", Typ.data);
                Pisz(Pole(data), "2024-03-20\r");
                Assert.Equal("Data = #2024-03-20#", data.Filter);
                Assert.Equal("2024-03-20", Pole(data).Text);
                Pisz(Pole(data), "\r");
                Assert.Equal("Data = #2024-03-20#", data.Filter);
            });
        }

        [Fact]
        public void Filtr_OdrzucaLiteryWLiczbachINieprawidlowaKwote()
        {
            Testuj(forma =>
            {
                RalberiaGridFiltr rok = Filtr(forma, "Rok", Typ.wartoscInt);
                RalberiaGridFiltr kwota = Filtr(forma, "Kwota", Typ.wartoscDec2);

                Pisz(Pole(rok), "2x0a2");
                Assert.Equal("202", Pole(rok).Text);
                Assert.Equal("Rok = 202", rok.Filter);
                Pisz(Pole(kwota), "1a,5");
                Assert.Equal("1,5", Pole(kwota).Text);

                List<string> komunikaty = Komunikaty(() => Pole(kwota).Text = "<abc");
                Assert.Equal(new[] { "Nieprawidłowe dane" }, komunikaty);
                Assert.Equal("", kwota.Filter);

                Control[] kwoty = OtworzZakres(kwota);
                Pisz(Pole(kwoty[0]), "-");
                Pisz(Pole(kwoty[1]), "5");
                Assert.Contains("Nieprawidłowe dane", Komunikaty(() => Pisz(Pole(kwoty[1]), "\r")));
                Assert.Equal("", kwota.Filter);
            });
        }
    }
}
