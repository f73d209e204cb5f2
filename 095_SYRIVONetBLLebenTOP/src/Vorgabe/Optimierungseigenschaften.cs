/*
 * Reads how the tariff optimisation is financed, whether death cover applies in every year, and
 * how the reinsurance expires, substituting defaults for unset values. The optimisation path can
 * later be switched between all benefits and retirement benefits only.
 */
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.LebenTOP.Vorgabe
{
    internal class Optimierungseigenschaften
    {
        public BT_ST_AusfinanzierungArt Optimierungsweg { get; private set; }

        public bool TodAlleJahre { get; private set; }

        public BT_ST_AblaufRueckdeckung AblaufDerRueckdeckung { get; private set; }

        public Optimierungseigenschaften(BT_BavBasis bav)
        {
            var topDaten = bav.BavProdukt().BAV.Zusage.TarifOptimierung;
            GetOptimierungseigenschaften(topDaten);
        }
        
        public void AendereOptimierungswegInAlleLeistungen()
        {
            Optimierungsweg = BT_ST_AusfinanzierungArt.AlleLeistungen;
        }
        public void AendereOptimierungswegInAltersLeistungen()
        {
            Optimierungsweg = BT_ST_AusfinanzierungArt.Altersleistung;
        }

        private void GetOptimierungseigenschaften(BT_TarifOptimierung top)
        {
            Optimierungsweg = top.AusfinanzierungArt ?? BT_ST_AusfinanzierungArt.AlleLeistungen;

            TodAlleJahre = top.TodAlleJahre ?? true;
            // TodAlleJahre is decided once here, and switching the path later through the Aendere
            // methods does not recompute it.
            if(Optimierungsweg == BT_ST_AusfinanzierungArt.Altersleistung)
            {
                TodAlleJahre = false;
            }
            
            AblaufDerRueckdeckung = top.AblaufDerRueckdeckung ?? BT_ST_AblaufRueckdeckung.StandardrueckdeckungsPraemie;
        }

    }
}
