using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SytaVo.SQL;
using SytaVo.SQL.Typy;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Rozrachunki, płatności, windykacja, noty.</summary>
    public class RozrachunkiTests
    {
        [Fact]
        public void RozDok_FakturyRozliczonePlatnosciami_ListaRozliczenPrzezParse_PrzeniesienieIUsuniecie()
        {
            using (var baza = Baza.Polacz())
            {
                short blad = -1;
                string info = null;
                var dzien = new DateTime(2024, 1, 10);
                long fv1 = 0, fv2 = 0, wplata = 0, zwrot = 0, rozliczenie1 = 0, rozliczenie2 = 0;
                RozDok.pRozDok(baza, null, ref fv1, 1, 0, 10, 100, 0, "FV/1/2024", dzien, dzien.AddDays(14), 3, 200m, ref blad, ref info);
                RozDok.pRozDok(baza, null, ref fv2, 1, 0, 10, 101, 0, "FV/2/2024", dzien, dzien.AddDays(14), 3, 300m, ref blad, ref info);
                RozDok.pRozPla(baza, null, ref wplata, false, true, 1, 0, 10, "WB", "WB/1/2024", 0, 7, dzien.AddDays(9), 500m, ref blad, ref info);
                RozDok.pRozPla(baza, null, ref zwrot, false, true, 1, 0, 10, "WB", "WB/2/2024", 0, 8, dzien.AddDays(12), 300m, ref blad, ref info);
                RozDok.pRozDokRoz(baza, null, ref rozliczenie1, fv1, wplata, "test", ref blad, ref info);
                RozDok.pRozDokRoz(baza, null, ref rozliczenie2, fv2, wplata, "test", ref blad, ref info);
                Assert.Equal(0, blad);
                Assert.NotEqual(fv1, fv2);
                Assert.NotEqual(rozliczenie1, rozliczenie2);

                List<long> Rozliczone(long platnosc) =>
                    RozDok.Parse(RozDok.pRozDokRoz_lst_roz(baza, null, 0, platnosc).CreateDataReader()).Select(r => r.Rozdok_id).ToList();
                Assert.Equal(new[] { fv1, fv2 }, Rozliczone(wplata));

                long przeniesione = rozliczenie2;
                RozDok.pRozDokRoz(baza, null, ref przeniesione, fv2, zwrot, "test", ref blad, ref info);
                Assert.Equal(rozliczenie2, przeniesione);
                Assert.Equal(new[] { fv2 }, Rozliczone(zwrot));

                RozDok.pRozDokRoz_del(baza, null, rozliczenie1, 0, 100, "test", ref blad, ref info);
                Assert.Empty(Rozliczone(wplata));
            }
        }

        [Fact]
        public void DDokNotaDok_DokumentyNotyDoTvp_NotaZapisana()
        {
            var dokumenty = new DDokNotaDok
            {
                new DDokNotaDok.Poz { DokZak_id = 55, Symbol = "FZ/55", Dokument = "Faktura", Data_dok = new DateTime(2024, 1, 3), Data_wys = new DateTime(2024, 1, 2), Data_prz = new DateTime(2024, 1, 4) },
                new DDokNotaDok.Poz { DokZak_id = 56 },
            };
            var wiersze = Tvp.Wiersze(dokumenty);
            Assert.Equal(new object[] { 0L, 0L, 55L, "FZ/55", "Faktura", new DateTime(2024, 1, 3), new DateTime(2024, 1, 2), new DateTime(2024, 1, 4) }, wiersze[0].Values);
            Assert.Equal(new object[] { "", DBNull.Value, DateTime.MinValue }, new[] { wiersze[1]["symbol"], wiersze[1]["dokument"], wiersze[1]["data_dok"] });

            using (var baza = Baza.Polacz())
            {
                short blad = -1;
                string info = null;
                long nota = 0;
                DokNota.pDokNota(baza, null, ref nota, new DateTime(2024, 1, 20), 10, "Alfa", "Kraków", "6770001122", "cena 10 zł", "cena 9 zł", "Jan", "test", dokumenty, ref blad, ref info);
                DataRow zapisana = DokNota.pDokNota_lst(baza, null, 0, 55, 10).Rows.Cast<DataRow>().Single();
                Assert.Equal(nota, (long)zapisana["nota_id"]);
                Assert.Equal("cena 9 zł", zapisana["tresc_new"]);
            }
        }
    }
}
