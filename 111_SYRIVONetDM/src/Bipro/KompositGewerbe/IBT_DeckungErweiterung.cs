using System;

namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
    /// <summary>
    /// Control-Nummer: 5450
    /// </summary>
    public  interface IBT_DeckungErweiterung
    {
        /// <summary>
        /// Sonstige Deckungserweiterungen, die im ND 200 nicht aufgeführt sind (vgl. Besonderheiten, Anl.1)
        /// </summary>
        string SonstigeArtID { get; set; }
        /// <summary>
        /// Angabe zur Deckung von fremdem Eigentum
        /// </summary>
        Nullable<bool> FremdesEigentumVersichert { get; set; }
    }
}
