using System;
using System.Data;
using System.Linq;
using SytaVo.SQL.Finanse;
using SytaVo.SQL.Typy;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Definicje sprawozdań finansowych (bilans, RZiS), ich linie i definicje wartości linii.</summary>
    public class SprawozdaniaFinansoweTests
    {
        [Fact]
        public void SprawozdanieLinieIDefinicje_DodaneZmienioneCzytaneIUsuniete()
        {
            using (var baza = Baza.Polacz())
            {
                short blad = -1;
                string info = null;
                long bilans = 0, rzis = 0;
                FinRap.pFinRap(baza, null, ref bilans, "Bilans", 1, false, null, false, "Bilans", "Aktywa", "Pasywa", "", "", null, "", false, "test", ref blad, ref info);
                FinRap.pFinRap(baza, null, ref rzis, "RZiS", 1, false, new DateTime(2024, 1, 1), true, "RZiS", "", "", "", "", new DateTime(2024, 12, 31), "", false, "test", ref blad, ref info);
                FinRap.pFinRap(baza, null, ref rzis, "Rachunek zysków i strat", 1, true, new DateTime(2024, 1, 1), true, "RZiS", "", "", "", "", new DateTime(2024, 12, 31), "", false, "test", ref blad, ref info);
                DataTable sprawozdania = FinRap.pFinRap_lst(baza, 0);
                Assert.Equal(new[] { "Bilans", "Rachunek zysków i strat" }, sprawozdania.Rows.Cast<DataRow>().Select(r => (string)r["nazwa"]));
                Assert.True(sprawozdania.Rows[0].IsNull("data_od"));

                long aktywa = 0, pasywa = 0;
                FinRapPoz.pFinRapPoz(baza, null, ref aktywa, 0, false, "Aktywa", bilans, 1, false, ref blad, ref info);
                FinRapPoz.pFinRapPoz(baza, null, ref pasywa, 0, false, "Pasywa", bilans, -1, false, ref blad, ref info);
                var linie = DFinRapPoz.Poz.Parse(FinRapPoz.pFinRapPoz_lst(baza, bilans, 0).CreateDataReader());
                Assert.Equal(new[] { aktywa, pasywa }, linie.Select(l => l.Finrap_poz_id));
                Assert.Equal(new short[] { 1, -1 }, linie.Select(l => l.Czy_znak));

                long srodki = 0, kasa = 0;
                FinRapPozDef.pFinRapPozDef(baza, null, ref srodki, aktywa, bilans, false, 13, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 0, "13*", true, 0m, 0, 0m, 2, ref blad, ref info);
                FinRapPozDef.pFinRapPozDef(baza, null, ref kasa, aktywa, bilans, true, 10, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 0, "10*", true, 0m, 0, 0m, null, ref blad, ref info);
                DataTable definicje = FinRapPozDef.pFinRapPozDef_lst(baza, aktywa, 0);
                Assert.Equal(new[] { "13*", "10*" }, definicje.Rows.Cast<DataRow>().Select(r => (string)r["konto"]));
                Assert.Equal((short)2, definicje.Rows[0]["zaokr"]);
                Assert.True(definicje.Rows[1].IsNull("zaokr"));

                FinRapPozDef.pFinRapPozDef_del(baza, null, kasa, "10*", "test", ref blad, ref info);
                FinRapPoz.pFinRapPoz_del(baza, null, pasywa, "Pasywa", "test", ref blad, ref info);
                FinRap.pFinRap_del(baza, null, rzis, "Rachunek zysków i strat", "test", ref blad, ref info);
                Assert.Equal(0, blad);
                Assert.Equal(srodki, (long)FinRapPozDef.pFinRapPozDef_lst(baza, 0, 0).Rows.Cast<DataRow>().Single()["finrap_def_id"]);
                Assert.Equal(aktywa, (long)FinRapPoz.pFinRapPoz_lst(baza, 0, 0).Rows.Cast<DataRow>().Single()["finrap_poz_id"]);
                Assert.Equal(bilans, (long)FinRap.pFinRap_lst(baza, 0).Rows.Cast<DataRow>().Single()["finrap_id"]);
            }
        }

        [Fact]
        public void DFinRapPozIDef_WysylajaLinieIDefinicje_ZaokraglenieBezWartosciJakoNull()
        {
            var linie = new DFinRapPoz
            {
                new DFinRapPoz.Poz { Finrap_poz_id = 1, Nazwa = "Aktywa", Czy_znak = 1, Wartosc_bo = 10m, Wartosc = 12.5m, Poziom = 1, Sort = 1 },
                new DFinRapPoz.Poz { Finrap_poz_id = 2, Finrap_poz_id_nad = 1, Nazwa = "Środki trwałe", Czy_znak = -1, Grupa_id = 3, Poziom = 2, Sort = 2 },
            };
            var l = DFinRapPoz.Poz.Parse(Tvp.Tabela(linie).CreateDataReader());
            Assert.Equal(new[] { "Aktywa", "Środki trwałe" }, l.Select(x => x.Nazwa));
            Assert.Equal(new[] { 0L, 1L }, l.Select(x => x.Finrap_poz_id_nad));
            Assert.Equal(new short[] { 1, -1 }, l.Select(x => x.Czy_znak));
            Assert.Equal(new[] { 10m, 12.5m }, new[] { l[0].Wartosc_bo, l[0].Wartosc });
            Assert.Equal(new short[] { 0, 3 }, l.Select(x => x.Grupa_id));
            Assert.Equal(new short[] { 2, 2 }, new[] { l[1].Poziom, l[1].Sort });

            var definicje = new DFinRapPozDef
            {
                new DFinRapPozDef.Poz { Finrap_def_id = 5, Finrap_poz_id = 1, Czy_minus = true, Funkcja_id = 2, Strona = true, Konto = "13*", Operator = 1, Stala = 3m, Zaokr = 2 },
                new DFinRapPozDef.Poz { Finrap_def_id = 6, Finrap_poz_id = 1, Finrap_poz_id_get = 2, Wartosc = 7m },
            };
            DataTable wyslane = Tvp.Tabela(definicje);
            Assert.True(wyslane.Rows[1].IsNull("zaokr"));
            var d = DFinRapPozDef.Poz.Parse(wyslane.CreateDataReader());
            Assert.Equal(new short?[] { 2, null }, d.Select(x => x.Zaokr));
            Assert.Equal(new object[] { true, 2L, true, "13*", (short)1, 3m }, new object[] { d[0].Czy_minus, d[0].Funkcja_id, d[0].Strona, d[0].Konto, d[0].Operator, d[0].Stala });
            Assert.Equal(new[] { 2L, 7L }, new[] { d[1].Finrap_poz_id_get, (long)d[1].Wartosc });
            wyslane.Columns.Remove("zaokr");
            Assert.Equal((short?)0, DFinRapPozDef.Poz.Parse(wyslane.CreateDataReader())[0].Zaokr);
        }
    }
}
