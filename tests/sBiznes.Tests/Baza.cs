using System;
using SqlServerStandIn;
using Xunit;
using ZenriBex;

// Klasy testów biegną po kolei: Mono 6.8 zdarzało się paść (SIGSEGV w ładowaniu typów), gdy wiele klas startowało naraz.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace sBiznes.Tests
{
    /// <summary>
    /// Baza danych testów: jeden zastępczy SQL Server (stubs/SqlServer) na cały przebieg testów, uruchomiony
    /// w procesie na wolnym porcie tej maszyny. Każde Polacz() bez nazwy daje nową, pustą bazę, więc testy
    /// (także biegnące równolegle) nie widzą nawzajem swoich danych.
    /// </summary>
    static class Baza
    {
        const string Serwer = "127.0.0.1";

        static readonly Lazy<StandInServer> serwer = new Lazy<StandInServer>(() =>
        {
            var s = new StandInServer(0);
            s.Start();
            return s;
        });

        /// <summary>Połączenie z nową, pustą bazą.</summary>
        public static RalberiaSQLConnection Polacz() => Polacz("test_" + Guid.NewGuid().ToString("N"));

        /// <summary>Połączenie z bazą o tej nazwie (kolejne połączenia z tą samą nazwą widzą te same dane).</summary>
        public static RalberiaSQLConnection Polacz(string baza) => new RalberiaSQLConnection(Polaczenie(baza));

        /// <summary>Parametry połączenia z bazą o tej nazwie (aktualizator łączy się zwykłym SqlConnection).</summary>
        public static string Polaczenie(string baza) =>
            $"Data Source={Serwer},{serwer.Value.Port};Initial Catalog={baza};User ID=sa;Password=test;Pooling=false;Connect Timeout=5;Application Name=sBiznes";

        /// <summary>Wykonuje tekst SQL, np. CREATE TABLE i INSERT wierszy, które ma prawdziwa baza sBiznesu.</summary>
        public static void Wykonaj(RalberiaSQLConnection polaczenie, string sql)
        {
            using (var polecenie = polaczenie.CreateCommand())
            {
                polecenie.CommandText = sql;
                polecenie.ExecuteNonQuery();
            }
        }
    }
}
