/*
 * Base package mapping from the liability cover type, overridden by OasePaketHelper. In this class
 * every input reaches the final return and yields null.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;

namespace BiPROEnumModell.Allgemein
{
    /// <summary>
    /// Hilfsklasse für das Mapping des Pakets innerhalb der Kraftfahrt.
    /// </summary>
    public class PaketHelper
    {
        public virtual BT_EnumPaketErweitert GetPaket(BT_EnumDeckungsartKHBasis deckungsartKH)
        {
            if (BT_EnumDeckungsartKHErweitert.Euro100MioPauschal12MioJe_54 == deckungsartKH)
            {
            }
            else if (BT_EnumDeckungsartKHErweitert.Euro100MioPauschal15MioJe_55 == deckungsartKH)
            {
            }
            else if (BT_EnumDeckungsartKHErweitert.Euro100MioPauschal8MioEUR_80 == deckungsartKH)
            {
            }
            return null;
        }
    }
}
