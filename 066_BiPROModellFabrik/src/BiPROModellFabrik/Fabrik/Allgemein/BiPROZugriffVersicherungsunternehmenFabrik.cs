/*
 * Builds insurer objects in two ways: an instance method that puts the configured group company
 * onto a new BT_Versicherungsunternehmen, and a static method that wraps an empty one in an access
 * object.
 */
namespace BiPROModellFabrik.Fabrik.Allgemein
{
    using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Allgemein;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using OBRENIX.Businesslogik.BiPROZugriff.Allgemein;
    using SYRIVO.Net.DM.Zendelio.Allgemein;

    public class BiPROZugriffVersicherungsunternehmenFabrik
    {
        public BT_ST_Konzerngesellschaft? Konzerngesellschaft { get; set; }

        public BT_Versicherungsunternehmen ErstelleVersicherungsUnternehmen()
        {
            BT_Versicherungsunternehmen vu = new BT_Versicherungsunternehmen();
            vu.Konzerngesellschaft = Konzerngesellschaft;
            return vu;
        }

        /// <summary>
        /// Static, so Konzerngesellschaft is never read here and the wrapped insurer stays blank.
        /// </summary>
        public static IBiPROZugriffVersicherungsunternehmen ErzeugeVersicherungsUnternehmen()
        {
            return new BiPROZugriffVersicherungsunternehmen(new BT_Versicherungsunternehmen());
        }
    }
}
