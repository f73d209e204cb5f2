/*
 * Decides whether an offer needs a deviating business transaction instead of the normal
 * calculation. The deviating kind is read from the offer data. Only
 * BeitragsanpassungAufVersicherungsangebot is acted on: it runs the age group conversion on the
 * same BT_TAA and returns true. An absent or other kind returns false, so the caller carries on
 * with the normal offer calculation.
 */
using System;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.Altersgruppenumstellung;

namespace SYRIVO.Net.TarifrechnerOBRENIX
{
    /// <summary>
    /// Hilfsklasse zur Steuerung bei Sonderfällen von Geschäftsvorgängen.
    /// </summary>
    static class Geschäftsvorgangsteuerung
    {
        #region Methoden

        /// <summary>
        /// Returns true only when a deviating transaction was carried out. A null argument throws
        /// before any offer data is read.
        /// </summary>
        internal static bool FühreAbweichendenGeschäftsvorgangAus(BT_TAA angebotsdaten)
        {
            if (angebotsdaten == null)
            {
                throw new ArgumentNullException("angebotsdaten");
            }

            BiPROZugriffAngebot zugriffAngebot = new BiPROZugriffAngebot(angebotsdaten);

            BT_ST_WeitereGeVoArt? abweichenderGeschäftsvorfall = zugriffAngebot.GetAbweichenderGeschäftsvorfall();
            if (abweichenderGeschäftsvorfall.HasValue)
            {
                return WähleGeschäftsvorgangAus(abweichenderGeschäftsvorfall.Value, angebotsdaten);
            }
            else
            {
                return false;
            }
        }

        private static bool WähleGeschäftsvorgangAus(BT_ST_WeitereGeVoArt abweichenderGeschäftsvorfall, BT_TAA angebotsdaten)
        {
            switch (abweichenderGeschäftsvorfall)
            {
                case BT_ST_WeitereGeVoArt.BeitragsanpassungAufVersicherungsangebot:
                    Altersgruppenumsteller altersgruppeUmstellen = new Altersgruppenumsteller(angebotsdaten);
                    altersgruppeUmstellen.StelleAltersgruppenUm();
                    return true;
                default:
                    return false;
            }
        }
        #endregion
    }
}
