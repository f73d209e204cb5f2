using System;

namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
    /// <summary>
    /// Control-Nummer: 111
    /// </summary>
    public  interface IBT_TechnischesObjektBeschreibung
    {
        /// <summary>
        /// Angabe des Baujahrs.
        /// </summary>
        Nullable<int> Baujahr { get; set; }
        /// <summary>
        /// Freitext des Objekts
        /// </summary>
        string Beschreibung { get; set; }
        /// <summary>
        /// Zusätzlicher Hinweis als Freitext
        /// </summary>
        string Hinweis { get; set; }
        /// <summary>
        /// Angabe des Herstellers.
        /// </summary>
        string Hersteller { get; set; }
        /// <summary>
        /// Angabe zum Einsatz von mobilen Objekten; in Vorbereitung der Umweltversicherung.
        /// </summary>
        Nullable<bool> MobilerEinsatz { get; set; }

    }
}
