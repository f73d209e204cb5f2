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
                    return BT_ST_DeckungsartKT.Haftpflicht_Teilkasko;
                case 72:
                    return BT_ST_DeckungsartKT.Haftpflicht_Teilkasko_mit_SB_150;
                case 73:
                    return BT_ST_DeckungsartKT.Haftpflicht_Teilkasko_mit_SB_300;
            }
            return null;
        }
    }
}
