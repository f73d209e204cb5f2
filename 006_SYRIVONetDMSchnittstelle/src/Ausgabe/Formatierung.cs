using System;

namespace SYRIVO.Net.DM.Schnittstelle.Ausgabe
{
    /// <summary>
    /// Marked as flags; each value is a distinct bit.
    /// </summary>
    [Flags]
    public enum Formatierung
    {
        Fett = 4,
        Kursiv = 1,
        Unterstrichen = 2,
        // Appended for the bAV front end (093): no bit, plain text.
        Standard = 0,
    }
}
