using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using SytaVo.SQL;
using SytaVo.SQL.NFirma;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Dane własnej firmy (Firma*) i bazy firm (SysBaza).</summary>
    public class FirmaTests
    {
        short blad = -1;
        string info = null;

        [Fact]
        public void Firma_DaneFirmyArchiwumMpkIBazyFirm()
        {
            using (var baza = Baza.Polacz())
            {
                byte[] logo;
                using (var obraz = new Bitmap(3, 2))
                using (var strumien = new MemoryStream())
                {
                    obraz.Save(strumien, ImageFormat.Png);
                    logo = strumien.ToArray();
                }
                using (var polecenie = baza.CreateCommand())
                {
                    polecenie.CommandText = @"INSERT INTO dbo.Firma (firma_id, czy_osfiz, symbol, nazwa, miejscowosc, nip, uskarbowy_id, konto, logo, esprawozdanie)
VALUES (@id, @nie, 'ABC', 'ABC Sp. z o.o.', 'Kraków', '6762000000', @uskarbowy_id, '', @logo, @id)";
                    polecenie.Parameters.AddWithValue("@id", 1L);
                    polecenie.Parameters.AddWithValue("@nie", false);
                    polecenie.Parameters.AddWithValue("@uskarbowy_id", 1208L);
                    polecenie.Parameters.AddWithValue("@logo", logo);
                    polecenie.ExecuteNonQuery();
                }
                Firma.pFirma(baza, null, 1, false, false, "ABC", "ABC Sp. z o.o.", "", "", null, "PL", "małopolskie", "Kraków", "Kraków", "Rynek", "1", "", "Kraków",
                    "31-001", "Kraków", "6762000000", "", "", "", "", "", 1208, "", "", "", "", null, "", "", "", "", "", 0, ref blad, ref info);
                Assert.Equal(0, blad);
                Firma firma;
                using (var polecenie = baza.CreateCommand())
                {
                    polecenie.CommandText = "SELECT * FROM dbo.Firma";
                    using (var czytnik = polecenie.ExecuteReader())
                        firma = Firma.Parse(czytnik).Single();
                }
                Assert.Equal("ABC Sp. z o.o.", firma.Nazwa);
                Assert.Equal("", firma.Ulica);
                Assert.Equal(1208, firma.Uskarbowy_id);
                Assert.Equal(new Size(3, 2), firma.Logo.Size);

                long styczen = 0, luty = 0;
                FirmaArch.pFirmaArch(baza, null, ref styczen, false, false, "ABC", "ABC s.c.", "", "", null, "PL", "", "", "", "", "", "", "Kraków", "31-001", "Kraków",
                    "6762000000", "", "", "", "", "", "", "", "", "", "", 1208, "", "", "", "", null, new DateTime(2023, 1, 1), new DateTime(2023, 12, 31), ref blad, ref info);
                FirmaArch.pFirmaArch(baza, null, ref luty, false, false, "ABC", "ABC Sp. z o.o.", "", "", null, "PL", "", "", "", "", "", "", "Kraków", "31-001", "Kraków",
                    "6762000000", "", "", "", "", "", "", "", "", "", "", 1208, "", "", "", "", logo, new DateTime(2024, 1, 1), new DateTime(2024, 12, 31), ref blad, ref info);
                DataRow[] archiwum = FirmaArch.pFirmaArch_lst(baza, null, 0).Select("", "firma_id");
                Assert.Equal(new[] { "ABC s.c.", "ABC Sp. z o.o." }, archiwum.Select(r => (string)r["nazwa"]));
                Assert.Equal(new DateTime(2024, 12, 31), (DateTime)archiwum[1]["data_do"]);
                FirmaArch.Dell(baza, null, styczen);
                Assert.Equal(luty, (long)FirmaArch.pFirmaArch_lst(baza, null, 0).Rows.Cast<DataRow>().Single()["firma_id"]);

                long handel = 0, serwis = 0;
                FirmaMpk.pFirmaMpk(baza, null, ref handel, 0, false, "HAN", "Handel", "501-01", true, true, true, false, false, ref blad, ref info);
                FirmaMpk.pFirmaMpk(baza, null, ref serwis, handel, true, "SER", "Serwis", "501-02", true, true, false, false, false, ref blad, ref info);
                long zmieniony = serwis;
                FirmaMpk.pFirmaMpk(baza, null, ref zmieniony, handel, true, "SER", "Serwis i naprawy", "501-02", false, true, false, false, false, ref blad, ref info);
                Assert.Equal(serwis, zmieniony);
                DataRow[] mpk = FirmaMpk.pFirmaMpk_lst(baza, null, 0).Select("", "mpk_id");
                Assert.Equal(new[] { "Handel", "Serwis i naprawy" }, mpk.Select(r => (string)r["nazwa"]));
                Assert.Equal(new[] { true, false }, mpk.Select(r => (bool)r["czy_aktywny"]));
                FirmaMpk.pFirmaMpk_del(baza, null, handel, "HAN", 1, "admin", ref blad, ref info);
                Assert.Equal("SER", (string)FirmaMpk.pFirmaMpk_lst(baza, null, 0).Rows.Cast<DataRow>().Single()["symbol"]);

                // pFirmaBank, pFirmaBankOpe i pFirmaPodatnik biorą id tylko na wejściu: czy wstawić, czy zmienić wiersz, rozstrzyga baza,
                // więc zastępczy serwer nic nie zapisuje, a listy są puste.
                FirmaBank.pFirmaBank(baza, null, 0, true, "PKO", "PKO BP", "", "PL10102010260000000000000001", "BPKOPLPW", "", 1, true, "130-1", "", false, 0, 0, "", "", "", ref blad, ref info);
                FirmaBankOpe.pFirmaBankOpe(baza, null, 0, 1, "PRZ", ref blad, ref info);
                FirmaPodatnik.pFirmaPodatnik(baza, null, 0, "Jan Kowalski", "", "80010112345", 50m);
                Assert.Equal(0, FirmaBank.pFirmaBank_lst(baza, null, 0).Rows.Count + FirmaBankOpe.pFirmaBankOpe_lst(baza, null, 1).Rows.Count + FirmaPodatnik.pFirmaPodatnik_lst(baza, null, 0).Rows.Count);

                Baza.Wykonaj(baza, @"CREATE TABLE dbo.SysBaza (baza_id bigint NOT NULL, symbol varchar(50) NOT NULL, nazwa varchar(100) NOT NULL, czy_aktywna bit NOT NULL)
INSERT INTO dbo.SysBaza (baza_id, symbol, nazwa, czy_aktywna) VALUES (1, 'sBiznes_ABC', 'ABC Sp. z o.o.', 1)
INSERT INTO dbo.SysBaza (baza_id, symbol, nazwa, czy_aktywna) VALUES (2, 'sBiznes_XYZ', 'XYZ', 1)");
                SysBaza.pSysBaza_edit(baza, null, 2, "sBiznes_XYZ", "XYZ s.c.", "admin", ref blad, ref info);
                Assert.Equal(new[] { "ABC Sp. z o.o.", "XYZ s.c." }, SysBaza.pSysBaza_lst(baza, null, 0).Rows.Cast<DataRow>().Select(r => (string)r["nazwa"]));
                Assert.Equal("sBiznes_XYZ", (string)SysBaza.pSysBaza_lst(baza, null, 2).Rows.Cast<DataRow>().Single()["symbol"]);
                blad = -1;
                SysBaza.pSysBaza_create(baza, null, "sBiznes_NOWA", true, "admin", ref blad, ref info);
                SysBaza.pSysBaza_close(baza, null, 1, "sBiznes_ABC", "admin", ref blad, ref info);
                SysBaza.pSysBaza_close_undo(baza, null, 1, "sBiznes_ABC", "admin", ref blad, ref info);
                SysBaza.pSysBaza_delete(baza, null, 1, "sBiznes_ABC", "admin", ref blad, ref info);
                Assert.Equal(0, blad);
            }
        }
    }
}
