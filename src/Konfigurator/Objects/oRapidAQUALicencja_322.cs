/*
 * Holds a license made of company data, dates, a seat count, a version, eight feature flags and a
 * ticket-machine count, and stores it as one encrypted line of pipe-separated text. Zapisz builds
 * that line in a fixed field order and encrypts it with Encryptor. Load reads the first line of a
 * file and passes it to Decode, which decrypts it, splits it on '|' and maps each position back to
 * a property. Feature flags are stored as a keyword or an empty string, so Decode must compare
 * against exactly the keywords that Zapisz writes.
 */
using System;
using Konfigurator.Data;
using System.IO;
using System.Reflection;

namespace Konfigurator.Objects
{
    /// <summary>
    /// Klasa przechowujaca informacje o licencji uzytkownika serwera. Wersja bieżaca
    /// </summary>
    class oRapidAQUALicencja_322
    {
        // wlasciwosci
        public String NazwaFirmy { get; internal set; }
        public String AdresFirmy { get; internal set; }
        public String NIP { get; internal set; }
        public DateTime DataZakupu { get; internal set; }
        public DateTime DataAbonamentu { get; internal set; }
        public DateTime DataGwarancji { get; internal set; }
        public Int32 LiczbaStanowisk { get; internal set; }
        public Version Wersja { get; internal set; }

        //funkcje
        public Boolean FunkcRezerwacjeOsobowe { get; internal set; }
        public Boolean FunkcBilety { get; internal set; }
        public Boolean FunkcLojal { get; internal set; }
        public Boolean FunkcAnalizy { get; internal set; }
        public Boolean FunkcParking { get; internal set; }
        public Boolean FunkcTerminale { get; internal set; }
        public Boolean FunkcSKUP { get; internal set; }
        public Boolean FunkcJPK { get; internal set; }
        public Int32 FunkcAutomatyBiletow { get; internal set; }

        /// <summary>
        /// Konstruktor domyślny klasy
        /// </summary>
        internal oRapidAQUALicencja_322()
        {
            // The parameterless constructor is used by Decode as a blank record. The dates start
            // at DateTime.MinValue and stay there when a stored date does not parse.
            this.NazwaFirmy = "";
            this.AdresFirmy = "";
            this.NIP = "";
            this.DataZakupu = DateTime.MinValue;
            this.DataAbonamentu = DateTime.MinValue;
            this.DataGwarancji = DateTime.MinValue;
            this.LiczbaStanowisk = 1;
            this.Wersja = new Version(1, 0, 0);

            // funkcje
            this.FunkcRezerwacjeOsobowe = this.FunkcRezerwacjeOsobowe;
            this.FunkcBilety = this.FunkcBilety;
            this.FunkcLojal = this.FunkcLojal;
            this.FunkcAnalizy = this.FunkcAnalizy;
            this.FunkcParking = this.FunkcParking;
            this.FunkcTerminale = this.FunkcTerminale;
            this.FunkcSKUP = this.FunkcSKUP;
            this.FunkcJPK = this.FunkcJPK;
            this.FunkcAutomatyBiletow = 0;

        }

        /// <summary>
        /// Konstruktor klasy
        /// </summary>
        public oRapidAQUALicencja_322(String NazwaFirmy, String AdresFirmy, String NIP,
                DateTime DataZakupu, DateTime DataAbonamentu, DateTime DataGwarancji, Int32 LiczbaStanowisk,
                Version Wersja,
                Boolean FunkcRezerwacjeOsobowe, Boolean FunkcBilety, Boolean FunkcLojal, Boolean FunkcAnalizy,
                Boolean FunkcParking, Boolean FunkcTerminale, Boolean FunkcSKUP, Boolean FunkcJPK, Int32 FunkcAUTOMATY)
        {
            // wypelniamy licencje
            this.NazwaFirmy = NazwaFirmy;
            this.AdresFirmy = AdresFirmy;
            this.NIP = NIP;
            this.DataZakupu = DataZakupu;
            this.DataAbonamentu = DataAbonamentu;
            this.DataGwarancji = DataGwarancji;
            this.LiczbaStanowisk = LiczbaStanowisk;
            this.Wersja = Wersja;

            // funkcje
            this.FunkcRezerwacjeOsobowe = FunkcRezerwacjeOsobowe;
            this.FunkcBilety = FunkcBilety;
            this.FunkcLojal = FunkcLojal;
            this.FunkcAnalizy = FunkcAnalizy;
            this.FunkcParking = FunkcParking;
            this.FunkcTerminale = FunkcTerminale;
            this.FunkcSKUP = FunkcSKUP;
            this.FunkcJPK = FunkcJPK;
            this.FunkcAutomatyBiletow = FunkcAUTOMATY;

        }

        public void Zapisz()
        {
            Assembly assembly = Assembly.GetEntryAssembly();
            // This overload writes licencja.prm in the process's current directory.
            Zapisz(Path.Combine(System.Environment.CurrentDirectory, "licencja.prm"));
        }

