/*
 * Reads and writes the base configuration file. Its first four lines hold the server, database,
 * user and password, each passed through Data.Encryptor. Saving rereads the existing file first,
 * so lines past the fourth, which the derived classes write, survive. Loading decodes only those
 * four lines and ignores the rest. Failures come back as oException, and CheckHASH reports whether
 * a string decrypts at all.
 */
using System;
using System.IO;
using System.Reflection;
//----------------------------------------------------------------------------------------
namespace Konfigurator.Objects
{
  //------------------------------------------------------------------------------
  internal class oStandard
  {
    /// <summary>
    /// Date pattern that oStandardV2 uses when it writes its dates.
    /// </summary>
    public const string DATE_FORMAT = "yyyy-MM-dd";

    /// <summary>
    /// Default path: config.prm in the current working directory, which is not necessarily the
    /// executable's folder.
    /// </summary>
    public static string FileName
    {
      get
      {
        Assembly asmbl = Assembly.GetEntryAssembly();
        return Path.Combine(Environment.CurrentDirectory, "config.prm");
      }
    }

    public string Serwer = "";
    public string Baza = "";
    public string Uzytkownik = "";
    public string Haslo = "";

    public void Zapisz()
    {
      Zapisz(oStandard.FileName);
    }

    public void Zapisz(string nazwaPliku)
    {
      string[] st = new string[4];

      try
      {
        if (File.Exists(nazwaPliku))
        {
          // The existing lines are kept so that indexes 4 and up, written by subclasses, are
          // written back unchanged; a read error is swallowed and the file is rebuilt from four
          // fresh slots.
          st = File.ReadAllLines(nazwaPliku);
        }
      }
      catch { }
      try
      {
        // A file with fewer than four lines is replaced by four empty slots, so a two-line file
        // loses both of its lines.
        if (st.Length < 4)
        {
          st = new string[4];
        }
        Data.Encryptor hash = new Data.Encryptor();
        // Empty values are stored as empty lines instead of being encrypted, and Load leaves an
        // empty line at the "" default, so empty values round-trip.
        if (String.IsNullOrEmpty(this.Serwer))
        {
          st[0] = "";
        }
        else
        {
          st[0] = hash.Encrypt(this.Serwer);
        }
        if (String.IsNullOrEmpty(this.Baza))
        {
          st[1] = "";
        }
        else
        {
          st[1] = hash.Encrypt(this.Baza);
        }
        if (String.IsNullOrEmpty(this.Uzytkownik))
        {
          st[2] = "";
        }
        else
        {
          st[2] = hash.Encrypt(this.Uzytkownik);
        }
        if (String.IsNullOrEmpty(this.Haslo))
        {
          st[3] = "";
        }
        else
        {
          st[3] = hash.Encrypt(this.Haslo);
        }
        File.WriteAllLines(nazwaPliku, st);
      }
      catch (Exception ex)
      {
        throw new oException("Zapis nie powiódł się", ex);
      }
    }

    public static oStandard Load()
    {
      Assembly asmbl = Assembly.GetEntryAssembly();
      return Load(oStandard.FileName);
    }

    public static oStandard Load(string nazwaPliku)
    {
      oStandard ret = null;
      if (File.Exists(nazwaPliku))
      {
        try
        {
          string[] configtxt = File.ReadAllLines(nazwaPliku);
          Data.Encryptor hash = new Data.Encryptor();
          ret = new oStandard();
          // A short file or an empty line leaves that field at its "" default.
          if (configtxt.Length > 0 && !String.IsNullOrEmpty(configtxt[0]))
          {
            ret.Serwer = hash.Decrypt(configtxt[0]);
          }
          if (configtxt.Length > 1 && !String.IsNullOrEmpty(configtxt[1]))
          {
            ret.Baza = hash.Decrypt(configtxt[1]);
          }
          if (configtxt.Length > 2 && !String.IsNullOrEmpty(configtxt[2]))
          {
            ret.Uzytkownik = hash.Decrypt(configtxt[2]);
          }
          if (configtxt.Length > 3 && !String.IsNullOrEmpty(configtxt[3]))
          {
            ret.Haslo = hash.Decrypt(configtxt[3]);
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

    /// <summary>
    /// Returns true only if Decrypt completes without throwing; the decrypted text is discarded.
    /// </summary>
    public bool CheckHASH(string hash_string)
    {
      try
      {
        Konfigurator.Data.Encryptor hash = new Konfigurator.Data.Encryptor();
        hash.Decrypt(hash_string);
        return true;
      }
      catch { }
      return false;
    }
  }
}
