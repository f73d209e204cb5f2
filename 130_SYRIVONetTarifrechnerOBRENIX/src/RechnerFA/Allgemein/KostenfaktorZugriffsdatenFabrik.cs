/*
 * Supplies fixed lookup keys for the cost factor: element id 1000000, group 0 and subgroup 0.
 * Group and subgroup are virtual, so a subclass can override them.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Allgemein
{
    internal class KostenfaktorZugriffsdatenFabrik : IBeitragstabellenZugriffsdatenFabrik, IGruppeFabrik, IUntergruppeFabrik, IElementIdFabrik
    {
        public int BestimmeElementId()
        {
            return 1000000;
        }

        public virtual int BestimmeGruppe()
        {
            return 0;
        }

        public virtual int BestimmeUntergruppe()
        {
            return 0;
        }
    }
}
