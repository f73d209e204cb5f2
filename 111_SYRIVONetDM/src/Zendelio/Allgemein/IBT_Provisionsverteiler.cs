/*
 * Holds a list of BT_ProvisionsEbene level and value pairs.
 */
using SYRIVO.Net.DM.Basis;
namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    public interface IBT_Provisionsverteiler
    {
        BT_List<BT_ProvisionsEbene> ProvisionsEbene { get; set; }
    }
}
