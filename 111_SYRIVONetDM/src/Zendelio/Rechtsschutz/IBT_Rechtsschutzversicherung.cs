/*
 * Declares get/set properties for a legal-protection policy: nullable classifying codes, a
 * tariff-version date, and lists of deductibles, insured persons and insured objects.
 */
using System;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Bipro;

namespace SYRIVO.Net.DM.Zendelio.Rechtsschutz
{
    public interface IBT_Rechtsschutzversicherung
    {
        BT_ST_Versichertenkreis? Versichertenkreis { get; set; }
        BT_ST_Zielgruppe? Zielgruppe { get; set; }
        /// <summary>
        /// This is nullable, so a missing tariff-version date stays null instead of defaulting to
        /// DateTime.MinValue.
        /// </summary>
        System.DateTime? Tarifversion_DateTime { get; set; }
        BT_ST_Geltungsbereich? Geltungsbereich { get; set; }
        BT_ST_Produkteigenschaft? Produkteigenschaft { get; set; }
        /// <summary>
        /// Written with its full namespace, so the Komposit type is chosen without relying on the
        /// using directives.
        /// </summary>
        BT_List<SYRIVO.Net.DM.Bipro.Komposit.BT_Selbstbeteiligung> Selbstbeteiligung { get; set; }
        BT_List<BT_VersichertePerson> VersichertePerson { get; set; }
        BT_List<BT_VersichertesObjekt> VersichertesObjekt { get; set; }
    }
}
