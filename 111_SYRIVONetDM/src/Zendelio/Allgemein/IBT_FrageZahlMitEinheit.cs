/*
 * Pairs the BT_AntwortZahlMitEinheit answer of a question with a list of BT_WertMitID entries.
 */
using SYRIVO.Net.DM.Basis;
namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    public interface IBT_FrageZahlMitEinheit
    {
        BT_AntwortZahlMitEinheit AntwortZahlMitEinheit { get; set; }

        BT_List<BT_WertMitID> WertMitID { get; set; }
    }
}
