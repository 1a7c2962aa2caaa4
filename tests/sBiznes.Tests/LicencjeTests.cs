using System;
using System.IO;
using Konfigurator.Objects;
using SytaVo.Modules;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Pliki licencji i uprawnienia modułów.</summary>
    public class LicencjeTests : TestWFolderze
    {
        [Fact]
        public void LicencjaV2_ZapisanaWczytujeSieZModulami()
        {
            string plik = Plik("config_lic.prm");
            new osBiznesLicencjaV2 { Nazwa = "Hurtownia Kowalski", NIP = "5260001122", Numer = "L/7", CzyBiuroRach = true, LiczbaStanowisk = 3, FunkcSklep = true, FunkcTasks = true, FunkcXLS = 2, FunkcPrcMail = true, DataAbonamentu = new DateTime(2027, 3, 31), WydrukText = "Licencja testowa" }.Zapisz(plik);
            Assert.DoesNotContain("Kowalski", File.ReadAllText(plik));

            osBiznesLicencjaV2 lic = osBiznesLicencjaV2.Load(plik);

            Assert.Equal("Hurtownia Kowalski", lic.Nazwa);
            Assert.Equal("5260001122", lic.NIP);
            Assert.Equal("L/7", lic.Numer);
            Assert.True(lic.CzyBiuroRach);
            Assert.Equal(3, lic.LiczbaStanowisk);
            Assert.Equal(2, lic.FunkcXLS);
            Assert.True(lic.FunkcPrcMail);
            Assert.False(lic.FunkcSprzedaz);
            Assert.Equal(new DateTime(2027, 3, 31), lic.DataAbonamentu);
            Assert.Equal(DateTime.MinValue, lic.DataEnd);
            Assert.Equal("Licencja testowa", lic.WydrukText);
            Assert.True(ModuleID.IsInLicense(lic, ModuleID.IDM_SKLEP_MODULE));
            Assert.True(ModuleID.IsInLicense(lic, ModuleID.IDM_TASKXLS_MODULE));
            Assert.False(ModuleID.IsInLicense(lic, ModuleID.IDM_ARENA_MODULE));
            Assert.False(ModuleID.IsInLicense(lic, ModuleID.IDM_BASE_MODULE));
        }

        [Fact]
        public void LicencjaV2_OdmawiaBezPlikuZlejLiczbyLiniiINieczytelnejLinii()
        {
            oException brak = Assert.Throws<oException>(() => osBiznesLicencjaV2.Load(Plik("brak.prm")));
            Assert.Equal(oException.Typ.FileNotFound, brak.Rodzaj);

            string plik = Plik("config_lic.prm");
            new osBiznesLicencjaV2 { Nazwa = "Firma" }.Zapisz(plik);
            string[] linie = File.ReadAllLines(plik);

            File.WriteAllLines(plik, new[] { linie[0], linie[1], linie[2], linie[3], linie[4] });
            Assert.Null(osBiznesLicencjaV2.Load(plik));

            File.WriteAllLines(plik, new[] { linie[0], linie[1], "to nie jest Base64!", linie[3], linie[4], linie[5] });
            Assert.Throws<FormatException>(() => osBiznesLicencjaV2.Load(plik));

            File.WriteAllLines(plik, new[] { linie[0], linie[1], linie[0], linie[3], linie[4], linie[5] });
            Assert.Equal("Błąd dekodowania", Assert.Throws<oException>(() => osBiznesLicencjaV2.Load(plik)).Message);
        }

        [Fact]
        public void StarszeLicencje_ZapisaneWczytujaSie()
        {
            string plik = Plik("licencja.prm");
            new oRapidAQUALicencja_322("Aquapark", "Sopot", "526-000-11-22", new DateTime(2020, 1, 2), DateTime.MinValue, DateTime.MinValue, 4, new Version(3, 2, 2), false, true, false, false, false, false, true, true, 5).Zapisz(plik);
            oRapidAQUALicencja_322 aqua = oRapidAQUALicencja_322.Load(plik);
            Assert.Equal("5260001122", aqua.NIP);
            Assert.Equal(new Version(3, 2, 2), aqua.Wersja);
            Assert.True(aqua.FunkcSKUP);
            Assert.True(aqua.FunkcBilety);
            Assert.Equal(5, aqua.FunkcAutomatyBiletow);
            Assert.Equal(new DateTime(2020, 1, 2), aqua.DataZakupu);

            new oJPKLicencja { Nazwa = "Biuro JPK", NIP = "123", LiczbaStanowisk = 2 }.Zapisz(plik);
            oJPKLicencja jpk = oJPKLicencja.Load(plik);
            Assert.Equal("Biuro JPK", jpk.Nazwa);
            Assert.Equal(2, jpk.LiczbaStanowisk);
            Assert.Null(osBiznesLicencjaV2.Load(plik));

            File.WriteAllLines(plik, new[] { new Konfigurator.Data.Encryptor().Encrypt("123|Firma") });
            Assert.Equal("Błąd dekodowania", Assert.Throws<oException>(() => oRapidAQUALicencja_322.Load(plik)).Message);
        }
    }
}
