/*
 * Turns the household type, read once from the liability access at construction, into an index of
 * 1, 2 or 3.
 */
using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Haftpflicht;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Haftpflicht.Übergreifend.TarifVersion201701
{
    internal class HaushaltsgrößeIndexFabrik : IHaushaltsgrößeIndexFabrik
    {
        private BT_EnumHaushaltsartBasis haushaltsgröße;

        public HaushaltsgrößeIndexFabrik(BiPROZugriffProduktHaftpflicht produktZugriff)
        {
            if (produktZugriff == null)
            {
                throw new ArgumentNullException(nameof(produktZugriff));
            }

            haushaltsgröße = produktZugriff.GetHaushaltsgröße();
        }

        public int BestimmeHaushaltsgrößeIndex()
        {
            // Single parent and family give 3, and partner without children gives 2. Any other
            // type falls back to 1. For example, Familie_04 yields 3.
            if (haushaltsgröße == BT_EnumHaushaltsartBasis.Alleinerziehend_03 ||
                haushaltsgröße == BT_EnumHaushaltsartBasis.Familie_04)
            {
                return 3;
            }
            if (haushaltsgröße == BT_EnumHaushaltsartBasis.PartnerOhneKinder_02)
            {
                return 2;
            }
            return 1;
        }
    }
}
