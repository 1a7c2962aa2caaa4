using System;
using System.Data;
using System.Linq;
using SytaVo.SQL.Sys;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>RODO, czyli cele przetwarzania, zgody i wnioski o usunięcie danych.</summary>
    public class RodoTests
    {
        short blad = -1;
        string info = null;

        [Fact]
        public void Rodo_CeleZgodyIWnioskiOUsuniecie()
        {
            using (var baza = Baza.Polacz())
            {
                long marketing = 0, kadry = 0;
                SysRodoCel.pSysRodoCel(baza, null, ref marketing, false, true, true, "Marketing", "art. 6 ust. 1 lit. a", true, ref blad, ref info);
                SysRodoCel.pSysRodoCel(baza, null, ref kadry, true, false, false, "Kadry", "art. 6 ust. 1 lit. c", true, ref blad, ref info);
                long zmieniony = marketing;
                SysRodoCel.pSysRodoCel(baza, null, ref zmieniony, false, true, true, "Marketing bezpośredni", "art. 6 ust. 1 lit. a", true, ref blad, ref info);
                Assert.Equal(marketing, zmieniony);
                Assert.Equal(new[] { "Marketing bezpośredni", "Kadry" }, SysRodoCel.pSysRodoCel_lst(baza, null, 0, null, null, null).Rows.Cast<DataRow>().Select(r => (string)r["cel"]));
                Assert.Equal(kadry, (long)SysRodoCel.pSysRodoCel_lst(baza, null, 0, true, null, null).Rows.Cast<DataRow>().Single()["cel_id"]);

                long zgoda1 = 0, zgoda2 = 0;
                SysRodo.pSysRodo(baza, null, ref zgoda1, 0, 7, 0, marketing, new DateTime(2024, 1, 2), null, "admin", ref blad, ref info);
                SysRodo.pSysRodo(baza, null, ref zgoda2, 15, 0, 0, kadry, new DateTime(2024, 2, 1), new DateTime(2029, 1, 31), "admin", ref blad, ref info);
                DataRow[] zgody = SysRodo.pSysRodo_lst(baza, null, 0, null, null, null, null, null, null).Select("", "rodo_id");
                Assert.Equal(new[] { marketing, kadry }, zgody.Select(r => (long)r["cel_id"]));
                Assert.Equal(DBNull.Value, zgody[0]["data_do"]);
                Assert.Equal(new DateTime(2029, 1, 31), (DateTime)zgody[1]["data_do"]);
                Assert.Equal(zgoda1, (long)SysRodo.pSysRodo_lst_cel(baza, null, 0, 0, 7, 0).Rows.Cast<DataRow>().Single()["rodo_id"]);
                SysRodo.pSysRodoUndo(baza, null, zgoda1, null, "admin", ref blad, ref info);
                SysRodo.pSysRodo_del(baza, null, zgoda1, "admin", ref blad, ref info);
                Assert.Equal(zgoda2, (long)SysRodo.pSysRodo_lst(baza, null, kadry, null, null, null, null, null, null).Rows.Cast<DataRow>().Single()["rodo_id"]);
                Assert.Empty(SysRodo.rSysRodoZgoda(baza, null, true, false, 15, 0, 0).Tables);

                long wniosek1 = 0, wniosek2 = 0;
                SysRodoDel.pSysRodoDel(baza, null, ref wniosek1, 0, 7, 0, new DateTime(2024, 5, 6), "Prośba e-mailem", "admin", null, "", null, "", ref blad, ref info);
                SysRodoDel.pSysRodoDel(baza, null, ref wniosek2, 15, 0, 0, new DateTime(2024, 6, 1), "", "admin", new DateTime(2024, 6, 3), "admin", new DateTime(2024, 6, 3), "Jan K.", ref blad, ref info);
                Assert.NotEqual(wniosek1, wniosek2);
                SysRodoDel.pSysRodoDel_del(baza, null, wniosek1, "admin", ref blad, ref info);
                SysRodoCel.pSysRodoCel_del(baza, null, marketing, "admin", ref blad, ref info);
                Assert.Equal(0, blad);
                Assert.Equal("", info);
                Assert.Equal(kadry, (long)SysRodoCel.pSysRodoCel_lst(baza, null, 0, null, null, null).Rows.Cast<DataRow>().Single()["cel_id"]);
            }
        }
    }
}
