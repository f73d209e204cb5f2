/*
 * Copies the discount variant from the tariff-optimisation block of the pension product once, at
 * construction.
 */
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.LebenTOP.Vorgabe.Daten
{
    internal class Rabatte
    {
        public BT_EnumVarianteBasis Rabatt { get; private set; }

        public Rabatte(BT_BavBasis bav)
        {
            var top = bav.BavProdukt().BAV.Zusage.TarifOptimierung;
            Rabatt = top.Rabatt;
        }

    }
}
