using System;
using System.Data;
using System.Linq;
using SytaVo.SQL;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Deklaracje INTRASTAT, ich pozycje i słowniki kodów.</summary>
    public class IntrastatTests
    {
        static long Deklaracja(ZenriBex.RalberiaSQLConnection baza, long dekint_id, DateTime od, string miasto)
        {
            short blad = -1;
            string info = null;
            DekInt.pDekInt(baza, null, ref dekint_id, 1, od, od.AddMonths(1).AddDays(-1), od.AddMonths(1), miasto, "Firma", "00-001", "Warszawa", "Prosta 1",
                "5250000000", "010000000", "", "", "", "", "", "", 1, 1, "P", "PL000000", "Jan Kowalski", "jan@firma.pl", "22 000 00 00", "", "test", ref blad, ref info);
            Assert.Equal(0, blad);
            Assert.Equal("", info);
            return dekint_id;
        }

        [Fact]
        public void DeklaracjaPozycjeISlownik_DodaneZmienioneListowaneIUsuniete()
        {
            using (var baza = Baza.Polacz())
            {
                long styczen = Deklaracja(baza, 0, new DateTime(2024, 1, 1), "Warszawa");
                long luty = Deklaracja(baza, 0, new DateTime(2024, 2, 1), "Warszawa");
                Assert.NotEqual(styczen, luty);
                Assert.Equal(luty, Deklaracja(baza, luty, new DateTime(2024, 2, 1), "Kraków"));
                DataTable deklaracje = DekInt.pDekInt_lst(baza, null, 0);
                Assert.Equal(new[] { "Warszawa", "Kraków" }, deklaracje.Rows.Cast<DataRow>().Select(r => (string)r["miasto"]));
                Assert.Equal(new DateTime(2024, 1, 31), (DateTime)DekInt.pDekInt_lst(baza, null, styczen).Rows.Cast<DataRow>().Single()["data_do"]);

                short blad = -1;
                string info = null;
                long poz1 = 0, poz2 = 0;
                DekInt.pDekIntPoz(baza, null, ref poz1, styczen, 0, 7, 11, 12, 13, 1, "Śruba", "DE123", "DE", "CN", "73181595", "11", "3", "DAP", 1, 100m, 1, 100m, 2.5m, 400m, 400m, 90m, "test", ref blad, ref info);
                DekInt.pDekIntPoz(baza, null, ref poz2, styczen, 0, 7, 11, 14, 15, 2, "Nakrętka", "DE123", "DE", "DE", "73181630", "11", "3", "DAP", 1, 50m, 1, 50m, 0.5m, 80m, 80m, 18m, "test", ref blad, ref info);
                Assert.NotEqual(poz1, poz2);
                DekInt.pDekIntPoz_del(baza, null, poz1, 1, "test", ref blad, ref info);
                Assert.Equal(0, blad);
                DekInt.pDekInt_del(baza, null, luty, 1, "test", ref blad, ref info);
                Assert.Equal(styczen, (long)DekInt.pDekInt_lst(baza, null, 0).Rows.Cast<DataRow>().Single()["dekint_id"]);

                long transakcja = 0, transport = 0;
                DekIntSlo.pDekIntSlo(baza, null, ref transakcja, "11", "Zakup/sprzedaż", ref blad, ref info);
                DekIntSlo.pDekIntSlo(baza, null, ref transport, "3", "Transport drogowy", ref blad, ref info);
                DekIntSlo.pDekIntSlo(baza, null, ref transport, "3", "Transport samochodowy", ref blad, ref info);
                var kody = DekIntSlo.Parse(DekIntSlo.pDekIntSlo_lst(baza, null, 0).CreateDataReader());
                Assert.Equal(new[] { "11", "3" }, kody.Select(k => k.Kod));
                Assert.Equal(transport, kody[1].Dekint_slo_id);
                Assert.Equal("Transport samochodowy", kody[1].Nazwa);
            }
        }
    }
}
