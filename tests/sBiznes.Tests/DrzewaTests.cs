using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZenriBex;
using static sBiznes.Tests.Okno;

namespace sBiznes.Tests
{
    /// <summary>Drzewa z danych, combo z drzewem, combo z nieaktywnymi pozycjami, wstawianie @wartości@.</summary>
    [Collection("Okna")]
    public class DrzewaTests
    {
        public class Pozycja
        {
            public int Id { get; set; }
            public int? Rodzic { get; set; }
            public string Nazwa { get; set; }
            public bool Aktywna { get; set; }

            public override string ToString()
            {
                return Nazwa;
            }
        }

        private static BindingList<Pozycja> Pozycje()
        {
            return new BindingList<Pozycja>
            {
                new Pozycja { Id = 1, Nazwa = "Firma", Aktywna = true },
                new Pozycja { Id = 2, Rodzic = 1, Nazwa = "Magazyn", Aktywna = true },
                new Pozycja { Id = 3, Rodzic = 1, Nazwa = "Stary magazyn", Aktywna = false },
                new Pozycja { Id = 4, Rodzic = 2, Nazwa = "Hala", Aktywna = true },
            };
        }

        private static string Drzewo(TreeNodeCollection wezly)
        {
            return string.Join(",", wezly.Cast<TreeNode>().Select(w => w.Text + (w.Nodes.Count > 0 ? "(" + Drzewo(w.Nodes) + ")" : "")));
        }

        private static RalberiaTreeView DrzewoZListy(Form forma, BindingList<Pozycja> lista)
        {
            RalberiaTreeView drzewo = new RalberiaTreeView { Dock = DockStyle.Fill, DisabledFont = FontStyle.Italic };
            forma.Controls.Add(drzewo);
            drzewo.ActivMember = "Aktywna";
            drzewo.DisplayMember = "Nazwa";
            drzewo.ValueMember = "Id";
            drzewo.ParentMember = "Rodzic";
            drzewo.DataSource = lista;
            Application.DoEvents();
            return drzewo;
        }

        [Fact]
        public void DrzewoZListy_BudujeGalezieSzarzyNieaktywneINieDajeIchWybrac()
        {
            Testuj(forma =>
            {
                RalberiaTreeView drzewo = DrzewoZListy(forma, Pozycje());

                Assert.Equal("Firma(Magazyn(Hala),Stary magazyn)", Drzewo(drzewo.Nodes));
                TreeNode stary = drzewo.Nodes[0].Nodes[1];
                Assert.Equal(Color.Gray, stary.ForeColor);
                Assert.Equal(FontStyle.Italic, stary.NodeFont.Style);
                Assert.Equal(drzewo.ForeColor, drzewo.Nodes[0].Nodes[0].ForeColor);

                drzewo.SelectedValue = 3;
                Assert.Null(drzewo.SelectedNode);
                drzewo.SelectedValue = 4;
                Assert.Equal("Hala", drzewo.SelectedNode.Text);
                Assert.Equal(4, drzewo.SelectedValue);
                Assert.True(drzewo.Nodes[0].Nodes[0].IsExpanded);

                Kliknij(drzewo, stary.Bounds);
                Assert.Equal("Hala", drzewo.SelectedNode.Text);

                // Tablica (bez IBindingList), dzieci przed rodzicami.
                drzewo.DataSource = Pozycje().Reverse().ToArray();
                Assert.Equal("Firma(Stary magazyn,Magazyn(Hala))", Drzewo(drzewo.Nodes));
            });
        }

