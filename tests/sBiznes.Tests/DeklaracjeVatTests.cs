using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using SytaVo.SQL;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Deklaracje VAT-7 (wersje 12–21), VAT-27, VAT-UE i ich pliki XML.</summary>
    public class DeklaracjeVatTests
    {
        [Fact]
        public void DekVatXML_PlikiDeklaracjiZapisaneListowaneCzytaneIUsuniete_UpoBezDaty()
        {
            using (var baza = Baza.Polacz())
            {
                short blad = -1;
                string info = null;
                void Zapisz(ref long id, bool czyVat7, string wersja, string xml) =>
                    DekVatXML.pDekVatXML(baza, null, ref id, 0, czyVat7, false, !czyVat7, wersja, 3, 2024, 3, 0, false, xml, "Jan", ref blad, ref info);

                long vat7 = 0, vatUe = 0;
                Zapisz(ref vat7, true, "21", "<Deklaracja><P_10>100</P_10></Deklaracja>");
                Zapisz(ref vatUe, false, "5", "<Deklaracja><Grupa1/></Deklaracja>");
                Assert.Equal(0, blad);
                Assert.NotEqual(vat7, vatUe);
                long poprawiony = vat7;
                Zapisz(ref poprawiony, true, "21", "<Deklaracja><P_10>120</P_10></Deklaracja>");
                Assert.Equal(vat7, poprawiony);

                var pliki = DekVatXML.pDekVatXML_lst(baza, null, 0).Rows.Cast<DataRow>().ToList();
                Assert.Equal(new[] { true, false }, pliki.Select(r => (bool)r["czy_vat_7"]));
                Assert.Equal("<Deklaracja><P_10>120</P_10></Deklaracja>", DekVatXML.pDekVatXML_lst_xml(baza, null, vat7).Rows.Cast<DataRow>().Single()["xml_dane"]);

                // UPO jeszcze bez daty: data idzie jako NULL.
                DekVatXML.pDekVatXML_upo(baza, null, "ref-1", 200, "przyjęto", "<UPO/>", null, 1, "Jan", ref blad, ref info);
                Assert.Equal(0, blad);

                DekVatXML.pDekVatXML_del(baza, null, vat7, 1, "Jan", ref blad, ref info);
                Assert.Equal(vatUe, (long)DekVatXML.pDekVatXML_lst(baza, null, 0).Rows.Cast<DataRow>().Single()["dekvat_xml_id"]);
            }
        }

        /// <summary>Pola formularza, które wersje 17–21 zapisują w nagłówku dbo.DekVat, nie w tabeli wersji.</summary>
        static readonly string[] PolaNaglowka = { "przyczyna", "vatzd", "vatzd_kod", "vatzt", "vatzt_kod", "vatzz", "vatzz_kod" };

        [Fact]
        public void VAT_12do21_Update_KazdePoleTrafiaDoSwojejKolumny()
        {
            using (var baza = Baza.Polacz())
            {
                Baza.Wykonaj(baza, "CREATE TABLE dbo.DekVat (dane_id bigint NOT NULL, tabela varchar(20) NOT NULL, dekvat_id bigint NOT NULL, "
                    + string.Join(", ", PolaNaglowka.Select(k => k + " varchar(250) NULL")) + ")");
                for (int wersja = 12; wersja <= 21; wersja++)
                {
                    MethodInfo update = typeof(DekVAT).GetMethod($"VAT_{wersja}_Update");
                    var pola = update.GetParameters().Skip(2).ToList();
                    long dekvat_id = 100 + wersja;
                    var kolumny = pola.Select(p => p.Name).Except(PolaNaglowka).ToList();
                    // Wiersze, które baza tworzy dla deklaracji (pDekVat_init): pola jeszcze puste.
                    Baza.Wykonaj(baza, $"INSERT INTO dbo.DekVat_{wersja} ({string.Join(", ", kolumny)}) VALUES ({dekvat_id}{string.Concat(kolumny.Skip(1).Select(k => ", NULL"))})\n"
                        + $"INSERT INTO dbo.DekVat (dane_id, tabela, dekvat_id) VALUES ({wersja}, 'DekVat_{wersja}', {dekvat_id})");

                    var wartosci = pola.Select((p, i) => i == 0 ? dekvat_id : Tvp.Wartosc(p.ParameterType, i)).ToList();
                    update.Invoke(null, new object[] { baza, null }.Concat(wartosci).ToArray());

                    DataRow pozycje = (wersja <= 16 ? (DataTable)typeof(DekVAT).GetMethod($"VAT_{wersja}_lst").Invoke(null, new object[] { baza, dekvat_id })
                        : Wybierz(baza, $"SELECT * FROM dbo.DekVat_{wersja} WHERE dekvat_id = {dekvat_id}")).Rows.Cast<DataRow>().Single();
                    DataRow naglowek = DekVAT.pDekVat_lst(baza, wersja).Rows.Cast<DataRow>().Single();
                    for (int i = 1; i < pola.Count; i++)
                        Assert.True(wartosci[i].Equals((PolaNaglowka.Contains(pola[i].Name) ? naglowek : pozycje)[pola[i].Name]), $"VAT-7({wersja}) {pola[i].Name}");
                }
            }
        }

        /// <summary>Odczyt tabeli wersji wprost: VAT_17_lst…VAT_21_lst łączą ją z nagłówkiem (JOIN), czego zastępczy serwer nie wykonuje.</summary>
        static DataTable Wybierz(ZenriBex.RalberiaSQLConnection baza, string sql)
        {
            var tabela = new DataTable();
            using (SqlCommand polecenie = baza.CreateCommand())
            {
                polecenie.CommandText = sql;
                baza.FillTable(polecenie, ref tabela);
            }
            return tabela;
        }
    }
}
