using System;
using System.Data;
using System.Linq;
using SytaVo.SQL.Pojazdy;
using SytaVo.SQL.Typy;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Pojazdy, ich słowniki, ewidencja przebiegu i kosztów, rozliczenia, karty paliwowe.</summary>
    public class PojazdyTests
    {
        static long Pojazd(ZenriBex.RalberiaSQLConnection baza, long pojazd_id, string numer, short pojemnosc, DateTime? rejestracja, short? olej)
        {
            short blad = -1;
            string info = null;
            Sam.pSamPojazd(baza, null, ref pojazd_id, numer, 1, 2, pojemnosc, true, true, false, 0, "", 0, 0, "", 2020, "S1", "N1", "ON", 60, "test", false, true, "", "", rejestracja,
                "", "", olej, null, null, null, "", "", "", null, null, "5", null, null, 6.5m, null, null, null, null, null, false, null, "", null, "", 0, 0, null,
                null, null, null, null, null, null, null, ref blad, ref info);
            Assert.Equal(0, blad);
            return pojazd_id;
        }

        [Fact]
        public void PojazdySlownikiPrzejazdyKosztyIRozliczenia_DodaneZmienioneICzytane()
        {
            using (var baza = Baza.Polacz())
            {
                long osobowy = Pojazd(baza, 0, "KR 12345", 1598, new DateTime(2020, 5, 4), 4);
                long dostawczy = Pojazd(baza, 0, "KR 99999", 2299, null, null);
                Assert.Equal(dostawczy, Pojazd(baza, dostawczy, "KR 9999A", 2299, null, null));
                var pojazdy = Sam.Parse(Sam.pSamPojazd_lst(baza, null, 0, null, null, null, null, null, null, null).CreateDataReader());
                Assert.Equal(new[] { "KR 12345", "KR 9999A" }, pojazdy.Select(p => p.Numer));
                Assert.Equal(new short[] { 1598, 2299 }, pojazdy.Select(p => p.Pojemnosc));
                Assert.Equal(new[] { new DateTime(2020, 5, 4), DateTime.MinValue }, pojazdy.Select(p => p.Data_rej));
                Assert.Equal(new short[] { 4, 0 }, pojazdy.Select(p => p.Olej_ilosc));
                Assert.Equal(6.5m, pojazdy[0].Norma);

                short blad = -1;
                string info = null;
                long osobowe = 0, skoda = 0, fabia = 0;
                SamRodzaj.pSamPojazdRodz(baza, null, ref osobowe, 0, "OS", "Osobowe", false, "test", ref blad, ref info);
                SamMarka.pSamPojazdMarka(baza, null, ref skoda, 0, "Skoda", osobowe, ref blad, ref info);
                SamMarka.pSamPojazdMarka(baza, null, ref fabia, skoda, "Fabia", osobowe, ref blad, ref info);
                Assert.Equal(skoda, (long)SamMarka.pSamPojazdMarka_lst(baza, null, fabia).Rows[0]["marka_id_nad"]);

                long przejazd1 = 0, przejazd2 = 0, koszt = 0, rozliczenie = 0;
                SamPrzejazd.pSamEwdPrzejazd(baza, null, ref przejazd1, osobowy, new DateTime(2024, 3, 1), "Klient", "Kraków-Tarnów", 80, 0.89m, 71.2m, "test", ref blad, ref info);
                SamPrzejazd.pSamEwdPrzejazd(baza, null, ref przejazd2, osobowy, new DateTime(2024, 3, 2), "Urząd", "Kraków", 12, 0.89m, 10.68m, "test", ref blad, ref info);
                Assert.Equal(new short[] { 80, 12 }, SamPrzejazd.pSamEwdPrzejazd_lst(baza, null, 0, osobowy, 0).Rows.Cast<DataRow>().Select(r => (short)r["odleglosc"]));
                SamKoszt.pSamEwdKoszty(baza, null, ref koszt, dostawczy, new DateTime(2024, 3, 3), 3, "FV 7/24", 5, "Orlen", "7740001454", 250m, "paliwo", "test", ref blad, ref info);
                Assert.Equal(250m, (decimal)SamKoszt.pSamEwdKoszty_lst(baza, null, 0, dostawczy, 0).Rows.Cast<DataRow>().Single()["wartosc"]);
                SamRozl.pSamEwdRozlicz(baza, null, ref rozliczenie, osobowy, "test", ref blad, ref info);
                Assert.Equal(rozliczenie, (long)SamRozl.pSamEwdRozlicz_lst(baza, null, 0, osobowy).Rows.Cast<DataRow>().Single()["rozliczenie_id"]);
            }
        }

        [Fact]
        public void DSamKartaPaliwo_WysylaTransakcjeKartyParseJeOdczytuje()
        {
            var karta = new DSamKartaPaliwo
            {
                new DSamKartaPaliwo.Poz(1, 2, "7001", 3, "KR 12345", "F/1", new DateTime(2024, 3, 4), "Orlen 12", "Kraków", "Verva ON", "ON", 40.125m, 280.5m, false, ""),
                new DSamKartaPaliwo.Poz(2, 2, "7001", 0, "", "F/2", new DateTime(2024, 3, 5), "BP 3", "Tarnów", "Myjnia", "", 1m, 30m, true, "Brak pojazdu"),
            };
            var p = DSamKartaPaliwo.Poz.Parse(Tvp.Tabela(karta).CreateDataReader());
            Assert.Equal(new[] { 3L, 0L }, p.Select(x => x.Pojazd_id));
            Assert.Equal(new[] { 40.125m, 1m }, p.Select(x => x.Ilosc));
            Assert.Equal(new[] { 280.5m, 30m }, p.Select(x => x.Wartosc));
            Assert.Equal(new[] { false, true }, p.Select(x => x.Czy_blad));
            Assert.Equal(new object[] { 1L, 2L, "7001", "KR 12345", "F/1", new DateTime(2024, 3, 4), "Orlen 12", "Kraków", "Verva ON", "ON", "" },
                new object[] { p[0].Karta_paliwo_id, p[0].Karta_id, p[0].Karta, p[0].Pojazd, p[0].Dokument, p[0].Data, p[0].Stacja, p[0].Miejsce, p[0].Produkt, p[0].Paliwo, p[0].Info });
            Assert.Equal("Brak pojazdu", p[1].Info);
        }
    }
}
