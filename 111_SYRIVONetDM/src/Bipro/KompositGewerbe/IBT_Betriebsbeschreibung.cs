using System;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;

namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
    /// <summary>
    /// Detailed description of a business: opening date, location, bookkeeping, ownership,
    /// neighbour distance, staff count, legal form, value safes, motor trade hazards, fuel tanks
    /// and building description. Every scalar is nullable, so null means not stated rather than
    /// zero or false.
    /// </summary>
    public  interface IBT_Betriebsbeschreibung
    {
        /// <summary>
        /// Zeitliche Eröffnung des Betriebs.
        /// </summary>
        Nullable<System.DateTime> Betriebseroeffnung_DateTime { get; set; }
        /// <summary>
        /// Angabe der örtlichen Lage des Gebäudes.
        /// </summary>
        Nullable<BT_ST_Betriebslage> Betriebslage { get; set; }
        /// <summary>
        /// Ist im Betrieb eine Geschäftsbuchführung vorhanden: ja/ nein.
        /// </summary>
        Nullable<bool> Buchführung { get; set; }
        /// <summary>
        /// Definition des Eigentumsverhältsnis an der versicherten Lokalität
        /// </summary>
        Nullable<BT_ST_Eigentumsverhaeltnis> Eigentumsverhaeltniss { get; set; }
        /// <summary>
        /// Angabe der Entfernung zum nächsten Nachbarn
        /// </summary>
        Nullable<int> EntfernungZumNachbar { get; set; }
        /// <summary>
        /// True for a business that runs only part of the year; null means not stated.
        /// </summary>
        Nullable<bool> SaisonBetrieb { get; set; }
        /// <summary>
        /// Angabe des Abscheider
        /// </summary>
        Nullable<int> Abscheider { get; set; }
        /// <summary>
        /// Anzahl der Mitarbeiter
        /// </summary>
        Nullable<int> Mitarbeiteranzahl { get; set; }
        /// <summary>
        /// Auswahl der Unternehmensform.
        /// </summary>
        Nullable<BT_ST_Rechtsform> Rechtsform { get; set; }
        /// <summary>
        /// Angaben über die beabsichtigte Verwahrung von Einlagepapieren im Wertschutzschrank.
        /// </summary>
        BT_List<BT_Wertschutzschrank> Wertschutzschrank { get; set; }
        /// <summary>
        /// Risiko- und Gefahrenbezug eines Kfz-Betriebs.
        /// </summary>
        BT_GefahrenKfzBetrieb GefahrenKfzBetrieb { get; set; }
        /// <summary>
        /// Angaben zu den vorhandenen Brennstofftanks.
        /// </summary>
        BT_List<BT_BrennstoffTank> BrennstoffTank { get; set; }
        /// <summary>
        /// Beschreibung des Gebaeude detailiert nach Gebaeudenutzung, Bauweise und Sicherheit.
        /// </summary>
        BT_GebaeudeBeschreibung GebaeudeBeschreibung { get; set; }

    }
}
