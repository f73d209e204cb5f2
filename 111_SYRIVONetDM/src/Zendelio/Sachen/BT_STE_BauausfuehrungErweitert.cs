/*
 * Names two extended construction kinds, with EnumMember texts equal to the names. The
 * data-contract name and namespace default from the CLR type, so the XmlType names apply to
 * XmlSerializer only.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Sachen
{
    /// <summary>
    /// Own XML namespace "zendelio-sachen", distinct from "zendelio-sach".
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "STE_BauausfuehrungErweitert", Namespace = "http://services.versicherer.example/bipro/zendelio-sachen")]
    public enum BT_STE_BauausfuehrungErweitert
    {
        [EnumMember(Value = "Weichdach")]
        Weichdach,

        [EnumMember(Value = "Holzbauweise")]
        Holzbauweise
    }
}
