/*
 * Declares three nullable get/set properties for an insured object: a count of like objects, a
 * Nutzlastklasse code and a Kennzeichenart code.
 */
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Zendelio.Rechtsschutz
{
    public interface IBT_VersichertesObjekt
    {
        int? AnzahlGleichartigerObjekte { get; set; }
        BT_ST_Nutzlastklasse? Nutzlastklasse { get; set; }
        BT_ST_KennzeichenartRechtsschutz? Kennzeichenart { get; set; }
    }
}
