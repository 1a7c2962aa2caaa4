using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using SytaVo.SQL;
using Xunit;
using ZenriBex;

namespace sBiznes.Tests
{
    /// <summary>Rozmiary formatek, układ kolumn siatek, zapisane filtry, pomoc do pól i kolory.</summary>
    public class FormatkiTests
    {
        short blad = -1;
        string info = null;

        static DataTable Wybierz(RalberiaSQLConnection baza, string sql)
        {
            var tabela = new DataTable();
            using (var polecenie = baza.CreateCommand()) { polecenie.CommandText = sql; new SqlDataAdapter(polecenie).Fill(tabela); }
            return tabela;
        }

        [Fact]
        public void Formatki_RozmiarySiatkiFiltryPomocIKolory()
        {
            using (var baza = Baza.Polacz())
            {
                Baza.Wykonaj(baza, @"CREATE TABLE dbo.AppForms (forms_id bigint IDENTITY(1,1) NOT NULL, forms varchar(100) NOT NULL, usr_id bigint NULL, width smallint NOT NULL, height smallint NOT NULL)
CREATE TABLE dbo.AppFormsControl (forms varchar(100) NOT NULL, control varchar(100) NOT NULL, tabela varchar(100) NOT NULL, pole varchar(100) NOT NULL, opis varchar(250) NULL)
INSERT INTO dbo.AppFormsControl (forms, control, tabela, pole, opis) VALUES ('frmKontrahent', 'cbRodzaj', 'KontrahentRodzaj', 'rodzaj', 'Rodzaj kontrahenta')
INSERT INTO dbo.AppFormsControl (forms, control, tabela, pole) VALUES ('frmKontrahent', 'cbKraj', 'Kraj', 'kraj_id')
INSERT INTO dbo.AppFormsControl (forms, control, tabela, pole) VALUES ('frmTowar', 'cbJm', 'Jm', 'jm_id')
CREATE TABLE dbo.AppHelp (help_id bigint IDENTITY(1,1) NOT NULL, forms varchar(100) NOT NULL, pole varchar(100) NOT NULL, tekst varchar(max) NOT NULL)");
                AppForms.Save(baza, null, "frmKontrahent", 1, 800, 600);
                AppForms.Save(baza, null, "frmTowar", 1, 640, 480);
                AppForms.Save(baza, null, "frmKontrahent", 1, 1024, 768);
                List<AppForms> formatki = AppForms.Parse(Wybierz(baza, "SELECT * FROM dbo.AppForms ORDER BY forms_id").CreateDataReader());
                Assert.Equal(new[] { "frmKontrahent", "frmTowar" }, formatki.Select(f => f.Forms));
                Assert.Equal(new short[] { 1024, 768 }, new[] { formatki[0].Width, formatki[0].Height });
                Assert.Equal(1, formatki[0].Usr_id);

                List<AppFormsControl> kontrolki = AppFormsControl.Get(baza, null, "frmKontrahent");
                Assert.Equal(new[] { "cbRodzaj", "cbKraj" }, kontrolki.Select(k => k.Control));
                Assert.Equal(new[] { "Rodzaj kontrahenta", "" }, kontrolki.Select(k => k.Opis));
                AppFormsControl.pAppFormsControl(baza, null, "Kraj", "kraj_id", "1");

                Baza.Wykonaj(baza, @"CREATE TABLE dbo.AppFormsFiltr (filtr_id bigint NOT NULL, usr_id bigint NULL, forms varchar(100) NOT NULL, pole varchar(100) NOT NULL,
    nazwa varchar(100) NOT NULL, sort smallint NOT NULL, typ smallint NOT NULL, filtr varchar(250) NULL)
INSERT INTO dbo.AppFormsFiltr (filtr_id, usr_id, forms, pole, nazwa, sort, typ, filtr) VALUES (1, 1, 'frmKontrahent', 'nazwa', 'Nazwa', 1, 0, 'Kow*')
INSERT INTO dbo.AppFormsFiltr (filtr_id, usr_id, forms, pole, nazwa, sort, typ) VALUES (2, 1, 'frmKontrahent', 'nip', 'NIP', 2, 1)
INSERT INTO dbo.AppFormsFiltr (filtr_id, usr_id, forms, pole, nazwa, sort, typ) VALUES (3, 2, 'frmKontrahent', 'nazwa', 'Nazwa', 1, 0)");
                AppFormsFiltr.pAppFormsFiltr(baza, null, 1, "frmKontrahent", "nip", "525*", ref blad, ref info);
                Assert.Equal(0, blad);
                List<AppFormsFiltr> filtry = AppFormsFiltr.Parse(AppFormsFiltr.pAppFormsFiltr_lst(baza, null, 1, "frmKontrahent").CreateDataReader());
                Assert.Equal(new[] { "nazwa Kow* 1", "nip  2" }, filtry.Select(f => f.Pole + " " + f.Filtr + " " + f.Sort));
                Assert.Equal(new short[] { 0, 1 }, filtry.Select(f => f.Typ));
                AppFormsFiltr.pAppFormsFiltrReset(baza, null, 1, "frmKontrahent", ref blad, ref info);

                AppHelp.Set(baza, "frmKontrahent", "nip", "NIP bez kresek");
                AppHelp.Set(baza, "frmKontrahent", "regon", "9 lub 14 cyfr");
                AppHelp.Set(baza, "frmKontrahent", "nip", "NIP bez kresek i spacji");
                Assert.Equal("NIP bez kresek i spacji", AppHelp.Get(baza, "frmKontrahent", "nip"));
                Assert.Equal("", AppHelp.Get(baza, "frmTowar", "nip"));
                Assert.Equal(new[] { "1 nip", "2 regon" }, AppHelp.Parse(Wybierz(baza, "SELECT * FROM dbo.AppHelp").CreateDataReader()).Select(h => h.Help_id + " " + h.Pole));

                Baza.Wykonaj(baza, @"CREATE TABLE dbo.Status (status_id bigint NOT NULL, symbol varchar(10) NOT NULL, nazwa varchar(50) NOT NULL, kolor varchar(20) NULL)
INSERT INTO dbo.Status (status_id, symbol, nazwa, kolor) VALUES (1, 'N', 'Nowy', 'White')
INSERT INTO dbo.Status (status_id, symbol, nazwa) VALUES (2, 'Z', 'Zatwierdzony')
CREATE TABLE dbo.dKolor (kolor_id bigint NOT NULL, nazwa varchar(50) NOT NULL, kolor varchar(20) NOT NULL)
INSERT INTO dbo.dKolor (kolor_id, nazwa, kolor) VALUES (1, 'Zielony', '#00FF00')
INSERT INTO dbo.dKolor (kolor_id, nazwa, kolor) VALUES (2, 'Czerwony', '#FF0000')");
                Status.Update(baza, null, 2, Color.FromArgb(0x12, 0x34, 0x56));
                List<Status> statusy = Status.Load(baza);
                Assert.Equal(Color.White, statusy[0].Kolor);
                Assert.Equal("Zatwierdzony", statusy[1].Nazwa);
                Assert.Equal(Color.FromArgb(0x12, 0x34, 0x56).ToArgb(), statusy[1].Kolor.ToArgb());
                Assert.Equal(new[] { "Zielony", "Czerwony" }, dKolor.Parse(dKolor.GetKolory(baza).CreateDataReader()).Select(k => k.Nazwa));
            }
        }

        [Fact]
        public void AppGrid_KolumnySiatkiWedlugSort_PorownujeTylkoKolumny()
        {
            using (var baza = Baza.Polacz())
            {
                Baza.Wykonaj(baza, @"CREATE TABLE dbo.AppGrid (grid_id bigint NOT NULL, forms varchar(100) NOT NULL, grid varchar(100) NOT NULL, pole varchar(100) NOT NULL, nazwa varchar(100) NOT NULL,
    width smallint NOT NULL, czy_resize bit NOT NULL, resize smallint NOT NULL, visible bit NOT NULL, sort smallint NOT NULL)
INSERT INTO dbo.AppGrid (grid_id, forms, grid, pole, nazwa, width, czy_resize, resize, visible, sort) VALUES (1, 'frmTowar', 'dgvLista', 'symbol', 'Symbol', 80, 0, 0, 1, 2)
INSERT INTO dbo.AppGrid (grid_id, forms, grid, pole, nazwa, width, czy_resize, resize, visible, sort) VALUES (2, 'frmTowar', 'dgvLista', 'nazwa', 'Nazwa', 200, 1, 50, 1, 3)
INSERT INTO dbo.AppGrid (grid_id, forms, grid, pole, nazwa, width, czy_resize, resize, visible, sort) VALUES (3, 'frmTowar', 'dgvLista', 'towar_id', 'Id', 0, 0, 0, 0, 1)
INSERT INTO dbo.AppGrid (grid_id, forms, grid, pole, nazwa, width, czy_resize, resize, visible, sort) VALUES (4, 'frmTowar', 'dgvCeny', 'cena', 'Cena', 90, 0, 0, 1, 1)");
                AppGrid.pAppGrid(baza, null, 1, 2, "Nazwa towaru", 250, true, 60, true, 3, ref blad, ref info);
                Assert.Equal(0, blad);
                var kolumny = new ArrayList(AppGrid.Parse(AppGrid.pAppGrid_lst(baza, null, 1, "frmTowar", "dgvLista").CreateDataReader()));
                IComparer porownanie = (IComparer)kolumny[0];
                kolumny.Sort(porownanie);
                Assert.Equal(new[] { "towar_id", "symbol", "nazwa" }, kolumny.Cast<AppGrid>().Select(k => k.Pole));
                Assert.Equal(new object[] { (short)200, true, (short)50, false }, new object[] { ((AppGrid)kolumny[2]).Width, ((AppGrid)kolumny[2]).Czy_resize, ((AppGrid)kolumny[2]).Resize, ((AppGrid)kolumny[0]).Visible });
                Assert.Throws<NotSupportedException>(() => porownanie.Compare(kolumny[0], "symbol"));
                Assert.Throws<NotSupportedException>(() => porownanie.Compare(null, kolumny[0]));
            }
        }
    }
}
