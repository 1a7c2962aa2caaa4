/*
 * Two licence models kept in the same config_lic.prm file. Each writes six encrypted lines: name,
 * address, a '|'-joined identity-and-count line, a '|'-joined feature line, a '|'-joined date line
 * and the print text. Parse splits the file text on Environment.NewLine, needs exactly seven
 * parts, decrypts each non-empty part and maps slots back to properties by position. For any other
 * part count it returns null instead of throwing. Features are stored as fixed marker words or
 * empty slots and read back by exact comparison.
 */
using System;
using System.IO;
//----------------------------------------------------------------------------------------
namespace Konfigurator.Objects
{
  //------------------------------------------------------------------------------
  public class osBiznesLicencjaV2
  {
    /// <summary>
    /// Marker words written into the feature slots. Parse compares them exactly and
    /// case-sensitively, so changing any constant makes existing files read that feature as off.
    /// </summary>
    const string _Biuro = "BIURO";
    const string _Sprzedaz = "SPRZEDAZ";
    const string _Zakupy = "ZAKUPY";
    const string _Zamowienia = "ZAMOWIENIA";
    const string _Magazyn = "MAGAZYN";
    const string _Ksiegowosc = "KSIEGOWOSC";
    const string _Finanse = "FINANSE";
    const string _Majatek = "MAJATEK";
    const string _Personel = "PERSONEL";
    const string _Produkcja = "PRODUKCJA";
    const string _JPK = "JPK";
    const string _SamKarta = "SAMKARTA";
    const string _Gastronomia = "GASTRONOMIA";
    const string _Rezerwacje = "REZERWACJE";
    const string _Bilety = "BILETY";
    const string _Hotel = "HOTEL";
    const string _Task = "TASKS";
    const string _Arena = "ARENA";
    const string _Sklep = "SKLEP";
    const string _EZLA = "EZLA";
    const string _ESprawozdania = "ESprawozdania";
    const string _Wypozyczalnia = "Wypozyczalnia";
    const string _Ppk = "PPK";
    const string _PrcMail = "PRCMAIL";

    /// <summary>
    /// Default path: config_lic.prm in the current working directory, the same file
    /// osBiznesLicencja uses.
    /// </summary>
    public static string DefaultFileName
    {
      get
      {
        return System.IO.Path.Combine(System.Environment.CurrentDirectory, "config_lic.prm");
      }
    }

    public virtual string Nazwa { get; set; }
    public virtual string Adres { get; set; }
    public virtual string NIP { get; set; }
    public virtual string Numer { get; set; }
    public virtual string WydrukText { get; set; }
    public virtual DateTime DataZakupu { get; set; }
    public virtual DateTime DataAbonamentu { get; set; }
    public virtual DateTime DataGwarancji { get; set; }
    public virtual DateTime DataEnd { get; set; }

    public virtual int LiczbaStanowisk { get; set; }
    public virtual int LiczbaZakladow { get; set; }
    public virtual int MaxLiczbaDok { get; set; }

    public virtual bool CzyBiuroRach { get; set; }

    public virtual bool FunkcSprzedaz { get; set; }
    public virtual bool FunkcZakupy { get; set; }
    public virtual bool FunkcZamowienia { get; set; }
    public virtual bool FunkcMagazyn { get; set; }
    public virtual bool FunkcKsiegowosc { get; set; }
    public virtual bool FunkcFinanse { get; set; }
    public virtual bool FunkcMajatek { get; set; }
    public virtual bool FunkcPersonel { get; set; }
    public virtual bool FunkcTasks { get; set; }
    public virtual bool FunkcProdukcja { get; set; }
    public virtual bool FunkcJPK { get; set; }
    public virtual bool FunkcSamKarta { get; set; }
    public virtual bool FunkcGastronomia { get; set; }
    public virtual bool FunkcRezerwacje { get; set; }
    public virtual bool FunkcBilety { get; set; }
    public virtual bool FunkcHotel { get; set; }
    public virtual bool FunkcArena { get; set; }
    public virtual bool FunkcSklep { get; set; }
    /// <summary>
    /// FunkcXLS is a number rather than a flag: it is stored as digits when above 0 and as an empty
    /// slot otherwise.
    /// </summary>
    public virtual int FunkcXLS { get; set; }
    public virtual bool FunkcEZLA { get; set; }
    public virtual bool FunkcESprawozdania { get; set; }
    public virtual bool FunkcWypozyczalnia { get; set; }
    public virtual bool FunkcPPK { get; set; }
    public virtual bool FunkcPrcMail { get; set; }

