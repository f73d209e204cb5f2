/*
 * Fixes the insured amounts that the shared base factory accepts for cosmetic operations in the
 * Komfort tariff of 2017. Only 5000 and 10000 are allowed, and all other handling stays in the
 * base class.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201701;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.UnfallSchutzKomfort.TarifVersion201701
{
    class KosmetischeOperationenElementIdFabrik : AllgemeineKosmetischeOperationenElementIdFabrik
    {
        public KosmetischeOperationenElementIdFabrik(BiPROZugriffDeckungUnfall deckungsZugriff)
            : base(deckungsZugriff)
        {
        }

        protected override ReadOnlyCollection<int> GetZulässigeWerte()
        {
            return new ReadOnlyCollection<int>(new List<int>()
            {
                5000, 10000
            });
        }
    }
}
