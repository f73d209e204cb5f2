/*
 * Turns the household type read from the liability product data into a numeric element id for the
 * basic premium. The constructor checks that a household type exists and stores it, and
 * BestimmeElementId then adds an offset of 1 to 4 to the fixed base 3001000, depending on that
 * stored value.
 */
using System;

using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Haftpflicht;

using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Haftpflicht;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Haftpflicht.Privat.TarifVersion201501
{
    class ElementIdGrundbeitragFabrik : IElementIdFabrik
    {
        private BT_EnumHaushaltsartBasis haushaltsgröße;
       
        public ElementIdGrundbeitragFabrik(BiPROZugriffProduktHaftpflicht produktdaten)
        {
            if (produktdaten == null)
            { throw new ArgumentNullException("produktdaten"); }

            // The existence check runs on the household type before the value is copied into the
            // field that BestimmeElementId later compares.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetHaushaltsgröße(), HaftpflichtSpezifischeMeldungsTexte.FAHaushaltsgröße);
            haushaltsgröße = produktdaten.GetHaushaltsgröße();
        }
        public int BestimmeElementId()
        {
            // Example: Familie_04 gives 3001000 + 4 = 3001004. A household type that matches none
            // of the four comparisons returns the base 3001000 unchanged.
            int elementId = 3001000;
            if (haushaltsgröße == BT_EnumHaushaltsartBasis.SingleOhneKinder_01)
            {
                elementId += 1;
            }

            if (haushaltsgröße == BT_EnumHaushaltsartBasis.PartnerOhneKinder_02)
            {
                elementId += 2;
            }
            if (haushaltsgröße == BT_EnumHaushaltsartBasis.Alleinerziehend_03)
            {
                elementId += 3;
            }
            if (haushaltsgröße == BT_EnumHaushaltsartBasis.Familie_04)
            {
                elementId += 4;
            }
            return elementId;
        }
    }       
}
