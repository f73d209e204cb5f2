using System.Collections.Generic;
using System.Collections.ObjectModel;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.BieneMajaKompakt.TarifVersion201303
{
    /// <summary>
    /// Biene Maja Kompakt bietet die Progressionen des Kompakt-Pakets an. Die Zuordnung zur ElementId
    /// erfolgt in der Basisklasse.
    /// </summary>
    internal class InvaliditätsleistungElementIdFabrik : AllgemeineInvaliditätsleistungElementIdFabrik
    {
        public InvaliditätsleistungElementIdFabrik(BiPROZugriffDeckungUnfall deckungsZugriff)
            : base(deckungsZugriff)
        {
        }

        protected override ReadOnlyCollection<BT_EnumLeistungSchluesselBasis> GetZulässigeWerte()
        {
            return new ReadOnlyCollection<BT_EnumLeistungSchluesselBasis>(new List<BT_EnumLeistungSchluesselBasis>
            {
                BT_EnumLeistungSchluesselErweitert.Progression100_1,
                BT_EnumLeistungSchluesselErweitert.Progression225M_3,
                BT_EnumLeistungSchluesselErweitert.Progression350M_6,
                BT_EnumLeistungSchluesselErweitert.Progression500M_9
            });
        }
    }
}
