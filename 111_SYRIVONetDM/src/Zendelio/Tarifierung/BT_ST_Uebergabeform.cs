/*
 * Defines two ways documents are handed over, serialized by their names.
 * IBT_AntragErweiterung.UebergabeformDokumente holds this enum as nullable, so null means no
 * choice was made. Nachgereicht is integer 0 and the default of a plain field.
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
    [XmlTypeAttribute(Namespace="http://services.insurer.example/bipro/nvg-tarifierung", TypeName="ST_Uebergabeform")]
    public enum BT_ST_Uebergabeform
    {
        
        [EnumMemberAttribute(Value="Nachgereicht")]
        Nachgereicht,
        
        [EnumMemberAttribute(Value="AlsBildDateiHinzugefuegt")]
        AlsBildDateiHinzugefuegt,
    }
}
