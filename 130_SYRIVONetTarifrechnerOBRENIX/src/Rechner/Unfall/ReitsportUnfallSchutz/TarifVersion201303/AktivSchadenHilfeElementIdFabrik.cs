/*
 * Specializes AllgemeineAktivSchadenhilfeElementIdFabrik for ReitsportUnfallSchutz by overriding
 * GetZulässigeWerte with a list of one value, while deckungsZugriff goes unchanged to the base
 * constructor.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303;
using System.Collections.Generic;
using System.Collections.ObjectModel;

// ReSharper disable once CheckNamespace

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.ReitsportUnfallSchutz.TarifVersion201303
{
    internal class AktivSchadenHilfeElementIdFabrik : AllgemeineAktivSchadenhilfeElementIdFabrik
    {
        public AktivSchadenHilfeElementIdFabrik(BiPROZugriffDeckungUnfall deckungsZugriff)
            : base(deckungsZugriff)
        {
        }

        protected override ReadOnlyCollection<int> GetZulässigeWerte()
        {
            // Each call wraps a new list in a read-only collection, so callers cannot change the
            // permitted values, which here are only 55000.
            return new ReadOnlyCollection<int>(new List<int> { 55000 });
        }
    }
}
