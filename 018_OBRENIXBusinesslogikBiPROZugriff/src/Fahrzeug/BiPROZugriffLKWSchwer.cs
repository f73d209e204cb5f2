/*
 * Specializes the vehicle access for BT_LKWSchwer, using LKWNutzung as the usage object and
 * exposing the body type, payload and permitted total weight.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Fahrzeug;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Fahrzeug;

namespace OBRENIX.Businesslogik.BiPROZugriff.Fahrzeug
{
    public class BiPROZugriffLKWSchwer : BiPROZugriffFahrzeug<BT_LKWNutzung>, IBiPROZugriffLKWSchwer
    {
        /// <summary>
        /// Same instance as the base Fahrzeug, kept with its concrete type for the LKW-specific
        /// fields.
        /// </summary>
        private BT_LKWSchwer LKWSchwer;

        public BiPROZugriffLKWSchwer(BT_LKWSchwer lkwSchwer, IBiPROZugriffTAA taaZugriff) : base(lkwSchwer, taaZugriff)
        {
            this.LKWSchwer = lkwSchwer;
        }

        public override BT_LKWNutzung GetNutzung()
        {
            return LKWSchwer.LKWNutzung;
        }

        public override BT_EnumAufbautenBasis GetAufbauArt()
        {
            return LKWSchwer.Aufbauten;
        }

        /// <summary>
        /// This class overrides the payload getter and the light variant does not, so GetNutzlast
        /// returns null there.
        /// </summary>
        public override decimal? GetNutzlast()
        {
            return LKWSchwer.Nutzlast;
        }

        public override decimal? GetZulässigesGesamtgewicht()
        {
            return LKWSchwer.ZulaessigesGesamtgewicht;
        }
    }
}
