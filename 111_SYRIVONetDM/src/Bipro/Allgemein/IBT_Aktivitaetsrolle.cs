/*
 * Exposes nothing but a readable and writable activity ID string.
 */
namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    public interface IBT_Aktivitaetsrolle
    {
        string AktivitaetID
        {
            get;
            set;
        }
    }
}
