/*
 * An answer whose content is a BT_List of string entries.
 */
namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    public interface IBT_AntwortWerteliste
    {
        SYRIVO.Net.DM.Basis.BT_List<string> Listeneintrag
        {
            get;
            set;
        }
    }
}
