using System;
using System.Data;
using System.Linq;
using SytaVo.SQL;
using SytaVo.SQL.Typy;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Dokumenty magazynowe i miejsca składowania partii.</summary>
    [Collection("Slowniki w pamieci")]
    public class MagazynyTests
    {
        [Fact]
        public void DokumentMagazynowy_DodanyZPozycjamiZmienionyZatwierdzanyIUsuniety_PartieWMiejscach()
        {
            Dokumenty.WczytajStawki();
            using (var baza = Baza.Polacz())
            {
                short blad = -1;
                string info = null;
                var data = new DateTime(2024, 3, 4);
                var pozycje = new DDokPoz { Dokumenty.Pozycja(new DDokPoz.Poz { Magazyn_id = 1 }) };
                long pz = 0, wz = 0;
                DokMag.pDokMag_add(baza, null, ref pz, 1, false, 0, data, 7, "ABC", "Kraków", 0, "", "", 1, 0, 0, "dostawa", "FV 1/2024", data, 0, 0, 0, 0, 0, 0, 0, "test", pozycje, ref blad, ref info);
                DokMag.pDokMag_add(baza, null, ref wz, 2, false, 0, data, 8, "XYZ", "Tarnów", 0, "", "", 1, 0, 0, "", "", null, 0, 0, 0, 0, 0, 0, 0, "test", null, ref blad, ref info);
                Assert.Equal(0, blad);
                Assert.NotEqual(pz, wz);
                DokMag.pDokMag_edit(baza, null, true, wz, 2, data, 8, "XYZ", "Tarnów", 0, "", "", 1, 0, 0, "wydanie", "", null, 0, 0, 0, 0, 0, 0, 0, "test", pozycje, ref blad, ref info);

                DataTable dokumenty = DokMag.pDokMag_lst(baza, null, 0, 0, null, null, 0, null, null, 0, 0, "", 0);
                Assert.Equal(new[] { "dostawa", "wydanie" }, dokumenty.Rows.Cast<DataRow>().Select(r => (string)r["opis"]));
                Assert.Equal(DBNull.Value, dokumenty.Rows[1]["dokument_data"]);

                DokMag.pDokMag_close(baza, null, 1, new DDane(pz, ""), 1, "test", ref blad, ref info);
                Assert.Equal(0, blad);
                Assert.Equal("", info);
                DokMag.pDokMag_del(baza, null, wz, 1, 1, "test", ref blad, ref info);
                Assert.Equal(pz, (long)DokMag.pDokMag_lst(baza, null, 0, 0, null, null, 0, null, null, 0, 0, "", 0).Rows.Cast<DataRow>().Single()["dokmag_id"]);

                long regal = 0, polka = 0;
                TowarPartia.pTowarPartiaMSkl(baza, null, ref regal, 1, 10, 5, 0, 7, 3, 2m, "test", ref blad, ref info);
                TowarPartia.pTowarPartiaMSkl(baza, null, ref polka, 1, 11, 5, 0, 7, 3, 1m, "test", ref blad, ref info);
                Assert.NotEqual(0, regal);
                Assert.NotEqual(regal, polka);
                Assert.Equal(new[] { 10L, 11L }, TowarPartia.pTowarPartiaMSkl_lst(baza, null, 0, 0).Rows.Cast<DataRow>().Select(r => (long)r["miejsce_id"]));
            }
        }
    }
}
