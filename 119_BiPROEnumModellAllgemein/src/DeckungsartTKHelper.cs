using SYRIVO.Net.DM.Zendelio.Kraftfahrt;

namespace BiPROEnumModell.Allgemein
{
    /// <summary>
    /// Hilfsklasse für das  Mapping der - innerhalb der Kraftfahrt verwendeten - Deckungsart für die TK.
    /// </summary>
    public class DeckungsartTKHelper
    {
        /// <summary>
        /// The base mapping knows no partial cover type and returns null.
        /// </summary>
        public virtual BT_ST_DeckungsartKT? GetDeckungsartTK(int? deckungsArt)
        {
            return null;
        }
    }
}
