using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using SytaVo.SQL;
using SytaVo.SQL.Ewd;
using SytaVo.SQL.Typy;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Księga przychodów i rozchodów, ewidencja przychodów, zaliczki na podatek, ZUS, skala podatkowa.</summary>
    public class KsiegiPodatkoweTests
    {
        [Fact]
        public void KsiZUS_SkladkiDodaneZmienioneListowanePrzezParseIUsuniete()
        {
            using (var baza = Baza.Polacz())
            {
                short blad = -1;
                string info = null;
                long styczen = 0, luty = 0;
                KsiZUS.pKsiZus(baza, null, ref styczen, 7, "2024/01", "ZUS/01", new DateTime(2024, 2, 20), 1400.50m, 600m, 0m, 100m, 5m, "test", ref blad, ref info);
                KsiZUS.pKsiZus(baza, null, ref luty, 7, "2024/02", "ZUS/02", new DateTime(2024, 3, 20), 1400.50m, 600m, 0m, 100m, 5m, "test", ref blad, ref info);
                Assert.Equal(0, blad);
                Assert.NotEqual(styczen, luty);
                long zmieniona = luty;
                KsiZUS.pKsiZus(baza, null, ref zmieniona, 7, "2024/02", "ZUS/02", new DateTime(2024, 3, 15), 1400.50m, 650.25m, 0m, 100m, 5m, "test", ref blad, ref info);
                Assert.Equal(luty, zmieniona);

                List<KsiZUS> Skladki() => KsiZUS.Parse(KsiZUS.pKsiZus_lst(baza, 0).CreateDataReader());
                var skladki = Skladki();
                Assert.Equal(new[] { "2024/01", "2024/02" }, skladki.Select(s => s.Okres_zus));
                Assert.Equal(new[] { 7L, 7L }, skladki.Select(s => s.Podatnik_id));
                Assert.Equal(650.25m, skladki[1].Kwota_ubz);
                Assert.Equal(new DateTime(2024, 3, 15), skladki[1].Data_zap);

                KsiZUS.pKsiZus_del(baza, null, styczen, "test", ref blad, ref info);
                Assert.Equal(luty, Skladki().Single().Ksizus_id);
            }
        }

        [Fact]
        public void KsiPod_OdczytZaliczkiOddajeKwotyPoliczonePrzezBaze()
        {
            using (var baza = Baza.Polacz())
            {
                short blad = -1;
                string info = null, tekst = "";
                // Money ma cztery miejsca po przecinku: kwota, którą baza oddaje, jest zaokrąglona.
                decimal inne = 0m, podatek_msc = 1.23456m, podatek_odl = 1.23456m;
                long podatek = 0;
                KsiPod.pKsiPod(baza, null, ref podatek, false, 4, ref inne, ref inne, ref inne, ref inne, ref inne, ref inne, ref inne, ref inne, ref inne, ref inne,
                    ref inne, ref inne, ref inne, ref inne, ref inne, ref podatek_msc, ref podatek_odl, ref tekst, ref inne, ref tekst, ref tekst, 7, 12m, ref blad, ref info);
                Assert.Equal(new[] { 1.2346m, 1.2346m }, new[] { podatek_msc, podatek_odl });

                // Zapis nowej zaliczki: wołający dostaje identyfikator nadany przez bazę.
                long nowy = 0;
                KsiPod.pKsiPod(baza, null, ref nowy, true, 5, ref inne, ref inne, ref inne, ref inne, ref inne, ref inne, ref inne, ref inne, ref inne, ref inne,
                    ref inne, ref inne, ref inne, ref inne, ref inne, ref podatek_msc, ref podatek_odl, ref tekst, ref inne, ref tekst, ref tekst, 7, 12m, ref blad, ref info);
                Assert.Equal(0, blad);
                Assert.NotEqual(0, nowy);
            }
        }

        [Fact]
        public void EwdPrz_PrzychodyWgStawekRyczaltuWracajaKazdyDoSwojejStawki()
        {
            using (var baza = Baza.Polacz())
            {
                short blad = -1;
                string info = null;
                long wpis = 0;
                EwdPrz.pEwdPrz(baza, null, ref wpis, 4, new DateTime(2024, 4, 30), new DateTime(2024, 4, 29), "RZ/4", 20.01m, 17.02m, 10.03m, 8.04m, 5.05m, 3.06m, 2.07m,
                    "", "test", ref blad, ref info);
                EwdPrz przychod = EwdPrz.Parse(EwdPrz.pEwdPrz_lst(baza, null, 0, 0).CreateDataReader()).Single();
                Assert.Equal(wpis, przychod.Ewdprz_id);
                Assert.Equal(4, przychod.Numer);
                Assert.Equal(new[] { 20.01m, 17.02m, 10.03m, 8.04m, 5.05m, 3.06m, 2.07m },
                    new[] { przychod.Kwota20, przychod.Kwota17, przychod.Kwota10, przychod.Kwota08, przychod.Kwota05, przychod.Kwota03, przychod.Kwota02 });
            }
        }

        [Fact]
        public void dTabPod_ProgiSkaliDoTvp_OstatniBezGornejGranicy()
        {
            var skala = new dTabPod();
            skala.Add(1, 2024, 0m, 120000m, 12m, 0m);
            skala.Add(2, 2024, 120000m, null, 32m, 10800m);
            var wiersze = Tvp.Wiersze(skala);
            Assert.Equal(new object[] { 1L, 2024, 0m, 120000m, 12m, 0m }, wiersze[0].Values);
            Assert.Equal(new object[] { 2L, 2024, 120000m, DBNull.Value, 32m, 10800m }, wiersze[1].Values);

            using (var baza = Baza.Polacz())
            {
                short blad = -1;
                string info = null;
                ParametryPod.pParametryPod(baza, null, 2024, 1, new DateTime(2024, 1, 1), new DateTime(2024, 12, 31), 7, skala, ref blad, ref info);
                Assert.Equal(0, blad);
            }
        }

        [Fact]
        public void KPiRCykl_ZmianaPozycjiCyklicznejZmieniaTylkoJejWiersz()
        {
            using (var baza = Baza.Polacz())
            {
                Baza.Wykonaj(baza, @"CREATE TABLE dbo.KsiKPiRCyklPoz (kpircykl_poz_id bigint IDENTITY(1,1) NOT NULL, kpircykl_id bigint NOT NULL, data date NOT NULL,
    przyspr money NOT NULL, przypoz money NOT NULL, zaktow money NOT NULL, zakubo money NOT NULL, wydwyn money NOT NULL, wydpoz money NOT NULL)
INSERT INTO dbo.KsiKPiRCyklPoz (kpircykl_id, data, przyspr, przypoz, zaktow, zakubo, wydwyn, wydpoz) VALUES (1, '2024-01-31', 0, 0, 0, 0, 0, 2500)
INSERT INTO dbo.KsiKPiRCyklPoz (kpircykl_id, data, przyspr, przypoz, zaktow, zakubo, wydwyn, wydpoz) VALUES (1, '2024-02-29', 0, 0, 0, 0, 0, 2500)");

                KPiRCykl.pKsiKPiRCykl_poz(baza, null, 2, new DateTime(2024, 2, 28), 1m, 2m, 3m, 4m, 5m, 2600m);

                var pozycje = new DataTable();
                using (SqlCommand polecenie = baza.CreateCommand())
                {
                    polecenie.CommandText = "SELECT * FROM dbo.KsiKPiRCyklPoz ORDER BY kpircykl_poz_id";
                    baza.FillTable(polecenie, ref pozycje);
                }
                Assert.Equal(new object[] { 1L, 1L, new DateTime(2024, 1, 31), 0m, 0m, 0m, 0m, 0m, 2500m }, pozycje.Rows[0].ItemArray);
                Assert.Equal(new object[] { 2L, 1L, new DateTime(2024, 2, 28), 1m, 2m, 3m, 4m, 5m, 2600m }, pozycje.Rows[1].ItemArray);
            }
        }
    }
}
