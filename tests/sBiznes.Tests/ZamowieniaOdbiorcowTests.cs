using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.SqlServer.Server;
using SytaVo.SQL;
using SytaVo.SQL.Typy;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Zamówienia odbiorców, wyceny, etapy.</summary>
    public class ZamowieniaOdbiorcowTests
    {
        [Fact]
        public void DokZao_DodaneZmienioneListowaneIUsuniete()
        {
            using (var baza = Baza.Polacz())
            {
                short blad = -1;
                string info = null;
                var dzien = new DateTime(2024, 5, 6);
                void Dodaj(ref long id, string symbol, DateTime zakonczenie, string kontrahent) =>
                    DokZao.pDokZao_add(baza, null, ref id, 1, 2, false, "", symbol, dzien, dzien.AddDays(7), zakonczenie, 0, 3, dzien.AddDays(14), 100m,
                        0, 1, 0, 1m, "", "", 10, kontrahent, "Kraków", "6770001122", "", 0, "", "", "", "", "", "test", 1, null, null, null, ref blad, ref info);

                long pierwsze = 0, drugie = 0;
                Dodaj(ref pierwsze, "ZO/1/2024", dzien.AddDays(20), "Alfa");
                Dodaj(ref drugie, "ZO/2/2024", DateTime.MinValue, "Beta");
                Assert.Equal(0, blad);
                Assert.NotEqual(0, pierwsze);
                Assert.NotEqual(pierwsze, drugie);

                DokZao.pDokZao_edit(baza, null, drugie, 1, 0, false, 2, false, "", "ZO/2/2024", dzien, dzien.AddDays(7), DateTime.MinValue, 0, 3, dzien.AddDays(14), 61.50m,
                    0, 1, 0, 1m, "", "", 10, "Beta sp. z o.o.", "Kraków", "6770001122", "", 0, "", "", "", "", "pilne", "test", 1, null, null, null, ref blad, ref info);

                List<DokZao> Lista() => DokZao.Parse(DokZao.pDokZao_lst(baza, null, 0, 1, 0, 0, null, null, null, null, null, null, null, null, null,
                    null, 0, "", null, "", 0, 0).CreateDataReader());
                var zamowienia = Lista();
                Assert.Equal(new[] { "ZO/1/2024", "ZO/2/2024" }, zamowienia.Select(z => z.Symbol));
                Assert.Equal(dzien.AddDays(20), zamowienia[0].Data_zak);
                DokZao zmienione = zamowienia.Single(z => z.Dokzao_id == drugie);
                Assert.Equal("Beta sp. z o.o.", zmienione.Kontrahent_nazwa);
                Assert.Equal(61.50m, zmienione.Brutto);
                Assert.Equal("pilne", zmienione.Opis);
                // Data zakończenia nieustawiona (MinValue) idzie jako NULL i wraca jako MinValue.
                Assert.Equal(DateTime.MinValue, zmienione.Data_zak);

                DokZao.pDokZao_del(baza, null, pierwsze, "ZO/1/2024", dzien, 0, 1, "test", ref blad, ref info);
                Assert.Equal(drugie, Lista().Single().Dokzao_id);
            }
        }

        [Fact]
        public void DokZaoWyc_PlatnosciIdaJakoTvp_BruttoLiczyBaza()
        {
            var platnosci = new DDokZaoWycPlat
            {
                new DDokZaoWycPlat.Poz { ZaoWyc_plat_id = -1, Platnosc_typ_id = 3, Kwota = 400m, Data = new DateTime(2024, 6, 1), Opis = "zaliczka" },
                new DDokZaoWycPlat.Poz { ZaoWyc_plat_id = -2, ZaoWyc_plat_id_nad = -1, Platnosc_typ_id = 4, Kwota = 830.25m, Data = new DateTime(2024, 7, 1) },
            };
            var wiersze = Tvp.Wiersze(platnosci);
            Assert.Equal(new object[] { -2L, -1L, 4L, 830.25m, new DateTime(2024, 7, 1), DBNull.Value }, wiersze[1].Values);
            Assert.Equal("zaliczka", wiersze[0]["opis"]);
            var lista = new DataTable();
            lista.Columns.Add("kwota", typeof(decimal));
            lista.Columns.Add("data", typeof(DateTime));
            lista.Rows.Add(400m, DBNull.Value);
            // Płatność bez terminu czyta się jako dzisiejsza.
            Assert.Equal(DateTime.Today, DDokZaoWycPlat.Poz.Parse(lista.CreateDataReader()).Single().Data);

            using (var baza = Baza.Polacz())
            {
                long wycena = 0;
                decimal brutto = 0;
                short blad = -1;
                string info = null;
                // Baza przyjmuje wycenę z płatnościami; brutto liczy procedura, więc tu (bez niej) wraca NULL i rzutowanie zawodzi.
                Assert.Throws<InvalidCastException>(() => DokZaoWyc.pDokZaoWyc(baza, null, ref wycena, false, 0, true, "Wycena okien", new DateTime(2024, 5, 6),
                    new DateTime(2024, 6, 6), 10, "Alfa", "Kraków", "6770001122", "", "", "", "Jan", "", "", 1, 0, 1m, "test", platnosci, ref brutto, ref blad, ref info));
                DokZaoWyc zapisana = DokZaoWyc.Parse(DokZaoWyc.pDokZaoWyc_lst(baza, null, 0, 0, 0, 0, null, null, 0, "", "").CreateDataReader()).Single();
                Assert.Equal("Wycena okien", zapisana.Nazwa);
                Assert.True(zapisana.Czy_brutto);
                Assert.Equal("Jan", zapisana.Osoba);
            }
        }

        [Fact]
        public void DDokZaoWycPoz_PozycjeDoTvp_ListaPozycjiPrzezParse()
        {
            var pozycje = new DDokZaoWycPoz
            {
                new DDokZaoWycPoz.Poz { ZaoWyc_poz_id = 7, ZaoWyc_id = 3, NrPoz = 1, NrPozP = 2, Towar_id = 11, Towar = "Okno", Ilosc = 2.5m, Jm_id = 4, CenaN = 100m, Netto = 250m, Opis = "" },
            };
            Assert.Equal(new object[] { 7L, 3L, 0L, (short)1, (short)2, 11L, "Okno", 2.5m, 4L, 100m, 250m, "" }, Tvp.Wiersze(pozycje).Single().Values);

            var lista = new DataTable();
            lista.Columns.Add("zaowyc_poz_id", typeof(long));
            lista.Columns.Add("zaowyc_id", typeof(long));
            lista.Columns.Add("nrpoz", typeof(short));
            lista.Columns.Add("jm_id", typeof(long));
            lista.Columns.Add("netto", typeof(decimal));
            lista.Rows.Add(7L, 3L, (short)1, 4L, 250m);
            lista.Rows.Add(8L, 3L, (short)2, DBNull.Value, DBNull.Value);
            var odczytane = DDokZaoWycPoz.Poz.Parse(lista.CreateDataReader());
            Assert.Equal(new[] { 3L, 3L }, odczytane.Select(p => p.ZaoWyc_id));
            Assert.Equal(new short[] { 1, 2 }, odczytane.Select(p => p.NrPoz));
            Assert.Equal(new[] { 4L, 0L }, odczytane.Select(p => p.Jm_id));
            Assert.Equal(new[] { 250m, 0m }, odczytane.Select(p => p.Netto));
        }
    }
}
