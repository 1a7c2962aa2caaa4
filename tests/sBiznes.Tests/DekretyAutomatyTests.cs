using System.Data;
using System.Linq;
using SytaVo.SQL.Finanse.Automaty;
using SytaVo.SQL.Typy;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Schematy dekretacji i automaty księgujące (pozycje, zmienne).</summary>
    public class DekretyAutomatyTests
    {
        [Fact]
        public void AutomatZPozycjamiIZmienna_DodanyZmienionyCzytanyPrzezParseIUsuniety()
        {
            using (var baza = Baza.Polacz())
            {
                short blad = -1;
                string info = null;
                long vat = 0, kursy = 0;
                FinAutomat.pFinAutomat(baza, null, ref vat, "VAT naliczony", 1, true, false, true, 1, "test", ref blad, ref info);
                FinAutomat.pFinAutomat(baza, null, ref kursy, "Różnice kursowe", 1, false, true, true, 2, "test", ref blad, ref info);
                FinAutomat.pFinAutomat(baza, null, ref kursy, "Różnice kursowe", 1, false, true, false, 2, "test", ref blad, ref info);
                var automaty = FinAutomat.Parse(FinAutomat.pFinAutomat_lst(baza, null, 0).CreateDataReader());
                Assert.Equal(new[] { vat, kursy }, automaty.Select(a => a.Automat_id));
                Assert.Equal(new[] { true, false }, automaty.Select(a => a.Aktywny));
                Assert.Equal(new short[] { 1, 2 }, automaty.Select(a => a.Sort));

                var konto = new DFinKonto();
                konto.Add(221, "221");
                long netto = 0, brutto = 0, zmienna = 0;
                FinAutomatPoz.pFinAutomatPoz(baza, null, ref netto, vat, "221", konto, "", null, "VAT", "[N]*0.23", 0m, "V", false, false, false, "test", ref blad, ref info);
                FinAutomatPoz.pFinAutomatPoz(baza, null, ref brutto, vat, "", null, "202", null, "Brutto", "[N]*1.23", 0m, "B", false, true, true, "test", ref blad, ref info);
                var pozycje = FinAutomatPoz.Parse(FinAutomatPoz.pFinAutomatPoz_lst(baza, null, 0, vat).CreateDataReader());
                Assert.Equal(new[] { "221", "" }, pozycje.Select(p => p.Konto_wn));
                Assert.Equal(new[] { "[N]*0.23", "[N]*1.23" }, pozycje.Select(p => p.Wyrazenie));
                Assert.Equal(new[] { false, true }, pozycje.Select(p => p.Czy_reszta));
                Assert.Equal(new[] { 0L, 0L }, pozycje.Select(p => p.Konto_wn_id));
                Assert.Equal(new[] { "", "" }, pozycje.Select(p => p.Blad_info));

                FinAutomatZmn.pFinAutomatZmn(baza, null, ref zmienna, vat, "N", true, 3, "401", konto, false, false, true, "test", ref blad, ref info);
                FinAutomatZmn n = FinAutomatZmn.Parse(FinAutomatZmn.pFinAutomatZmn_lst(baza, null, 0, vat).CreateDataReader()).Single();
                Assert.Equal(new object[] { zmienna, "N", true, 3L, "401" }, new object[] { n.Automat_zmn_id, n.Zmienna, n.Strona, n.Funkcja_id, n.Konto });

                FinAutomatZmn.pFinAutomatZmn_del(baza, null, zmienna, "test", ref blad, ref info);
                FinAutomatPoz.pFinAutomatPoz_del(baza, null, netto, "test", ref blad, ref info);
                FinAutomat.pFinAutomat_del(baza, null, kursy, "test", ref blad, ref info);
                Assert.Equal(0, blad);
                Assert.Empty(FinAutomatZmn.pFinAutomatZmn_lst(baza, null, 0, vat).Rows);
                Assert.Equal(brutto, FinAutomatPoz.Parse(FinAutomatPoz.pFinAutomatPoz_lst(baza, null, 0, 0).CreateDataReader()).Single().Automat_poz_id);
                Assert.Equal(vat, FinAutomat.Parse(FinAutomat.pFinAutomat_lst(baza, null, 0).CreateDataReader()).Single().Automat_id);
            }
        }

        [Fact]
        public void DFinAutomatPozIZmn_WysylajaPozycjeIZmienneAutomatu_ParseJeOdczytuje()
        {
            var pozycje = new DFinAutomatPoz
            {
                new DFinAutomatPoz.Poz { Automat_poz_id = 5, Automat_id = 1, Konto_WN = "221", Konto_wn_id = 22, Konto_MA = "202", Wyrazenie = "[N]*0.23", Wartosc = 23m, Zmienna = "V", Czy_dwustr = true },
                new DFinAutomatPoz.Poz { Automat_poz_id = 6, Automat_id = 1, Konto_MA = "130", Czy_reszta = true, Blad = true, Blad_info = "Brak konta" },
            };
            var p = DFinAutomatPoz.Poz.Parse(Tvp.Tabela(pozycje).CreateDataReader());
            Assert.Equal(new[] { "221", "" }, p.Select(x => x.Konto_WN));
            Assert.Equal(new[] { 22L, 0L }, p.Select(x => x.Konto_wn_id));
            Assert.Equal(new[] { "202", "130" }, p.Select(x => x.Konto_MA));
            Assert.Equal(23m, p[0].Wartosc);
            Assert.Equal(new[] { true, false }, p.Select(x => x.Czy_dwustr));
            Assert.Equal(new[] { false, true }, p.Select(x => x.Czy_reszta));
            Assert.Equal("Brak konta", p[1].Blad_info);

            var zmienne = new DFinAutomatZmn
            {
                new DFinAutomatZmn.Poz { Automat_zmn_id = 3, Automat_id = 1, Zmienna = "N", Strona = true, Funkcja_id = 4, Czy_robocze = true, Konto = "401", Konto0_id = 40, Konto2_id = 2 },
            };
            var z = DFinAutomatZmn.Poz.Parse(Tvp.Tabela(zmienne).CreateDataReader()).Single();
            Assert.Equal(new object[] { 3L, "N", true, 4L, true, false, "401", 40L, 0L, 2L },
                new object[] { z.Automat_zmn_id, z.Zmienna, z.Strona, z.Funkcja_id, z.Czy_robocze, z.Czy_iteracja, z.Konto, z.Konto0_id, z.Konto1_id, z.Konto2_id });
        }
    }
}
