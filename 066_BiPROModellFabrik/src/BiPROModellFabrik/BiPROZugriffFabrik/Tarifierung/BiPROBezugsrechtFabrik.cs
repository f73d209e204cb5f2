/*
 * Creates an empty Bezugsrecht, adds it to the product's Bezugsrecht list and returns its accessor
 * so the caller can fill it in.
 */
using SYRIVO.Net.DM.Bipro.Tarifierung;
using BiPROModellFabrik.Modell.Fabrik.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriffInterfaces.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;

namespace BiPROModellFabrik.BiPROZugriffFabrik.Tarifierung
{
    public class BiPROBezugsrechtFabrik
    {
        /// <summary>
        /// Hiermit wird das Bezugsrecht erzeugt.
        /// </summary>
        public static IBiPROZugriffBezugsrecht ErzeugeBezugsrecht(IBiPROZugriffProdukt zugriffProdukt)
        {
            IBiPROZugriffBezugsrecht zugriff = new OBRENIX.Businesslogik.BiPROZugriff.Tarifierung.BiPROZugriffBezugsrecht(new BT_Bezugsrecht());
            // The entry is added before returning, so the product already lists it while the
            // caller is still populating it.
            zugriffProdukt.Produkt.Bezugsrecht.Add(zugriff.Bezugsrecht);
            return zugriff;
        }
    }
}