        public void Zapisz(String nazwaPliku)
        {
            try
            {
                String[] LIC = new String[1];
                Encryptor hash = new Encryptor();
                // The field order is NIP, name, address, three yyyy-MM-dd dates, seat count,
                // version, eight flag slots and "AUTOMATY*" with the machine count. Hyphens are
                // removed from NIP, so "123-456-78-90" is stored as "1234567890". A pipe inside
                // the name or address would shift every later field when Decode reads it.
                String line = this.NIP.Replace("-", "") + "|"
                            + this.NazwaFirmy + "|"
                            + this.AdresFirmy + "|"
                            + this.DataZakupu.ToString("yyyy-MM-dd") + "|"
                            + this.DataGwarancji.ToString("yyyy-MM-dd") + "|"
                            + this.DataAbonamentu.ToString("yyyy-MM-dd") + "|"
                            + this.LiczbaStanowisk + "|"
                            + this.Wersja.ToString() + "|"
                            + (this.FunkcRezerwacjeOsobowe ? "REZERWACJE" : "") + "|"
                            + (this.FunkcLojal ? "LOJAL" : "") + "|"
                            + (this.FunkcAnalizy ? "ANALIZY" : "") + "|"
                            + (this.FunkcParking ? "PARKING" : "") + "|"
                            + (this.FunkcBilety ? "BILETY" : "") + "|"
                            + (this.FunkcTerminale ? "TERMINALE" : "") + "|"
                            + (this.FunkcSKUP ? "ŚKUP" : "") + "|"
                            + (this.FunkcJPK ? "JPK" : "") + "|"
                            + "AUTOMATY*" + this.FunkcAutomatyBiletow;
                // The whole license becomes a single encrypted line, which is the first line Load
                // reads back.
                LIC[0] = hash.Encrypt(line);
                File.WriteAllLines(nazwaPliku, LIC);
            }
            catch (Exception blad)
            {
                throw new oException("Zapis nie powiódł się", blad);
            }

        }

        public static oRapidAQUALicencja_322 Load()
        {
            Assembly assembly = Assembly.GetEntryAssembly();
            // This overload reads config_lic.prm in the process's current directory.
            return oRapidAQUALicencja_322.Load(Path.Combine(System.Environment.CurrentDirectory, "config_lic.prm"));
        }

        /// <summary>
        /// A missing file throws oException. An empty file, or one whose first line is empty,
        /// returns null. Otherwise only the first line is decoded and any further lines are
        /// ignored.
        /// </summary>
        public static oRapidAQUALicencja_322 Load(String nazwaPliku)
        {
            oRapidAQUALicencja_322 licencja = null;

            if (File.Exists(nazwaPliku))
            {
                String[] LIC = File.ReadAllLines(nazwaPliku);

                if (LIC.Length > 0 && !string.IsNullOrEmpty(LIC[0]))
                {
                    return oRapidAQUALicencja_322.Decode(LIC[0]);
                }

            }
            else
            {
                throw new oException(oException.Typ.FileNotFound);
            }


            return licencja;
        }

        public static oRapidAQUALicencja_322 Decode(String licenceString)
        {
            oRapidAQUALicencja_322 licencja = null;
            Encryptor hash = new Encryptor();
            String s = (String)hash.Decrypt(licenceString);
            // Indexes 0 to 15 must exist; a shorter string throws and is wrapped by the catch
            // below.
            String[] ss = s.Split('|');
            try
            {
                licencja = new oRapidAQUALicencja_322();
                licencja.NIP = ss[0];
                licencja.NazwaFirmy = ss[1];
                licencja.AdresFirmy = ss[2];
                DateTime _data = DateTime.Now;
                // If a date does not parse, the default from the constructor stays. The
                // DateTime.Now starting value is always overwritten by TryParse.
                if (DateTime.TryParse(ss[3], out _data))
                    licencja.DataZakupu = _data;

                if (DateTime.TryParse(ss[4], out _data))
                    licencja.DataGwarancji = _data;

                if (DateTime.TryParse(ss[5], out _data))
                    licencja.DataAbonamentu = _data;

                // Unlike the dates, an invalid seat count throws and is reported as a decoding
                // error.
                licencja.LiczbaStanowisk = Convert.ToInt32(ss[6]);
                // The Version constructor needs at least major.minor, for example "3.2.2". A
                // single number such as "3" throws.
                licencja.Wersja = new Version(ss[7]);
                // A flag is true only when its slot holds exactly the keyword that Zapisz writes.
                // An empty slot, or any other text, gives false.
                licencja.FunkcRezerwacjeOsobowe = (ss[8] == "REZERWACJE");
                licencja.FunkcLojal = (ss[9] == "LOJAL");
                licencja.FunkcAnalizy = (ss[10] == "ANALIZY");
                licencja.FunkcParking = (ss[11] == "PARKING");
                licencja.FunkcBilety = (ss[12] == "BILETY");
                licencja.FunkcTerminale = (ss[13] == "TERMINALE");
                licencja.FunkcSKUP = (ss[14] == "ŚKUP");
                licencja.FunkcJPK = (ss[15] == "JPK");
                // Strings without a seventeenth field are accepted, and the machine count is then
                // 0.
                if (ss.Length > 16)
                {
                    // The prefix is stripped before parsing, so "AUTOMATY*3" gives 3. Text that is
                    // not a number after stripping throws and is wrapped below.
                    licencja.FunkcAutomatyBiletow = int.Parse(ss[16].Replace("AUTOMATY*", ""));
                }
                else
                {
                    licencja.FunkcAutomatyBiletow = 0;
                }
            }
            catch (Exception blad)
            {
                // Keeps the original exception as the inner exception so that the failing field
                // can be traced.
                throw new oException("Błąd dekodowania", blad);
            }
            return licencja;
        }
    }
}
