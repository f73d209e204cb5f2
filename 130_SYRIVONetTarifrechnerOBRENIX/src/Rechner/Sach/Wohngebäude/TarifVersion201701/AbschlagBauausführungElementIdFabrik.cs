/*
 * Turns the three building-quality flags of a residential building product into one table element
 * id for the construction-type discount. The constructor reads the flags once, so later changes to
 * the product data are not seen. BestimmeElementId accepts only combinations where exactly one
 * flag is set.
 */
using System;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Wohngebäude.TarifVersion201701
{
    internal class AbschlagBauausführungElementIdFabrik : IElementIdFabrik
    {
        private bool einfachBauausführung;
        private bool gehobeneBauausführung;
        private bool standardBauausführung;

        public AbschlagBauausführungElementIdFabrik(BiPROZugriffProduktWohngebäude produktZugriff)
        {
            if (produktZugriff == null)
            {
                throw new ArgumentNullException("produktZugriff");
            }
            einfachBauausführung = produktZugriff.HatEinfacheBauausführung();
            standardBauausführung = produktZugriff.HatStandardBauausführung();
            gehobeneBauausführung = produktZugriff.HatGehobeneBauausführung();
        }

        public int BestimmeElementId()
        {
            if (einfachBauausführung && !standardBauausführung && !gehobeneBauausführung)
            {
                return 7003001;
            }
            else if (!einfachBauausführung && standardBauausführung && !gehobeneBauausführung)
            {
                return 7003002;
            }
            else if (!einfachBauausführung && !standardBauausführung && gehobeneBauausführung)
            {
                return 7003003;
            }
            else
            {
                // With no flag set or more than one, for example simple and standard both true, no
                // id fits. The error built from the message text and the three flag values is then
                // thrown.
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(WohngebäudeSpezifischeMeldungsTexte.KeineElementIdFürBauausführung, new object[] { einfachBauausführung, standardBauausführung, gehobeneBauausführung });
            }
        }
    }
}
