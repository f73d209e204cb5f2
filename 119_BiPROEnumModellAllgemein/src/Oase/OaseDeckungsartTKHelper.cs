using SYRIVO.Net.DM.Zendelio.Kraftfahrt;

namespace BiPROEnumModell.Allgemein.Oase
{
    /// <summary>
    /// Hilfsklasse für das  Mapping der - innerhalb der Kraftfahrt verwendeten - Deckungsart für die TK.
    /// </summary>
    public class OaseDeckungsartTKHelper : DeckungsartTKHelper
    {
        /// <summary>
        /// 71 has no deductible, 72 and 73 carry 150 and 300, which SelbstbeteiligungHelper maps
        /// on. Other codes give null.
        /// </summary>
        public override BT_ST_DeckungsartKT? GetDeckungsartTK(int? deckungsArt)
        {
            switch (deckungsArt)
            {
                case 71:
                    return BT_ST_DeckungsartKT.TKOhneSB_71;
                case 72:
                    return BT_ST_DeckungsartKT.TK150SB_72;
                case 73:
                    return BT_ST_DeckungsartKT.TK300SB_73;
            }
            return null;
        }
    }
}
