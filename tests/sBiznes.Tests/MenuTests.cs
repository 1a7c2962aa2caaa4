using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Xunit;
using ZenriBex;
using static sBiznes.Tests.Okno;

namespace sBiznes.Tests
{
    /// <summary>Przyciski i boczne menu akordeonowe.</summary>
    [Collection("Okna")]
    public class MenuTests
    {
        private static RalberiaMenu Menu(Form forma, List<string> rozwiniete)
        {
            RalberiaMenuItem sprzedaz = new RalberiaMenuItem { Text = "Sprzedaż" };
            sprzedaz.MenuItems.Add(new RalberiaMenuItemI { Text = "Faktury" });
            sprzedaz.MenuItems.Add(new RalberiaMenuItemI { Text = "Paragony" });
            RalberiaMenuItem magazyn = new RalberiaMenuItem { Text = "Magazyn" };
            magazyn.MenuItems.Add(new RalberiaMenuItemI { Text = "Stany" });

            RalberiaMenu menu = new RalberiaMenu();
            menu.MenuItems.Add(sprzedaz);
            menu.MenuItems.Add(magazyn);
            menu.ItemsChanged();
            menu.ItemDropDown += (s, e) => rozwiniete.Add(e.Item.Text);
            forma.Controls.Add(menu);
            Application.DoEvents();
            return menu;
        }

        private static string Pozycje(RalberiaMenu menu)
        {
            return string.Join(",", menu.Controls.Cast<Control>().Select(c => c.Text));
        }

        [Fact]
        public void Menu_KlikniecieRozwijaDzieciPodElementemIZglaszaItemDropDown()
        {
            Testuj(forma =>
            {
                List<string> rozwiniete = new List<string>();
                RalberiaMenu menu = Menu(forma, rozwiniete);
                RalberiaMenuItem sprzedaz = menu.MenuItems[0];
                Assert.Equal("Sprzedaż,Magazyn", Pozycje(menu));

                sprzedaz.PerformClick();
                Application.DoEvents();

                Assert.Equal("Sprzedaż,Faktury,Paragony,Magazyn", Pozycje(menu));
                Assert.Equal(new[] { "Sprzedaż" }, rozwiniete);
                Assert.True(menu.Rozwiniety(sprzedaz));
                Assert.True(sprzedaz.Selected);
                Assert.False(menu.MenuItems[1].Selected);
                Assert.Equal(new[] { 0, 1, 2, 3 }, menu.Controls.Cast<Control>().Select(c => c.TabIndex));
                Assert.All(menu.Controls.Cast<Control>(), c => Assert.Equal(menu.Width - c.Margin.Horizontal, c.Width));
            });
        }

        [Fact]
        public void Menu_DrugieKlikniecieZwijaAInnyElementPrzejmujeRozwiniecie()
        {
            Testuj(forma =>
            {
                List<string> rozwiniete = new List<string>();
                RalberiaMenu menu = Menu(forma, rozwiniete);
                RalberiaMenuItem sprzedaz = menu.MenuItems[0], magazyn = menu.MenuItems[1];

                sprzedaz.PerformClick();
                magazyn.PerformClick();
                Assert.Equal("Sprzedaż,Magazyn,Stany", Pozycje(menu));
                Assert.True(magazyn.Selected);
                Assert.False(sprzedaz.Selected);

                magazyn.PerformClick();
                Assert.Equal("Sprzedaż,Magazyn", Pozycje(menu));
                Assert.False(menu.Rozwiniety(magazyn));

                Klawisz(sprzedaz, Keys.Right);
                Assert.Equal("Sprzedaż,Faktury,Paragony,Magazyn", Pozycje(menu));
                Assert.Equal(new[] { "Sprzedaż", "Magazyn", "Sprzedaż" }, rozwiniete);
            });
        }

        [Fact]
        public void Przyciski_WcisniecieSpacjaKlikaPrzyPuszczeniuAWylaczenieSzarzy()
        {
            Testuj(forma =>
            {
                RalberiaButton przycisk = new RalberiaButton { Text = "Zapisz" };
                RalberiaPanelButton usun = new RalberiaPanelButton { Typ = RalberiaPanelButton.PanelButtonType.Usun, Top = 40 };
                forma.Controls.Add(przycisk);
                forma.Controls.Add(usun);
                int klikniecia = 0;
                przycisk.Click += (s, e) => klikniecia++;
                przycisk.Focus();
                Application.DoEvents();

                Wyslij(przycisk, WM_KEYDOWN, (int)Keys.Space);
                Assert.Equal(PushButtonState.Pressed, przycisk.State);
                Assert.Equal(0, klikniecia);
                Wyslij(przycisk, WM_KEYUP, (int)Keys.Space);
                Assert.Equal(PushButtonState.Default, przycisk.State);
                Assert.Equal(1, klikniecia);
                przycisk.Enabled = false;
                Assert.Equal(PushButtonState.Disabled, przycisk.State);

                usun.Enabled = false;
                Assert.Equal(Color.Gainsboro, usun.BackColor);
                Assert.Equal(Color.Gainsboro, usun.BackImageColor);
                usun.Enabled = true;
                Assert.Equal(Color.White, usun.BackColor);
                Assert.Equal(Color.LightSalmon, usun.BackImageColor);
            });
        }
    }
}
