/*
 * Creates a motor insurance access object around a new, empty BT_KfzVersicherung, handing the
 * caller's TAA access and sales product to its constructor.
 */
namespace BiPROModellFabrik.Fabrik.Kraftfahrt
{
    using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
    using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;
    using SYRIVO.Net.DM.Bipro.Kraftfahrt;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt;

    public class BiPROZugriffKfzVersicherungFabrik
    {
        public static IBiPROZugriffKfzVersicherung ErstelleKfzVersicherung(
            IBiPROZugriffTAA antragsZugriff,
            BT_Verkaufsprodukt verkaufsprodukt)
        {
            return new BiPROZugriffKfzVersicherung(new BT_KfzVersicherung(), antragsZugriff, verkaufsprodukt);
        }
    }
}
