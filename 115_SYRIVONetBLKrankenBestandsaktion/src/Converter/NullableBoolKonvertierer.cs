/*
 * Turns CSV text into a nullable bool. Text that bool.TryParse accepts is used first, then any
 * text starting with J or N in either case, and anything else, including null, gives null. When
 * writing, true becomes "J", false becomes "N" and null becomes empty text.
 */
using System;
using System.Globalization;
using SYRIVO.Net.Global.IO.Csv.Objecter.Converter;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.Converter{
    public class NullableBoolKonvertierer : IKonvertierer<bool?>
  {
    public bool? TextZuFeld(string von)
    {
      bool wert;
      if (bool.TryParse(von, out wert))
        return wert;
      // StartsWith is only reached for non-null text that bool.TryParse rejected, such as "j" or
      // "Nein".
      if (von != null)
      {
        if (von.StartsWith("J", true, CultureInfo.CurrentCulture))
          return true;
        if (von.StartsWith("N", true, CultureInfo.CurrentCulture))
          return false;
      }
      return null;
    }

    public string FeldZuText(bool? von)
    {
      if (von.HasValue)
      {
        if(!von.Value)
          return "N";
        return "J";
      }
      return string.Empty;
    }
  }

}
