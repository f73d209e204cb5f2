using System.Collections.Generic;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Tarifierung;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        // Speicher für zukünftige Baustein-Varianten
        private List<BT_DruckInfo> m_variantenListe = new List<BT_DruckInfo>();

        /// <summary>
        /// These fields hold the main product and its main element for the care description texts,
        /// which read them instead of their parameter, so they must be set before those texts are
        /// built.
        /// </summary>
        BT_Produkt _hvProd;
        BT_Elementarprodukt _elProdHv;
    }
}
