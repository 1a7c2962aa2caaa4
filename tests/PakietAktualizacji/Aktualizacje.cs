using System;
using JalvaDex.Primitives;

namespace PakietAktualizacji
{
    /// <summary>
    /// Instalacja bazy sBiznes w wersji 1.0.0: tabela wersji dbo.SysVer i jej pierwszy wpis
    /// </summary>
    public class Instalacja_1_0_0 : SQLUpdaterDataSBiznes
    {
        public Instalacja_1_0_0()
        {
            Produkt = "sBiznes";
            VersjaTo = "1.0.0";
            Notka = "Nowa baza";
            Info = "Zakłada tabelę wersji dbo.SysVer.";
            Scripts.Add("SysVer.sql",
                "CREATE TABLE dbo.SysVer (sysver_id bigint IDENTITY(1,1) NOT NULL, wersja varchar(20) NOT NULL, data_ins datetime NOT NULL)" + Environment.NewLine +
                "GO" + Environment.NewLine +
                "INSERT INTO dbo.SysVer (wersja, data_ins) VALUES ('1.0.0', GETDATE())");
        }
    }

    /// <summary>
    /// Aktualizacja bazy sBiznes 1.0.0 -> 1.1.0: nowa tabela i wpis nowej wersji do dbo.SysVer
    /// </summary>
    public class Aktualizacja_1_1_0 : SQLUpdaterDataSBiznes
    {
        public Aktualizacja_1_1_0()
        {
            Produkt = "sBiznes";
            VersjaFrom = "1.0.0";
            VersjaTo = "1.1.0";
            Notka = "Strefy magazynowe";
            Info = "Dodaje tabelę dbo.MagazynStrefa.";
            CheckScript = "SELECT wersja FROM dbo.SysVer WHERE wersja = '1.1.0'";
            Scripts.Add("MagazynStrefa.sql",
                "CREATE TABLE dbo.MagazynStrefa (strefa_id bigint IDENTITY(1,1) NOT NULL, nazwa varchar(50) NULL)" + Environment.NewLine +
                "GO" + Environment.NewLine +
                "INSERT INTO dbo.SysVer (wersja, data_ins) VALUES ('1.1.0', GETDATE())");
        }
    }
}
