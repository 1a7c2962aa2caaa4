using System;
using System.Data;
using System.Linq;
using SytaVo.SQL;
using SytaVo.SQL.Finanse;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Rozrachunki na kontach, przedziały wiekowania, tabela odsetek ustawowych.</summary>
    public class RozrachunkiFKTests
    {
        [Fact]
        public void PrzedzialyWiekowaniaOdsetkiIRozliczenia_DodaneZmienioneListowaneIUsuniete()
        {
            using (var baza = Baza.Polacz())
            {
                short blad = -1;
                string info = null;
                long biezace = 0, miesiac = 0;
                FinStrWiek.pFinStrWiek(baza, null, ref biezace, "Bieżące", 0, 0, "test", ref blad, ref info);
                FinStrWiek.pFinStrWiek(baza, null, ref miesiac, "Do 30 dni", 1, 30, "test", ref blad, ref info);
                FinStrWiek.pFinStrWiek(baza, null, ref miesiac, "Do miesiąca", 1, 31, "test", ref blad, ref info);
                DataRow drugi = FinStrWiek.pFinStrWiek_lst(baza, null, miesiac).Rows.Cast<DataRow>().Single();
                Assert.Equal(new object[] { "Do miesiąca", (short)1, (short)31 }, new[] { drugi["nazwa"], drugi["dni_od"], drugi["dni_do"] });
                FinStrWiek.pFinStrWiek_del(baza, null, biezace, "Bieżące", "test", ref blad, ref info);
                Assert.Equal(miesiac, (long)FinStrWiek.pFinStrWiek_lst(baza, null, 0).Rows.Cast<DataRow>().Single()["finwiek_id"]);

                long stare = 0, nowe = 0;
                ParametryTabOds.pSysTabOds(baza, null, ref stare, new DateTime(2020, 1, 1), 5.6m, ref blad, ref info);
                ParametryTabOds.pSysTabOds(baza, null, ref nowe, new DateTime(2023, 9, 1), 11.25m, ref blad, ref info);
                Assert.Equal(new[] { 5.6m, 11.25m }, ParametryTabOds.pSysTabOds_lst(baza, null, 0).Rows.Cast<DataRow>().Select(r => (decimal)r["procent"]));

                long rozliczenie = 0, czesciowe = 0;
                FinRoz.pFinRozRoz(baza, null, ref rozliczenie, 10, 1, 2, new DateTime(2024, 2, 1), 100m, "test", ref blad, ref info);
                FinRoz.pFinRozRoz(baza, null, ref czesciowe, 10, 3, 4, null, 40m, "test", ref blad, ref info);
                Assert.NotEqual(rozliczenie, czesciowe);
                Assert.Equal(0, blad);
                Assert.Equal("", info);
            }
        }

        [Fact]
        public void FinRozPoz_CzytaneICzyszczoneTylkoDlaWlasnejSesji()
        {
            string nazwa = "test_" + Guid.NewGuid().ToString("N");
            using (var moja = Baza.Polacz(nazwa))
            using (var inna = Baza.Polacz(nazwa))
            {
                Baza.Wykonaj(moja, @"CREATE TABLE dbo.FinRozPoz (spid smallint NOT NULL, finroz_id bigint NOT NULL, kontrahent_id bigint NOT NULL, kwota money NOT NULL)
INSERT INTO dbo.FinRozPoz (spid, finroz_id, kontrahent_id, kwota) VALUES (@@SPID, 1, 7, 100)
INSERT INTO dbo.FinRozPoz (spid, finroz_id, kontrahent_id, kwota) VALUES (@@SPID, 2, 8, 50)");
                Baza.Wykonaj(inna, "INSERT INTO dbo.FinRozPoz (spid, finroz_id, kontrahent_id, kwota) VALUES (@@SPID, 3, 7, 10)");

                Assert.Equal(1L, FinRoz.pFinRoz_lst_get_poz(moja, null, "kontrahent_id = 7").Rows.Cast<DataRow>().Single()["finroz_id"]);
                Assert.Equal(3L, FinRoz.pFinRoz_lst_get_poz(inna, null, "kontrahent_id = 7").Rows.Cast<DataRow>().Single()["finroz_id"]);

                FinRoz.pFinRoz_lst_clear(moja, null);
                Assert.Empty(FinRoz.pFinRoz_lst_get_poz(moja, null, "kwota = 50").Rows);
                Assert.Single(FinRoz.pFinRoz_lst_get_poz(inna, null, "kwota = 10").Rows);
            }
        }
    }
}
