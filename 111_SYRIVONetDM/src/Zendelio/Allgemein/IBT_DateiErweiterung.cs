/*
 * Attaches a BT_DokumentInfo, which lists BT_Druckstueck entries, to a file.
 */
namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    public interface IBT_DateiErweiterung
    {
        BT_DokumentInfo DokumentInfo { get; set; }
    }
}
