using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Xml.Serialization;
using SytaVo.SQL;
using SytaVo.SQL.Typy;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Pliki JPK: generowanie, import, wysyłka, status.</summary>
    public class JpkTests
    {
        [Fact]
        public void JPK_PlikiZapisaneZDanymiListowaneZmienioneIUsuniete_StatusBezDatyUpo()
        {
            using (var baza = Baza.Polacz())
            {
                short blad = -1;
                string info = null;
                void Zapisz(ref long id, string rodzaj, byte[] dane, bool czyBlad) =>
                    JPK.pJPK(baza, null, ref id, rodzaj, 1, 1, "1-2E", new DateTime(2024, 3, 1), new DateTime(2024, 3, 31), dane, false, false, false, czyBlad, "", "test",
                        new DDane(), ref blad, ref info);

                long vat = 0, fa = 0;
                Zapisz(ref vat, "JPK_V7M", Encoding.UTF8.GetBytes("<JPK>V7M</JPK>"), false);
                Zapisz(ref fa, "JPK_FA", Encoding.UTF8.GetBytes("<JPK>FA</JPK>"), false);
                Assert.Equal(0, blad);
                Assert.NotEqual(vat, fa);
                long zmieniony = fa;
                Zapisz(ref zmieniony, "JPK_FA", Encoding.UTF8.GetBytes("<JPK>FA(4)</JPK>"), true);
                Assert.Equal(fa, zmieniony);

                var pliki = JPK.pJPK_lst(baza, null, 0).Rows.Cast<DataRow>().ToList();
                Assert.Equal(new[] { "JPK_V7M", "JPK_FA" }, pliki.Select(r => (string)r["rodzaj"]));
                Assert.Equal(new[] { false, true }, pliki.Select(r => (bool)r["czy_blad"]));
                Assert.Equal("<JPK>FA(4)</JPK>", Encoding.UTF8.GetString((byte[])JPK.pJPK_lst_dane(baza, null, fa).Rows.Cast<DataRow>().Single()["dane"]));

                // Status bez daty UPO: data idzie jako NULL.
                JPK.pJPK_status(baza, null, vat, 120, "w przetwarzaniu", "", null, ref blad, ref info);
                Assert.Equal(0, blad);

                JPK.pJPK_del(baza, null, vat, "test", ref blad, ref info);
                Assert.Equal(fa, (long)JPK.pJPK_lst(baza, null, 0).Rows.Cast<DataRow>().Single()["jpk_id"]);
            }
        }

        [Fact]
        public void pJpkGen_ParametryJakoXmlZKorzeniemParametry_DocierajaDoProcedury()
        {
            var v7 = new JPK.ParametryV7 { czy_korekta = true, okres_id = 15, czy_korekta_ewd = false, czy_korekta_dek = true, czy_ewdspr = true, czy_ewdzak = false };
            var kr = new JPK.ParametryKR { okres_od = new DateTime(2024, 1, 1), okres_do = new DateTime(2024, 12, 31), czy_persaldo = true };
            using (var podsluch = new Podsluch())
            {
                using (var baza = new ZenriBex.RalberiaSQLConnection(podsluch.Polaczenie))
                {
                    short blad = -1;
                    string info = null;
                    Assert.Empty(JPK.pJpkGen(baza, null, "pJpkGen_V7M_1", v7, ref blad, ref info).Tables);
                    JPK.pJpkGen(baza, null, "pJpkGen_KR_1", kr, ref blad, ref info);
                    Assert.Equal(0, blad);
                    Assert.Equal("", info);
                }

                List<string> wyslane = podsluch.Xml();
                Assert.Equal(new[] { "parametry", "parametry" }, wyslane.Select(x => XDocument.Parse(x).Root.Name.LocalName));
                var dotarlo = (JPK.ParametryV7)new XmlSerializer(typeof(JPK.ParametryV7)).Deserialize(new StringReader(wyslane[0]));
                Assert.Equal(new object[] { true, 15L, false, true, true, false },
                    new object[] { dotarlo.czy_korekta, dotarlo.okres_id, dotarlo.czy_korekta_ewd, dotarlo.czy_korekta_dek, dotarlo.czy_ewdspr, dotarlo.czy_ewdzak });
                var dotarloKR = (JPK.ParametryKR)new XmlSerializer(typeof(JPK.ParametryKR)).Deserialize(new StringReader(wyslane[1]));
                Assert.Equal(new object[] { false, new DateTime(2024, 1, 1), new DateTime(2024, 12, 31), false, true, false },
                    new object[] { dotarloKR.czy_korekta, dotarloKR.okres_od, dotarloKR.okres_do, dotarloKR.czy_pozabilans, dotarloKR.czy_persaldo, dotarloKR.czy_robocze });
            }
        }

        [Fact]
        public void DJpkVAT_WierszeSprzedazyDoTvp_IdNadajeBaza()
        {
            var sprzedaz = new DJpkVAT
            {
                new DJpkVAT.Poz { Dane_id = 99, LpSprzedazy = 1, DataSprzedazy = new DateTime(2024, 3, 5), DataWystawienia = new DateTime(2024, 3, 6), NrDokumentu = "FV/1",
                    NazwaNabywcy = "Alfa", AdresNabywcy = "Kraków", K_19 = 100m, K_20 = 23m },
            };
            var wiersz = Tvp.Wiersze(sprzedaz).Single();
            Assert.Equal(DBNull.Value, wiersz["dane_id"]);
            Assert.Equal(new object[] { 1, new DateTime(2024, 3, 5), new DateTime(2024, 3, 6), "FV/1", "Alfa", "Kraków", 0m, 100m, 23m },
                new[] { "LpSprzedazy", "DataSprzedazy", "DataWystawienia", "NrDokumentu", "NazwaNabywcy", "AdresNabywcy", "K_18", "K_19", "K_20" }.Select(k => wiersz[k]));

            var pelna = Tvp.Wypelniona<DJpkVAT.Poz>();
            Tvp.PrzezTvpIParse(new DJpkVAT { pelna }, pelna, DJpkVAT.Poz.Parse);

            using (var baza = Baza.Polacz())
                Assert.Empty(JPK.pJpkGet_VAT_1_from_txt(baza, null, sprzedaz).Tables);
        }

        [Fact]
        public void JPKRodzaj_ParseCzytaBiezacaZBituLubLiczby()
        {
            var rodzaje = new DataTable();
            rodzaje.Columns.Add("procedura", typeof(string));
            rodzaje.Columns.Add("rodzaj", typeof(string));
            rodzaje.Columns.Add("wersja", typeof(int));
            rodzaje.Columns.Add("czy_biezaca", typeof(int));
            rodzaje.Rows.Add("pJpkGen_V7M_1", "JPK_V7M", 1, 1);
            rodzaje.Rows.Add("pJpkGen_FA_4", "JPK_FA", 4, DBNull.Value);
            var odczytane = JPKRodzaj.Parse(rodzaje.CreateDataReader());
            Assert.Equal(new[] { "pJpkGen_V7M_1", "pJpkGen_FA_4" }, odczytane.Select(r => r.Procedura));
            Assert.Equal(new[] { 1, 4 }, odczytane.Select(r => r.Wersja));
            Assert.Equal(new[] { true, false }, odczytane.Select(r => r.Czy_biezaca));
        }

        /// <summary>Pośrednik TCP przed zastępczym serwerem: przepuszcza jedno połączenie i zapamiętuje bajty wysłane przez klienta.</summary>
        sealed class Podsluch : IDisposable
        {
            readonly TcpListener nasluch = new TcpListener(IPAddress.Loopback, 0);
            readonly MemoryStream wyslane = new MemoryStream();
            public readonly string Polaczenie;

            public Podsluch()
            {
                string polaczenie = Baza.Polaczenie("jpk_" + Guid.NewGuid().ToString("N"));
                int port = int.Parse(Regex.Match(polaczenie, @"Data Source=[^,;]+,(\d+)").Groups[1].Value);
                nasluch.Start();
                Polaczenie = polaczenie.Replace("," + port + ";", "," + ((IPEndPoint)nasluch.LocalEndpoint).Port + ";");
                Task.Run(() =>
                {
                    using (var klient = nasluch.AcceptTcpClient())
                    using (var serwer = new TcpClient("127.0.0.1", port))
                    {
                        var doSerwera = Task.Run(() => Kopiuj(klient.GetStream(), serwer.GetStream(), wyslane));
                        Kopiuj(serwer.GetStream(), klient.GetStream(), null);
                        doSerwera.Wait();
                    }
                });
            }

            static void Kopiuj(Stream z, Stream dokad, MemoryStream zapis)
            {
                var bufor = new byte[8192];
                try
                {
                    for (int n; (n = z.Read(bufor, 0, bufor.Length)) > 0;)
                    {
                        if (zapis != null) lock (zapis) zapis.Write(bufor, 0, n);
                        dokad.Write(bufor, 0, n);
                    }
                }
                catch (IOException) { }
                catch (ObjectDisposedException) { }
            }

            /// <summary>Dokumenty XML (nvarchar, UTF-16) w tym, co klient wysłał, w kolejności wysłania.</summary>
            public List<string> Xml()
            {
                byte[] bajty;
                lock (wyslane) bajty = wyslane.ToArray();
                return new[] { 0, 1 }.SelectMany(przesuniecie => Regex.Matches(Encoding.Unicode.GetString(bajty, przesuniecie, bajty.Length - przesuniecie), @"<\?xml.*?</parametry>", RegexOptions.Singleline)
                    .Cast<Match>().Select(m => (m.Index * 2 + przesuniecie, m.Value))).OrderBy(x => x.Item1).Select(x => x.Item2).ToList();
            }

            public void Dispose() => nasluch.Stop();
        }
    }
}
