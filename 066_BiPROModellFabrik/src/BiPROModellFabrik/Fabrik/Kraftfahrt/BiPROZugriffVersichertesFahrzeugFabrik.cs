/*
 * Creates insured-vehicle access objects whose data gets only the given object id. One overload
 * returns a free-standing wrapper, and the other also registers it with the motor product access.
 */
namespace BiPROModellFabrik.Fabrik.Kraftfahrt
{
    using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
    using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Kraftfahrt;
    using OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt;

    public class BiPROZugriffVersichertesFahrzeugFabrik
    {
        public static IBiPROZugriffVersichertesFahrzeug ErzeugeVersichertesFahrzeug(string gegenstandId)
        {
            BT_VersichertesFahrzeug vf = new BT_VersichertesFahrzeug();
            vf.GegenstandID = gegenstandId;
            return new BiPROZugriffVersichertesFahrzeug(vf);
        }

        public static IBiPROZugriffVersichertesFahrzeug ErzeugeVersichertesFahrzeug(
            IBiPROZugriffProduktKFZ zugriffKfZProdukt,
            string gegenstandId)
        {
            BT_VersichertesFahrzeug vf = new BT_VersichertesFahrzeug();
            vf.GegenstandID = gegenstandId;
            IBiPROZugriffVersichertesFahrzeug result = new BiPROZugriffVersichertesFahrzeug(vf);

            // Registration happens after the id is set, so the product receives a vehicle that
            // already carries its id.
            zugriffKfZProdukt.AddVersichertesFahrzeug(result);

            return result;
        }
    }
}
