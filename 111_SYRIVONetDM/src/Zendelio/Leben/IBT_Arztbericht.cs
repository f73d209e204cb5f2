/*
 * Groups the examinations as a BT_List of strings, two free-text reason fields and an attached
 * BT_Datei; each member is a settable reference.
 */
using SYRIVO.Net.DM.Basis;

using SYRIVO.Net.DM.Bipro.Allgemein;


namespace SYRIVO.Net.DM.Zendelio.Leben
{

    /// <summary>
    /// Informationen zum Arztbericht.
    /// </summary>
    public interface IBT_Arztbericht
    {

        BT_List<string> Untersuchungen { get; set; }
        string Grund                   { get; set; }
        string KlassifizierungGrund    { get; set; }

        BT_Datei Datei { get; set; }

    }

}
