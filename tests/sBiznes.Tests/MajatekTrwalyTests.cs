using System;
using System.Data;
using System.Linq;
using SytaVo.SQL;
using SytaVo.SQL.Typy;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Karty środków trwałych i wyposażenia, inwentaryzacja majątku, parametry tabelowe operacji, wypożyczeń i protokołów.</summary>
    public class MajatekTrwalyTests
    {
        static long Karta(ZenriBex.RalberiaSQLConnection baza, string nazwa, int ilosc, DateTime? zakup, dMtwKartaKls klasyfikacja)
        {
            long karta_id = 0;
            short blad = -1;
            string info = null;
            MtwKarta.pMtwKarta_add(baza, null, ref karta_id, 1, ilosc > 1, ilosc, 2, 3, 0, nazwa, "", 4, false, false, 1, 20m, 1m, 60, 1, 3600m, 0m,
                1, 20m, 1m, 60, 1, 3600m, 0m, null, zakup, zakup, 1, 1, 1, 1, 5, 6, 0, "FV 1/24", 7, "011-1", "", "SN1", "test", klasyfikacja, ref blad, ref info);
            Assert.Equal(0, blad);
            return karta_id;
        }

        [Fact]
        public void KartaIInwentaryzacja_DodaneZmienioneListowaneIUsuniete()
        {
            using (var baza = Baza.Polacz())
            {
                var klasyfikacja = new dMtwKartaKls();
                klasyfikacja.Add(1, 11);
                long laptop = Karta(baza, "Laptop", 1, new DateTime(2024, 1, 10), klasyfikacja);
                long krzesla = Karta(baza, "Krzesła", 12, null, null);
                Assert.NotEqual(laptop, krzesla);

                short blad = -1;
                string info = null;
                MtwKarta.pMtwKarta_edit(baza, null, krzesla, 10, 2, 3, 0, "Krzesła biurowe", "", 4, false, false, 1, 20m, 1m, 60, 1, 3600m, 0m,
                    1, 20m, 1m, 60, 1, 3600m, 0m, null, null, null, 1, 1, 1, 1, 5, 6, 0, "FV 1/24", 7, "011-1", "", "SN2", "test", null, ref blad, ref info);
                DataTable karty = MtwKarta.pMtwKarta_lst(baza, null, 0, 0, 0, 0, 1);
                Assert.Equal(new[] { "Laptop", "Krzesła biurowe" }, karty.Rows.Cast<DataRow>().Select(r => (string)r["nazwa"]));
                Assert.Equal(new[] { false, true }, karty.Rows.Cast<DataRow>().Select(r => (bool)r["czy_liczebny"]));
                Assert.True(karty.Rows[1].IsNull("data_zakup"));

                long poz1 = 0, poz2 = 0;
                MtwInwPoz.pMtwInwPoz(baza, null, ref poz1, 9, laptop, "ST/1", "Laptop", 5, 6, 1, 5, 6, 1, false, "", "test", ref blad, ref info);
                MtwInwPoz.pMtwInwPoz(baza, null, ref poz2, 9, krzesla, "WY/1", "Krzesła biurowe", 5, 6, 10, 5, 6, 9, false, "brak 1", "test", ref blad, ref info);
                Assert.Equal(new short[] { 1, 9 }, MtwInwPoz.pMtwInwPoz_lst(baza, null, 9, 0).Rows.Cast<DataRow>().Select(r => (short)r["ilosc_s"]));

                MtwKarta.pMtwKarta_del(baza, null, laptop, "ST/1", 1, "test", ref blad, ref info);
                Assert.Equal(0, blad);
                Assert.Equal(krzesla, (long)MtwKarta.pMtwKarta_lst(baza, null, 0, 0, 0, 0, 1).Rows.Cast<DataRow>().Single()["karta_id"]);
            }
        }

        [Fact]
        public void Parse_BezCzyLiczebnyKartaLiczebnaGdyIloscWiekszaOdJednego()
        {
            var lista = new DataTable();
            lista.Columns.Add("karta_id", typeof(long));
            lista.Columns.Add("ilosc", typeof(short));
            lista.Columns.Add("symbol", typeof(string));
            lista.Rows.Add(1L, (short)1, "ST/1");
            lista.Rows.Add(2L, (short)12, "WY/1");
            Assert.Equal(new[] { false, true }, MtwKarta.Parse(lista.CreateDataReader()).Select(k => k.Czy_liczebny));

            lista.Columns.Add("czy_liczebny", typeof(bool));
            lista.Rows[0]["czy_liczebny"] = true;
            lista.Rows[1]["czy_liczebny"] = false;
            Assert.Equal(new[] { true, false }, MtwKarta.Parse(lista.CreateDataReader()).Select(k => k.Czy_liczebny));
        }

        [Fact]
        public void ParametryTabelowe_OperacjeWypozyczeniaIProtokolWysylajaWierszePoNazwach()
        {
            var operacje = new dMtwOpe();
            operacje.Add(3, 4, 5, new DateTime(2024, 5, 6), "OT/1");
            DataRow operacja = Tvp.Tabela(operacje).Rows[0];
            Assert.Equal(new object[] { 3L, 4L, 5L, new DateTime(2024, 5, 6), "OT/1" },
                new[] { operacja["operacja_id"], operacja["okres_id"], operacja["doknag_id"], operacja["data_ope"], operacja["symbol"] });

            var klasyfikacja = new dMtwKartaKls();
            klasyfikacja.Add(1, 11);
            DataRow kls = Tvp.Tabela(klasyfikacja).Rows[0];
            Assert.Equal(new object[] { 1L, 11L }, new[] { kls["mtwkls_id"], kls["mtwkls_poz_id"] });

            var wypozyczenia = new DMtwRentPoz
            {
                new DMtwRentPoz.Poz { Rent_id = 1, Towar_id = 2, Cennik_id = 3, Cena = 9.99m, Ilosc = 2, Czas_end = new DateTime(2024, 5, 6, 18, 0, 0), Stan_po = 1.5m, Kaucja = 100m, Wartosc = 19.98m, MtwKarta_id = 4, MtwSymbol = "WY/1", Opis = "rower" },
            };
            DataRow wypozyczenie = Tvp.Tabela(wypozyczenia).Rows[0];
            Assert.Equal(new object[] { 3L, 9.99m, (short)2, new DateTime(2024, 5, 6, 18, 0, 0), 1.5m, 100m, 19.98m, 4L, "WY/1", "", "rower" },
                new[] { wypozyczenie["cennik_id"], wypozyczenie["cena"], wypozyczenie["ilosc"], wypozyczenie["czas_end"], wypozyczenie["stan_po"], wypozyczenie["kaucja"],
                    wypozyczenie["wartosc"], wypozyczenie["mtw_karta_id"], wypozyczenie["mtw_symbol"], wypozyczenie["mtw_klucz"], wypozyczenie["opis"] });

            var protokol = new DTransProtPoz
            {
                new DTransProtPoz.Poz { Protocol_poz_id = 1, Protocol_id = 2, Obiekt_id = 3, MtwRodzaj_id = 4, MtwKarta_id = 5, MtwSymbol = "WY/1", MtwNazwa = "Rower", Ilosc = 2, Cena = 10m, Wartosc = 20m },
            };
            var p = DTransProtPoz.Poz.Parse(Tvp.Tabela(protokol).CreateDataReader()).Single();
            Assert.Equal(new object[] { 1L, 2L, 3L, 4L, 5L, "WY/1", "", "Rower", (short)2, 10m, 20m },
                new object[] { p.Protocol_poz_id, p.Protocol_id, p.Obiekt_id, p.MtwRodzaj_id, p.MtwKarta_id, p.MtwSymbol, p.MtwKlucz, p.MtwNazwa, p.Ilosc, p.Cena, p.Wartosc });
        }
    }
}
