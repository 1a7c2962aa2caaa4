using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.SqlServer.Server;
using Xunit;

namespace sBiznes.Tests
{
    /// <summary>Wiersze, które typ tabelaryczny wysyła do procedury, kolumna po kolumnie (nazwa z SqlMetaData → wartość).</summary>
    static class Tvp
    {
        /// <summary>
        /// Te same wiersze jako DataTable o kolumnach typu: z niej czyta je z powrotem Parse klasy parametru (CreateDataReader).
        /// Rekordy są jednym obiektem przestawianym co wiersz, stąd kopia wartości.
        /// </summary>
        public static DataTable Tabela(IEnumerable<SqlDataRecord> parametr)
        {
            var tabela = new DataTable();
            foreach (SqlDataRecord rekord in parametr)
            {
                if (tabela.Columns.Count == 0)
                    for (int i = 0; i < rekord.FieldCount; i++)
                        tabela.Columns.Add(rekord.GetName(i), rekord.GetFieldType(i));
                var wartosci = new object[rekord.FieldCount];
                rekord.GetValues(wartosci);
                tabela.Rows.Add(wartosci);
            }
            return tabela;
        }

        public static List<Dictionary<string, object>> Wiersze(IEnumerable<SqlDataRecord> typ) =>
            typ.Select(r => Enumerable.Range(0, r.FieldCount).ToDictionary(r.GetName, r.GetValue)).ToList();

        /// <summary>Pozycja z inną wartością w każdej właściwości (w jej typie), żeby zamienione pola było widać.</summary>
        public static T Wypelniona<T>() where T : new()
        {
            var pozycja = new T();
            var wlasciwosci = typeof(T).GetProperties().Where(p => p.CanWrite).ToList();
            for (int i = 0; i < wlasciwosci.Count; i++) wlasciwosci[i].SetValue(pozycja, Wartosc(wlasciwosci[i].PropertyType, i + 1));
            return pozycja;
        }

        /// <summary>Wartość i-tego pola w jego typie (daty bez godzin, kwoty z groszami).</summary>
        public static object Wartosc(Type typ, int i)
        {
            typ = Nullable.GetUnderlyingType(typ) ?? typ;
            if (typ == typeof(bool)) return i % 2 == 1;
            if (typ == typeof(short)) return (short)i;
            if (typ == typeof(int)) return i;
            if (typ == typeof(long)) return 1000L + i;
            if (typ == typeof(decimal)) return i + 0.25m;
            if (typ == typeof(DateTime)) return new DateTime(2024, 1, 1).AddDays(i);
            return "w" + i;
        }

        /// <summary>
        /// Pozycja wysłana typem tabelarycznym i odczytana przez Parse z listy o tych samych kolumnach: każda właściwość, której kolumna
        /// niesie wartość, wraca ta sama (kolejność SetValue zgodna z kolumnami i Parse zgodny z nazwami).
        /// </summary>
        public static void PrzezTvpIParse<T>(IEnumerable<SqlDataRecord> typ, T pozycja, Func<IDataReader, IEnumerable<T>> parse)
        {
            var wiersz = Wiersze(typ).Single();
            var lista = new DataTable();
            foreach (var kolumna in wiersz) lista.Columns.Add(kolumna.Key, kolumna.Value is DBNull ? typeof(object) : kolumna.Value.GetType());
            lista.Rows.Add(wiersz.Values.ToArray());
            T odczytana = parse(lista.CreateDataReader()).Single();
            string Nazwa(string n) => n.Replace("_", "").ToLowerInvariant();
            var przeslane = typeof(T).GetProperties().Where(p => wiersz.Any(k => !(k.Value is DBNull) && Nazwa(k.Key) == Nazwa(p.Name))).ToList();
            Assert.Equal(wiersz.Values.Count(v => !(v is DBNull)), przeslane.Count);
            foreach (var p in przeslane) Assert.True(Equals(p.GetValue(pozycja), p.GetValue(odczytana)), p.Name);
        }
    }
}
