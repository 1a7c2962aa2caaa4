using System;
using System.Data;
using System.Linq;
using SytaVo.SQL;
using SytaVo.SQL.Typy;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Kasy, rodzaje dokumentów kasowych i bankowych, wyciągi bankowe.</summary>
    public class KasyBankTests
    {
        [Fact]
        public void Kasa_DodanaZmienionaListowanaIUsunieta_PustaListaKasUzytkownikaNieIdzie()
        {
            using (var baza = Baza.Polacz())
            {
                short blad = -1;
                string info = null;
                long glowna = 0, walutowa = 0;
                Kasa.pKasa(baza, null, ref glowna, "KG", "Kasa główna", "100-1", 1, "101", ref blad, ref info);
                Kasa.pKasa(baza, null, ref walutowa, "KW", "Kasa walutowa", "100-2", 2, "102", ref blad, ref info);
                Assert.Equal(0, blad);
                Assert.NotEqual(glowna, walutowa);
                long zmieniona = walutowa;
                Kasa.pKasa(baza, null, ref zmieniona, "KW", "Kasa EUR", "100-2", 2, "102", ref blad, ref info);
                Assert.Equal(walutowa, zmieniona);

                var kasy = Kasa.pKasa_lst(baza, 0).Rows.Cast<DataRow>().ToList();
                Assert.Equal(new[] { "Kasa główna", "Kasa EUR" }, kasy.Select(r => (string)r["nazwa"]));
                Assert.Equal(2L, kasy[1]["waluta_id"]);

                Kasa.pKasaUsr(baza, null, 1, glowna, new DDane(), ref blad, ref info);
                Assert.Equal(0, blad);

                Kasa.pKasa_del(baza, null, glowna, "KG", "test", ref blad, ref info);
                Assert.Equal(walutowa, (long)Kasa.pKasa_lst(baza, 0).Rows.Cast<DataRow>().Single()["kasa_id"]);
            }
        }

        [Fact]
        public void DDokBanDok_DokumentyPozycjiWyciaguDoTvp_ParseIPorownaniePoId()
        {
            var dokumenty = new DDokBanDok
            {
                new DDokBanDok.Poz { DokBan_dok_id = 2, DokSpr_id = 15, Kwota = 123.40m, Opis = "FV 15/2024" },
                new DDokBanDok.Poz { DokBan_dok_id = 1, DokZak_id = 8, Kwota = 10m },
            };
            var wiersze = Tvp.Wiersze(dokumenty);
            Assert.Equal(new object[] { 2L, 15L, 0L, 0L, 0L, 0L, 123.40m, "FV 15/2024" }, wiersze[0].Values);
            Assert.Equal(8L, wiersze[1]["dokzak_id"]);
            Assert.True(dokumenty[0].Compare(dokumenty[0], dokumenty[1]) > 0);

            using (var baza = Baza.Polacz())
            {
                short blad = -1;
                string info = null;
                long pozycja = 0;
                DokBankWyc.pDokBanWycDBan(baza, null, 0, ref pozycja, 0, 4, 2, new DateTime(2024, 2, 1), 0, 0, 10, "Alfa", "Kraków", 133.40m, 1, false, 1m, 0,
                    133.40m, 0, "wpłata", dokumenty, ref blad, ref info);
                Assert.NotEqual(0, pozycja);
                Assert.Equal(0, blad);
            }

            var lista = new DataTable();
            lista.Columns.Add("dokban_dok_id", typeof(long));
            lista.Columns.Add("kwota", typeof(decimal));
            lista.Columns.Add("kwota_old", typeof(decimal));
            lista.Rows.Add(2L, 123.40m, 100m);
            lista.Rows.Add(1L, 10m, DBNull.Value);
            var odczytane = DDokBanDok.Poz.Parse(lista.CreateDataReader());
            // Brak kwoty poprzedniej: poprzednia równa bieżącej.
            Assert.Equal(new[] { 100m, 10m }, odczytane.Select(p => p.KwotaOld));
        }
    }
}
