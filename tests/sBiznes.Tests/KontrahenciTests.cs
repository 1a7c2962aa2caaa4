using System;
using System.Data;
using System.Linq;
using SytaVo.SQL;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Kontrahenci i ich podrekordy.</summary>
    public class KontrahenciTests
    {
        static long Zapisz(ZenriBex.RalberiaSQLConnection baza, long id, string symbol, string nazwa, DateTime? dokument_data, long? odp)
        {
            short blad = -1;
            string info = null;
            Kontrahent.pKontrahent(baza, null, ref id, 1, 0, 0, 0, symbol, nazwa, "ul. Długa 1", "30-001", "Kraków", "", 1, "6750000000", "", "",
                "DO", "ABC123", dokument_data, "", "", false, false, false, 1, 0, 0m, false, "", "", "", "", "", "", "", false, 5000m, 2.5m, 0, "",
                true, "201-1", false, odp, 1, "test", ref blad, ref info);
            Assert.Equal(0, blad);
            return id;
        }

        [Fact]
        public void Kontrahent_DodanyZmienionyCzytanyPrzezParseZUwagamiIUsuniety()
        {
            using (var baza = Baza.Polacz())
            {
                // Uwagi ustawia tylko UpdateOpisUwagi, więc kolumny ma już tabela prawdziwej bazy.
                Baza.Wykonaj(baza, "CREATE TABLE dbo.Kontrahent (kontrahent_id bigint NOT NULL, uwagi varchar(1000) NULL, czy_uwaga bit NULL)");
                long abc = Zapisz(baza, 0, "ABC", "ABC sp. z o.o.", null, null);
                long xyz = Zapisz(baza, 0, "XYZ", "XYZ", new DateTime(2020, 5, 4), 3);
                Assert.NotEqual(abc, xyz);
                Assert.Equal(xyz, Zapisz(baza, xyz, "XYZ", "XYZ S.A.", new DateTime(2020, 5, 4), 3));

                Assert.True(Kontrahent.UpdateOpisUwagi(baza, abc, "stały klient", "płaci w terminie", true));
                Assert.False(Kontrahent.UpdateOpisUwagi(baza, 999, "", "", false));

                string pole = "";
                var lista = Kontrahent.Parse(Kontrahent.pKontrahent_lst(baza, 0, 0, 0, null, ref pole).CreateDataReader());
                Assert.Equal(new[] { "ABC sp. z o.o.", "XYZ S.A." }, lista.Select(k => k.Nazwa));
                Kontrahent k1 = lista[0], k2 = lista[1];
                Assert.Equal(abc, k1.Kontrahent_id);
                Assert.Equal("płaci w terminie", k1.Uwagi);
                Assert.True(k1.Czy_uwaga);
                Assert.Equal(5000m, k1.Kredyt);
                Assert.True(k1.Czy_opis_fv);
                Assert.Null(k1.Dokument_data);
                Assert.Null(k1.Odp);
                Assert.Equal(new DateTime(2020, 5, 4), k2.Dokument_data);
                Assert.Equal(3, k2.Odp);
                Assert.Equal("", k2.Uwagi);

                short blad = -1;
                string info = null;
                long kontakt1 = 0, kontakt2 = 0;
                KontrahentKontakt.pKontrahentKontakt(baza, null, ref kontakt1, abc, "Jan Nowak", "12 345 67 89", "", "jan@abc.pl", "", 1, ref blad, ref info);
                KontrahentKontakt.pKontrahentKontakt(baza, null, ref kontakt2, abc, "Anna Kowal", "", "600 000 000", "", "księgowość", 2, ref blad, ref info);
                var kontakty = KontrahentKontakt.Parse(KontrahentKontakt.pKontrahentKontakt_lst(baza, 0, abc).CreateDataReader());
                Assert.Equal(new[] { kontakt1, kontakt2 }, kontakty.Select(k => k.Kontakt_id));
                Assert.Equal("600 000 000", kontakty[1].Telefon2);
                Assert.Equal(2, kontakty[1].Sort);

                Kontrahent.pKontrahent_del(baza, null, abc, "ABC", 1, "test", ref blad, ref info);
                Assert.Equal(0, blad);
                Assert.Equal(xyz, Kontrahent.Parse(Kontrahent.pKontrahent_lst(baza, 0, 0, 0, null, ref pole).CreateDataReader()).Single().Kontrahent_id);
            }
        }
    }
}
