/*
 * Chooses an element id from the age group computed by AltersklassenFabrik. Group 8 maps to
 * 5033003 and group 26 to 5033001. Groups 25 and 9, like any other, throw with the group and the
 * age.
 */
using System;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.Übergreifend.AbTarifVersion201501
{
    internal class RehaPlusElementIdFabrik : IElementIdFabrik
    {
        private BiPROZugriffProduktUnfall produktdaten;

        public RehaPlusElementIdFabrik(BiPROZugriffProduktUnfall produktzugriff)
        {
            if (produktzugriff == null)
            {
                throw new ArgumentNullException("produktzugriff");
            }
            this.produktdaten = produktzugriff;
        }

        /// <summary>
        /// The group is recomputed from the stored product data on every call, so ages without any
        /// group throw from AltersklassenFabrik first.
        /// </summary>
        public int BestimmeElementId()
        {
            int gruppe = new AltersklassenFabrik(produktdaten).BestimmeGruppe();
            switch (gruppe)
            {
                case 8:
                    return 5033003;
                case 26:
                    return 5033001;
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(UnfallspezifischeMeldungstexte.FAKeineRehaPlusElementId, gruppe, produktdaten.GetAlterDerVersichertenPersonFürFA());
            }
        }
    }
}
