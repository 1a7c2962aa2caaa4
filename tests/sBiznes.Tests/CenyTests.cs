using System;
using System.Linq;
using SytaVo.SQL;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Ceny towarów i cenniki.</summary>
    public class CenyTests
    {
        [Fact]
        public void CenyTowaruICenniki_DodaneZmienioneCzytanePrzezParseIUsuniete()
        {
            using (var baza = Baza.Polacz())
            {
                short blad = -1, tryb = 1;
                string info = null;
                long detal = 0, hurt = 0;
                var od = new DateTime(2024, 1, 1);
                TowarCeny.pTowarCeny(baza, null, ref detal, ref tryb, 7, 1, "Detaliczna", 10m, 12.30m, true, false, null, null, "test", ref blad, ref info);
                TowarCeny.pTowarCeny(baza, null, ref hurt, ref tryb, 7, 2, "Hurtowa", 8m, 9.84m, false, true, od, od.AddMonths(1), "test", ref blad, ref info);
                Assert.Equal(0, blad);
                Assert.Equal(1, tryb);
                Assert.NotEqual(detal, hurt);
                long zmieniona = hurt;
                TowarCeny.pTowarCeny(baza, null, ref zmieniona, ref tryb, 7, 2, "Hurtowa", 7.5m, 9.23m, false, true, od, od.AddMonths(1), "test", ref blad, ref info);
                Assert.Equal(hurt, zmieniona);

                var ceny = TowarCeny.Parse(TowarCeny.pTowarCeny_lst(baza, null, 0, 7).CreateDataReader());
                Assert.Equal(new[] { "Detaliczna", "Hurtowa" }, ceny.Select(c => c.Nazwa));
                Assert.Equal(new[] { 10m, 7.5m }, ceny.Select(c => c.Cenan));
                Assert.Equal(new[] { 1L, 2L }, ceny.Select(c => c.Rodzaj_id));
                Assert.True(ceny[0].Czy_detal);
                Assert.Null(ceny[0].Okres_od);
                Assert.Equal(od.AddMonths(1), ceny[1].Okres_do);
                Assert.True(ceny[1].Czy_promocja);

                TowarCeny.pTowarCeny_del(baza, null, detal, "Detaliczna", "test", ref blad, ref info);
                Assert.Equal(hurt, TowarCeny.Parse(TowarCeny.pTowarCeny_lst(baza, null, 0, 7).CreateDataReader()).Single().Towar_ceny_id);

                long zima = 0, lato = 0;
                TowarCennik.pTowarCennik(baza, null, ref zima, "Zima", "test", ref blad, ref info);
                TowarCennik.pTowarCennik(baza, null, ref lato, "Lato", "test", ref blad, ref info);
                long pozycja = 0;
                TowarCennik.pTowarCennikPoz(baza, null, ref pozycja, lato, 3, "Napoje", 25m, 0.1m, 1, true, false, true, null, null, 1, "test", ref blad, ref info);
                Assert.NotEqual(0, pozycja);
                Assert.Equal(new[] { zima, lato }, TowarCennik.Parse(TowarCennik.pTowarCennik_lst(baza, null, 0).CreateDataReader()).Select(c => c.Cennik_id));
                TowarCennik.pTowarCennik_del(baza, null, zima, "Zima", "test", ref blad, ref info);
                Assert.Equal("Lato", TowarCennik.Parse(TowarCennik.pTowarCennik_lst(baza, null, 0).CreateDataReader()).Single().Nazwa);
            }
        }
    }
}
