using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.Torrania.TarifVersion201604
{
    internal class GruppeFabrik : IGruppeFabrik
    {
        /// <summary>
        /// Torrania has a single group, so the key is always 0.
        /// </summary>
        public int BestimmeGruppe()
        {
            return 0;
        }
    }
}
