using System;
using SytaVo.SQL;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Parametry modułów, jednowierszowe tabele Parametry* czytane i zmieniane tekstem SQL.</summary>
    public class ParametryTests
    {
        const string TabelaKas = @"CREATE TABLE dbo.ParametryKas (
    dane_id bigint IDENTITY(1,1) NOT NULL,
    czy_dokkas_chronologia bit NOT NULL DEFAULT ((0)),
    czy_dokkas_autonapraw bit NOT NULL DEFAULT ((0)),
    czy_rap_closed_blokada bit NOT NULL DEFAULT ((0)),
    czy_dokkas_numer bit NOT NULL DEFAULT ((0)),
    czy_wyciag_rozbij_dokbandok bit NOT NULL DEFAULT ((0)))";

        [Fact]
        public void ParametryKas_OdczytanyWierszZmieniaUpdate()
        {
            using (var baza = Baza.Polacz())
            {
                Baza.Wykonaj(baza, TabelaKas + "\nINSERT INTO dbo.ParametryKas (czy_dokkas_chronologia, czy_dokkas_numer) VALUES (1, 1)");

                ParametryKas p = ParametryKas.Get(baza);
                Assert.Equal(1, p.Dane_id);
                Assert.True(p.Czy_dokkas_chronologia);
                Assert.False(p.Czy_dokkas_autonapraw);
                Assert.True(p.Czy_dokkas_numer);
                Assert.False(p.Czy_wyciag_rozbij_dokbandok);

                ParametryKas.Update(baza, null, false, true, true, false, true);

                p = ParametryKas.Get(baza);
                Assert.Equal(1, p.Dane_id);
                Assert.False(p.Czy_dokkas_chronologia);
                Assert.True(p.Czy_dokkas_autonapraw);
                Assert.True(p.Czy_rap_closed_blokada);
                Assert.False(p.Czy_dokkas_numer);
                Assert.True(p.Czy_wyciag_rozbij_dokbandok);
            }
        }

        [Fact]
        public void Parametry_GetBezDokladnieJednegoWierszaOdmawia()
        {
            using (var baza = Baza.Polacz())
            {
                Baza.Wykonaj(baza, TabelaKas);
                Assert.Equal("Pobranie parametrów kasowych zwróciło nieprawidłową liczbę wierszy (0)", Assert.Throws<Exception>(() => ParametryKas.Get(baza)).Message);

                Baza.Wykonaj(baza, @"CREATE TABLE dbo.ParametryZlc (dane_id bigint IDENTITY(1,1) NOT NULL, czy_kooperacja bit NOT NULL, czy_jednopozycyjne bit NOT NULL)
INSERT INTO dbo.ParametryZlc (czy_kooperacja, czy_jednopozycyjne) VALUES (1, 0)
INSERT INTO dbo.ParametryZlc (czy_kooperacja, czy_jednopozycyjne) VALUES (0, 1)");
                Assert.Null(ParametryZlc.Get(baza));
            }
        }
    }
}
