/*
 * Defines the exception that the configuration classes throw when a read or write fails. It either
 * wraps a caller's message around an inner exception, or carries a Typ code whose fixed message
 * comes from getMessage.
 */
using System;
//----------------------------------------------------------------------------------------
namespace Konfigurator.Objects
{
  //------------------------------------------------------------------------------
  internal class oException : Exception
  {
    public enum Typ
    {
      Unknown = -1,
      FileNotFound = 1
    }

    public Typ Rodzaj
    {
      get
      {
        return _rodzaj;
      }
    }

    /// <summary>
    /// Rodzaj stays Unknown unless the Typ constructor is used; the message constructors leave it
    /// unset.
    /// </summary>
    private Typ _rodzaj = Typ.Unknown;

    public oException(string message, Exception exc)
      : base(message, exc)
    {
    }

    public oException(Typ rodzaj)
      : base(getMessage(rodzaj))
    {
      _rodzaj = rodzaj;
    }

    public oException(string message)
      : base(message)
    {
    }

    /// <summary>
    /// Only FileNotFound has its own text; any other value, including Unknown, gets the generic
    /// text.
    /// </summary>
    private static string getMessage(Typ typ)
    {
      switch (typ)
      {
        case Typ.FileNotFound:
          return "Nie znaleziono pliku";
      }
      return "Nieznany błąd";
    }
  }
  //------------------------------------------------------------------------------
}
