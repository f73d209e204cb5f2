/*
 * Links an UnfallVersicherungJe entry to a Bipro Komposit BT_VersichertePerson, named by its full
 * namespace.
 */
namespace SYRIVO.Net.DM.Zendelio.Komposit
{
    public interface IBT_UnfallVersicherungJeVP
    {
        SYRIVO.Net.DM.Bipro.Komposit.BT_VersichertePerson VersichertePerson { get; set; }
    }
}
