/*
 * Gives access to the glass risk of a residential building product, both as an object and as its
 * nullable type identifier.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Sachen;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Sach
{
  public interface IBiPROZugriffWohngebäudeGlas : IBiPROZugriffSach, IBiPROZugriffSUHProdukt, IBiPROZugriffProdukt, IBiPROZugriffProduktbaustein
  {
    BT_Glas GetGlasrisiko();
    BT_ST_Glasrisiko? GetGlasrisikoArtID();
  }
}
