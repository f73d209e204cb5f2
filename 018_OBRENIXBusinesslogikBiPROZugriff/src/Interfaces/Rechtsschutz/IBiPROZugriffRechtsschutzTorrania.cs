/*
 * Extends legal protection access with five separate vehicle access slots and with previous-claim
 * data. Previous claims are added through a sales product access. Their count and presence flag
 * are nullable, so an unset state stays distinct from zero or false.
 */
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Fahrzeug;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Rechtsschutz
{
  public interface IBiPROZugriffRechtsschutzTorrania : IBiPROZugriffRechtsschutz, IBiPROZugriffProdukt, IBiPROZugriffProduktbaustein
  {
    IBiPROZugriffFahrzeug FahrzeugZugriff1 { get; set; }
    IBiPROZugriffFahrzeug FahrzeugZugriff2 { get; set; }
    IBiPROZugriffFahrzeug FahrzeugZugriff3 { get; set; }
    IBiPROZugriffFahrzeug FahrzeugZugriff4 { get; set; }
    IBiPROZugriffFahrzeug FahrzeugZugriff5 { get; set; }

    void AddVorschaden(IBiPROZugriffVerkaufsprodukt vpZugriff);

    int? GetAnzahlVorschäden();
    void SetAnzahlVorschäden(int? anzahlVorschäden);

    bool? GetVorschädenVorhanden();
    void SetVorschädenVorhanden(bool? vorschädenVorhanden);
  }
}
