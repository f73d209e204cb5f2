/*
 * Configures the shared accident protection letter factory for the Komfort tariff of 2017.
 * GetBasisFürElementId supplies 5032000, and GetZulässigeWerte allows 3, 6 and 9. The base class
 * uses these two together.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201701;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.UnfallSchutzKomfort.TarifVersion201701
{
    class UnfallSchutzbriefElementIdFabrik : AllgemeineUnfallSchutzbriefElementIdFabrik
    {
        public UnfallSchutzbriefElementIdFabrik(BiPROZugriffDeckungUnfall schutzBriefDeckung)
            : base(schutzBriefDeckung)
        {
        }

        protected override int GetBasisFürElementId()
        {
            return 5032000;
        }

        /// <summary>
        /// The Kompakt tariff allows only 3, so Komfort's 6 and 9 are specific to this product.
        /// </summary>
        protected override ReadOnlyCollection<int> GetZulässigeWerte()
        {
            return new ReadOnlyCollection<int>(new List<int>
                {
                    3, 6, 9
                });
        }
    }
}