        [Fact]
        public void DrzewoZListy_NadazaZaDodawaniemIUsuwaniemIOdrzucaBrakRodzica()
        {
            // Usuwany jest tylko węzeł główny: usunięcie pozycji z rodzicem zapętla się pod Mono
            // (TreeNodeCollection.Remove Mono pomija węzeł spoza tej kolekcji, .NET woła node.Remove()).
            Testuj(forma =>
            {
                BindingList<Pozycja> lista = Pozycje();
                RalberiaTreeView drzewo = DrzewoZListy(forma, lista);

                lista.Add(new Pozycja { Id = 5, Rodzic = 2, Nazwa = "Rampa", Aktywna = true });
                lista.Add(new Pozycja { Id = 6, Nazwa = "Archiwum", Aktywna = true });
                Assert.Equal("Firma(Magazyn(Hala,Rampa),Stary magazyn),Archiwum", Drzewo(drzewo.Nodes));

                lista.RemoveAt(5);
                Assert.Equal("Firma(Magazyn(Hala,Rampa),Stary magazyn)", Drzewo(drzewo.Nodes));

                Exception blad = Assert.Throws<Exception>(() => lista.Add(new Pozycja { Id = 7, Rodzic = 99, Nazwa = "Sierota" }));
                Assert.Equal("Nie znaleziono węzła rodzica !", blad.Message);
                Assert.Equal("Firma(Magazyn(Hala,Rampa),Stary magazyn)", Drzewo(drzewo.Nodes));
            });
        }

        /// <summary>Komunikat WM_REFLECT + WM_COMMAND z CBN_DROPDOWN, którym Windows otwiera listę combo; Mono go nie wysyła.</summary>
        private static void RozwinJakWindows(ComboBox combo)
        {
            Wyslij(combo, 0x400 + 0x1C00 + 0x111, 7 << 16);
        }

        [Fact]
        public void DrzewoWCombo_RozwijaSieNaCbnDropdownWybieraTylkoAktywne()
        {
            Testuj(forma =>
            {
                RalberiaTreeViewCombo combo = new RalberiaTreeViewCombo { Width = 200 };
                forma.Controls.Add(combo);
                combo.DataSource = Pozycje();
                combo.DisplayMember = "Nazwa";
                combo.ValueMember = "Id";
                combo.ParentMember = "Rodzic";
                combo.ActivMember = "Aktywna";
                TreeView drzewo = combo.TreeView;
                Assert.Equal("Firma(Magazyn(Hala),Stary magazyn)", Drzewo(drzewo.Nodes));
                Assert.Equal(Color.Gray, drzewo.Nodes[0].Nodes[1].ForeColor);

                combo.SelectedValue = 4;
                RozwinJakWindows(combo);
                Assert.True(drzewo.Parent.Visible);
                Assert.Equal(100, drzewo.Height);
                Assert.Equal("Hala", drzewo.SelectedNode.Text);

                Kliknij(drzewo, drzewo.Nodes[0].Nodes[1].Bounds);
                Assert.Equal("Hala", drzewo.SelectedNode.Text);
                Assert.True(drzewo.Parent.Visible);

                Kliknij(drzewo, drzewo.Nodes[0].Bounds);
                Assert.Equal(1, combo.SelectedValue);
                Assert.Equal("Firma", combo.Text);
                Assert.False(drzewo.Parent.Visible);

                combo.ReadOnly = true;
                RozwinJakWindows(combo);
                Assert.False(drzewo.Parent.Visible);

                combo.DataSource = new BindingList<Pozycja>(Pozycje().Reverse().ToList());
                Assert.Equal("Firma(Stary magazyn,Magazyn(Hala))", Drzewo(drzewo.Nodes));
            });
        }

