/*
 * Builds accessor objects for the Schaden-Unfall-Haftpflicht lines from the TAA accessor and the
 * Verkaufsprodukt. For Unfall Torrania, a new, empty BT_SUHVersicherung is wrapped together with
 * the insured person. ProduktUnfallTorrania.ErstelleProdukt calls this entry point and then fills
 * the contained Unfallversicherung with values and Deckungen.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Unfall;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Komposit;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Sach;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Unfall;
using OBRENIX.Businesslogik.BiPROZugriffInterfaces.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Haftpflicht;

namespace BiPROModellFabrik.BiPROZugriffFabrik.Unfall
{
    /// <summary>
    /// Ruft die einzelnen Unfall-Unterfabriken auf.
    /// </summary>
    public class BiPROZugriffSUHVersicherungFabrik
    {
        /// <summary>
        /// Ruft die Sach-Fabrik auf.
        /// </summary>
        public static IBiPROZugriffSach ErstelleSachVersicherung(IBiPROZugriffTAA taaZugriff, BT_Verkaufsprodukt verkaufsprodukt)
        {
            return null;
        }

        /// <summary>
        /// Ruft die Unfall-Torrania-Fabrik auf.
        /// </summary>
        public static IBiPROZugriffUnfallTorrania ErstelleUnfallVersicherungTorrania(IBiPROZugriffTAA taaZugriff, BT_Verkaufsprodukt verkaufsprodukt, IBiPROZugriffVersichertePerson versichertesPerson)
        {
            // Each call starts from a fresh BT_SUHVersicherung, so two products built here do not
            // share one insurance object. The insured person passed in is the one the Deckungen
            // later reference.
            return new OBRENIX.Businesslogik.BiPROZugriff.Unfall.BiPROZugriffUnfallTorrania(new BT_SUHVersicherung(), taaZugriff, verkaufsprodukt, versichertesPerson);
        }

        /// <summary>
        /// Ruft die Haftpflicht-Fabrik auf.
        /// </summary>
        public static IBiPROZugriffHaftpflicht ErstelleHaftpflichtVersicherung(IBiPROZugriffTAA taaZugriff, BT_Verkaufsprodukt verkaufsprodukt)
        {
            return null;
        }
    }
}
