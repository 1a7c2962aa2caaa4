using System.Data;
using System.Linq;
using SytaVo.SQL;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Waluty.</summary>
    public class WalutyTests
    {
        [Fact]
        public void Waluta_DodaneZmienioneListowaneIUsuniete()
        {
            using (var baza = Baza.Polacz())
            {
                long eur = 0, usd = 0;
                short blad = -1;
                string info = null;
                Waluta.pWaluta(baza, null, ref eur, "EUR", "978", "Euro", ref blad, ref info);
                Waluta.pWaluta(baza, null, ref usd, "USD", "840", "Dolar", ref blad, ref info);
                Assert.Equal(0, blad);
                Assert.Equal("", info);
                Assert.NotEqual(0, eur);
                Assert.NotEqual(eur, usd);

                long zmieniona = usd;
                Waluta.pWaluta(baza, null, ref zmieniona, "USD", "840", "Dolar amerykański", ref blad, ref info);
                Assert.Equal(usd, zmieniona);

                DataTable wszystkie = Waluta.pWaluta_lst(baza, null, 0);
                Assert.Equal(new[] { "EUR", "USD" }, wszystkie.Rows.Cast<DataRow>().Select(r => (string)r["symbol"]));
                DataRow dolar = Waluta.pWaluta_lst(baza, null, usd).Rows.Cast<DataRow>().Single();
                Assert.Equal("Dolar amerykański", (string)dolar["nazwa"]);
                Assert.Equal("840", (string)dolar["kod"]);

                Waluta.pWaluta_del(baza, null, 0, eur, "EUR", 1, "test", ref blad, ref info);
                Assert.Equal(0, blad);
                info = "poprzedni komunikat";
                WalutaKurs.pWalutaKursImpEnd(baza, null, "test", ref blad, ref info);
                Assert.Equal("", info);
                Assert.Equal(usd, (long)Waluta.pWaluta_lst(baza, null, 0).Rows.Cast<DataRow>().Single()["waluta_id"]);
            }
        }
    }
}
