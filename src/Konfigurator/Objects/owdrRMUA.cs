/*
 * Extends the base configuration file with one extra line, index 4, holding the company name
 * Firma. The firmaHash flag says whether Firma currently holds encrypted text. When it is true,
 * Firma is written and loaded as-is; when false, Firma is encrypted on save and decrypted on load.
 * The default path is config.prm beside the entry assembly, not the working directory that
 * oStandard uses.
 */
using System;
using System.IO;
using System.Reflection;
//----------------------------------------------------------------------------------------
namespace Konfigurator.Objects
{
  //------------------------------------------------------------------------------
  internal class owdrRMUA : oStandard
  {
    bool firmaHash;

    /// <summary>
    /// Changing the value converts Firma in place: true to false decrypts it and false to true
    /// encrypts it, while setting the same value does nothing. Example: with Firma "ABC", setting
    /// true replaces it with its encrypted form, which Zapisz then writes unchanged.
    /// </summary>
    public bool FirmaHASH
    {
      get { return firmaHash; }
      set
      {
        if (firmaHash != value)
        {
          Konfigurator.Data.Encryptor hash = new Konfigurator.Data.Encryptor();
          if (firmaHash)
          {
            this.Firma = hash.Decrypt(this.Firma);
          }
          else
          {
            this.Firma = hash.Encrypt(this.Firma);
          }
          firmaHash = value;
        }
      }
    }

    public string Firma = "";

    public void Zapisz()
    {
      Assembly asmbl = Assembly.GetEntryAssembly();
      Zapisz(Path.Combine(Path.GetDirectoryName(asmbl.Location), "config.prm"));
    }

    public void Zapisz(string nazwaPliku)
    {
      base.Zapisz(nazwaPliku);
      // Five slots, so any existing line past index 4 is dropped on save.
      string[] st = new string[5];
      string[] arr = new string[0];
      try
      {
        if (File.Exists(nazwaPliku))
        {
          arr = File.ReadAllLines(nazwaPliku);
        }
      }
      catch { }
      for (int ix = 0; ix < st.Length && ix < arr.Length; ix++)
      {
        st[ix] = arr[ix];
      }
      try
      {
        // An empty Firma is stored as an empty line, which Load leaves at the "" default.
        if (String.IsNullOrEmpty(this.Firma))
        {
          st[4] = "";
        }
        else if (this.firmaHash)
        {
          st[4] = this.Firma;
        }
        else
        {
          Data.Encryptor hash = new Data.Encryptor();
          st[4] = hash.Encrypt(this.Firma);
        }
        File.WriteAllLines(nazwaPliku, st);
      }
      catch (Exception ex)
      {
        throw new oException("Zapis nie powiódł się", ex);
      }
    }

    public static owdrRMUA Load()
    {
      Assembly asmbl = Assembly.GetEntryAssembly();
      // Loads with firmaHASH false, so Firma comes back decrypted.
      return Load(Path.Combine(Path.GetDirectoryName(asmbl.Location), "config.prm"), false);
    }

    public static owdrRMUA Load(string nazwaPliku)
    {
      return Load(nazwaPliku, false);
    }

    public static owdrRMUA Load(string nazwaPliku, bool firmaHASH)
    {
      oStandard config = oStandard.Load(nazwaPliku);
      owdrRMUA ret = null;
      if (File.Exists(nazwaPliku))
      {
        try
        {
          string[] configtxt = File.ReadAllLines(nazwaPliku);

          ret = new owdrRMUA();
          // Sets the backing field directly to skip the FirmaHASH setter's conversion, because the
          // line read below is already in the chosen form.
          ret.firmaHash = firmaHASH;
          ret.Serwer = config.Serwer;
          ret.Baza = config.Baza;
          ret.Uzytkownik = config.Uzytkownik;
          ret.Haslo = config.Haslo;
          if (configtxt.Length > 4 && !String.IsNullOrEmpty(configtxt[4]))
          {
            if (ret.firmaHash)
            {
              ret.Firma = configtxt[4];
            }
            else
            {
              Data.Encryptor hash = new Data.Encryptor();
              ret.Firma = hash.Decrypt(configtxt[4]);
            }
          }
        }
        catch (Exception ex)
        {
          throw new oException("Błąd dekodowania", ex);
        }
      }
      else
      {
        throw new oException(oException.Typ.FileNotFound);
      }
      return ret;
    }
  }
  //------------------------------------------------------------------------------
}
