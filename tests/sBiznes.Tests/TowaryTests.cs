using System.Linq;
using SytaVo.SQL;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Kartoteka towarów.</summary>
    public class TowaryTests
    {
        static long Zapisz(ZenriBex.RalberiaSQLConnection baza, long id, string symbol, string nazwa, decimal cenan, string kodplu, decimal? wymiar_dl, long? gtu_id)
        {
            short blad = -1;
            string info = null;
            Towar.pTowar(baza, null, ref id, true, false, false, 0, 1, 0, symbol, nazwa, nazwa, "", "", false, 0, "", 5m, cenan, cenan * 1.23m, 1,
                false, 1, 0, "5900000000001", "", kodplu, "", 0m, 0m, "330", 0m, 0m, 0, 0, "", false, true, false, false, 4, 2, 0.5m,
                wymiar_dl, null, null, null, 1, 0, "", "", "", false, gtu_id, null, "test", ref blad, ref info);
            Assert.Equal(0, blad);
            return id;
        }

        static Towar[] Lista(ZenriBex.RalberiaSQLConnection baza) =>
            Towar.Parse(Towar.pTowar_lst(baza, null, 0, null, null, null, null, null, null, 0, 0, false).CreateDataReader()).ToArray();

        [Fact]
        public void Towar_DodanyZmienionyZCenamiCzytanyPrzezParseIUsuniety()
        {
            using (var baza = Baza.Polacz())
            {
                long mleko = Zapisz(baza, 0, "MLEKO", "Mleko 1l", 3m, "12", 0.1m, null);
                long chleb = Zapisz(baza, 0, "CHLEB", "Chleb", 4m, "13", null, 5);
                Assert.NotEqual(mleko, chleb);
                Assert.Equal(chleb, Zapisz(baza, chleb, "CHLEB", "Chleb razowy", 4m, "13", null, 5));

                Towar.SetCenaNCenaB(baza, null, mleko, 3.50m, 4.31m);
                Assert.Equal(3.50m, Towar.GetCenaN(baza, null, mleko));
                Assert.Equal(4.31m, Towar.GetCenaB(baza, null, mleko));
                Assert.Equal(0m, Towar.GetCenaN(baza, null, 999));

                Towar[] towary = Lista(baza);
                Assert.Equal(new[] { "Mleko 1l", "Chleb razowy" }, towary.Select(t => t.Nazwa));
                Assert.Equal(3.50m, towary[0].Cenan);
                Assert.Equal("12", towary[0].Kodplu);
                Assert.Equal(0.1m, towary[0].Wymiar_dl);
                Assert.Null(towary[0].Gtu_id);
                Assert.Null(towary[1].Wymiar_dl);
                Assert.Equal(5, towary[1].Gtu_id);
                Assert.Equal((4L, (short)2, 0.5m), (towary[0].Dieta_jm_id, towary[0].Dieta_jm_wrt, towary[0].Dieta_ubytek));

                short blad = -1;
                string info = null;
                Towar.pTowar_del(baza, null, mleko, "MLEKO", "test", ref blad, ref info);
                Assert.Equal(0, blad);
                Assert.Equal(chleb, Lista(baza).Single().Towar_id);

                long rodzaj = 0;
                TowarRodzaj.pTowarRodzaj(baza, null, ref rodzaj, 0, false, "SPOZ", "Spożywcze", "", 1, 2, 3, null, null, 1, false, true, false, false, true,
                    false, false, 0, 0m, 0, "", "", 0, "", "", "", "", false, "", false, true, ref blad, ref info);
                Assert.Equal(3, TowarRodzaj.Parse(TowarRodzaj.pTowarRodzaj_lst(baza, null, rodzaj).CreateDataReader()).Single().Typ_id_zak);
            }
        }
    }
}
