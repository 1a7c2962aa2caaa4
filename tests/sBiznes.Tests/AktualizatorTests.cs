using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using JalvaDex.Primitives;
using sBiznes.Tools;
using SytaVo.SQL;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Instalacja i aktualizacja bazy pakietem (tests/PakietAktualizacji) przez klasy aktualizatora.</summary>
    public class AktualizatorTests : TestWFolderze
    {
        readonly SQLUpdaterDataSBiznesProxy[] pakiet = SQLUpdaterDataSBiznesProxy.LoadFromAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PakietAktualizacji.dll"));
        readonly string nazwa = "aktualizacja_" + Guid.NewGuid().ToString("N");

        SQLUpdaterDataSBiznes Do(string wersja)
        {
            return pakiet.Single(a => a.VersjaTo == wersja);
        }

        string Sprawdz(SQLUpdaterData aktualizacja)
        {
            using (var sql = new SqlConnection(Baza.Polaczenie(nazwa)))
            {
                sql.Open();
                return new SQLUpdaterMain(aktualizacja) { File_log = Plik("aktualizacja.log") }.UpgradeCheck(sql, nazwa);
            }
        }

        List<int> Wykonaj(SQLUpdaterData aktualizacja)
        {
            var postep = new List<int>();
            using (var sql = new SqlConnection(Baza.Polaczenie(nazwa)))
            {
                sql.Open();
                new SQLUpdaterMain(aktualizacja) { File_log = Plik("aktualizacja.log") }.Upgrade(sql, nazwa, (s, e) => postep.Add(e.ProgressPercentage));
            }
            return postep;
        }

        [Fact]
        public void Pakiet_ZakladaIAktualizujeBaze_SysVerPodajeNowaWersje()
        {
            Assert.Equal(2, pakiet.Length);
            Assert.StartsWith("sBiznes 1.0.0->1.1.0;", Do("1.1.0").ToString());
            Assert.Equal("Strefy magazynowe", Do("1.1.0").Notka);

            Assert.Equal("", Sprawdz(Do("1.0.0")));
            Wykonaj(Do("1.0.0"));
            Assert.Equal("", Sprawdz(Do("1.1.0")));
            Assert.Equal(new[] { 50, 100, 100 }, Wykonaj(Do("1.1.0")));

            using (var baza = Baza.Polacz(nazwa))
            {
                SysVer wersja = SysVer.Get(baza, null);
                Assert.Equal(new Version(1, 1, 0), wersja.Wersja);
                Assert.Equal(2, wersja.SysVer_id);
                Baza.Wykonaj(baza, "INSERT INTO dbo.MagazynStrefa (nazwa) VALUES ('A1')");
            }
        }

        [Fact]
        public void Skrypt_DzielonyNaLiniiGoPisanejMalymiLiterami()
        {
            SQLUpdaterData skrypt = new SQLUpdaterData();
            skrypt.Scripts.Add("Strefa.sql", "CREATE TABLE dbo.Strefa (nazwa varchar(50) NULL)" + Environment.NewLine + "go" + Environment.NewLine +
                "INSERT INTO dbo.Strefa (nazwa) VALUES ('A1')");
            Assert.Equal(new[] { 50, 100, 100 }, Wykonaj(skrypt));
        }

        [Fact]
        public void Aktualizacja_SprawdzenieOdmawia_BladPaczkiNazywaBaze()
        {
            Wykonaj(Do("1.0.0"));
            Wykonaj(Do("1.1.0"));
            Assert.Equal("1.1.0", Sprawdz(Do("1.1.0")));
            Exception blad = Assert.Throws<Exception>(() => Wykonaj(Do("1.0.0")));
            Assert.StartsWith("Wystąpił błąd podczas wykonywania UPDATE na bazie '" + nazwa + "' !", blad.Message);
            Assert.IsType<SqlException>(blad.InnerException);
            string log = File.ReadAllText(Plik("aktualizacja.log"));
            Assert.Contains("Błąd ", log);
            Assert.Contains("Linia: ", log);
        }
    }
}
