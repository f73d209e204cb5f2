/*
 * Specializes the vehicle access for BT_LKWLeicht, using LKWNutzung as the usage object and
 * exposing the body type and the permitted total weight.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Fahrzeug;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Fahrzeug;

namespace OBRENIX.Businesslogik.BiPROZugriff.Fahrzeug
{
    public class BiPROZugriffLKWLeicht : BiPROZugriffFahrzeug<BT_LKWNutzung>, IBiPROZugriffLKWLeicht
    {
        /// <summary>
        /// Same instance as the base Fahrzeug, kept with its concrete type for the LKW-specific
        /// fields.
        /// </summary>
        private BT_LKWLeicht LKWLeicht;

        public BiPROZugriffLKWLeicht(BT_LKWLeicht lkwLeicht, IBiPROZugriffTAA taaZugriff) : base(lkwLeicht, taaZugriff)
        {
            this.LKWLeicht = lkwLeicht;
        }

        public override BT_LKWNutzung GetNutzung()
        {
            return LKWLeicht.LKWNutzung;
        }

        /// <summary>
        /// Overrides the base default of null with the vehicle's own body data.
        /// </summary>
        public override BT_EnumAufbautenBasis GetAufbauArt()
        {
            return LKWLeicht.Aufbauten;
        }

        public override decimal? GetZulässigesGesamtgewicht()
        {
            return LKWLeicht.ZulaessigesGesamtgewicht;
        }
    }
}
