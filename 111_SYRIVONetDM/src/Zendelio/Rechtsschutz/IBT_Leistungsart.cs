/*
 * Declares get/set properties for a Leistungsart: two nullable codes and four BT_List collections
 * of related records. The Selbstbeteiligung list is pinned by its full name to the Komposit type.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Bipro;

namespace SYRIVO.Net.DM.Zendelio.Rechtsschutz
{
    public interface IBT_Leistungsart
    {
        BT_ST_Leistungsart? ArtID { get; set; }
        BT_ST_LeistungsartTyp? LeistungsartTyp { get; set; }
        BT_List<SYRIVO.Net.DM.Bipro.Komposit.BT_Selbstbeteiligung> Selbstbeteiligung { get; set; }
        BT_List<BT_VersichertePerson> VersichertePerson { get; set; }
        BT_List<BT_MitversichertePerson> MitversichertePerson { get; set; }
        BT_List<BT_VersichertesObjekt> VersichertesObjekt { get; set; }
    }
}
