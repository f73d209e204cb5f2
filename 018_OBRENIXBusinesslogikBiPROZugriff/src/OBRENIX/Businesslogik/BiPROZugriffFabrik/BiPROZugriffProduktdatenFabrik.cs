/*
 * Turns raw motor coverage objects into their access wrappers. Four CreateBiPROZugriff overloads,
 * chosen by the static type of the first argument, build the wrapper for
 * BT_KfzHaftpflichtVersicherung, BT_Fahrzeugteilversicherung, BT_KfzUnfallVersicherung or
 * BT_Fahrzeugvollversicherung. The class is static and has no fields, so calls can come in any
 * order.
 */
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt;
using System;

namespace OBRENIX.Businesslogik.BiPROZugriffFabrik
{
    public static class BiPROZugriffProduktdatenFabrik
    {
        /// <summary>
        /// Throws ArgumentNullException naming kfzVersicherung before any wrapper is built, so a
        /// null coverage never reaches a constructor.
        /// </summary>
        public static IBiPROZugriffKfzHaftpflichtVersicherung CreateBiPROZugriff(BT_KfzHaftpflichtVersicherung kfzVersicherung, IBiPROZugriffTAA taaZugriff)
        {
            if (kfzVersicherung == null)
            {
                throw new ArgumentNullException(nameof(kfzVersicherung));
            }
            // taaZugriff is not checked and is passed to the constructor as given, so a null TAA
            // access arrives there unchanged.
            return new BiPROZugriffKfzHaftpflichtVersicherung(kfzVersicherung, taaZugriff);
        }

        public static IBiPROZugriffFahrzeugteilversicherung CreateBiPROZugriff(BT_Fahrzeugteilversicherung kfzVersicherung, IBiPROZugriffTAA taaZugriff)
        {
            if (kfzVersicherung == null)
            {
                throw new ArgumentNullException(nameof(kfzVersicherung));
            }
            // The remaining overloads repeat this pattern: only the coverage argument is
            // null-checked.
            return new BiPROZugriffFahrzeugteilversicherung(kfzVersicherung, taaZugriff);
        }

		public static IBiPROZugriffKfzUnfallVersicherung CreateBiPROZugriff(BT_KfzUnfallVersicherung kfzVersicherung, IBiPROZugriffTAA taaZugriff)
		{
			if (kfzVersicherung == null)
			{
				throw new ArgumentNullException(nameof(kfzVersicherung));
			}
			return new BiPROZugriffKfzUnfallVersicherung(kfzVersicherung, taaZugriff);
		}

		public static IBiPROZugriffFahrzeugvollversicherung CreateBiPROZugriff(BT_Fahrzeugvollversicherung kfzVersicherung, IBiPROZugriffTAA taaZugriff)
		{
			if (kfzVersicherung == null)
			{
				throw new ArgumentNullException(nameof(kfzVersicherung));
			}
			return new BiPROZugriffFahrzeugvollversicherung(kfzVersicherung, taaZugriff);
		}

	}
}
