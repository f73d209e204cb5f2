/*
 * Holds consent and objection answers in 11 members, each serialized by EnumMember text equal to
 * its name. IBT_AntragErweiterung uses this enum for both EinwilligungDatenschutz and
 * ErklaerungTodesfall. Pauschal is 0 and the default of a plain field. In those nullable
 * properties, null means no answer, which is separate from keineAngabe at 2.
 */
namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Basis;
    using System;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    
    
    [System.Serializable()]
    [DataContractAttribute()]
    [XmlTypeAttribute(Namespace="http://services.insurer.example/bipro/nvg-tarifierung", TypeName="ST_Widerspruchsmoeglichkeit")]
    public enum BT_ST_Widerspruchsmoeglichkeit
    {
        
        [EnumMemberAttribute(Value="Pauschal")]
        Pauschal,
        
        [EnumMemberAttribute(Value="Einzelfall")]
        Einzelfall,
        
        [EnumMemberAttribute(Value="keineAngabe")]
        keineAngabe,
        /// <summary>
        /// The leading underscore is needed because an identifier cannot start with a digit. The
        /// underscore is also part of the wire text, so the value is sent with it.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="_8100_WidersprochenOhneAngabeOption2")]
        _8100_WidersprochenOhneAngabeOption2,
        [System.Runtime.Serialization.EnumMember(Value="Nein")]
        Nein,
        [System.Runtime.Serialization.EnumMember(Value="neinFuerDaten")]
        neinFuerDaten,
        [System.Runtime.Serialization.EnumMember(Value="neinFuerUns")]
        neinFuerUns,
        [System.Runtime.Serialization.EnumMember(Value="Einwilligung")]
        Einwilligung,
        [System.Runtime.Serialization.EnumMember(Value="Widerspruch")]
        Widerspruch,
        [System.Runtime.Serialization.EnumMember(Value="KeineAenderung")]
        KeineAenderung,
        [System.Runtime.Serialization.EnumMember(Value="MehrfachOption")]
        MehrfachOption,
    }
}
