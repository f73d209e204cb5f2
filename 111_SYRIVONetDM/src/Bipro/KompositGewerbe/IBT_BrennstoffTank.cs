using System;
using SYRIVO.Net.DM.Bipro.Datentypen;


namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
    /// <summary>
    /// One fuel tank. Menge is only meaningful with Mengeneinheit, since the same number can mean
    /// litres or tonnes. Baujahr is a plain year number, and LetztePruefung covers leak, tank
    /// protection and overfill checks.
    /// </summary>
    public  interface IBT_BrennstoffTank
    {
        /// <summary>
        /// Auswahl des entsprechenden Brennstoffs
        /// </summary>
        Nullable<BT_ST_Brennstoff> ArtID { get; set; }
        /// <summary>
        /// Einheit der Brennstoffmenge
        /// </summary>
        Nullable<BT_ST_BrennstoffMenge> Mengeneinheit { get; set; }
        /// <summary>
        /// Angabe des Brennstoffmenge
        /// </summary>
        Nullable<System.Decimal> Menge { get; set; }
        /// <summary>
        /// Auswahl der Lage des Tanks/Inhaltes
        /// </summary>
        Nullable<BT_ST_TankLage> Lage { get; set; }
        /// <summary>
        /// Baujahr des Brennstoff Tank
        /// </summary>
        Nullable<int> Baujahr { get; set; }
        /// <summary>
        /// Letzte Technische Prüfung des Tanks inkl. Überprüfung von Dichtheit, Tankschutz und Überfüllschutz.
        /// </summary>
        Nullable<System.DateTime> LetztePruefung_DateTime { get; set; }
    }
}
