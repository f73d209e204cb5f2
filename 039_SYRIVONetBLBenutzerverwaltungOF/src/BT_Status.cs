using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Interaktion;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Exceptions;
using SYRIVO.Net.DM.Interface.Agentur;
using SYRIVO.Net.BL.BasisOF.EventHandling;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.Sicherheit;

namespace SYRIVO.Net.BL.BenutzerverwaltungOF
{
    /// <summary>
    /// Status eines Grupppenelementes
    /// </summary>
    public enum BT_Status
    {
        /// <summary>
        /// aktiv is first and so has value 0, which makes it the default of an uninitialised
        /// BT_Status. Reordering the members changes that default.
        /// </summary>
        aktiv,
        inaktiv
    }
}
