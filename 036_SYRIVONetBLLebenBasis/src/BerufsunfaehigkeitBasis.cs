using SYRIVO.Net.BL.BerufsgruppenScoring;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.LebenBasis.Auswahllisten;

namespace SYRIVO.Net.BL.LebenBasis
{
  /// <summary>
  /// Ablehnung
  /// </summary>
  public enum BT_BuzAblehnung
  {
    /// <summary>
    /// Keine Ablehnung
    /// </summary>
    KeineAblehnung,

    /// <summary>
    /// Klausel
    /// </summary>
    Klausel,

    /// <summary>
    /// Zuschlag
    /// </summary>
    Zuschlag,

    /// <summary>
    /// Klausel und Zuschlag
    /// </summary>
    KlauselUndZuschlag,

    /// <summary>
    /// Weiterleiten
    /// </summary>
    Weiterleiten,

    /// <summary>
    /// Fragebogen
    /// </summary>
    Fragebogen,

    /// <summary>
    /// Arztbericht
    /// </summary>
    Arztbericht,

    /// <summary>
    /// Ablehnen
    /// </summary>
    Ablehnen,

    /// <summary>
    /// Nachfragen
    /// </summary>
    Nachfragen,
    ArztZustSachbearbRueckstellung,
  }

  /// <summary>
  /// Klausel
  /// </summary>
  public enum BT_Klausel
  {
    /// <summary>
    /// Ausschluss Erkrankung der Venen
    /// </summary>
    Venenerkrankung = 0,

    /// <summary>
    /// Ausschluss Ohren
    /// </summary>
    AusschlussOhren,

    /// <summary>
    /// ZVB Notare
    /// </summary>
    ZvbNotare,

    /// <summary>
    /// ZVB Steuerberater
    /// </summary>
    ZvbSteuerberater,

    /// <summary>
    /// Ausschluss Augen 
    /// </summary>
    AusschlussAugen,

    /// <summary>
    /// Ausschluss Augen links
    /// </summary>
    AusschlussAugeLinks,

    /// <summary>
    /// Ausschluss Augen rechts
    /// </summary>
    AusschlussAugeRechts,

    /// <summary>
    /// Ausschluss Schwangerschaft
    /// </summary>
    Schwangerschaft,

    /// <summary>
    /// Ausschluss Sport
    /// </summary>
    AusschlussSport,

    /// <summary>
    /// Ausland
    /// </summary>
    Ausland,
    
    /// <summary>
    /// Inland
    /// </summary>
    Inland,

    /// <summary>
    /// Zusätzliche Fragen zum Gesundheitszustand
    /// </summary>
    Aerzte_402,

    /// <summary>
    /// DU - Klausel
    /// </summary>
    DU,

    /// <summary>
    /// Fluguntauglichkeitsklausel
    /// </summary>
    Fluguntauglich,

    /// <summary>
    /// Seedienstuntauglichkeitsklausel
    /// </summary>
    Seedienstuntauglich,

    /// <summary>
    /// Künstler
    /// </summary>
    Kuenstler,

    /// <summary>
    /// Ausschluss Psyche
    /// </summary>
    AusschlussDU,

    /// <summary>
    /// Vorgabe Zuschlaege
    /// </summary>
    VorgabeZuschlaege,

    /// <summary>
    /// Höchstrente BU
    /// </summary>
    BuHoechstrente,

    /// <summary>
    /// Besondere Bedingung Schüler
    /// </summary>
    BedingungSchueler,

    /// <summary>
    /// Sonderklausel Croupier Baden Baden
    /// </summary>
    CroupierBadenBaden,

    /// <summary>
    /// Zusätzliche Fragen zum Gesundheitszustand 571
    /// </summary>
    Aerzte_571,

    /// <summary>
    /// Zusätzliche Fragen zum Gesundheitszustand Beamter Endalter Höchstdauer 60 Monate
    /// </summary>
    BeamtenendalterHoechstrente,

    /// <summary>
    /// Zusätzliche Fragen zum Gesundheitszustand Beamter Endalter
    /// </summary>
    Beamtenendalter
  }
}
