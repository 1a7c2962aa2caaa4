using System;
using System.Data;
using System.Linq;
using SytaVo.SQL.Finanse;
using SytaVo.SQL.Typy;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Dokumenty księgowe i ich pozycje, dzienniki, typy dokumentów, foldery, import dokumentów.</summary>
    public class DokumentyKsiegoweTests
    {
        [Fact]
        public void DokumentIPozycje_WFolderzeTypuZDziennika_DodaneZmienioneListowaneIUsuniete()
        {
            using (var baza = Baza.Polacz())
            {
                short blad = -1;
                string info = null;
                long dziennik = 0, typ = 0, folder = 0;
                FinDziennik.pFinDziennik(baza, null, ref dziennik, "BNK", "Bank", ref blad, ref info);
                FinDokTyp.pFinDokTyp(baza, null, ref typ, true, "Wyciąg bankowy", "WB/#/MM", 4, "0", 1, dziennik, true, "test", ref blad, ref info);
                FinFolder.pFinFolder(baza, null, ref folder, "Bank PKO", 1, true, typ, new byte[] { 1, 2, 3 }, ref blad, ref info);
                Assert.Equal(dziennik, (long)FinDokTyp.pFinDokTyp_lst(baza, typ).Rows[0]["dziennik_id"]);
                Assert.Equal(new byte[] { 1, 2, 3 }, (byte[])FinFolder.pFinFolder_lst(baza, folder).Rows[0]["ikonka"]);

                long styczen = 0, luty = 0;
                var dzien = new DateTime(2024, 1, 31);
                FinDok.pFinDok(baza, null, 0, ref styczen, 1, folder, typ, "WB/1/01", dzien, dzien, dzien, false, false, false, "Wyciąg 1", "test", ref blad, ref info);
                FinDok.pFinDok(baza, null, 0, ref luty, 1, folder, typ, "WB/2/02", dzien.AddDays(29), dzien.AddDays(29), dzien.AddDays(29), false, false, false, "Wyciąg 2", "test", ref blad, ref info);
                FinDok.pFinDok(baza, null, 1, ref luty, 1, folder, typ, "WB/2/02", dzien.AddDays(29), dzien.AddDays(29), dzien.AddDays(29), false, false, false, "Wyciąg 2 poprawiony", "test", ref blad, ref info);
                Assert.Equal(new[] { "Wyciąg 1", "Wyciąg 2 poprawiony" },
                    FinDok.pFinDok_lst(baza, null, 0, 1, typ, dzien.AddDays(-30), dzien.AddDays(30), null).Rows.Cast<DataRow>().Select(r => (string)r["opis"]));

                var bank = new DFinKonto();
                bank.Add(130, "130");
                long wplata = 0, oplata = 0;
                FinDok.pFinDokPoz(baza, null, ref wplata, styczen, 1, bank, new DFinKonto(), "WB/1/01", dzien, dzien, dzien, false, false, dzien, 100m, 100m, 0m, 1, false, 1m, "Wpłata", "test", ref blad, ref info);
                FinDok.pFinDokPoz(baza, null, ref oplata, styczen, 2, null, bank, "WB/1/01", dzien, dzien, dzien, false, false, dzien, 5m, 5m, 0m, 1, false, 1m, "Opłata", "test", ref blad, ref info);
                Assert.NotEqual(wplata, oplata);
                FinDok.pFinDokPoz_del(baza, null, 0, wplata, 1, "test", ref blad, ref info);
                FinDok.pFinDok_del(baza, null, 0, luty, "WB/2/02", 1, "test", ref blad, ref info);
                Assert.Equal(0, blad);
                Assert.Equal(styczen, (long)FinDok.pFinDok_lst(baza, null, 0, 1, 0, dzien, dzien, null).Rows.Cast<DataRow>().Single()["findok_id"]);
            }
        }

        [Fact]
        public void DFinDokImp_WysylaWierszeBezIdZostawiajacGoBazie_ParseJeOdczytuje()
        {
            var import = new DFinDokImp();
            var data = new DateTime(2024, 3, 5);
            import.Add(new DFinDokImp.Poz(99, 1, "Bank", "WB", "1/03", "WB/1/03", "Wyciąg", data, data, data, data, 1, "130", "201-0001", 10m, 43m, "EUR", 4.3m, "P1", "FV 1/03", data.AddDays(14), 0m, "Zapłata"));
            import.Add(new DFinDokImp.Poz(98, 1, "Bank", "WB", "1/03", "WB/1/03", "Wyciąg", data, data, data, data, 2, "402", "130", 1m, 1m, "PLN", 1m, "P2", "", data, 0m, "Prowizja"));

            DataTable wyslane = Tvp.Tabela(import);
            Assert.Equal(23, wyslane.Columns.Count);
            Assert.True(wyslane.Rows.Cast<DataRow>().All(r => r.IsNull("dane_id")));
            var odczytane = DFinDokImp.Poz.Parse(wyslane.CreateDataReader());
            Assert.Equal(new[] { "201-0001", "130" }, odczytane.Select(p => p.Konto_ma));
            Assert.Equal(new short[] { 1, 2 }, odczytane.Select(p => p.Nrpoz));
            Assert.Equal(0, odczytane[0].Dane_id);
            Assert.Equal(new[] { 43m, 4.3m }, new[] { odczytane[0].Kwota_pln, odczytane[0].Kurs });
            Assert.Equal(data.AddDays(14), odczytane[0].Data_pla);
            Assert.Equal("Zapłata", odczytane[0].Opisp);
        }

        [Fact]
        public void PIco_lst_CzytaIkonyFolderow()
        {
            using (var baza = Baza.Polacz())
            {
                foreach (var ikonka in new[] { new byte[] { 1, 2 }, new byte[] { 3 } })
                    using (var polecenie = baza.CreateCommand())
                    {
                        polecenie.CommandText = "INSERT INTO dbo.FinFolderIco (ikonka_id, ikonka) VALUES (@id, @ikonka)";
                        polecenie.Parameters.AddWithValue("@id", (long)ikonka[0]);
                        polecenie.Parameters.AddWithValue("@ikonka", ikonka);
                        polecenie.ExecuteNonQuery();
                    }
                DataTable ikony = FinFolder.pIco_lst(baza);
                Assert.Equal(new long[] { 1, 3 }, ikony.Rows.Cast<DataRow>().Select(r => (long)r["ikonka_id"]));
                Assert.Equal(new byte[] { 1, 2 }, (byte[])ikony.Rows[0]["ikonka"]);
            }
        }
    }
}
