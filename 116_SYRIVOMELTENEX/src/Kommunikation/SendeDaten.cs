using System;

using System.Threading;

namespace SYRIVO.MELTENEX.Kommunikation
{
  /// <summary>
  /// Struktur zur Übergabe von Parametern an den Dope-BackgroundWorker,
  /// ... und um Rückgaben vom BackgroundWorker zu erhalten
  /// </summary>
  class SendeDaten
  {
    public String SendeXml
    {
      get;
      set;
    }

    public Boolean AntwortErwartet
    {
      get;
      set;
    }

    public String RueckXml
    {
      get;
      set;
    }

    public AutoResetEvent EventBeendet
    {
      get;
      set;
    }

    public SendeDaten(String _sendexml, Boolean _antwortErwartet)
    {
      this.SendeXml = _sendexml;
      this.AntwortErwartet = _antwortErwartet;
      // Starts unset; it is set only by the BackgroundWorker's completion handler.
      this.EventBeendet = new System.Threading.AutoResetEvent(false);
    }
  }

}
