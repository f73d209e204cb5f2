/*
 * A two-valued status; as an enum without explicit values, aktiv is 0 and the default.
 */
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;

namespace SYRIVO.Net.BL.BenutzerverwaltungOF
{
    /// <summary>
    /// Status eines Grupppenelementes
    /// </summary>
    public enum BT_Status
    {
        aktiv,
        inaktiv
    }
}
