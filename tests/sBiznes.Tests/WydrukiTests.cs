using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SytaVo.SQL;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Wzory wydruków, kolejka e-maili z załącznikami, pliki dołączone do rekordów i notatki.</summary>
    public class WydrukiTests
    {
        short blad = -1;
        string info = null;

        [Fact]
        public void Wydruki_WzoryMaileZalacznikiINotatki()
        {
            using (var baza = Baza.Polacz())
            {
                long faktura = 0, paragon = 0;
                WdrDok.pWdrDok(baza, null, ref faktura, 0, "Faktura VAT", false, "rDokSpr.rdlc");
                WdrDok.pWdrDok(baza, null, ref paragon, 0, "Paragon", true, "rDokSprTXT.rdlc");
                long zmieniony = faktura;
                WdrDok.pWdrDok(baza, null, ref zmieniony, 0, "Faktura VAT (kopia)", false, "rDokSpr.rdlc");
                Assert.Equal(faktura, zmieniony);
                List<WdrDok> wzory = WdrDok.Parse(WdrDok.pWdrDok_lst(baza, 0, true).CreateDataReader());
                Assert.Equal(new[] { "Faktura VAT (kopia)", "Paragon" }, wzory.Select(w => w.Nazwa));
                Assert.Equal(new[] { false, true }, wzory.Select(w => w.Czy_printer_bilet));
                Assert.Equal("rDokSprTXT.rdlc", wzory[1].Raport);

                long fakturaSprzedazy = 0, paragonSprzedazy = 0;
                WdrDokObiekt.pWdrDokObiekt(baza, null, ref fakturaSprzedazy, 20, 3, faktura, true, "Oryginał i kopia", 2, ref blad, ref info);
                WdrDokObiekt.pWdrDokObiekt(baza, null, ref paragonSprzedazy, 20, 4, paragon, true, "", 1, ref blad, ref info);
                List<WdrDokObiekt> przypisane = WdrDokObiekt.Parse(WdrDokObiekt.pWdrDokObiekt_lst(baza, null, 0, 20, 0, 0).CreateDataReader());
                Assert.Equal(new[] { faktura, paragon }, przypisane.Select(p => p.Wdrdok_id));
                Assert.Equal(new short[] { 2, 1 }, przypisane.Select(p => p.Ilosc));
                WdrDokObiekt.pWdrDokObiekt_del(baza, null, paragonSprzedazy, "admin", ref blad, ref info);
                Assert.Equal("Oryginał i kopia", WdrDokObiekt.Parse(WdrDokObiekt.pWdrDokObiekt_lst_combo(baza, null, 20, 0, 0).CreateDataReader()).Single().Opis);
                WdrDok.pWdrDok_del(baza, null, paragon, "Paragon", "admin", ref blad, ref info);
                Assert.Equal(faktura, WdrDok.Parse(WdrDok.pWdrDok_lst(baza, 0, false).CreateDataReader()).Single().Wdrdok_id);

                long mail1 = 0, mail2 = 0;
                byte[] pdf = { 0x25, 0x50, 0x44, 0x46 };
                MailDok.pMailDok(baza, null, ref mail1, 7, 20, 101, "biuro@klient.pl", false, "Faktura 1/2024", "W załączeniu faktura.", pdf, "FV_1_2024.pdf", 1, "admin", ref blad, ref info);
                MailDok.pMailDok(baza, null, ref mail2, 8, 20, 102, "kasa@inny.pl", false, "Faktura 2/2024", "", null, "", 1, "admin", ref blad, ref info);
                MailDok.pMailDokWys(baza, null, mail1, null, "", "admin", ref blad, ref info);
                DataRow[] kolejka = MailDok.pMailDok_lst(baza, null, 0, true, 0, null, null, 1).Select("", "maildok_id");
                Assert.Equal(new[] { "biuro@klient.pl", "kasa@inny.pl" }, kolejka.Select(r => (string)r["email"]));
                Assert.Equal(pdf, (byte[])kolejka[0]["zalacznik"]);
                Assert.Equal(DBNull.Value, kolejka[1]["zalacznik"]);
                MailDok.pMailDok_del(baza, null, mail1, 1, "admin", ref blad, ref info);
                Assert.Equal(mail2, (long)MailDok.pMailDok_lst(baza, null, 0, false, 8, DateTime.Today, DateTime.Today, 1).Rows.Cast<DataRow>().Single()["maildok_id"]);

                long umowa = 0, skan = 0;
                string plik = null;
                // @plik (nazwa pliku w magazynie) nadaje baza; zastępczy serwer odsyła NULL, więc rzutowanie na końcu wywołania pada,
                // po zapisaniu wiersza i przepisaniu jego id.
                Assert.Throws<InvalidCastException>(() => ObiektPlik.pObiektPlik(baza, null, ref umowa, ref plik, "pdf", 12, 7, "Umowa", "Umowa ramowa", "admin", ref blad, ref info));
                Assert.Throws<InvalidCastException>(() => ObiektPlik.pObiektPlik(baza, null, ref skan, ref plik, "jpg", 12, 7, "Skan", "", "admin", ref blad, ref info));
                List<ObiektPlik> pliki = ObiektPlik.Parse(ObiektPlik.pObiektPlik_lst(baza, null, 7).CreateDataReader());
                Assert.Equal(new[] { umowa, skan }, pliki.Select(p => p.Plik_id));
                Assert.Equal(new[] { "Umowa ramowa", "" }, pliki.Select(p => p.Opis));
                ObiektPlik.pObiektPlik_del(baza, null, umowa, "Umowa", "", 1, "admin", ref blad, ref info);
                Assert.Equal(skan, ObiektPlik.Parse(ObiektPlik.pObiektPlik_lst(baza, null, 7).CreateDataReader()).Single().Plik_id);

                long nota1 = 0, nota2 = 0;
                ObiektNota.pObiektNota(baza, null, ref nota1, 12, 7, "Klient prosi o kontakt", false, 1, 1, "admin", ref blad, ref info);
                ObiektNota.pObiektNota(baza, null, ref nota2, 12, 7, "Rabat 5%", true, 1, 1, "admin", ref blad, ref info);
                long zmieniona = nota1;
                ObiektNota.pObiektNota(baza, null, ref zmieniona, 12, 7, "Klient prosi o kontakt po 15:00", false, 1, 1, "admin", ref blad, ref info);
                DataRow[] noty = ObiektNota.pObiektNota_lst(baza, null, 7, 1).Select("", "nota_id");
                Assert.Equal(new[] { "Klient prosi o kontakt po 15:00", "Rabat 5%" }, noty.Select(r => (string)r["nota"]));
                Assert.Equal(new[] { false, true }, noty.Select(r => (bool)r["czy_tajne"]));
                ObiektNota.pObiektNota_del(baza, null, nota2, 1, "admin", ref blad, ref info);
                Assert.Equal(nota1, (long)ObiektNota.pObiektNota_lst(baza, null, 7, 1).Rows.Cast<DataRow>().Single()["nota_id"]);
                Assert.Equal("", ObiektNota.GetText(baza, null, 0, 12, 8, 1));
            }
        }
    }
}
