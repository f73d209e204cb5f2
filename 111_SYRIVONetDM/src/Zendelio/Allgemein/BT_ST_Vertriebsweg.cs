/*
 * Lists the sales channels that IBT_VermittlerErweiterung.Vertriebsweg can hold, each written as
 * its EnumMember text.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    [Serializable()]
    [XmlTypeAttribute(TypeName = "ST_Vertriebsweg", Namespace = "http://services.insurer.example/bipro/zendelio-allgemein"), DataContract()]
    public enum BT_ST_Vertriebsweg
    {
        [EnumMember(Value = "FestangestellterAD")]
        FestangestellterAD,

        [EnumMember(Value = "Makler")]
        Makler,

        [EnumMember(Value = "Endkunde")]
        Endkunde,

        [EnumMember(Value = "INNENDIENST")]
        INNENDIENST,
        [EnumMember(Value = "ZALVEVEL")]
        ZALVEVEL,

        [EnumMember(Value = "Agentur")]
        Agentur,
        // Appended for the bAV front end (093).
        [EnumMember(Value = "Vermittler")]
        Vermittler,
        /// <summary>
        /// The explicit 7 matches the implicit count, FestangestellterAD 0 through Vermittler 6;
        /// Selbstvermittlung has no EnumMember Value.
        /// </summary>
        Selbstvermittlung = 7,
    }
}
