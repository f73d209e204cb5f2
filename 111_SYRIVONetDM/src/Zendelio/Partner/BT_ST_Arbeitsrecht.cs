/*
 * Two employment-law categories written as MiniJob and MidiJob by both serializers, since each
 * wire text equals its name. MiniJob is 0, so it is also the value of an unset non-nullable field.
 */
namespace SYRIVO.Net.DM.Zendelio.Partner
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// g&#xe4;ltig von Nov 2002 - Jun 2003 = Mini, seit 01.07.2003 Midi
    /// </summary>
    [System.Xml.Serialization.XmlType(TypeName="ST_Arbeitsrecht", Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_ST_Arbeitsrecht
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="MiniJob")]
        MiniJob,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="MidiJob")]
        MidiJob,
    }
}
