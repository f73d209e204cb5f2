using SYRIVO.Net.DM.Zendelio.Kraftfahrt;

namespace BiPROEnumModell.Allgemein.Oase
{
    /// <summary>
    /// Hilfsklasse für das Mapping der Variante innerhalb der KFZ.
    /// </summary>
    public class OaseVarianteHelper : VarianteHelper 
    {
        /// <summary>
        /// Always the base tariff variant.
        /// </summary>
        public override BT_EnumVarianteErweitert GetVariante()
        {
            return BT_EnumVarianteErweitert.Grundtarif_0;
        }
    }
}
