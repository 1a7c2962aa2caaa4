using System;
using System.Data;
using System.Linq;
using SytaVo.SQL;
using SytaVo.SQL.Typy;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Zamówienia u dostawców (DokZad) i pozycje zleceń produkcyjnych (DokZlc).</summary>
    public class ZamowieniaDostawcowTests
    {
        [Fact]
        public void DokZad_DodaneZmienioneListowaneIUsuniete()
        {
            using (var baza = Baza.Polacz())
            {
                short blad = -1;
                string info = null;
                var dzien = new DateTime(2024, 3, 4);
                void Zapisz(ref long id, string symbol, string kontrahent, string opis) =>
                    DokZad.pDokZad(baza, null, ref id, 2, symbol, dzien, dzien.AddDays(5), DateTime.MinValue, "kurier", 3, dzien.AddDays(30), 99.90m,
                        20, kontrahent, "Gdańsk", "5840001122", "", opis, "test", 1, new DDokPoz(), null, ref blad, ref info);

                long pierwsze = 0, drugie = 0;
                Zapisz(ref pierwsze, "ZD/1/2024", "Dostawca A", "");
                Zapisz(ref drugie, "ZD/2/2024", "Dostawca B", "");
                Assert.Equal(0, blad);
                Assert.NotEqual(pierwsze, drugie);
                long zmienione = drugie;
                Zapisz(ref zmienione, "ZD/2/2024", "Dostawca B", "potwierdzone");
                Assert.Equal(drugie, zmienione);

                DataTable Lista() => DokZad.pDokZad_lst(baza, null, 0, 1, 0, 2, null, null, null, null, null, null, null, null, 0, "", null, "");
                var wiersze = Lista().Rows.Cast<DataRow>().ToList();
                Assert.Equal(new[] { "Dostawca A", "Dostawca B" }, wiersze.Select(r => (string)r["kontrahent_nazwa"]));
                Assert.Equal("potwierdzone", wiersze[1]["opis"]);
                Assert.Equal(DBNull.Value, wiersze[1]["data_zak"]);

                DokZad.pDokZad_del(baza, null, pierwsze, "ZD/1/2024", dzien, 0, 1, "test", ref blad, ref info);
                Assert.Equal(drugie, (long)Lista().Rows.Cast<DataRow>().Single()["dokzad_id"]);
            }
        }

        static DDokZlcPoz.Poz PozycjaZlecenia() => new DDokZlcPoz.Poz
        {
            Dokzlc_poz_id = 5, Dokzlc_id = 2, Zaowyc_id = 9, Nrpoz = 1, Towar_id = 40, Towar = "Rama", Ilosc = 3.5m, Jm_id = 1, Dane_id = 6, Dane_opis = "etap 1",
        };

        [Fact]
        public void DDokZlcPoz_PozycjeDoTvp_IParsePoNazwachKolumn()
        {
            var wiersz = Tvp.Wiersze(new DDokZlcPoz { PozycjaZlecenia() }).Single();
            Assert.Equal(new object[] { 5L, 2L, 0L, 0L, 0L, 9L, 0L, 0L, (short)1, false, 40L, "Rama", "", 3.5m, 1L, DBNull.Value, 6L, "etap 1" }, wiersz.Values);

            var lista = new DataTable();
            foreach (var kolumna in new[] { "dokzlc_poz_id", "zaowyc_id", "towar_id" }) lista.Columns.Add(kolumna, typeof(long));
            lista.Columns.Add("data_dos", typeof(DateTime));
            lista.Rows.Add(5L, 9L, 40L, new DateTime(2024, 4, 1));
            lista.Rows.Add(6L, 9L, DBNull.Value, DBNull.Value);
            var pozycje = DDokZlcPoz.Poz.Parse(lista.CreateDataReader());
            Assert.Equal(new[] { 9L, 9L }, pozycje.Select(p => p.Zaowyc_id));
            Assert.Equal(new DateTime?[] { new DateTime(2024, 4, 1), null }, pozycje.Select(p => p.Data_dos));
            Assert.Equal(new[] { 40L, 0L }, pozycje.Select(p => p.Towar_id));
        }

        [Fact]
        public void DDokZlcPoz_KopiaRownaOryginalowi_ZmianaIliczbaPozycjiWykryte()
        {
            var oryginal = new DDokZlcPoz { PozycjaZlecenia(), new DDokZlcPoz.Poz { Nrpoz = 2, Towar = "Szyba" } };
            var kopia = new DDokZlcPoz { oryginal[0].Clone(), oryginal[1].Clone() };
            Assert.Equal(0, oryginal.CompareTo(kopia));
            Assert.NotSame(oryginal[0], kopia[0]);

            kopia[1].Data_dos = new DateTime(2024, 4, 2);
            Assert.NotEqual(0, oryginal.CompareTo(kopia));
            kopia[1].Data_dos = null;
            kopia[0].Ilosc = 4m;
            Assert.NotEqual(0, oryginal.CompareTo(kopia));
            Assert.Equal(-1, oryginal.CompareTo(new DDokZlcPoz { oryginal[0] }));
        }

        [Fact]
        public void DDokZlcPozEtap_EtapyDoTvp_ParseZaznaczaDomyslnie_KopiaIZmianaWykryte()
        {
            var etap = new DDokZlcPozEtap.Poz { Dokzlc_poz_etap_id = 3, Dokzlc_poz_id = 5, Numer = 1, Nazwa = "Cięcie", Czas = 90, Data_start = new DateTime(2024, 4, 1, 8, 0, 0) };
            var etapy = new DDokZlcPozEtap { etap };
            var wiersz = Tvp.Wiersze(etapy).Single();
            Assert.Equal(new object[] { 3L, 5L, 0L, (short)0, 1, "Cięcie", "", 0L, "", "", 90, new DateTime(2024, 4, 1, 8, 0, 0), DBNull.Value, DBNull.Value }, wiersz.Values);

            var lista = new DataTable();
            lista.Columns.Add("dokzlc_poz_etap_id", typeof(long));
            lista.Columns.Add("data_start", typeof(DateTime));
            lista.Columns.Add("czy_zaznaczony", typeof(bool));
            lista.Rows.Add(3L, new DateTime(2024, 4, 1), DBNull.Value);
            lista.Rows.Add(4L, DBNull.Value, false);
            var odczytane = DDokZlcPozEtap.Poz.Parse(lista);
            Assert.Equal(new[] { true, false }, odczytane.Select(p => p.Czy_zaznaczony));
            Assert.Equal(new DateTime?[] { new DateTime(2024, 4, 1), null }, odczytane.Select(p => p.Data_start));

            var kopia = new DDokZlcPozEtap { etap.Clone() };
            Assert.Equal(0, etapy.CompareTo(kopia));
            kopia[0].Czy_zaznaczony = false;
            Assert.NotEqual(0, etapy.CompareTo(kopia));
        }
    }
}
