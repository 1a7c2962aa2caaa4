using System;
using System.Linq;
using SytaVo.SQL;
using SytaVo.SQL.Typy;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Dokumenty sprzedaży i ustawienia kas fiskalnych.</summary>
    [Collection("Slowniki w pamieci")]
    public class SprzedazTests
    {
        static DokSpr[] Lista(ZenriBex.RalberiaSQLConnection baza) =>
            // gtu/odp/ods -1 ("dowolny") rozstrzyga baza; tu NULL, czyli bez warunku.
            DokSpr.Parse(DokSpr.pDokSpr_lst(baza, null, 0, 0, 0, 0, 0, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
                null, null, 0, "", 0, 0, 0, 0, 0, "", 0, null, null, false, null, null, null, null).CreateDataReader()).ToArray();

        [Fact]
        public void Faktura_DodanaZPozycjamiIPlatnosciaZmienionaZatwierdzanaIUsunieta_OpisyPoprawiane()
        {
            Dokumenty.WczytajStawki();
            using (var baza = Baza.Polacz())
            {
                var pozycje = new DDokPoz { Dokumenty.Pozycja(new DDokPoz.Poz { Magazyn_id = 1 }) };
                var partie = new DDokPozP { new DDokPozP.Poz { Magazyn_id = 1, Towar_id = 7, Partia_id = 3, Ilosc = 3, Cena = 12m } };
                decimal brutto = pozycje.Cast<DDokPoz.Poz>().Sum(p => p.Brutto);
                var platnosc = new DDokPlat { new DDokPlat.Poz { Platnosc_typ_id = 1, Kwota = brutto, Data = new DateTime(2024, 3, 5) } };
                short blad = -1;
                string info = null;
                var data = new DateTime(2024, 3, 5);
                long fv = 0, pa = 0;
                DokSpr.pDokSpr_add(baza, null, ref fv, 1, true, false, false, false, false, null, null, null, 2000, data, data, data.AddDays(14), data, data, 1, 1, 0, 1m, false,
                    brutto, 0, "PKO", "12 1020", 7, "ABC sp. z o.o.", "Kraków", "6750000000", "", 0, "", "", "", "", "", "", "test", 1, 0, pozycje, partie, platnosc, null, null, false, ref blad, ref info);
                DokSpr.pDokSpr_add(baza, null, ref pa, 2, true, true, true, false, false, 3, null, null, 2000, data, data, data, data, data, 1, 1, 0, 1m, false,
                    10m, 0, "", "", 0, "", "", "", "", 0, "", "", "", "", "paragon", "", "test", 1, 0, null, null, null, null, null, false, ref blad, ref info);
                Assert.Equal(0, blad);
                Assert.NotEqual(fv, pa);
                DokSpr.pDokSpr_edit(baza, null, fv, 0, true, 1, true, false, false, false, false, null, null, null, 2000, data, data, data.AddDays(30), data, data, 1, 1, 0, 1m, false,
                    brutto, 0, "PKO", "12 1020", 7, "ABC S.A.", "Kraków", "6750000000", "", 0, "", "", "", "", "", "", "test", 1, 0, pozycje, partie, platnosc, ref blad, ref info);

                Assert.True(DokSpr.UpdateOpisy(baza, fv, "zamówienie 15", "sprzedaż towarów"));
                Assert.False(DokSpr.UpdateOpisy(baza, 999, "", ""));
                DokSpr[] dokumenty = Lista(baza);
                Assert.Equal(new[] { fv, pa }, dokumenty.Select(d => d.Dokspr_id));
                Assert.Equal("ABC S.A.", dokumenty[0].Kontrahent_nazwa);
                Assert.Equal(56.60m, dokumenty[0].Brutto);
                Assert.Equal(data.AddDays(30), dokumenty[0].Data_pla);
                Assert.Equal("zamówienie 15", dokumenty[0].Opis);

                DokSpr.pDokSpr_close(baza, null, 1, new DDane(fv, ""), "test", 1, 0, ref blad, ref info);
                Assert.Equal("", info);
                DokSpr.pDokSpr_del(baza, null, pa, "PA 1/2024", data, 0, 1, "test", ref blad, ref info);
                Assert.Equal(fv, Lista(baza).Single().Dokspr_id);
            }
        }

        [Fact]
        public void ParametryFis_GetWymagaJednegoWiersza_UpdateZmieniaGo()
        {
            using (var baza = Baza.Polacz())
            {
                Baza.Wykonaj(baza, @"CREATE TABLE dbo.ParametryFis (dane_id bigint IDENTITY(1,1) NOT NULL, nazwa_dl smallint NOT NULL, czy_kasa_fis bit NOT NULL, kodplu_dl smallint NOT NULL,
    rodzaj_id bigint NOT NULL, jm_id bigint NOT NULL, czy_kodplu_ean bit NOT NULL, czy_kodplu_edit bit NOT NULL, czy_edit_kodplu bit NOT NULL, czy_edit_nazwa bit NOT NULL, czy_edit_cena bit NOT NULL, czy_edit_ean bit NOT NULL)");
                Assert.Equal("Pobranie parametrów fiskalnych zwróciło nieprawidłową liczbę wierszy (0)", Assert.Throws<Exception>(() => ParametryFis.Get(baza)).Message);
                const string wiersz = @"INSERT INTO dbo.ParametryFis (nazwa_dl, czy_kasa_fis, kodplu_dl, rodzaj_id, jm_id, czy_kodplu_ean, czy_kodplu_edit, czy_edit_kodplu, czy_edit_nazwa, czy_edit_cena, czy_edit_ean)
VALUES (40, 0, 4, 1, 1, 0, 0, 0, 0, 0, 0)";
                Baza.Wykonaj(baza, wiersz);

                ParametryFis.Update(baza, null, 18, true, 6, 3, 2, true, false, true, false, true, false);
                ParametryFis fis = ParametryFis.Get(baza);
                Assert.Equal(new object[] { (short)18, true, (short)6, 3L, 2L, true, false, true, false, true, false },
                    new object[] { fis.Nazwa_dl, fis.Czy_kasa_fis, fis.Kodplu_dl, fis.Rodzaj_id, fis.Jm_id, fis.Czy_kodplu_ean, fis.Czy_kodplu_edit, fis.Czy_edit_kodplu, fis.Czy_edit_nazwa, fis.Czy_edit_cena, fis.Czy_edit_ean });

                Baza.Wykonaj(baza, wiersz);
                Assert.Equal("Pobranie parametrów fiskalnych zwróciło nieprawidłową liczbę wierszy (2)", Assert.Throws<Exception>(() => ParametryFis.Get(baza)).Message);
            }
        }
    }
}
