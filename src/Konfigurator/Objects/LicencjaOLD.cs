/*
 * Keeps licence data in public fields and stores it as a single encrypted line in a file. Zapisz
 * joins the fields with '|' in a fixed order, passes the string through Encryptor.Encrypt and
 * writes it. Load reads the first line back, calls Decrypt, splits on '|' and assigns the fields
 * by position, so both methods must keep the same field order. The parameterless overloads use
 * config_lic.prm in the current working directory. Failures are rethrown as oException.
 */
using System;
using Konfigurator.Data;
using System.Reflection;
using System.IO;

namespace Konfigurator.Objects
{
    /// <summary>
    /// OBOSOLETE!!!
    /// </summary>
    class oRapidAQUALicencjaOLD
    {
        public string NazwaFirmy = "";
        public string AdresFirmy = "";
        public string NIP = "";
        public DateTime DataZakupu = DateTime.MinValue;
        public DateTime DataAbonamentu = DateTime.MinValue;
        public DateTime DataGwarancji = DateTime.MinValue;
        /// <summary>
        /// Starts at 1, so a record that is never loaded counts one seat.
        /// </summary>
        public int LiczbaStanowisk = 1;
        public bool FunkcRezerwacjeOsobowe = false;
        public bool FunkcBilety = false;
        public bool FunkcLojal = false;
        public bool FunkcAnalizy = false;
        public bool FunkcParking = false;

        public void Zapisz()
        {
            Assembly a = Assembly.GetEntryAssembly();
            // The path depends on the process working directory, so it changes with where the
            // program was started.
            this.Zapisz(Path.Combine(Environment.CurrentDirectory, "config_lic.prm"));
        }
        public void Zapisz(string nazwaPliku)
        {
            try
            {
                string[] linijki = new string[1];
                Encryptor e = new Encryptor();
                // Fields are NIP without dashes, name, address, three yyyy-MM-dd dates in the
                // order purchase, warranty, subscription, then the seat count and one marker word
                // or an empty slot per feature. For example, with only FunkcLojal set and one
                // seat, the tail is "1||LOJAL|||".
                string s = NIP.Replace("-", "") + "|" +
                    this.NazwaFirmy + "|" +
                    this.AdresFirmy + "|" +
                    this.DataZakupu.ToString("yyyy-MM-dd") + "|" +
                    this.DataGwarancji.ToString("yyyy-MM-dd") + "|" +
                    this.DataAbonamentu.ToString("yyyy-MM-dd") + "|" +
                    this.LiczbaStanowisk.ToString() + "|" +
                    (this.FunkcRezerwacjeOsobowe ? "REZERWACJE" : "") + "|" +
                    (this.FunkcLojal ? "LOJAL" : "") + "|" +
                    (this.FunkcAnalizy ? "ANALIZY" : "") + "|" +
                    (this.FunkcParking ? "PARKING" : "")  + "|" +
                    (this.FunkcBilety ? "BILETY" : "");
                linijki[0] = e.Encrypt(s);
                File.WriteAllLines(nazwaPliku, linijki);
            }
            catch (Exception ex)
            {
                // Every failure in this block, including an encryption or write error, is wrapped
                // with the original as the inner exception.
                throw new oException("Zapis nie powiódł się", ex);
            }
        }

        public static oRapidAQUALicencjaOLD Load()
        {
            Assembly a = Assembly.GetEntryAssembly();
            return Load(Path.Combine(Environment.CurrentDirectory, "config_lic.prm"));
        }
        public static oRapidAQUALicencjaOLD Load(string nazwaPliku)
        {
            
            oRapidAQUALicencjaOLD ret = null;
            // A missing file throws FileNotFound, but an empty file or an empty first line returns
            // null.
            if (File.Exists(nazwaPliku))
            {
                string[] linijki = File.ReadAllLines(nazwaPliku);
                Encryptor e = new Encryptor();
                if (linijki.Length > 0 && !string.IsNullOrEmpty(linijki[0]))
                {
                    string oryg = e.Decrypt(linijki[0]);
                    string[] tmp = oryg.Split('|');
                    // Only the field parsing is wrapped, so a Decrypt error escapes as its own
                    // exception type.
                    try
                    {
                        ret = new oRapidAQUALicencjaOLD();
                        ret.NIP = tmp[0];
                        ret.NazwaFirmy = tmp[1];
                        ret.AdresFirmy = tmp[2];
                        DateTime td = DateTime.Now;
                        // A date that fails to parse leaves the MinValue default in place.
                        if (DateTime.TryParse(tmp[3], out td)) ret.DataZakupu = td;
                        if (DateTime.TryParse(tmp[4], out td)) ret.DataGwarancji = td;
                        if (DateTime.TryParse(tmp[5], out td)) ret.DataAbonamentu = td;
                        // A non-numeric count, or fewer than ten fields, throws here or above and
                        // is rethrown as "Błąd dekodowania".
                        ret.LiczbaStanowisk = Convert.ToInt32(tmp[6]);
                        ret.FunkcRezerwacjeOsobowe = tmp[7] == "REZERWACJE";
                        ret.FunkcLojal = tmp[8] == "LOJAL";
                        ret.FunkcAnalizy = tmp[9] == "ANALIZY";
                        // Ten- and eleven-field records are still accepted, and any missing flag
                        // reads as false.
                        if (tmp.Length > 10) ret.FunkcParking = tmp[10] == "PARKING"; else ret.FunkcParking = false;
                        if (tmp.Length > 11) ret.FunkcBilety = tmp[11] == "BILETY"; else ret.FunkcBilety = false;
                    }
                    catch (Exception ex)
                    {
                        throw new oException("Błąd dekodowania", ex);
                    }
                }
            }
            else
            {
                throw new oException(oException.Typ.FileNotFound);
            }
            return ret;
        }
    }
}
