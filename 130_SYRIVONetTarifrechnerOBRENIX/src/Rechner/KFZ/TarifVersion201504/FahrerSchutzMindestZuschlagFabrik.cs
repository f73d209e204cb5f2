using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.TarifVersion201504
{
    /// <summary>
    /// Der Mindestbeitrag ist der Faktor 24 für den Fahrer-Rechtsschutz Zuschlag.
    /// </summary>
    internal class FahrerSchutzMindestZuschlagFabrik : IMindestbeitragFabrik
    {
        /// <summary>
        /// Ermittelt den Mindestbeitrag.
        /// </summary>
        /// <returns>Der ermittelte Mindestbeitrag.</returns>
        public decimal BestimmeMindestbeitrag()
        {
            // Decimal constructed from 240 with scale 1, which is 24.0.
            return new decimal(240, 0, 0, false, 1);
        }
    }
}