        [Fact]
        public void DrzewoZTabeli_WCombo_RozwijaWszystkoIWybieraTylkoAktywneWiersze()
        {
            Testuj(forma =>
            {
                DataTable tabela = new DataTable();
                tabela.Columns.Add("Nazwa");
                tabela.Columns.Add("Rodzic", typeof(int));
                tabela.Columns.Add("Id", typeof(int));
                tabela.Columns.Add("Aktywny", typeof(bool));
                tabela.Rows.Add("Polska", null, 1, true);
                tabela.Rows.Add("Mazowieckie", 1, 2, true);
                tabela.Rows.Add("Warszawa", 2, 3, true);
                tabela.Rows.Add("Stare woj.", 1, 4, false);
                TreeGridViewCombo combo = new TreeGridViewCombo { DisplayMember = "Nazwa", ValueMember = "Id", ValueParentMember = "Rodzic", AktywnyMember = "Aktywny", Width = 200, SzerokoscDrzewka = 150 };
                forma.Controls.Add(combo);
                combo.DataSource = tabela;
                // Ponowne wczytanie danych buduje kolumny od nowa, nie dokłada ich.
                combo.DataSource = tabela;
                TreeGridView siatka = combo.WyciagTreeGridView;
                Assert.Equal(4, siatka.Columns.Count);
                Assert.Equal(150, siatka.Columns[0].Width);

                combo.SelectedValue = 3;
                Assert.Equal("Warszawa", combo.Text);
                RozwinJakWindows(combo);
                Assert.True(siatka.Parent.Visible);
                Assert.Single(((ToolStripDropDown)siatka.Parent).Items);

                Kliknij(siatka, siatka.GetCellDisplayRectangle(0, 3, false));
                Assert.Equal(3, combo.SelectedValue);
                Assert.True(siatka.Parent.Visible);

                Kliknij(siatka, siatka.GetCellDisplayRectangle(0, 1, false));
                Assert.Equal(2, combo.SelectedValue);
                Assert.Equal("Mazowieckie", combo.Text);
                Assert.False(siatka.Parent.Visible);

                // Pod Mono pierwsze pokazanie DataGridView przestawia bieżący wiersz na pierwszy, więc zaznaczenie wartości widać od drugiego otwarcia.
                RozwinJakWindows(combo);
                Assert.Equal(new object[] { "Mazowieckie" }, siatka.SelectedRows.Cast<DataGridViewRow>().Select(w => w.Cells[0].Value));

                // TreeGridViewCombo nie zwalnia swojej listy rozwijanej; Mono sprzątałby ją finalizatorem już bez połączenia z X.
                siatka.Parent.Dispose();
            });
        }

        private class ComboWybieraneMysza : RalberiaCombo
        {
            /// <summary>Jak wybór myszą z listy: Mono zgłasza SelectionChangeCommitted tylko z puszczenia myszy na swojej liście.</summary>
            public void Wybierz(int indeks)
            {
                SelectedIndex = indeks;
                OnSelectionChangeCommitted(EventArgs.Empty);
            }
        }

        [Fact]
        public void Combo_StrzalkiPomijajaNieaktywneAWybranaNieaktywnaWraca()
        {
            // Trzy pozycje: Mono po obsłużonej strzałce przesuwa jeszcze o jedną pozycję (jego OnKeyDownCB nie patrzy
            // na e.Handled), co na końcach listy nic nie zmienia.
            Testuj(forma =>
            {
                ComboWybieraneMysza combo = new ComboWybieraneMysza { AktywnyMember = "Aktywna" };
                forma.Controls.Add(combo);
                combo.Items.AddRange(new object[]
                {
                    new Pozycja { Nazwa = "Gotówka", Aktywna = true },
                    new Pozycja { Nazwa = "Czek", Aktywna = false },
                    new Pozycja { Nazwa = "Przelew", Aktywna = true },
                });
                combo.SelectedIndex = 0;
                combo.Focus();

                Klawisz(combo, Keys.Down);
                Assert.Equal("Przelew", combo.Text);
                Klawisz(combo, Keys.Up);
                Assert.Equal("Gotówka", combo.Text);

                combo.Wybierz(2);
                combo.Wybierz(1);
                Assert.Equal("Przelew", combo.Text);
            });
        }

