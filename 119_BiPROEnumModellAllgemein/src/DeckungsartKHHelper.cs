using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;

namespace BiPROEnumModell.Allgemein
{
    /// <summary>
    /// Hilfsklasse für das Mapping der - innerhalb der Kraftfahrt verwendeten - Deckungsart für die KH.
    /// </summary>
    public class DeckungsartKHHelper
    {
        /// <summary>
        /// The base mapping knows no liability cover type and returns null.
        /// </summary>
        public virtual BT_EnumDeckungsartKHBasis GetDeckungsartKH(int? deckungsArt)
        {
            return null;
        }
    }
}
