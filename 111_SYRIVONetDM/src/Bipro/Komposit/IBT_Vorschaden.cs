using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.DM.Bipro.Komposit
{
    /// <summary>
    /// A prior claim. Vorschaden answers yes or no, while AnzahlVorschaeden, date, amount and
    /// currency describe the claims. Schadenhoehe has no currency of its own and is read with
    /// Waehrung. Schadenursache can list several causes per claim. VorschadenNachbarschaft marks a
    /// claim next door that did not hit the policyholder directly. Fragenkomplex carries further
    /// details as question blocks.
    /// </summary>
    public  interface IBT_Vorschaden
    {
        /// <summary>
        /// ja oder nein
        /// </summary>
        Nullable<bool> Vorschaden { get; set; }
        /// <summary>
        /// Angabe der der Anzahl Vorschäden
        /// </summary>
        Nullable<int> AnzahlVorschaeden { get; set; }
        /// <summary>
        /// Spartenangabe für die der Vorschaden gilt
        /// </summary>
        Nullable<BT_ST_Sparte> Sparte { get; set; }
        /// <summary>
        /// Schadenursache des Vorschadens<br /> in der Gdv Definition ist es der SchadenKennzeichen-Block
        /// </summary>
        BT_List<BT_ST_Schadenursache> Schadenursache { get; set; }
        /// <summary>
        /// Datum des Schadens
        /// </summary>
        Nullable<System.DateTime> Schadendatum_DateTime { get; set; }
        /// <summary>
        /// Beschreibung des Schadens
        /// </summary>
        string Beschreibung { get; set; }
        /// <summary>
        /// Hoehe des Schadens
        /// </summary>
        Nullable<System.Decimal> Schadenhoehe { get; set; }
        /// <summary>
        /// Waehrung des Schadens
        /// </summary>
        Nullable<BT_ST_Waehrungsschluessel> Waehrung { get; set; }
        /// <summary>
        /// Ist der Vorschaden in der Nachbarschaft passiert, was bedeutet der Versicherungsnehmer ist nicht direkt betroffen.
        /// </summary>
        Nullable<bool> VorschadenNachbarschaft { get; set; }
        /// <summary>
        /// Hier können weitere Informationen zum Schaden eingeteilt werden.
        /// </summary>
        BT_List<BT_Fragenkomplex> Fragenkomplex { get; set; }

    }
}
