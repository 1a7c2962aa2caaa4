using System;
using System.Data;
using SytaVo.SQL;
using SytaVo.SQL.Typy;
using Xunit;
using JmProcedury = SytaVo.SQL.Jm;
using JmSlownik = SytaVo.SQL.Typy.Jm;

namespace sBiznes.Tests
{
    /// <summary>Słowniki ogólne zapisywane i czytane przez bazę.</summary>
    public class SlownikiTests
    {
        [Fact]
        public void Kraj_DodanyCzytanyPoIdISymbolu_UsunietyZnika()
        {
            using (var baza = Baza.Polacz())
            {
                long pl = 0, de = 0;
                short blad = -1;
                string info = null;
                Kraj.pKraj(baza, null, ref pl, "PL", "Polska", true, true, ref blad, ref info);
                Kraj.pKraj(baza, null, ref de, "DE", "Niemcy", true, false, ref blad, ref info);

                Kraj polska = Kraj.Get(baza, pl, "");
                Assert.Equal(pl, polska.Kraj_id);
                Assert.Equal("PL", polska.Symbol);
                Assert.Equal("Polska", polska.Nazwa);
                Assert.True(polska.Czy_ue);
                Assert.True(polska.Aktywny);
                Kraj niemcy = Kraj.Get(baza, 0, "DE");
                Assert.Equal(de, niemcy.Kraj_id);
                Assert.False(niemcy.Aktywny);

                Kraj.pKraj_del(baza, null, de, "DE", 1, "test", ref blad, ref info);
                Assert.Equal(0, blad);
                Assert.Null(Kraj.Get(baza, 0, "DE"));
                Assert.Equal(pl, Kraj.Get(baza, 0, "PL").Kraj_id);
            }
        }

        [Fact]
        public void USkarbowy_GetWymagaDokladnieJednegoUrzeduOSymbolu()
        {
            using (var baza = Baza.Polacz())
            {
                long krakow = 0, warszawa1 = 0, warszawa2 = 0;
                short blad = -1;
                string info = null;
                USkarbowy.pUSkarbowy(baza, null, ref krakow, "1208", "US Kraków-Krowodrza", "Kraków", "", "", ref blad, ref info);
                USkarbowy.pUSkarbowy(baza, null, ref warszawa1, "1435", "US Warszawa-Bemowo", "Warszawa", "", "", ref blad, ref info);
                USkarbowy.pUSkarbowy(baza, null, ref warszawa2, "1435", "US Warszawa-Bemowo (kopia)", "Warszawa", "", "", ref blad, ref info);

                Assert.Equal(krakow, USkarbowy.Get(baza, null, "1208").Uskarbowy_id);
                Assert.Equal("Nie znaleziono urzędu o symbolu 9999.", Assert.Throws<Exception>(() => USkarbowy.Get(baza, null, "9999")).Message);
                Assert.Equal("Znaleziono 2 urzędy o symbolu 1435.", Assert.Throws<Exception>(() => USkarbowy.Get(baza, null, "1435")).Message);
            }
        }

