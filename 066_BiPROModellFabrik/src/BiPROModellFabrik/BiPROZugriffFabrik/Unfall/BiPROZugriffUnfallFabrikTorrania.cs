/*
 * Assembles a complete Unfall-Torrania product for a Verkaufsprodukt. The product model is
 * configured and built, then extended by the Psychische-Erkrankung module. The result is
 * registered with the Verkaufsprodukt and returned as an accessor.
 */
using BiPROModellFabrik.Modell.Fabrik.Tarifierung;
using BiPROModellFabrik.ProduktModell.Privat.Unfall;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriffInterfaces.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Unfall;
using SYRIVO.Net.DM.Zendelio.Unfall;

namespace BiPROModellFabrik.BiPROZugriffFabrik.Unfall
{
    /// <summary>
    /// Erstellt die jeweilige Unfall-Versicherung inkl. Produktbausteinen
    /// </summary>
    public class BiPROZugriffUnfallFabrikTorrania
    {
        /// <summary>
        /// Erzeugt die Unfall-Versicherung mit alle Unterklassen
        /// </summary>
        public static IBiPROZugriffUnfallTorrania ErstelleProdukt(IBiPROZugriffVerkaufsprodukt vpZugriff, BT_EnumPaketErweitert paket)
        {
            // The insured person is created from the policyholder's partner id. Basis is always
            // set to true, while Paket comes from the caller.
            IBiPROZugriffUnfallTorrania produkt = new ProduktUnfallTorrania(vpZugriff.TaaZugriff.GetPartnerIdDesVersicherungsnehmers())
            {
                Paket = paket,
                Basis = true
            }.ErstelleProdukt(vpZugriff.TaaZugriff, vpZugriff.VerkaufsproduktDaten);
            produkt.AddPsychischeErkrankung(vpZugriff);


            vpZugriff.AddProdukt(produkt);
            // The return value is a second accessor built over produkt.UnfallVersicherung and the
            // product's insured person. It is not the instance handed to AddProdukt.
            return new OBRENIX.Businesslogik.BiPROZugriff.Unfall.BiPROZugriffUnfallTorrania(produkt.UnfallVersicherung, vpZugriff.TaaZugriff, vpZugriff.VerkaufsproduktDaten, produkt.GetVersichertePerson());
        }
    }
}
