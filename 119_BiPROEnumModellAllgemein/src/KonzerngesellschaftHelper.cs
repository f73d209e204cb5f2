using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace BiPROEnumModell.Allgemein
{
    /// <summary>
    /// Hilfsklasse für das Mapping des Konzernkunden.
    /// </summary>
    public class KonzerngesellschaftHelper
    {
        /// <summary>
        /// The base mapping knows no group company and always returns null; source-specific
        /// subclasses override it.
        /// </summary>
        public virtual BT_ST_Konzerngesellschaft? GetKonzerngesellschaft(int? kg)
        {
            return null;
        }
    }
}
