using SYRIVO.Net.DM.Zendelio.Kraftfahrt;

namespace BiPROEnumModell.Allgemein
{
    /// <summary>
    /// Hilfsklasse für das Mapping der Variante.
    /// </summary>
    public class VarianteHelper
    {
        /// <summary>
        /// The base mapping has no variant and returns null.
        /// </summary>
        public virtual BT_EnumVarianteErweitert GetVariante()
        {
            return null;
        }
    }
}
