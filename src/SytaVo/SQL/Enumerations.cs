namespace SytaVo.SQL
{
    /// <summary>
    /// The enum is backed by short, so every value must stay within -32768..32767. The highest
    /// value now is 9400.
    /// </summary>
    enum Obiekt : short
    {
        /// <summary>
        /// Obiekt nie zdefiniowany
        /// </summary>
        Unknown = 0,
        #region Tabele
        /// <summary>
        /// Patrz: Kontrahenci w bazie
        /// </summary>
        Kontrahenci = 1020,
        /// <summary>
        /// Patrz: Rozliczenia w bazie
        /// </summary>
        KontrahenciRozliczenia = 1025,
        /// <summary>
        /// Patrz: Pracownicy w bazie
        /// </summary>
        Pracownik = 1030,
        /// <summary>
        /// Patrz: Indeksy w bazie
        /// </summary>
        Indeksy = 1040,
        /// <summary>
        /// Patrz: Dane magazynu z bazy
        /// </summary>
        Magazyn = 1050,
        /// <summary>
        /// Patrz: Dane kasy z bazy
        /// </summary>
        Kasa = 1060,
        /// <summary>
        /// Bank - dostępny po pobraniu danych z bazy.
        /// </summary>
        Bank = 1070,
        /// <summary>
        /// Karta MTW
        /// </summary>
        MtwKarta = 1080,

        /// <summary>
        /// Bufor
        /// </summary>
        Bufor = 2000,
        #endregion
        #region Dokumenty
        /// <summary>
        /// Dokumenty sprzedaży
        /// </summary>
        DokSpr = 2010,
        /// <summary>
        /// Dokumenty zakupu
        /// </summary>
        DokZak = 2020,
        /// <summary>
        /// Dokument magazynowy
        /// </summary>
        DokMag = 2030,
        /// <summary>
        /// Gaps of 5 or 10 leave free numbers. A variant takes an unused value next to its base, as
        /// DokMagInw 2035 follows DokMag 2030.
        /// </summary>
        DokMagInw = 2035,
        DokKas = 2040,
        DokBan = 2050,
        Przelewy = 2055,
        Fin = 2060,
        DokumnetKsiegowyRMK = 2065,
        MtwOperacja = 2070,
        DokZao = 2080,
        WycDokZao = 2085,
        DokZad = 2090,
        EwdSpr = 2100,
        EwdZak = 2110,
        KPiR = 2120,
        NotaKorygujaca = 2130,
        NotaKsiegowa = 2140,
        DeklaracjaINTRASTAT = 2150,
        ListaPlac = 2200,
        UmowaUPR = 2260,
        UmowaUCP = 2280,
        UmowaUCPRach = 2285,
        CRM = 2300,
        Korespondencja = 2400,
        DokWyd = 2700,
        DokPrz = 2800,
        DokZlc = 2900,
        Transakcje = 3010,
        KartyKlientów = 3020,
        ProcesTechnologiczny = 4100,
        EtapProcesuTechnologicznego = 4110,
        ZlecenieProdukcyjne = 4200,
        EtapZleceniaProdukcyjnego = 4210,
        Kooperacja = 4400,
        EwidencjaPojazdow = 5010,
        KartyDrogowePojazdow = 5020,
        /// <summary>
        /// Related members share a hundreds block, e.g. ARENA at 7110–7130 and RENT at 7210–7220.
        /// C# accepts duplicate enum values without complaint, so check that a new number is
        /// unused.
        /// </summary>
        ARENAImpreza = 7110,
        ARENABilet = 7120,
        ARENAKarnet = 7130,
        RENTTransakcja = 7210,
        RENTProtokol = 7220,
        Wiadomosci = 9010,
        WiadomosciEmail = 9020,
        RODO = 9100,
        DziennikZadan = 9310,
        DziennikZadanPozycje = 9320,
        DziennikZadanXls = 9330,
        Udzialy = 9400
        #endregion
    }
}
