using System.Collections.Generic;

namespace SytaVo.SQL.WdrRap
{
    /// <summary>
    /// Typ obiektu WdrRap. Identyfikuje obiekt wrzucony na SQLTable [wdr].[DEFS]
    /// </summary>
    enum WdrRapDefTyp : int
    {
        /// <summary>
        /// Brak utworzonego obiektu
        /// Używane m.in. przy tworzeniu matrycy do śledzenia postępu zapisów opisów kolumn
        /// </summary>
        Unknown = -1,
        /// <summary>
        /// Dane pochodzą z tabel tymczasowych
        /// </summary>
        Temprorary = 0,
        /// <summary>
        /// Dane pochodzą z innego źródła, ale nie jest to wymagane. Przy pobieraniu zapytania, nie powinno być używane.
        /// </summary>
        Source = 1,
        /// <summary>
        /// Dane pobierane są z podsumowania macierzy wynikowej
        /// </summary>
        Matrix = 2,
        /// <summary>
        /// Dane pobierane są z tabeli ogólnej
        /// </summary>
        List = 3,
        /// <summary>
        /// Unknown is -1, so an unset field defaults to 0, which is Temprorary and not Unknown. A
        /// new kind continues after 4.
        /// </summary>
        External = 4,
    }
}
