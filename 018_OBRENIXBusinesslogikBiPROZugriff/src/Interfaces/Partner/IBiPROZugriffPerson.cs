using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using BiproVers = SYRIVO.Net.DM.Bipro.Kraftfahrt;
using NVGVers = SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using System;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Partner
{
  /// <summary>
  /// Wraps a person; addresses and extra partner data are added rather than replaced.
  /// </summary>
  public interface IBiPROZugriffPerson
  {
    /// <summary>
    /// Model object that the add methods extend.
    /// </summary>
    BT_Person Person { get; }

    /// <summary>
    /// Diese Methode fügt eine Anschrift hinzu.
    /// </summary>
    /// <param name="adresse">BT_Partneranschrift.</param>
    void AddAnschrift(BT_Partneranschrift adresse);

    /// <summary>
    /// Diese Methode setzt zusätzliche Partnerdaten.
    /// </summary>
    /// <param name="parterDaten">BT_ZusaetzlichePartnerdaten.</param>
    void AddZusaetzlichePartnerdaten(BT_ZusaetzlichePartnerdaten parterDaten);

    /// <summary>
    /// Diese Methode liefert die PartnerID zurück.
    /// </summary>
    /// <returns>Zurück gelieferte PartnerID als Text.</returns>
    string GetPartnerId();

    /// <summary>
    /// Eigenschaft für den Zugriff auf FührerscheinDatum.
    /// </summary>
    /// <returns>Nullable DateTime.</returns>
    DateTime? FührerscheinDatum { get; }
  }
}
