/*
 * Holds a license record (name, address, number, tax id, three dates and two counts) and stores it
 * as a four-line text file in which each line is encrypted separately with Encryptor. Zapisz packs
 * the number, tax id and counts into one pipe-separated line and the three dates into another.
 * Parse splits the file text on Environment.NewLine, decrypts each non-empty piece and reads the
 * fields back from the same positions. Load checks that the file exists before it passes the whole
 * text to Parse. Writing and reading must keep the same field order and the same pipe separator.
 */
using System;
using Konfigurator.Data;
using System.IO;

namespace Konfigurator.Objects
{
    class oJPKLicencja
    {

        /// <summary>
        /// The path is resolved against the process's current directory on each access, so it
        /// depends on the directory the program was started from.
        /// </summary>
        public static String DefaultFileName { get { return Path.Combine(System.Environment.CurrentDirectory, "config_lic.prm"); } }

        public virtual String Nazwa { get; set; }
        public virtual String Adres { get; set; }
        public virtual String NIP { get; set; }
        public virtual String Numer { get; set; }
        public virtual DateTime DataZakupu { get; set; }
        public virtual DateTime DataAbonamentu { get; set; }
        public virtual DateTime DataGwarancji { get; set; }
        public virtual int LiczbaStanowisk { get; set; }
        public virtual int LiczbaZakladow { get; set; }

        /// <summary>
        /// Used by both Zapisz overloads. Parse is static, so it makes its own Encryptor instead.
        /// </summary>
        Encryptor hash = new Encryptor();

        /// <summary>
        /// Parse keeps these defaults for any field it cannot read: empty strings,
        /// DateTime.MinValue for the dates and 1 for both counts.
        /// </summary>
        public oJPKLicencja()
        {
            this.Nazwa = "";
            this.Adres = "";
            this.NIP = "";
            this.Numer = "";
            this.DataZakupu = DateTime.MinValue;
            this.DataGwarancji = DateTime.MinValue;
            this.DataAbonamentu = DateTime.MinValue;
            this.LiczbaZakladow = 1;
            this.LiczbaStanowisk = 1;
        }

        public void Zapisz()
        {
            Zapisz(oJPKLicencja.DefaultFileName);
        }

        public void Zapisz(String nazwaPliku)
        {
            try
            {
                String[] LIC = new String[4];
                LIC[0] = hash.Encrypt(this.Nazwa);
                LIC[1] = hash.Encrypt(this.Adres);
                // The third line holds Numer|NIP|LiczbaZakladow|LiczbaStanowisk, for example
                // "A1|123|2|5". A pipe inside Numer or NIP would shift the fields that Parse
                // reads.
                LIC[2] = hash.Encrypt(Numer + "|" + NIP + "|" + LiczbaZakladow + "|" + LiczbaStanowisk);
                // The dates are written as yyyy-MM-dd in the order purchase, warranty,
                // subscription, which is the order Parse reads them back in.
                LIC[3] = hash.Encrypt(DataZakupu.ToString("yyyy-MM-dd") + "|" + DataGwarancji.ToString("yyyy-MM-dd") + "|" + DataAbonamentu.ToString("yyyy-MM-dd"));

                // WriteAllLines ends every line with a newline. Splitting the file text on NewLine
                // therefore gives the four encrypted lines plus an empty fifth element, which is
                // the count Parse checks for.
                File.WriteAllLines(nazwaPliku, LIC);
            }
            catch (Exception blad)
            {
                throw new oException("Zapis nie powiódł się", blad);
            }
        }

        public static oJPKLicencja Load()
        {
            return oJPKLicencja.Load(oJPKLicencja.DefaultFileName);
        }

        public static oJPKLicencja Load(String nazwaPliku)
        {
            if (!File.Exists(nazwaPliku))
            {
                // A missing file raises oException and does not return null.
                throw new oException(oException.Typ.FileNotFound);
            }

            return oJPKLicencja.Parse(File.ReadAllText(nazwaPliku));
        }

        public static oJPKLicencja Parse(string text)
        {
            oJPKLicencja licencja = null;
            String[] licArray = text.Split(new String[] { Environment.NewLine }, System.StringSplitOptions.None); ;
            
            Encryptor hash = new Encryptor();

            // With any other number of pieces, for example a file whose line endings differ from
            // Environment.NewLine, nothing is decoded and the method returns null.
            if (licArray.Length == 5)
            {
                for (int x = 0; x < licArray.Length; x++)
                {
                    // This skips the empty trailing piece so that it is not passed to Decrypt.
                    if (!string.IsNullOrEmpty(licArray[x]))
                    {
                        licArray[x] = (string)hash.Decrypt(licArray[x]);
                    }   
                }

                try
                {
                    licencja = new oJPKLicencja();
                    licencja.Nazwa = licArray[0];
                    licencja.Adres = licArray[1];
                    // The code expects at least four parts here. Fewer parts cause an index
                    // exception, which the catch below wraps.
                    var lic3= licArray[2].Split('|');
                    int _liczba = 0;
                    licencja.Numer = lic3[0];
                    licencja.NIP = lic3[1];
                    // If TryParse fails, the count keeps its constructor default of 1.
                    if (int.TryParse(lic3[2],out _liczba))
                        licencja.LiczbaZakladow = _liczba;

                    if (int.TryParse(lic3[3], out _liczba))
                        licencja.LiczbaStanowisk = _liczba;

                    var lic4 = licArray[3].Split('|');
                    // The initial value is always overwritten by TryParse. A failed parse leaves
                    // the property at DateTime.MinValue.
                    DateTime _daty=DateTime.Now;
                    if (DateTime.TryParse(lic4[0],out _daty))
                        licencja.DataZakupu = _daty;
                    if (DateTime.TryParse(lic4[1], out _daty))
                        licencja.DataGwarancji = _daty;
                    if (DateTime.TryParse(lic4[2], out _daty))
                        licencja.DataAbonamentu = _daty;


                }
                catch (Exception blad)
                {
                    // Any failure while unpacking, such as a missing part, is reported as a
                    // decoding error that keeps the original exception as its inner exception.
                    throw new oException("Błąd dekodowania", blad);
                }
            }
            return licencja;
        }
    }
}
