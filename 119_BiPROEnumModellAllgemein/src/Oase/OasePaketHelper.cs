/*
 * Derives the vehicle package from the liability cover type: cover 54 gives Kompakt, cover 55
 * gives Komfort, and any other value returns null.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;

namespace BiPROEnumModell.Allgemein.Oase
{
    /// <summary>
    /// Hilfsklasse für das Mapping des Pakets innerhalb der KFZ.
    /// </summary>
    public class OasePaketHelper : PaketHelper
    {
        public override BT_EnumPaketErweitert GetPaket(BT_EnumDeckungsartKHBasis deckungsartKH)
        {
            // These are the two values that OaseDeckungsartKHHelper produces, so every cover it
            // maps has a package here.
            if (BT_EnumDeckungsartKHErweitert.Euro100MioPauschal12MioJe_54 == deckungsartKH)
            {
                return BT_EnumPaketErweitert.Kompakt;
            }
            else if (BT_EnumDeckungsartKHErweitert.Euro100MioPauschal15MioJe_55 == deckungsartKH)
            {
                return BT_EnumPaketErweitert.Komfort;
            }
            return null;
        }
    }
}