    /// <summary>
    /// Encryptor used only by Zapisz; the static Parse creates its own.
    /// </summary>
    Konfigurator.Data.Encryptor hash = new Konfigurator.Data.Encryptor();

    /// <summary>
    /// Parse starts from these defaults, so a count or date that does not parse stays at 1 or
    /// DateTime.MinValue; CzyBiuroRach keeps the bool default false.
    /// </summary>
    public osBiznesLicencjaV2()
    {
      this.Nazwa = "";
      this.Adres = "";
      this.NIP = "";
      this.Numer = "";
      this.WydrukText = "";
      this.DataZakupu = DateTime.MinValue;
      this.DataGwarancji = DateTime.MinValue;
      this.DataAbonamentu = DateTime.MinValue;
      this.DataEnd = DateTime.MinValue;

      this.LiczbaZakladow = 1;
      this.LiczbaStanowisk = 1;
      this.MaxLiczbaDok = 0;

      this.FunkcSprzedaz = false;
      this.FunkcZakupy = false;
      this.FunkcZamowienia = false;
      this.FunkcMagazyn = false;
      this.FunkcKsiegowosc = false;
      this.FunkcFinanse = false;
      this.FunkcMajatek = false;
      this.FunkcPersonel = false;
      this.FunkcTasks = false;
      this.FunkcProdukcja = false;
      this.FunkcJPK = false;
      this.FunkcSamKarta = false;
      this.FunkcGastronomia = false;
      this.FunkcRezerwacje = false;
      this.FunkcBilety = false;
      this.FunkcHotel = false;
      this.FunkcArena = false;
      this.FunkcSklep = false;
      this.FunkcXLS = 0;
      this.FunkcEZLA = false;
      this.FunkcESprawozdania = false;
      this.FunkcWypozyczalnia = false;
      this.FunkcPPK = false;
      this.FunkcPrcMail = false;
    }

    public void Zapisz()
    {
      Zapisz(osBiznesLicencjaV2.DefaultFileName);
    }
    
