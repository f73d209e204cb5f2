/*
 * Lists the BT_Druckstueck entries of a document, each shaped by IBT_Druckstueck.
 */
using SYRIVO.Net.DM.Basis;
namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    public interface IBT_DokumentInfo
    {
        BT_List<BT_Druckstueck> Druckstueck { get; set; }
    }
}
