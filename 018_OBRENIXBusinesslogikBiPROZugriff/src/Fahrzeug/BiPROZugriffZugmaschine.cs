/*
 * Vehicle wrapper for a Zugmaschine record whose usage data has type BT_LKWNutzung. It overrides
 * the base vehicle getters for usage, body type, payload and permissible total weight, and each
 * override reads the matching property of the record directly.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Fahrzeug;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Fahrzeug;

namespace OBRENIX.Businesslogik.BiPROZugriff.Fahrzeug
{
    public class BiPROZugriffZugmaschine : BiPROZugriffFahrzeug<BT_LKWNutzung>, IBiPROZugriffZugmaschine
    {
        #region Fields

        /// <summary>
        /// Holds the same object that is handed to the base, but under its concrete type, so the
        /// overrides need no cast.
        /// </summary>
        private BT_Zugmaschine Zugmaschine;

        #endregion Fields

        #region Constructors

        public BiPROZugriffZugmaschine(BT_Zugmaschine zugmaschine, IBiPROZugriffTAA taaZugriff): base(zugmaschine, taaZugriff)
        {
            Zugmaschine = zugmaschine;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// The usage type here is the BT_LKWNutzung that fixes the generic parameter of the base
        /// class.
        /// </summary>
        public override BT_LKWNutzung GetNutzung()
        {
            return Zugmaschine.LKWNutzung;
        }

        public override BT_EnumAufbautenBasis GetAufbauArt()
        {
            return Zugmaschine.Aufbauten;
        }

        public override decimal? GetNutzlast()
        {
            return Zugmaschine.Nutzlast;
        }

        public override decimal? GetZulässigesGesamtgewicht()
        {
            return Zugmaschine.ZulaessigesGesamtgewicht;
        }

        #endregion Methods
    }
}