    public void Zapisz(string nazwaPliku)
    {
      try
      {
        // The slot order is fixed because Parse reads by index. MaxLiczbaDok is never written, so
        // it is always 0 after a load.
        string[] lic = new string[6];

        lic[0] = hash.Encrypt(this.Nazwa);
        lic[1] = hash.Encrypt(this.Adres);
        // Example: Numer "A1", NIP "123", no office flag, 2 sites and 5 workstations give
        // "A1|123||2|5".
        string tmp_text = this.Numer + '|' + this.NIP + '|' + (this.CzyBiuroRach ? _Biuro : "") + '|' + this.LiczbaZakladow + '|' + this.LiczbaStanowisk;
        lic[2] = hash.Encrypt(tmp_text);

        // There are 24 slots, 0 to 23. Tasks is slot 15, after Hotel, not next to Personel as the
        // property order suggests. Parse treats slots 15 and up as optional, so a new feature has
        // to be appended at the end. Example: only Sprzedaz on and FunkcXLS 3 give "SPRZEDAZ" in
        // slot 0, "3" in slot 18 and every other slot empty.
        tmp_text = (this.FunkcSprzedaz ? _Sprzedaz : "") + '|' + (this.FunkcZakupy ? _Zakupy : "") + '|' + (this.FunkcZamowienia ? _Zamowienia : "") + '|' + (this.FunkcMagazyn ? _Magazyn : "") + '|' + (this.FunkcKsiegowosc ? _Ksiegowosc : "") + '|' + (this.FunkcFinanse ? _Finanse : "") + '|' + (this.FunkcMajatek ? _Majatek : "") + '|' + (this.FunkcPersonel ? _Personel : "") + '|' + (this.FunkcProdukcja ? _Produkcja : "") + '|' + (this.FunkcJPK ? _JPK : "") + '|' + (this.FunkcSamKarta ? _SamKarta : "") + '|' + (this.FunkcGastronomia ? _Gastronomia : "") + '|' + (this.FunkcRezerwacje ? _Rezerwacje : "") + '|' + (this.FunkcBilety ? _Bilety : "") + '|' + (this.FunkcHotel ? _Hotel : "") + '|' + (this.FunkcTasks ? _Task : "") + '|' + (this.FunkcArena ? _Arena : "") + '|' + (this.FunkcSklep ? _Sklep : "") + '|' + (this.FunkcXLS > 0 ? this.FunkcXLS.ToString() : "") + '|' + (this.FunkcEZLA ? _EZLA : "") + '|' + (this.FunkcESprawozdania ? _ESprawozdania : "") + '|' + (this.FunkcWypozyczalnia ? _Wypozyczalnia : "") + '|' + (this.FunkcPPK ? _Ppk : "") + '|' + (this.FunkcPrcMail ? _PrcMail : "");
        lic[3] = hash.Encrypt(tmp_text);

        // Order is purchase, guarantee, subscription, end. An unset date is written as 0001-01-01,
        // which TryParse reads back as DateTime.MinValue.
        tmp_text = this.DataZakupu.ToString("yyyy-MM-dd") + '|' + this.DataGwarancji.ToString("yyyy-MM-dd") + '|' + this.DataAbonamentu.ToString("yyyy-MM-dd") + '|' + this.DataEnd.ToString("yyyy-MM-dd");
        lic[4] = hash.Encrypt(tmp_text);

        lic[5] = hash.Encrypt(this.WydrukText);

        // Rewrites the whole file; unlike oStandard, no existing lines are carried over.
        File.WriteAllLines(nazwaPliku, lic);
      }
      catch (Exception ex)
      {
        throw new oException("Zapis nie powiódł się", ex);
      }
    }

    public static osBiznesLicencjaV2 Load()
    {
      return Load(osBiznesLicencjaV2.DefaultFileName);
    }

    public static osBiznesLicencjaV2 Load(string nazwaPliku)
    {
      // Parse can return null for a file with the wrong line count, so Load can return null
      // without throwing.
      if (!File.Exists(nazwaPliku))
      {
        throw new oException(oException.Typ.FileNotFound);
      }
      return osBiznesLicencjaV2.Parse(File.ReadAllText(nazwaPliku));
    }