        [Fact]
        public void Okres_GetOkresBezOkresuOdmawia_BezBiezacegoBierzePierwszyAktywny()
        {
            using (var baza = Baza.Polacz())
            {
                Baza.Wykonaj(baza, @"CREATE TABLE dbo.Okres (okres_id bigint IDENTITY(1,1) NOT NULL, okres_id_nad bigint NULL, aktywny bit NOT NULL,
    rok int NOT NULL, kwartal int NOT NULL, msc int NOT NULL, nazwa varchar(50) NOT NULL, okres_od date NOT NULL, okres_do date NOT NULL)");
                var marzec = new DateTime(2024, 3, 15);
                Assert.Throws<RowNotInTableException>(() => Okres.GetOkres(baza, null, marzec, true));

                Baza.Wykonaj(baza, @"INSERT INTO dbo.Okres (aktywny, rok, kwartal, msc, nazwa, okres_od, okres_do) VALUES (1, 2024, 1, 1, '2024/01', '2024-01-01', '2024-01-31')
INSERT INTO dbo.Okres (aktywny, rok, kwartal, msc, nazwa, okres_od, okres_do) VALUES (1, 2024, 1, 2, '2024/02', '2024-02-01', '2024-02-29')
INSERT INTO dbo.Okres (aktywny, rok, kwartal, msc, nazwa, okres_od, okres_do) VALUES (0, 2024, 1, 3, '2024/03', '2024-03-01', '2024-03-31')");
                Assert.Equal("2024/02", Okres.GetOkres(baza, null, new DateTime(2024, 2, 10), true).Nazwa);
                Okres pierwszyAktywny = Okres.GetOkres(baza, null, marzec, true);
                Assert.Equal("2024/01", pierwszyAktywny.Nazwa);
                Assert.Equal(new DateTime(2024, 1, 31), pierwszyAktywny.Okres_do);
                Assert.False(Okres.GetOkres(baza, null, marzec, false).Aktywny);
            }
        }
    }

    /// <summary>
    /// Słowniki trzymane w statycznych polach procesu (StawkiVAT, Jm). Wszystkie klasy testów, które ich dotykają,
    /// są w kolekcji "Slowniki w pamieci", więc nie biegną równolegle; żaden test nie zależy od tego, co wczytał poprzedni.
    /// </summary>
    [Collection("Slowniki w pamieci")]
    public class SlownikiWPamieciTests
    {
        [Fact]
        public void StawkiVAT_BezStawekWTabeliBrakStawek_PoLoadStawkiZTabeliVat()
        {
            using (var baza = Baza.Polacz())
            {
                // Bez stawek w tabeli Vat nie ma żadnej stawki (Load czyści to, co wczytał wcześniej inny test).
                // (Wyjątek "Stawki VAT nie zainicjowane" nie pada nigdy: lista nie bywa null.)
                Baza.Wykonaj(baza, "CREATE TABLE dbo.Vat (vat_id bigint NOT NULL, kod varchar(5) NOT NULL, nazwa varchar(50) NOT NULL, procent smallint NOT NULL, kod_df varchar(5) NOT NULL, konto varchar(20) NOT NULL)");
                StawkiVAT.Load(baza);
                Assert.Null(StawkiVAT.Get(1));
                Assert.Null(StawkiVAT.DefaultStawkaEksport);

                Baza.Wykonaj(baza, @"INSERT INTO dbo.Vat (vat_id, kod, nazwa, procent, kod_df, konto) VALUES (1, '23', 'Stawka 23%', 23, 'A', '221-1')
INSERT INTO dbo.Vat (vat_id, kod, nazwa, procent, kod_df, konto) VALUES (4, '0', 'Eksport 0%', 0, 'C', '221-4')");
                StawkiVAT.Load(baza);
            }

            StawkaVAT vat23 = StawkiVAT.Get(1);
            Assert.Equal(23, vat23.Procent);
            Assert.Equal("221-1", vat23.Konto);
            Assert.Equal("Eksport 0%", StawkiVAT.DefaultStawkaEksport.Nazwa);
            Assert.Same(vat23, StawkiVAT.Get(99));
        }

        [Fact]
        public void Jm_PrzedLoadBrakJednostek_PoLoadJednostkiZapisanePrzezpJm()
        {
            Assert.Null(JmSlownik.Get(1));

            using (var baza = Baza.Polacz())
            {
                long szt = 0, kg = 0;
                short blad = -1;
                string info = null;
                JmProcedury.pJm(baza, null, ref szt, "szt", "sztuka", "PCE", true, false, false, false, false, false, 0, ref blad, ref info);
                JmProcedury.pJm(baza, null, ref kg, "kg", "kilogram", "KGM", false, true, false, false, false, false, 3, ref blad, ref info);
                JmSlownik.Load(baza);

                Assert.Equal("kilogram", JmSlownik.Get(kg).Nazwa);
                Assert.Equal("szt", JmSlownik.Get(999).Symbol);
            }
        }
    }
}
