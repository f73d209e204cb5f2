using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;

namespace BiPROEnumModell.Allgemein.Oase
{
    /// <summary>
    /// Hilfsklasse für das Mapping der - innerhalb der Kraftfahrt verwendeten - Deckungsart für die KH.
    /// </summary>
    public class OaseDeckungsartKHHelper : DeckungsartKHHelper
    {
        /// <summary>
        /// Only codes 54 and 55 are known, matching the cases OasePaketHelper turns into packages.
        /// Others give null.
        /// </summary>
        public override BT_EnumDeckungsartKHBasis GetDeckungsartKH(int? deckungsArt)
        {
            switch (deckungsArt)
            {
                case 54:
                    return BT_EnumDeckungsartKHErweitert.Euro100MioPauschal12MioJe_54;
                case 55:
                    return BT_EnumDeckungsartKHErweitert.Euro100MioPauschal15MioJe_55;
            }
            return null;
        }
    }
}
