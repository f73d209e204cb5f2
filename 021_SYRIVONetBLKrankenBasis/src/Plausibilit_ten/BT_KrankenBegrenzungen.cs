namespace SYRIVO.Net.BL.KrankenBasis.Plausibilitäten
{
    /// <summary>
    /// Limits and fixed amounts of the health tariffs.
    /// </summary>
    public class BT_KrankenBegrenzungen
    {
        /// <summary>
        /// Monthly state subsidy of the subsidised long-term care tariff (NPV), in euros.
        /// </summary>
        public const decimal FoerderungNPV = 5.00m;
    }
}
