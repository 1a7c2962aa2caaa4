namespace sBiznes.Tools
{
    /// <summary>
    /// Sposób pracy instalatora aktualizacji sBiznesu
    /// </summary>
    enum InstallationMode : int
    {
        /// <summary>
        /// sBiznes jest uruchmiony jako usługa/usługi
        /// </summary>
        SqlInstalled = 0x00000100,
        /// <summary>
        /// sBiznes jest uruchomiony jako usługa RapidsRV/usługi
        /// </summary>
        RVInstalled = 0x1000,
        /// <summary>
        /// Plik InstalationMode nie został wykryty
        /// </summary>
        AppFilesInit = 0x01100000,
        /// <summary>
        /// Plik InstalationMode jest znany, wartość nieokreślona
        /// </summary>
        AppFilesInitDefault = 0x01000000,
        /// <summary>
        /// Plik InstalationMode nie został wykryty
        /// </summary>
        AppFilesInitNew = 0x00100000,
        /// <summary>
        /// Procedura aktualizacji systemowych plików programów oraz zmienianych plików użytkownika będzie pominięta
        /// </summary>
        SysUsrModSkip = 0x00010000
    }
}