        [Fact]
        public void Combo_TloWedlugStanuATylkoDoOdczytuBlokujeZmiane()
        {
            Testuj(forma =>
            {
                RalberiaCombo combo = new RalberiaCombo { ValueMember = "Id", WymaganyValue = 0 };
                forma.Controls.Add(combo);
                combo.DataSource = new[] { new Pozycja { Id = 0, Nazwa = "(brak)", Aktywna = true }, new Pozycja { Id = 7, Nazwa = "Kowalski", Aktywna = true } };
                ComboBox jakoComboBox = combo;

                combo.SelectedIndex = 0;
                Assert.Equal(Color.Linen, jakoComboBox.BackColor);
                combo.SelectedIndex = 1;
                Assert.Equal(SystemColors.Window, jakoComboBox.BackColor);
                combo.Focus();
                Application.DoEvents();
                Assert.Equal(Color.FromArgb(255, 255, 128), jakoComboBox.BackColor);

                combo.ReadOnly = true;
                Assert.Equal(SystemColors.Control, jakoComboBox.BackColor);
                Assert.Contains(forma.Controls.OfType<TransparentLabel>(), n => n.Bounds == combo.Bounds);
                Klawisz(combo, Keys.Up);
                Assert.Equal(7, combo.SelectedValue);

                combo.ReadOnly = false;
                Assert.Empty(forma.Controls.OfType<TransparentLabel>());

                // Projektant ustawia ReadOnly, zanim doda kontrolkę do formy.
                RalberiaCombo zProjektanta = new RalberiaCombo { ReadOnly = true };
                forma.Controls.Add(zProjektanta);
                Assert.Equal(SystemColors.Control, ((ComboBox)zProjektanta).BackColor);
            });
        }

        [Fact]
        public void TextBoxSelector_WstawiaCalaWartoscIUsuwaJaWCalosci()
        {
            Testuj(forma =>
            {
                TextBox pole = new TextBox { Width = 300 };
                forma.Controls.Add(pole);
                TextBoxSelector selektor = new TextBoxSelector { ParentTextBox = pole };
                selektor.DataSource = new[] { new { Kod = "imie", Opis = "Imię" }, new { Kod = "nazwisko", Opis = "Nazwisko" } };
                selektor.DisplayMember = "Opis";
                selektor.ValueMember = "Kod";
                pole.Focus();

                Pisz(pole, "Szanowny Pan @");
                ComboBox lista = forma.Controls.OfType<ComboBox>().Single();
                Assert.True(pole.ReadOnly);
                Assert.True(lista.DroppedDown);
                Assert.Equal(2, lista.Items.Count);
                lista.SelectedIndex = 1;
                lista.DroppedDown = false;
                Application.DoEvents();
                Assert.Equal("Szanowny Pan @nazwisko@", pole.Text);
                Assert.False(pole.ReadOnly);
                Assert.DoesNotContain(lista, forma.Controls.Cast<Control>());
                lista.Dispose();

                Pisz(pole, " Kowalski");
                pole.SelectionStart = "Szanowny Pan @nazwisko@".Length;
                Pisz(pole, "\b");
                Assert.Equal("@nazwisko@", pole.SelectedText);
                Pisz(pole, "\b");
                Assert.Equal("Szanowny Pan  Kowalski", pole.Text);

                pole.Text = "Szanowny Pan @nazwisko@ Kowalski";
                pole.SelectionStart = "Szanowny Pan ".Length;
                Klawisz(pole, Keys.Delete);
                Assert.Equal("@nazwisko@", pole.SelectedText);
                Klawisz(pole, Keys.Delete);
                Assert.Equal("Szanowny Pan  Kowalski", pole.Text);

                // @ bez zamykającego @: Backspace za nim i Delete w środku nie wychodzą poza tekst.
                pole.Text = "Pan @ab";
                pole.Select(5, 0);
                Pisz(pole, "\b");
                Assert.Equal("@ab", pole.SelectedText);
                pole.Select(6, 0);
                Klawisz(pole, Keys.Delete);
                Assert.Equal("@ab", pole.SelectedText);
                Assert.Equal("Pan @ab", pole.Text);
            });
        }
    }
}
