using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Sachen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using System;
using System.Collections;
using System.Collections.Generic;
using BiproVers = SYRIVO.Net.DM.Bipro.Kraftfahrt;
using NVGVers = SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Partner;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Fahrzeug;
using OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriffInterfaces.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt
{
  /// <summary>
  /// Dieses Interface deckt Daten ab, wie sie als
  /// Datenobjektausprägung des Datenobjekts K_VERS
  /// im Lebenszyklus Tarifierung (B2.1) ab KFZ_Lvers_050 (2011-06-24)
  /// angeliefert werden können.
  /// </summary>
  public interface IBiPROZugriffProduktKFZ : IBiPROZugriffProdukt, IBiPROZugriffProduktbaustein
  {
    /// <summary>
    /// Holds the vehicle that the elementary product accesses below refer to; this is the only
    /// member here with a setter, so it can be replaced after construction.
    /// </summary>
    IBiPROZugriffFahrzeug FahrzeugZugriff { get; set; }
    /// <summary>
    /// KH, KU, KT and KV are read-only accesses to the elementary products of this motor product.
    /// </summary>
    IBiPROZugriffKfzHaftpflichtVersicherung ElementarproduktKfzKHZugriff { get; }
    IBiPROZugriffKfzUnfallVersicherung ElementarproduktKfzKUZugriff { get; }
    IBiPROZugriffFahrzeugteilversicherung ElementarproduktKfzKTZugriff { get; }
    IBiPROZugriffFahrzeugvollversicherung ElementarproduktKfzKVZugriff { get; }

    /// <summary>
    /// The same underlying model object that the Oase interface also exposes under this name.
    /// </summary>
    BT_KfzVersicherung KfzVersicherung { get; }

    /// <summary>
    ///  Diese Methode fügt einen IBiPROZugriffVersichertesFahrzeug-Zugriff zum Liste der versicherten Fahrzeuge hinzu.
    /// </summary>
    /// <param name="zugriff">Zugriff auf ein versichertes Fahrzeug.</param>
    void AddVersichertesFahrzeug(IBiPROZugriffVersichertesFahrzeug zugriff);


    /// <summary>
    /// Diese Methode liefert das zugehörige Hauptproduktbaustein-Zugriff für einen Versicherungsnehmer als Haftpflichtversicherung.
    /// </summary>
    /// <returns>Einen KHZugriff</returns>
    IBiPROZugriffProduktKFZ FindeHaftpflichtProduktZumFahrzeug();

    /// <summary>
    /// Diese Methode liefert das zugehörige Hauptproduktbaustein-Zugriff für einen Versicherungsnehmer als Teilkaskoversicherung.
    /// </summary>
    /// <returns>Einen KTZugriff</returns>
    IBiPROZugriffProduktKFZ FindeTeilkaskoProduktZumFahrzeug();

    /// <summary>
    /// Diese Methode liefert das zugehörige Hauptproduktbaustein-Zugriff für einen Versicherungsnehmer als Vollkaskoversicherung.
    /// </summary>
    /// <returns>Einen KVZugriff</returns>
    IBiPROZugriffProduktKFZ FindeVollkaskoProduktZumFahrzeug();

    /// <summary>
    /// Diese Methode liefert alle weiteren zugehörigen Produktbaustein-Zugriffe eines Fahrzeugs.
    /// </summary>
    /// <returns>Liste mit KH-, KT- und/oder KV-Zugriff.</returns>
    IEnumerable<BiPROZugriffProduktKFZ> FindeAlleAnderenProdukteZumFahrzeug();

    /// <summary>
    /// Methode für den Zugriff auf das Datenobjekt Vorversicherung.
    /// </summary>
    /// <returns>Interface des Zugriffs auf das Vorversicherungs-Objekt.</returns>
    IBiPROZugriffVorversicherung GetVorversicherung();


    /// <summary>
    /// Diese Methode setzt den im Auftrag angegebenen Wertabschlag.
    /// </summary>
    /// <param name="prozent">Zu setzender Wertminderungsabschlag in Prozent.</param>
    void SetWertGutachtenAbschlagInProzent(decimal prozent);


    /// <summary>
    /// Diese Methode liefert die Information ob der Antragswunsch "Freie Werkstattwahl" existiert.
    /// </summary>
    /// <returns>ja (true) - vorhanden, nein (false) - nicht vorhanden</returns>
    bool HatFreieWerkstattWahl();


    /// <summary>
    /// Diese Methode liefert die Information ob der Versicherungsnehmer eine weitere Adresse aufweist.
    /// </summary>
    /// <returns>ja (true) - vorhanden, nein (false) - nicht vorhanden</returns>
    bool HatDerVersicherungsnehmerEineAdresse();

    /// <summary>
    /// Diese Methode liefert die Informationen für einen Versicherungsnehmer.
    /// </summary>
    /// <returns>Interface mit den Zugriff auf das Datenobjekt Versicherungsnehmer.</returns>
    IBiPROZugriffPerson GetVersicherungsNehmer();


    /// <summary>
    /// Diese Methode liefert die Information ob der Schutzbrief Wohngebäude existiert.
    /// </summary>
    /// <returns>Boolean-Wert</returns>
    bool GetWohneigentum();


    /// <summary>
    /// Methode für die Löschung des Schutzbrief Wohngebäude.
    /// </summary>
    void LöscheWohneigentum();
    /// <summary>
    /// Only the product-level tariff step is set here; the getter below returns null when none is
    /// set.
    /// </summary>
    void SetTarifstufe(BT_ST_Tarifstufe tarifstufe);


    /// <summary>
    /// Diese Methode liefert die Tarifstufe des Versicherungsprodukts.
    /// </summary>
    /// <returns>Die Tarifstufe oder null, falls keine gesetzt ist.</returns>
    BT_ST_Tarifstufe? GetTarifstufe();
    /// <summary>
    /// Returns the base package enum, unlike the accident interface, whose GetPaket returns the
    /// extended package enum.
    /// </summary>
    BT_EnumPaketBasis GetPaket();
  }
}
