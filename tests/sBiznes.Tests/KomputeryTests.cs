using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SytaVo.SQL.Typy;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Stanowiska i podłączone urządzenia (drukarki fiskalne, czytniki, wagi, terminale).</summary>
    public class KomputeryTests
    {
        short blad = -1;
        string info = null;

        [Fact]
        public void Komputery_StanowiskaIUrzadzenia()
        {
            using (var baza = Baza.Polacz())
            {
                long kasa1 = 0, kasa2 = 0;
                Komputer.pKomputer(baza, null, ref kasa1, "KASA1", "Kasa przy wejściu", "192.168.1.21", "1", true, "", 0, 0, "", ref blad, ref info);
                Komputer.pKomputer(baza, null, ref kasa2, "KASA2", "Kasa 2", "192.168.1.22", "2", false, "POS-80", 80, 3, "bramka", ref blad, ref info);
                long zmieniony = kasa2;
                Komputer.pKomputer(baza, null, ref zmieniony, "KASA2", "Kasa przy bramce", "192.168.1.22", "2", false, "POS-80", 58, 3, "bramka", ref blad, ref info);
                Assert.Equal(kasa2, zmieniony);
                List<Komputer> komputery = Komputer.pKomputer_lst(baza, 0);
                Assert.Equal(new[] { "Kasa przy wejściu", "Kasa przy bramce" }, komputery.Select(k => k.Nazwa));
                Assert.Equal(new short[] { 0, 58 }, komputery.Select(k => k.Printer_bilet_width));
                Assert.Equal(new long[] { 0, 3 }, komputery.Select(k => k.Are_czytnik_id));
                Komputer.pKomputer_del(baza, null, kasa1, ref blad, ref info);
                Assert.Equal("KASA2", Komputer.pKomputer_lst(baza, 0).Single().Symbol);

                long srd = 0, com = 0;
                info = null; // jak u wołającego, który nie wywołał jeszcze żadnej procedury
                KomputerDF.pKomputerDF(baza, null, ref srd, kasa2, true, "192.168.1.50", 6001, "ABC123", 0, 1, false, true, true, true, ref blad, ref info);
                KomputerDF.pKomputerDF(baza, null, ref com, kasa2, false, "", 0, "XYZ789", 3, 1, true, false, false, false, ref blad, ref info);
                Assert.Equal(new[] { "ABC123", "XYZ789" }, KomputerDF.pKomputerDF_lst(baza, 0).Select(d => d.Df_unikat));
                KomputerDF czynna = KomputerDF.GetKomputerDF(baza, kasa2);
                Assert.Equal(com, czynna.Komputer_df_id);
                Assert.True(czynna.Df_czy_test);
                Assert.Null(KomputerDF.GetKomputerDF(baza, kasa1));
                KomputerDF.pKomputerDF_del(baza, null, com, ref blad, ref info);
                Assert.Equal(srd, KomputerDF.GetKomputerDF(baza, kasa2).Komputer_df_id);

                long czytnik = 0, waga = 0;
                KomputerCzytnik.pKomputerCzytnik(baza, null, ref czytnik, kasa2, "COM4", 1, false, ref blad, ref info);
                KomputerWaga.pKomputerWaga(baza, null, ref waga, kasa2, "COM5", 2, false, ref blad, ref info);
                Assert.Equal("COM4", KomputerCzytnik.GetKomputerDF(baza, kasa2).Single().Port);
                Assert.Equal((short)2, KomputerWaga.GetKomputerWaga(baza, kasa2).Single().Typ);
                KomputerCzytnik.pKomputerCzytnik_del(baza, null, czytnik, ref blad, ref info);
                KomputerWaga.pKomputerWaga_del(baza, null, waga, ref blad, ref info);
                Assert.Empty(KomputerCzytnik.pKomputerCzytnik_lst(baza, 0).Concat<object>(KomputerWaga.pKomputerWaga_lst(baza, 0)));

                long terminal1 = 0, terminal2 = 0;
                KomputerTP.pKomputerTP(baza, null, ref terminal1, kasa2, false, "Ingenico", 100, "192.168.1.60:5002", ref blad, ref info);
                KomputerTP.pKomputerTP(baza, null, ref terminal2, kasa2, true, "Verifone", 200, "COM6", ref blad, ref info);
                List<KomputerTP> terminale = KomputerTP.Parse(KomputerTP.pKomputerTP_lst(baza, 0).CreateDataReader());
                Assert.Equal(new[] { "Ingenico", "Verifone" }, terminale.Select(t => t.Nazwa));
                Assert.Equal(new[] { 100, 200 }, terminale.Select(t => t.Protokol));
                Assert.Equal(new[] { false, true }, terminale.Select(t => t.Blokada));
                KomputerTP.pKomputerTP_del(baza, null, terminal2, ref blad, ref info);
                Assert.Equal(terminal1, KomputerTP.Parse(KomputerTP.pKomputerTP_lst(baza, 0).CreateDataReader()).Single().Komputer_tp_id);
                Assert.Equal(0, blad);
                Assert.Equal("", info);
            }
        }

        [Fact]
        public void KomputerDF_TekstToAdresSRDLubPortCOM()
        {
            Assert.Equal("10.0.0.7:6001", new KomputerDF(1, 1, true, "10.0.0.7", 6001, "", 2, 0, false, false, false, false).Text);
            Assert.Equal("COM2", new KomputerDF(1, 1, false, "10.0.0.7", 6001, "", 2, 0, false, false, false, false).Text);
        }

        [Fact]
        public void KomputerTP_TerminalBezBlokadyWDanychJestZablokowany()
        {
            var dane = new DataTable();
            dane.Columns.Add("komputer_tp_id", typeof(long));
            dane.Columns.Add("blokada", typeof(bool));
            dane.Rows.Add(1L, false);
            dane.Rows.Add(2L, DBNull.Value);
            Assert.Equal(new[] { false, true }, KomputerTP.Parse(dane.CreateDataReader()).Select(t => t.Blokada));
            dane.Columns.Remove("blokada");
            Assert.True(KomputerTP.Parse(dane.CreateDataReader()).All(t => t.Blokada));
        }
    }
}
