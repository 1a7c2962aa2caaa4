using System;
using System.Data;
using System.Linq;
using SytaVo.SQL;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Inwentaryzacja magazynu.</summary>
    public class InwentaryzacjaTests
    {
        [Fact]
        public void Inwentaryzacja_ArkuszeIPozycjeDodaneSpisaneZatwierdzaneIUsuniete()
        {
            using (var baza = Baza.Polacz())
            {
                short blad = -1;
                string info = null;
                long roczna = 0, kwartalna = 0;
                var data = new DateTime(2024, 12, 31);
                MagInw.pMagInw(baza, null, 0, ref roczna, 0, data, 1, false, "Prezes", "Kierownik", "Magazynier", 0, 1, 2, 3, true, "roczna", "test", ref blad, ref info);
                MagInw.pMagInw(baza, null, 0, ref kwartalna, 0, data.AddMonths(-3), 1, true, "Prezes", "", "", 4, 1, 2, 3, false, "kwartalna", "test", ref blad, ref info);
                Assert.Equal(0, blad);
                Assert.NotEqual(roczna, kwartalna);
                long zmieniona = kwartalna;
                MagInw.pMagInw(baza, null, 1, ref zmieniona, 0, data.AddMonths(-3), 1, true, "Prezes", "", "", 4, 1, 2, 3, false, "kwartalna III", "test", ref blad, ref info);
                Assert.Equal(kwartalna, zmieniona);
                DataTable arkusze = MagInw.pMagInw_lst(baza, null, 0, 1, null, null, 0, 0, "", null, null, null);
                Assert.Equal(new[] { "roczna", "kwartalna III" }, arkusze.Rows.Cast<DataRow>().Select(r => (string)r["opis"]));

                long kawa = 0, herbata = 0;
                MagInw.pMagInwPoz(baza, null, 0, ref kawa, 1, roczna, 7, 3, 10m, 0m, 12m, "", false, ref blad, ref info);
                MagInw.pMagInwPoz(baza, null, 0, ref herbata, 1, roczna, 8, 0, 5m, 4m, 3m, "", true, ref blad, ref info);
                Assert.NotEqual(0, kawa);
                Assert.NotEqual(kawa, herbata);
                MagInw.updateCzySpisano(baza, null, kawa, true);
                MagInw.pMagInwPoz_del(baza, null, 0, roczna, herbata, ref blad, ref info);
                Assert.Equal(0, blad);

                MagInw.pMagInw_close(baza, null, 1, roczna, "test", ref blad, ref info);
                Assert.Equal("", info);
                MagInw.pMagInw_del(baza, null, 0, kwartalna, "INW 2/2024", "test", ref blad, ref info);
                Assert.Equal(roczna, (long)MagInw.pMagInw_lst(baza, null, 0, 0, null, null, 0, 0, "", null, null, null).Rows.Cast<DataRow>().Single()["maginw_id"]);
            }
        }
    }
}
