using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.BL.LebenTOP.Vorgabe.Daten
{
    /// <summary>
    /// Payment mode of the premium given in the tariff optimisation.
    /// </summary>
    internal class Zahlweisen
    {
        public BT_ST_Zahlungsweise? Zahlweise { get; private set; }

        /// <summary>
        /// True for a single premium.
        /// </summary>
        public bool Einmalbeitrag
        {
            get { return Zahlweise == BT_ST_Zahlungsweise.Einmalig_6; }
        }

        public Zahlweisen(BT_BavBasis bav)
        {
            var beitrag = bav.BavProdukt().BAV.Zusage.TarifOptimierung.Beitrag;
            Zahlweise = beitrag == null ? null : beitrag.Zahlungsweise;
        }
    }
}
