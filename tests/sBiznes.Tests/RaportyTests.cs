using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SytaVo.SQL;
using SytaVo.SQL.Typy;
using SytaVo.SQL.WdrRap;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Raporty użytkownika (WdrRap) i dołączone procedury (SysRun).</summary>
    public class RaportyTests
    {
        short blad = -1;
        string info = null;

        [Fact]
        public void Raporty_DefinicjeParametryIProcedury()
        {
            using (var baza = Baza.Polacz())
            {
                long sprzedaz = 0, zakupy = 0;
                WdrRapDef.pWdrRapDef(baza, null, ref sprzedaz, "Sprzedaż", "Sprzedaż wg kontrahentów", "SELECT * FROM dbo.WdrRapDefPrm", "", false, true, false, ref blad, ref info, (int)WdrRapDefTyp.List, 0, 12, false);
                WdrRapDef.pWdrRapDef(baza, null, ref zakupy, "Zakupy", "", "EXEC rZakupy", "", true, false, false, ref blad, ref info, (int)WdrRapDefTyp.Matrix, sprzedaz, 12, true);
                long zmieniony = zakupy;
                WdrRapDef.pWdrRapDef(baza, null, ref zmieniony, "Zakupy wg dostawców", "", "EXEC rZakupy", "", true, false, true, ref blad, ref info, (int)WdrRapDefTyp.Matrix, sprzedaz, 12, true);
                Assert.Equal(zakupy, zmieniony);
                Assert.True(WdrRapDef.SetPoprawny(baza, null, sprzedaz, true));
                Assert.False(WdrRapDef.SetPoprawny(baza, null, 999, true));

                List<WdrRapDef> raporty = WdrRapDef.Parse(WdrRapDef.pWdrRapDef_lst(baza, null, 0, 0, 1).CreateDataReader());
                Assert.Equal(new[] { "Sprzedaż", "Zakupy wg dostawców" }, raporty.Select(r => r.Nazwa));
                Assert.Equal(new[] { true, true }, raporty.Select(r => r.Czy_ok));
                Assert.Equal((int)WdrRapDefTyp.Matrix, raporty[1].Typ);
                Assert.Equal(sprzedaz, raporty[1].RapDef_id_nad);
                Assert.True(raporty[1].Czy_edit);
                Assert.Equal(zakupy, WdrRapDef.Parse(WdrRapDef.pWdrRapDef_lst(baza, null, 0, (int)WdrRapDefTyp.Matrix, 1).CreateDataReader()).Single().RapDef_id);

                long od = 0, kontrahent = 0;
                WdrRapDefPrm.pWdrRapDefPrm(baza, null, ref od, sprzedaz, 2, 1, "Data od", "@data_od", "", "", 0, ref blad, ref info);
                WdrRapDefPrm.pWdrRapDefPrm(baza, null, ref kontrahent, sprzedaz, 1, 2, "Kontrahent", "@kontrahent_id", "", "SELECT kontrahent_id, nazwa FROM dbo.Kontrahent", 1, ref blad, ref info);
                List<WdrRapDefPrm> parametry = WdrRapDefPrm.pWdrRapDefPrm_lst(baza, 0, sprzedaz);
                Assert.Equal(new[] { "Data od", "Kontrahent" }, parametry.Select(p => p.Label));
                Assert.Equal(new short[] { 2, 1 }, parametry.Select(p => p.Typ_id));
                Assert.Equal(1, parametry[1]._Combo_typ);
                WdrRapDefPrm.pWdrRapDefPrm_del(baza, null, od, ref blad, ref info);
                Assert.Equal(kontrahent, WdrRapDefPrm.pWdrRapDefPrm_lst(baza, 0, 0).Single().Exprapprm_id);
                Assert.Equal("Kontrahent", (string)WdrRapDef.Proc_exec(baza, null, raporty[0].Exe_sql).Rows[0]["label"]);

                WdrRapDef.pWdrRapDef_del(baza, null, zakupy, (int)WdrRapDefTyp.Matrix, ref blad, ref info);
                Assert.Equal(sprzedaz, WdrRapDef.Parse(WdrRapDef.pWdrRapDef_lst(baza, null, 0, 0, 1).CreateDataReader()).Single().RapDef_id);

                long eksport = 0, import = 0;
                SysRun.pSysRun(baza, null, ref eksport, "Eksport EDI", "frmDokSpr", "pEdiEksport", "", true, false, true, false, "", true, "windows-1250", ";", 1, true, "admin", ref blad, ref info);
                SysRun.pSysRun(baza, null, ref import, "Import cennika", "frmTowar", "pCennikImport", "", false, false, false, true, "utf-8", false, "", "\t", 2, false, "admin", ref blad, ref info);
                List<SysRun> procedury = SysRun.Parse(SysRun.pSysRun_lst(baza, null, 0).CreateDataReader());
                Assert.Equal(new[] { "pEdiEksport", "pCennikImport" }, procedury.Select(p => p.Procedura));
                Assert.Equal(new[] { "windows-1250", "" }, procedury.Select(p => p.Strkod_out));
                Assert.Equal(new[] { true, false }, procedury.Select(p => p.Aktywny));
                Assert.Equal("Import cennika", SysRun.Parse(SysRun.pSysRun_lst(baza, null, import).CreateDataReader()).Single().Nazwa);
                var dokumenty = new DDane();
                dokumenty.Add(15);
                blad = -1;
                Assert.Equal(0, SysRun.Execute(baza, null, procedury[0].Procedura, 1, 3, dokumenty, null, "", ref blad, ref info).Rows.Count);
                Assert.Equal(0, blad);
            }
        }

        [Fact]
        public void WdrRapDefPrm_WartosciParametrowJakoLiteralySQL()
        {
            var prm = new WdrRapDefPrm(1, 1, 2, 1, "Okres", "@data_od", "@data_do", "", "", 0)
            {
                Param1Value = new DateTime(2024, 3, 15, 13, 45, 10),
                Param2Value = "Kowalski",
            };
            Assert.Equal("'03/15/2024 00:00:00'", prm.Param1String);
            Assert.Equal("'Kowalski'", prm.Param2String);

            prm.Param1Value = 1205L;
            prm.Param2Value = null;
            Assert.Equal("1205", prm.Param1String);
            Assert.Equal("null", prm.Param2String);
        }
    }
}
