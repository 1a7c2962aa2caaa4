using System;
using System.IO;
using System.Reflection;
//----------------------------------------------------------------------------------------
namespace Konfigurator.Objects
{
  //------------------------------------------------------------------------------
  internal class oRapidAUA : oStandard
  {
    public string SerwerTCP = "";
    public string AppOpis = "Basen";
    public string AppNazwa = "RapidAQUA";
    public int AppId = 0;
    public bool AppCzyBasen = true;

    public void Zapisz()
    {
      Assembly asmbl = Assembly.GetEntryAssembly();
      Zapisz(Path.Combine(Environment.CurrentDirectory, "config.prm"));
    }

    public void Zapisz(string nazwaPliku)
    {
      base.Zapisz(nazwaPliku);
      string[] st = new string[6];
      string[] arr = new string[0];
      try
      {
        if (File.Exists(nazwaPliku))
        {
          arr = File.ReadAllLines(nazwaPliku);
        }
      }
      catch { }
      // Copies at most six existing lines, so any line past index 5 is dropped when the file is
      // written back.
      for (int ix = 0; ix < st.Length && ix < arr.Length; ix++)
      {
        st[ix] = arr[ix];
      }
      try
      {
        Data.Encryptor hash = new Data.Encryptor();
        st[4] = hash.Encrypt(this.SerwerTCP);
        // Example: AppId 3, AppNazwa "RapidAQUA", AppOpis "Basen", AppCzyBasen true gives
        // "3;RapidAQUA;Basen;1".
        st[5] = this.AppId + ";" + this.AppNazwa + ";" + this.AppOpis + ";" + (this.AppCzyBasen ? 1 : 0);
        File.WriteAllLines(nazwaPliku, st);
      }
      catch (Exception ex)
      {
        throw new oException("Zapis nie powiódł się", ex);
      }
    }

    public static oRapidAUA Load()
    {
      Assembly asmbl = Assembly.GetEntryAssembly();
      return Load(Path.Combine(Environment.CurrentDirectory, "config.prm"));
    }

    public static oRapidAUA Load(string nazwaPliku)
    {
      oStandard config = oStandard.Load(nazwaPliku);
      oRapidAUA ret = null;
      if (File.Exists(nazwaPliku))
      {
        try
        {
          string[] configtxt = File.ReadAllLines(nazwaPliku);
          string[] tmp = null;
          Data.Encryptor hash = new Data.Encryptor();
          ret = new oRapidAUA();
          ret.Serwer = config.Serwer;
          ret.Baza = config.Baza;
          ret.Uzytkownik = config.Uzytkownik;
          ret.Haslo = config.Haslo;
          if (configtxt.Length > 4 && !String.IsNullOrEmpty(configtxt[4]))
          {
            ret.SerwerTCP = hash.Decrypt(configtxt[4]);
          }
          if (configtxt.Length > 5 && !String.IsNullOrEmpty(configtxt[5]))
          {
            // Each part is applied only if present and non-empty, so "7;;Hala" sets AppId 7 and
            // AppOpis "Hala" and keeps the default name.
            tmp = configtxt[5].Split(';');
            int id = 0;
            if (tmp.Length > 0 && !String.IsNullOrEmpty(tmp[0]))
            {
              if (Int32.TryParse(tmp[0], out id))
                ret.AppId = id;
            }
            if (tmp.Length > 1 && !String.IsNullOrEmpty(tmp[1]))
              ret.AppNazwa = tmp[1];
            if (tmp.Length > 2 && !String.IsNullOrEmpty(tmp[2]))
              ret.AppOpis = tmp[2];
            if (tmp.Length > 3 && !String.IsNullOrEmpty(tmp[3]))
            {
              // Any positive number gives true and "0" or a negative gives false; text that is not
              // a number keeps the default true.
              if (Int32.TryParse(tmp[3], out id))
                ret.AppCzyBasen = (id > 0);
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
