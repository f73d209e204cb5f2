/*
 * Turns a full-cover code into a BT_ST_DeckungsartKV. The KV overload of
 * SelbstbeteiligungHelper.GetSelbstbeteiligung can then read the deductible from that result.
 */
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;

namespace BiPROEnumModell.Allgemein.Oase
{
    /// <summary>
    /// Hilfsklasse für das Mapping der - innerhalb der Kraftfahrt verwendeten - Deckungsart für die KV.
    /// </summary>
    public class OaseDeckungsartKVHelper : DeckungsartKVHelper
    {
        public override BT_ST_DeckungsartKV? GetDeckungsartKV(int? deckungsArt)
        {
            // The codes follow a pattern: 4x is pure full cover, 3x is liability plus full cover
            // and 6x is the 24-month special cover. Here x is 2 for 150, 3 for 300, 4 for 500 and
            // 6 for 1000; there is no special-cover code for 150.
            switch (deckungsArt)
            {
                case 42:
                    return BT_ST_DeckungsartKV.Vollkasko_mit_SB_150;

                case 32:
                    return BT_ST_DeckungsartKV.Haftpflicht_Vollkasko_mit_SB_150;
                case 43:
                    return BT_ST_DeckungsartKV.Vollkasko_mit_SB_300;

                case 33:
                    return BT_ST_DeckungsartKV.Haftpflicht_Vollkasko_mit_SB_300;
                case 63:
                    return BT_ST_DeckungsartKV.Euro_Sonderschutz_24M_bei_Vollkasko_SB300;

                case 44:
                    return BT_ST_DeckungsartKV.Vollkasko_mit_SB_500;
                case 34:
                    return BT_ST_DeckungsartKV.Haftpflicht_Vollkasko_mit_SB_500;

                case 64:
                    return BT_ST_DeckungsartKV.Euro_Sonderschutz_24M_bei_Vollkasko_SB500;
                case 46:
                    return BT_ST_DeckungsartKV.Vollkasko_mit_SB_1000;
                case 36:
                    return BT_ST_DeckungsartKV.Haftpflicht_Vollkasko_mit_SB_1000;
                case 66:
                    return BT_ST_DeckungsartKV.Euro_Sonderschutz_24M_bei_Vollkasko_SB1000;
            }
            // Null and unlisted codes return null, as the base class does; no code yields
            // Haftpflicht_Vollkasko.
            return null;
        }
    }
}
