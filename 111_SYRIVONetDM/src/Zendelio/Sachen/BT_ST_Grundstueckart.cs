/*
 * Names the kind of plot, serialized under the zendelio-sachen XML namespace like
 * BT_STE_BauausfuehrungErweitert. IBT_Grundstueck uses it as a nullable ArtID, so an unset plot
 * kind is null rather than UnbebautesGrundstueck, the 0 value.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Sachen
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_Grundstueckart", Namespace = "http://services.versicherer.example/bipro/zendelio-sachen")]
    public enum BT_ST_Grundstueckart
    {
        [EnumMember(Value = "UnbebautesGrundstueck")]
        UnbebautesGrundstueck,

        [EnumMember(Value = "LandwirtschaftlichesGrundstueck")]
        LandwirtschaftlichesGrundstueck,

        [EnumMember(Value = "Gewerbegrundstueck")]
        Gewerbegrundstueck,

        [EnumMember(Value = "Bootsliegeplatz")]
        Bootsliegeplatz
    }
}
