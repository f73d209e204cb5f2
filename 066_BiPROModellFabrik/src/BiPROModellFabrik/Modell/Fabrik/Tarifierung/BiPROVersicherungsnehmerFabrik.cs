/*
 * Creates policyholder access objects that carry a given PartnerID, either standalone or set as
 * the policyholder of an application.
 */
using SYRIVO.Net.DM.Bipro.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Tarifierung;

namespace BiPROModellFabrik.Modell.Fabrik.Tarifierung
{
    public static class BiPROVersicherungsnehmerFabrik
    {
        /// <summary>
        /// Erzeugt ein neues Versicherungsnehmer-Objekt MIT Versicherungsnehmer-Zugriff.
        /// </summary>
        public static IBiPROZugriffVersicherungsnehmer ErzeugeVersicherungsnehmer(string partnerID)
        {
            var vn = new BT_Versicherungsnehmer();
            vn.PartnerID = partnerID;
            
            return new BiPROZugriffVersicherungsnehmer(vn);
        }

        public static IBiPROZugriffVersicherungsnehmer ErzeugeVersicherungsnehmer(IBiPROZugriffAntrag antrag, string partnerID)
        {
            var vn = new BT_Versicherungsnehmer();
            vn.PartnerID = partnerID;

            IBiPROZugriffVersicherungsnehmer zugriff = new BiPROZugriffVersicherungsnehmer(vn);
            // The ID is not checked here; in ErzeugeVerkaufsproduktTorrania it is the PartnerID of
            // the person added just before.
            antrag.SetVersicherungsnehmer(zugriff.Versicherungsnehmer);

            return zugriff;
        }
    }
}
