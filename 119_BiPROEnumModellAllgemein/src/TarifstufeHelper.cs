using SYRIVO.Net.DM.Zendelio.Kraftfahrt;

namespace BiPROEnumModell.Allgemein
{
    /// <summary>
    /// Hilfsklasse für das Mapping der Tarifstufe.
    /// </summary>
    public class TarifstufeHelper
    {
        /// <summary>
        /// The base mapping has no tariff level and returns null.
        /// </summary>
        public virtual BT_ST_Tarifstufe? GetTarifstufe()
        {
            return null;
        }
    }
}
