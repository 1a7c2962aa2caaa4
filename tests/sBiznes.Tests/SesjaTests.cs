using System;
using System.Data;
using SytaVo.SQL;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Start i zamknięcie programu, wersja bazy, blokady, kopie i dziennik zdarzeń.</summary>
    public class SesjaTests
    {
        short blad = -1;
        string info = null;

        [Fact]
        public void Sesja_StartBlokadaKopiaZamkniecie_WersjaBazyIDokumentWersji()
        {
            using (var baza = Baza.Polacz())
            {
                // Start, blokada rekordu, kopia i zamknięcie to logika bazy: tu procedury są przyjęte, a ich wyjścia wracają w swoich typach.
                bool czyInfo = true;
                Assert.Equal(0, App.pAppStart(baza, 1, ref czyInfo).Rows.Count);
                App.pAppBlock(baza, null, 1, "admin", true, 12, 345, ref blad, ref info);
                Assert.Equal("", info);
                blad = -1;
                App.sBackup(baza, 1, ref blad, ref info);
                Assert.Equal(0, blad);
                blad = -1;
                Assert.Null(App.pAppClose(baza, null, 1, "admin", 0, ref blad, ref info));
                Assert.Equal(0, blad);
                // pZapis nie ma id: wpis do dziennika robi baza, więc zastępczy serwer nic nie zapisuje.
                Zapis.pZapis(baza, null, "admin", "Sprzedaż", "FV 1/2024", "Zatwierdzono", true);
                Assert.Equal(0, Zapis.pZapis_lst(baza, null).Rows.Count);

                Baza.Wykonaj(baza, "CREATE TABLE dbo.SysVer (sysver_id bigint IDENTITY(1,1) NOT NULL, wersja varchar(20) NOT NULL, data_ins datetime NOT NULL)");
                Assert.Null(SysVer.Get(baza, null));
                Baza.Wykonaj(baza, @"INSERT INTO dbo.SysVer (wersja, data_ins) VALUES ('24.1.3', '2024-01-10')
INSERT INTO dbo.SysVer (wersja, data_ins) VALUES ('24.2.0.17', '2024-03-05')");
                SysVer wersja = SysVer.Get(baza, null);
                Assert.Equal(2, wersja.SysVer_id);
                Assert.Equal(new Version(24, 2, 0, 17), wersja.Wersja);
                Assert.Equal(new DateTime(2024, 3, 5), wersja.Data_ins);

                var dokument = new byte[] { 0x7B, 0x5C, 0x72, 0x74, 0x66 };
                using (var polecenie = baza.CreateCommand())
                {
                    polecenie.CommandText = "INSERT INTO dbo.AppWersja (wersja_id, dokument) VALUES (@wersja_id, @dokument)";
                    polecenie.Parameters.AddWithValue("@wersja_id", 7L);
                    polecenie.Parameters.AddWithValue("@dokument", dokument);
                    polecenie.ExecuteNonQuery();
                }
                Assert.Equal(dokument, (byte[])App.AppWersjaGetDokument(baza, null, 7));
                Assert.Null(App.AppWersjaGetDokument(baza, null, 8));
            }
        }

        [Fact]
        public void ServerBlokada_ZasobTrzymanyPrzezInnePolaczenieNiedostepnyDoZwolnienia()
        {
            string nazwa = "test_" + Guid.NewGuid().ToString("N");
            using (var pierwsze = Baza.Polacz(nazwa))
            using (var drugie = Baza.Polacz(nazwa))
            {
                Assert.True(ServerBlokada.GetAppLock(pierwsze, "DokSpr:15", ServerBlokada.LockMode.Exclusive, ServerBlokada.LockOwner.Session, 0));
                Assert.False(ServerBlokada.GetAppLock(drugie, "DokSpr:15", ServerBlokada.LockMode.Exclusive, ServerBlokada.LockOwner.Session, 0));
                Assert.True(ServerBlokada.GetAppLock(drugie, "DokSpr:16", ServerBlokada.LockMode.Exclusive, ServerBlokada.LockOwner.Session, 0));
                Assert.False(ServerBlokada.RelaseAppLock(drugie, "DokSpr:15", ServerBlokada.LockOwner.Session));

                Assert.True(ServerBlokada.RelaseAppLock(pierwsze, "DokSpr:15", ServerBlokada.LockOwner.Session));
                Assert.True(ServerBlokada.GetAppLock(drugie, null, "DokSpr:15", ServerBlokada.LockMode.Shared, ServerBlokada.LockOwner.Session, 0));
            }
        }
    }
}
