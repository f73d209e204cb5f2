using System;

namespace SYRIVO.Net.DM.Schnittstelle.Ausgabe
{
    /// <summary>
    /// Marked as flags; the values carry no explicit numbers.
    /// </summary>
    [Flags]
    public enum Formatierung
    {
        Fett,
        Kursiv,
        Unterstrichen,
        // Appended for the bAV front end (093).
        Standard,
    }
}
