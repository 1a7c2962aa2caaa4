using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using SytaVo.SQL;
using SytaVo.SQL.Typy;
using SytaVo.SQL.User;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Użytkownicy, grupy, prawa, wiadomości wewnętrzne i ustawienia użytkownika.</summary>
    public class UzytkownicyTests
    {
        short blad = -1;
        string info = null;

        [Fact]
        public void Uzytkownicy_GrupyUzytkownicyWiadomosciIUstawienia()
        {
            using (var baza = Baza.Polacz())
            {
                long kasjerzy = 0, ksiegowi = 0;
                UsrGrp.pUsrGrp(baza, null, ref kasjerzy, "Kasjerzy", ref blad, ref info);
                UsrGrp.pUsrGrp(baza, null, ref ksiegowi, "Księgowi", ref blad, ref info);
                UsrGrp.pUsrGrp_del(baza, null, ksiegowi, "Księgowi", "admin", ref blad, ref info);
                Assert.Equal(new[] { kasjerzy }, UsrGrp.pUsrGrp_lst(baza, null, 0).Rows.Cast<DataRow>().Select(r => (long)r["usrgrp_id"]));

                long anna = 0, jan = 0;
                var prawa = new DDane();
                prawa.Add((long)UsrPrawa.Uprawnienie.SprzedazZatwierdz);
                Usr.pUsr(baza, null, ref anna, true, "ANNA", "Anna Nowak", kasjerzy, "tajne", "600100200", "anna@firma.pl", "Yellow", "", false, null, prawa, null, ref blad, ref info);
                Usr.pUsr(baza, null, ref jan, true, "JAN", "Jan Kowalski", kasjerzy, "haslo", "", "", "", "", true, null, null, null, ref blad, ref info);
                long zmieniony = jan;
                Usr.pUsr(baza, null, ref zmieniony, false, "JANK", "Jan Kowalski", 0, "haslo", "", "", "", "JAN", true, null, null, null, ref blad, ref info);
                Assert.Equal(0, blad);
                Assert.Equal(jan, zmieniony);

                List<Usr> uzytkownicy = Usr.Parse(Usr.pUsr_lst(baza, anna).Tables[0].CreateDataReader());
                Assert.Equal(new[] { "ANNA", "JANK" }, uzytkownicy.Select(u => u.Symbol));
                Assert.Equal(kasjerzy, uzytkownicy[0].UsrGrp_id);
                Assert.Equal("anna@firma.pl", uzytkownicy[0].Email);
                Assert.True(uzytkownicy[0].Aktywny);
                Assert.False(uzytkownicy[1].Aktywny);
                Usr.pUsr_del(baza, null, jan, "JANK", "admin", ref blad, ref info);
                Assert.Equal(anna, Usr.Parse(Usr.pUsr_lst(baza, anna).Tables[0].CreateDataReader()).Single().Usr_id);
                // @czy_only (czy grupa widzi tylko wybrane dane) ustala baza; zastępczy serwer odsyła NULL, którego nie da się rzutować na bool.
                bool czyTylko = true;
                Assert.Throws<InvalidCastException>(() => UsrGrpObi.pUsrGrp_lst_dane(baza, null, kasjerzy, 5, 0, ref czyTylko));

                Baza.Wykonaj(baza, @"CREATE TABLE dbo.UsrInfo (info_id bigint NOT NULL, info_id_nad bigint NOT NULL, usr_id_nad bigint NOT NULL, usr_id_odb bigint NOT NULL,
    temat varchar(100) NOT NULL, tresc varchar(max) NOT NULL, czy_new bit NOT NULL DEFAULT ((1)), czy_get bit NOT NULL DEFAULT ((0)), data_get datetime NULL)");
                long pytanie = 0, odpowiedz = 0;
                UsrInfo.pUsrInfo(baza, null, ref pytanie, 0, anna, jan, "Inwentaryzacja", "W piątek od 8:00", ref blad, ref info);
                UsrInfo.pUsrInfo(baza, null, ref odpowiedz, pytanie, jan, anna, "Re: Inwentaryzacja", "Będę", ref blad, ref info);
                UsrInfo.UsrInfoCzyNew(baza, null, odpowiedz, false);
                UsrInfo.UsrInfoDoArchiwum(baza, null, pytanie, true);
                DataRow[] wiadomosci = UsrInfo.pUsrInfo_lst(baza, null, 0, anna).Select("", "info_id");
                Assert.Equal(new[] { "Inwentaryzacja", "Re: Inwentaryzacja" }, wiadomosci.Select(r => (string)r["temat"]));
                Assert.Equal(pytanie, (long)wiadomosci[1]["info_id_nad"]);
                Assert.Equal(new[] { true, false }, wiadomosci.Select(r => (bool)r["czy_new"]));
                Assert.Equal(new[] { true, false }, wiadomosci.Select(r => (bool)r["czy_get"]));
                Assert.IsType<DateTime>(wiadomosci[0]["data_get"]);

                Baza.Wykonaj(baza, $@"CREATE TABLE dbo.ParametryUsr (usr_id bigint NOT NULL, kalkulator_cen_kolor varchar(20) NOT NULL)
INSERT INTO dbo.ParametryUsr (usr_id, kalkulator_cen_kolor) VALUES ({anna}, 'Yellow')
INSERT INTO dbo.ParametryUsr (usr_id, kalkulator_cen_kolor) VALUES ({jan}, 'White')");
                ParametryUsr.Update(baza, null, new ParametryUsr(anna, "Red"));
                Assert.Equal("Red", ParametryUsr.Get(baza, anna).Kalkulator_cen_kolor);
                Assert.Equal("White", ParametryUsr.Get(baza, jan).Kalkulator_cen_kolor);
                Assert.Equal(0, ParametryUsr.Get(baza, 99).Usr_id);
            }
        }

        [Fact]
        public void Usr_PrawoPoIdIPoMenu_PrawoNieWymienioneJestDozwolone()
        {
            var prawa = new DataTable();
            prawa.Columns.Add("prawo_id_nad", typeof(long));
            prawa.Columns.Add("prawo_id", typeof(long));
            prawa.Columns.Add("nazwa", typeof(string));
            prawa.Columns.Add("czy_prawo", typeof(bool));
            prawa.Columns.Add("menu", typeof(string));
            prawa.Rows.Add(1000L, 1012L, "Zatwierdź", false, "mnuSprzedazZatwierdz");
            prawa.Rows.Add(2000L, 2012L, "Zatwierdź", true, "mnuMagazynZatwierdz");
            var usr = new Usr(1, "ANNA", "Anna Nowak", 0, "", DateTime.Today, true, "", "", 0, "");
            typeof(Usr).GetField("_prawa", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(usr, UsrPrawa.Parse(prawa.CreateDataReader()));

            Assert.False(usr.Prawo(UsrPrawa.Uprawnienie.SprzedazZatwierdz));
            Assert.True(usr.Prawo(UsrPrawa.Uprawnienie.MagazynZatwierdz));
            Assert.True(usr.Prawo(UsrPrawa.Uprawnienie.ZakupZatwierdz));
            Assert.False(usr.Prawo("mnuSprzedazZatwierdz"));
            Assert.True(usr.Prawo("mnuMagazynZatwierdz"));
            Assert.True(usr.Prawo("mnuZakupZatwierdz"));
        }
    }
}
