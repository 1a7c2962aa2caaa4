using System;
using System.IO;
using Konfigurator.Objects;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Pliki konfiguracji połączenia config.prm.</summary>
    public class KonfiguracjaTests : TestWFolderze
    {
        [Fact]
        public void Config_ZapisanyWczytujeSie()
        {
            string plik = Plik("config.prm");
            new oStandard { Serwer = "127.0.0.1,14330", Baza = "sBiznes", Uzytkownik = "sa", Haslo = "" }.Zapisz(plik);
            Assert.DoesNotContain("sBiznes", File.ReadAllText(plik));

            oStandard config = oStandard.Load(plik);

            Assert.Equal("127.0.0.1,14330", config.Serwer);
            Assert.Equal("sBiznes", config.Baza);
            Assert.Equal("sa", config.Uzytkownik);
            Assert.Equal("", config.Haslo);
            Assert.True(config.CheckHASH(File.ReadAllLines(plik)[0]));
            Assert.False(config.CheckHASH("abc"));
        }

        [Fact]
        public void Config_RozszerzeniaDopisujaSwojeLinie()
        {
            string plik = Plik("config.prm");
            new oStandardV2 { Serwer = "srv", Baza = "firma1", BazaSimple = "f1", Firma = "ABC", NIP = "111", ZakladNr = 2, DataZakupu = new DateTime(2024, 5, 6) }.Zapisz(plik);
            oStandardV2 v2 = oStandardV2.Load(plik);
            Assert.Equal("srv", v2.Serwer);
            Assert.Equal("firma1", v2.Baza);
            Assert.Equal("ABC", v2.Firma);
            Assert.Equal(2, v2.ZakladNr);
            Assert.Equal(new DateTime(2024, 5, 6), v2.DataZakupu);
            Assert.Equal(DateTime.MinValue, v2.DataGwarancji);

            new oRapidAUA { Serwer = "srv2", SerwerTCP = "10.0.0.1:9000", AppId = 4, AppNazwa = "Kasa", AppCzyBasen = false }.Zapisz(plik);
            oRapidAUA aua = oRapidAUA.Load(plik);
            Assert.Equal("srv2", aua.Serwer);
            Assert.Equal("10.0.0.1:9000", aua.SerwerTCP);
            Assert.Equal(4, aua.AppId);
            Assert.Equal("Kasa", aua.AppNazwa);
            Assert.False(aua.AppCzyBasen);

            new owdrRMUA { Serwer = "srv3", Firma = "Wdr" }.Zapisz(plik);
            Assert.Equal("Wdr", owdrRMUA.Load(plik).Firma);
            owdrRMUA zakodowana = owdrRMUA.Load(plik, true);
            Assert.NotEqual("Wdr", zakodowana.Firma);
            zakodowana.FirmaHASH = false;
            Assert.Equal("Wdr", zakodowana.Firma);
        }

        [Fact]
        public void Config_OdmawiaBezPlikuINieczytelnejLinii()
        {
            Assert.Equal(oException.Typ.FileNotFound, Assert.Throws<oException>(() => oStandard.Load(Plik("brak.prm"))).Rodzaj);
            Assert.Equal(oException.Typ.FileNotFound, Assert.Throws<oException>(() => oRapidAUA.Load(Plik("brak.prm"))).Rodzaj);

            string plik = Plik("config.prm");
            File.WriteAllLines(plik, new[] { "serwer otwartym tekstem" });
            Assert.Equal("Błąd dekodowania", Assert.Throws<oException>(() => oStandard.Load(plik)).Message);
        }
    }
}
