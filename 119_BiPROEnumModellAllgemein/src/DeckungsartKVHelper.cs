using SYRIVO.Net.DM.Zendelio.Kraftfahrt;

namespace BiPROEnumModell.Allgemein
{
    /// <summary>
    /// Hilfsklasse für das Mapping der - innerhalb der Kraftfahrt verwendeten - Deckungsart für die KV.
    /// </summary>
    public class DeckungsartKVHelper
    {
        public virtual BT_ST_DeckungsartKV? GetDeckungsartKV(int? deckungsArt)
        {
            return null;
        }
    }
}
