/*
 * Reads CSV text with DateTime.TryParse, giving DateTime.MinValue when parsing fails, and writes
 * the value back as the current culture's short time string.
 */
using System;
using SYRIVO.Net.Global.IO.Csv.Objecter.Converter;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.Converter{
  class DateTimeKonvertiererHHmm : IKonvertierer<DateTime>{
    public DateTime TextZuFeld(string von){
      DateTime zeit;
      DateTime.TryParse(von, out zeit);
      return zeit;
    }

    public string FeldZuText(DateTime von){
      return von.ToShortTimeString();
    }
  }
}
