/*
 * Gives read and write access to the danger group of one insured person. Both methods work
 * directly on the wrapped BT_VersichertePerson, so a value set here is visible to everyone who
 * holds that same object.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Komposit;

namespace OBRENIX.Businesslogik.BiPROZugriff.Komposit
{
    public class BiPROZugriffVersichertePerson : IBiPROZugriffVersichertePerson
    {
        public BT_VersichertePerson VersichertePerson { get; }

        public BiPROZugriffVersichertePerson(BT_VersichertePerson versichertePerson)
        {
            VersichertePerson = versichertePerson;
        }

        public BT_ST_Gefahrengruppe? GetGefahrengruppe()
        {
            return VersichertePerson.Gefahrengruppe;
        }

        /// <summary>
        /// Writes through to the wrapped object. Passing null clears the danger group.
        /// </summary>
        public void SetGefahrengruppe(BT_ST_Gefahrengruppe? gefahrengruppe)
        {
            VersichertePerson.Gefahrengruppe = gefahrengruppe;
        }
    }
}