    public static osBiznesLicencjaV2 Parse(string text)
    {
      osBiznesLicencjaV2 ret = null;
      // Only exact Environment.NewLine sequences split the text; other line endings leave fewer
      // parts, and the count check then fails.
      string[] licencje = text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
      Data.Encryptor hash = new Data.Encryptor();
      // WriteAllLines ends every line, including the last, with a newline, so six written lines
      // split into six parts plus an empty seventh.
      if (licencje.Length == 7)
      {
        for (int ix = 0; ix < licencje.Length; ix++)
        {
          // Empty parts, including the trailing seventh, stay "". This decryption runs before the
          // try below, so its exceptions are not wrapped in oException.
          if (!String.IsNullOrEmpty(licencje[ix]))
          {
            licencje[ix] = hash.Decrypt(licencje[ix]);
          }
        }
        try
        {
          ret = new osBiznesLicencjaV2();
          ret.Nazwa = licencje[0];
          ret.Adres = licencje[1];
          // Slots 0–4 are required; fewer parts cause an index error, which the catch below wraps
          // as a decoding error.
          string[] txt = licencje[2].Split('|');
          int y = 0;
          ret.Numer = txt[0];
          ret.NIP = txt[1];
          // True only when the slot is exactly the office marker.
          ret.CzyBiuroRach = (txt[2] == _Biuro);
          // TryParse sets y to 0 on failure, but the assignment is skipped, so the constructor's 1
          // stays.
          if (Int32.TryParse(txt[3], out y))
            ret.LiczbaZakladow = y;
          if (Int32.TryParse(txt[4], out y))
            ret.LiczbaStanowisk = y;

          txt = licencje[3].Split('|');
          // Slots 0–14 are required; slots 15–23 are checked against the length, so a shorter
          // feature line reads those features as off.
          ret.FunkcSprzedaz = (txt[0] == _Sprzedaz);
          ret.FunkcZakupy = (txt[1] == _Zakupy);
          ret.FunkcZamowienia = (txt[2] == _Zamowienia);
          ret.FunkcMagazyn = (txt[3] == _Magazyn);
          ret.FunkcKsiegowosc = (txt[4] == _Ksiegowosc);
          ret.FunkcFinanse = (txt[5] == _Finanse);
          ret.FunkcMajatek = (txt[6] == _Majatek);
          ret.FunkcPersonel = (txt[7] == _Personel);
          ret.FunkcProdukcja = (txt[8] == _Produkcja);
          ret.FunkcJPK = (txt[9] == _JPK);
          ret.FunkcSamKarta = (txt[10] == _SamKarta);
          ret.FunkcGastronomia = (txt[11] == _Gastronomia);
          ret.FunkcRezerwacje = (txt[12] == _Rezerwacje);
          ret.FunkcBilety = (txt[13] == _Bilety);
          ret.FunkcHotel = (txt[14] == _Hotel);
          ret.FunkcTasks = (txt.Length > 15 && txt[15] == _Task);
          ret.FunkcArena = (txt.Length > 16 && txt[16] == _Arena);
          ret.FunkcSklep = (txt.Length > 17 && txt[17] == _Sklep);
          // A missing or non-numeric slot 18 leaves FunkcXLS at 0.
          if (txt.Length > 18 && Int32.TryParse(txt[18], out y))
          {
            ret.FunkcXLS = y;
          }
          ret.FunkcEZLA = txt.Length > 19 && txt[19] == _EZLA;
          ret.FunkcESprawozdania = txt.Length > 20 && txt[20] == _ESprawozdania;
          ret.FunkcWypozyczalnia = txt.Length > 21 && txt[21] == _Wypozyczalnia;
          ret.FunkcPPK = txt.Length > 22 && txt[22] == _Ppk;
          ret.FunkcPrcMail = txt.Length > 23 && txt[23] == _PrcMail;

          txt = licencje[4].Split('|');
          // The initial value of dt does not matter because TryParse always overwrites it; all
          // four date slots are required.
          DateTime dt = DateTime.Now;
          if (DateTime.TryParse(txt[0], out dt))
            ret.DataZakupu = dt;
          if (DateTime.TryParse(txt[1], out dt))
            ret.DataGwarancji = dt;
          if (DateTime.TryParse(txt[2], out dt))
            ret.DataAbonamentu = dt;
          if (DateTime.TryParse(txt[3], out dt))
            ret.DataEnd = dt;

          // The seventh part, the empty remainder after the last newline, is not used.
          ret.WydrukText = licencje[5];
        }
        catch (Exception ex)
        {
          throw new oException("Błąd dekodowania", ex);
        }
      }
      // Null when the text did not split into exactly seven parts.
      return ret;
    }
  }
  //------------------------------------------------------------------------------
  internal class osBiznesLicencja
  {
    public static string DefaultFileName
    {
      get
      {
        return System.IO.Path.Combine(System.Environment.CurrentDirectory, "config_lic.prm");
      }
    }

