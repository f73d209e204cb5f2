using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Komposit
{
    /// <summary>
    /// Coverage block of a contract: deckung type, premium rate and its unit, insured perils,
    /// deductibles, persons, risks, hazard zones and objects. Beitragssatz is a percentage, so 1.5
    /// means 1.5 percent of whatever Beitragssatzeinheit names; the unit is only meaningful when
    /// the premium is rate based. Lists of risks and objects also carry entries from the
    /// application that are not insured.
    /// </summary>
    public  interface IBT_Deckung
    {
        /// <summary>
        /// Zeigt an, welche Arten von Deckung eingeschlossen bzw. ausgeschlossen sind. Die genaue Bedeutung der Zeichen wird im Attribut Besonderheit näher beschrieben.
        /// </summary>
        BT_EnumDeckungBasis ArtID { get; set; }
        /// <summary>
        /// Ist der Unterversicherungsverzicht vereinbart worden?
        /// </summary>
        Nullable<bool> Unterversicherungsverzicht { get; set; }
        /// <summary>
        /// Beitragssatz in Prozent
        /// </summary>
        Nullable<System.Decimal> Beitragssatz { get; set; }
        /// <summary>
        /// Dieser Wert ist ausschliesslich bei Prämien, die Beitragssatzbasiert sind, zu pflegen. Hiermit wird die Einheit bestimmt, auf die der Beitragssatz anzuwenden ist.
        /// </summary>
        Nullable<BT_ST_Berechnungseinheit> Beitragssatzeinheit { get; set; }
        /// <summary>
        /// Liste der versicherten Gefahren mit Angabe der Einschlussart für Gefahren.
        /// </summary>
        BT_List<BT_EnumGefahrBasis> Gefahr { get; set; }
        /// <summary>
        /// Selbstbeteiligung
        /// </summary>
        BT_List<BT_Selbstbeteiligung> Selbstbeteiligung { get; set; }
        /// <summary>
        /// Versicherte Personen
        /// </summary>
        BT_VersichertePerson VersichertePerson { get; set; }
        /// <summary>
        /// Verzeichnis der vom Deckungsumfang umfassten versicherten Wagnisse, ohne Berücksichtigung der Einschlussarten. Es sind auch die im Antrag vorhandene Wagnisse aufzunehmen, die nicht versichert sind.
        /// </summary>
        BT_List<BT_VersichertesWagnis> VersichertesWagnis { get; set; }
        /// <summary>
        /// Geografische Eingrenzung auf Regionen (z. B. Deutschland, EU-Staaten, Sonstige Regionen)
        /// </summary>
        BT_List<BT_Gefahrenzone> Gefahrenzone { get; set; }
        /// <summary>
        /// Verzeichnis der vom Deckungsumfang umfassten versicherten Objekte, ohne Berücksichtigung der Einschlussarten. Der Beginn des zweistelligen Schlüsselzeichens in AdditiveKennzeichen muss immer mit 50 beginnen. Es sind auch die im Antrag vorhandene Objekte aufzunehmen, die nicht versichert sind.
        /// </summary>
        BT_List<BT_VersichertesObjekt> VersichertesObjekt { get; set; }

    }
}
