using System.Collections.Generic;
using System.Collections.ObjectModel;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201701;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.BieneMajaKompakt.TarifVersion201303
{
    /// <summary>
    /// Kosmetische Operationen für Biene Maja Kompakt: zulässig sind alle Summen, für die es eine
    /// ElementId gibt (2500, 5000, 10000).
    /// </summary>
    internal class KosmetischeOperationenElementIdFabrik : AllgemeineKosmetischeOperationenElementIdFabrik
    {
        public KosmetischeOperationenElementIdFabrik(BiPROZugriffDeckungUnfall deckungsZugriff)
            : base(deckungsZugriff)
        {
        }

        protected override ReadOnlyCollection<int> GetZulässigeWerte()
        {
            return new ReadOnlyCollection<int>(new List<int> { 2500, 5000, 10000 });
        }
    }
}
