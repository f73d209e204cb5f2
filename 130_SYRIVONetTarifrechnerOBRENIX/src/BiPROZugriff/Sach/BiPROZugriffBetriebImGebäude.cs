/*
 * Reads a business's tariff groups for fire and mains water, and its percentage share of usable
 * floor area, from its additional object data. Each getter rescans ZusaetzlicheGegenstandsdaten
 * for a BT_BetriebEinflussfaktoren entry and returns null when none is found.
 */
using System;
using SYRIVO.Net.DM.Zendelio.Sach;
using SYRIVO.Net.DM.Zendelio.Sachen;
namespace SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach
{
    internal class BiPROZugriffBetriebImGebäude
    {
        private BT_Betrieb betrieb;

        /// <summary>
        /// Rejecting null here lets GetEinflussFaktoren read betrieb.ZusaetzlicheGegenstandsdaten
        /// without checking it first.
        /// </summary>
        public BiPROZugriffBetriebImGebäude(BT_Betrieb derBetrieb)
        {
            if (derBetrieb == null)
            {
                throw new ArgumentNullException(nameof(derBetrieb));
            }

            this.betrieb = derBetrieb;
        }

        internal decimal? GetProzentualerAnteilAnNutzfläche()
        {
            return GetEinflussFaktoren()?.ProzentualerAnteilAnNutzflaeche;
        }

        internal int? GetTarifgruppeFeuer()
        {
            return GetEinflussFaktoren()?.TarifgruppeFeuer;
        }

        internal int? GetTarifgruppeLeitungswasser()
        {
            return GetEinflussFaktoren()?.TarifgruppeLeitungswasser;
        }

        /// <summary>
        /// The first matching entry wins, so any later BT_BetriebEinflussfaktoren entries are
        /// ignored.
        /// </summary>
        private BT_BetriebEinflussfaktoren GetEinflussFaktoren()
        {

            foreach (var eigenschaft in this.betrieb.ZusaetzlicheGegenstandsdaten)
            {
                var einflussFaktor = eigenschaft as BT_BetriebEinflussfaktoren;
                if (einflussFaktor != null)
                {
                    return einflussFaktor;
                }
            }
            return null;
        }
    }
}
