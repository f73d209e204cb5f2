/*
 * Reuses AllgemeineAktivSchadenhilfeElementIdFabrik for SportbootUnfallSchutz and overrides
 * GetZulässigeWerte with a list of one value, while deckungsZugriff goes unchanged to the base
 * constructor.
 */
using System.Collections.ObjectModel;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.SportbootUnfallSchutz.TarifVersion201303
{
    internal class SuchBergungsRettungskostenElementIdFabrik : AllgemeineAktivSchadenhilfeElementIdFabrik
    {
        public SuchBergungsRettungskostenElementIdFabrik(BiPROZugriffDeckungUnfall deckungsZugriff)
            : base(deckungsZugriff)
        {
        }

        protected override ReadOnlyCollection<int> GetZulässigeWerte()
        {
            // Each call wraps a new list in a read-only collection, so callers cannot change the
            // permitted values, which here are only 5000.
            return new ReadOnlyCollection<int>(new System.Collections.Generic.List<int> { 5000 });
        }
    }
}
