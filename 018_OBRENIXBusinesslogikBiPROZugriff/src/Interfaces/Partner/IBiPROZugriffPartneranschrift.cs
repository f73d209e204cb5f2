/*
 * Exposes a partner address read-only, with setters for just its postal code and town.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Partner
{
  public interface IBiPROZugriffPartneranschrift
  {
    BT_Partneranschrift Adresse { get;  }
    void SetPostleitzahl(string postleitzahl);
    void SetOrt(string ort);
  }
}
