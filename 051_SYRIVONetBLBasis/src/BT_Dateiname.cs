using System;
using System.IO;

namespace SYRIVO.Net.BL.Basis
{
  /// <summary>
  /// Repräsentiert einen Dateinamen
  /// </summary>
  public class BT_Dateiname
  {
    public string Dateiname { get; set; }
    public string Verzeichnis { get; set; }

    public BT_Dateiname()
    {
    }

    public BT_Dateiname (string _dateiname)
    {
      Dateiname = _dateiname;
    }

    /// <summary>
    /// Bestimmt, ob der Pfad für Umleitungen verwendet werden kann.
    /// </summary>
    public bool IstGueltig()
    {
      // If we don't have anything there is no path so we
      // can return false.
      if (string.IsNullOrWhiteSpace(Dateiname))
        return false;

      string vollerPfad = Path.GetFullPath(this.Dateiname);

      if (vollerPfad.Length > 0 && vollerPfad.Length <= 260)
        return true;
      else
        return false;
    }

    public string Test()
    {
      return null;
    }

    /// <summary>
    /// Entfernt alle unerwünschten Sonderzeichen aus einem Dateinamen.
    /// </summary>
    public static string LiefereValidenDateinamen(string _input)
    {
      return System.Text.RegularExpressions.Regex.Replace(_input, @"[\\/:*?""'<>|]", String.Empty);
    }
  }
}
