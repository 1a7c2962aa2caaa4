using System;
using System.Data;
using System.Linq;
using SytaVo.SQL;
using SytaVo.SQL.Personel;
using SytaVo.SQL.Typy;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Pracownicy, słowniki kadrowe, PPK, import czasu pracy (RCP).</summary>
    public class KadryPlaceTests
    {
        static long Zatrudnij(ZenriBex.RalberiaSQLConnection baza, long pracownik_id, int nrewid, string nazwisko, string imie, DateTime? zatrudniony)
        {
            short blad = -1;
            string info = null;
            Pracownik.pPracownik(baza, null, 0, ref pracownik_id, true, false, false, false, false, "", "", 1, 2, 3, 0, "A/" + nrewid, nrewid, "", nazwisko, imie, "",
                "80010112345", 1, "", "", 0, 0, false, "M", zatrudniony, null, "", "Kraków", null, "", "", "", "", "", "", null, null, "", "", "polskie", "", "", false, true, "PKO",
                "PL61109010140000071219812874", 1, false, false, 0, 0, 0, false, "", "test", ref blad, ref info);
            Assert.Equal(0, blad);
            return pracownik_id;
        }

        [Fact]
        public void PracownicySlownikiIPPK_DodaniZmienieniCzytaniPrzezParseIUsunieci()
        {
            using (var baza = Baza.Polacz())
            {
                long kowalski = Zatrudnij(baza, 0, 1, "Kowalski", "Jan", new DateTime(2020, 3, 1));
                long nowak = Zatrudnij(baza, 0, 2, "Nowak", "Anna", null);
                Assert.Equal(nowak, Zatrudnij(baza, nowak, 2, "Nowak-Kowalska", "Anna", null));
                var pracownicy = Pracownik.Parse(Pracownik.pPracownik_lst(baza, null, 0, 1, 0).CreateDataReader());
                Assert.Equal(new[] { "Kowalski", "Nowak-Kowalska" }, pracownicy.Select(p => p.Nazwisko));
                Assert.Equal(new[] { 1, 2 }, pracownicy.Select(p => p.Nrewid));
                Assert.Equal(new[] { new DateTime(2020, 3, 1), DateTime.MinValue }, pracownicy.Select(p => p.Data_zatr));

                short blad = -1;
                string info = null;
                long biuro = 0, produkcja = 0;
                PrcSloGrupa.pPrcSloGrupa(baza, null, ref biuro, "BIU", "Biuro", true, ref blad, ref info);
                PrcSloGrupa.pPrcSloGrupa(baza, null, ref produkcja, "PRD", "Produkcja", true, ref blad, ref info);
                PrcSloGrupa.pPrcSloGrupa_del(baza, null, biuro, "BIU", "test", ref blad, ref info);
                Assert.Equal(produkcja, (long)PrcSloGrupa.pPrcSloGrupa_lst(baza, null, 0).Rows.Cast<DataRow>().Single()["grupa_id"]);

                string menu = null;
                Assert.Empty(PPKRodzaj.Parse(PPKRodzaj.pPrcPPKGenMenu(baza, null, ref menu).CreateDataReader()));
                Assert.Equal("", menu);

                Pracownik.pPracownik_del(baza, null, kowalski, 0, 1, "test", ref blad, ref info);
                Assert.Equal(nowak, Pracownik.Parse(Pracownik.pPracownik_lst(baza, null, 0, 1, 0).CreateDataReader()).Single().Pracownik_id);
            }
        }

        [Fact]
        public void GetPracownikByNrEwid_ZwracaIdPracownikaAZeroGdyNieMaNumeru()
        {
            using (var baza = Baza.Polacz())
            {
                Zatrudnij(baza, 0, 7, "Kowalski", "Jan", null);
                long nowak = Zatrudnij(baza, 0, 8, "Nowak", "Anna", null);
                Assert.Equal(nowak, Pracownik.GetPracownikByNrEwid(baza, null, 8));
                Assert.Equal(0, Pracownik.GetPracownikByNrEwid(baza, null, 9));
            }
        }

        [Fact]
        public void DPrcRCPImp_WysylaWierszeCzasuPracy_ParseJeOdczytuje()
        {
            var data = new DateTime(2024, 4, 2);
            var import = new DPrcRCPImp
            {
                new DPrcRCPImp.Poz(5, 101, "Kowalski", "Jan", "Monter", 1m, "PRD", new DateTime(2020, 3, 1), new DateTime(2030, 1, 1), "Produkcja", data, "I",
                    8m, 2m, 0m, 0m, 0m, 0m, 0m, 0m, 0m, 0m, 0m, 0m, 0m, 0m, 0m, 0m, 0m, 0m, 1.5m) { Firma = "Firma", Pracownik_id = 7 },
                new DPrcRCPImp.Poz(6, 102, "Nowak", "Anna", "Księgowa", 0.5m, "BIU", new DateTime(2021, 1, 1), new DateTime(2030, 1, 1), "Biuro", data, "I",
                    4m, 0m, 0m, 4m, 0m, 0m, 0m, 0m, 0m, 0m, 0m, 0m, 0m, 0m, 0m, 0m, 0m, 0m, 0m) { Firma = "Firma", Pracownik_id = 8 },
            };
            var p = DPrcRCPImp.Poz.Parse(Tvp.Tabela(import).CreateDataReader());
            Assert.Equal(new[] { 5L, 6L }, p.Select(x => x.Rcpimp_id));
            Assert.Equal(new[] { 101L, 102L }, p.Select(x => x.Identyfikator));
            Assert.Equal(new[] { 7L, 8L }, p.Select(x => x.Pracownik_id));
            Assert.Equal(new[] { 1m, 0.5m }, p.Select(x => x.Etat));
            Assert.Equal(new[] { 8m, 4m }, p.Select(x => x.Godz_prc));
            Assert.Equal(new[] { 2m, 0m }, p.Select(x => x.Godz_nadl));
            Assert.Equal(new[] { 0m, 4m }, p.Select(x => x.Godz_uwy));
            Assert.Equal(1.5m, p[0].Godz_wng);
            Assert.Equal(new object[] { "Firma", "Monter", "PRD", "Produkcja", data, "I" }, new object[] { p[0].Firma, p[0].Stanowisko, p[0].Wydzial, p[0].Wydzial_nazwa, p[0].Data, p[0].Zmiana });
        }
    }
}
