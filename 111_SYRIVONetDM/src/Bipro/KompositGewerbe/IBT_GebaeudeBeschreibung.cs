using System;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;

namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
    /// <summary>
    /// Control-Nummer: 274<br />Das Merkmal Gebaudeausstattung wird hier nicht geführt, da das Merkmal bereits vom Objektbetrieb behandelt wird.
    /// </summary>
    public  interface IBT_GebaeudeBeschreibung
    {
        /// <summary>
        /// Angabe über die vorhandene Einbruchmelde Anlage und deren Anerkennung
        /// </summary>
        Nullable<BT_ST_Einbruchmeldeanlage> Einbruchmeldeanlage { get; set; }
        /// <summary>
        /// Vereinbarung zur Sicherung der Fenster
        /// </summary>
        Nullable<BT_ST_Vereinbarung> SicherungFenster { get; set; }
        /// <summary>
        /// Agreement on securing doors, using the same present, promised or catch-up values as for
        /// windows.
        /// </summary>
        Nullable<BT_ST_Vereinbarung> SicherungTuer { get; set; }
        /// <summary>
        /// Die Größe kann über ein Pauschalwert, pro m² oder über eine Kubatur angegeben werden
        /// </summary>
        Nullable<int> Flaeche { get; set; }
        /// <summary>
        /// Auswahl der Hauptnutzung des Gebaeudes
        /// </summary>
        Nullable<BT_ST_Gebaeudenutzung> Gebaeudenutzung { get; set; }
        /// <summary>
        /// Auflistung der Geschosse
        /// </summary>
        BT_List<System.Nullable<int>> Geschoss { get; set; }
        /// <summary>
        /// Vorhandensein von Sprinkler oder ähnlichen Löschsystemen
        /// </summary>
        Nullable<bool> Sprinkler { get; set; }
        /// <summary>
        /// Gesamtkonstruktion aus Holz
        /// </summary>
        Nullable<bool> Holzbauweise { get; set; }
        /// <summary>
        /// Das Dach ist nicht feuerbeständig
        /// </summary>
        Nullable<bool> Weichdach { get; set; }
        /// <summary>
        /// Vorhandender Wachschutz, sofern nicht über den Gebäudebetrieb abgebildet.
        /// </summary>
        Nullable<bool> Aussenbewachung { get; set; }
        /// <summary>
        /// Guarding inside the building, as opposed to Aussenbewachung outside; null means not
        /// stated.
        /// </summary>
        Nullable<bool> Innenbewachung { get; set; }

    }
}
