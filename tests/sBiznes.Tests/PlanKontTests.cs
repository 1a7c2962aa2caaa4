using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.SqlServer.Server;
using SytaVo.SQL.Finanse;
using SytaVo.SQL.Typy;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Plany kont, słowniki kont analitycznych (skorowidze) i konta.</summary>
    public class PlanKontTests
    {
        [Fact]
        public void PlanSkorowidzIJegoPozycje_DodaneZmienioneListowaneIUsuniete()
        {
            using (var baza = Baza.Polacz())
            {
                short blad = -1;
                string info = null;
                long plan2024 = 0, plan2025 = 0;
                FinPlan.pFinPlan(baza, null, ref plan2024, 0, "Plan 2024", 1, 12, true, "test", ref blad, ref info);
                FinPlan.pFinPlan(baza, null, ref plan2025, 0, "Plan 2025", 13, 24, false, "test", ref blad, ref info);
                FinPlan.pFinPlan(baza, null, ref plan2025, 1, "Plan kont 2025", 13, 24, false, "test", ref blad, ref info);
                Assert.Equal(new[] { "Plan 2024", "Plan kont 2025" }, FinPlan.pFinPlan_lst(baza, 0).Rows.Cast<DataRow>().Select(r => (string)r["nazwa"]));

                long kontrahenci = 0, pracownicy = 0, obcy = 0;
                FinSkor.pFinSkor(baza, null, ref kontrahenci, plan2024, "KON", "Kontrahenci", "0000", "", false, true, false, "test", ref blad, ref info);
                FinSkor.pFinSkor(baza, null, ref pracownicy, plan2024, "PRC", "Pracownicy", "000", "", false, false, true, "test", ref blad, ref info);
                FinSkor.pFinSkor(baza, null, ref obcy, plan2025, "KON", "Kontrahenci", "0000", "", false, true, false, "test", ref blad, ref info);
                Assert.Equal(new[] { kontrahenci, pracownicy }, FinSkor.pFinSkor_lst(baza, plan2024, 0).Rows.Cast<DataRow>().Select(r => (long)r["skor_id"]));

                long abc = 0, xyz = 0;
                FinSkorPoz.pFinSkorPoz(baza, null, ref abc, kontrahenci, "ABC", "ABC sp. z o.o.", "0001", "", true, "test", ref blad, ref info);
                FinSkorPoz.pFinSkorPoz(baza, null, ref xyz, kontrahenci, "XYZ", "XYZ SA", "0002", "", true, "test", ref blad, ref info);
                FinSkorPoz.pFinSkorPoz_del(baza, null, 0, abc, "ABC", 1, "test", ref blad, ref info);
                Assert.Equal("0002", (string)FinSkorPoz.pFinSkorPoz_lst(baza, 0, 0, kontrahenci).Rows.Cast<DataRow>().Single()["konto"]);
                Assert.Equal("XYZ SA", (string)FinSkorPoz.pFinSkorPoz_lst(baza, "SELECT nazwa FROM dbo.FinSkorPoz WHERE skor_poz_id = " + xyz).Rows[0][0]);

                FinSkor.pFinSkor_del(baza, null, 0, pracownicy, "Pracownicy", 1, "test", ref blad, ref info);
                FinPlan.pFinPlan_del(baza, null, 0, plan2025, "Plan kont 2025", 1, "test", ref blad, ref info);
                Assert.Equal(0, blad);
                Assert.Equal(plan2024, (long)FinPlan.pFinPlan_lst(baza, 0).Rows.Cast<DataRow>().Single()["plan_id"]);
                Assert.Equal(kontrahenci, (long)FinSkor.pFinSkor_lst(baza, plan2024, 0).Rows.Cast<DataRow>().Single()["skor_id"]);
            }
        }

        [Fact]
        public void DFinKonto_WysylaKontoZAnalitykamiIParseJeOdczytuje()
        {
            var konta = new DFinKonto();
            konta.Add(7, "201-0001");
            konta.Add(new DFinKonto.Poz(8, "202") { Konto0_id = 202 });
            konta[0][0] = 201;
            konta[0][3] = 1;

            DataTable wyslane = Tvp.Tabela(konta);
            Assert.Equal(new[] { "konto_id", "konto", "konto0_id", "konto1_id", "konto2_id", "konto3_id", "konto4_id", "konto5_id", "konto6_id", "konto7_id", "konto8_id", "konto9_id" },
                wyslane.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            DFinKonto odczytane = DFinKonto.Poz.Parse(wyslane.CreateDataReader());
            Assert.Equal(new[] { "201-0001", "202" }, new[] { odczytane[0].Konto, odczytane[1].Konto });
            Assert.Equal(new long[] { 7, 201, 0, 0, 1 }, new[] { odczytane[0].Konto_id, odczytane[0].Konto0_id, odczytane[0].Konto1_id, odczytane[0].Konto2_id, odczytane[0].Konto3_id });
            Assert.Equal(202, DFinKonto.Poz.Parse(wyslane.Rows[1]).Konto0_id);
            Assert.Throws<System.ArgumentOutOfRangeException>(() => konta[0][10]);
        }

        [Fact]
        public void GetKontoByKonto_ZwracaKontoTegoPlanu()
        {
            using (var baza = Baza.Polacz())
            {
                Baza.Wykonaj(baza, @"CREATE TABLE dbo.FinKonto (konto_id bigint IDENTITY(1,1) NOT NULL, plan_id bigint NOT NULL, konto varchar(100) NOT NULL, nazwa varchar(150) NOT NULL)
INSERT INTO dbo.FinKonto (plan_id, konto, nazwa) VALUES (1, '201', 'Rozrachunki 2024')
INSERT INTO dbo.FinKonto (plan_id, konto, nazwa) VALUES (2, '201', 'Rozrachunki 2025')
INSERT INTO dbo.FinKonto (plan_id, konto, nazwa) VALUES (2, '202', 'Dostawcy 2025')");
                Assert.Equal("Rozrachunki 2025", (string)FinKonto.GetKontoByKonto(baza, 2, "201").Rows.Cast<DataRow>().Single()["nazwa"]);
                Assert.Empty(FinKonto.GetKontoByKonto(baza, 1, "202").Rows);
            }
        }
    }
}