    public virtual string Nazwa { get; set; }
    public virtual string Adres { get; set; }
    public virtual string NIP { get; set; }
    public virtual string WydrukText { get; set; }
    public virtual DateTime DataZakupu { get; set; }
    public virtual DateTime DataAbonamentu { get; set; }
    public virtual DateTime DataGwarancji { get; set; }


    public virtual int LiczbaStanowisk { get; set; }
    public virtual int LiczbaZakladow { get; set; }
    public virtual int MaxLiczbaDok { get; set; }

    public virtual bool FunkcSprzedaz { get; set; }
    public virtual bool FunkcZakup { get; set; }
    public virtual bool FunkcZamowieniaODB { get; set; }
    public virtual bool FunkcZamowieniaDOST { get; set; }
    public virtual bool FunkcMagazyny { get; set; }
    public virtual bool FunkcEwidencja { get; set; }
    public virtual bool FunkcKPiR { get; set; }
    public virtual bool FunkcMTW { get; set; }
    public virtual bool FunkcFK { get; set; }
    public virtual bool FunkcPersonel { get; set; }
    public virtual bool FunkcCRM { get; set; }
    public virtual bool FunkcTransakcje { get; set; }

    public osBiznesLicencja()
    {
      this.Nazwa = "";
      this.Adres = "";
      this.NIP = "";
      this.WydrukText = "";
      this.DataZakupu = DateTime.MinValue;
      this.DataGwarancji = DateTime.MinValue;
      this.DataAbonamentu = DateTime.MinValue;

      this.LiczbaZakladow = 1;
      this.LiczbaStanowisk = 1;
      this.MaxLiczbaDok = 0;

      this.FunkcSprzedaz = false;
      this.FunkcZakup = false;
      this.FunkcMagazyny = false;
      this.FunkcZamowieniaODB = false;
      this.FunkcZamowieniaDOST = false;
      this.FunkcEwidencja = false;
      this.FunkcKPiR = false;
      this.FunkcMTW = false;
      this.FunkcFK = false;
      this.FunkcPersonel = false;
      this.FunkcCRM = false;
      this.FunkcTransakcje = false;
    }

    public void Zapisz()
    {
      Zapisz(osBiznesLicencja.DefaultFileName);
    }

    public void Zapisz(string nazwaPliku)
    {
      try
      {
        // Unlike osBiznesLicencjaV2, this class creates its encryptor for each save.
        string[] lic = new string[6]; Data.Encryptor hash = new Data.Encryptor();
        string tmp_text = this.Nazwa;
        lic[0] = hash.Encrypt(tmp_text);
        tmp_text = this.Adres;
        lic[1] = hash.Encrypt(tmp_text);
        // Example: NIP "123", 1 site and 2 workstations give "123|1|2".
        tmp_text = this.NIP + '|' + this.LiczbaZakladow + '|' + this.LiczbaStanowisk;
        lic[2] = hash.Encrypt(tmp_text);
        // The slot order differs from the property order: Magazyny is slot 2, ahead of both order
        // flags. The sales marker "SPRZEDAŻ" differs from osBiznesLicencjaV2's "SPRZEDAZ", and
        // Parse must use the same literals.
        tmp_text = (this.FunkcSprzedaz ? "SPRZEDAŻ" : "") + '|' + (this.FunkcZakup ? "ZAKUP" : "") + '|' + (this.FunkcMagazyny ? "MAGAZYNY" : "") + '|' + (this.FunkcZamowieniaODB ? "ZAM_ODB" : "") + '|' + (this.FunkcZamowieniaDOST ? "ZAM_DOST" : "") + '|' + (this.FunkcEwidencja ? "EWIDENCJA" : "") + '|' + (this.FunkcKPiR ? "KPIR" : "") + '|' + (this.FunkcMTW ? "MTW" : "") + '|' + (this.FunkcFK ? "FK" : "") + '|' + (this.FunkcPersonel ? "PERSONEL" : "") + '|' + (this.FunkcCRM ? "CRM" : "") + '|' + (this.FunkcTransakcje ? "TRANSAKCJE" : "");
        lic[3] = hash.Encrypt(tmp_text);
        // Three dates only; MaxLiczbaDok is not stored.
        tmp_text = this.DataZakupu.ToString("yyyy-MM-dd") + '|' + this.DataGwarancji.ToString("yyyy-MM-dd") + '|' + this.DataAbonamentu.ToString("yyyy-MM-dd");
        lic[4] = hash.Encrypt(tmp_text);
        tmp_text = this.WydrukText;
        lic[5] = hash.Encrypt(tmp_text);
        File.WriteAllLines(nazwaPliku, lic);
      }
      catch (Exception ex)
      {
        throw new oException("Zapis nie powiódł się", ex);
      }
    }

