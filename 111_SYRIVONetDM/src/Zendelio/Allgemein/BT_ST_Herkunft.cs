/*
 * Lists the origin codes that IBT_InfoVersion.Herkunft can hold, each written on the wire as the
 * numeric text in its EnumMember Value.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    [Serializable()]
    [XmlTypeAttribute(TypeName = "ST_Herkunft", Namespace = "http://services.insurer.example/bipro/zendelio-allgemein"), DataContract()]
    public enum BT_ST_Herkunft
    {
        /// <summary>
        /// Each suffix equals both the implicit integer and the Value text, so Webservice_6 is 6
        /// and serializes as "6"; inserting a member above would end that match.
        /// </summary>
        [EnumMember(Value = "0")]
        CalneDexOnline_0, 
        
        [EnumMember(Value = "1")]
        CalneDexOffline_1, 
        
        [EnumMember(Value = "2")]
        CalneDexTouch_2, 
        
        [EnumMember(Value = "3")]
        CalneDexTouch_Android_3, 
        
        [EnumMember(Value = "4")]
        CalneDexTouch_IOS_4, 
        
        [EnumMember(Value = "5")]
        FATouch_5, 
        
        [EnumMember(Value = "6")]
        Webservice_6, 

        // Appended: the insurer itself (the health web service 127 sets it for requests without an origin).
        [EnumMember(Value = "7")]
        Versicherer
    }
}
