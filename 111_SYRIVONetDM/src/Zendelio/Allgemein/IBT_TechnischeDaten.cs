/*
 * Holds technical data as a list of BT_SchluesselWert key and value pairs.
 */
using SYRIVO.Net.DM.Basis;
namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    public interface IBT_TechnischeDaten
    {
        BT_List<BT_SchluesselWert> SchluesselWert { get; set; }
    }
}
