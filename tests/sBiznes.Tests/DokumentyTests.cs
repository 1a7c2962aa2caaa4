using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.SqlServer.Server;
using sBiznes.SQL;
using SytaVo.SQL;
using SytaVo.SQL.Dok;
using SytaVo.SQL.Typy;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Stawki VAT testów pozycji dokumentów (23% pierwsza, 8%, 0% eksport) i odczyt rekordów parametrów tabelarycznych.</summary>
    static class Dokumenty
    {
        /// <summary>Wczytuje do pamięci procesu stawki 1 = 23%, 2 = 8%, 4 = 0% (albo żadnej); klasy, które tego używają, są w kolekcji "Slowniki w pamieci".</summary>
        public static void WczytajStawki(bool zadnej = false)
        {
            using (var baza = Baza.Polacz())
            {
                Baza.Wykonaj(baza, "CREATE TABLE dbo.Vat (vat_id bigint NOT NULL, kod varchar(5) NOT NULL, nazwa varchar(50) NOT NULL, procent smallint NOT NULL, kod_df varchar(5) NOT NULL, konto varchar(20) NOT NULL)"
                    + (zadnej ? "" : @"
INSERT INTO dbo.Vat (vat_id, kod, nazwa, procent, kod_df, konto) VALUES (1, '23', 'Stawka 23%', 23, 'A', '221-1')
INSERT INTO dbo.Vat (vat_id, kod, nazwa, procent, kod_df, konto) VALUES (2, '8', 'Stawka 8%', 8, 'B', '221-2')
INSERT INTO dbo.Vat (vat_id, kod, nazwa, procent, kod_df, konto) VALUES (4, '0', 'Eksport 0%', 0, 'C', '221-4')"));
                StawkiVAT.Load(baza);
            }
        }

        /// <summary>Pozycja 3 × 19,99 zł z rabatem 12,55% i stawką 8%.</summary>
        public static T Pozycja<T>(T poz) where T : DDokPoz.Poz
        {
            poz.Towar_id = 7;
            poz.Towar = "Kawa 250 g";
            poz.Vat_id = 2;
            poz.Ilosc = 3;
            poz.Cena = 19.99m;
            poz.Rabat = 12.55m;
            return poz;
        }
    }

    /// <summary>Bufor pozycji, metryki dokumentów.</summary>
    [Collection("Slowniki w pamieci")]
    public class DokumentyTests
    {
        [Fact]
        public void Bufor_PozycjeLiczonePrzezPozZapisaneICzytanePrzezParseBezZmian()
        {
            Dokumenty.WczytajStawki();
            using (var baza = Baza.Polacz())
            {
                var kawa = Dokumenty.Pozycja(new DDokPoz.Poz { Magazyn_id = 1, Opis = "promocja" });
                var herbata = new DDokPoz.Poz { Towar_id = 8, Towar = "Herbata", Magazyn_id = 1, Vat_id = 4, Ilosc = 2, Cena = 5m };
                var partie = new DDokPozP { new DDokPozP.Poz { Magazyn_id = 1, Towar_id = 7, Partia_id = 3, Ilosc = 3, Cena = 12m } };
                short blad = -1;
                string info = null;
                var id = new long[2];
                var pozycje = new[] { kawa, herbata };
                for (int i = 0; i < 2; i++)
                {
                    DDokPoz.Poz p = pozycje[i];
                    Bufor.pBufor(baza, null, ref id[i], 0, 5, p.Magazyn_id, p.Towar_id, p.Towar, p.Ilosc, p.Jm_id, p.Cenbaz, p.Cena, p.Rabat, p.Cenan, p.Cenab,
                        p.Vat_id, p.Vat_prc, p.Netto, p.Vat, p.Brutto, p.Opis, "test", i == 0 ? partie : null, ref blad, ref info);
                    Assert.Equal(0, blad);
                }
                Assert.NotEqual(id[0], id[1]);

                List<DDokPoz.Poz> odczytane = DDokPoz.Poz.Parse(Bufor.pBufor_lst(baza, null, 5, 0, 0).Tables[0].CreateDataReader());
                Assert.Equal(2, odczytane.Count);
                Assert.Equal(0, odczytane[0].CompareTo(kawa));
                Assert.Equal(0, odczytane[1].CompareTo(herbata));
                Assert.Equal(56.60m, odczytane[0].Brutto);

                Bufor.pBufor_del(baza, null, id[0], 5, "test", ref blad, ref info);
                Assert.Equal("Herbata", DDokPoz.Poz.Parse(Bufor.pBufor_lst(baza, null, 5, 0, 0).Tables[0].CreateDataReader()).Single().Towar);

                long faktura = 0, paragon = 0;
                DokMetrykaDef.pDokMetrykaDef(baza, null, ref faktura, 2010, 1, 0, "Zlecenie", "", "", "", "", "", ref blad, ref info);
                DokMetrykaDef.pDokMetrykaDef(baza, null, ref paragon, 2010, 2, 0, "Kasa", "Zmiana", "", "", "#0", "", ref blad, ref info);
                var metryki = DokMetrykaDef.Parse(DokMetrykaDef.pDokMetrykaDef_lst(baza, null, 0, 2010, 0).CreateDataReader());
                Assert.Equal(new[] { faktura, paragon }, metryki.Select(m => m.Metryka_def_id));
                Assert.Equal("Zmiana", metryki[1].Opis2);
            }
        }

        [Fact]
        public void Funkcje_WynikFunkcjiInnegoTypuNizOczekiwany_OdmowaAlboBrakWartosci()
        {
            // Wynik funkcji liczy baza; zastępczy serwer nie zwraca żadnego, a kod sprawdza typ tego, co dostał.
            using (var baza = Baza.Polacz())
            {
                var e = Assert.Throws<Exception>(() => Funkcje.f_prc_godz_noc(baza, null, new TimeSpan(22, 0, 0), new TimeSpan(6, 0, 0)));
                Assert.Equal("Funkcja 'f_prc_godz_noc' zwróciła nieprawidłowy typ danych 'NULL'", e.Message);
                Assert.Null(Funkcje.f_jpk_clc_odn(baza, null, 7, 1));
            }
        }
    }

    /// <summary>Ceny i wartości pozycji dokumentu (DDokPoz.Poz, dziedziczone przez DDokZakPoz.Poz).</summary>
    [Collection("Slowniki w pamieci")]
    public class PozycjaDokumentuTests
    {
        public PozycjaDokumentuTests() => Dokumenty.WczytajStawki();

        [Fact]
        public void CenaNettoZRabatem_RabatDoJednegoMiejsca_WartosciDoGroszaOdZera_TakzePozycjaZakupu()
        {
            foreach (DDokPoz.Poz p in new[] { Dokumenty.Pozycja(new DDokPoz.Poz()), Dokumenty.Pozycja(new DDokZakPoz.Poz()) })
            {
                Assert.Equal(8m, p.Vat_prc);
                Assert.Equal(12.6m, p.Rabat);
                Assert.Equal(17.47m, p.Cenan);
                Assert.Equal(18.87m, p.Cenab);
                Assert.Equal(new[] { 52.41m, 4.19m, 56.60m }, new[] { p.Netto, p.Vat, p.Brutto });

                p.Vat_id = 1;
                Assert.Equal(23m, p.Vat_prc);
                Assert.Equal(new[] { 17.47m, 21.49m }, new[] { p.Cenan, p.Cenab });
                Assert.Equal(new[] { 52.41m, 12.05m, 64.46m }, new[] { p.Netto, p.Vat, p.Brutto });
            }

            var grosz = new DDokPoz.Poz { Vat_id = 2, Cena = 0.25m, Ilosc = 0.5m };
            Assert.Equal(new[] { 0.13m, 0.01m, 0.14m }, new[] { grosz.Netto, grosz.Vat, grosz.Brutto });
        }

        [Fact]
        public void CenaBrutto_NettoToBruttoMinusVatWyliczonyZBrutto()
        {
            var p = new DDokPoz.Poz { Vat_prc = 23m, Ilosc = 2, Czy_cena_brutto = true };
            p.Cena = 12.30m;
            p.Rabat = 10;
            Assert.Equal(new[] { 11.07m, 9.00m }, new[] { p.Cenab, p.Cenan });
            Assert.Equal(new[] { 18.00m, 4.14m, 22.14m }, new[] { p.Netto, p.Vat, p.Brutto });

            p.Czy_cena_brutto = false;
            Assert.Equal(10.00m, p.Cena);
            Assert.Equal(new[] { 9.00m, 11.07m }, new[] { p.Cenan, p.Cenab });

            // Przy pełnym rabacie cena przed rabatem przechodzi między netto a brutto przez stawkę VAT.
            p.Rabat = 100;
            p.Czy_cena_brutto = true;
            Assert.Equal(new[] { 12.30m, 0m }, new[] { p.Cena, p.Cenab });
            p.Czy_cena_brutto = false;
            Assert.Equal(10.00m, p.Cena);
        }

        [Fact]
        public void CenaPoRabacieWpisana_RabatWyliczonyIZaokraglonyCenaPoprawiona()
        {
            var p = new DDokPoz.Poz { Vat_id = 2, Ilosc = 1, Cena = 20m };
            p.Cenan = 17m;
            Assert.Equal(15m, p.Rabat);
            Assert.Equal(17m, p.Cenan);

            p.Cenan = 17.35m;
            Assert.Equal(13.3m, p.Rabat);
            Assert.Equal(17.34m, p.Cenan);
            Assert.Equal(18.73m, p.Brutto);

            p.Czy_cena_brutto = true;
            p.Cenab = 16.2m;
            Assert.Equal(new[] { 21.60m, 25m, 16.2m, 15m }, new[] { p.Cena, p.Rabat, p.Cenab, p.Cenan });

            // Cena po rabacie drugiego rodzaju (netto przy cenie brutto i odwrotnie) też zostaje taka, jak wpisana.
            p.Cenan = 13.5m;
            Assert.Equal(new[] { 32.5m, 14.58m, 13.5m }, new[] { p.Rabat, p.Cenab, p.Cenan });
            p.Czy_cena_brutto = false;
            p.Cenab = 16.2m;
            Assert.Equal(new[] { 20.00m, 25m, 15m, 16.2m }, new[] { p.Cena, p.Rabat, p.Cenan, p.Cenab });
        }

        [Fact]
        public void WartoscWpisana_CenaZWartosciBezRabatu_StawkaZmieniaVatNieWartosc()
        {
            var p = new DDokPoz.Poz { Vat_prc = 23m, Ilosc = 3, Cena = 10m, Rabat = 5 };
            p.Netto = 100m;
            Assert.Equal(new[] { 0m, 33.33m, 33.33m, 41.00m }, new[] { p.Rabat, p.Cena, p.Cenan, p.Cenab });
            Assert.Equal(new[] { 100m, 23.00m, 123.00m }, new[] { p.Netto, p.Vat, p.Brutto });

            p.Czy_wartosc = true;
            p.Vat_id = 2;
            Assert.Equal(new[] { 100m, 8.00m, 108.00m }, new[] { p.Netto, p.Vat, p.Brutto });
            Assert.Equal(36.00m, p.Cenab);
            p.Czy_wartosc = false;
            Assert.Equal(new[] { 99.99m, 8.00m, 107.99m }, new[] { p.Netto, p.Vat, p.Brutto });
            p.Brutto = 216m;
            Assert.Equal(new[] { 200m, 16.00m, 216m }, new[] { p.Netto, p.Vat, p.Brutto });

            var b = new DDokPoz.Poz { Vat_prc = 23m, Czy_cena_brutto = true, Ilosc = 3 };
            b.Brutto = 100m;
            Assert.Equal(new[] { 33.33m, 33.33m, 27.10m }, new[] { b.Cena, b.Cenab, b.Cenan });
            Assert.Equal(new[] { 81.30m, 18.70m, 100m }, new[] { b.Netto, b.Vat, b.Brutto });
            b.Netto = 200m;
            Assert.Equal(new[] { 200m, 46.00m, 246.00m }, new[] { b.Netto, b.Vat, b.Brutto });

            var bezIlosci = new DDokPoz.Poz { Vat_id = 2 };
            bezIlosci.Netto = 50m;
            Assert.Equal(50m, bezIlosci.Cena);
        }

        [Fact]
        public void StawkaVAT_NieznanaBierzePierwszaZListy_ZeroBezStawki_PustaListaOdmawia()
        {
            var p = new DDokPoz.Poz { Vat_id = 99 };
            Assert.Equal(23m, p.Vat_prc);
            p.Vat_id = 0;
            Assert.Equal(0m, p.Vat_prc);

            Dokumenty.WczytajStawki(zadnej: true);
            var e = Assert.Throws<ArgumentOutOfRangeException>(() => new DDokPoz.Poz { Vat_id = 2 });
            Assert.Equal("Nie znaleziono stawki VAT o ID=2", e.ParamName);
            Assert.Equal(0m, new DDokPoz.Poz { Vat_id = 0, Cena = 10m, Ilosc = 1 }.Vat);
        }

        [Fact]
        public void KopiaPozycji_RownaOryginalowi_ZmianaPolaWykrywana_ListyPorownywanePozycjamiWKolejnosci()
        {
            var p = Dokumenty.Pozycja(new DDokPoz.Poz { Cenbaz = 21m, NrPoz = 1, Cechad = new DateTime(2024, 1, 2), Data_kon = new DateTime(2024, 2, 1) });
            var kopia = (DDokPoz.Poz)p.Clone();
            Assert.Equal(0, kopia.CompareTo(p));
            kopia.Opis = "zmiana";
            Assert.NotEqual(0, kopia.CompareTo(p));
            kopia.Opis = "";
            kopia.Data_kon = null;
            Assert.NotEqual(0, kopia.CompareTo(p));
            Assert.Equal(-1, p.CompareTo("nie pozycja"));

            var zak = Dokumenty.Pozycja(new DDokZakPoz.Poz { Cenbaz = 21m, Konto = "401", Vat_wsp = 50 });
            var zakKopia = (DDokZakPoz.Poz)zak.Clone();
            Assert.Equal(0, zakKopia.CompareTo(zak));
            zakKopia.Konto = "402";
            Assert.NotEqual(0, zakKopia.CompareTo(zak));

            var lista = new DDokPoz { p };
            var takaSama = new DDokPoz { (DDokPoz.Poz)p.Clone() };
            Assert.Equal(0, lista.CompareTo(takaSama));
            takaSama[0].Ilosc = 4;
            Assert.NotEqual(0, lista.CompareTo(takaSama));
            takaSama.Add(new DDokPoz.Poz());
            Assert.Equal(-1, lista.CompareTo(takaSama));
            var zakupy = new DDokZakPoz { zak };
            Assert.Equal(0, zakupy.CompareTo(new DDokZakPoz { (DDokZakPoz.Poz)zak.Clone() }));
            Assert.Equal(-1, zakupy.CompareTo(new DDokZakPoz()));
        }
    }

    /// <summary>Parametry tabelaryczne (TVP) strumieniują wiersze jako SqlDataRecord w kolejności kolumn typu w bazie.</summary>
    [Collection("Slowniki w pamieci")]
    public class ParametryTabelaryczneTests
    {
        [Fact]
        public void DDokPoz_RekordyWKolejnosciTypuDDokPoz_PustaDataJakoNull()
        {
            Dokumenty.WczytajStawki();
            var lista = new DDokPoz
            {
                Dokumenty.Pozycja(new DDokPoz.Poz { NrPoz = 1, Cenbaz = 21m, Cecha = "L123", Cechad = new DateTime(2024, 5, 1), Symbol = "KAWA" }),
                new DDokPoz.Poz { NrPoz = 2, Towar = "Usługa", Vat_prc = 23m, Ilosc = 1, Cena = 100m, Data_kon = new DateTime(2024, 6, 30), Czy_material = true },
            };
            var rekordy = Tvp.Wiersze(lista);
            Assert.Equal("dokpoz_id_nad,dokpoz_id,doknag_id,nrpoz,partia_id,towar_id,towar,ilosc,jm_id,cenbaz,cena,rabat,cenan,cenab,vat_id,vat_prc,netto,vat,brutto,opis,cecha,cechad,magazyn_id,typ_id,data_kon,czy_material,dane_id,symbol",
                string.Join(",", rekordy[0].Keys));
            Assert.Equal(new object[] { (short)1, 7L, "Kawa 250 g", 3m, 21m, 19.99m, 12.6m, 17.47m, 18.87m, 2L, 8m, 52.41m, 4.19m, 56.60m, "L123", new DateTime(2024, 5, 1), DBNull.Value, "KAWA" },
                new[] { "nrpoz", "towar_id", "towar", "ilosc", "cenbaz", "cena", "rabat", "cenan", "cenab", "vat_id", "vat_prc", "netto", "vat", "brutto", "cecha", "cechad", "data_kon", "symbol" }.Select(k => rekordy[0][k]));
            Assert.Equal(new object[] { DBNull.Value, new DateTime(2024, 6, 30), true, 123m }, new[] { "cechad", "data_kon", "czy_material", "brutto" }.Select(k => rekordy[1][k]));
        }

        [Fact]
        public void PozostaleTypy_RekordyWKolejnosciKolumn_DDaneSortowaneWgId()
        {
            var dane = new DDane(5, "pięć");
            var dane2 = new DDane();
            dane2.Add(3);
            dane2.Add(5, "x");
            Assert.True(dane2.Contains(3));
            Assert.False(dane2.Contains(4));
            var zbior = new List<DDane.Poz> { dane[0], dane2[0] };
            zbior.Sort(dane[0]);
            Assert.Equal(new[] { 3L, 5L }, zbior.Select(p => p.Dane_id));

            var dod = new DDaneDod();
            dod.Add(1, 2, 3, 4, "a", "b", "c", "d");
            dod.AddNew().Wart2 = 7.5m;
            var tekst = new DTekst(9, new string('t', 600));
            var pozP = new DDokPozP { new DDokPozP.Poz { DokPoz_id = 4, Magazyn_id = 1, Towar_id = 7, Partia_id = 3, Ilosc = 1.5m, Cena = 12m } };
            var sumy = new DDokSum { new DDokSum.Poz { Doknag_id = 2, Vat_id = 1, Netto = 100m, Vat = 23m, Brutto = 123m, Czy_edit = true, Info = "ręcznie" } };
            var plat = new DDokPlat { new DDokPlat.Poz { Dok_nag_id = 2, Platnosc_typ_id = 1, Kwota = 123m, Data = new DateTime(2024, 3, 1), Opis = null, Dok_kas_id = 6 } };

            var kolumny = new[] { Tvp.Wiersze(dane), Tvp.Wiersze(dod), Tvp.Wiersze(tekst), Tvp.Wiersze(pozP), Tvp.Wiersze(sumy), Tvp.Wiersze(plat) }
                .Select(r => string.Join(",", r[0].Keys));
            Assert.Equal(new[]
            {
                "dane_id,dane",
                "dane1,dane2,dane3,dane4,wart1,wart2,wart3,wart4,opis1,opis2,opis3,opis4",
                "dane_id,dane",
                "dokpoz_id,magazyn_id,towar_id,partia_id,ilosc,cena",
                "dok_sum_id,doknag_id,vat_id,netto,vat,brutto,czy_edit,vat_app,info",
                "dokplat_id,doknag_id,platnosc_typ_id,kwota,data,opis,dokkas_id",
            }, kolumny);
            Assert.Equal(new object[] { 1L, 2L, 3L, 4L, 0m, 0m, 0m, 0m, "a", "b", "c", "d" }, Tvp.Wiersze(dod)[0].Values);
            Assert.Equal(new object[] { 0L, 0L, 0L, 0L, 0m, 7.5m, 0m, 0m, "", "", "", "" }, Tvp.Wiersze(dod)[1].Values);
            Assert.Equal(600, ((string)Tvp.Wiersze(tekst)[0]["dane"]).Length);
            Assert.Equal(new object[] { 4L, 1L, 7L, 3L, 1.5m, 12m }, Tvp.Wiersze(pozP)[0].Values);
            Assert.Equal(new object[] { 0L, 2L, 1L, 100m, 23m, 123m, true, 0m, "ręcznie" }, Tvp.Wiersze(sumy)[0].Values);
            Assert.Equal(new object[] { 0L, 2L, 1L, 123m, new DateTime(2024, 3, 1), "", 6L }, Tvp.Wiersze(plat)[0].Values);
        }

        [Fact]
        public void TypyPozycjiInnychDokumentow_RekordyWKolejnosciKolumn_DataKopiiIIdSerweraPoSwojemu()
        {
            Dokumenty.WczytajStawki();
            var zakup = Tvp.Wiersze(new DDokZakPoz { Dokumenty.Pozycja(new DDokZakPoz.Poz { Opis_id = 3, Vat_wsp = 50, Czy_brutto = true, Konto = "401" }) })[0];
            Assert.Equal("dokpoz_id_nad,dokpoz_id,doknag_id,nrpoz,partia_id,towar_id,towar,ilosc,jm_id,cena,rabat,cenan,cenab,vat_id,vat_prc,netto,vat,brutto,opis_id,opis,cecha,cechad,"
                + "magazyn_id,typ_id,typ_rej_id,typ_ksi_id,typ_vat_id,czy_brutto,typ_vat_poz_id,vat_wsp_pre,vat_wsp,vat_nie,koszty_wsp,konto,dane", string.Join(",", zakup.Keys));
            Assert.Equal(new object[] { 52.41m, 4.19m, 56.60m, 3L, DBNull.Value, true, (short)50, "401" },
                new[] { "netto", "vat", "brutto", "opis_id", "cechad", "czy_brutto", "vat_wsp", "konto" }.Select(k => zakup[k]));

            var kopie = Tvp.Wiersze(new DDokKopPoz { new DDokKopPoz.Poz { Towar = "A", Ilosc = 1 }, new DDokKopPoz.Poz { Data = new DateTime(2024, 7, 1) } });
            Assert.Equal("dokpoz_id_nad,dokpoz_id,doknag_id,nrpoz,towar_id,towar,data,ilosc,jm_id,opis", string.Join(",", kopie[0].Keys));
            Assert.Equal(new object[] { new DateTime(2000, 1, 1), new DateTime(2024, 7, 1) }, kopie.Select(r => r["data"]));

            var sprzedaz = Tvp.Wiersze(new DTransDokSpr { new DTransDokSpr.Poz { Pozycja_id = 9, Towar_id = 7, Towar = "Kawa", Cena = 10m, Rabat_kw_pd = 1m, Ilosc = 2, Brutto = 18m } })[0];
            Assert.Equal("pozycja_id,trans_zam_poz_id,towar_id,towar,cenap,cenac,cena,rabat,rabat_kw_pd,rabat_kw_do,cenab,ilosc,brutto", string.Join(",", sprzedaz.Keys));
            Assert.Equal(new object[] { DBNull.Value, 7L, 1m, 18m }, new[] { "pozycja_id", "towar_id", "rabat_kw_pd", "brutto" }.Select(k => sprzedaz[k]));

            Assert.Equal(new object[] { 0L, 3L, "Napoje", 25m, 0.1m, (short)1, true, false, true },
                Tvp.Wiersze(new DCennikPoz { new DCennikPoz.Poz { Rodzaj_id = 3, Nazwa = "Napoje", Marza = 25m, Zaokr = 0.1m, Zaokr_typ = 1, Czy_brutto = true, Czy_towar = true } })[0].Values);
            Assert.Equal(new object[] { 2L, 1, "24 miesiące" }, Tvp.Wiersze(new DTowarGwarancja { new DTowarGwarancja.Poz { Gwarancja_id = 2, Numer = 1, Tekst = "24 miesiące" } })[0].Values);
            Assert.Equal(new object[] { 0L, 5L, true, 8L, 2m, 3.5m },
                Tvp.Wiersze(new DTransItemSkl { new DTransItemSkl.Poz { Trans_item_id = 5, Czy_komplet = true, Skladnik_id = 8, Ilosc = 2, Cena = 3.5m } })[0].Values);
        }
    }
}
