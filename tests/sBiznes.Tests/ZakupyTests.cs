using System;
using System.Linq;
using SytaVo.SQL;
using SytaVo.SQL.Typy;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Dokumenty zakupu.</summary>
    [Collection("Slowniki w pamieci")]
    public class ZakupyTests
    {
        static readonly DateTime Data = new DateTime(2024, 4, 10);

        static DokZak[] Lista(ZenriBex.RalberiaSQLConnection baza) =>
            DokZak.Parse(DokZak.pDokZak_lst(baza, 0, 0, 0, 0, 0, 0, 0, null, null, null, null, null, null, null, null, null, null, 0, "", 0, 0, 0, 0, 0,
                null, null, null, null, null, null, false).CreateDataReader()).ToArray();

        [Fact]
        public void FakturaZakupu_DodanaZPozycjamiSumamiIPlatnosciaZmienionaZatwierdzanaIUsunieta_OpisyPoprawiane()
        {
            Dokumenty.WczytajStawki();
            using (var baza = Baza.Polacz())
            {
                var pozycja = Dokumenty.Pozycja(new DDokZakPoz.Poz { Magazyn_id = 1, Konto = "330" });
                var pozycje = new DDokZakPoz { pozycja };
                var sumy = new DDokSum { new DDokSum.Poz { Vat_id = pozycja.Vat_id, Netto = pozycja.Netto, Vat = pozycja.Vat, Brutto = pozycja.Brutto } };
                var platnosc = new DDokPlat { new DDokPlat.Poz { Platnosc_typ_id = 2, Kwota = pozycja.Brutto, Data = Data.AddDays(14) } };
                short blad = -1;
                string info = null;
                long fz = 0, kosztowa = 0;
                DokZak.pDokZak_add(baza, null, ref fz, 3010, 1, true, false, false, 0, null, null, null, null, false, "FV 77/2024", Data, Data, Data, Data.AddDays(14), Data, Data,
                    2, "PKO", "12 1020", 0, 7, 0, "", 1, 0, 1m, pozycja.Netto, pozycja.Vat, pozycja.Brutto, 0, 0, 0, "towar", "", "test", 1, 0, pozycje, platnosc, sumy, ref blad, ref info);
                DokZak.pDokZak_add(baza, null, ref kosztowa, 3010, 2, false, true, false, 0, false, true, null, 5, true, "R/12", Data, Data, Data, Data, Data, Data,
                    1, "", "", 0, 8, 0, "", 1, 0, 1m, 100m, 23m, 123m, 0, 0, 0, "usługa", "", "test", 1, 0, null, null, null, ref blad, ref info);
                Assert.Equal(0, blad);
                Assert.NotEqual(0, fz);
                Assert.NotEqual(fz, kosztowa);
                DokZak.pDokZak_edit(baza, null, fz, 0, true, 1, true, false, false, 0, null, null, null, null, false, "FV 77/2024/K", Data, Data, Data, Data.AddDays(30), Data, Data,
                    2, "PKO", "12 1020", 0, 7, 0, "", 1, 0, 1m, pozycja.Netto, pozycja.Vat, pozycja.Brutto, 0, 0, 0, "towar", "", "test", 1, 0, pozycje, platnosc, sumy, ref blad, ref info);
                DokZak.pDokZakSymZewTest(baza, null, 0, "FV 77/2024/K", Data, 7, ref blad, ref info);
                Assert.Equal("", info);

                Assert.True(DokZak.UpdateOpisy(baza, kosztowa, "serwis", "koszty"));
                Assert.False(DokZak.UpdateOpisy(baza, 999, "", ""));
                DokZak[] dokumenty = Lista(baza);
                Assert.Equal(new[] { "FV 77/2024/K", "R/12" }, dokumenty.Select(d => d.Symbol_zew));
                Assert.Equal(new[] { 56.60m, 123m }, dokumenty.Select(d => d.Brutto));
                Assert.Equal(Data.AddDays(30), dokumenty[0].Data_pla);
                Assert.Equal("serwis", dokumenty[1].Opis);

                DokZak.pDokZak_close(baza, null, 1, new DDane(fz, ""), "test", 1, 0, ref blad, ref info);
                Assert.Equal(0, blad);
                DokZak.pDokZak_del(baza, null, kosztowa, "FZ 2/2024", Data, 0, 1, "test", ref blad, ref info);
                Assert.Equal(fz, Lista(baza).Single().Dokzak_id);
            }
        }
    }
}
