using System;
using System.Data;
using System.Linq;
using SytaVo.SQL;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Kontakty CRM i rejestr korespondencji.</summary>
    public class CRMTests
    {
        [Fact]
        public void KontaktCRMIKorespondencja_DodaneZmienioneListowaneIUsuniete()
        {
            using (var baza = Baza.Polacz())
            {
                short blad = -1;
                string info = null;
                long telefon = 0, spotkanie = 0;
                var data = new DateTime(2024, 4, 2, 10, 30, 0);
                CRM.pKontrahentCRM(baza, null, ref telefon, 0, 1, 7, 0, "Jan Nowak", data, 1, 1, "oferta", 1, false, null, 0, false, "test", ref blad, ref info);
                CRM.pKontrahentCRM(baza, null, ref spotkanie, telefon, 1, 7, 0, "Jan Nowak", data.AddDays(1), 2, 1, "spotkanie", 2, true, data.AddDays(7), 3, true, "test", ref blad, ref info);
                Assert.Equal(0, blad);
                Assert.NotEqual(telefon, spotkanie);
                long zmieniony = spotkanie;
                CRM.pKontrahentCRM(baza, null, ref zmieniony, telefon, 2, 7, 0, "Jan Nowak", data.AddDays(1), 2, 1, "spotkanie odbyte", 2, false, null, 3, true, "test", ref blad, ref info);
                Assert.Equal(spotkanie, zmieniony);

                DataTable crm = CRM.pKontrahentCRM_lst(baza, null, 0, 7, false, null, null, null, 0, 0, null, null, 0, 0, 0);
                Assert.Equal(new[] { "oferta", "spotkanie odbyte" }, crm.Rows.Cast<DataRow>().Select(r => (string)r["opis"]));
                Assert.Equal(DBNull.Value, crm.Rows[1]["data_next"]);
                Assert.Equal(telefon, (long)crm.Rows[1]["crm_id_nad"]);
                CRM.pKontrahentCRM_del(baza, null, telefon, ref blad, ref info);
                Assert.Equal(spotkanie, (long)CRM.pKontrahentCRM_lst(baza, null, 0, 7, false, null, null, null, 0, 0, null, null, 0, 0, 0).Rows.Cast<DataRow>().Single()["crm_id"]);

                long pismo = 0, odpowiedz = 0;
                Korespondencja.pKorespondencja(baza, null, ref pismo, 0, 1, data, 7, "ABC", "Kraków", 0, "", "Zapytanie ofertowe", "", 0, 0, "Admin", "test", ref blad, ref info);
                Korespondencja.pKorespondencja(baza, null, ref odpowiedz, pismo, 2, data.AddDays(3), 7, "ABC", "Kraków", 0, "", "Oferta", "polecony", 0, 0, "Admin", "test", ref blad, ref info);
                DataTable poczta = Korespondencja.pKorespondencja_lst(baza, null, 0, true, true, 7, null, null, 0);
                Assert.Equal(new[] { "Zapytanie ofertowe", "Oferta" }, poczta.Rows.Cast<DataRow>().Select(r => (string)r["tresc"]));
                Korespondencja.pKorespondencja_del(baza, null, pismo, "Zapytanie ofertowe", "Admin", ref blad, ref info);
                Assert.Equal(0, blad);
                Assert.Equal(odpowiedz, (long)Korespondencja.pKorespondencja_lst(baza, null, 0, true, true, 7, null, null, 0).Rows.Cast<DataRow>().Single()["post_id"]);
            }
        }
    }
}
