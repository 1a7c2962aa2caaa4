using System.Data;
using System.Linq;
using SytaVo.SQL;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Przelewy bankowe i ich typy.</summary>
    public class PrzelewyTests
    {
        [Fact]
        public void PrzelewTyp_DodanyZmienionyListowanyIUsuniety()
        {
            using (var baza = Baza.Polacz())
            {
                short blad = -1;
                string info = null;
                long krajowy = 0, zus = 0;
                PrzelewTyp.pPrzelewTyp(baza, null, ref krajowy, "Krajowy", "110", "Elixir", ref blad, ref info);
                PrzelewTyp.pPrzelewTyp(baza, null, ref zus, "ZUS", "120", "Elixir", ref blad, ref info);
                Assert.Equal(0, blad);
                Assert.NotEqual(krajowy, zus);
                long zmieniony = zus;
                PrzelewTyp.pPrzelewTyp(baza, null, ref zmieniony, "ZUS", "120", "Express", ref blad, ref info);
                Assert.Equal(zus, zmieniony);

                var typy = PrzelewTyp.pPrzelewTyp_lst(baza, null, 0).Rows.Cast<DataRow>().ToList();
                Assert.Equal(new[] { "Krajowy", "ZUS" }, typy.Select(r => (string)r["nazwa"]));
                Assert.Equal("Express", typy[1]["funkcja"]);

                PrzelewTyp.pPrzelewTyp_del(baza, null, krajowy, 1, ref blad, ref info);
                Assert.Equal(zus, (long)PrzelewTyp.pPrzelewTyp_lst(baza, null, 0).Rows.Cast<DataRow>().Single()["przelew_typ_id"]);
            }
        }
    }
}
