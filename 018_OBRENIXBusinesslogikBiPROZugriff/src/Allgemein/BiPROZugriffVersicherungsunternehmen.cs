/*
 * Holds one BT_Versicherungsunternehmen passed to the constructor and exposes it read-only through
 * the property, with no further logic.
 */
using SYRIVO.Net.DM.Bipro.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Allgemein;
namespace OBRENIX.Businesslogik.BiPROZugriff.Allgemein
{
    public class BiPROZugriffVersicherungsunternehmen : IBiPROZugriffVersicherungsunternehmen
    {
        public BT_Versicherungsunternehmen Versicherungsunternehmen { get; }

        public BiPROZugriffVersicherungsunternehmen(BT_Versicherungsunternehmen versicherungsunternehmen)
        {
            this.Versicherungsunternehmen = versicherungsunternehmen;
        }
    }
}
