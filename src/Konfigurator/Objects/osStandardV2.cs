using System;
using System.IO;
//--------------------------------------------------------------------------
namespace Konfigurator.Objects
{
  //------------------------------------------------------------------------------
  internal class oStandardV2 : oStandard
  {
    public string BazaSimple = "";
    public string Firma = "";
    public string NIP = "";
    public DateTime DataZakupu = DateTime.MinValue;
    public DateTime DataAbonamentu = DateTime.MinValue;
    public DateTime DataGwarancji = DateTime.MinValue;
    public int ZakladNr = 1;

    public void Zapisz()
    {
      Zapisz(oStandard.FileName);
    }

    public void Zapisz(string nazwaPliku)
    {
      base.Zapisz(nazwaPliku);
      // Eight slots: any existing line past index 7 is dropped on save.
      string[] st = new string[8];
      string[] arr;

      try
      {
        if (File.Exists(nazwaPliku))
        {
          arr = File.ReadAllLines(nazwaPliku);
          for (int ix = 0; ix < arr.Length && ix < 8; ix++)
          {
            st[ix] = arr[ix];
          }
        }
        Data.Encryptor hash = new Data.Encryptor();
        // Unlike the base class, empty values are still passed through Encrypt instead of being
        // stored as empty lines.
        st[4] = hash.Encrypt(this.BazaSimple);
        st[5] = hash.Encrypt(this.Firma);
        st[6] = hash.Encrypt(this.NIP);
        // Stored order is purchase, guarantee, subscription, unlike the field order. Example:
        // ZakladNr 2 with no dates set gives "2;0001-01-01;0001-01-01;0001-01-01;", and the
        // trailing ';' splits into an empty fifth part that Load ignores.
        string txt = this.ZakladNr.ToString() + ';' + this.DataZakupu.ToString(oStandard.DATE_FORMAT) + ';' + this.DataGwarancji.ToString(oStandard.DATE_FORMAT) + ';' + this.DataAbonamentu.ToString(oStandard.DATE_FORMAT) + ';';
        st[7] = hash.Encrypt(txt);
        File.WriteAllLines(nazwaPliku, st);
      }
      catch (Exception ex)
      {
        throw new oException("Zapis nie powiódł się", ex);
      }
    }

    public static oStandardV2 Load()
    {
      return Load(oStandard.FileName);
    }

    public static oStandardV2 Load(string nazwaPliku)
    {
      // The base Load throws a FileNotFound or decoding oException before this method reads
      // anything itself.
      oStandard config = oStandard.Load(nazwaPliku);
      oStandardV2 ret = null;
      if (System.IO.File.Exists(nazwaPliku))
      {
        // This read and the decryptions below sit outside any try, so their exceptions propagate
        // unwrapped.
        string[] configtxt = File.ReadAllLines(nazwaPliku);
        Data.Encryptor hash = new Data.Encryptor();
        ret = new oStandardV2();
        ret.Serwer = config.Serwer;
        ret.Baza = config.Baza;
        ret.Uzytkownik = config.Uzytkownik;
        ret.Haslo = config.Haslo;
        if (configtxt.Length > 4 && !String.IsNullOrEmpty(configtxt[4]))
        {
          ret.BazaSimple = hash.Decrypt(configtxt[4]);
        }
        if (configtxt.Length > 5 && !String.IsNullOrEmpty(configtxt[5]))
        {
          ret.Firma = hash.Decrypt(configtxt[5]);
        }
        if (configtxt.Length > 6 && !String.IsNullOrEmpty(configtxt[6]))
        {
          ret.NIP = hash.Decrypt(configtxt[6]);
        }
        if (configtxt.Length > 7 && !String.IsNullOrEmpty(configtxt[7]))
        {
          string txt = hash.Decrypt(configtxt[7]);
          string[] ix = txt.Split(';');
          DateTime dt = DateTime.MinValue;
          // The site number is parsed as Int16, so a stored value above 32767, such as 40000,
          // fails and keeps the default 1.
          short zn = -1;
          if (ix.Length > 0)
          {
            if (Int16.TryParse(ix[0], out zn))
            {
              ret.ZakladNr = zn;
            }
          }

          if (ix.Length > 1)
          {
            dt = DateTime.MinValue;
            // Each date is handled on its own; one that fails to parse keeps DateTime.MinValue and
            // does not affect the others.
            if (DateTime.TryParse(ix[1], out dt))
              ret.DataZakupu = dt;
          }
          
          if (ix.Length > 2)
          {
            dt = DateTime.MinValue;
            if (DateTime.TryParse(ix[2], out dt))
              ret.DataGwarancji = dt;
          }

          if (ix.Length > 3)
          {
            dt = DateTime.MinValue;
            if (DateTime.TryParse(ix[3], out dt))
              ret.DataAbonamentu = dt;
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
  //------------------------------------------------------------------------------
}
