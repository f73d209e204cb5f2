/*
 * Declares two get/set properties for extra animal data: a nullable WeitereArtID code and a
 * free-text reason for a missing registration number.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Zendelio.Rechtsschutz
{
    public interface IBT_ZusaetzlicheTierdaten
    {
        BT_ST_WeitereTierart? WeitereArtID { get; set; }
        string BegruendungFehlendeRegistiernummer { get; set; }
    }
}
