using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SytaVo.SQL.Ewd;
using SytaVo.SQL.Typy;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Rejestry VAT sprzedaży i zakupu, dokumenty wewnętrzne.</summary>
    public class EwidencjeVatTests
    {
        static readonly DateTime Luty = new DateTime(2024, 2, 12);

        static DDokEwdZak PozycjaZakupu(decimal netto) => new DDokEwdZak
        {
            new DDokEwdZak.Poz { DataEwd = Luty, Typ_id = 1, Vat_id = 1, Netto = netto, Vat = netto * 0.23m, Brutto = netto * 1.23m, Kurs = 1m, Czy_mpp = true },
        };

        [Fact]
        public void EwdZak_DodaneZmienioneListowanePrzezParseIUsuniete()
        {
            using (var baza = Baza.Polacz())
            {
                short blad = -1;
                string info = null;
                void Zapisz(ref long id, string symbol, string kontrahent, decimal netto) =>
                    EwdZak.pEwdZak(baza, null, ref id, 0, symbol, symbol, Luty.AddDays(-2), Luty.AddDays(-3), 0, 0, 0, 20, kontrahent, "Łódź", "7250001122", "",
                        0, "", "", "", "", 3, Luty.AddDays(11), 0, 0, 1, "test", PozycjaZakupu(netto), ref blad, ref info);

                long pierwsza = 0, druga = 0;
                Zapisz(ref pierwsza, "FZ/7/2024", "Hurtownia", 100m);
                Zapisz(ref druga, "FZ/8/2024", "Drukarnia", 40m);
                Assert.Equal(0, blad);
                Assert.NotEqual(pierwsza, druga);
                long zmieniona = druga;
                Zapisz(ref zmieniona, "FZ/8/2024", "Drukarnia S.A.", 40m);
                Assert.Equal(druga, zmieniona);

                List<EwdZak> Rejestr() => EwdZak.Parse(EwdZak.pEwdZak_lst(baza, 0, 0, 0, null, null, null, null, null, null, 0, 0, 0, 0, 0, null, null, 0, false,
                    null, null, null, null, null, null, 0).CreateDataReader());
                var rejestr = Rejestr();
                Assert.Equal(new[] { "Hurtownia", "Drukarnia S.A." }, rejestr.Select(e => e.Kontrahent_nazwa));
                Assert.Equal(new[] { "FZ/7/2024", "FZ/8/2024" }, rejestr.Select(e => e.Symbol_dokzak));
                Assert.Equal(Luty.AddDays(-2), rejestr[1].Data_prz);

                EwdZak.pEwdZak_del(baza, null, pierwsza, "FZ/7/2024", 0, 1, "test", ref blad, ref info);
                Assert.Equal(druga, Rejestr().Single().Ewdnag_id);
            }
        }

        [Fact]
        public void DDokEwdZak_PozycjeDoTvpZNullamiDlaAtrybutowJpk_ParseIPorownanie()
        {
            var pozycje = PozycjaZakupu(100m);
            pozycje.Add(new DDokEwdZak.Poz { Odn = 2, Czy_vat_marza = false });
            var wiersze = Tvp.Wiersze(pozycje);
            Assert.Equal(new object[] { Luty, 100m, 23m, 123m, "" }, new[] { "data_ewd", "netto", "vat", "brutto", "konto" }.Select(k => wiersze[0][k]));
            Assert.Equal(new object[] { DBNull.Value, true, DBNull.Value, DBNull.Value }, new[] { "czy_vat_marza", "czy_mpp", "czy_imp", "odn" }.Select(k => wiersze[0][k]));
            Assert.Equal(new object[] { false, DBNull.Value, 2L }, new[] { "czy_vat_marza", "czy_mpp", "odn" }.Select(k => wiersze[1][k]));
            Assert.Equal(1m, wiersze[1]["koszty_wsp"]);
            // Porównanie pozycji zakupu niczego nie porządkuje: zawsze -1.
            Assert.Equal(-1, pozycje[0].Compare(pozycje[0], pozycje[0]));
            var pelna = Tvp.Wypelniona<DDokEwdZak.Poz>();
            Tvp.PrzezTvpIParse(new DDokEwdZak { pelna }, pelna, DDokEwdZak.Poz.Parse);

            var lista = new DataTable();
            lista.Columns.Add("ewdpoz_id", typeof(long));
            lista.Columns.Add("vat_wsp", typeof(short));
            lista.Columns.Add("odn", typeof(long));
            lista.Rows.Add(4L, (short)60, 1L);
            lista.Rows.Add(5L, DBNull.Value, DBNull.Value);
            var odczytane = DDokEwdZak.Poz.Parse(lista.CreateDataReader());
            // Bez współczynnika VAT: 100 (cały VAT), współczynnik przed proporcją też 100.
            Assert.Equal(new short[] { 60, 100 }, odczytane.Select(p => p.Vat_wsp));
            Assert.Equal(new short[] { 100, 100 }, odczytane.Select(p => p.Vat_wsp_pre));
            Assert.Equal(new long?[] { 1, null }, odczytane.Select(p => p.Odn));
        }

        [Fact]
        public void EwdDokWew_ZakupISprzedazJakoTvp_WydrukWypelniaTabeleZakupy()
        {
            var sprzedaz = new DDokEwdSpr { new DDokEwdSpr.Poz { DataEwd = Luty, Vat_id = 1, Netto = 100m, Vat = 23m, Brutto = 123m, Gtu = 6 } };
            var wiersz = Tvp.Wiersze(sprzedaz).Single();
            Assert.Equal(new object[] { Luty, 100m, 23m, 123m, "", "" }, new[] { "data_ewd", "netto", "vat", "brutto", "opis", "uwagi" }.Select(k => wiersz[k]));
            Assert.Equal(new object[] { DBNull.Value, 6L, DBNull.Value, DBNull.Value }, new[] { "czy_vat_marza", "gtu", "odp", "ods" }.Select(k => wiersz[k]));
            Assert.Equal(-1, sprzedaz[0].Compare(sprzedaz[0], sprzedaz[0]));
            var pelna = Tvp.Wypelniona<DDokEwdSpr.Poz>();
            Tvp.PrzezTvpIParse(new DDokEwdSpr { pelna }, pelna, DDokEwdSpr.Poz.Parse);

            using (var baza = Baza.Polacz())
            {
                short blad = -1;
                string info = null;
                long dokument = 0;
                EwdDokWew.pEwdDokWew(baza, null, ref dokument, 0, 30, "WNT/1", "DW/1/2024", Luty, Luty, 20, "Lieferant GmbH", "Berlin", "DE123", "", 3, Luty,
                    1, "test", PozycjaZakupu(100m), sprzedaz, ref blad, ref info);
                Assert.NotEqual(0, dokument);

                var wydruk = new DataSet();
                EwdDokWew.rEwdDokWew_lst(baza, null, dokument, wydruk);
                Assert.Equal("DW/1/2024", wydruk.Tables["zakupy"].Rows.Cast<DataRow>().Single()["symbol"]);
            }
        }
    }
}
