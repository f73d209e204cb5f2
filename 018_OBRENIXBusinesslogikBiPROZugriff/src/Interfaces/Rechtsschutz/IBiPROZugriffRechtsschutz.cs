/*
 * Describes access to a legal protection insurance object, on top of the general product and
 * product-module contracts. Callers can check which service-area groups are present and look for
 * one service type within one area. They can also read the tariff version, deductibles, a further
 * line and the insured group. For changes, callers can remove an insured object, read the number
 * of insured objects, or set the count of similar objects for all of them in one call.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;
using System;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Rechtsschutz
{
  public interface IBiPROZugriffRechtsschutz : IBiPROZugriffProdukt, IBiPROZugriffProduktbaustein
  {
    BT_Rechtsschutzversicherung Rechtsschutzversicherung { get; }
    bool IstLeistungsartBereichVerkehrVorhanden();
    bool IstLeistungsartBereichBerufVorhanden();
    bool IstLeistungsartBereichPrivatVorhanden();
    bool IstLeistungsartInLeistungsartBereichVorhanden(BT_ST_Leistungsart vierPfoten, BT_ST_LeistungsartBereich privat);
    DateTime? GetTarifVersion();
    BT_List<BT_Selbstbeteiligung> GetSelbstbeteiligung();
    BT_ST_WeitereSparte? GetWeitereSparte();
    BT_ST_Versichertenkreis? GetVersichertenkreis();

    /// <summary>
    /// Diese Methode löscht ein versichertes Objekt.
    /// </summary>
    void LöscheVersichertesObjekt(IBiPROZugriffVersichertesObjektRechtsschutz zugriffVersichertesObjekt);
    int GetAnzahlDerVersichertenObjekte();
    void SetAnzahlGleichartigerObjekteInAllenObjekten(int anzahl);
  }
}
