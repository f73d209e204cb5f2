/*
 * Creates empty access wrappers for motor-vehicle partner data and for a driving licence; each
 * call builds a new underlying object that is linked to nothing else, so the caller must attach
 * it.
 */
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Bipro.Partner;
using OBRENIX.Businesslogik.BiPROZugriff.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Partner;
using OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Partner;

namespace BiPROModellFabrik.Modell.Fabrik.Partner
{
    public static class BiPROZusaetzlichePartnerdatenFabrik
    {
        public static IBiPROZugriffPartnerdatenKfz ErzeugePartnerdatenKfz()
        {
            return new BiPROZugriffPartnerdatenKfz(new BT_PartnerdatenKfz());
        }

        public static IBiPROZugriffFuehrerschein ErzeugeFuehrerschein()
        {
            return new BiPROZugriffFuehrerschein(new BT_Fuehrerschein());
        }
    }
}
