/*
 * Maps a BT_Fahrzeug to the vehicle-access wrapper for its runtime type and gives each wrapper the
 * same TAA access object. The type checks run in a fixed order and the first match wins. An object
 * that matches more than one listed type therefore gets the wrapper of the earlier check. Null
 * input throws ArgumentNullException, and a type with no check throws NotSupportedException.
 */
using SYRIVO.Net.DM.Bipro.Fahrzeug;
using OBRENIX.Businesslogik.BiPROZugriff.Fahrzeug;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Fahrzeug;
using System;

namespace OBRENIX.Businesslogik.BiPROZugriff
{
    public static class BiPROZugriffFahrzeugFabrik
    {
        /// <summary>
        /// Only fahrzeug is tested for null; taaZugriff is passed on to the wrapper without a
        /// check.
        /// </summary>
        public static IBiPROZugriffFahrzeug CreateBiPROZugriff(BT_Fahrzeug fahrzeug, IBiPROZugriffTAA taaZugriff)
        {
            if (fahrzeug == null)
            {
                throw new ArgumentNullException(nameof(fahrzeug));
            }

            if (fahrzeug is BT_Anhaenger anhaenger)
            {
                return new BiPROZugriffAnhaenger(anhaenger, taaZugriff);
            }
            if (fahrzeug is BT_Bus bus)
            {
                return new BiPROZugriffBus(bus, taaZugriff);
            }
            if (fahrzeug is BT_CampingKfz campingKfz)
            {
                return new BiPROZugriffCampingKfz(campingKfz, taaZugriff);
            }
            if (fahrzeug is BT_KradTrikeQuad kradTrikeQuad)
            {
                return new BiPROZugriffKradTrikeQuad(kradTrikeQuad, taaZugriff);
            }
            if (fahrzeug is BT_LKWLeicht lkwLeicht)
            {
                return new BiPROZugriffLKWLeicht(lkwLeicht, taaZugriff);
            }
            if (fahrzeug is BT_LKWSchwer lkwSchwer)
            {
                return new BiPROZugriffLKWSchwer(lkwSchwer, taaZugriff);
            }
            if (fahrzeug is BT_PKW pkw)
            {
                return new BiPROZugriffPKW(pkw, taaZugriff);
            }
            if (fahrzeug is BT_Zugmaschine zugmaschine)
            {
                return new BiPROZugriffZugmaschine(zugmaschine, taaZugriff);
            }

            // Reached by any BT_Fahrzeug whose runtime type matches none of the eight checks
            // above.
            throw new NotSupportedException("Fahrzeug Typ wird nicht unterstützt.");
        }
    }
}
