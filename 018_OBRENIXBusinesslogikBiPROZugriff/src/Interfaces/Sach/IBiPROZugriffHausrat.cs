/*
 * Reads sums insured and hazard-zone values from a household contents product, alongside the
 * general property and product contracts. Most existence checks return nullable booleans, which
 * allow an undetermined answer beside yes and no. Only the plain sum-insured check and the
 * backflow hazard check return a plain boolean.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Sach
{
  public interface IBiPROZugriffHausrat : IBiPROZugriffSach, IBiPROZugriffSUHProdukt, IBiPROZugriffProdukt, IBiPROZugriffProduktbaustein
  {
    bool ExistiertVersicherungssumme();
    decimal? GetVersicherungssumme();

    bool? ExistiertFahrradSchutzVersicherungssumme();
    decimal? GetFahrradSchutzVersicherungssummeWert();
    BT_ST_Werteinheit? GetFahrradSchutzVersicherungssummeWerteinheit();

    bool? ExistiertÜberspannungsSchutzVersicherungssumme();
    decimal? GetÜberspannungsSchutzVersicherungssummeWert();

    bool? ExistiertBasisSchutzGefahrenzone();
    decimal? GetBasisSchutzGefahrenzoneWert();

    bool? ExistiertKomplettSchutzGefahrenzone();
    decimal? GetKomplettSchutzGefahrenzoneWert();

    bool ExistiertRückstauSchutzGefahr();

    decimal? GetAnzahlDerVersichertenFahrräder();
  }
}
