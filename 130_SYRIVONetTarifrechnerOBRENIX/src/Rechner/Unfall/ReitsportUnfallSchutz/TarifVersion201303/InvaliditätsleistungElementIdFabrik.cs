/*
 * Restricts AllgemeineInvaliditätsleistungElementIdFabrik for ReitsportUnfallSchutz to the single
 * key BT_EnumLeistungSchluesselErweitert.Progression525_10, held in a list typed as
 * BT_EnumLeistungSchluesselBasis; deckungsZugriff goes straight to the base constructor.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303;
using System.Collections.Generic;
using System.Collections.ObjectModel;

// ReSharper disable once CheckNamespace
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.ReitsportUnfallSchutz.TarifVersion201303
{
    internal class InvaliditätsleistungElementIdFabrik : AllgemeineInvaliditätsleistungElementIdFabrik
    {
        public InvaliditätsleistungElementIdFabrik(BiPROZugriffDeckungUnfall deckungsZugriff)
            : base(deckungsZugriff)
        {
        }

        protected override ReadOnlyCollection<BT_EnumLeistungSchluesselBasis> GetZulässigeWerte()
        {
            // Each call builds a new read-only collection holding only that key, so callers cannot
            // add further keys to it.
            return new ReadOnlyCollection<BT_EnumLeistungSchluesselBasis>(new List<BT_EnumLeistungSchluesselBasis>
            {
                BT_EnumLeistungSchluesselErweitert.Progression525_10,
            });
        }
    }
}