    public static osBiznesLicencja Load()
    {
      return Load(osBiznesLicencja.DefaultFileName);
    }

    public static osBiznesLicencja Load(string nazwaPliku)
    {
      if (!File.Exists(nazwaPliku))
      {
        throw new oException(oException.Typ.FileNotFound);
      }
      return osBiznesLicencja.Parse(File.ReadAllText(nazwaPliku));
    }

    public static osBiznesLicencja Parse(string text)
    {
      osBiznesLicencja ret = null;
      // Splits the same way as osBiznesLicencjaV2.Parse: a six-line file yields seven parts.
      string[] licencje = text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None); Data.Encryptor hash = new Data.Encryptor();
      if (licencje.Length == 7)
      {
        // Decryption errors here fall outside the try, so they surface without an oException
        // wrapper.
        for (int ix = 0; ix < licencje.Length; ix++)
        {
          if (!String.IsNullOrEmpty(licencje[ix]))
          {
            licencje[ix] = hash.Decrypt(licencje[ix]);
          }
        }           
        try
        {
          ret = new osBiznesLicencja();
          ret.Nazwa = licencje[0];
          ret.Adres = licencje[1];
          string[] txt = licencje[2].Split('|');
          int y = 0;
          ret.NIP = txt[0];
          if (Int32.TryParse(txt[1], out y))
            ret.LiczbaZakladow = y;
          if (Int32.TryParse(txt[2], out y))
            ret.LiczbaStanowisk = y;
          // Slots 0–6 are required; slots 7–11 are checked against the length and read as off when
          // absent.
          txt = licencje[3].Split('|');
          ret.FunkcSprzedaz = (txt[0] == "SPRZEDAŻ");
          ret.FunkcZakup = (txt[1] == "ZAKUP");
          ret.FunkcMagazyny = (txt[2] == "MAGAZYNY");
          ret.FunkcZamowieniaODB = (txt[3] == "ZAM_ODB");
          ret.FunkcZamowieniaDOST = (txt[4] == "ZAM_DOST");
          ret.FunkcEwidencja = (txt[5] == "EWIDENCJA");
          ret.FunkcKPiR = (txt[6] == "KPIR");
          ret.FunkcMTW = (txt.Length > 7 && txt[7] == "MTW");
          ret.FunkcFK = (txt.Length > 8 && txt[8] == "FK");
          ret.FunkcPersonel = (txt.Length > 9 && txt[9] == "PERSONEL");
          ret.FunkcCRM = (txt.Length > 10 && txt[10] == "CRM");
          ret.FunkcTransakcje = (txt.Length > 11 && txt[11] == "TRANSAKCJE");

          // All three date slots are required; a date that does not parse keeps DateTime.MinValue.
          txt = licencje[4].Split('|');
          DateTime dt = DateTime.Now;
          if (DateTime.TryParse(txt[0], out dt))
            ret.DataZakupu = dt;
          if (DateTime.TryParse(txt[1], out dt))
            ret.DataGwarancji = dt;
          if (DateTime.TryParse(txt[2], out dt))
            ret.DataAbonamentu = dt;
          
          ret.WydrukText = licencje[5];
        }
        catch (Exception ex)
        {
          throw new oException("Błąd dekodowania", ex);
        }
      }
      return ret;
    }
  }
  //------------------------------------------------------------------------------
}
