using SYRIVO.Net.DM.Zendelio.Kraftfahrt;

namespace BiPROEnumModell.Allgemein.Oase
{
    /// <summary>
    /// Hilfsklasse zur Mapping der Tarifstufe.
    /// </summary>
    public class OaseTarifstufeHelper : TarifstufeHelper
    {
        /// <summary>
        /// Always tariff level 1, regardless of contract data.
        /// </summary>
        public override BT_ST_Tarifstufe? GetTarifstufe()
        {
            return BT_ST_Tarifstufe.K1;
        }
    }
}
